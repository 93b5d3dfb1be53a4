/*
 * Records one workflow action on a company licensing: an integer action type with its description.
 */
namespace Elrarel.Web.Controllers.Model
{
    public class CompaniesWorkFlowModel
    {
        public string ActionDsc { get; set; }
        public int ActionType { get; set; }
        public int CompanyLicensingId { get; set; }
    }
}
