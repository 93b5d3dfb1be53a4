/*
 * Static service for the weighbridge overload module, built on Entity Framework. It manages
 * passways, car usage categories arranged under parent rows, loss rates, invoices and overload
 * records. It also builds payment and bill identifiers that end in mod-11 check digits. Every
 * method opens its own context through DbInstance, so no state is shared between calls. Save and
 * delete methods wrap their outcome in a ServiceResult. Query methods return lists, anonymous
 * objects or unexecuted IQueryable values as object, and the IQueryable results only run when the
 * caller enumerates them.
 */
using Elrarel.Share;
using Elrarel.Share.Extensions;
using Elrarel.Web.DAL;
using Elrarel.Web.Share;
using Elrarel.Web.Share.Enums;
using Elrarel.Web.Share.Security;
using Elrarel.Weighbridge.Models;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;

namespace Elrarel.Weighbridge.Services
{
    public class OverloadService
    {
        #region Overubded Charge

        /// <summary>
        /// Each read of this property builds a new context, so every method reads it once into a
        /// local. All its queries, Add/Remove calls and SaveChanges must then go through that same
        /// instance, because an entity loaded in one context cannot be saved through another.
        /// </summary>
        private static ElrarelEntities DbInstance => new ElrarelEntities();

        /// <summary>
        /// Finds the passway by id and removes it. A missing row gives an unsuccessful result
        /// before any write. Database errors are caught and turned into an unsuccessful result
        /// instead of being thrown.
        /// </summary>
        public static ServiceResult DeletePassway(int? id)
        {
            var db = DbInstance;
            var item = db.OverloadPassways.Where(x => x.PasswayId == id).FirstOrDefault();
            if (item == null) return ServiceResult.GetUnSuccessful("مورد یافت نشد", null);
            try
            {
                db.OverloadPassways.Remove(item);
                // SaveChanges returns the number of affected rows, so zero is reported as a failed
                // delete even though nothing threw.
                if (db.SaveChanges() > 0)
                    return ServiceResult.GetSuccessful("حذف با موفقیت انجام شد", null);
                return ServiceResult.GetUnSuccessful("حذف انجام نشد مجدد اقدام کنید  ", null);
            }
            catch (Exception ex)
            {
                return ServiceResult.GetUnSuccessful("خطا در حذف اطلاعات ", null);
            }
        }

        /// <summary>
        /// Returns an unexecuted query over passways, optionally narrowed by a SQL LIKE on Title.
        /// The caller runs it and may add further filters.
        /// </summary>
        public static object GetPassway(string title)
        {
            var db = DbInstance;
            var result = db.OverloadPassways.AsQueryable();
            if (!string.IsNullOrEmpty(title))
            {
                // DbFunctions.Like passes the text to SQL as the pattern as-is, so a match on part
                // of a title needs the caller to put the wildcards in.
                result = result.Where(x => DbFunctions.Like(x.Title, title));
            }
            return result;
        }

        /// <summary>
        /// Rejects null input, then refuses to insert when a passway with the same trimmed title
        /// already exists.
        /// </summary>
        public static ServiceResult SavePassway(OverloadPassways data)
        {
            var db = DbInstance;
            if (data == null) return ServiceResult.GetUnSuccessful("خطا در داده های ارسال شده ", null);
            // Only the lookup uses the trimmed title; the entity is added with Title exactly as
            // received.
            var item = db.OverloadPassways.Where(x => x.Title == data.Title.Trim()).FirstOrDefault();
            if (item != null) return ServiceResult.GetUnSuccessful("اطلاعات  تکراری است ", null);
            try
            {
                db.OverloadPassways.Add(data);
                if (db.SaveChanges() > 0)
                    return ServiceResult.GetSuccessful("ذخیره سازی با موفقیت انجام شد", null);
                return ServiceResult.GetUnSuccessful("ذخیره سازی انجام نشد مجدد اقدام کنید  ", null);
            }
            catch (Exception ex)
            {
                return ServiceResult.GetUnSuccessful("خطا در ذخیره اطلاعات ", null);
            }
        }

