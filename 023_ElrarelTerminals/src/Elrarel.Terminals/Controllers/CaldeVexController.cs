/*
 * Web API controller for terminals, storage rooms, customers, vehicles, drivers, companies and
 * cargo, with almost no logic of its own: each action awaits one call on TerminalsService and
 * returns that result unchanged. GET actions pass query-string values straight through, and the
 * list actions return a plain object. Before forwarding, most POST actions copy the authenticated
 * caller's name into the model's RequestedBy. Actions share no state, so they can be called in any
 * order. One action, TerminalsActivity, opts out of the class-wide authorization and runs its own
 * account check.
 */
using System;
using System.Threading.Tasks;
using Elrarel.Web.Share.Attributes;
using System.Web.Http;
using Elrarel.Terminals.Services;
using Elrarel.Share;
using Elrarel.Terminals.Models;
using PA.Framework;

namespace Elrarel.Terminals.Controllers
{
    /// <summary>
    /// Requires an authenticated caller for every action except TerminalsActivity, which overrides
    /// this with AllowAnonymous.
    /// </summary>
    [Authorize]
    [ShowInSwagger(true, "Developers")]
    public class CaldeVexController : ApiController
    {

        [HttpGet]
        [PaQueryable]
        public async Task<object> Provinces()
        {
            return await TerminalsService.ProvincesCitiesListAsync();
        }

        [HttpGet]
        [PaQueryable]
        public async Task<object> Cities(string provinceIranCode)
        {
            return await TerminalsService.CitiesListAsync(provinceIranCode);
        }

        [HttpGet]
        [PaQueryable]
        public async Task<object> CargoTypes()
        {
            return await TerminalsService.CargoTypesListAsync();
        }

        [HttpGet]
        [PaQueryable]
        public async Task<object> CargoPackings()
        {
            return await TerminalsService.CargoPackingsListAsync();
        }

        [HttpGet]
        [PaQueryable]
        public async Task<object> Terminals()
        {
            return await TerminalsService.ActiveTerminalsListAsync();
        }

        [HttpPost]
        public async Task<ServiceResult> TerminalRegisterUpdate(TerminalRegisterUpdateModel param)
        {
            // If the identity is not authenticated, RequestedBy keeps whatever value the client
            // posted in the body. Every write action below follows this same pattern.
            if (base.RequestContext.Principal.Identity.IsAuthenticated)
            {
                // Overwrites any client-supplied RequestedBy, so the name passed to the service
                // comes from the request identity rather than the payload.
                param.RequestedBy = base.RequestContext.Principal.Identity.Name;
            }
            return await TerminalsService.TerminalRegisterUpdateAsync(param);
        }

        /// <summary>
        /// Deletion takes the same TerminalRegisterUpdateModel as register/update and also stamps
        /// RequestedBy.
        /// </summary>
        [HttpPost]
        public async Task<ServiceResult> TerminalDelete(TerminalRegisterUpdateModel param)
        {
            if (base.RequestContext.Principal.Identity.IsAuthenticated)
            {
                param.RequestedBy = base.RequestContext.Principal.Identity.Name;
            }
            return await TerminalsService.TerminalDeleteAsync(param);
        }

        [HttpGet]
        public async Task<object> StoreRooms()
        {
            // Starts as an empty string, so an unauthenticated request sends "" rather than null
            // to the service.
            string userName = "";
            if (base.RequestContext.Principal.Identity.IsAuthenticated)
            {
                userName = base.RequestContext.Principal.Identity.Name;
            }
            // The list is looked up by the caller's user name, so different accounts can receive
            // different store rooms.
            return await TerminalsService.StoreRoomsListByTCompanyAsync(userName);
        }

        [HttpPost]
        public async Task<ServiceResult> StoreRoomRegisterUpdate(StoreRoomRegisterUpdateModel param)
        {
            if (base.RequestContext.Principal.Identity.IsAuthenticated)
            {
                param.RequestedBy = base.RequestContext.Principal.Identity.Name;
            }
            return await TerminalsService.StoreRoomRegisterRegisterUpdateByTCompanyAsync(param);
        }

        [HttpGet]
        public async Task<object> CustomerTypes()
        {
            return await TerminalsService.CustomerTypesListAsync();
        }

        [HttpGet]
        public async Task<ServiceResult> Customer(string nationalCode)
        {
            return await TerminalsService.CustomerByNationalCodeAsync(nationalCode);
        }

        [HttpGet]
        public async Task<ServiceResult> CustomerByMobileNumber(string mobileNumber)
        {
            return await TerminalsService.CustomerByMobileNumberAsync(mobileNumber);
        }

        [HttpPost]
        public async Task<ServiceResult> CustomerRegisterUpdate(CustomerRegisterUpdateModel param)
        {
            if (base.RequestContext.Principal.Identity.IsAuthenticated)
            {
                param.RequestedBy = base.RequestContext.Principal.Identity.Name;
            }
            return await TerminalsService.CustomerRegisterUpdateAsync(param);
        }

