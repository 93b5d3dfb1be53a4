/*
 * Thin Web API controller for company licensing that forwards each request to CompaniesService, or
 * to CUserAccessControl for status access, and returns the result unchanged. Access is set per
 * action: the class needs an authenticated user, several actions narrow this to a role list, and
 * two read-only actions are opened to anonymous callers. Several list actions return an IQueryable
 * marked PaQueryable instead of a materialized list. SaveRequest is the only action that chains
 * calls, saving company info first and the license request second.
 */
using System;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using System.Web.Http;
using PA.Framework;
using Elrarel.Companies.Services;
using Elrarel.Share;
using Elrarel.Web.Controllers.Model;
using Elrarel.Web.Share.Attributes;
using Elrarel.Web.Controllers.CControllers;

namespace Elrarel.Companies.Controllers
{
    [Authorize]
    [ShowInSwagger(true, "Developers")]
    public class CompaniesController : ApiController
    {
        /// <summary>
        /// The three filters go straight to the service, and the query comes back unenumerated for
        /// the PaQueryable attribute to handle.
        /// </summary>
        [HttpGet]
        [PaQueryable]
        public async Task<IQueryable> CompanyLicensingList([FromUri] int licenseStatusId, [FromUri] int isNewLicense, [FromUri] int activityTypeId)
        {
            return await CompaniesService.CompanyLicensingListAsync(licenseStatusId, isNewLicense, activityTypeId);
        }

        [HttpGet]
        public async Task<object> LicensePrice([FromUri] int companyLicensingId)
        {
            return await CompaniesService.LicensePriceAsync(companyLicensingId);
        }

        /// <summary>
        /// Same price lookup as LicensePrice, but keyed by the licensing record's GUID instead of
        /// its integer id.
        /// </summary>
        [HttpGet]
        public async Task<object> LicensePriceByGuid([FromUri] string companyLicensingGUID)
        {
            return await CompaniesService.LicensePriceByGuidAsync(companyLicensingGUID);
        }

        /// <summary>
        /// Limited to users in any of the listed roles; the service call is synchronous even though
        /// the action is async.
        /// </summary>
        [Authorize(Roles = "1,2,5,9,10,11,12,14")]
        [HttpGet]
        public async Task<object> CompanyLicensingInfoById([FromUri] int companyLicensingId)
        {
            return CompaniesService.CompanyLicensingInfoById(companyLicensingId);
        }

        [HttpGet]
        public bool IsCompanyGradAble()
        {
            return CompaniesService.IsCompanyGradable();
        }

        [HttpGet]
        public async Task<object> CompanyLicensingStatusAccess()
        {
            // Both arguments are fixed, so every caller gets the statuses for the same access
            // category.
            return await CUserAccessControl.AccessLicenseStatuseIdsAsync(1, true);
        }

        /// <summary>
        /// Only three fields of the body model are forwarded: the licensing id, the action type and
        /// its description.
        /// </summary>
        [Authorize(Roles = "1,2,5,9,10,11,12,14")]
        [HttpPost]
        public async Task<object> CompanyLicensingWorkFlowAction([FromBody] CompaniesWorkFlowModel param)
        {
            return await CompaniesService.CompanyLicensingWorkFlowActionAsync(param.CompanyLicensingId, param.ActionType, param.ActionDsc);
        }

        [Authorize(Roles = "1,2,5,9,10,11,12,14")]
        [HttpPost]
        public async Task<object> AcceptGrade([FromBody] CompaniesAcceptGradeModel param)
        {
            return await CompaniesService.AcceptGradeAsync(param.CompanyLicensingId, param.CompanyGradeId);
        }

        /// <summary>
        /// Restricted to role "1" alone, narrower than the shared role list on the other workflow
        /// actions.
        /// </summary>
        [Authorize(Roles = "1")]
        [HttpPost]
        public async Task<ServiceResult> CompanyLicensingChangeRequestType([FromBody] int companyLicensingId)
        {
            return await CompaniesService.CompanyLicensingChangeRequestTypeAsync(companyLicensingId);
        }