        /// <summary>
        /// Three modes picked by isParent. Null returns an unexecuted query over all usages,
        /// optionally filtered by LIKE on UsageName. True returns rows whose ParentId is 1 or null.
        /// False returns rows whose ParentId is greater than 1.
        /// </summary>
        public static object GetAllCarUsageParent(bool? isParent, string usageName)
        {
            var db = DbInstance;
            if (isParent == null)
            {
                var result = db.OverloadCarUsage.AsQueryable();
                if (!string.IsNullOrEmpty(usageName))
                {
                    result = result.Where(x => DbFunctions.Like(x.UsageName, usageName));
                }

                return result;
            }
            else if (isParent != null && isParent.Value == true)
            {
                // Top-level usages here include both rows under ParentId 1 and rows with no
                // parent, and the list is loaded at once.
                return db.OverloadCarUsage.Where(x => x.ParentId == 1 || x.ParentId == null).ToList();
            }
            else
            {
                return db.OverloadCarUsage.Where(x => x.ParentId > 1).ToList();
            }
        }

        /// <summary>
        /// Overload that selects by parent. True returns only rows whose ParentId is 1. Any other
        /// value, including null, returns the children of the given parentId.
        /// </summary>
        public static object GetAllCarUsageParent(bool? isParent, int? parentId)
        {
            var db = DbInstance;
            if (isParent != null && isParent.Value == true)
            {
                return db.OverloadCarUsage.Where(x => x.ParentId == 1).ToList();
            }
            else
            {
                return db.OverloadCarUsage.Where(x => x.ParentId == parentId).ToList();
            }
        }

        /// <summary>
        /// Rejects null data or a null UsageName. The duplicate check is scoped to the parent, so
        /// the same name may exist under two different parents but not twice under one.
        /// </summary>
        public static ServiceResult SaveCarUsage(OverloadCarUsage data)
        {
            var db = DbInstance;
            if (data == null || data.UsageName == null) return ServiceResult.GetUnSuccessful("خطا در داده های ارسال شده ", null);
            var item = db.OverloadCarUsage.Where(x => x.ParentId == data.ParentId).Where(x => x.UsageName == data.UsageName.Trim()).FirstOrDefault();
            if (item != null) return ServiceResult.GetUnSuccessful("اطلاعات  تکراری است ", null);
            try
            {
                db.OverloadCarUsage.Add(data);
                if (db.SaveChanges() > 0)
                    return ServiceResult.GetSuccessful("ذخیره سازی با موفقیت انجام شد", null);
                return ServiceResult.GetUnSuccessful("ذخیره سازی انجام نشد مجدد اقدام کنید  ", null);
            }
            catch (Exception ex)
            {
                return ServiceResult.GetUnSuccessful("خطا در ذخیره اطلاعات ", null);
            }
        }

        /// <summary>
        /// A null id is rejected before any query runs. The delete then follows the same pattern as
        /// DeletePassway.
        /// </summary>
        public static ServiceResult DeleteCarUsage(int? usageId)
        {
            var db = DbInstance;
            if (usageId == null) return ServiceResult.GetUnSuccessful("خطا در داده های ارسال شده ", null);

            var item = db.OverloadCarUsage.Where(x => x.UsageId == usageId).FirstOrDefault();
            if (item == null) return ServiceResult.GetUnSuccessful("مورد یافت نشد ", null);
            try
            {
                db.OverloadCarUsage.Remove(item);
                if (db.SaveChanges() > 0)
                    return ServiceResult.GetSuccessful("حذف با موفقیت انجام شد", null);
                return ServiceResult.GetUnSuccessful("حذف انجام نشد مجدد اقدام کنید  ", null);
            }
            catch (Exception ex)
            {
                return ServiceResult.GetUnSuccessful("خطا در حذف اطلاعات ", null);
            }
        }

        /// <summary>
        /// Builds the print model for one invoice. It loads the view row, the loss ids on the
        /// invoice, the parent usage name and those loss rows. It then adds up price and overload
        /// weight, and counts how many distinct loss parents exist.
        /// </summary>
        public static object GetOverloadPrintInvoiceId(int id)
        {
            var db = DbInstance;
            var invoice = db.vwOverLoad.FirstOrDefault(p => p.OverloadInvoiceId == id);
            // When no invoice is found, a ServiceResult is returned through the same object return
            // type in place of the print model.
            if (invoice == null) return ServiceResult.GetUnSuccessful("مورد یافت نشد", null);
            var itemsId = db.OverloadInvoiceItems
                            .Where(x => x.OverloadInvoiceId == id)
                            .Select(x => x.OverloadLossId)
                            .ToList();
            // The invoice's ParentId is looked up as a UsageId to get the parent usage name. If no
            // such row exists, the name is null and the label below starts with " - ".
            var usage = db.OverloadCarUsage.FirstOrDefault(p => p.UsageId == invoice.ParentId)?.UsageName;
            var losses = db.OverloadLoss.Where(p => itemsId.Contains(p.OverloadLossId)).ToList();

