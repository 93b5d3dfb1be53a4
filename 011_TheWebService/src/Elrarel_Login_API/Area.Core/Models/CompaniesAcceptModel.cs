/*
 * Carries an integer State for one company licensing, identified by its id.
 */
namespace Elrarel.Web.Controllers.Model
{
    public class CompaniesAcceptModel
    {
        public int CompanyLicensingId { get; set; }
        public int State { get; set; }
    }
}
