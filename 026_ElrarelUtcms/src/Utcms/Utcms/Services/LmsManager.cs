/*
 * Drives driver and vehicle licence requests against the remote UTCMS/LMS service and mirrors the
 * outcome into local DriverLicensing records. Issuing loads the record, fetches remote state by
 * national code, checks the tracking code and request status, sends an inspection and/or a
 * reissue-or-extend request, saves result codes and can send an SMS. Driver rejection checks the
 * tracking code, then delegates to the tracking-code rejection that sends a RejectRequest; vehicle
 * rejection goes through Issue_Extend_LicenseAsync_v2 instead. Each public method turns
 * EndpointNotFoundException and any other exception into an unsuccessful ServiceResult rather than
 * throwing.
 */
using Elrarel.Customize.Fennodex;
using Elrarel.Models.Core;
using Elrarel.Models.SMS;
using Elrarel.Monitoring;
using Elrarel.ProxyServices.Services;
using Elrarel.Share;
using Elrarel.Share.Extensions;
using Elrarel.Utcms.ManageRequestService;
using Elrarel.Utcms.Enums;
using Elrarel.Utcms.Models;
using Elrarel.Web.DAL;
using Elrarel.Web.Share;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Data.Entity;
using System.Linq;
using System.ServiceModel;
using System.Threading.Tasks;

namespace Elrarel.Utcms.Services
{
    public partial class LmsManager
    {
        /// <summary>
        /// Each read of this property builds a new ElrarelEntities context, so every method reads
        /// it once into a local and does all its queries and saves through that one context;
        /// reading the property again would give a context that is not tracking the loaded record.
        /// </summary>
        private static ElrarelEntities DbInstance => new ElrarelEntities();


