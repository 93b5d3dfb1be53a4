/*
 * Describes a guest vehicle: VIN, plate, system, style, color, a numeric Model, the owner's cell
 * phone, capacity, engine and chassis numbers, category, usage and fuel type ids, and an issue
 * date. Every value-type field is nullable, so any of them can be absent.
 */
using System;

namespace Elrarel.Web.Controllers.Model
{
    public class GuestVehicleInModel
    {
        public string VIN { get; set; }

        public int? PlateNo { get; set; }

        public string System { get; set; }

        public string StyleTip { get; set; }

        public string Color { get; set; }

        public int? Model { get; set; }

        public string OwnerCellPhone { get; set; }

        public int? CapacityKg { get; set; }

        public string EnginNo { get; set; }

        public string ChassisNo { get; set; }

        public int? CarCategoryId { get; set; }

        public DateTime? SymfaIssueDate { get; set; }

        public int? CarUsageId { get; set; }

        public int? FuelTypeId { get; set; }
    }
}
