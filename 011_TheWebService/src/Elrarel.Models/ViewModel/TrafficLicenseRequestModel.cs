/*
 * Requests a traffic license for a vehicle given by int id and GUID, with cargo type, license kind
 * and a date range.
 */
using System;

namespace Elrarel.Web.Controllers.Model
{
    public class TrafficLicenseRequestModel
    {
        public int VehicleId { get; set; }
        public string VehicleGUID { get; set; }

        public int CargoTypeId { get; set; }
        public int LicenseKindId { get; set; }

        public DateTime LicenseDateFrom { get; set; }
        public DateTime LicenseDateTo { get; set; }
    }
}
