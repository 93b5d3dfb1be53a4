/*
 * Sends SMS messages through a provider chosen by the deployment's customization setting, records
 * panel sends in SentMessages, and queries that record. SendSaveMessageAsync validates the number,
 * appends subsystem details and checks the 30-day count and today's sends before calling
 * SendSmsASync. SendSmsASync adds header and reference text, normalizes the number and dispatches
 * to a provider. The count and today checks read rows that SendSaveMessageAsync itself writes,
 * matched on subsystem, system message and key.
 */
using System;
using System.Linq;
using System.Web;
using PA.Framework;
using System.Threading.Tasks;
using Elrarel.Share.Extensions;
using Elrarel.Web.DAL;
using Elrarel.Web.Share.Security;
using Elrarel.Share;
using Elrarel.Models.SMS;
using Elrarel.Web.Share.ExtensionMethods;
using Elrarel.Web.Share;
using Elrarel.Web.Share.Enums;
using Elrarel.Customize.Fennodex.Services;
using Elrarel.Customize.Zenritor.Services;
using Elrarel.Customize.Ralmera.Services;
using Elrarel.Customize.Talmetor.Services;
using Elrarel.Customize.Evnemex.Services;
using System.Data.Entity;

namespace Elrarel.SMS.Services
{
    public class SmsService
    {

        /// <summary>
        /// Builds a new ElrarelEntities on every access, so each method works with its own context
        /// and none is shared between calls.
        /// </summary>
        private static ElrarelEntities DbInstance
        {
            get
            {
                return new ElrarelEntities();
            }
        }


        /// <summary>
        /// Returns the provider's result. It returns an unsuccessful result without sending when
        /// the number is too short or no provider matches. Only the local messageBody changes, so
        /// callers keep their undecorated text.
        /// </summary>
        public static async Task<ServiceResult> SendSmsASync(string messageBody, long cellNo,
            bool? withHeader = true, bool? withRef = true)
        {
            // A null flag counts as true, like the default, so the header is added unless false is
            // passed explicitly.
            if (withHeader == null || withHeader.Value)
            {
                messageBody = SystemSettings.DbSettingItems.SMS_Header + "\n" + messageBody;
            }

            if (withRef == null || withRef.Value)
            {
                messageBody += "\n" + SystemSettings.DbSettingItems.SMS_Ref;
            }

            // cellNo is a long, so any leading zero is already lost. Requiring at least ten digits
            // guarantees Right(10) has ten characters to take.
            var strCellNo = cellNo.ToString();

            if (strCellNo.IsNullOrEmptyOrWhiteSpace() || strCellNo.Length < 10)
            {
                return ServiceResult.GetUnSuccessful("شماره موبایل نامعتبر است");
            }

            // The leading zero is restored, e.g. 9121234567 becomes 09121234567.
            strCellNo = "0" + strCellNo.Right(10);

            // Exactly one provider service is called, chosen by the deployment-wide customization
            // value; it receives the normalized number and the decorated text.
            switch (SystemSettings.Customize)
            {
                case CustomizeEnums.Fennodex:
                    return await FennodexSmsService.SendSmsAsync(strCellNo, messageBody);
                case CustomizeEnums.Zenritor:
                    return await ZenritorSmsService.SendSmsAsync(strCellNo, messageBody);
                case CustomizeEnums.Ralmera:
                    return await RalmeraSmsService.SendSmsAsync(strCellNo, messageBody);
                case CustomizeEnums.Talmetor:
                    return await TalmetorSmsService.SendSmsAsync(strCellNo, messageBody);
                case CustomizeEnums.Evnemex:
                    return await EvnemexSmsService.SendSmsAsync(strCellNo, messageBody);
                default:
                    return ServiceResult.GetUnSuccessful("این سرویس برای شهر جاری تعریف نشده است");
            }

        }

