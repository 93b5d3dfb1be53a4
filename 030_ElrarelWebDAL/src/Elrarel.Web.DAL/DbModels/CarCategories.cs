/*
 * Category lookup row with settable properties only; VehicleFriendlyUsageId and
 * VehicleFriendlyUsageName sit side by side, and nothing keeps them in agreement.
 */
using System;
namespace Elrarel.Web.DAL
{

    public class CarCategories
    {
        public int CarCategoryId { get; set; }
        public string Title { get; set; }
        public Nullable<int> FleetTypeId { get; set; }
        public Nullable<int> Sequence { get; set; }
        public Nullable<int> VehicleFriendlyUsageId { get; set; }
        public string VehicleFriendlyUsageName { get; set; }
        public Nullable<bool> IsDeleted { get; set; }
        public string CodeMapper { get; set; }
    }
}