        /// <summary>
        /// پروانه راننده
        /// </summary>
        /// <param name="driverLicenseId"></param>
        /// <returns></returns>
        public static async Task<ServiceResult> IssueDriverLicenseAsync(int driverLicenseId)
        {
            try
            {
                var db = DbInstance;
                var lic = db.DriverLicensing.FirstOrDefault(p => p.DriverLicenseId == driverLicenseId);

                // Remote state is looked up by national code rather than by id, so the
                // tracking-code comparisons below are what tie that state to this local record.
                var state = await PublicServices.InternetPublic_GetDriverLicenseId_ByNationalCodeAsync(lic.NationalCode);
                // When the remote side reports a pending request tracking code, it must equal the
                // stored UTCMSTrackingCode; otherwise the record is saved as UploadToUtcmsError
                // with result code -1 and its date and number cleared.
                if (!state.RequestTrackingCode.IsNullOrEmptyOrWhiteSpace() && state.RequestTrackingCode != lic.UTCMSTrackingCode)
                {
                    // عدم تطابق کد پیگری
                    lic.LicenseDate = null;
                    lic.LicenseNumber = null;
                    lic.LicenseStatusId = (int)DrLicStatus.UploadToUtcmsError;
                    lic.UTCMSResultCode = -1;
                    lic.UTCMSResult = "عدم تطابق کد پیگری";

                    db.Entry(lic).State = EntityState.Modified;
                    db.SaveChanges();
                    return ServiceResult.GetUnSuccessful(lic.UTCMSResult);
                }
                else if (state.RequestTrackingCode.IsNullOrEmptyOrWhiteSpace() && state.LicenseTrackingCode != lic.UTCMSTrackingCode)
                {
                    // عدم تطابق کد پیگری
                    lic.LicenseDate = null;
                    // This branch runs when there is no request tracking code; the remote licence
                    // tracking code is compared instead, with the same error handling.
                    lic.LicenseNumber = null;
                    lic.LicenseStatusId = (int)DrLicStatus.UploadToUtcmsError;
                    lic.UTCMSResultCode = -1;
                    lic.UTCMSResult = "عدم تطابق کد پیگری";

                    db.Entry(lic).State = EntityState.Modified;
                    db.SaveChanges();
                    return ServiceResult.GetUnSuccessful(lic.UTCMSResult);
                }
                else if (state.RequestStatus != (int)UTCMS_DriverLicense_Request_Status.Editable
                    && state.RequestStatus != (int)UTCMS_DriverLicense_Request_Status.Inspection)
                {
                    // Only Editable and Inspection statuses go on to a send; any other status is
                    // saved as an error saying there is no valid request to issue or renew.
                    lic.LicenseDate = null;
                    lic.LicenseNumber = null;
                    // درخواست های پذیرفته شده قابل صدور ندارند
                    lic.LicenseStatusId = (int)DrLicStatus.UploadToUtcmsError;
                    lic.UTCMSResultCode = -1;
                    lic.UTCMSResult = "درخواست معتبری برای صدور یا تمدید وجود ندارد";

                    db.Entry(lic).State = EntityState.Modified;
                    db.SaveChanges();
                    return ServiceResult.GetUnSuccessful(lic.UTCMSResult);
                }

                // The request carries the remote tracking code as a decimal, expire period id 1,
                // and the locally entered issue date and number; LicenseDate.Value needs that date
                // to be set before this method is called.
                var newParam = new LMSDriverRequestInputViewModel()
                {
                    ExpertDescription = null,
                    TrackingCode = Convert.ToDecimal(state.RequestTrackingCode),
                    licenseExpirePeriodId = 1,
                    licenseIssueDate = lic.LicenseDate.Value,
                    licenseNumber = lic.LicenseNumber
                };
                // The update time is set before any send and is saved with every outcome below.
                lic.UTCMSLastUpdate = DateTime.Now;
                SingleResultOflong result = null;
                // Issue dates outside BetweenFromToday(-90, 90) are normalized and written back to
                // the record. For example, a date 360 days ahead becomes about 5 days ago after
                // AddYears(-1), which passes, so the date shifts back a year; a date 200 days
                // ahead becomes about 165 days ago, which still fails, so today is used.
                if (!newParam.licenseIssueDate.BetweenFromToday(-90, 90))
                {
                    if (newParam.licenseIssueDate.AddYears(-1).BetweenFromToday(-90, 90))
                    {
                        newParam.licenseIssueDate = newParam.licenseIssueDate.AddYears(-1);
                        lic.LicenseDate = newParam.licenseIssueDate;
                    }
                    else
                    {
                        newParam.licenseIssueDate = DateTime.Now;
                        lic.LicenseDate = newParam.licenseIssueDate;
                    }
                }
                // An Inspection request is sent first. A code other than 0 or 200 saves the error,
                // logs the request and returns; on success the state is fetched again so the
                // Editable check below sees the status after inspection.
                if (state.RequestStatus == (int)UTCMS_DriverLicense_Request_Status.Inspection)
                {
                    newParam.LMSRequestType = (byte)LMSRequestType.LicenceInspectionRequest;

                    result = client.LMS_SendDriverData(username, password, newParam);
                    if (result.ResultCode != 0 && result.ResultCode != 200)
                    {
                        lic.LicenseDate = null;
                        lic.LicenseNumber = null;
                        lic.LicenseStatusId = (int)DrLicStatus.UploadToUtcmsError;
                        lic.UTCMSResultCode = result.ResultCode;
                        lic.UTCMSResult = result.ResultMessage;

                        db.Entry(lic).State = EntityState.Modified;
                        db.SaveChanges();
                        MonitoringExtensions.ServiceLog(new { newParam, result, DriverLicenseId = lic.DriverLicenseId }, lic.DriverLicenseId, "UTCMS DriverLicensing Error");
                        return ServiceResult.GetUnSuccessful(lic.UTCMSResult);
                    }
                    state = await PublicServices.InternetPublic_GetDriverLicenseId_ByNationalCodeAsync(lic.NationalCode);
                }
                // This two-second pause runs on every path that reaches here, whether or not an
                // inspection was sent.
                await Task.Delay(2000);
                if (state.RequestStatus == (int)UTCMS_DriverLicense_Request_Status.Editable)
                {
                    // A Reissuance request type maps to a reissue request; every other type is
                    // sent as an extension.
                    newParam.LMSRequestType = state.RequestType == (int)UTCMS_DriverLicense_Request_Type.Reissuance ? (byte)LMSRequestType.ReissueLicenceRequest : (byte)LMSRequestType.ExtendLicenseRequest;

                    result = client.LMS_SendDriverData(username, password, newParam);
                    if (result.ResultCode != 0 && result.ResultCode != 200)
                    {
                        lic.LicenseDate = null;
                        lic.LicenseNumber = null;
                        lic.LicenseStatusId = (int)DrLicStatus.UploadToUtcmsError;
                        lic.UTCMSResultCode = result.ResultCode;
                        lic.UTCMSResult = result.ResultMessage;

                        db.Entry(lic).State = EntityState.Modified;
                        db.SaveChanges();
                        MonitoringExtensions.ServiceLog(new { newParam, result, DriverLicenseId = lic.DriverLicenseId }, lic.DriverLicenseId, "UTCMS DriverLicensing Error");
                        return ServiceResult.GetUnSuccessful(lic.UTCMSResult);
                    }
                    // The state is fetched again so that ExpireDate and ExpireDateShamsi used
                    // below reflect the accepted request.
                    state = await PublicServices.InternetPublic_GetDriverLicenseId_ByNationalCodeAsync(lic.NationalCode);
                }

                // Because the status was Editable or Inspection, at least one send has run, so
                // result is set; both send blocks return on failure, so here it holds 0 or 200 and
                // the else branch records the acceptance time and remote expiry.
                lic.UTCMSResultCode = result.ResultCode;
                lic.UTCMSResult = result.ResultMessage;
                if (result.ResultCode != 0 && result.ResultCode != 200)
                {
                    lic.LicenseDate = null;
                    lic.LicenseNumber = null;
                    lic.LicenseStatusId = (int)DrLicStatus.UploadToUtcmsError;
                }
                else
                {
                    lic.UtcmsAcceptDate = DateTime.Now;
                    lic.UTCMSExpireDate = state.ExpireDate;
                }

                db.Entry(lic).State = EntityState.Modified;
                // The record is saved before the SMS, so an SMS exception reaches the catch below
                // with the record already updated.
                db.SaveChanges();

                if (result.ResultCode != 0 && result.ResultCode != 200)
                {
                    return ServiceResult.GetUnSuccessful(lic.UTCMSResult);
                }

                // The SMS is sent only when the setting is on; it quotes the Shamsi expiry date
                // and national code, parses the mobile number with ToInt64 and sends plate number
                // 0.
                if (SystemSettings.DbSettingItems.SMS_DriverLicensingIssued)
                {
                    var msg = $"پروانه اشتغال زیر تا تاریخ انقضای {state.ExpireDateShamsi} صادر گردید. جهت دریافت تصویر پروانه اشتغال خود به آدرس مندرج مراجعه نمایید. \nکدملی : {lic.NationalCode}";
                    await SmsProxyService.SendSaveSmsAsync(new SendSmsModel()
                    {
                        MessageBody = msg,
                        MobileNumber = lic.MobileNumber.ToInt64(),
                        SystemMessageId = (int)SmsSystemMessageType.DriverLicensingIssued,
                        ToUserName = lic.RequestByUser,
                        FnKeyId = lic.DriverLicenseId,
                        PlateNo = 0,
                        NationalCode = lic.NationalCode,
                        ExtraInfo = null,
                        WithHeader = true,
                        WithRef = true,
                        SubSystemId = (int)Web.Share.SubSystems.DriverLicense
                    });
                }
                // The success message joins the UTCMS result message with the Shamsi expiry date.
                return ServiceResult.GetSuccessful(lic.UTCMSResult + " - تاریخ انقضا : " + state.ExpireDateShamsi);
            }
            catch (System.ServiceModel.EndpointNotFoundException)
            {
                // A failed connection gives a fixed message; anything already saved stays saved.
                return ServiceResult.GetUnSuccessful("عدم امکان ارتباط با سرویس های UTCMS");
            }
            catch (Exception ex)
            {
                return ServiceResult.GetUnSuccessful(ex.Message);
            }
        }

