/*
 * Exposes authorized HTTP endpoints for weighbridge data: adding a weighing, looking up records by
 * plate number and date, and listing vehicle classes, class types and carry types. Each action
 * reads the caller from the current HTTP context where needed and hands off to a static service,
 * returning its ServiceResult unchanged.
 */
using Elrarel.Monitoring;
using Elrarel.Share;
using Elrarel.Share.Extensions;
using Elrarel.Web.DAL;
using Elrarel.Web.Share;
using static Elrarel.Web.Share.ApisInfrastructure.SharedConsts;
using Elrarel.Web.Share.Attributes;
using Elrarel.Weighbridge.Models;
using Elrarel.Weighbridge.Services;
using System;
using System.Threading.Tasks;
using System.Web;
using System.Web.Http;

namespace Elrarel.Web.Swagger.Controllers {

    [Authorize]
    [ShowInSwagger(false, "v1")]
    public class WeighbridgeV2Controller : ApiController {

        private static ElrarelEntities DbInstance => new ElrarelEntities();

        [HttpPost]
        public async Task<ServiceResult> Add([FromBody] WeighbridgeModel data) {
            // ToEnglishNumbers runs before logging and saving, so both see its result.
            data.ToEnglishNumbers();
            string requestByUserName = HttpContext.Current.User.Identity.Name;
            if (!data.RequestByUserName.IsNullOrEmptyOrWhiteSpace()) {
                data.RequestByUserName = requestByUserName;
            }
            // The log entry is written before the add, so a request is logged even if AddAsync
            // then fails.
            if (SystemSettings.WeighbridgeServiceEnableLog) {
                data.InsertLog(requestByUserName);
            }
            return await WeighbridgeService.AddAsync(data, requestByUserName);
        }

        [SwaggerExclude]
        [HttpPost]
        public async Task<ServiceResult> CenterWeighing([FromBody] CenterWeighingModel data) {
            // Always returns an unsuccessful result and ignores the posted data.
            return ServiceResult.GetUnSuccessful("نرم افزار خود را به روزرسانی نمایید. شما به این متد دسترسی ندارید");
        }

        [HttpGet]
        public ServiceResult InqueryByPlateNo(string plateNo, DateTime createDate) {
            // The caller comes from a per-request item under the trimmed USERNAME key; when it is
            // absent, "default_operator" is used instead.
            object item = HttpContext.Current.Items[ApisInfrastructureSharedConsts.USERNAME.Trim()];
            string by = item == null ? "default_operator" : item.ToString();
            return WeighbridgeService.GetAllByPlateNo(plateNo, createDate, by);
        }

        [HttpGet]
        public ServiceResult VehicleClasses() {
            return VehicleClassesService.GetAll();
        }

        [HttpGet]
        public ServiceResult VehicleClassTypes() {
            return VehicleClasseTypesService.GetAll();
        }

        [HttpGet]
        public ServiceResult WeighbridgeCarryTypes() {
            return WeighbridgeCarryTypesService.GetAll();
        }
    }
}
