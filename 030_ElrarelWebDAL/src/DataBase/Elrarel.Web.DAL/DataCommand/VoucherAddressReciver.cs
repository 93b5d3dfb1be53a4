/*
 * Data class holding an address, postal code, phone number and description for the voucher given
 * by VoucherId. VoucherId is required, while CreateDate and IsDeleted may be null.
 */
namespace Elrarel.Web.DAL
{
    using System;
    
    public partial class VoucherAddressReciver
    {
        public int VoucherAddressReciverId { get; set; }
        public int VoucherId { get; set; }
        public string Address { get; set; }
        public string PostalCode { get; set; }
        public string PhoneNumber { get; set; }
        public string Description { get; set; }
        public Nullable<System.DateTime> CreateDate { get; set; }
        public Nullable<bool> IsDeleted { get; set; }
        public string CodeMapper { get; set; }
    }
}