        /// <summary>
        /// عدم تایید درخواست
        /// </summary>
        /// <param name="driverLicenseId"></param>
        /// <param name="desc"></param>
        /// <returns></returns>
        public static async Task<ServiceResult> RejectDriverRequestLicenseAsync(int driverLicenseId, string desc)
        {
            try
            {

                var db = DbInstance;
                var lic = db.DriverLicensing.FirstOrDefault(p => p.DriverLicenseId == driverLicenseId);

                var state = await PublicServices.InternetPublic_GetDriverLicenseId_ByNationalCodeAsync(lic.NationalCode);
                // Unlike the issue path, this is a plain comparison of the request tracking code,
                // with no fallback to the licence tracking code when it is empty.
                if (state.RequestTrackingCode != lic.UTCMSTrackingCode)
                {
                    // عدم تطابق کد پیگری
                    lic.LicenseDate = null;
                    lic.LicenseNumber = null;
                    lic.LicenseStatusId = (int)DrLicStatus.UploadToUtcmsError;
                    lic.UTCMSResultCode = -1;
                    lic.UTCMSResult = "عدم تطابق کد پیگری";

                    db.Entry(lic).State = EntityState.Modified;
                    db.SaveChanges();
                    return ServiceResult.GetUnSuccessful(lic.UTCMSResult);
                }

                // The remote tracking code equals the stored one at this point, so either value
                // would address the same request.
                var rejectResult = await RejectDriverRequestLicenseByTrackingCodeAsync(state.RequestTrackingCode, desc);
                lic.UTCMSLastUpdate = DateTime.Now;
                if (!rejectResult.IsSuccessful)
                {
                    lic.LicenseDate = null;
                    lic.LicenseNumber = null;
                    lic.LicenseStatusId = (int)DrLicStatus.UploadToUtcmsError;
                    // ReturnValue holds the remote ResultCode that the tracking-code rejection
                    // passes to GetUnSuccessful when the remote side refuses.
                    lic.UTCMSResultCode = rejectResult.ReturnValue.ToInt32();
                    lic.UTCMSResult = rejectResult.Message;

                    db.Entry(lic).State = EntityState.Modified;
                    db.SaveChanges();
                    return ServiceResult.GetUnSuccessful(lic.UTCMSResult);
                }

                // A successful rejection clears the date and number, sets Rejected with code 0 and
                // keeps the reason in LastRejectedDesc.
                lic.LicenseDate = null;
                lic.LicenseNumber = null;
                lic.LicenseStatusId = (int)DrLicStatus.Rejected;
                lic.UTCMSResultCode = 0;
                lic.UTCMSResult = rejectResult.Message;
                lic.LastRejectedDesc = desc;

                db.Entry(lic).State = EntityState.Modified;
                db.SaveChanges();
                return ServiceResult.GetSuccessful(lic.UTCMSResult);
            }
            catch (System.ServiceModel.EndpointNotFoundException)
            {
                return ServiceResult.GetUnSuccessful("عدم امکان ارتباط با سرویس های UTCMS");
            }
            catch (Exception ex)
            {
                return ServiceResult.GetUnSuccessful(ex.Message);
            }
        }

