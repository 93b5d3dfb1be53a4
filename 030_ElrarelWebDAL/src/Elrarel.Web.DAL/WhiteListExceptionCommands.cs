/*
 * Holds one exception order: its number and text, a FromDate to ToDate window, a discount
 * percentage and a row of nullable flags for the kinds of vehicle and voucher it covers.
 */
namespace Elrarel.Web.DAL
{
    using System;
    
    public partial class WhiteListExceptionCommands
    {
        public int WhiteListExceptionId { get; set; }
        public string OrderNumber { get; set; }
        public string OrderTitle { get; set; }
        public string OrderDescription { get; set; }
        /// <summary>
        /// Both ends are nullable, so the window may be open on either side; nothing here checks
        /// that FromDate comes before ToDate.
        /// </summary>
        public Nullable<System.DateTime> FromDate { get; set; }
        public Nullable<System.DateTime> ToDate { get; set; }
        /// <summary>
        /// A plain int with no range check, so values below 0 or above 100 are not rejected by this
        /// class.
        /// </summary>
        public Nullable<int> DiscountPercentage { get; set; }
        /// <summary>
        /// Each flag is a nullable bool, so null is a third state beside true and false that has to
        /// be handled when deciding whether the order applies.
        /// </summary>
        public Nullable<bool> VehicleType1 { get; set; }
        public Nullable<bool> VehicleType2 { get; set; }
        public Nullable<bool> VehicleType3 { get; set; }
        public Nullable<bool> Motorcycle { get; set; }
        public Nullable<bool> PersonalVoucher { get; set; }
        public Nullable<bool> CompanyVoucher { get; set; }
        public Nullable<bool> HasCompany { get; set; }
        public Nullable<bool> APC { get; set; }
        public Nullable<bool> LEZ { get; set; }
        public Nullable<bool> NoTrucks { get; set; }
        public Nullable<bool> IsDeleted { get; set; }
        public string CodeMapper { get; set; }
    }
}
