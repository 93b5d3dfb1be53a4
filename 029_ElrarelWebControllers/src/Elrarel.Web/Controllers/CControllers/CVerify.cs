/*
 * Sends a support person's verification code by SMS and later checks a submitted code against it.
 * Both methods look up the first TrolleyPersons row whose mobile matches and whose national or
 * foreign code matches. SendTrolleyVerifyCodeAsync texts the stored VerifyCode through the SMS
 * proxy. CheckTrolleyVerifyCodeAsync compares the submitted code with that stored value and saves
 * IsConfirmed inside a transaction.
 */
using Elrarel.ProxyServices.Services;
using Elrarel.Share;
using Elrarel.Share.Extensions;
using Elrarel.Web.DAL;
using Elrarel.Web.Share.ExtensionMethods;
using System;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using System.Web.Http;
using Elrarel.Monitoring;
using Elrarel.Models.SMS;
using Elrarel.Web.Controllers.Model;
using static Elrarel.Share.Extensions.StringExtensions;

namespace Elrarel.Web.Controllers.CControllers
{
    public class CVerify
    {
        /// <summary>
        /// ارسال پيام پشتيبان
        /// </summary>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public static async Task<object> SendTrolleyVerifyCodeAsync(VerifyModel dataModel)
        {
            var DbInstance = new ElrarelEntities();
            // Matching either the national or the foreign code is enough, but the mobile must
            // match as well.
            var trolley = await DbInstance.TrolleyPersons.Where(t => (t.NationalCode == dataModel.NationalCode || t.ForeignCode == dataModel.ForeignCode) && t.Mobile == dataModel.MobileNumber).FirstOrDefaultAsync();
            if (trolley == null)
                return ServiceResult.GetUnSuccessful("کاربری با مشخصات ارسالی یافت نشد !", null);

            // The code is sent exactly as it is stored; this method never changes it.
            string message = $@"branezo  
                کد تایید :{ trolley.VerifyCode} ";

  
            // The stored mobile string is converted to a number with ToLong before it is handed to
            // the proxy.
            var smsStatus = await SmsProxyService.SendSaveSmsAsync(new SendSmsModel()
            {
                MessageBody = message,
                MobileNumber = trolley.Mobile.ToLong(),
                SystemMessageId = 701,
                ToUserName = null,
                FnKeyId = 0,
                PlateNo = 0,
                NationalCode = null,
                ExtraInfo = null,
                WithHeader = true,
                WithRef = true,
                SubSystemId=12
            });

            // Only IsSuccessful picks the message; both outcomes return a successful result, and
            // the second asks the user to press resend.
            if (smsStatus.IsSuccessful)
            {
                return ServiceResult.GetSuccessful("کد تایید ارسال شد");
            }
            return ServiceResult.GetSuccessful("کد تایید ارسال نشد لطفا کلید ارسال مجدد را انتخاب کنید ");
        }




        /// <summary>
        /// فعالسازی پشتیبان
        /// </summary>
        /// <param name="dataModel"></param>
        /// <returns></returns>

        public static async Task<object> CheckTrolleyVerifyCodeAsync(VerifyModel dataModel)
        {
            var DbInstance = new ElrarelEntities();

            var trolley =await
            DbInstance.TrolleyPersons.Where(t => (t.NationalCode == dataModel.NationalCode || t.ForeignCode == dataModel.ForeignCode) 
            && t.Mobile==dataModel.MobileNumber).FirstOrDefaultAsync();
            // An unknown person returns here, before any transaction is opened.
            if (trolley == null)
                return ServiceResult.GetUnSuccessful("کاربری با مشخصات ارسالی یافت نشد !", null);
            using (var transaction = DbInstance.Database.BeginTransaction())
            {
                try
                {
             

                    // Trimming both sides lets a code with stray spaces still match; a null stored
                    // or submitted code throws and ends in the catch.
                    if (trolley.VerifyCode.Trim()== dataModel.VerifyCode.Trim())
                    {
                        trolley.IsConfirmed = true;

                    }
                    else
                    {
                        trolley.IsConfirmed =false;
                        DbInstance.Entry(trolley).State = System.Data.Entity.EntityState.Modified;
                        await DbInstance.SaveChangesAsync();    
                        return ServiceResult.GetUnSuccessful("کد تایید اشتباه می باشد", null);
                    }

                    // Marking the whole entry Modified makes EF update every column, so the save
                    // reports one row even when IsConfirmed was already true.
                    DbInstance.Entry(trolley).State = System.Data.Entity.EntityState.Modified;
                    var saveResult = await DbInstance.SaveChangesAsync();
                    if (saveResult > 0)
                    {
                        
                        transaction.Commit();
                        return ServiceResult.GetSuccessful("فعال سازی انجام شد");
                    }
                    else
                    {
                        transaction.Rollback();
                        return ServiceResult.GetUnSuccessful("متاسفانه فعال سازی انجام نشد", null);
                    }

                }
                catch (Exception ex)
                {
                    // Rolls back before logging so the failed update is not kept, and gives the
                    // caller a generic message asking them to check their data.
                    transaction.Rollback();
                    ex.ElmahLog();
                    return ServiceResult.GetUnSuccessful("متاسفانه فعال سازی انجام نشد لطفا پس از بررسی صحت اطلاعات مجددا اقدام کنید", null);
                }



            }
        }
    }
}
