/*
 * Data class recording one state transition of the voucher record given by VocherInformationId. It
 * holds the event time, the user, the previous and current state ids, and DevCode and DevDesc.
 */
namespace Elrarel.Web.DAL
{
    using System;
    
    public partial class VoucherLogs
    {
        public int VoucherLogId { get; set; }
        public Nullable<int> VocherInformationId { get; set; }
        public Nullable<System.DateTime> EventDateTime { get; set; }
        public string UserName { get; set; }
        public Nullable<int> LastVoucherStateId { get; set; }
        public Nullable<int> CurrentVoucherStateId { get; set; }
        public Nullable<int> DevCode { get; set; }
        public string DevDesc { get; set; }
        public string CodeMapper { get; set; }
    }
}
