/*
 * Holds a company's Id, name, user name and optional license expiry date, with no behaviour.
 */
using System;
namespace Elrarel.Web.DAL
{
    public class vwValidCompanies
    {
        public int CompanyId { set; get; }
        public string CompanyName { set; get; }
        public DateTime? LicenseExpireDate { set; get; }
        public string UserName { set; get; }
    }
}
