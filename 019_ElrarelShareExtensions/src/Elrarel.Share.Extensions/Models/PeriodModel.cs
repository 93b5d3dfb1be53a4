/*
 * Plain data holder: counts of days, weeks, months, two- and three-month blocks and years, plus
 * total days.
 */
namespace Elrarel.Share.Extensions.Models
{
    public class PeriodModel
    {
        public int Days { get; set; }
        public int Weeks { get; set; }
        public int Months { get; set; }
        public int TwoMonths { get; set; }
        public int ThreeMonths { get; set; }
        public int Years { get; set; }
        public int TotalDays { get; set; }
    }
}