            var lossParent = new List<int>();

            var overloadWeight = 0;
            int totalPrice = 0;
            // Example: three losses with parents 5, 5 and 7, prices 100, 200 and 300, and counts
            // "2", "3" and "1". This gives totalPrice 600, overloadWeight 6 and lossParent [5, 7].
            // Every loss must have ParentId and Price set, and OverloadCount must parse as an
            // integer, or this loop throws.
            losses.ForEach(item =>
            {
                if (!lossParent.Contains(item.ParentId.Value))
                {
                    lossParent.Add(item.ParentId.Value);
                }
                totalPrice += item.Price.Value;
                overloadWeight += int.Parse(item.OverloadCount);
            });
            // Counts the loss rows whose id is one of the collected parent ids. In the example
            // this is 2 when rows 5 and 7 both exist.
            var countLossParent = db.OverloadLoss.Where(x => lossParent.Contains(x.OverloadLossId)).ToList().Count;
            return new
            {
                Date = invoice.CreateDate.Value.ToString("HH : mm"),
                invoice.BillingId,
                invoice.Color,
                invoice.CreateDate,
                invoice.IsPayed,
                invoice.MISPlate,
                invoice.NationalCode,
                invoice.OverloadInvoiceId,
                invoice.PasswayId,
                invoice.PaymentCode,
                invoice.PlateNo,
                invoice.RequestByUser,
                invoice.UsageId,
                UsageName = usage + " - " + invoice.UsageName,
                PasswayTitle = invoice.PasswayTitle,
                TotalPrice = totalPrice,
                OverloadWeight = overloadWeight,
                CountLossParent = countLossParent
            };
        }

        /// <summary>
        /// Returns the simple view row for the invoice, which is null when absent. It comes
        /// together with a query of the invoice's loss items, each paired with its parent loss's
        /// title.
        /// </summary>
        public static object GetOverloadInvoiceId(int id)
        {
            var db = DbInstance;
            var result = db.vwOverLoadSimple.Where(x => x.OverloadInvoiceId == id).FirstOrDefault();
            var itemsId = db.OverloadInvoiceItems
                                        .Where(x => x.OverloadInvoiceId == id)
                                        .Select(x => x.OverloadLossId)
                                        .ToList();

            // Self-join: each selected loss is matched to the OverloadLoss row named by its
            // ParentId, so items without a matching parent drop out. The query stays deferred and
            // runs when the caller enumerates it.
            var item = (from p in db.OverloadLoss
                        join parent in db.OverloadLoss
                        on p.ParentId equals parent.OverloadLossId
                        where itemsId.Contains(p.OverloadLossId)
                        select new
                        {
                            p.AxleWeight,
                            p.OverloadCount,
                            p.OverloadLossId,
                            p.Price,
                            Title =  parent.Title
                        }).Distinct();

            return new
            {
                invoice = result,
                item = item
            };
        }