        /// <summary>
        /// Send sms message from Panel
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public static async Task<ServiceResult> SendSaveMessageAsync(SendSmsModel param)
        {
            // Any exception, including one from the send or SaveChanges, is logged with ElmahLog
            // and turned into an unsuccessful result rather than propagated.
            try
            {
                var db = DbInstance;
                // The length check is repeated here so that an invalid number returns before any
                // count query runs or any row is written.
                var strCellNo = param.MobileNumber.ToString();
                if (strCellNo.IsNullOrEmptyOrWhiteSpace() || strCellNo.Length < 10)
                {
                    return ServiceResult.GetUnSuccessful("شماره موبایل نامعتبر است");
                }

                //add some information to message body
                switch (param.SubSystemId)
                {
                    // Subsystem 3 appends the national code and subsystem 2 appends the readable
                    // plate when it is non-zero; other subsystems leave the body unchanged. The
                    // appended text is both sent and stored.
                    case 3:
                        if (!param.NationalCode.IsNullOrEmptyOrWhiteSpace())
                        {
                            param.MessageBody = param.MessageBody.AddMessageLine("کدملی : " + param.NationalCode);
                        }
                        break;
                    case 2:
                        if (param.PlateNo != null && param.PlateNo.Value != 0)
                        {
                            param.MessageBody = param.MessageBody.AddMessageLine("پلاک : " + param.PlateNo.Plate2HumanRead());
                        }
                        break;
                }

                // The count is read before this send, so the returned value excludes it and the
                // stored row gets the count plus one.
                var sentCount = CountSentSmsByDetails(param.SubSystemId, param.SystemMessageId, param.FnKeyId);

                // Only an explicit false suppresses a repeat; null allows sending. When a repeat
                // is suppressed, nothing is sent or saved, yet the result is successful and
                // carries the current count.
                if (param.IsResendToday != null && !param.IsResendToday.Value && IsSentSmsTodayByDetails(param.SubSystemId, param.SystemMessageId, param.FnKeyId))
                {
                    return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS, sentCount);
                }

                // No flags are passed, so the defaults add both the header and the reference.
                var result = await SendSmsASync(param.MessageBody, param.MobileNumber);

                // A row is written whether or not the send succeeded, with its state set to match.
                // The Shamsi date parts are stored for IsSentSmsTodayByDetails. MessageBody lacks
                // the header and reference added inside SendSmsASync.
                db.SentMessages.Add(new SentMessages()
                {
                    SentDateTime = DateTime.Now,
                    MessageBody = param.MessageBody,
                    MobileNumber = param.MobileNumber,
                    SystemMessageId = param.SystemMessageId,
                    SmsStateId = !result.IsSuccessful ? (int)SmsStateEnums.SmsState.UnSuccess : (int)SmsStateEnums.SmsState.Success,
                    ToUserName = param.ToUserName,
                    FnKeyId = param.FnKeyId,
                    PlateNo = param.PlateNo,
                    NationalCode = param.NationalCode,
                    ExtraInfo = param.ExtraInfo,
                    RegYear = DateTime.Now.ToShamsiYear(),
                    RegMonth = DateTime.Now.ToShamsiMonth(),
                    RegDay = DateTime.Now.ToShamsiDay(),
                    SentCount = sentCount + 1,
                    SubSystemId = param.SubSystemId,
                    SentMessageGUID = Guid.NewGuid(),
                    FromUserName = param.FromUserName,
                    JobId = param.JobId
                });

                db.SaveChanges();

                // Success returns the pre-send count as data; failure carries no count.
                return result.IsSuccessful ? ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS, sentCount) : ServiceResult.GetUnSuccessful(Const.MESSAGE_UN_SUCCESS);

            }
            catch (Exception exception)
            {
                exception.ElmahLog();
                return ServiceResult.GetUnSuccessful(Const.MESSAGE_UN_SUCCESS);
            }
        }



        public static int CountSentSmsByDetails(int? subSystemId, int? systemMessageId, long? fnKeyId)
        {
            var db = DbInstance;
            // The window starts at midnight 30 days before today, so the time of day does not
            // shift it. Only successes count, e.g. two successes and one failure give 2.
            var validFromDate = DateTime.Now.Date.AddDays(-30);
            var result = db.SentMessages.Count(p =>
                p.SmsStateId == (int)SmsStateEnums.SmsState.Success
                && p.SentDateTime >= validFromDate
                && p.SubSystemId == subSystemId
                && p.SystemMessageId == systemMessageId
                && p.FnKeyId == fnKeyId);

            return result;
        }


        public static bool IsSentSmsTodayByDetails(int? subSystemId, int? systemMessageId, long? fnKeyId)
        {
            var db = DbInstance;
            // Today is matched on the stored Shamsi year, month and day rather than on
            // SentDateTime.
            var regY = DateTime.Now.ToShamsiYear();
            var regM = DateTime.Now.ToShamsiMonth();
            var regD = DateTime.Now.ToShamsiDay();
            var result = db.SentMessages.Any(p =>
                p.SmsStateId == (int)SmsStateEnums.SmsState.Success
                && p.RegYear == regY
                && p.RegMonth == regM
                && p.RegDay == regD
                && p.SubSystemId == subSystemId
                && p.SystemMessageId == systemMessageId
                && p.FnKeyId == fnKeyId);

            return result;
        }


        public static DateTime? LastDateOfSentSmsByDetails(int subSystemId, int systemMessageId, long fnKeyId)
        {
            var db = DbInstance;
            var validFromDate = DateTime.Now.Date.AddDays(-30);
            // Newest-first ordering makes FirstOrDefault return the latest successful send in the
            // same 30-day window; the result is null when there is none.
            var result = db.SentMessages.AsNoTracking().OrderByDescending(p => p.SentDateTime).FirstOrDefault(p =>
                p.SmsStateId == (int)SmsStateEnums.SmsState.Success
                && p.SentDateTime >= validFromDate
                && p.SubSystemId == subSystemId
                && p.SystemMessageId == systemMessageId
                && p.FnKeyId == fnKeyId);

            return result != null ? result.SentDateTime : (DateTime?)null;
        }

        public static IQueryable GetListSmsByUserName(string curUserName)
        {
            var db = DbInstance;
            // The query projects view rows addressed to curUserName down to date, body and number;
            // it is only built here and runs when the caller enumerates it.
            var result = db.vwSentMessages.Where(p =>
                p.ToUserName == curUserName)
                .Select(p => new { p.SentDateTime, p.MessageBody, p.MobileNumber }).AsQueryable();

            return result;
        }


        public static IQueryable GetListSmsByTypeId(int typeId)
        {
            var db = DbInstance;
            return null;

        }

        /// <summary>
        /// Get Sent messages
        /// </summary>
        /// <returns></returns>
        public static async Task<IQueryable> SentSmsListAsync()
        {
            var db = DbInstance;
            var smsEntities = db.vwSentMessages.AsNoTracking().SetFullDate(p => p.SentDateTime).AsQueryable();

            // Users in the TransportationOrganization or SmsConfiguration groups see only messages
            // addressed to their own user name, cut down to three columns. Any other group gets
            // every row of the view.
            if (CurrentUser.CurrentUserInfo.SecurityGroupId == (int)SecurityGroupEnums.SecurityGroup.TransportationOrganization
                || CurrentUser.CurrentUserInfo.SecurityGroupId == (int)SecurityGroupEnums.SecurityGroup.SmsConfiguration)
            {
                return smsEntities.Where(p => p.ToUserName == CurrentUser.CurrentUserInfo.UserName)
                    .Select(p => new { p.SentDateTime, p.MobileNumber, p.MessageBody });
            }
            else
            {
                return smsEntities;
            }
        }
    }
}
