/*
 * Plain data holder with two DateTime values and two string date values.
 */
using System;

namespace Elrarel.Web.PcPos.Controllers
{
    public class TestDateModel
    {
        public DateTime EnDate { get; set; }
        public DateTime TDate { get; set; }
        public string StrDate { get; set; }
        public string EnStrDate { get; set; }
    }
}
