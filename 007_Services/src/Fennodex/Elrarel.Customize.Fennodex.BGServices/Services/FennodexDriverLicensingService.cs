/*
 * Runs background jobs over driver licensing requests. Some jobs reject requests after checking
 * them with outside services, and others send payment or expiry SMS reminders. Each job reads
 * DriverLicensing rows through its own ElrarelEntities context and checks each row against either
 * PublicServices, keyed by national code, or FennodexAccountService, keyed by mobile number. The
 * rejection jobs set status 3 and the LastRejected fields, call SaveChanges, and send an SMS
 * through SmsProxyService only when that save wrote rows. Message bodies are built from the
 * display names of FennodexSmsMessagesEnums values cast from integers, and each step is recorded
 * through ServiceLog or ServiceJustLog under the job id.
 */
using Elrarel.Customize.Fennodex.Enums;
using Elrarel.Customize.Fennodex.Services;
using Elrarel.Models.SMS;
using Elrarel.ValsaVanAPIProxy.Models;
using Elrarel.ProxyServices.Services;
using Elrarel.Share;
using Elrarel.Share.Extensions;
using Elrarel.Utcms.Models;
using Elrarel.Utcms.Services;
using Elrarel.Web.DAL;
using Elrarel.Web.Share;
using Elrarel.Web.Share.ExtensionMethods;
using Hangfire;
using Hangfire.Server;
using System;
using System.Linq;
using System.Threading.Tasks;
using Elrarel.Monitoring;
using Elrarel.Models;

namespace Elrarel.Customize.Fennodex.BGServices.Services
{
    /// <summary>
    /// Every member is static and the class keeps no state of its own, so the methods share data
    /// only through the database.
    /// </summary>
    public class FennodexDriverLicensingService
    {
        #region Properties
        /// <summary>
        /// Each read of this property builds a new context, so each method reads it once into a
        /// local db. The tracked rows and the later SaveChanges must belong to the same context; a
        /// second read would save through a context that tracks nothing.
        /// </summary>
        private static ElrarelEntities DbInstance => new ElrarelEntities();
        #endregion

        #region Reject Old Untouch DriverLicensing

        public static async Task FennodexRejectOldDriverLicensingRequestAsync(DateTime fromDate, DateTime toDate)
        {
        }

        /// <summary>
        /// Rejects one licensing request as a guest licence unless the public lookup finds a
        /// licence for its national code whose mapper is the configured UTCMS mapper. Exceptions
        /// are logged to Elmah and then thrown again, so the caller sees the failure.
        /// </summary>
        public static async Task FennodexRejectGuestDriverLicensingAsync(int licensingId, long jobId)
        {
            try
            {
                var db = DbInstance;
                // This query is tracked, so the status edits made below are picked up by
                // db.SaveChanges.
                var selectedLic = db.DriverLicensing.FirstOrDefault(p => p.DriverLicenseId == licensingId);
                var state = await PublicServices.InternetPublic_GetDriverLicenseId_ByNationalCodeAsync(selectedLic.NationalCode);
                // A request is rejected either when no licence exists at all, or when HasLicense
                // is true but LicenseCodeMapper differs from SystemSettings.UTCMS_CodeMapper.
                if (!state.HasLicense || state.LicenseCodeMapper != SystemSettings.UTCMS_CodeMapper)
                {
                    // The job marker is logged before the row is changed, so it is written even if
                    // the save later fails.
                    selectedLic.ServiceJustLog(selectedLic.DriverLicenseId, jobId);
                    selectedLic.LicenseStatusId = 3;
                    selectedLic.LastRejectedBy = "Service";
                    selectedLic.LastRejectedDate = DateTime.Now;
                    selectedLic.LastRejectedDesc = "تشخصیص پروانه مهمان";
                    // The SMS is sent only when SaveChanges reports at least one written row. A
                    // save that writes nothing leaves the applicant unnotified and logs "Not
                    // Saved" instead.
                    if (db.SaveChanges() > 0)
                    {
                        // The body is the display name of message 100000301, a space, and then the
                        // display name of 1000001. Every message in this class ends with that same
                        // 1000001 text.
                        string msg = ((FennodexSmsMessagesEnums)100000301).GetDisplayName() + " " + ((FennodexSmsMessagesEnums)1000001).GetDisplayName();
                        SendSmsModel sendSmsModel = new SendSmsModel()
                        {
                            SubSystemId = 3,
                            SystemMessageId = 100000301,
                            FnKeyId = selectedLic.DriverLicenseId,
                            MobileNumber = selectedLic.MobileNumber.ToLong(),
                            FromUserName = "Service",
                            ToUserName = selectedLic.RequestByUser,
                            PlateNo = 0,
                            NationalCode = selectedLic.NationalCode,
                            NationalId = null,
                            MessageBody = msg,
                            WithHeader = true,
                            WithRef = true,
                            FromUserId = 0,
                            JobId = jobId
                        };
                        await SmsProxyService.SendSaveSmsAsync(sendSmsModel);
                    }
                    else
                    {
                        selectedLic.ServiceLog(selectedLic.DriverLicenseId, "Not Saved", jobId: jobId);
                    }
                }
                // This runs whether or not the request was rejected, so every checked request gets
                // the serialized lookup state in its log.
                selectedLic.ServiceLog(selectedLic.DriverLicenseId, state.ToJson(), jobId: jobId);
            }
            catch (Exception e)
            {
                e.ElmahLog();
                throw e;
            }
        }

