/*
 * Background job entry points for driver licensing: confirming payments, importing and rejecting
 * license requests pulled from the licensing service, and checking license status to send warning
 * SMS. Request-based methods follow one path: fetch tracking codes for a date range from
 * LmsManager, load each request's details, then import it or reject it. After that they write to
 * the local tables and send SMS. The license-based methods instead query the public inquiry
 * service by national code. Each outcome is recorded through ServiceJustLog or ServiceLog with the
 * job id, and exceptions are reported through ElmahLog. No state is shared between calls except
 * what the database holds.
 */
using Elrarel.Share.Extensions;
using Elrarel.Web.DAL;
using Elrarel.Monitoring;
using Elrarel.Share;
using Elrarel.Web.Share;
using Elrarel.Web.Share.ExtensionMethods;
using Elrarel.Web.Users.Models;
using Elrarel.Customize.Fennodex.Enums;
using Elrarel.ProxyServices.Services;
using Hangfire.Server;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using System;
using Elrarel.Models.SMS;
using Elrarel.Utcms.Models;
using Elrarel.Utcms.Services;

namespace Elrarel.ServiceManager.Services
{
    using static Elrarel.Monitoring.MonitoringExtensions;
    using Elrarel.Web.Controllers.CControllers;
    using PublicServices = Elrarel.Utcms.Services.PublicServices;
    using static Elrarel.Customize.Fennodex.Enums.FennodexSmsMessagesEnums;
    using CustomizeFennodex.Models.ModelClasses.DriverLicensingEnums;
    using static Elrarel.Share.Enums.StatusTypeIdsEnums;
    /// <summary>
    /// The class holds only static job methods. Each method opens its own data context through
    /// DbInstance, so no tracked entities are shared between jobs.
    /// </summary>
    public class DriverLicensingServiceManager
    {
        /// <summary>
        /// Each read of this property builds a new context. Code that must save changes to an
        /// entity has to keep the instance it loaded that entity from.
        /// </summary>
        static ElrarelEntities DbInstance => new ElrarelEntities();


