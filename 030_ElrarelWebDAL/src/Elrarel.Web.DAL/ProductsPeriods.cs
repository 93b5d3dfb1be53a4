/*
 * Holds one period definition. Days and the FixedDays, FixedWeek, FixedMounth and FixedYear parts
 * are independent nullable ints, and the class does not combine them into a length.
 */
namespace Elrarel.Web.DAL
{
    public class ProductsPeriods
    {
        public int PeriodId { get; set; }
        public string Title { get; set; }
        public int? Days { get; set; }
        public int? FixedDays { get; set; }
        public int? FixedWeek { get; set; }
        public int? FixedMounth { get; set; }
        public int? FixedYear { get; set; }
        public bool? IsDeleted { get; set; }
        public string CodeMapper { get; set; }
    }
}
