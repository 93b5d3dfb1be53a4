/*
 * Turns branch printing on or off for one company licensing, identified by its id.
 */
namespace Elrarel.Web.Controllers.Model
{
    public class CompaniesIsBranchPrintModel
    {
        public int CompanyLicensingId { get; set; }
        public bool IsPrintBranch { get; set; }
    }
}
