/*
 * Plain data holder for a long key, a national code string, an optional request timestamp and a
 * code and description pair, with no behavior.
 */
using System;
namespace Elrarel.Web.DAL
{
    public class USSDRequestLog
    {
        public long RequestNo { get; set; }
        public string NationalCode { get; set; }
        public Nullable<System.DateTime> RequetDateTime { get; set; }
        public Nullable<int> DevCode { get; set; }
        public string DevDesc { get; set; }
        public string CodeMapper { get; set; }
    }
}
