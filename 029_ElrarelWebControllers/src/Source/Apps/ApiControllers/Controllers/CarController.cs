/*
 * Exposes vehicle operations as authenticated Web API actions. Nearly all of them forward their
 * query or body values straight to CControllers.CCar and return its result unchanged. The few
 * actions with logic of their own check plate numbers and VINs before forwarding. Others read the
 * current user from CurrentUser to log deletions or to choose a button label. List actions return
 * IQueryable sequences under the PaQueryable attribute.
 */
using Elrarel.Share;
using Elrarel.Share.Extensions;
using Elrarel.Web.Share;
using Elrarel.Web.Share.Attributes;
using Elrarel.Web.Share.Security;
using PA.Framework;
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Web.Http;
using System.Web.Http.Description;
using Newtonsoft.Json;
using Elrarel.Monitoring;


namespace Elrarel.Web.Controllers.ApiControllers
{
    /// <summary>
    /// The class-level Authorize requires an authenticated caller for every action, and several
    /// actions narrow this further with role lists.
    /// </summary>
    [Authorize]
    [ShowInSwagger(true, "Developers")]
    public class CarController : ApiController
    {
        [HttpGet]
        public async Task<ServiceResult> AddVehicleToCurrentCompanyByGuid([FromUri] string vehicleGuid) => await CControllers.CCar.AddVehicleToCurrentCompanyByGuidAsync(vehicleGuid);

        [HttpGet]
        public async Task<ServiceResult> AddVehicleToCompanyByGuid([FromUri] string vehicleGuid, [FromUri] string companyGuid) => await CControllers.CCar.AddVehicleToCompanyByGuidAsync(vehicleGuid, companyGuid);

        [HttpGet]
        public object CheckIsAllowToAdd() => CControllers.CCar.CheckIsAllowAddCompany();

        /// <summary>
        /// Only callers in one of the listed role values may query. Note that plateNo and companyId
        /// arrive in one order and are passed to VehiclesList in the reverse order.
        /// </summary>
        [PaQueryable]
        [Authorize(Roles = "1,2,5,9,10,11,12,14")]
        [HttpGet]
        public IQueryable VehiclesList([FromUri] string plateNo, [FromUri] int companyId) => CControllers.CCar.VehiclesList(companyId, plateNo);

        /// <summary>
        /// IgnoreApi hides this action from the API explorer, but it is still routable as a GET.
        /// </summary>
        [HttpGet]
        [ApiExplorerSettings(IgnoreApi = true)]
        public object GetById([FromUri] int vehicleId) => CControllers.CCar.GetById(vehicleId);

        [HttpGet]
        public object GetLicenseOwnersByVehicleId([FromUri] int vehicleId) => CControllers.CCar.GetLicenseOwnersByVehicleId(vehicleId);

        /// <summary>
        /// The plate arrives as a string and is turned into an int by ToInt32 before the lookup.
        /// With no verb attribute, Web API picks GET from the Get name prefix, as it also does for
        /// GetVehicleState and GetListDeActiveVehicles.
        /// </summary>
        [PaQueryable]
        public IQueryable GetByPlate([FromUri] string plate) => CControllers.CCar.GetByPlate(plate.ToInt32());

        [PaQueryable]
        public IQueryable GetVehicleState([FromUri] DateTime? createDate, [FromUri] string plateNo, [FromUri] int isDeleted) => CControllers.CCar.GetVehicleState(createDate, plateNo.ToInt32(), isDeleted);



        /// <summary>
        /// Hands the ids and the current user's name to the DeleteLog extension; no result object
        /// is built.
        /// </summary>
        [HttpGet]
        public ServiceResult RemoveVehice([FromUri] int[] vehicleIds)
        {
            vehicleIds.DeleteLog(CurrentUser.CurrentUserInfo.UserName);
            return null;
        }

        /// <summary>
        /// The plate is checked before the VIN, so a request with both wrong reports only the
        /// plate. The inquiry runs only when both checks pass.
        /// </summary>
        [SwaggerExclude]
        [HttpGet]
        public async Task<object> InquiryPlateVinInfoWithNAC([FromUri] int plateNo, [FromUri] string vin)
        {
            if (!plateNo.PlateValidation())
                return ServiceResult.GetUnSuccessful("پلاک به درستی انتخاب نشده است");

            if (!vin.VinValidation())
                return ServiceResult.GetUnSuccessful("VIN به درستی انتخاب نشده است");

            return await CControllers.CCar.InquiryPlateVinInfoWithNoAccessCheckAsync(plateNo, vin);
        }

