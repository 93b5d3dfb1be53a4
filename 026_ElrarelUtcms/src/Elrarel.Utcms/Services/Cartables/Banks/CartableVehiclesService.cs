/*
 * Fetches one vehicle licence's full details from the cartable web service and stores them through
 * CartableDbWrapperService. GetCartableVehicleLicenseAsync builds a request from the
 * SystemSettings credentials and the caller's options, posts it as JSON, and checks both the HTTP
 * status and the response's own ResultCode before handing the whole response to the save step.
 * Each failure except a failed save writes one ServiceManagerLogs row through LogAsync, which
 * stores the request JSON that ToLogJson produces without the password. Errors inside the request
 * and save steps come back as an unsuccessful ServiceResult instead of an exception.
 */
using System;
using System.Data.Entity;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Elrarel.Models.ServiceManager;
using Elrarel.Share;
using Elrarel.Share.Extensions;
using Elrarel.Utcms.CartableServices.Models;
using Elrarel.Utcms.HttpClientManagers;
using Elrarel.Web.DAL;
using Elrarel.Web.Share;
using Elrarel.Web.Share.ExtensionMethods;
using Newtonsoft.Json;

namespace Elrarel.Utcms.CartableServices.Services
{
    public class CartableVehiclesService
    {
        /// <summary>
        /// Each read creates a new context. LogAsync disposes the one it takes with using.
        /// </summary>
        private static ElrarelEntities DbInstance
        {
            get
            {
                return new ElrarelEntities();
            }
        }

        /// <summary>
        /// Serializes the request for the log. The Password of the object MapAndClone returns is
        /// set to null first, so the stored JSON carries no password. A null result from
        /// MapAndClone yields null.
        /// </summary>
        private static string ToLogJson(Cartable_VehicleRequestParams param)
        {
            var logParams = param.MapAndClone<Cartable_VehicleRequestParams>();
            if (logParams == null)
            {
                return null;
            }
            logParams.Password = null;
            return logParams.ToJson();
        }

        /// <summary>
        /// دریافت جزئیات پروانه خودرو (با رانندگان، بیمه سیمفا و وضعیت سیپاد) از سرویس کارتابل سازمان بار و ذخیره آن در CartableVehiclesFullDetails
        /// </summary>
        public static async Task<ServiceResult> GetCartableVehicleLicenseAsync(int utcmsLicenseId, int plateNo, bool withSymfaInsurance, bool withDrivers, bool withSipaad,
                                                                             string nationalCodeId, ServiceManagerLogModel logParam = null)
        {
            // Credentials and CodeMapper come from SystemSettings on every call. The remaining
            // fields pass the caller's arguments through unchanged.
            var param = new Cartable_VehicleRequestParams
            {
                UserName = SystemSettings.UTCMS_UserName,
                Password = SystemSettings.UTCMS_Password,
                CodeMapper = SystemSettings.UTCMS_CodeMapper,
                LicenseId = utcmsLicenseId,
                PlateNo = plateNo,
                WithSymfaInsurance = withSymfaInsurance,
                WithDrivers = withDrivers,
                WithSipaad = withSipaad,
                NationalCodeId = nationalCodeId
            };

            try
            {
                #region request remote service
                var client = CartableApiClientManager.RetClient();
                var content = new StringContent(JsonConvert.SerializeObject(param), Encoding.UTF8, "application/json");
                string _url = $"{CartableApiClientManager.RetBaseUrl()}/api/VehiclesInquiry/GetVehicleLicenseFromDb";
                var response = await client.PostAsync(_url, content).ConfigureAwait(false);
                // A non-2xx status stops here before the body is read. The same fixed message is
                // both logged and returned.
                if (!response.IsSuccessStatusCode)
                {
                    await LogAsync(param, utcmsLicenseId, logParam, "خطا در ارتباط با سرویس کارتابل سازمان بار", null).ConfigureAwait(false);
                    return ServiceResult.GetUnSuccessful("خطا در ارتباط با سرویس کارتابل سازمان بار", null, "پيام سيستم", false);
                }
                var resultString = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                var serviceResultObj = JsonConvert.DeserializeObject<Cartable_VehicleLicenseDbResponseModel>(resultString);
                #endregion

                // The call counts as successful only when the body parses, ResultCode is 200 and
                // Obj is present. A 200 result without Obj is still a failure.
                if (serviceResultObj == null || serviceResultObj.ResultCode != 200 || serviceResultObj.Obj == null)
                {
                    // When the body deserializes to null, the literal text is used. Otherwise the
                    // service's ResultMessage is used, falling back to the same text if that is
                    // null.
                    var message = serviceResultObj?.ResultMessage ?? "serviceResultObj is null";
                    await LogAsync(param, utcmsLicenseId, logParam, message, ((object)serviceResultObj?.ExceptionObject).ToJson()).ConfigureAwait(false);
                    return ServiceResult.GetUnSuccessful(message, null, "پيام سيستم", false);
                }

                // The whole response, not only Obj, goes to the save step. A failed save is
                // returned as it is and, unlike the other failures, is not logged here.
                var saveResult = await CartableDbWrapperService.SaveCartableVehicleDetailsAsync(serviceResultObj).ConfigureAwait(false);
                if (!saveResult.IsSuccessful)
                {
                    return saveResult;
                }

                // On success the caller gets the licence details object as the result's data.
                return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS, serviceResultObj.Obj, "پيام سيستم");
            }
            catch (Exception e)
            {
                // The exception goes to Elmah and is also logged to ServiceManagerLogs. The caller
                // sees only the generic message.
                e.ElmahLog();
                await LogAsync(param, utcmsLicenseId, logParam, e.Message, e.ToJson()).ConfigureAwait(false);
                return ServiceResult.GetUnSuccessful("خطا در دریافت پروانه از سرویس کارتابل سازمان بار", null, "پيام سيستم", false);
            }
        }

        /// <summary>
        /// Writes one failed-call row, always with IsSuccessful false. Job fields come from
        /// logParam when it is given, and JobCreateDateTime falls back to the current time.
        /// </summary>
        private static async Task LogAsync(Cartable_VehicleRequestParams param, int utcmsLicenseId, ServiceManagerLogModel logParam, string message, string exceptionJson)
        {
            // Any error while logging is only reported to Elmah, so a logging failure never
            // replaces the result the caller is about to receive.
            try
            {
                using (ElrarelEntities db = DbInstance)
                {
                    db.ServiceManagerLogs.Add(new ServiceManagerLogs
                    {
                        JobId = logParam?.JobId,
                        JobName = logParam?.JobName,
                        JobCreateDateTime = logParam?.JobCreateDateTime ?? DateTime.Now,
                        JobType = logParam?.JobType,
                        ActionMethodName = "CartableVehiclesService.GetCartableVehicleLicenseAsync",
                        ActionMethodParams = ToLogJson(param),
                        ActionMethodMainParamJson = utcmsLicenseId.ToJson(),
                        ActionMethodExecuteDateTime = DateTime.Now,
                        FriendlyName = "GetCartableVehicleLicense",
                        IsSuccessful = false,
                        ExceptionFriendlyMessage = message,
                        ExceptionJson = exceptionJson
                    });
                    await db.SaveChangesAsync().ConfigureAwait(false);
                }
            }
            catch (Exception ex)
            {
                ex.ElmahLog();
            }
        }
    }
}
