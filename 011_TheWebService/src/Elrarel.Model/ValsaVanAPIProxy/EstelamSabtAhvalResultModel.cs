/*
 * Holds the civil registry inquiry result for one person: names and messages are strings,
 * identifiers and codes are numbers, and exceptionMessage collects any error texts.
 */
using System.Collections.Generic;

namespace Elrarel.ValsaVanAPIProxy.Models
{
    /// <summary>
    /// پاسخ استعلام ثبت احوال (ESB: v1/Civil/SabtEstelam)؛ تاریخ تولد به صورت عدد yyyymmdd شمسی
    /// </summary>
    public class EstelamSabtAhvalResultModel
    {
        public string name { get; set; }
        public string family { get; set; }
        public string fatherName { get; set; }
        public long nin { get; set; }
        public int shenasnameNo { get; set; }
        /// <summary>
        /// birthDate is a number in yyyymmdd form, e.g. 13650215 is the 15th day of month 2 of
        /// 1365, while deathDate is kept as text.
        /// </summary>
        public int birthDate { get; set; }
        public List<string> exceptionMessage { get; set; }
        public int bookNo { get; set; }
        public int bookRow { get; set; }
        public string deathDate { get; set; }
        public int deathStatus { get; set; }
        public int gender { get; set; }
        public string message { get; set; }
        public int officeCode { get; set; }
        public string officeName { get; set; }
        public string shenasnameSeri { get; set; }
        public int shenasnameSerial { get; set; }
    }
}
