/*
 * Holds the same dashboard figures as the holder version, but keyed by UserName instead of an
 * owner id. The counts are strings.
 */
namespace Elrarel.Web.DAL
{
    public  class spGetNavyDashboardElement_Result
    {
        public string UserName { get; set; }
        public string CountVoucherTotal { get; set; }
        public string CountVoucherTotalDays { get; set; }
        public string CountVanet { get; set; }
        public string CountKamion { get; set; }
        public string CountKamionet { get; set; }
    }
}
