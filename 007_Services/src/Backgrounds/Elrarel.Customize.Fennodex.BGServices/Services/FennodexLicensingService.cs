/*
 * Runs background licensing jobs that reject licensing requests and send SMS notices about them.
 * Each public method opens its own ElrarelEntities context and reads Licensing (or SentMessages)
 * rows. Some methods check an external license-status lookup by plate, and one looks up the
 * account tied to the mobile number. When a row fails a check, the code sets its LicenseStatusId
 * to UnDefined and fills the LastRejected fields, then sends an SMS through SmsProxyService only
 * if SaveChanges wrote rows. Each job writes a per-licensing service log and sends exceptions to
 * Elmah.
 */
#region NameSpace
using System;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
using System.Linq;
using System.Threading.Tasks;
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
using Hangfire.Server;
using static Elrarel.Monitoring.MonitoringExtensions;
#endregion NameSpace

namespace Elrarel.Customize.Fennodex.BGServices.Services
{
    /// <summary>
    /// Stateless holder of static job entry points; every method takes what it needs through its
    /// parameters, or through the Hangfire PerformContext for the job id.
    /// </summary>
    public class FennodexLicensingService
    {
        #region Preper

        /// <summary>
        /// Builds a new context on every read of the property, so each method reads it once into a
        /// local and reuses that local. Changes to an entity can only be saved by the same context
        /// that loaded and tracks it.
        /// </summary>
        private static ElrarelEntities DbInstance => new ElrarelEntities();

        #endregion Preper

        #region Reject Guest

        /// <summary>
        /// Rejects one licensing whose plate has no license under this system's code mapper, then
        /// logs the lookup result. Failures are logged and rethrown, so the calling job sees the
        /// error.
        /// </summary>
        public static async Task FennodexRejectGuestLicensingAsync(int licensingId, long jobId)
        {
            try
            {
                // The row is loaded with tracking on, because the status change below is saved by
                // this same context.
                var db = DbInstance;
                var selectedLic = db.Licensing.FirstOrDefault(p => p.LicensingId == licensingId);

                // The plate is passed as a string to the external status lookup; a missing
                // licensing row fails here with a null reference, which the catch logs and
                // rethrows.
                var state = await OthServices.GetLicenseStatusByPlateNoAsync(selectedLic.PlateNo.ToString());
                // Rejects either when the plate has no license at all or when its license belongs
                // to another code mapper. For example, HasLicense true but a different
                // LicenseCodeMapper still leads to rejection.
                if (!state.HasLicense || state.LicenseCodeMapper != SystemSettings.UTCMS_CodeMapper)
                {
                    selectedLic.LicenseStatusId = (int)LicenseStatusEnum.UnDefined;
                    selectedLic.LastRejectedBy = "Service";
                    selectedLic.LastRejectedDate = DateTime.Now;
                    selectedLic.LastRejectedDesc = "تشخصیص پروانه مهمان";
                    // The SMS is sent only if at least one row was written; a save that reports
                    // zero rows is recorded in the service log instead.
                    var toSave = db.SaveChanges() > 0;
                    if (toSave)
                    {
                        // The body joins two display names from the SMS message enum with a single
                        // space between them.
                        var msg = FennodexSmsMessagesEnums.SnRejectGuest.GetDisplayName() + " " + FennodexSmsMessagesEnums.SnRejectedUserRequestNotFound.GetDisplayName();
                        var input = new SendSmsModel
                        {
                            SubSystemId = (int)StaticMessageSubSystemEnum.Licensing,
                            SystemMessageId = (int)FennodexSmsMessagesEnums.SnRejectGuest,
                            FnKeyId = selectedLic.LicensingId,
                            MobileNumber = selectedLic.MobileNumber.ToLong(),
                            FromUserName = "Service",
                            ToUserName = selectedLic.RequestByUser,
                            PlateNo = selectedLic.PlateNo,
                            NationalCode = selectedLic.NationalCode,
                            NationalId = selectedLic.NationalCode,
                            MessageBody = msg,
                            WithHeader = true,
                            WithRef = true,
                            FromUserId = (int)StaticUserRequestEnum.UserSystemBase
                        };

                        await SmsProxyService.SendSaveSmsAsync(input);
                    }
                    else
                    {
                        // Here the licensing row was changed in memory but the database reported
                        // no written rows.
                        selectedLic.ServiceLog(selectedLic.LicensingId, "Not Saved", 0, 0, jobId);
                    }
                }

                // Runs for every licensing, rejected or not, so the service log always holds the
                // serialized lookup result for this job.
                var ser = state.ToJson();
                selectedLic.ServiceLog(licensingId, ser, 0, 0, jobId);
            }
            catch (Exception e)
            {
                // Rethrowing after the Elmah log lets the exception reach the job runner, so the
                // job is marked as failed instead of finishing quietly.
                e.ElmahLog();
                throw e;
            }
        }

