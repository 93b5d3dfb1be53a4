#region

#endregion

namespace Elrarel.Web.DAL
{
    /// <summary>
    ///     Traffic License Report Periods
    /// </summary>
    public class TrafficLicensePeriods
    {
        /// <summary>
        ///     Primary
        /// </summary>
        public int TrafficLicensePeriodId { get; set; }
        /// <summary>
        ///     Title
        /// </summary>
        public string Title { get; set; }
        /// <summary>
        ///     Amount
        /// </summary>
        public int? Amount { get; set; }
        public bool? IsDeleted { get; set; }
        public string CodeMapper { get; set; }
    }
}