        /// <summary>
        /// عدم تایید درخواست
        /// </summary>
        /// <param name="trackingCode"></param>
        /// <param name="desc"></param>
        /// <returns></returns>
        public static async Task<ServiceResult> RejectDriverRequestLicenseByTrackingCodeAsync(string trackingCode, string desc)
        {
            try
            {
                var db = DbInstance;

                // Only the description, tracking code and RejectRequest type vary; the period id
                // is 0, the issue date is now and the licence number is empty.
                var newParam = new LMSDriverRequestInputViewModel()
                {
                    ExpertDescription = desc,
                    TrackingCode = Convert.ToDecimal(trackingCode),
                    licenseExpirePeriodId = 0,
                    licenseIssueDate = DateTime.Now,
                    licenseNumber = ""
                };
                newParam.LMSRequestType = (byte)LMSRequestType.RejectRequest;
                var result = client.LMS_SendDriverData(username, password, newParam);
                // Only ResultCode 0 counts as success here, unlike the 0-or-200 rule in the issue
                // path; the remote code goes back as ReturnValue.
                if (result.ResultCode != 0)
                {
                    return ServiceResult.GetUnSuccessful(result.ResultMessage, result.ResultCode);
                }
                return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS);
            }
            catch (System.ServiceModel.EndpointNotFoundException)
            {
                return ServiceResult.GetUnSuccessful("عدم امکان ارتباط با سرویس های UTCMS");
            }
            catch (Exception ex)
            {
                return ServiceResult.GetUnSuccessful(ex.Message);
            }
        }




