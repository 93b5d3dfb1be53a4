/*
 * Manages registration records for trolley persons: searching the person view, adding a person
 * with identity and mobile checks plus an SMS verification code, deleting a person, and fetching
 * one record. Adding is the main path. It checks for duplicates, runs a civil registry inquiry for
 * Iranians, builds a license number from the Persian year and the person's code, and runs the
 * Shahkar mobile check. It then inserts inside a database transaction that is committed only after
 * the SMS carrying the verification code has been handed off. Each method opens its own context
 * through DbInstance, so calls share no state.
 */
using System;
using System.Data.Entity;
using System.Globalization;
using System.Linq;
using System.Security.Cryptography;
using System.Threading.Tasks;
using Elrarel.Models.SMS;
using Elrarel.Monitoring;
using Elrarel.ProxyServices;
using Elrarel.Share;
using Elrarel.Share.Extensions;
using Elrarel.Web.DAL;
using Elrarel.Web.Share;
using Elrarel.Web.Share.ExtensionMethods;
using Elrarel.Web.Share.Security;

namespace Elrarel.Web.Controllers.CControllers
{
    public class CTrolleyPersons
    {
        /// <summary>
        /// Each access yields a fresh context, so every method reads it once into a local and then
        /// does all its work, including the transaction, through that one context.
        /// </summary>
        private static ElrarelEntities DbInstance
        {
            get { return new ElrarelEntities(); }
        }

        /// <summary>
        /// Builds a five-digit verification code from four cryptographically random bytes. The
        /// unsigned value modulo 88888 falls in 0..88887, and adding 11111 shifts it into
        /// 11111..99998, so the string never has a leading zero or fewer than five digits. For
        /// example, a remainder of 0 gives "11111" and a remainder of 88887 gives "99998".
        /// </summary>
        private static string NewVerifyCode()
        {
            var bytes = new byte[4];
            using (var rng = new RNGCryptoServiceProvider())
            {
                rng.GetBytes(bytes);
            }

            return (11111 + BitConverter.ToUInt32(bytes, 0) % 88888).ToString();
        }

        /// <summary>
        /// Searches the person view by substring over full name, father name, passport code and
        /// national code. A null or empty search value returns every row, and the query runs only
        /// when the caller enumerates it.
        /// </summary>
        public static IQueryable TrolleyPersonsList(string searchValue)
        {
            var db = DbInstance;

            var trolleyPersonList = db.vwTrolleyPersons.AsQueryable();

            if (string.IsNullOrEmpty(searchValue) == false)
            {
                trolleyPersonList = trolleyPersonList.Where(trp =>
                    trp.FullName.Contains(searchValue) ||
                    trp.FatherName.Contains(searchValue) ||
                    trp.PassportCode.Contains(searchValue) ||
                    trp.NationalCode.Contains(searchValue));
            }

            return trolleyPersonList;
        }

