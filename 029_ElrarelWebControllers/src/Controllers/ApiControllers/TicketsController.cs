/*
 * Serves ticket, state/city and white-list data through ASP.NET Web API by handing each action's
 * bound parameters to a static method on a helper class and returning that method's result
 * unchanged. The class-level Authorize attribute requires an authenticated caller for every
 * action, and some actions narrow access further with a role list. Actions marked PaQueryable
 * return IQueryable results. No state is kept between requests.
 */
using Elrarel.CaptchaGenerators;
using System;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using System.Web;
using System.Web.Http;
using System.Web.Http.ModelBinding;
using Elrarel.Share;
using Elrarel.Utcms.Services;
using System.Data.Entity;
using PA.Framework;
using Elrarel.Web.Controllers.CControllers;
using Elrarel.Web.Share.Attributes;

namespace Elrarel.Web.Controllers.ApiControllers
{
    [Authorize]
    [ShowInSwagger(true, "Developers")]
    public class TicketsController : ApiController
    {
        #region Enquiries

        [PaQueryable]
        public IQueryable GetTicketsList()
        {
            return CTickets.GetTicketLists();
        }

        /// <summary>
        /// This role list, like the one on GetByTicketId, adds to the class-level Authorize, so a
        /// caller outside these roles is refused before the filter values reach CTickets.
        /// </summary>
        [PaQueryable]
        [Authorize(Roles = "1,2,5,9,10,11,12,14")]
        public IQueryable GetTicketsListFiltered([FromUri]int subSystemId, [FromUri]int securityGroupId, [FromUri]int answeredState, [FromUri]int forwardState)
        {
            return CTickets.GetTicketsListFiltered(subSystemId, securityGroupId, answeredState, forwardState);
        }

        [HttpGet]
        public object GetTicketSubSystems()
        {
            return CTickets.GetTicketSubSystems();
        }

        /// <summary>
        /// The request body binds to the DAL.Tickets type, and CTickets' ServiceResult goes back to
        /// the caller as is.
        /// </summary>
        [HttpPost]
        public ServiceResult SaveTicket([FromBody]DAL.Tickets ticket)
        {
            return CTickets.SaveTicket(ticket);
        }

        /// <summary>
        /// Awaiting the helper's task frees the request thread while the reply is saved.
        /// </summary>
        [HttpPost]
        public async Task<ServiceResult> SaveResponse([FromBody]CControllers.TicketReply ticket)
        {
            return await CTickets.SaveResponse(ticket);
        }

        [HttpGet]
        [Authorize(Roles = "1,2,5,9,10,11,12,14")]
        public object GetByTicketId([FromUri]int ticketId)
        {
            return CTickets.GetByTicketId(ticketId);
        }

        [HttpGet]
        public object VehicleInfo([FromUri]string plateNo, [FromUri]string vin)
        {
            return null;

        }

        /// <summary>
        /// vin has no FromUri attribute, but as a simple type Web API still binds it from the query
        /// string.
        /// </summary>
        [HttpGet]
        public object LicenseInfo(string vin)
        {
            return CLicensing.GetLicensingByVIN(vin);
        }

        [PaQueryable]
        public IQueryable GetListByUserName()
        {
            return CTickets.GetListByUserName();
        }

        /// <summary>
        /// Although this is a POST, ticketID is a simple type with no FromBody attribute, so it
        /// binds from the URI, not the body.
        /// </summary>
        [HttpPost]
        public async Task<object> Forward(int ticketID)
        {
            return await CTickets.SetIsForwarded(ticketID);
        }


        [PaQueryable]
        public IQueryable GetIsForwardedTicketsList()
        {
            return CTickets.GetIsForwardedTicketsList();
        }


        [PaQueryable]
        public IQueryable GetIsIsAnsweredTicketsList()
        {
            return CTickets.GetIsAnswaredTicketsList();
        }
        #endregion Enquiries
    }

    [Authorize]
    [ShowInSwagger(true, "Developers")]
    public class SateCityController : ApiController
    {
        [PaQueryable]
        public IQueryable GetStateList()
        {
            return CStateCity.GetStateList();
        }

        [PaQueryable]
        public IQueryable GetCityList(int? stateId)
        {
            // A missing stateId becomes 0 so that .Value below cannot throw; a GET without stateId
            // calls GetCityList(0).
            if (stateId == null)
                stateId = 0;
            return CStateCity.GetCityList(stateId.Value);
        }

    }
    [Authorize]
    [ShowInSwagger(true, "Developers")]
    public class WhiteListController : ApiController
    {
        /// <summary>
        /// plateNo and voucherDate come from the query string, and a missing voucherDate reaches
        /// CWhiteList.GetList as null.
        /// </summary>
        [Authorize(Roles = "1,2,5,9,10,11,12,14")]
        [PaQueryable]
        public object GetList([FromUri]string plateNo, [FromUri]DateTime? voucherDate)
        {
            return CWhiteList.GetList(plateNo, voucherDate);
        }
    }
}
