/*
 * Carries a rejection description for one company licensing, identified by its id.
 */
namespace Elrarel.Web.Controllers.Model
{
    public class CompaniesRejectModel
    {
        public string RejectDesc { get; set; }
        public int CompanyLicensingId { get; set; }
    }
}
