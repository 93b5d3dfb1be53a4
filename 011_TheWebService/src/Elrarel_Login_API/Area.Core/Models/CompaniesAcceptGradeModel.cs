/*
 * Assigns a company grade, by id, to one company licensing, identified by its id.
 */
namespace Elrarel.Web.Controllers.Model
{
    public class CompaniesAcceptGradeModel
    {
        public int CompanyLicensingId { get; set; }
        public int CompanyGradeId { get; set; }
    }
}
