/*
 * Runs licensing background jobs that tie local Licensing and VehicleRequestLicense rows to the
 * remote LMS and OTH services: accepting a payment, importing requests and licenses day by day,
 * checking one licensing against remote status, rejecting old requests with an SMS, and resyncing
 * one licensing from its tracking code. The public methods take plain ids or a date range, call
 * the remote managers, and then change local rows through a database context that each method
 * opens for itself. Work on one item is wrapped in its own try/catch, so one failing tracking code
 * is logged and the loop goes on. Results are recorded through ServiceLog, ServiceJustLog and
 * ElmahLog, not returned to the caller.
 */
using System;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using Elrarel.Models.SMS;
using Elrarel.Monitoring;
using Elrarel.ProxyServices.Services;
using Elrarel.Share;
using Elrarel.Share.Extensions;
using Elrarel.Utcms.ManageRequestService;
using Elrarel.Utcms.Models;
using Elrarel.Utcms.Services;
using Elrarel.Web.Controllers.CControllers;
using Elrarel.Web.DAL;
using Elrarel.Web.PcPos.Services;
using Elrarel.Web.Share;
using Elrarel.Web.Share.ExtensionMethods;
using Elrarel.Web.Users.Models;
using Hangfire.Server;

namespace Elrarel.ServiceManager.Services
{
    public class LicensingServiceManager
    {
        /// <summary>
        /// Every read of this property builds a new context, so each method reads it once into a
        /// local and keeps that one context for all of its queries and SaveChanges calls; reading
        /// it twice would give two contexts that track changes separately.
        /// </summary>
        private static ElrarelEntities DbInstance => new ElrarelEntities();

        public static async Task PayLicensingAsync(int licensingId, long jobId)
        {
            try
            {
                var db = DbInstance;
                // The acceptance itself happens in CLicensing; this method only records the
                // outcome, with the whole result serialised to JSON when it fails.
                var result = await CLicensing.LMS_AcceptByLicensingIdAsync(licensingId, true);
                if (result.IsSuccessful)
                    licensingId.ServiceJustLog(licensingId, jobId);
                else
                    result.ServiceLog(licensingId, result.ToJson(), 0, 0, jobId);
            }
            catch (Exception ex)
            {
                ex.ElmahLog();
                // Unlike the import and inquiry methods, this one rethrows after logging, so the
                // job that called it sees the failure.
                throw ex;
            }
        }

        public static async Task ImportLicensingRequest(DateTime fromDate, DateTime toDate)
        {
            // Builds overlapping two-day windows that walk backwards one day at a time from toDate
            // down to fromDate. Example: fromDate on day 1 and a past toDate on day 3 give windows
            // day 2 to day 3, then day 1 to day 2, and the loop stops once the start reaches day
            // 0.
            fromDate = fromDate.ToStartTimeOfDate();
            // A toDate of today or later is capped at the current moment, so the newest window
            // ends at now and not at the end of a day that has not finished.
            if (toDate.Date >= DateTime.Now.Date)
                toDate = DateTime.Now;
            else
                toDate = toDate.ToEndTimeOfDate();
            var toDateStep = toDate;
            var fromDateStep = toDate.ToStartTimeOfDate().AddDays(-1);
            var minDate = fromDate.ToStartTimeOfDate();
            // When both dates fall on the same day, the first start would be the day before
            // minDate; clamping it to minDate makes the loop run once rather than not at all.
            if (fromDateStep < minDate)
                fromDateStep = minDate;
            while (fromDateStep >= minDate)
            {
                // The ServiceResult is discarded; errors are already logged inside the sync, so a
                // failed day does not stop the earlier days from being processed.
                var r = await syncAllRequestLicenseAsync(fromDateStep, toDateStep);
                fromDateStep = fromDateStep.AddDays(-1);
                toDateStep = toDateStep.AddDays(-1);
            }
        }