        /// <summary>
        /// Returns an unexecuted query over the simple invoice view. It always starts limited to
        /// invoices requested by the signed-in user, then each supplied criterion is ANDed on.
        /// </summary>
        public static object GetOverloadInvoicesInQuery(DateTime? fromDate, DateTime? toDate, string nationalCode,
            string billingId, string paymentCode, string plateNo, string requestedByUser)
        {
            var db = DbInstance;
            // This base filter uses the current user's name. A requestedByUser value that differs
            // from it therefore narrows the results to nothing.
            var result = db.vwOverLoadSimple.Where(x => x.RequestByUser == CurrentUser.CurrentUserInfo.UserName).AsQueryable();

            if (!nationalCode.IsNullOrEmptyOrWhiteSpace())
            {
                result = result.Where(x => x.NationalCode == nationalCode);
            }

            if (!requestedByUser.IsNullOrEmptyOrWhiteSpace())
            {
                result = result.Where(x => x.RequestByUser == requestedByUser);
            }

            if (!plateNo.IsNullOrEmptyOrWhiteSpace())
            {
                // The plate text must be a valid integer; Convert.ToInt32 throws on anything else.
                var plate = Convert.ToInt32(plateNo);
                result = result.Where(x => x.PlateNo == plate);
            }

            // Unlike the three filters above, paymentCode and billingId are tested with
            // string.IsNullOrEmpty, so a whitespace-only value is still applied as a filter.
            if (!string.IsNullOrEmpty(paymentCode))
            {
                result = result.Where(x => x.PaymentCode == paymentCode);
            }

            if (!string.IsNullOrEmpty(billingId))
            {
                result = result.Where(x => x.BillingId == billingId);
            }

            // Both date bounds are inclusive, and either one may be left open.
            if (fromDate!=null)
            {
                result = result.Where(x => x.CreateDate >= fromDate);
            }
            if (toDate != null)
            {
                result = result.Where(x => x.CreateDate <= toDate);
            }
            return result;
        }
        /// <summary>
        /// Same criteria as the user query, but run against the OverloadInvoice table with no
        /// current-user restriction.
        /// </summary>
        public static object GetOverloadInvoicesInQueryAdmin(DateTime? fromDate, DateTime? toDate, string nationalCode,
            string billingId, string paymentCode, string plateNo, string requestedByUser)
        {
            var db = DbInstance;
            var result = db.OverloadInvoice.AsQueryable();

            if (!string.IsNullOrEmpty(nationalCode))
            {
                result = result.Where(x => x.NationalCode == nationalCode);
            }

            if (!string.IsNullOrEmpty(requestedByUser))
            {
                result = result.Where(x => x.RequestByUser == requestedByUser);
            }

            if (!plateNo.IsNullOrEmptyOrWhiteSpace())
            {
                var plate = Convert.ToInt32(plateNo);
                result = result.Where(x => x.PlateNo == plate);
            }

            if (!string.IsNullOrEmpty(paymentCode))
            {
                result = result.Where(x => x.PaymentCode == paymentCode);
            }

            if (!string.IsNullOrEmpty(billingId))
            {
                result = result.Where(x => x.BillingId == billingId);
            }

            if (!string.IsNullOrEmpty(billingId))
            {
                result = result.Where(x => x.BillingId == billingId);
            }

            if (fromDate != null)
            {
                result = result.Where(x => x.CreateDate >= fromDate);
            }
            if (toDate != null)
            {
                result = result.Where(x => x.CreateDate <= toDate);
            }
            return result;
        }

        /// <summary>
        /// Loads the loss rows under the given parent.
        /// </summary>
        public static object GetOverloadLossInQuery(int? parentId)
        {
            var db = DbInstance;
            return db.OverloadLoss.Where(x => x.ParentId == parentId).ToList();
        }

        /// <summary>
        /// Builds the bill and payment identifiers into the ref arguments and returns true. It
        /// returns false, leaving both untouched, when the rounded amount has three or fewer
        /// digits, for example 0. billSerial must have at least 11 digits, or Substring(3, 8)
        /// throws.
        /// </summary>
        public static bool GeneratePayNoAndBillNo(string accountCode, string serviceCode, Int64 paymentVal, Int64 billSerial,
            ref string billID, ref string payID)
        {
            var pc = new System.Globalization.PersianCalendar();

            // Rounds the amount up to the next multiple of 1000; for example 12345 becomes 13000.
            if (paymentVal % 1000 != 0)
                paymentVal = paymentVal + (1000 - (paymentVal % 1000));

            // The last digit of the current Persian calendar year.
            var sDate = (pc.GetYear(DateTime.Now) % 10).ToString();
            var sValue = paymentVal.ToString();

            // Drops the three trailing zeros, so 13000 becomes "13" and payID starts as "13" +
            // year digit + "00".
            if (sValue.Length > 3)
                sValue = sValue.Substring(0, sValue.Length - 3);
            else
                return false;

            payID = sValue + sDate + "00";
            payID += CheckDigitElect(payID);

            // The bill id is eight digits of the serial starting at index 3, then the account and
            // service codes, then its own check digit.
            billID = billSerial.ToString().Substring(3, 8) + accountCode + serviceCode;
            billID += CheckDigitElect(billID);

            // The second check digit of payID is computed over the whole bill id followed by the
            // current payID, so it ties the two identifiers together.
            payID += CheckDigitElect(billID + payID);

            return true;
        }

