/*
 * Fetches one driver license record from the remote cartable API by license id, stores it and its
 * driver list in the local database, and returns it wrapped in a ServiceResult. The public method
 * builds the request from system settings, posts it as JSON and reads back a response model. It
 * writes a ServiceManagerLogs row on an HTTP failure, on a result code other than 200, and on any
 * exception. Each call opens its own ElrarelEntities context through DbInstance and disposes it at
 * the end, so calls share no tracked state. ToLogJson supplies the request JSON kept in those log
 * rows.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Elrarel.Share;
using Elrarel.Share.Extensions;
using Elrarel.Web.DAL;
using Elrarel.Web.Share;
using Elrarel.Utcms.CartableServices.Models;
using Newtonsoft.Json;
using Elrarel.Utcms.HttpClientManagers;
using System.Net.Http;
using System.Text;
using System.Collections.Generic;
using System.Data.Entity;
using Elrarel.Models.ServiceManager;

namespace Elrarel.Utcms.CartableServices.Services
{
    public class CartableDriversService
    {
        /// <summary>
        /// Every read creates a new context, which the caller owns and must dispose, as the using
        /// block in the method below does.
        /// </summary>
        private static ElrarelEntities DbInstance
        {
            get
            {
                return new ElrarelEntities();
            }
        }

        /// <summary>
        /// Works on a clone so that clearing Password does not touch the object sent over the wire;
        /// returns null when cloning yields null.
        /// </summary>
        private static string ToLogJson(Cartable_DriverRequestParams param)
        {
            var logParams = param.MapAndClone<Cartable_DriverRequestParams>();
            if (logParams == null)
            {
                return null;
            }
            // Keeps the credentials out of the stored log JSON.
            logParams.Password = null;
            return logParams.ToJson();
        }

        /// <summary>
        /// Fails on a non-success HTTP status, a missing response object or any exception.
        /// Otherwise it returns a CartableDriversFullDetails copy of the response object. A non-200
        /// ResultCode on its own is only logged: if Obj is present, the method still saves and
        /// reports success.
        /// </summary>
        public static async Task<ServiceResult> GetCartableDriverLicenseAsync(int utcmsLicenseId,int plateNo, bool WithVehicles = false, string nationalCode = "",ServiceManagerLogModel logParam = null)
        {
            using (ElrarelEntities db = DbInstance)
            {
                // Declared outside the try so the catch block can log it; if the failure comes
                // before the assignment below, the logged params are those of this empty instance.
                Cartable_DriverRequestParams param = new Cartable_DriverRequestParams();
                try
                {
                        Cartable_VehicleLicenseDbResponseModel serviceResultObj;
                        {
                            // Credentials and the code mapper come from SystemSettings;
                            // DriverRequestId carries the license id being looked up.
                            param = new Cartable_DriverRequestParams
                            {
                                IsRequest = false,
                                UserName = SystemSettings.UTCMS_UserName,
                                Password = SystemSettings.UTCMS_Password,
                                CodeMapper = SystemSettings.UTCMS_CodeMapper,
                                DriverRequestId = utcmsLicenseId,
                                WithVehicles = WithVehicles,
                                NationalCode = nationalCode
                            };
                            
                            string requestForLog = param.ToJson();
                            #region request remote service
                            var client = CartableApiClientManager.RetClient();

                        // The whole param, password included, is serialized as the UTF-8 JSON
                        // request body.
                        var content = new StringContent(JsonConvert.SerializeObject(param), Encoding.UTF8, "application/json");
                        string _url = $"{CartableApiClientManager.RetBaseUrl()}/api/DriversInquiry/GetDriverLicenseFromDb";
                            var response = await client.PostAsync(_url, content).ConfigureAwait(false);
                            // For a non-2xx status the body is never read; a log row is saved and
                            // the method returns at once.
                            if (!response.IsSuccessStatusCode)
                            {
                                db.ServiceManagerLogs.Add(new ServiceManagerLogs
                                {
                                    JobId = logParam?.JobId,
                                    JobName = logParam?.JobName,
                                    JobCreateDateTime = logParam?.JobCreateDateTime ?? DateTime.Now,
                                    JobType = logParam?.JobType,
                                    ActionMethodName = "CartableDriversService.GetCartableDriverLicenseAsync",
                                    ActionMethodParams = ToLogJson(param),
                                    ActionMethodMainParamJson = utcmsLicenseId.ToJson(),
                                    ActionMethodExecuteDateTime = DateTime.Now,
                                    FriendlyName = "GetCartableDriverLicense",
                                    IsSuccessful = false,
                                    ExceptionFriendlyMessage = "خطا در ارتباط با سرویس کارتابل سازمان بار",
                                    ExceptionJson = null
                                });

                                // The log row is saved before returning, since nothing later in
                                // the call would persist it.
                                await db.SaveChangesAsync().ConfigureAwait(false);
                                return ServiceResult.GetUnSuccessful("خطا در ارتباط با سرویس کارتابل سازمان بار",
                                     null,
                                     "پيام سيستم",
                                     false);
                            }
                            var resultString = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                            serviceResultObj = JsonConvert.DeserializeObject<Cartable_VehicleLicenseDbResponseModel>(resultString); 
                            #endregion

                            // This branch only records the problem and falls through; whether to
                            // stop is decided by the Obj check below.
                            if (serviceResultObj == null || serviceResultObj.ResultCode != 200)
                            {
                                db.ServiceManagerLogs.Add(new ServiceManagerLogs
                                {
                                    JobId = logParam?.JobId,
                                    JobName = logParam?.JobName,
                                    JobCreateDateTime = logParam?.JobCreateDateTime ?? DateTime.Now,
                                    JobType = logParam?.JobType,
                                    ActionMethodName = "CartableDriversService.GetCartableDriverLicenseAsync",
                                    ActionMethodParams = ToLogJson(param),
                                    ActionMethodMainParamJson = utcmsLicenseId.ToJson(),
                                    ActionMethodExecuteDateTime = DateTime.Now,
                                    FriendlyName = "GetCartableDriverLicense",
                                    IsSuccessful = false,
                                    ExceptionFriendlyMessage = serviceResultObj?.ResultMessage ?? "serviceResultObj is null",
                                    ExceptionJson = serviceResultObj?.ExceptionObject.ToJson() ?? ""
                                });

                                await db.SaveChangesAsync().ConfigureAwait(false);
                            }

                            // Without Obj there is nothing to store or return, so this ends the
                            // call with the fixed error message.
                            if(serviceResultObj == null || serviceResultObj.Obj == null)
                            {
                                return ServiceResult.GetUnSuccessful("خطا در ارتباط با سرویس کارتابل سازمان بار",
                                   null,
                                   "پيام سيستم",
                                   false);
                            }

                            // Deduplicates on DriverLicenseId matching the response LicenseId;
                            // when a row already exists it is left as is and not updated.
                            var isExist = await db.CartableDriversFullDetails.AnyAsync(p => p.DriverLicenseId == serviceResultObj.Obj.LicenseId).ConfigureAwait(false);
                            if (!isExist)
                            {
                                
                                db.CartableDriversFullDetails.Add(serviceResultObj.Obj.MapAndClone<CartableDriversFullDetails>());
                                await db.SaveChangesAsync().ConfigureAwait(false);
                            }

                            // The drivers arrive as a JSON string inside the response object and
                            // are parsed here; an empty or whitespace string skips this step.
                            if (!serviceResultObj.Obj.DriversListJson.IsNullOrEmptyOrWhiteSpace())
                            {
                                var drivers = JsonConvert.DeserializeObject<List<Cartable_VehicleDriversDetailsModel>>(serviceResultObj.Obj.DriversListJson);
                                // Unlike the license row, these rows are not checked for existing
                                // entries. Each call that reaches this point adds one row per
                                // driver. For example, two calls for a license listing three
                                // drivers leave six rows.
                                if(drivers !=null && drivers.Count > 0)
                                {
                                    foreach (var item in drivers)
                                    {
                                        // Each row copies the license status title and plate
                                        // number from the parent object, and stores the full
                                        // driver list JSON. CreateDate comes from the driver's
                                        // ModifyDate, and both vehicle link ids stay null.
                                        db.CartableDriversVehiclesDetails.Add(new CartableDriversVehiclesDetails
                                        {
                                            ModifyDateStr = item.ModifyDateStr,
                                            ModifyDate = item.ModifyDate,
                                            Status = item.Status,
                                            LicenceStatus = serviceResultObj.Obj.StatusTitle,
                                            PlateNo = serviceResultObj.Obj.PlateNo,
                                            VehicleLicenseId = null,
                                            VehicleNationalCodeId = null,
                                            CreateDate = item.ModifyDate,
                                            JsonResult = serviceResultObj.Obj.DriversListJson,
                                            DriverNationalCode = item.NationalCode,
                                            ElrarelCreatedDate = DateTime.Now
                                        });
                                    }

                                    // A single save writes all driver rows added in the loop.
                                    await db.SaveChangesAsync().ConfigureAwait(false);

                                }

                            }

                            // Returns a fresh mapped copy rather than the entity added to the
                            // context above.
                            return ServiceResult.GetSuccessful(Elrarel.Web.Share.Const.MESSAGE_SUCCESS,
                                serviceResultObj.Obj.MapAndClone<CartableDriversFullDetails>(),
                                "پيام سيستم");
                        }
                }
                catch (Exception e)
                {
                    // Detaches every pending added or modified entry so the save below writes only
                    // the log row and does not retry the changes that may have caused the failure.
                    foreach (var entry in db.ChangeTracker.Entries().Where(x => x.State != EntityState.Unchanged).ToList())
                        entry.State = EntityState.Detached;
                    db.ServiceManagerLogs.Add(new ServiceManagerLogs
                    {
                        JobId = logParam?.JobId,
                        JobName = logParam?.JobName,
                        JobCreateDateTime = logParam?.JobCreateDateTime,
                        JobType = logParam?.JobType,
                        MethodId = null,
                        MethodName = null,
                        ActionMethodId = null,
                        ActionMethodName = "CartableDriversService.GetCartableDriverLicenseByLicenseIdAsync",
                        ActionMethodParams = ToLogJson(param),
                        ActionMethodMainParamJson = nationalCode.ToJson(),
                        ActionMethodExecuteDateTime = DateTime.Now,
                        FriendlyName = "CartableLicense",
                        IsSuccessful = false,
                        ExceptionFriendlyMessage = e.Message,
                        ExceptionJson = e.ToJson()
                    });

                    // Saves synchronously inside the catch; an exception thrown here leaves the
                    // method rather than being caught again.
                    db.SaveChanges();

                    // The caller gets only a generic failure; the exception message and JSON are
                    // kept only in the log row.
                    return ServiceResult.GetUnSuccessful("خطا در ",
                                 null,
                                 "پيام سيستم",
                                 false);
                }
            }

        }
    }
}