        /// <summary>
        /// Walks every request in status 21 or 14, looks up the user account by the request's
        /// mobile number, and rejects the request when the lookup fails in a handled way or the
        /// account's national code does not match the request.
        /// </summary>
        public static async Task FennodexRejectDriverLicensingWithoutUserNameRequestAsync(PerformContext context)
        {
            // The Hangfire job id is a string. It is converted to Int64 here and attached to every
            // SMS the loop sends.
            long jobId = context.BackgroundJob.Id.ToInt64();
            var db = DbInstance;
            var lst = db.DriverLicensing
                .AsNoTracking()
                .Where(p => p.LicenseStatusId == 21 || p.LicenseStatusId == 14)
                .Select(p => p.DriverLicenseId).ToList();
            foreach (var licId in lst)
            {
                var selectedLic = db.DriverLicensing.FirstOrDefault(p => p.DriverLicenseId == licId);
                ServiceResult selectedUserInq = ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS, null, "پيام سيستم");
                selectedUserInq = await FennodexAccountService.UserInfoByMobileNumberAsync(selectedLic.MobileNumber);
                // An unhandled lookup error stops the whole run after logging. It throws with the
                // licensing id appended, so the remaining ids are skipped. Rejections saved
                // earlier in the loop stay committed, because each SaveChanges commits on its own.
                if (!selectedUserInq.IsSuccessful && selectedUserInq.UnhandledError)
                {
                    new { selectedLic, selectedUserInq }.InsertLog("Service Error");
                    throw new Exception(selectedUserInq.Message.AddMessageLine("DriverLicensingId : " + selectedLic.DriverLicenseId.ToString()));
                }
                // A handled failure (IsSuccessful false, UnhandledError false) rejects the request
                // and uses the lookup message as the rejection description.
                if (!selectedUserInq.IsSuccessful)
                {
                    selectedLic.LicenseStatusId = 3;
                    selectedLic.LastRejectedBy = "Service";
                    selectedLic.LastRejectedDate = DateTime.Now;
                    selectedLic.LastRejectedDesc = selectedUserInq.Message;
                    if (db.SaveChanges() > 0)
                    {
                        SendSmsModel sendSmsModel = new SendSmsModel()
                        {
                            SubSystemId = 3,
                            SystemMessageId = (int)selectedUserInq.ReturnValue.ToInt32(),
                            FnKeyId = selectedLic.DriverLicenseId,
                            MobileNumber = selectedLic.MobileNumber.ToLong(),
                            FromUserName = "Service",
                            ToUserName = selectedLic.RequestByUser,
                            PlateNo = 0,
                            NationalCode = selectedLic.NationalCode,
                            NationalId = null,
                            MessageBody = (((FennodexSmsMessagesEnums)1000002).GetDisplayName()) + " " + selectedUserInq.Message + " "
                                + (((FennodexSmsMessagesEnums)1000001).GetDisplayName())
                                .AddMessageLine("شماره موبایل :" + selectedLic.MobileNumber.ToLong()),
                            WithHeader = true,
                            WithRef = true,
                            FromUserId = 0,
                            JobId = jobId
                        };
                        await SmsProxyService.SendSaveSmsAsync(sendSmsModel);
                    }
                    else
                    {
                        selectedLic.ServiceLog(selectedLic.DriverLicenseId, "Not Saved 1", jobId: jobId);
                    }
                }
                else
                {
                    bool validNationalCodeId = true;
                    ApiPersonViewModel UserInfo = (ApiPersonViewModel)selectedUserInq.ReturnValue;
                    // String == is an ordinal comparison, so any difference in case, digits or
                    // whitespace between the two national codes counts as a mismatch.
                    validNationalCodeId = UserInfo.nationalCode == selectedLic.NationalCode;
                        
                    // When the codes match, the request is left untouched and nothing is logged
                    // for it.
                    if (!validNationalCodeId)
                    {
                        selectedLic.LicenseStatusId = 3;
                        selectedLic.LastRejectedBy = "Service";
                        selectedLic.LastRejectedDate = DateTime.Now;
                        selectedLic.LastRejectedDesc = "عدم تطبیق کدملی / شناسه ملی با تهران من";
                        if (db.SaveChanges() > 0)
                        {
                            SendSmsModel sendSmsModel = new SendSmsModel()
                            {
                                SubSystemId = 3,
                                SystemMessageId = 100000801,
                                FnKeyId = selectedLic.DriverLicenseId,
                                MobileNumber = selectedLic.MobileNumber.ToLong(),
                                FromUserName = "Service",
                                ToUserName = selectedLic.RequestByUser,
                                PlateNo = 0,
                                NationalCode = selectedLic.NationalCode,
                                NationalId = selectedLic.NationalCode,
                                MessageBody = (((FennodexSmsMessagesEnums)1000002).GetDisplayName()) + " " + ((FennodexSmsMessagesEnums)1000001).GetDisplayName() + " "
                                + (((FennodexSmsMessagesEnums)100000801).GetDisplayName())
                                .AddMessageLine("شماره موبایل :" + selectedLic.MobileNumber.ToLong()),
                                WithHeader = true,
                                WithRef = true,
                                FromUserId = 0,
                                JobId = jobId
                            };
                            await SmsProxyService.SendSaveSmsAsync(sendSmsModel);
                        }
                        else
                        {
                            // This uses the same "Not Saved 1" text as the failed-lookup branch,
                            // so the log alone cannot tell which branch failed to save.
                            selectedLic.ServiceLog(selectedLic.DriverLicenseId, "Not Saved 1", jobId: jobId);
                        }
                    }
                }
            }
        }

