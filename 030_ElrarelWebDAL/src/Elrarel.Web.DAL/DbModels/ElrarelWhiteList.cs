/*
 * Stores one white-list entry as settable properties. It has an int key, a nullable long Plate,
 * two discount values, usage, category and company ids, and audit fields, none of them checked
 * here.
 */
using System;
namespace Elrarel.Web.DAL
{

    public class ElrarelWhiteList
    {
        public int WhiteListId { get; set; }
        /// <summary>
        /// Plate is a nullable long, while other classes here store PlateNo as a nullable int.
        /// </summary>
        public Nullable<long> Plate { get; set; }
        public Nullable<System.DateTime> CreatedDate { get; set; }
        /// <summary>
        /// DiscountPercent and NewDiscountPercent are separate nullable decimals; no range or
        /// relation between them is enforced here.
        /// </summary>
        public Nullable<decimal> DiscountPercent { get; set; }
        public Nullable<int> Cnt { get; set; }
        public Nullable<System.DateTime> InsertDateTime { get; set; }
        public Nullable<int> WhiteListExceptionId { get; set; }
        public Nullable<bool> isByLicenseOwners { get; set; }
        public Nullable<int> UsageId { get; set; }
        public Nullable<bool> IsDeleted { get; set; }
        public Nullable<int> DevCode { get; set; }
        public Nullable<int> RegYear { get; set; }
        public Nullable<int> RegMonth { get; set; }
        public Nullable<int> RegDay { get; set; }
        public string DevDesc { get; set; }
        public Nullable<int> VehicleId { get; set; }
        public Nullable<long> VoucherInformationId { get; set; }
        public Nullable<int> CarCategoryId { get; set; }
        public Nullable<int> CompanyId { get; set; }
        public Nullable<int> PlateTypeId { get; set; }
        public Nullable<int> VehicleFriendlyUsageId { get; set; }
        public Nullable<decimal> NewDiscountPercent { get; set; }
        public Nullable<int> CarUsegeId { get; set; }
        public Nullable<int> LicensingId { get; set; }
        public string CodeMapper { get; set; }

    }
}
