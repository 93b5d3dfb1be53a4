using System;

namespace Elrarel.Vouchers.Models
{
    /// <summary>جستجوی باربرگ ها در درگاه USSD (UssdServices.RequestVouchers / RequestVouchersCount)</summary>
    public class RequestVouchersModel
    {
        public int VoucherInformationId { get; set; }
        public string Plate { get; set; }
        public DateTime VoucherDate { get; set; }
        public int Take { get; set; }
        public int Skip { get; set; }
    }
}