        #endregion

        #region Sms
        /// <summary>
        /// Sends the payment-pending SMS for every request in Awaiting_Pay status and passes
        /// isResendToday through to the proxy. Any exception is logged and swallowed, so a failing
        /// send stops the remaining sends but the job still completes normally.
        /// </summary>
        public static async Task FennodexDriverLicensingSmsPaymentPendingAsync(PerformContext context, bool isResendToday = false)
        {
            try
            {
                var db = DbInstance;
                // The query is untracked and projects only the four columns that the SMS needs,
                // because this job changes no rows.
                var lst = db.DriverLicensing
                    .AsNoTracking()
                    .Where(p => p.LicenseStatusId == (int)FennodexLicenseRequestStatus.Awaiting_Pay)
                    .Select(p => new { p.MobileNumber, p.DriverLicenseId, p.RequestByUser, p.NationalCode })
                    .ToList();
                foreach (var item in lst)
                {
                    await SmsProxyService.SendSaveSmsAsync(new SendSmsModel()
                    {
                        MessageBody = ((FennodexSmsMessagesEnums)100000302).GetDisplayName(),
                        MobileNumber = item.MobileNumber.ToInt64(),
                        SystemMessageId = (int)FennodexSmsMessagesEnums.DriverLicensingService_SmsPaymentPending,
                        ToUserName = item.RequestByUser,
                        FnKeyId = item.DriverLicenseId.ToInt32(),
                        PlateNo = 0,
                        NationalCode = item.NationalCode,
                        WithHeader = true,
                        WithRef = true,
                        SubSystemId = (int)ConstSubSystems.DriverLicense,
                        FromUserName = "Service",
                        JobId = context.BackgroundJob.Id.ToLong(),
                        IsResendToday = isResendToday
                    });
                }
            }
            catch (Exception e)
            {
                e.ElmahLog();
            }
        }
        #endregion

        #region Reminders