        /// <summary>
        /// Confirms the licensing-service side of one driver license and logs the outcome under the
        /// job id.
        /// </summary>
        public static async Task PayDriverLicensingAsync(int driverLicenseId, long jobId)
        {
            try
            {
                var db = DbInstance;
                // A failed confirmation is not thrown. It is logged with the whole result
                // serialized to JSON, so the job still completes.
                var result = await CDriver.ConfirmLMSByDriverLicensingIdAsync(driverLicenseId, true);
                if (result.IsSuccessful)
                    driverLicenseId.ServiceJustLog(driverLicenseId, jobId);
                else
                    result.ServiceLog(driverLicenseId, result.ToJson(), jobId: jobId);

            }
            catch (Exception ex)
            {
                ex.ElmahLog();
                // Unlike the methods below, this one rethrows after logging, so the failure
                // reaches the caller.
                throw ex;
            }

        }
        /// <summary>
        /// Imports requests for a date range by walking backwards one day at a time, from the end
        /// of the range to its start.
        /// </summary>
        public static async Task ImportDriverLicensingRequestAsync(DateTime fromDate, DateTime toDate)
        {
            fromDate = fromDate.ToStartTimeOfDate();
            // The end is capped at the current time when it falls today or later, so no window
            // reaches into the future.
            if (toDate.Date >= DateTime.Now.Date)
                toDate = DateTime.Now;
            else
                toDate = toDate.ToEndTimeOfDate();

            var toDateStep = toDate;
            // The first window starts one day before the start-of-day of toDate, so each window
            // spans two calendar days. For a range of days 1 to 3, the calls cover days 2–3 and
            // then days 1–2.
            var fromDateStep = toDate.ToStartTimeOfDate().AddDays(-1);

            var minDate = fromDate.ToStartTimeOfDate();
            // When the range is a single day, the start is clamped to minDate, giving exactly one
            // call for that day.
            if (fromDateStep < minDate)
                fromDateStep = minDate;

            while (fromDateStep >= minDate)
            {
                // The window's result is ignored, so a failing day does not stop earlier days from
                // being processed.
                var r = await syncAllRequestDriverLicenseAsync(fromDateStep, toDateStep);
                fromDateStep = fromDateStep.AddDays(-1);
                toDateStep = toDateStep.AddDays(-1);
            }
        }
        /// <summary>
        /// Imports every request returned for one window. It returns unsuccessful at the first
        /// exception, leaving the remaining tracking codes of that window unprocessed.
        /// </summary>
        static async Task<ServiceResult> syncAllRequestDriverLicenseAsync(DateTime fromDate, DateTime endDate)
        {
            try
            {
                // One context is reused for the whole window, and each save writes immediately.
                var db = DbInstance;
                var tcLst = await LmsManager.DriverRequestLicenseTrackingCodeListAsync(fromDate, endDate);

                foreach (var item in tcLst)
                {
                    try
                    {
                        var detailsResult = await LmsManager.DriverRequestDetailsAsync(new LicenseInquiryImportAndResultModel() { TrackingCode = item }, true, true, false);
                        // Requests whose details cannot be loaded are skipped silently, with no
                        // log entry.
                        if (!detailsResult.IsSuccessful)
                            continue;

                        // The details result is cast directly. If ReturnValue is of another type,
                        // the exception ends the window through the inner catch.
                        var requestInfo = (UserRegistrationModel)detailsResult.ReturnValue;

                        var importResult = await LmsManager.ImportDriverRequestLicenseFromDBAsync(requestInfo.MapAndClone<LicenseInquiryImportAndResultModel>(), true);

                        // On a failed import, the failure message is stored on the matching local
                        // vehicle request row. If no row matches, nothing is recorded.
                        if (!importResult.IsSuccessful)
                        {
                            // Local rows key the tracking code as a number, while the list holds
                            // it as the value used by the licensing service.
                            var tc = item.ToInt64();
                            var rl = db.VehicleRequestLicense.FirstOrDefault(p => p.RQSTrackingCode == tc);
                            if (!rl.IsNull())
                            {
                                rl.DevDesc = importResult.Message;
                                db.SaveChanges();
                            }
                        }



                    }

                    catch (Exception ex)
                    {
                        ex.ElmahLog();
                        return ServiceResult.GetUnSuccessful(ex.Message);

                    }
                }
            }
            catch (Exception ex)
            {
                ex.ElmahLog();
                return ServiceResult.GetUnSuccessful(ex.Message);

            }

            return ServiceResult.GetSuccessful("Done");
        }
        /// <summary>
        /// Rejects every request in the range through the licensing service. For each successful
        /// rejection it marks the local license rejected and sends the applicant an SMS.
        /// </summary>
        public static async Task RejectOldDriverLicensingRequestAsync(DateTime fromDate, DateTime endDate, PerformContext context)
        {

            try
            {
                // The Hangfire job id is parsed once and reused for every log entry of this run.
                var jobId = context.BackgroundJob.Id.ToInt64();

                // Only the end date is widened. fromDate is passed to the tracking code query
                // unchanged.
                endDate = endDate.ToEndTimeOfDate();

                var tcLst = await LmsManager.DriverRequestLicenseTrackingCodeListAsync(fromDate, endDate);

                foreach (var item in tcLst)
                {
                    try
                    {
                        // Details are loaded before rejecting, because the SMS needs the mobile
                        // number and national code from the service side.
                        var importResult = await LmsManager.DriverRequestDetailsAsync(new LicenseInquiryImportAndResultModel() { TrackingCode = item }, true, true, false);
                        if (importResult.IsSuccessful)
                        {
                            var requestInfo =  importResult.ReturnValue.MapAndClone<UserRegistrationWithUtcmsDetailsModel>();
               

                            // The same fixed reason text is sent to the service and stored locally
                            // as the rejection description.
                            var rejectResult = await LmsManager.RejectDriverRequestLicenseByTrackingCodeAsync(item, "نقص مدارک");
                            if (rejectResult.IsSuccessful)
                            {
                                int id = 0;
                                string rUser = "";
                                var db = DbInstance;
                                // The local license is matched by its UTCMS tracking code. If none
                                // exists, the SMS is still sent, with an empty recipient user
                                // name.
                                var selectedLic = db.DriverLicensing.FirstOrDefault(p => p.UTCMSTrackingCode == item);
                                if (!selectedLic.IsNull())
                                {
                                    selectedLic.LicenseStatusId = (int)EnumDriverLicensingStatus.LicenseRejected;
                                    selectedLic.LastRejectedBy = "Service";
                                    selectedLic.LastRejectedDate = DateTime.Now;
                                    selectedLic.LastRejectedDesc = "نقص مدارک";
                                    rUser = selectedLic.RequestByUser;
                                    // The status change is saved before the SMS, so a failure
                                    // while sending leaves the local rejection in place.
                                    db.SaveChanges();
                                }

                                var msg = "مالک /راننده محترم  ،درخواست صدور پروانه فعالیت/اشتغال  شما در سامانه (portal.example) به علت عدم مراجعه به دفاتر خدمات الکترونیک شهرداری  جهت احراز هویت  رد شد.لذا در صورت نداشتن پروانه معتبر ، با در دست داشتن اصل مدارک به یکی از دفاتر خدمات الکترونیک شهر در مناطق2،4،5،6،7،11،12،14،15،16،17،18،19 و 20 مراجعه نمایید";
                                await SmsProxyService.SendSaveSmsAsync(new SendSmsModel
                                {
                                    MessageBody = msg,
                                    MobileNumber = requestInfo.MobileNumber.ToInt64(),
                                    SystemMessageId = (int)FennodexSmsMessagesEnums.RejectedRequestLicense,
                                    ToUserName = rUser,
                                    FnKeyId = id,
                                    PlateNo = 0,
                                    NationalCode = requestInfo.NationalCode,
                                    ExtraInfo = null,
                                    WithHeader = true,
                                    WithRef = true,
                                    SubSystemId = (int)SubSystemEnums.TrafficLicensing,
                                    FromUserName = "Service",
                                    JobId = context.BackgroundJob.Id.ToLong()
                                });

                               
                                // id is never reassigned, so the log entry and the SMS key are
                                // both 0.
                                item.ServiceJustLog(id, jobId);

                            }
                            else

                                item.ServiceLog(0, new { tc = item, result = rejectResult }.ToJson(),
                                jobId: jobId);
                        }
                        else
                            item.ServiceLog(0, new { tc = item, result = importResult }.ToJson(), jobId: jobId);

                    }
                    catch (Exception ex)
                    {
                        // Unlike the import window, an exception here is logged per tracking code
                        // and the loop moves on to the next one.
                        ex.ElmahLog();
                        new { tc = item, er = true }.InsertLog("Service Error");

                    }
                }
            }
            catch (Exception ex)
            {
                // Failures outside the loop, such as the tracking code query, are logged and
                // swallowed, so the job ends normally.
                ex.ElmahLog();
            }
        }
        /// <summary>
        /// Checks one license against the public inquiry service and sends at most one SMS: either
        /// a rejection notice or a warning that expiry is near.
        /// </summary>
        public static async Task DriverLicensesExpirySmsAsync(int driverLicenseId, long jobId, bool isResendToday = false)
        {
            var db = DbInstance;

            // The lookup sits outside the try, but the first use of selectedLic is inside it.
            var selectedLic = db.DriverLicensing.FirstOrDefault(p => p.DriverLicenseId == driverLicenseId);
            try
            {
                // The inquiry is made by national code, so the answer concerns whatever license is
                // held under that code.
                var res = await PublicServices.InternetPublic_GetDriverLicenseId_ByNationalCodeAsync(selectedLic.NationalCode);



                // Only results whose code mapper matches the configured UTCMS mapper are acted on.
                // Any other result is just logged below.
                if (res.HasLicense && res.LicenseCodeMapper == SystemSettings.UTCMS_CodeMapper)
                {
                    // Any status other than activated or introduction-message counts as rejected
                    // by the final system. Only this message passes isResendToday.
                    if (res.LicenseStatus != (int)LicenseInquiryStatusEnum.LicenceActivated
                        && res.LicenseStatus != (int)LicenseInquiryStatusEnum.LicenseIntroductionMessage)
                    {
                        // The message body joins two display names of SMS enum values.
                        var msg = FennodexSmsMessagesEnums.DriverLicensing_RejectedByFinalSystem.GetDisplayName() + " " + FennodexSmsMessagesEnums.RejectAgreementDes.GetDisplayName();
                        await SmsProxyService.SendSaveSmsAsync(new SendSmsModel()
                        {
                            SubSystemId = (int)SubSystemEnums.TrafficLicensing,
                            SystemMessageId = (int)FennodexSmsMessagesEnums.DriverLicensing_RejectedByFinalSystem,
                            FnKeyId = selectedLic.DriverLicenseId,
                            MobileNumber = selectedLic.MobileNumber.ToLong(),
                            FromUserName = "Service",
                            ToUserName = selectedLic.RequestByUser,
                            PlateNo = 0,
                            NationalCode = selectedLic.NationalCode,
                            MessageBody = msg,
                            WithHeader = true,
                            WithRef = true,
                            FromUserId = 0,
                            JobId = jobId,
                            IsResendToday = isResendToday
                        });

                        selectedLic.ServiceJustLog(selectedLic.DriverLicenseId, jobId);

                    }
                    else if ((res.LicenseStatus == (int)LicenseInquiryStatusEnum.LicenceActivated || res.LicenseStatus == (int)LicenseInquiryStatusEnum.LicenseIntroductionMessage)
                        && res.ExpireDate.HasValue && res.ExpireDate.Value < DateTime.Now.AddDays(30))
                    {
                        var msg = FennodexSmsMessagesEnums.DriverLicenseHasExpiry.GetDisplayName() + " " + FennodexSmsMessagesEnums.RejectAgreementDes.GetDisplayName();
                        await SmsProxyService.SendSaveSmsAsync(new SendSmsModel()
                        {
                            SubSystemId = (int)SubSystemEnums.TrafficLicensing,
                            SystemMessageId = (int)FennodexSmsMessagesEnums.DriverLicenseHasExpiry,
                            FnKeyId = selectedLic.DriverLicenseId,
                            MobileNumber = selectedLic.MobileNumber.ToLong(),
                            FromUserName = "Service",
                            ToUserName = selectedLic.RequestByUser,
                            PlateNo = 0,
                            NationalCode = selectedLic.NationalCode,
                            MessageBody = msg,
                            WithHeader = true,
                            WithRef = true,
                            FromUserId = 0,
                            JobId = jobId
                        });

                        selectedLic.ServiceJustLog(selectedLic.DriverLicenseId, jobId);
                    }



                }


                // The raw inquiry result is logged on every successful call, including after an
                // SMS was already logged.
                selectedLic.ServiceLog(selectedLic.DriverLicenseId, res.ToJson(), jobId: jobId);
            }
            catch (Exception ex)
            {
                // Errors are logged against this license and also reported to Elmah, and they are
                // not rethrown.
                selectedLic.ServiceLog(selectedLic.DriverLicenseId, ex.Message, jobId: jobId);
                ex.ElmahLog();
            }



        }

