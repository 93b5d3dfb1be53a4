/*
 * Exposes traffic-license operations as Web API actions. Each action awaits one call on
 * Services.TrafficLicenseService and returns its result unchanged, so the controller holds no
 * state and needs no particular call order. Lookups use GET. Saving, calculating, workflow
 * actions, refusal and SMS confirmation use POST.
 */
using System.Threading.Tasks;
using System.Web.Http;
using Elrarel.Models.SMS;
using Elrarel.Models.Workflow;
using Elrarel.Share;
using Elrarel.Web.Controllers.Model;
using Elrarel.Web.Share.Attributes;
using PA.Framework;

namespace Elrarel.TrafficLicenses.Controllers
{
    /// <summary>
    /// Class-level Authorize makes every action require an authenticated caller unless the action
    /// opts out, as PrintTrafficLicense does.
    /// </summary>
    [Authorize]
    [ShowInSwagger(true, "Developers")]
    public class TrafficLicenseController : ApiController
    {
        [HttpGet]
        public async Task<object> TrafficLicensePeriods()
        {
            return await Services.TrafficLicenseService.TrafficLicensePeriodsAsync();
        }

        [HttpGet]
        public async Task<object> TrafficLicenseKinds([FromUri] bool withAll = false)
        {
            return await Services.TrafficLicenseService.TrafficLicenseKindsAsync(withAll);
        }
        

        [HttpGet]
        public async Task<ServiceResult> TrafficLicenseDetails([FromUri] int trafficLicenseId)
        {
            return await Services.TrafficLicenseService.TrafficLicenseDetailsAsync(trafficLicenseId);
        }

        [HttpPost]
        public async Task<object> TrafficLicenseSaveRequest([FromBody] TrafficLicenseRequestModel param)
        {
            return await Services.TrafficLicenseService.TrafficLicenseSaveRequestAsync(param, "");
        }

        [HttpPost]
        public async Task<object> TrafficLicenseCalcRequest([FromBody] TrafficLicenseRequestModel param)
        {
            return await Services.TrafficLicenseService.TrafficLicenseCalcRequestAsync(param);
        }

        [HttpPost]
        public async Task<object> TrafficLicenseWorkFlowAction([FromBody] WorkFlowModel param)
        {
            return await Services.TrafficLicenseService.TrafficLicenseWorkFlowActionAsync(param.FnId,
                param.ActionType, param.ActionDsc, "");
        }

        
        /// <summary>
        /// رد درخواست پروانه تردد
        /// </summary>
        [HttpPost]
        public async Task<object> RefuseRequestTrafficLicense([FromUri] string guid)
        {
            return await Services.TrafficLicenseService.RefuseRequestTrafficLicenseAsync(guid);
        }


        /// <summary>
        /// تایید ارسال پیامک
        /// </summary>
        [HttpPost]
        public async Task<ServiceResult> SendSaveSms(SendSmsModel sms)
        {
            return await Services.TrafficLicenseService.SendSaveSmsAsync(sms, "");

        }


        /// <summary>
        /// AllowAnonymous overrides the class-level Authorize, so this print action runs without
        /// authentication. The guid comes from the query string.
        /// </summary>
        [HttpGet, AllowAnonymous]
        public async Task<object> PrintTrafficLicense(string guid)
        {
            return await Services.TrafficLicenseService.PrintTrafficLicenseAsync(guid);

        }


        [HttpGet]
        [PaQueryable]
        [Authorize(Roles = "1,2,5,9,10,11,12,14")]
        public async Task<object> EventsByTrafficLicenseId(int trafficLicenseId)
        {
            return await Services.TrafficLicenseService.EventsByTrafficLicenseIdAsync(trafficLicenseId);
        }

        #region جستجو لیست پروانه های تردد

        /// <summary>
        /// لیست پروانه تردد
        /// </summary>
        [HttpGet]
        [PaQueryable]
        public async Task<object> TrafficLicensesList([FromUri] TrafficLicenseInquiryModel param)
        {
            return await Services.TrafficLicenseService.TrafficLicensesListAsync(param);
        }


        [HttpGet]
        public async Task<object> CargoTypes()
        {
            return await Services.TrafficLicenseService.CargoTypesAsync();
        }

        #endregion
    }
}