        public static async Task<ServiceResult> TrolleyPersonsAdd(TrolleyPersons trolleyPersoanModel)
        {
            var db = DbInstance;


            if (trolleyPersoanModel == null)
                return ServiceResult.GetUnSuccessful(Const.MESSAGE_UN_SUCCESS, null, "پيام سيستم", false);

            // The incoming model is logged before any validation, so a log entry is written even
            // when the add is later rejected.
            trolleyPersoanModel.InsertLog();

            // A person counts as already registered when the mobile matches and either the
            // national code or the foreign code also matches.
            var existTrolleyPerson = await db.TrolleyPersons.Where(tp =>
                (tp.NationalCode == trolleyPersoanModel.NationalCode || tp.ForeignCode == trolleyPersoanModel.ForeignCode) &&
                tp.Mobile == trolleyPersoanModel.Mobile).FirstOrDefaultAsync();
            if (existTrolleyPerson != null)
            {
                return ServiceResult.GetUnSuccessful("کاربر با مشخصات ارسالی قبلا در سیستم ثبت شده است ", null, "پيام سيستم", false);
            }

            var numericDate = "";
            // Only Iranians go through the civil registry inquiry, and it needs both a birth date
            // and a national code.
            if (trolleyPersoanModel.IsIranian == true)
            {
                if (trolleyPersoanModel.BirthDate == null ||
                    string.IsNullOrEmpty(trolleyPersoanModel.NationalCode))
                    return ServiceResult.GetUnSuccessful("کدملی و تاریخ تولد بدرستی وارد نشده است ، لطفا پس از بررسی صحت اطلاعات مجددا تلاش کنید",null, "پيام سيستم", false);

                // The birth date is rendered with the current culture's short date pattern and
                // every non-digit is dropped, so the integer follows that pattern's field order.
                // For example, a short date shaped yyyy/MM/dd yields the eight-digit number
                // yyyyMMdd.
                var birthdate = trolleyPersoanModel.BirthDate.Value.ToShortDateString();

                foreach (var item in birthdate)
                {
                    if (Char.IsDigit(item))
                        numericDate += item.ToString();
                }

                var intBirthDate = int.Parse(numericDate);

                var inqueryResult =
                    await ProxyServices.Services.GsbProxyService.SabtAhval_PersonInfoAsync(intBirthDate, trolleyPersoanModel.NationalCode, true);

                // A failed registry inquiry is returned to the caller unchanged, keeping its own
                // message.
                if (inqueryResult.IsSuccessful == false) return inqueryResult;
            }


            // The stored record copies only the listed fields from the model. Server-side values
            // override anything the caller sent: creation time, the current user name, IsDeleted,
            // IsConfirmed and a fresh verification code.
            var newTrolleyPerson = new TrolleyPersons
            {
                CreatedDate = DateTime.Now,
                UserName = CurrentUser.CurrentUserInfo.UserName,
                IsDeleted = false,
                NationalCode = trolleyPersoanModel.NationalCode,
                BirthDate = trolleyPersoanModel.BirthDate,
                FullName = trolleyPersoanModel.FullName,
                FatherName = trolleyPersoanModel.FatherName,
                IsMarried = trolleyPersoanModel.IsMarried,
                FamilyCount = trolleyPersoanModel.FamilyCount,
                MilitaryServiceStatusId = trolleyPersoanModel.MilitaryServiceStatusId,
                HasInsurance = trolleyPersoanModel.HasInsurance,
                HomeAddress = trolleyPersoanModel.HomeAddress,
                Tel = trolleyPersoanModel.Tel,
                Mobile = trolleyPersoanModel.Mobile,
                TrolleyRegionId = trolleyPersoanModel.TrolleyRegionId,
                WorkAddress = trolleyPersoanModel.WorkAddress,
                TypeOfAcivity = trolleyPersoanModel.TypeOfAcivity,
                RecommendBy = trolleyPersoanModel.RecommendBy,
                IsIranian = trolleyPersoanModel.IsIranian,
                NationalityId = trolleyPersoanModel.NationalityId,
                ForeignCode = trolleyPersoanModel.ForeignCode,
                PassportCode = trolleyPersoanModel.PassportCode,
                StayValidDate = trolleyPersoanModel.StayValidDate,
                Session1 = trolleyPersoanModel.Session1,
                Session2 = trolleyPersoanModel.Session2,
                Session3 = trolleyPersoanModel.Session3,
                Session4 = trolleyPersoanModel.Session4,
                InsuranceNumber = trolleyPersoanModel.InsuranceNumber,
                AccountBankCardNumber = trolleyPersoanModel.AccountBankCardNumber,
                AccountShebaNumber = trolleyPersoanModel.AccountShebaNumber,
                BranchInsuranceNumber = trolleyPersoanModel.BranchInsuranceNumber,
                ReagentNationalCode = trolleyPersoanModel.ReagentNationalCode,
                ReagentBirthDate = trolleyPersoanModel.ReagentBirthDate,
                BirthCertificateNumber = trolleyPersoanModel.BirthCertificateNumber,
                WorkshopCode = trolleyPersoanModel.WorkshopCode,
                TrolleyType = trolleyPersoanModel.TrolleyType,
                IsConfirmed = false,
                VerifyCode = NewVerifyCode(),
                WorkPlaceId = trolleyPersoanModel.WorkPlaceId,
                PostalCode = trolleyPersoanModel.PostalCode,
            };

            var postFix = "";

            if (newTrolleyPerson.IsIranian==true)
            {
                postFix = newTrolleyPerson.NationalCode;
            }
            else
            {
                postFix = newTrolleyPerson.ForeignCode;
            }

            var pc = new PersianCalendar();

            // The license number ends with the national code for Iranians and the foreign code
            // otherwise. Substring(2) drops the first two digits of the four-digit Persian year,
            // so a year written ABCD starts the number with "CD".
            newTrolleyPerson.LicenseNumber = pc.GetYear(DateTime.Now).ToString().Substring(2) + postFix;


            // The Shahkar check runs whenever both a national code and a mobile are present;
            // otherwise the record is saved marked as not matched.
            if (trolleyPersoanModel.NationalCode.IsNullOrEmptyOrWhiteSpace()
                == false && trolleyPersoanModel.Mobile.IsNullOrEmptyOrWhiteSpace() == false) //یعنی ایرانی هست
            {
                try
                {
                    // Only numbers beginning with "09" or "9" are sent on to Shahkar.
                    if (trolleyPersoanModel.Mobile.StartsWith("09") == false &&
                        trolleyPersoanModel.Mobile.StartsWith("9") == false)
                    {
                        return ServiceResult.GetUnSuccessful("شماره تلفن همراه اشتباه ثبت شده است",null, "پيام سيستم", false);
                    }

                    var mobileMatch = await ProxyServices.Services.GsbProxyService.Shahkar_MobileValidationAsync(trolleyPersoanModel.Mobile,
                        trolleyPersoanModel.NationalCode, true);

                    if (mobileMatch.IsSuccessful == false)
                    {
                        // On failure, ReturnValue carries the service's numeric result code. If it
                        // cannot be converted, the exception falls to the catch below and the
                        // Shahkar error message is returned.
                        var inqueryResultCode = Convert.ToInt32(mobileMatch.ReturnValue);

                        // Codes -1, 0 and 500 reject the registration with the service's message.
                        // Code 600 lets it continue with the match flag set to false. Any other
                        // code continues without setting the flag.
                        switch (inqueryResultCode)
                        {
                            case -1:
                            case 0:
                                return ServiceResult.GetUnSuccessful(mobileMatch.Message, null,
                                    "پيام سيستم", false);
                            case 600:
                                newTrolleyPerson.IsMatchingNationalCodeAndMobile = false;
                                break;
                            case 500:
                                return ServiceResult.GetUnSuccessful(mobileMatch.Message, null,
                                    "پيام سيستم", false);
                        }
                    }
                    else
                    {
                        newTrolleyPerson.IsMatchingNationalCodeAndMobile = true;
                    }
                }
                catch (Exception ex)
                {
                    return ServiceResult.GetUnSuccessful("خطا در سرویس  شاهکار - تطبیق شماره موبایل با کد ملی راننده" ,null, "پيام سيستم", false);
                }
            }
            else
            {
                newTrolleyPerson.IsMatchingNationalCodeAndMobile = false;
            }


            db.TrolleyPersons.Add(newTrolleyPerson);

            using (var transaction = db.Database.BeginTransaction())
            {
                try
                {
                    // Saving inside the transaction assigns the new row its id but leaves it
                    // uncommitted, so the SMS step can still undo it.
                    var result = await db.SaveChangesAsync();

                    if (result > 0)
                    {
                        var message = "Elrarel : ";
                        message += "\n";
                        message = message + "کد تایید : " + newTrolleyPerson.VerifyCode;

                        // The SMS carries the verification code, and it is sent before Commit so
                        // that a failed send can roll the insert back.
                        var isSent = await ProxyServices.Services.SmsProxyService.SendSaveSmsAsync(new SendSmsModel
                        {
                            MessageBody = message,
                            MobileNumber = newTrolleyPerson.Mobile.ToLong(),
                            SystemMessageId = 701,
                            ToUserName = null,
                            FnKeyId = 0,
                            PlateNo = 0,
                            NationalCode = null,
                            ExtraInfo = null,
                            WithHeader = true,
                            WithRef = true,
                            SubSystemId = 12,
                        });

                        // A null reply from the SMS service counts as not sent. The insert is
                        // rolled back and the user is asked to save again, which reruns the whole
                        // add path with a new code.
                        if (isSent == null)
                        {
                            transaction.Rollback();
                            return ServiceResult.GetUnSuccessful("خطا در ارسال کد فعال سازی ، لطفا مجدد دکمه ذخیره را کلیک کنید" , null,
                                "پيام سيستم", false);
                        }

                        transaction.Commit();

                        newTrolleyPerson.InsertLog();

                        return ServiceResult.GetSuccessful("کد فعال سازی ارسال شده را ثبت نمایید",
                            newTrolleyPerson.TrolleyPersonId,
                            "پيام سيستم");
                    }

                    // When zero rows are saved, the transaction is neither committed nor rolled
                    // back here; disposing it at the end of the using block rolls it back.
                    return ServiceResult.GetUnSuccessful("ذخیره سازی انجام نشد",null, "پيام سيستم", false);
                }
                catch (Exception ex)
                {
                    // Any exception in the save or SMS step rolls the transaction back, is logged
                    // through Elmah and returns the generic failure message.
                    transaction.Rollback();
                    ex.ElmahLog();
                    return ServiceResult.GetUnSuccessful(Const.MESSAGE_UN_SUCCESS, null, "پيام سيستم", false);
                }
            }
        }