        /// <summary>
        /// Runs the public inquiry for one license and stores the serialized response on that
        /// license record.
        /// </summary>
        public static async Task InquiryDriverLicensesAsync(int driverLicenseId, long jobId)
        {
            var db = DbInstance;

            try
            {
                var selectedLic = db.DriverLicensing.FirstOrDefault(p => p.DriverLicenseId == driverLicenseId);
                // Licenses without a national code are logged and skipped, because the inquiry
                // needs it.
                if (!selectedLic.NationalCode.IsNullOrEmptyOrWhiteSpace())
                {
                    var othResult = await PublicServices.InternetPublic_GetDriverLicenseId_ByNationalCodeAsync(selectedLic.NationalCode);

                    // The stored JSON overwrites any earlier DevDesc text on the record.
                    selectedLic.DevDesc = othResult.ToJson();
                    db.SaveChanges();
                    selectedLic.ServiceJustLog(selectedLic.DriverLicenseId, jobId);
                }
                else
                    selectedLic.ServiceLog(selectedLic.DriverLicenseId, $"NationalCode is Empty", jobId: jobId);

            }
            catch (Exception ex)
            {
                // Exceptions, including a missing license record, are reported to Elmah only, and
                // no service log entry is written.
                ex.ElmahLog();
            }


        }
    }
}