        /// <summary>
        /// Imports every license request the LMS reports for the window. For each tracking code it
        /// fetches the full details, maps them to a registration model, and hands them to
        /// VehiclesService for the local import. On a failed import the message is stored in
        /// DevDesc of the matching VehicleRequestLicense row.
        /// </summary>
        private static async Task<ServiceResult> syncAllRequestLicenseAsync(DateTime fromDate, DateTime endDate)
        {
            try
            {
                var db = DbInstance;
                var tcLst = await LmsManager.VehiclesRequestLicenseTrackingCodeListAsync(fromDate, endDate);
                foreach (var tc in tcLst)
                    try
                    {
                        var importResult =
                            await LmsManager.VehicleRequestLicenseDetailsAsync(
                                new LicenseInquiryImportAndResultModel {TrackingCode = tc});
                        var requestInfo = (UserRegistrationWithUtcmsDetailsModel) importResult.ReturnValue;
                        // Only personal users, or non-personal users with a non-blank NationalId,
                        // are imported; any other record is skipped silently, with no log.
                        if (requestInfo != null &&
                            (requestInfo.IsPersonalUser ||
                             !requestInfo.IsPersonalUser && !requestInfo.NationalId.IsNullOrEmptyOrWhiteSpace()))
                        {
                            var userBaseModel = requestInfo.MapAndClone<UserRegistrationModel>();
                            var result =
                                await VehiclesService.ImportVehiclRequestLicenseFromDbWithUserRegistrationAsync(
                                    userBaseModel);
                            if (!result.IsSuccessful)
                            {
                                // The tracking code comes from the LMS as a string, while
                                // RQSTrackingCode is numeric, so it is converted before the
                                // lookup.
                                var trackingCode = tc.ToInt64();
                                var r = db.VehicleRequestLicense.FirstOrDefault(p =>
                                    p.RQSTrackingCode == trackingCode);
                                if (r != null)
                                {
                                    r.DevDesc = result.Message;
                                    db.SaveChanges();
                                }
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        // Catching here, inside the loop, keeps one bad tracking code from ending
                        // the import of the rest of the window.
                        e.ElmahLog();
                    }

                // Reports success even when individual items failed, because those failures are
                // caught and logged per item above.
                return ServiceResult.GetSuccessful("Done");
            }
            catch (Exception e)
            {
                e.ElmahLog();
                return ServiceResult.GetUnSuccessful(e.Message);
            }
        }


        /// <summary>
        /// Checks one licensing against the OTH service by plate number and VIN. When action is
        /// true it may also change the status through one of three guarded cases; when it is false
        /// it only stores the remote result and logs the run.
        /// </summary>
        public static async Task InquiryVehicleLicensesAsync(int licensingId, long jobId, bool action)
        {
            var db = DbInstance;
            var selectedLic = db.Licensing.FirstOrDefault(p => p.LicensingId == licensingId);
            try
            {
                var othResult =
                    await OthServices.GetLicenseStatusByPlateVinNoAsync(selectedLic.PlateNo.ToString(), selectedLic.Vin);
                if (action)
                {
                    var oldStatusId = selectedLic.LicenseStatusId;
                    // Each case needs both the current local status and its own remote condition,
                    // and a licensing that matches no case keeps its status. Status changes are
                    // saved at once and logged with the old and new status ids.
                    switch (selectedLic.LicenseStatusId)
                    {
                        // A status-2 licensing whose VIN the remote service no longer reports as
                        // valid is moved to 3 with a fixed description.
                        case 2 when !othResult.IsValidVin:
                            selectedLic.LicenseStatusId = 3;
                            selectedLic.LastRejectedBy = "Service";
                            selectedLic.LastRejectedDate = DateTime.Now;
                            selectedLic.LastRejectedDesc = "نقل و انتقال خودرو";
                            db.SaveChanges();
                            new
                            {
                                oldStatusId,
                                newStatus = 3,
                                username = "Service",
                                date = DateTime.Now,
                                desc = "نقل و انتقال خودرو",
                                licId = selectedLic.LicensingId
                            }.ServiceLog(selectedLic.LicensingId, "نقل و انتقال خودرو", 0, 0, jobId);
                            break;
                        // A status-14 licensing is moved to 3 when the remote license is in status
                        // 5 or 6, the request status equals the license status, the request code
                        // mapper equals the configured UTCMS mapper, and the license expires more
                        // than three months from now.
                        case 14
                            when (othResult.LicenseStatus == 5 || othResult.LicenseStatus == 6)
                                 && othResult.RequestStatus == othResult.LicenseStatus &&
                                 othResult.RequestCodeMapper == SystemSettings.UTCMS_CodeMapper &&
                                 othResult.ExpireDate > DateTime.Now.AddMonths(3):
                            selectedLic.LicenseStatusId = 3;
                            selectedLic.LastRejectedBy = "Service";
                            selectedLic.LastRejectedDate = DateTime.Now;
                            selectedLic.LastRejectedDesc = "درخواست تکراری";
                            db.SaveChanges();
                            new
                            {
                                oldStatusId,
                                newStatus = 3,
                                username = "Service",
                                date = DateTime.Now,
                                desc = "درخواست تکراری",
                                licId = selectedLic.LicensingId
                            }.ServiceLog(selectedLic.LicensingId, "درخواست تکراری", 0, 0, jobId);
                            break;
                        // Reverses an earlier service rejection, moving 3 back to 2, only if no
                        // licensing of the same vehicle is already in status 2, the remote license
                        // and request both meet the 5-or-6 and mapper checks, the remote tracking
                        // code equals the local one, the licensing is paid with service type 2,
                        // and its last rejection was made by Service. The Any clause runs a
                        // database query while the case guard is evaluated.
                        case 3
                            when !db.Licensing.Any(p =>
                                p.VehicleId == selectedLic.VehicleId && p.LicenseStatusId == 2) &&
                                 (othResult.LicenseStatus == 5 || othResult.LicenseStatus == 6)
                                 && othResult.RequestStatus == othResult.LicenseStatus &&
                                 othResult.RequestCodeMapper == SystemSettings.UTCMS_CodeMapper &&
                                 othResult.LicenseCodeMapper == SystemSettings.UTCMS_CodeMapper &&
                                 othResult.ExpireDate > DateTime.Now.AddMonths(3) &&
                                 othResult.RequestTrackingCode == selectedLic.UTCMSTrackingCode && selectedLic.IsPaid.Value &&
                                 selectedLic.UTCMSServiceTypeId == 2 && selectedLic.LastRejectedBy == "Service":
                            selectedLic.LicenseStatusId = 2;
                            // The rejection fields are cleared so the restored licensing no longer
                            // shows the earlier rejection.
                            selectedLic.LastRejectedBy = null;
                            selectedLic.LastRejectedDate = null;
                            selectedLic.LastRejectedDesc = null;
                            db.SaveChanges();
                            new {oldStatusId, newStatus = 2, licId = selectedLic.LicensingId}.ServiceLog(
                                selectedLic.LicensingId, "اصلاح ابطال", 0, 0, jobId);
                            break;
                    }
                }

                // DevDesc is overwritten with the latest remote response in every run, whether or
                // not action is set and whether or not a case matched.
                selectedLic.DevDesc = othResult.ToJson();
                db.SaveChanges();
                if (!action) selectedLic.ServiceJustLog(selectedLic.LicensingId, jobId);
            }
            catch (Exception e)
            {
                selectedLic.ServiceLog(selectedLic.LicensingId, e.Message, 0, 0, jobId);
                e.ElmahLog();
            }
        }

        /// <summary>
        /// Rejects every LMS request in the date range whose details load. After a successful
        /// remote rejection it marks the local licensing with the same tracking code as status 3
        /// and sends the owner an SMS. The Hangfire job id is used for every log and for the SMS
        /// record.
        /// </summary>
        public static async Task<ServiceResult> RejectOldLicensingRequestAsync(DateTime fromDate, DateTime endDate,
            PerformContext context)
        {
            try
            {
                var jobId = context.BackgroundJob.Id.ToInt64();
                // Only the end date is stretched to the end of its day; fromDate is passed through
                // unchanged.
                endDate = endDate.ToEndTimeOfDate();
                var tcLst = await LmsManager.VehiclesRequestLicenseTrackingCodeListAsync(fromDate, endDate);
                foreach (var item in tcLst)
                    try
                    {
                        var importResult =
                            await LmsManager.VehicleRequestLicenseDetailsAsync(
                                new LicenseInquiryImportAndResultModel {TrackingCode = item}, true, true);
                        if (importResult.IsSuccessful)
                        {
                            var requestInfo = (UserRegistrationWithUtcmsDetailsModel) importResult.ReturnValue;
                            // Rejection happens remotely first; the local row and the SMS are
                            // handled only if the remote call reports success.
                            var rejectResult =
                                await LmsManager.RejectVehicleRequestLicenseByTrackingCodeAsync(item, "نقص مدارک",
                                    requestInfo.UtcmsRequestType.Value);
                            if (rejectResult.IsSuccessful)
                            {
                                var id = requestInfo.UtcmsRequestId.Value;
                                // Stays empty when no local licensing has this tracking code, so
                                // the SMS is then sent with an empty ToUserName while the remote
                                // rejection still stands.
                                var rUser = "";
                                // A new context is opened for each item, so rows loaded for
                                // earlier items are not tracked into this save.
                                var db = DbInstance;
                                var selectedLic = db.Licensing.FirstOrDefault(p => p.UTCMSTrackingCode == item);
                                if (selectedLic != null)
                                {
                                    selectedLic.LicenseStatusId = 3;
                                    selectedLic.LastRejectedBy = "Service";
                                    selectedLic.LastRejectedDate = DateTime.Now;
                                    selectedLic.LastRejectedDesc = "نقص مدارک";
                                    rUser = selectedLic.RequestByUser;
                                    db.SaveChanges();
                                }

                                var msg =
                                    "مالک /راننده محترم  ،درخواست صدور پروانه فعالیت/اشتغال  شما در سامانه (utcms.ir) به علت عدم مراجعه به دفاتر خدمات الکترونیک شهرداری  جهت احراز هویت  رد شد.لذا در صورت نداشتن پروانه معتبر ، با در دست داشتن اصل مدارک به یکی از دفاتر خدمات الکترونیک شهر در مناطق2،4،5،6،7،11،12،14،15،16،17،18،19 و 20 مراجعه نمایید";
                                // FnKeyId links the SMS to the remote request id, and the mobile
                                // number, plate and national codes come from the remote details,
                                // not from the local licensing row.
                                await SmsProxyService.SendSaveSmsAsync(new SendSmsModel
                                {
                                    MessageBody = msg,
                                    MobileNumber = requestInfo.MobileNumber.ToInt64(),
                                    SystemMessageId = 1000003,
                                    ToUserName = rUser,
                                    FnKeyId = id,
                                    PlateNo = requestInfo.PlateNo,
                                    NationalCode = requestInfo.NationalCode,
                                    NationalId = requestInfo.NationalId,
                                    ExtraInfo = null,
                                    WithHeader = true,
                                    WithRef = true,
                                    SubSystemId = 2,
                                    FromUserName = "Service",
                                    JobId = context.BackgroundJob.Id.ToLong()
                                });
                                item.ServiceJustLog(id, jobId);
                            }
                            else
                            {
                                item.ServiceLog(0, new {item, rejectResult}.ToJson(), 0, 0, jobId);
                            }
                        }
                        else
                        {
                            item.ServiceLog(0, new {item, importResult}.ToJson(), 0, 0, jobId);
                        }
                    }
                    catch (Exception e)
                    {
                        e.ElmahLog();
                        // The failing tracking code is written to the general log as well as
                        // Elmah, and the loop moves on to the next code.
                        new {e = item, error = true}.InsertLog("Service Error");
                    }

                return ServiceResult.GetSuccessful("Done");
            }
            catch (Exception e)
            {
                e.ElmahLog();
                return ServiceResult.GetUnSuccessful(e.Message);
            }
        }


        /// <summary>
        /// Resyncs one licensing from the LMS licenses that share its tracking code. It matches on
        /// both tracking code and license number, promotes the licensing if the remote status is 5
        /// or 6, and moves other pending licensings of the same vehicle to status 3.
        /// </summary>
        public static async Task UpdateVehicleLicensesViaLmsTrackingCodeAsync(int licensingId, long jobId)
        {
            var db = DbInstance;
            var selectedLic = db.Licensing.FirstOrDefault(p => p.LicensingId == licensingId);
            try
            {
                var licList = await LmsServices.GetLicenseByTrackingCodeAsync(selectedLic.UTCMSTrackingCode, false);
                var tc = selectedLic.UTCMSTrackingCode.ToInt64();
                // A remote license with the same tracking code but a different license number does
                // not count; when nothing matches, no change is saved at all.
                var lmsLic = licList.FirstOrDefault(p =>
                    p.TrackingCode == tc && p.LicenseNumber == selectedLic.LicenseNumber);
                if (lmsLic != null)
                {
                    var validLic = lmsLic.Status == 5 ||
                                   lmsLic.Status == 6;
                    if (validLic)
                    {
                        // A null IsPaid is treated as unpaid, so the licensing moves to 23 instead
                        // of 2.
                        if (selectedLic.IsPaid != null && selectedLic.IsPaid.Value)
                        {
                            selectedLic.LicenseStatusId = 2;
                            selectedLic.LastRejectedBy = null;
                            selectedLic.LastRejectedDate = null;
                            selectedLic.LastRejectedDesc = null;
                        }
                        else
                        {
                            selectedLic.LicenseStatusId = 23;
                        }

                        selectedLic.ServiceLog(selectedLic.LicensingId, "تبدیل وضعیت - " + selectedLic.LicenseStatusId, 0,
                            0, jobId);
                    }

                    // Licensings of the same vehicle in status 14 or 21 are marked as duplicates
                    // even when the matched remote license is not valid; the licensing being
                    // resynced is excluded by its id.
                    var readyToReject = new[] {14, 21};
                    var licLst = db.Licensing.Where(p =>
                        p.VehicleId == selectedLic.VehicleId && p.LicensingId != selectedLic.LicensingId &&
                        readyToReject.Contains(p.LicenseStatusId.Value));
                    foreach (var licensing in licLst)
                    {
                        licensing.LicenseStatusId = 3;
                        licensing.LastRejectedBy = "Service";
                        licensing.LastRejectedDate = DateTime.Now;
                        licensing.LastRejectedDesc = "درخواست تکراری";
                        // Logged after the status is set, so the log text records the new status
                        // 3.
                        licensing.ServiceLog(licensing.LicensingId, "تبدیل وضعیت - " + licensing.LicenseStatusId, 0, 0,
                            jobId);
                    }

                    // A single SaveChanges commits the promotion and all the duplicate rejections
                    // together, so an exception before this line leaves the database unchanged.
                    db.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                selectedLic.ServiceLog(selectedLic.LicensingId, ex.Message, 0, 0, jobId);
                ex.ElmahLog();
            }
        }

        /// <summary>
        /// Walks backwards through two-day windows like ImportLicensingRequest, but over licenses
        /// instead of requests. It does not cap toDate at the current moment. Example: fromDate on
        /// day 5 and toDate on day 5 start at day 5, so one window runs; fromDate later than toDate
        /// gives no window at all.
        /// </summary>
        public static async Task ImportLicensingAsync(DateTime fromDate, DateTime toDate)
        {
            var toDateStep = toDate.ToEndTimeOfDate();
            var fromDateStep = toDate.ToStartTimeOfDate().AddDays(-1);
            var minDate = fromDate.ToStartTimeOfDate();
            if (fromDate.Date == toDate.Date)
                fromDateStep = toDate.ToStartTimeOfDate();
            while (fromDateStep >= minDate)
            {
                var r = await syncAllLicenseAsync(fromDateStep, toDateStep);
                fromDateStep = fromDateStep.AddDays(-1);
                toDateStep = toDateStep.AddDays(-1);
            }
        }

        /// <summary>
        /// Works like syncAllRequestLicenseAsync, but takes its tracking codes from the LMS license
        /// list instead of the request list; details, import and DevDesc handling are the same.
        /// </summary>
        private static async Task<ServiceResult> syncAllLicenseAsync(DateTime fromDate, DateTime endDate)
        {
            try
            {
                var db = DbInstance;
                var tcLst = await LmsManager.VehiclesLicenseTrackingCodeListAsync(fromDate, endDate);
                foreach (var tc in tcLst)
                    try
                    {
                        var importResult =
                            await LmsManager.VehicleRequestLicenseDetailsAsync(
                                new LicenseInquiryImportAndResultModel {TrackingCode = tc});
                        var requestInfo = (UserRegistrationWithUtcmsDetailsModel) importResult.ReturnValue;
                        // The same filter as the request import: personal users, or others with a
                        // non-blank NationalId.
                        if (requestInfo != null &&
                            (requestInfo.IsPersonalUser ||
                             !requestInfo.IsPersonalUser && !requestInfo.NationalId.IsNullOrEmptyOrWhiteSpace()))
                        {
                            var userBaseModel = requestInfo.MapAndClone<UserRegistrationModel>();
                            var result =
                                await VehiclesService.ImportVehiclRequestLicenseFromDbWithUserRegistrationAsync(
                                    userBaseModel);
                            if (!result.IsSuccessful)
                            {
                                var trackingCode = tc.ToInt64();
                                var r = db.VehicleRequestLicense.FirstOrDefault(p =>
                                    p.RQSTrackingCode == trackingCode);
                                if (r != null)
                                {
                                    r.DevDesc = result.Message;
                                    db.SaveChanges();
                                }
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        // Per-item failures are only logged here, so the window still returns
                        // success.
                        e.ElmahLog();
                    }

                return ServiceResult.GetSuccessful("Done");
            }
            catch (Exception e)
            {
                e.ElmahLog();
                return ServiceResult.GetUnSuccessful(e.Message);
            }
        }
    }
}
