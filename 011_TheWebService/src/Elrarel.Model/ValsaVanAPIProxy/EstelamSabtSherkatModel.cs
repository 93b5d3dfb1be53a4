/*
 * Holds the company registry inquiry result: successful is the only non-string field, and codes,
 * addresses and all dates are kept as unparsed text.
 */
namespace Elrarel.ValsaVanAPIProxy.Models
{
    /// <summary>
    /// پاسخ استعلام ثبت شرکت ها (ESB: v1/CorpReg/InquirySpecialByNationalCode)
    /// </summary>
    public class EstelamSabtSherkatModel
    {
        public bool successful { get; set; }
        public string name { get; set; }
        public string nationalCode { get; set; }
        public string registerNumber { get; set; }
        public string registerDate { get; set; }
        public string establishmentDate { get; set; }
        public string lastChangeDate { get; set; }
        public string state { get; set; }
        public string postCode { get; set; }
        public string address { get; set; }
    }
}
