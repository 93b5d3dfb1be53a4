/*
 * One summary-count row grouped by car category, fleet type, fuel type and new-or-existing
 * license. The cnt field holds the count for that combination, and most ids sit beside their title
 * text.
 */
using System;

namespace Elrarel.Web.DAL
{
    public  class spReport_CountLicensesSummary_Result
    {
        public Nullable<int> CarCategoryId { get; set; }
        public string CarCategory { get; set; }
        public Nullable<int> FleetTypeId { get; set; }
        public string FleetType { get; set; }
        public Nullable<int> FuelTypeId { get; set; }
        public Nullable<bool> IsNewLicense { get; set; }
        public Nullable<int> cnt { get; set; }
        public string FuelTypeTitle { get; set; }
    }
}