        /// <summary>
        /// Plate-only variant: it runs the same plate check, then calls the single-argument
        /// overload of the inquiry.
        /// </summary>
        [SwaggerExclude]
        [HttpGet]
        public async Task<object> InquiryPlateVinInfoWithNAC_ByPlate([FromUri] int plateNo)
        {
            if (!plateNo.PlateValidation())
                return ServiceResult.GetUnSuccessful("پلاک به درستی انتخاب نشده است");

            return await CControllers.CCar.InquiryPlateVinInfoWithNoAccessCheckAsync(plateNo);
        }

        /// <summary>
        /// Unlike the other plate actions, a plate that PlateValidation rejects is not an error
        /// here. It is replaced by 0 and the list call still runs.
        /// </summary>
        [SwaggerExclude]
        [HttpGet]
        [PaQueryable]
        public async Task<IQueryable> CurrentUserVehiclesList([FromUri] int? plateNo)
        {
            if (!plateNo.PlateValidation())
                plateNo = 0;
            return await CControllers.CCar.CurrentUserVehiclesListAsync(plateNo.Value);
        }

        /// <summary>
        /// The optional filters default to 0 and false when they are left out of the query string;
        /// only the plate is validated here.
        /// </summary>
        [SwaggerExclude]
        [HttpGet]
        public async Task<object> ValidateAccessPlateForAnyProduct([FromUri] int plateNo, [FromUri] int companyId = 0, [FromUri] int driverId = 0, [FromUri] bool getDriverAssignments = false)
        {
            if (!plateNo.PlateValidation())
                return ServiceResult.GetUnSuccessful("پلاک به درستی انتخاب نشده است");

            return await CControllers.CCar.ValidateAccessPlateForAnyProductAsync(plateNo, companyId, driverId, getDriverAssignments);
        }

        /// <summary>
        /// Both checks read the same SecurityGroupId, so at most one matches, and if neither
        /// matches the empty string is returned. Example: a Navy user gets "Navy", and a user in
        /// any other group gets "".
        /// </summary>
        [HttpGet]

        public string CheckButton()
        {
            string isButtonVisible = "";

            if (CurrentUser.CurrentUserInfo.SecurityGroupId == (int)Roles.Holders)
            {
                isButtonVisible = "Holder";
            }

            if (CurrentUser.CurrentUserInfo.SecurityGroupId == (int)Roles.Navy)
            {
                 isButtonVisible = "Navy";
            }

            return isButtonVisible;

        }

        /// <summary>
        /// Takes the GUID from the request body as a raw JSON string, not from the query string as
        /// the other vehicle actions do.
        /// </summary>
        [HttpPost]
        public async Task<ServiceResult> RemoveVehicleByVehicleGUID([FromBody] string vehicleGUID) => await CControllers.CCar.RemoveVehicleByVehicleGUIDAsync(vehicleGUID);

        /// <summary>
        /// Restricted to role values 1 and 2. The string plate is converted with ToInt32 before the
        /// VIN-and-plate overload of DeActiveVehicle runs.
        /// </summary>
        [HttpGet]
        [Authorize(Roles = "1,2")]
        public ServiceResult DeActiveVehicleByVinPlate([FromUri] string vin, [FromUri] string plateNo) => CControllers.CCar.DeActiveVehicle(vin, plateNo.ToInt32());

        /// <summary>
        /// This id overload of DeActiveVehicle has no role list, unlike the VIN-and-plate form and
        /// ActiveVehicle; only the class-level Authorize applies.
        /// </summary>
        [HttpGet]
        public ServiceResult DeActiveVehicle([FromUri] int vehicleId) => CControllers.CCar.DeActiveVehicle(vehicleId);

        [HttpGet]
        [Authorize(Roles = "1,2")]
        public ServiceResult ActiveVehicle([FromUri] int vehicleId) => CControllers.CCar.ActiveVehicle(vehicleId);

        [PaQueryable]
        [Authorize(Roles = "1,2")]
        public IQueryable GetListDeActiveVehicles() => CControllers.CCar.GetListDeActiveVehicles();


        [HttpGet]
        public async Task<ServiceResult> UpdateSymfaState([FromUri] int vehicleId) => await CControllers.CCar.UpdateSymfaStateAsync(vehicleId);
    }
}