        /// <summary>
        /// Rejects a vehicle licence request through the v2 issue/extend call with IsAccepted
        /// false, returning a ServiceResult and touching no local record.
        /// </summary>
        public static async Task<ServiceResult> RejectVehicleRequestLicenseByTrackingCodeAsync(string trackingCode, string desc, int rqsRequsetType)
        {
            try
            {
                // Request type 4 is sent as 1; other values pass through unchanged and are cast to
                // byte below.
                rqsRequsetType = rqsRequsetType == 4 ? 1 : rqsRequsetType;
                // An empty or whitespace reason is refused before any remote call.
                if (desc.IsNullOrEmptyOrWhiteSpace())
                {
                    return ServiceResult.GetUnSuccessful("علت عدم تایید پروانه را وارد سازید");
                }

                // The fields other than the description, request type and tracking code are fixed:
                // today for the issue, insurance and diagnosis dates, "0" for the numbers, period
                // ids 1, an empty city list and Rental as the only usage type.
                var param = new Extends_Params()
                {
                    IsAccepted = false,
                    _cityList = new List<int>(),
                    licenseExpirePeriodId = 1,
                    licenseExtendPeriodId = 1,
                    licenseIssueDate = DateTime.Now,
                    licenseNumber = "0",
                    licenseUsageTypeList = new List<int>
                    {
                        (int)LMSVehicleLicenceUsageType.Rental
                    },
                    rqsCarInsuranceDate = DateTime.Now,
                    rqsCarInsuranceNo = "0",

                    rqsDescription = desc,
                    rqsRequsetType = (byte)rqsRequsetType,
                    rqsTrackingCode = Convert.ToDecimal(trackingCode),

                    rqsCarTechnicalDiagnosisDate = DateTime.Now,
                    rqsCarTechnicalDiagnosisNo = "0"
                };

                var result = (await LmsServices.Issue_Extend_LicenseAsync_v2(param));
                // Only 200 counts as success on this call; any other code returns the remote
                // message.
                if (result.ResultCode != 200)
                {
                    return ServiceResult.GetUnSuccessful(result.ResultMessage);
                }
                return ServiceResult.GetSuccessful("پروانه با موفقیت رد شد");
            }
            catch (System.ServiceModel.EndpointNotFoundException)
            {
                return ServiceResult.GetUnSuccessful("عدم امکان ارتباط با سرویس های UTCMS");
            }
            catch (Exception ex)
            {
                return ServiceResult.GetUnSuccessful(ex.Message);
            }
        }
    }
}
