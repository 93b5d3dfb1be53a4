/*
 * Data class holding one receiver for the voucher given by the required VoucherInformationId. It
 * records the receiver's name, national code, mobile and phone numbers, address, postal code, and
 * region, street and type ids.
 */
namespace Elrarel.Web.DAL
{
    using System;
    
    public partial class VoucherRecivers
    {
        public int VoucherReciverId { get; set; }
        public int VoucherInformationId { get; set; }
        public string ReceiverName { get; set; }
        public string ReceiverNationalCode { get; set; }
        public string ReceiverMobile { get; set; }
        public string ReceiverPhone { get; set; }
        public string ReceiverAddress { get; set; }
        public string ReceiverPostalCode { get; set; }
        public Nullable<int> ReceiverRegionID { get; set; }
        public Nullable<int> ReceiverStreetID { get; set; }
        public Nullable<int> ReciverTypeID { get; set; }
        /// <summary>
        /// As in VoucherInformations, the registration date comes in three nullable integer parts
        /// and the coordinates are nullable decimals.
        /// </summary>
        public Nullable<int> RegYear { get; set; }
        public Nullable<int> RegMonth { get; set; }
        public Nullable<int> RegDay { get; set; }
        public Nullable<decimal> ReceiverLat { get; set; }
        public Nullable<decimal> ReceiverLong { get; set; }
        public Nullable<int> DevCode { get; set; }
        public string DevDesc { get; set; }
        public Nullable<bool> IsDeleted { get; set; }
        public string CodeMapper { get; set; }
    }
}