        #endregion Reject Guest

        #region Reject UserRequest not found

        /// <summary>
        /// Scans all Pending and Sarian licensings and checks the account found for each mobile
        /// number. A licensing is rejected when no account is found, or when the account's national
        /// code does not match the code the ownership type requires.
        /// </summary>
        public static async Task FennodexRejectLicensingWithoutUserNameRequestAsync(PerformContext context)
        {
            // The Hangfire job id is read once and attached to logs and SMS records so they can be
            // traced back to this run.
            var jobId = context.BackgroundJob.Id.ToInt64();

            var db = DbInstance;
            // Only the ids are read, without tracking, so the snapshot of matching rows is fixed
            // before the loop starts changing statuses.
            var lst = db.Licensing.AsNoTracking()
                .Where(p => p.LicenseStatusId == (int)LicenseStatusEnum.Pending || p.LicenseStatusId == (int)LicenseStatusEnum.Sarian)
                .Select(p => p.LicensingId).ToList();
            foreach (var licId in lst)
            {
                // Each row is loaded again with tracking through the same context so that
                // SaveChanges inside the loop saves its changes. Tracked rows build up in this
                // context for the whole run.
                var selectedLic = db.Licensing.FirstOrDefault(p => p.LicensingId == licId);
                var selectedUserInq =
                    ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS, null, "پيام سيستم");

                // The lookup result replaces the placeholder built just above; the rest of the
                // loop reads only this returned result.
                selectedUserInq = await FennodexAccountService.UserInfoByMobileNumberAsync(selectedLic.MobileNumber);
                // An unhandled lookup error is logged and thrown; nothing catches it here, so the
                // loop stops and the remaining licensings wait for a later run.
                if (!selectedUserInq.IsSuccessful && selectedUserInq.UnhandledError)
                {
                    new { selectedLic, selectedUserInq }.InsertLog("Service Error");
                    throw new Exception(selectedUserInq.Message.AddMessageLine($"LicensingId : {selectedLic.LicensingId}"));
                }

                // A handled failure means no matching account: the licensing is rejected and the
                // failure message becomes the rejection description.
                if (!selectedUserInq.IsSuccessful)
                {
                    selectedLic.LicenseStatusId = (int)LicenseStatusEnum.UnDefined;
                    selectedLic.LastRejectedBy = "Service";
                    selectedLic.LastRejectedDate = DateTime.Now;
                    // The account service's message is stored as is, and it is also reused inside
                    // the SMS body below.
                    selectedLic.LastRejectedDesc = selectedUserInq.Message;
                    var toSave = db.SaveChanges() > 0;
                    if (toSave)
                    {
                        // SystemMessageId comes from the failed result's ReturnValue, so the
                        // account service picks which system message this SMS is recorded under.
                        var input = new SendSmsModel
                        {
                            SubSystemId = (int)StaticMessageSubSystemEnum.Licensing,
                            SystemMessageId = selectedUserInq.ReturnValue.ToInt32(),
                            FnKeyId = selectedLic.LicensingId,
                            MobileNumber = selectedLic.MobileNumber.ToLong(),
                            FromUserName = "Service",
                            ToUserName = selectedLic.RequestByUser,
                            PlateNo = selectedLic.PlateNo,
                            NationalCode = selectedLic.NationalCode,
                            NationalId = selectedLic.NationalCode,
                            MessageBody = FennodexSmsMessagesEnums.SnRegarding.GetDisplayName() + " " + selectedUserInq.Message + " " + FennodexSmsMessagesEnums.SnRejectedUserRequestNotFound.GetDisplayName().AddMessageLine("شماره موبایل :" + selectedLic.MobileNumber.ToLong().ToString()),
                            WithHeader = true,
                            WithRef = true,
                            FromUserId = (int)StaticUserRequestEnum.UserSystemBase,
                            JobId = jobId
                        };
                        await SmsProxyService.SendSaveSmsAsync(input);
                    }
                    else
                    {
                        selectedLic.ServiceLog(selectedLic.LicensingId, "Not Saved 1", 0, 0, jobId);
                    }
                }
                else
                {
                    // Starts as true, so any ownership type not listed in the switch passes
                    // without a national-code check.
                    bool validNationalCodeId = true;
                    var UserInfo = (ApiPersonViewModel)selectedUserInq.ReturnValue;
                    // Selects which licensing field must match the account's nationalCode.
                    // Talefigh and NahadHokoomati compare against NationalCode; Govahi and
                    // Governmental compare against NationalId.
                    switch (selectedLic.OwnerShipTypeId)
                    {
                        case (int)OwnerShipTypeEnum.Talefigh:
                        case (int)OwnerShipTypeEnum.NahadHokoomati:

                            // Plain string equality, so case or spacing differences count as a
                            // mismatch; for example, Talefigh with account code "A1" and licensing
                            // NationalCode "A1 " gets rejected.
                            validNationalCodeId = UserInfo.nationalCode == selectedLic.NationalCode;
                            break;

                        case (int)OwnerShipTypeEnum.Govahi:
                        case (int)OwnerShipTypeEnum.Governmental:

                            // Only the ownership types in this group compare against the
                            // licensing's NationalId field.
                            validNationalCodeId = UserInfo.nationalCode == selectedLic.NationalId;
                            break;
                    }

                    // A mismatch rejects the licensing with a fixed description and a
                    // code-not-found SMS; a match leaves the row unchanged.
                    if (!validNationalCodeId)
                    {
                        selectedLic.LicenseStatusId = (int)LicenseStatusEnum.UnDefined;
                        selectedLic.LastRejectedBy = "Service";
                        selectedLic.LastRejectedDate = DateTime.Now;
                        selectedLic.LastRejectedDesc = "عدم تطبیق کدملی / شناسه ملی با تهران من";
                        var toSave = db.SaveChanges() > 0;
                        if (toSave)
                        {
                            var input = new SendSmsModel
                            {
                                SubSystemId = (int)StaticMessageSubSystemEnum.Licensing,
                                SystemMessageId = (int)FennodexSmsMessagesEnums.SnRejectedUserRequestCodeNotFount,
                                FnKeyId = selectedLic.LicensingId,
                                MobileNumber = selectedLic.MobileNumber.ToLong(),
                                FromUserName = "Service",
                                ToUserName = selectedLic.RequestByUser,
                                PlateNo = selectedLic.PlateNo,
                                NationalCode = selectedLic.NationalCode,
                                NationalId = selectedLic.NationalId,
                                MessageBody = FennodexSmsMessagesEnums.SnRegarding.GetDisplayName() + " " + FennodexSmsMessagesEnums.SnRejectedUserRequestNotFound.GetDisplayName() + " " + FennodexSmsMessagesEnums.SnRejectedUserRequestCodeNotFount.GetDisplayName().AddMessageLine("شماره موبایل :" + selectedLic.MobileNumber.ToLong().ToString()),
                                WithHeader = true,
                                WithRef = true,
                                FromUserId = (int)StaticUserRequestEnum.UserSystemBase,
                                JobId = context.BackgroundJob.Id.ToInt64()
                            };
                            await SmsProxyService.SendSaveSmsAsync(input);
                        }
                        else
                        {
                            selectedLic.ServiceLog(selectedLic.LicensingId, "Not Saved 2", 0, 0, jobId);
                        }
                    }
                }
            }
        }