        [HttpPost]
        [Authorize(Roles = "1,2,5,9,10,11,12,14")]
        public async Task<object> IsPrintBranchChanged([FromBody] CompaniesIsBranchPrintModel param)
        {
             return await CompaniesService.IsPrintBranchChanged(param.CompanyLicensingId, param.IsPrintBranch);
        }

        [Authorize(Roles = "1,2,5,9,10,11,12,14")]
        [HttpPost]
        public async Task<object> CancelCompanyLicensingId([FromBody] CompaniesRejectModel param)
        {
            return await CompaniesService.CancelCompanyLicensingIdAsync(param.CompanyLicensingId, param.RejectDesc);
        }

        [HttpGet]
        [PaQueryable]
        [Authorize(Roles = "1,2,5,9,10,11,12,14")]
        public async Task<IQueryable> EventsByCompanyLicensingId([FromUri] int companyLicensingId)
        {
            return await CompaniesService.EventsByCompanyLicensingIdAsync(companyLicensingId);
        }

        /// <summary>
        /// Two-step save: if saving the company info fails, its result is returned as is and the
        /// license request is never saved.
        /// </summary>
        [HttpPost]
        public async Task<ServiceResult> SaveRequest([FromBody] CompaniesRequestLicenseModel request)
        {
            ServiceResult result = await CompaniesService.SaveCompanyInfoAsync(request);

            if (!result.IsSuccessful) return result;

            // The first step's ReturnValue must be a boxed int company id, otherwise this cast
            // throws InvalidCastException.
            int companyId = (int)result.ReturnValue;

            return await CompaniesService.SaveLicenseRequestDetailsAsync(companyId, request.LicensePeriodId);
        }

        [HttpGet]
        public async Task<ServiceResult> CompanyInfo()
        {
            return await CompaniesService.CompanyInfoAsync();

        }

        /// <summary>
        /// Converts the service's bool into a ServiceResult, using the same refusal message as
        /// DeleteEducationFile in AttachmentsController.
        /// </summary>
        [HttpGet]
        public async Task<ServiceResult> CompanyInfoIsEditableAsync()
        {
            bool isEditable = await CompaniesService.CompanyInfoIsEditableAsync();

            if (!isEditable)
            {
                return ServiceResult.GetUnSuccessful("امکان ویرایش برای شما در این مرحله از درخواست وجود ندارد", null);
            }
            return ServiceResult.GetSuccessful("ok", null);

        }


        [HttpGet]
        [PaQueryable]
        public async Task<object> CompaniesList()
        {
            return CompaniesService.CompaniesList();
        }

        /// <summary>
        /// The search text q and the result limit top are passed on unchanged.
        /// </summary>
        [HttpGet]
        public async Task<object> CompaniesQueryableList([FromUri] string q, [FromUri] int top)
        {
            return CompaniesService.CompaniesQueryableList(q, top);
        }
        /// <summary>
        /// AllowAnonymous overrides the class-level Authorize, so anyone holding the GUID can
        /// request the certificate print data.
        /// </summary>
        [HttpGet]
        [AllowAnonymous]
        public async Task<ServiceResult> PrintCompanyLicensingCertByGUID([FromUri] string companyLicensingGUID)
        {
            return await CompaniesService.PrintCompanyLicensingCertByGUIDAsync(companyLicensingGUID);
        }

        /// <summary>
        /// Also anonymous, so this licensed-company list is reachable without signing in and can be
        /// queried through PaQueryable.
        /// </summary>
        [HttpGet]
        [AllowAnonymous]
        [PaQueryable]
        public async Task<IQueryable> GetSimpleLicensedCompanyList()
        {
            return await CompaniesService.GetSimpleLicensedCompanyListAsync();
        }
    }
}
