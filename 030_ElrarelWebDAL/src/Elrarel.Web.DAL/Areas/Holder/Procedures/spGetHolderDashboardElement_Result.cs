/*
 * Dashboard figures for one license owner. The counts are carried as strings, not numbers, so
 * callers must parse them before doing arithmetic.
 */
namespace Elrarel.Web.DAL
{
    public  class spGetHolderDashboardElement_Result
    {
        public int LicenseOwnerId { get; set; }
        public string CountVoucherTotal { get; set; }
        public string CountVoucherTotalDays { get; set; }
        public string CountVanet { get; set; }
        public string CountKamion { get; set; }
        public string CountKamionet { get; set; }
    }
}