        #endregion Reject UserRequest not found

        #region VehicleLicensePaymentPending

        /// <summary>
        /// Sends a payment-pending SMS to every licensing waiting for point payment and passes
        /// isResendToday through to the SMS proxy. No status is changed here.
        /// </summary>
        public static async Task FennodexVehicleLicensingSmsPaymentPendingAsync(PerformContext context, bool isResendToday)
        {
            try
            {
                var db = DbInstance;

                // Only the columns needed for the SMS are projected, without tracking, since no
                // row is updated.
                var lst = db.Licensing.AsNoTracking().Where(p => p.LicenseStatusId == (int)LicenseStatusEnum.RequestForPointPayment)
                    .Select(p => new
                    {
                        p.MobileNumber,
                        p.PlateNo,
                        p.LicensingId,
                        p.RequestByUser,
                        p.NationalCode,
                        p.NationalId
                    })
                    .ToList();
                // The try block wraps the whole loop, so one failed send ends the run for every
                // licensing after it.
                foreach (var selectedLic in lst)
                {
                    var msg = FennodexSmsMessagesEnums.SnPaymentPendingVehicleLicense.GetDisplayName();
                    // Unlike the reject methods, no FromUserId is set here, and the mobile number
                    // is converted with ToInt64 instead of ToLong.
                    var input = new SendSmsModel
                    {
                        MessageBody = msg,
                        MobileNumber = selectedLic.MobileNumber.ToInt64(),
                        SystemMessageId = (int)FennodexSmsMessagesEnums.SnPaymentPendingVehicleLicense,
                        ToUserName = selectedLic.RequestByUser,
                        FnKeyId = selectedLic.LicensingId,
                        PlateNo = selectedLic.PlateNo,
                        NationalCode = selectedLic.NationalCode,
                        WithHeader = true,
                        WithRef = true,
                        SubSystemId = (int)StaticMessageSubSystemEnum.Licensing,
                        FromUserName = "Service",
                        NationalId = selectedLic.NationalId,
                        JobId = context.BackgroundJob.Id.ToInt64(),
                        IsResendToday = isResendToday
                    };
                    await SmsProxyService.SendSaveSmsAsync(input);
                }
            }
            catch (Exception e)
            {
                // The exception is logged and swallowed, so the job is reported as finished even
                // if some SMS were not sent.
                e.ElmahLog();
            }
        }