        /// <summary>
        /// Mod-11 check digit. Digits are weighted 2 to 7 from the right, and the weights wrap back
        /// to 2 after 7. A remainder of 0 or 1 gives "0"; any other remainder r gives 11 - r.
        /// Example: for "12" the sum is 2×2 + 1×3 = 7, so the digit is 11 - 7 = "4". A non-digit
        /// character makes int.Parse throw.
        /// </summary>
        private static string CheckDigitElect(string RDocReferenceNo)
        {
            const double jMod = 11.0;
            var j = 2;
            double intSuma = 0;
            for (var i = RDocReferenceNo.Length - 1; i >= 0; i--)
            {
                intSuma += int.Parse(RDocReferenceNo[i].ToString()) * j;
                j++;
                if (j == 8)
                    j = 2;
            }
            var iMod = (int)(intSuma % jMod);
            if (iMod < 2)
                iMod = 0;
            else
                iMod = 11 - iMod;

            return iMod.ToString();
        }

        /// <summary>
        /// Maps the model to an OverLoads entity and stamps it with the current user, the creation
        /// time and the Persian (Shamsi) year, month and day. It saves the entity only for the
        /// BEHSHAHR and NAVY customizations. Any exception, including one from mapping or saving,
        /// becomes an unsuccessful result.
        /// </summary>
        public static async Task<ServiceResult> SaveForNavyAsync(OverloadModel param)
        {
            var db = DbInstance;
            try
            {
                var newItem = param.MapAndClone<OverLoads>();
                newItem.RequestByUserName = CurrentUser.CurrentUserInfo.UserName;
                newItem.CreateDate = DateTime.Now;
                newItem.RegYear = DateTime.Now.ToShamsiYear();
                newItem.RegMonth = DateTime.Now.ToShamsiMonth();
                newItem.RegDay = DateTime.Now.ToShamsiDay();

                switch (SystemSettings.Customize)
                {
                    // BEHSHAHR works out Amount from OverWeight, then falls through to the NAVY
                    // save. For example, OverWeight 3 gives 514000 × 3 + 1716000 = 3258000. NAVY
                    // keeps whatever Amount the mapping produced.
                    case CustomizeEnums.BEHSHAHR:
                        newItem.Amount = 514000 * newItem.OverWeight + 1716000;
                        goto case CustomizeEnums.NAVY;
                    case CustomizeEnums.NAVY:
                        db.OverLoads.Add(newItem);
                        db.SaveChanges();

                        return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS);

                    // Any other customization returns an unsuccessful result and writes nothing.
                    default:
                        return ServiceResult.GetUnSuccessful("این سرویس برای شهر جاری تعریف نشده است");
                }
            }
            catch (Exception ex)
            {

                return ServiceResult.GetUnSuccessful("ذخیره سازی با خطا مواجه شد !");
            }
        }
        /// <summary>
        /// Same body as SaveForNavyAsync: the same mapping, stamping, BEHSHAHR amount formula and
        /// save rules, and the same failure handling.
        /// </summary>
        public static async Task<ServiceResult> SaveForNationalCodeAsync(OverloadModel param)
        {
            var db = DbInstance;
            try
            {
                var newItem = param.MapAndClone<OverLoads>();
                newItem.RequestByUserName = CurrentUser.CurrentUserInfo.UserName;
                newItem.CreateDate = DateTime.Now;
                newItem.RegYear = DateTime.Now.ToShamsiYear();
                newItem.RegMonth = DateTime.Now.ToShamsiMonth();
                newItem.RegDay = DateTime.Now.ToShamsiDay();

                switch (SystemSettings.Customize)
                {
                    case CustomizeEnums.BEHSHAHR:
                        newItem.Amount = 514000 * newItem.OverWeight + 1716000;
                        goto case CustomizeEnums.NAVY;
                    case CustomizeEnums.NAVY:
                        db.OverLoads.Add(newItem);
                        db.SaveChanges();

                        return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS);

                    default:
                        return ServiceResult.GetUnSuccessful("این سرویس برای شهر جاری تعریف نشده است");
                }
            }
            catch (Exception ex)
            {

                return ServiceResult.GetUnSuccessful("ذخیره سازی با خطا مواجه شد !");
            }
        }

        #endregion
    }
}
