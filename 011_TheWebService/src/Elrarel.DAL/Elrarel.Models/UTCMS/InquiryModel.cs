/*
 * Holds an int plate number, a VIN string and a national code string.
 */
namespace Elrarel.Utcms.Models
{
    public class InquiryModel
    {
        public int PlateNo { get; set; }
        public string Vin { get; set; }
        public string NationalCode { get; set; }
    }
}