        /// <summary>
        /// Deletes the row outright rather than setting IsDeleted, and logs the delete only when
        /// SaveChanges reports a changed row.
        /// </summary>
        public static ServiceResult TrolleyPersonsRemove(int trolleyPersonId)
        {
            var db = DbInstance;

            var record = db.TrolleyPersons.FirstOrDefault(p => p.TrolleyPersonId == trolleyPersonId);

            db.TrolleyPersons.Remove(record);

            var result = db.SaveChanges();

            if (result > 0)
            {
                record.DeleteLog();
                return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS, null, "پيام سيستم");
            }

            return ServiceResult.GetUnSuccessful(Const.MESSAGE_UN_SUCCESS, null, "پيام سيستم", false);
        }

        /// <summary>
        /// Reads from the view, so the result carries the view's columns; returns null when no row
        /// has the id.
        /// </summary>
        public static object TrolleyPersonsGetById(int trolleyPersonId)
        {
            var db = DbInstance;
            var queryPerson = db.vwTrolleyPersons.Where(x => x.TrolleyPersonId == trolleyPersonId)
                .FirstOrDefault();

            return queryPerson;
        }

        /// <summary>
        /// Reads the table entity asynchronously instead of the view, and returns null when no row
        /// has the id.
        /// </summary>
        public async static Task<object> GetTrolleyByPersonId(int personId)
        {
            var db = DbInstance;
            var queryPerson = await db.TrolleyPersons.Where(t => t.TrolleyPersonId == personId).FirstOrDefaultAsync();

            return queryPerson;
        }
    }
}