        [HttpGet]
        public async Task<object> CustomerAddresses(string nationalCode)
        {
            return await TerminalsService.CustomerAddressesListByNationalCodeAsync(nationalCode);
        }

        [HttpPost]
        public async Task<ServiceResult> CustomerAddressRegisterUpdate(CustomerAddressRegisterUpdateModel param)
        {
            if (base.RequestContext.Principal.Identity.IsAuthenticated)
            {
                param.RequestedBy = base.RequestContext.Principal.Identity.Name;
            }
            return await TerminalsService.CustomerAddressRegisterUpdateAsync(param);
        }

        [HttpGet]
        public async Task<object> CargoInvoiceItemTypes()
        {
            // The called service method name is spelled "Aync"; it must match TerminalsService
            // exactly.
            return await TerminalsService.CargoInvoiceItemTypesListAync();
        }

        [HttpGet]
        public async Task<ServiceResult> Vehicle(int plateNo)
        {
            return await TerminalsService.VehicleByPlateNoAsync(plateNo);
        }

        [HttpPost]
        public async Task<ServiceResult> VehicleRegisterUpdate(VehicleRegisterUpdateModel param)
        {
            if (base.RequestContext.Principal.Identity.IsAuthenticated)
            {
                param.RequestedBy = base.RequestContext.Principal.Identity.Name;
            }
            return await TerminalsService.VehicleRegisterUpdateAsync(param);
        }

        [HttpGet]
        public async Task<ServiceResult> Driver(string nationalCode)
        {
            return await TerminalsService.DriverByNationalCodeAsync(nationalCode);
        }

        [HttpPost]
        public async Task<ServiceResult> DriverRegisterUpdate(DriverRegisterUpdateModel param)
        {
            if (base.RequestContext.Principal.Identity.IsAuthenticated)
            {
                param.RequestedBy = base.RequestContext.Principal.Identity.Name;
            }
            return await TerminalsService.DriverRegisterUpdateAsync(param);
        }

        [HttpGet]
        public async Task<object> Company(string searchParam)
        {
            return await TerminalsService.CompanyBySearchListAsync(searchParam);
        }

        [HttpPost]
        public async Task<ServiceResult> CompanyRegisterUpdate(TCompanyRegisterUpdateModel param)
        {
            if (base.RequestContext.Principal.Identity.IsAuthenticated)
            {
                param.RequestedBy = base.RequestContext.Principal.Identity.Name;
            }
            return await TerminalsService.CompanyRegisterUpdateAsync(param);
        }

        [HttpPost]
        public async Task<ServiceResult> RegisterCargo(CargoModel param)
        {
            if (base.RequestContext.Principal.Identity.IsAuthenticated)
            {
                param.RequestedBy = base.RequestContext.Principal.Identity.Name;
            }
            return await TerminalsService.RegisterCargoAsync(param);
        }

        [HttpPost]
        public async Task<ServiceResult> RegisterCargoCarrier(CargoCarrierModel param)
        {
            if (base.RequestContext.Principal.Identity.IsAuthenticated)
            {
                param.RequestedBy = base.RequestContext.Principal.Identity.Name;
            }
            return await TerminalsService.RegisterCargoCarrierAsync(param);
        }

        [HttpPost]
        public async Task<ServiceResult> CargoDelete(CargoDeleteModel param)
        {
            if (base.RequestContext.Principal.Identity.IsAuthenticated)
            {
                param.RequestedBy = base.RequestContext.Principal.Identity.Name;
            }
            return await TerminalsService.CargoDeleteAsync(param);
        }


        /// <summary>
        /// AllowAnonymous lets unauthenticated requests reach this method, so it can return its own
        /// ServiceResult instead of an authorization failure. It has no verb attribute and no
        /// verb-prefixed name, so Web API's default convention treats it as a POST action.
        /// </summary>
        [AllowAnonymous]
        public async Task<ServiceResult> TerminalsActivity()
        {
            // Access is checked through CurrentUser rather than RequestContext. The ||
            // short-circuits, so CurrentUserInfo is read only when the user is authenticated. The
            // name is lowercased before comparison, so "Ops.Admin" and "ops.admin" both pass, and
            // only that one account name gets through.
            if (!Web.Share.Security.CurrentUser.IsAuthenticated || Web.Share.Security.CurrentUser.CurrentUserInfo.UserName.ToLower() != "ops.admin")
            {
                // Refusal is an unsuccessful ServiceResult carrying a message, not an HTTP error
                // status.
                return ServiceResult.GetUnSuccessful("به این سرویس دسترسی ندارید");
            }
            return await TerminalsService.TerminalsActivityAsync();

        }

    }
}