        #endregion VehicleLicensePaymentPending

        #region SmsExpiryDateAsync

        /// <summary>
        /// پیام انقضا برای پلاک ثبت نشده
        /// </summary>
        /// <param name="licensingId"></param>
        /// <param name="jobId"></param>
        /// <param name="isResendToday"></param>
        /// <returns></returns>
        public static async Task FennodexVehicleLicensesExpirySmsAsync(int licensingId, long jobId, bool isResendToday)
        {
            // Sends an expiry notice for one licensing based on its plate's license status.
            var db = DbInstance;
            // Read-only load: this method never saves, so tracking is not needed.
            var selectedLic = db.Licensing.AsNoTracking().FirstOrDefault(p => p.LicensingId == licensingId);

            try
            {
                // The lookup uses only the plate; the extended variant below also passes the VIN.
                var othResult = await OthServices.GetLicenseStatusByPlateNoAsync(selectedLic.PlateNo.ToString());
                if (othResult.HasLicense && othResult.LicenseCodeMapper == SystemSettings.UTCMS_CodeMapper)
                {
                    // A license under this code mapper whose status is neither REGULAR nor
                    // EXTENDED gets the Expire30 notice right away, with no date check.
                    if (othResult.LicenseStatus != (int)FennodexLicenseStatusEnum.REGULAR && othResult.LicenseStatus != (int)FennodexLicenseStatusEnum.EXTENDED)
                    {
                        var msg = FennodexSmsMessagesEnums.SnVehicleLicenseExpire30.GetDisplayName();
                        msg += " " + FennodexSmsMessagesEnums.SnRejectedUserRequestNotFound.GetDisplayName();
                        var input = new SendSmsModel
                        {
                            SubSystemId = (int)StaticMessageSubSystemEnum.Licensing,
                            SystemMessageId = (int)FennodexSmsMessagesEnums.SnVehicleLicenseExpire30,
                            FnKeyId = selectedLic.LicensingId,
                            MobileNumber = selectedLic.MobileNumber.ToLong(),
                            FromUserName = "Service",
                            ToUserName = selectedLic.RequestByUser,
                            PlateNo = selectedLic.PlateNo,
                            NationalCode = selectedLic.NationalCode,
                            NationalId = selectedLic.NationalId,
                            MessageBody = msg,
                            WithHeader = true,
                            WithRef = true,
                            FromUserId = (int)StaticUserRequestEnum.UserSystemBase,
                            JobId = jobId
                        };
                        await SmsProxyService.SendSaveSmsAsync(input);
                        // Writes a short log entry marking that an SMS was sent for this licensing
                        // in this job.
                        selectedLic.ServiceJustLog(selectedLic.LicensingId, jobId);
                    }
                    else if (othResult.LicenseStatus == (int)FennodexLicenseStatusEnum.REGULAR || othResult.LicenseStatus == (int)FennodexLicenseStatusEnum.EXTENDED)
                    {
                        // A REGULAR or EXTENDED license is reminded only when its expiry falls
                        // before now plus 30 days. For example, an expiry 10 days away, or one
                        // already past, triggers the SMS; one 45 days away does not. Only this
                        // branch forwards isResendToday.
                        if (othResult.ExpireDate < DateTime.Now.AddDays(30))
                        {
                            var msg = FennodexSmsMessagesEnums.SnVehicleLicenseExpire30After.GetDisplayName();
                            msg += " " + FennodexSmsMessagesEnums.SnRejectedUserRequestNotFound.GetDisplayName();
                            var input = new SendSmsModel
                            {
                                SubSystemId = (int)StaticMessageSubSystemEnum.Licensing,
                                SystemMessageId = (int)FennodexSmsMessagesEnums.SnVehicleLicenseExpire30After,
                                FnKeyId = selectedLic.LicensingId,
                                MobileNumber = selectedLic.MobileNumber.ToLong(),
                                FromUserName = "Service",
                                ToUserName = selectedLic.RequestByUser,
                                PlateNo = selectedLic.PlateNo,
                                NationalCode = selectedLic.NationalCode,
                                NationalId = selectedLic.NationalId,
                                MessageBody = msg,
                                WithHeader = true,
                                WithRef = true,
                                FromUserId = (int)StaticUserRequestEnum.UserSystemBase,
                                JobId = jobId,
                                IsResendToday = isResendToday
                            };
                            await SmsProxyService.SendSaveSmsAsync(input);
                            selectedLic.ServiceJustLog(selectedLic.LicensingId, jobId);
                        }
                    }
                }

                // Runs whether or not an SMS was sent, recording the full lookup result for the
                // job.
                selectedLic.ServiceLog(licensingId, othResult.ToJson(),0,0,jobId);
            }
            catch (Exception e)
            {
                // A missing licensing row would leave selectedLic null, so this logging call
                // depends on the row having been found.
                selectedLic.ServiceLog(selectedLic.LicensingId, e.Message, 0, 0, jobId);
                e.ElmahLog();
            }
        }

