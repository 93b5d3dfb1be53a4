/*
 * One chart point per voucher request date, with nullable counts for the Mobile, USSD and Web
 * channels.
 */
using System;

namespace Elrarel.Web.DAL
{

    public  class spGetHolderCountVoucherChart_Result
    {
        public Nullable<System.DateTime> VoucherRequestDate { get; set; }
        public Nullable<int> Mobile { get; set; }
        public Nullable<int> USSD { get; set; }
        public Nullable<int> Web { get; set; }
    }
}