        /// <summary>
        /// Sends an expiry reminder for one request, using an untracked read because nothing is
        /// saved. It sends only when the public lookup finds a licence with the configured UTCMS
        /// mapper. Statuses other than 5 and 6 get message 100000303. Statuses 5 or 6 get message
        /// 100000304, but only when ExpireDate falls before 30 days from now.
        /// </summary>
        public static async Task FennodexDriverLicensesExpirySmsAsync(int driverLicenseId, long jobId, bool isResendToday = false)
        {
            var db = DbInstance;
            var selectedLic = db.DriverLicensing.AsNoTracking().FirstOrDefault(p => p.DriverLicenseId == driverLicenseId);
            try
            {
                // A null selectedLic or a failed lookup lands in the catch, which logs the error
                // and does not throw again, so the job still completes.
                var state = await PublicServices.InternetPublic_GetDriverLicenseId_ByNationalCodeAsync(selectedLic.NationalCode);
                if (state.HasLicense && state.LicenseCodeMapper == SystemSettings.UTCMS_CodeMapper)
                    {
                        if (state.LicenseStatus != 5 && state.LicenseStatus != 6)
                        {

                    string msg = ((FennodexSmsMessagesEnums)100000303).GetDisplayName() + " " + ((FennodexSmsMessagesEnums)1000001).GetDisplayName();
                            SendSmsModel sendSmsModel = new SendSmsModel()
                            {
                                SubSystemId = 3,
                                SystemMessageId = 100000303,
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
                    };
                            await SmsProxyService.SendSaveSmsAsync(sendSmsModel);
                            // ServiceJustLog is called only after a send, so its entry marks that
                            // this request was actually messaged.
                            selectedLic.ServiceJustLog(selectedLic.DriverLicenseId, jobId);
                        }
                        else if (state.LicenseStatus == 5 || state.LicenseStatus == 6)
                        {
                            // Past dates also pass this check. For example, an expiry 20 days
                            // ahead, or one 5 days ago, sends the SMS, while one 45 days ahead
                            // sends nothing.
                            if (state.ExpireDate < DateTime.Now.AddDays(30))
                            {
                                string msg = ((FennodexSmsMessagesEnums)100000304).GetDisplayName() + " " + ((FennodexSmsMessagesEnums)1000001).GetDisplayName();

                                SendSmsModel sendSmsModel = new SendSmsModel()
                                {
                                    SubSystemId = 3,
                                    SystemMessageId = 100000304,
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
                                };
                                
                                await SmsProxyService.SendSaveSmsAsync(sendSmsModel);
                                selectedLic.ServiceJustLog(selectedLic.DriverLicenseId, jobId);
                            }
                        }
                    }
                    // This is reached whenever the lookup succeeded, including when no SMS was
                    // sent, so the lookup state is always recorded.
                    selectedLic.ServiceLog(selectedLic.DriverLicenseId, state.ToJson(), jobId: jobId);
            }
            catch (Exception ex)
            {
                // The exception message is logged against the request and to Elmah.
                selectedLic.ServiceLog(selectedLic.DriverLicenseId, ex.Message, jobId: jobId);
                ex.ElmahLog();
            }
        }
        /// <summary>
        /// Extended version of the expiry reminder. It sends message 100000305 only for licences
        /// with the configured mapper whose status is neither 5 nor 6, and it has no branch based
        /// on the expiry date.
        /// </summary>
        public static async Task FennodexDriverLicensesExpiryExtendedSmsAsync(int driverLicenseId, long jobId, bool isResendToday = false)
        {
            var db = DbInstance;
            var selectedLic = db.DriverLicensing.AsNoTracking().FirstOrDefault(p => p.DriverLicenseId == driverLicenseId);
            try
            {
                var state = await PublicServices.InternetPublic_GetDriverLicenseId_ByNationalCodeAsync(selectedLic.NationalCode);
                if (state.HasLicense && state.LicenseCodeMapper == SystemSettings.UTCMS_CodeMapper)
                {
                    if (state.LicenseStatus != 5 && state.LicenseStatus != 6)
                    {

                        string msg = ((FennodexSmsMessagesEnums)100000305).GetDisplayName() + " " + ((FennodexSmsMessagesEnums)1000001).GetDisplayName();
                        SendSmsModel sendSmsModel = new SendSmsModel()
                        {
                            SubSystemId = 3,
                            SystemMessageId = 100000305,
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
                        };
                        await SmsProxyService.SendSaveSmsAsync(sendSmsModel);
                        selectedLic.ServiceJustLog(selectedLic.DriverLicenseId, jobId);
                        
                    }
                }
                // Records the serialized lookup state after every successful lookup, whether or
                // not a message went out.
                selectedLic.ServiceLog(selectedLic.DriverLicenseId, state.ToJson(), jobId: jobId);
            }
            catch (Exception ex)
            {
                // Errors are logged against the request and to Elmah without being thrown again,
                // so one failed request does not fail the job.
                selectedLic.ServiceLog(selectedLic.DriverLicenseId, ex.Message, jobId: jobId);
                ex.ElmahLog();
            }
        }
        #endregion

    }
}