        /// <summary>
        /// Second expiry notice, built from an earlier SentMessages record instead of a Licensing
        /// row. It reuses that message's FnKeyId, mobile number and recipient.
        /// </summary>
        public static async Task FennodexVehicleLicensesExpirySms2Async(long sentMessageId, long jobId, bool isResendToday)
        {
            var db = DbInstance;
            // The sent-message row supplies the plate and contact data; FnKeyId holds the
            // licensing id recorded when the first notice was sent.
            var selectedLic = db.SentMessages.AsNoTracking().FirstOrDefault(p => p.SentMessageId == sentMessageId);

            try
            {
                // The same plate-only status lookup and code-mapper check as the first expiry
                // notice.
                var othResult = await OthServices.GetLicenseStatusByPlateNoAsync(selectedLic.PlateNo.ToString());
                if (othResult.HasLicense && othResult.LicenseCodeMapper == SystemSettings.UTCMS_CodeMapper)
                {
                    if (othResult.LicenseStatus != (int)FennodexLicenseStatusEnum.REGULAR && othResult.LicenseStatus != (int)FennodexLicenseStatusEnum.EXTENDED)
                    {
                        var msg = FennodexSmsMessagesEnums.SnVehicleLicenseExpire2.GetDisplayName();
                        msg += " " + FennodexSmsMessagesEnums.SnRejectedUserRequestNotFound.GetDisplayName();
                        // Only a license that is neither REGULAR nor EXTENDED gets this second
                        // notice; there is no expiry-date branch here.
                        var input = new SendSmsModel
                        {
                            SubSystemId = (int)StaticMessageSubSystemEnum.Licensing,
                            SystemMessageId = (int)FennodexSmsMessagesEnums.SnVehicleLicenseExpire2,
                            FnKeyId = selectedLic.FnKeyId,
                            MobileNumber = selectedLic.MobileNumber.Value,
                            FromUserName = "Service",
                            ToUserName = selectedLic.ToUserName,
                            PlateNo = selectedLic.PlateNo,
                            NationalCode = selectedLic.NationalCode,
                            NationalId = selectedLic.NationalCode,
                            MessageBody = msg,
                            WithHeader = true,
                            WithRef = true,
                            FromUserId = (int)StaticUserRequestEnum.UserSystemBase,
                            JobId = jobId
                        };
                        await SmsProxyService.SendSaveSmsAsync(input);
                        // FnKeyId.Value throws if the sent message has no key; that exception is
                        // caught below.
                        selectedLic.ServiceJustLog(selectedLic.FnKeyId.Value, jobId);
                    }
                }
            }
            catch (Exception e)
            {
                // On failure the error message is logged against the licensing id stored on the
                // sent message.
                selectedLic.ServiceLog(selectedLic.FnKeyId.Value, e.Message, 0, 0, jobId);
                e.ElmahLog();
            }
        }

