/*
 * Contract for company licensing operations: workflow actions, grading, pricing, saving requests,
 * and resolving company ids. It matches the calls CompaniesController and AttachmentsController
 * make on CompaniesService. Results come back as ServiceResult, IQueryable, object or bool.
 */
using Elrarel.Share;
using Elrarel.Web.Controllers.Model;
using System.Linq;
using System.Threading.Tasks;

namespace Elrarel.Companies.Interfaces
{
    public interface ICompaniesService
    {
        Task<ServiceResult> CompanyLicensingChangeRequestTypeAsync(int companyLicensingId);

        Task<ServiceResult> AcceptGradeAsync(int companyLicensingId, int companyGradeId);
        /// <summary>
        /// One of the few synchronous members, returning a plain bool rather than a ServiceResult.
        /// </summary>
        bool IsCompanyGradable();

        Task<ServiceResult> IsPrintBranchChanged(int companyLicensingId, bool isPrintBranch);

        object CompanyLicensingInfoById(int companyLicensingId);

        Task<ServiceResult> CompanyLicensingWorkFlowActionAsync(int companyLicensingId, int actionType, string actionDesc);

        Task<ServiceResult> CancelCompanyLicensingIdAsync(int companyLicensingId, string rejectDesc);

        Task<IQueryable> EventsByCompanyLicensingIdAsync(int companyLicensingId);

        Task<IQueryable> CompanyLicensingListAsync(int licenseStatusId, int isNewLicense, int activityTypeId);

        Task<ServiceResult> LicensePriceAsync(int companyLicensingId);
        Task<ServiceResult> LicensePriceByGuidAsync(string companyLicensingGuid);

        Task<ServiceResult> SaveCompanyInfoAsync(CompaniesRequestLicenseModel company);

        Task<ServiceResult> SaveLicenseRequestDetailsAsync(int companyId, int licensePeriodId);

        /// <summary>
        /// The integer id returned here is the key that attachment records are stored and looked up
        /// under.
        /// </summary>
        Task<int> CompanyIdByGuidAsync(string guid);

        Task<ServiceResult> CompanyInfoAsync();

        /// <summary>
        /// Returns a bare bool, which callers turn into a refusal message themselves.
        /// </summary>
        Task<bool> CompanyInfoIsEditableAsync();

        Task<ServiceResult> PrintCompanyLicensingCertByGUIDAsync(string guid);

        object CompaniesList();
        object CompaniesQueryableList(string qParam, int top);
    }
}