        /// <summary>
        /// پیام انقضا برای پلاک ثبت شده
        /// </summary>
        /// <param name="licensingId"></param>
        /// <param name="jobId"></param>
        /// <param name="isResendToday"></param>
        /// <returns></returns>
        public static async Task FennodexVehicleLicensesExpiryExtendedSmsAsync(int licensingId, long jobId, bool isResendToday)
        {
            // Expiry notice for a licensing that is already registered; it checks status by both
            // plate and VIN.
            var db = DbInstance;
            var selectedLic = db.Licensing.AsNoTracking().FirstOrDefault(p => p.LicensingId == licensingId);
            try
            {
                // Adding the VIN narrows the lookup to the vehicle itself, so a plate reused on a
                // different vehicle does not match.
                var othResult = await OthServices.GetLicenseStatusByPlateVinNoAsync(selectedLic.PlateNo.ToString(), selectedLic.Vin);
                if (othResult.HasLicense && othResult.LicenseCodeMapper == SystemSettings.UTCMS_CodeMapper)
                {
                    // Only a license that is neither REGULAR nor EXTENDED gets the extended-expire
                    // notice; REGULAR and EXTENDED licenses are only logged.
                    if (othResult.LicenseStatus != (int)FennodexLicenseStatusEnum.REGULAR && othResult.LicenseStatus != (int)FennodexLicenseStatusEnum.EXTENDED)
                    {
                        var msg = FennodexSmsMessagesEnums.SnVehicleExtendedLicenseExpire30.GetDisplayName();
                        msg += " " + FennodexSmsMessagesEnums.SnRejectedUserRequestNotFound.GetDisplayName();
                        var input = new SendSmsModel
                        {
                            SubSystemId = (int)StaticMessageSubSystemEnum.Licensing,
                            SystemMessageId = (int)FennodexSmsMessagesEnums.SnVehicleExtendedLicenseExpire30,
                            FnKeyId = selectedLic.LicensingId,
                            MobileNumber = selectedLic.MobileNumber.ToLong(),
                            FromUserName = "Service",
                            ToUserName = selectedLic.RequestByUser,
                            PlateNo = selectedLic.PlateNo,
                            NationalCode = selectedLic.NationalCode,
                            NationalId = selectedLic.NationalId,
                            MessageBody = msg,
                            WithHeader = true,
                            WithRef = true,
                            FromUserId = (int)StaticUserRequestEnum.UserSystemBase,
                            JobId = jobId,
                            IsResendToday = isResendToday
                        };
                        await SmsProxyService.SendSaveSmsAsync(input);
                        selectedLic.ServiceJustLog(selectedLic.LicensingId, jobId);
                    }
                }

                // The serialized lookup result is logged after every successful lookup, whether or
                // not an SMS was sent.
                selectedLic.ServiceLog(selectedLic.LicensingId, othResult.ToJson(), 0, 0, jobId);
            }
            catch (Exception e)
            {
                // Errors are logged to the service log and Elmah and not rethrown, so the job
                // still completes.
                selectedLic.ServiceLog(selectedLic.LicensingId, e.Message, 0, 0, jobId);
                e.ElmahLog();
            }
        }

        #endregion SmsExpiryDateAsync
    }
}
