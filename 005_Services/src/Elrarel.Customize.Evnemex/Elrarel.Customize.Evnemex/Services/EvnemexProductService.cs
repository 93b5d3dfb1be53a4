/*
 * Works out municipal service fees from a tariff table read from the database. Every price method
 * first calls fillProducts, which fills a static cache of the active tariffs valid today and
 * reloads it once any cached tariff has expired. Most methods then filter the cache by product
 * type and other keys and pass the matches to validateResult, which accepts exactly one match. The
 * three license methods build a multi-line invoice in the shared static lstInvoiceItems through
 * addToInvoiceList, which can add an added-value line. The traffic license methods split a
 * requested period into fixed-length tariffs and add up their amounts.
 */
using Elrarel.Customize.Evnemex.Models;
using Elrarel.Models.Payment;
using Elrarel.Share;
using Elrarel.Share.Extensions;
using Elrarel.Web.Share;
using Elrarel.Web.Share.Models;
using Elrarel.Share.Extensions.Models;
using static Elrarel.Web.Share.SystemSettings;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using DAL = Elrarel.Web.DAL;

namespace Elrarel.Customize.Evnemex.Services
{
    /// <summary>
    /// سرویس برای یافتن قیمت خدمات شهرداری
    /// </summary>
    public class EvnemexProductService
    {

        /// <summary>
        /// Static tariff cache shared by every caller. It holds only rows that fillProducts loaded
        /// as active and valid at load time, and it is replaced as a whole, never edited item by
        /// item.
        /// </summary>
        static List<DAL.vwProductDetails> lstProducts = new List<DAL.vwProductDetails>();
        /// <summary>
        /// Static invoice being built. CompanyLicensePrice, VehicleLicensePrice and
        /// DriverLicensePrice each reset it at the start and return this same list object as their
        /// result, so the next such call replaces it.
        /// </summary>
        static List<ProductModel> lstInvoiceItems = new List<ProductModel>();
        /// <summary>
        /// Each read of this property creates a new Entity Framework context, so separate reads
        /// never share tracked entities.
        /// </summary>
        private static DAL.ElrarelEntities DbInstance
        {
            get
            {

                return new DAL.ElrarelEntities();
            }
        }
        private static void fillProducts()
        {
            var db = DbInstance;
            // Reloads when the cache is empty or when any cached tariff has passed its ValidTo, so
            // an expired tariff stays in use only until the next price call.
            if (lstProducts.Count == 0 || lstProducts.Any(p => p.ValidTo < DateTime.Now))
            {
                var today = DateTime.Now;
                // Reads only active tariffs whose range includes the current moment, with both
                // ends inclusive.
                lstProducts = db.vwProductDetails.Where(p => p.ProductIsActive == true && p.ValidFrom <= today && today <= p.ValidTo).ToList();
            }
        }

        //عمومی
        private static ServiceResult validateResult(List<DAL.vwProductDetails> param)
        {

            // Null and empty input are handled alike, so a caller whose filter matched nothing
            // gets the failure result instead of an exception.
            if (param == null || param.Count == 0)
            {
                return ServiceResult.GetUnSuccessful("تعرفه این خدمت تعریف نشده است ");
            }
            else if (param.Count > 1)
            {
                // More than one match is rejected rather than resolved by picking one, so
                // overlapping tariff rows for the same keys make the price lookup fail.
                return ServiceResult.GetUnSuccessful("تعرفه این خدمت همپوشانی دارد ");
            }
            else
            {
                // A matching row with a null Amount also fails, so a successful result always
                // carries a ProductModel with a set Amount.
                if (!param[0].Amount.HasValue)
                {
                    return ServiceResult.GetUnSuccessful("تعرفه این خدمت مقدار دهی نشده است ");
                }
                var product = new ProductModel
                {
                    ProductId = param[0].ProductId,
                    ProductTypeId = param[0].ProductTypeId,
                    Title = param[0].ProductTitle,
                    Amount = param[0].Amount,
                };
                return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS, product);
            }
        }
        private static void addToInvoiceList(ProductDetailsModel param)
        {
            // The added-value product, type 15 in the cache, is looked up before anything is
            // added. If it is missing this throws an exception instead of returning a failed
            // ServiceResult, even for items that carry no added value.
            var valuAddedTaxProduct = lstProducts.FirstOrDefault(p => p.ProductTypeId.GetValueOrDefault() == 15);
            if (valuAddedTaxProduct == null) throw new Exception("تعرفه ارزش افزوده تعریف نشده است");
            // Adds the base item first. It reads param.Amount.Value, so a tariff with a null
            // Amount throws here.
            lstInvoiceItems.Add(new ProductModel
            {
                ProductTypeId = param.ProductTypeId,
                ProductId = param.ProductId,
                Amount = param.Amount.Value,
                Title = param.ProductTitle,
            });
            // Adds the tax line only when HasAddedValue is true. Its amount is Amount times
            // AddedValue, rounded by Convert.ToInt32. For example, 1000 with an AddedValue of 0.09
            // gives a line of 90 right after the base item.
            if (param.HasAddedValue.HasValue && param.HasAddedValue.Value)
            {
                lstInvoiceItems.Add(new ProductModel
                {
                    ProductTypeId = 15,
                    ProductId = valuAddedTaxProduct.ProductId,
                    Amount = Convert.ToInt32(param.Amount.Value * param.AddedValue.Value),
                    Title = " ارزش افزوده " + param.ProductTitle,
                });
            }
        }
        /// <summary>
        /// بررسی عضویت خانوار برای محاسبه هماهنگ این محاسبه در صدور عضویت و محاسبه عوارض آلاینده که نیاز به این اطلاعات دارند که عضو دفترچه خانوار هستند یا خیر
        /// </summary>
        /// <param name="userName"></param>
        /// <returns></returns>
        private static bool hasMembership(string userName)
        {
            // Counts only transactions with product id 16 or 17 whose RegYear is the current
            // calendar year and whose RequestedByUser equals the given user name.
            var db = DbInstance;
            var year = DateTime.Now.Year;
            return db.Transactions.Any(p => (p.ProductId == 16 || p.ProductId == 17) && p.RegYear == year && p.RequestedByUser == userName);
        }
        /// <summary>
        /// پروانه بهره برداری
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public static ServiceResult CompanyLicensePrice(CompanyLicensePriceParamModel param)
        {
            // Resets the shared invoice before calling fillProducts, so items from a previous call
            // never reach this result.
            lstInvoiceItems = new List<ProductModel>();
            fillProducts();
            var db = DbInstance;
            // Loads the licensing row by id and then its company. If no licensing row has that id,
            // the next line fails on a null reference instead of returning a failed result.
            var seletcedCompanyLicensing = db.CompanyLicensing.AsNoTracking().FirstOrDefault(p => p.CompanyLicensingId == param.companyLicensingId);
            var selectedCompany = db.Companies.FirstOrDefault(p => p.CompanyId == seletcedCompanyLicensing.CompanyId);

            var result1 = lstProducts.Where(p => p.ProductTypeId.GetValueOrDefault() == 2).ToList();
            // Takes the first type-2 tariff whose CompanyActivityTypeId equals the company's
            // activity type. The cloned list keeps the cached rows from being passed on directly.
            var companyLicenseProduct = result1.MapAndCloneList<ProductDetailsModel>().FirstOrDefault(p => p.CompanyActivityTypeId == selectedCompany.CompanyActivityTypeId);
            if (companyLicenseProduct == null)
            {
                return ServiceResult.GetUnSuccessful("تعرفه این خدمت - پروانه بهره برداری - تعریف نشده است ");
            }
            // Adds the license fee, plus its added-value line when one applies, before the panel
            // fee, so the panel always follows it in the invoice.
            addToInvoiceList(companyLicenseProduct);

            // The panel fee is type 23 and has no company key. Returning early here leaves the
            // license line already in lstInvoiceItems, but the caller receives only the failure.
            var companyLicensePanel = lstProducts.FirstOrDefault(p => p.ProductTypeId.GetValueOrDefault() == 23);
            if (companyLicensePanel == null)
            {
                return ServiceResult.GetUnSuccessful("تعرفه این خدمت - پنل پروانه بهره برداری - تعریف نشده است ");
            }
            addToInvoiceList(companyLicensePanel.MapAndClone<ProductDetailsModel>());

            return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS, lstInvoiceItems);
        }
        /// <summary>
        /// پروانه فعالیت
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public static ServiceResult VehicleLicensePrice(VehicleLicensePriceParamModel param)
        {
            var selecetdLic = param.Licesning;
            // Maps IsNewLicense true to 1 and false or null to 0, matching the IsNewStateId column
            // of the tariff.
            var requestType = selecetdLic.IsNewLicense == true ? 1 : 0;
            lstInvoiceItems = new List<ProductModel>();
            fillProducts();
            // Uses the period from DbSettingItems only when the license has Sipaad, the Sipaad
            // period setting is active, and yearly price calculation is off. Otherwise it uses
            // period id 6.
            var periodId = selecetdLic.HasSipaad == true && DbSettingItems.LicensingIsActiveSipaadPeriodYear && !DbSettingItems.LicensingSipaadIsCalcPriceYearly ? DbSettingItems.LicensingSipaadPeriodYear : 6;
            // A type-3 tariff has to match car category, new-or-renewal state and period together.
            // The first match is taken without any overlap check.
            var licence = lstProducts.FirstOrDefault(p => p.ProductTypeId == 3 && p.CarCategoryId == selecetdLic.CarCategoryId && p.IsNewStateId == requestType && p.PeriodId == periodId);
            if (licence == null)
            {
                return ServiceResult.GetUnSuccessful("تعرفه این خدمت - پروانه فعالیت - تعریف نشده است ");
            }
            addToInvoiceList(licence.MapAndClone<ProductDetailsModel>());

            // The panel fee, type 21, is added after the license fee so that both are in the
            // invoice before any late fee is worked out.
            var licencePanel = lstProducts.FirstOrDefault(p => p.ProductTypeId.GetValueOrDefault() == 21);
            if (licencePanel == null)
            {
                return ServiceResult.GetUnSuccessful("تعرفه این خدمت - پنل پروانه فعالیت - تعریف نشده است ");
            }
            addToInvoiceList(licencePanel.MapAndClone<ProductDetailsModel>());

            var result = param.VehicleInquiryResult;
            if (result.ExpireDate.HasValue && result.ExpireDate.Value < DateTime.Now && (result.LicenseStatus != 5 || result.LicenseStatus != 6))//در صورت انقضا اگر هنوز تمدید نشده باشد و در همان دوره مورد نظر دوباره درخواست کند دیرکرد محاسبه میشود
            {
                // Whole months late are the elapsed days divided by 30 with integer division.
                // Expiry 95 days ago gives 3 months, and 29 days ago gives 0 months, which adds no
                // late fee.
                var expiredDate = DateTime.Now - result.ExpireDate.Value;
                var expiredMonth = Convert.ToInt32(expiredDate.Days / 30);
                if (expiredMonth > 0)
                {
                    // Late fee tariff is type 19. Its amount is set from the invoice rather than
                    // taken from the tariff table.
                    var delay2 = lstProducts.FirstOrDefault(p => p.ProductTypeId.GetValueOrDefault() == 19);
                    if (delay2 == null)
                    {
                        return ServiceResult.GetUnSuccessful("تعرفه دیرکرد تعریف نشده است ");
                    }
                    // The late fee is the sum of every invoice line so far, added-value lines
                    // included, divided by 12 and multiplied by the months late. For example, a
                    // total of 1200 with 3 months late gives 300. The amount is written onto the
                    // cached tariff row before that row is cloned into the invoice.
                    delay2.Amount = Convert.ToInt32(lstInvoiceItems.Sum(p => p.Amount) / 12 * expiredMonth);
                    // Goes through addToInvoiceList, so the late fee can get its own added-value
                    // line if the type-19 tariff has HasAddedValue set.
                    addToInvoiceList(delay2.MapAndClone<ProductDetailsModel>());
                }
            }
            return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS, lstInvoiceItems);
        }
        /// <summary>
        /// پروانه اشتغال
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public static ServiceResult DriverLicensePrice(DriverLicensePriceParamModel param)
        {
            var db = DbInstance;
            // Same new-or-renewal mapping as the vehicle license: 1 when IsNewLicense is true,
            // otherwise 0.
            var requestType = param.Lic.IsNewLicense == true ? 1 : 0;
            lstInvoiceItems = new List<ProductModel>();
            fillProducts();
            // A type-4 tariff must match the fleet type. An IsNewStateId of 2 matches both new and
            // renewal requests, and the first matching row wins.
            var licence = lstProducts.FirstOrDefault(p => p.ProductTypeId == 4 && p.DriverFleetTypeId == param.Lic.FleetTypeId && (p.IsNewStateId == 2 || p.IsNewStateId == requestType));
            if (licence == null)
            {
                return ServiceResult.GetUnSuccessful("تعرفه این خدمت - پروانه اشتغال - تعریف نشده است ");
            }
            addToInvoiceList(licence.MapAndClone<ProductDetailsModel>());

            // Panel fee for this license is type 22 and is added after the license fee.
            var licencePanel = lstProducts.FirstOrDefault(p => p.ProductTypeId.GetValueOrDefault() == 22);
            if (licencePanel == null)
            {
                return ServiceResult.GetUnSuccessful("تعرفه این خدمت - پنل پروانه اشتغال - تعریف نشده است ");
            }
            addToInvoiceList(licencePanel.MapAndClone<ProductDetailsModel>());

            var result = param.DriverInquiryResult;
            if (result.ExpireDate.HasValue && result.ExpireDate.Value < DateTime.Now && (result.LicenseStatus != 5 || result.LicenseStatus != 6))//در صورت انقضا اگر هنوز تمدید نشده باشد و در همان دوره مورد نظر دوباره درخواست کند دیرکرد محاسبه میشود
            {
                var expiredDate = DateTime.Now - result.ExpireDate.Value;
                // Integer division by 30 days, the same late-month rule as the vehicle license.
                var expiredMonth = Convert.ToInt32(expiredDate.Days / 30);
                if (expiredMonth > 0)
                {
                    var delay = lstProducts.FirstOrDefault(p => p.ProductTypeId.GetValueOrDefault() == 19);
                    if (delay == null)
                    {
                        return ServiceResult.GetUnSuccessful("تعرفه دیرکرد تعریف نشده است ");
                    }
                    // Late fee is the invoice total so far divided by 12 and multiplied by the
                    // months late. It is written onto the cached type-19 row before cloning, as in
                    // VehicleLicensePrice.
                    delay.Amount = Convert.ToInt32(lstInvoiceItems.Sum(p => p.Amount) / 12 * expiredMonth);
                    addToInvoiceList(delay.MapAndClone<ProductDetailsModel>());
                }
            }
            return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS, lstInvoiceItems);
        }
        /// <summary>
        /// بازدید اپراتور تاکسی راننده تکمیل دانش راننده
        /// </summary>
        /// <returns></returns>
        public static ServiceResult CheckOperatorPrice()
        {
            fillProducts();
            // Single-tariff lookup: exactly one active type-5 row with an Amount must exist, or
            // validateResult returns a failure.
            var result = lstProducts.Where(p => p.ProductTypeId.GetValueOrDefault() == 5);
            return validateResult(result.ToList());
        }
        /// <summary>
        /// استعلام ثبت احوال
        /// </summary>
        /// <returns></returns>
        public static ServiceResult InquirySabtAhvalPrice()
        {
            fillProducts();
            // Single-tariff lookup for type 6 through the same exactly-one rule.
            var result = lstProducts.Where(p => p.ProductTypeId.GetValueOrDefault() == 6);
            return validateResult(result.ToList());
        }
        /// <summary>
        /// استعلام سماف
        /// </summary>
        /// <returns></returns>
        public static ServiceResult InquirySymfaPrice()
        {
            fillProducts();
            // Single-tariff lookup for type 7 through the same exactly-one rule.
            var result = lstProducts.Where(p => p.ProductTypeId.GetValueOrDefault() == 7);
            return validateResult(result.ToList());
        }
        /// <summary>
        /// مجوز راهداری نقلیه موتوری 
        /// </summary>
        /// <returns></returns>
        public static ServiceResult DailyTrafficTaxPrice(int carCategoryId, int age)
        {
            fillProducts();
            var result = lstProducts.Where(p => p.ProductTypeId.GetValueOrDefault() == 8).AsQueryable();
            // The age bounds are inclusive at both ends. If age ranges for the same category
            // touch, for example 0–5 and 5–10, an age of 5 matches two rows, and validateResult
            // reports them as overlapping.
            result = result.Where(p => p.CarCategoryId == carCategoryId && p.MinAge <= age && age <= p.MaxAge);
            return validateResult(result.ToList());
        }
        /// <summary>
        /// بار محوری خودرو سنگین
        /// </summary>
        /// <returns></returns>
        public static ServiceResult OverLoadPrice(int carCategoryId = 0)
        {
            fillProducts();
            var result = lstProducts.Where(p => p.ProductTypeId.GetValueOrDefault() == 9).AsQueryable();
            // A carCategoryId of 0 means no category filter, so exactly one type-9 tariff across
            // all categories must exist.
            if (carCategoryId != 0)
            {
                result = result.Where(p => p.CarCategoryId == carCategoryId);
            }
            return validateResult(result.ToList());
        }
        /// <summary>
        /// مجوز تردد شبانه خودرو سنگین
        /// </summary>
        /// <returns></returns>
        public static ServiceResult TrafficLicenseNightPrice(int carCategoryId, PeriodModel period)
        {
            fillProducts();
            var result1 = lstProducts.Where(p => p.ProductTypeId.GetValueOrDefault() == 13 && p.CarCategoryId == carCategoryId).ToList();
            // The computation goes on only when validateResult succeeds, which means exactly one
            // type-13 tariff with an Amount matches this category.
            var test1 = validateResult(result1);
            if (!test1.IsSuccessful) return test1;
            decimal? price = 0;
            int month = period.Months;
            int week = period.Weeks;
            int day = period.Days;
            string periodDescription = "";
            PeriodModel periodModel = new PeriodModel()
            {
                Days = 0,
                Weeks = 0,
                Months = 0,
                TwoMonths = 0,
                ThreeMonths = 0,
                Years = 0,
                TotalDays = 0
            };
            List<DAL.vwProductDetails> selectedProducts = new List<DAL.vwProductDetails>();
            // Splits the months greedily into the longest fixed-month tariffs available. For 7
            // months with 3-, 2- and 1-month tariffs, that gives 3+3+1, so ThreeMonths is 2 and
            // Months is 1. If no tariff fits the remaining months, for example 1 month left with
            // only a 3-month tariff, the whole call fails.
            while (month > 0)
            {
                if (month >= 3 && result1.Any(p => p.FixedMounth.GetValueOrDefault() == 3))
                {
                    selectedProducts.Add(result1.FirstOrDefault(p => p.FixedMounth.GetValueOrDefault() == 3));
                    month = month - 3;
                    periodModel.ThreeMonths++;
                    continue;
                }
                else if (month >= 2 && result1.Any(p => p.FixedMounth.GetValueOrDefault() == 2))
                {
                    selectedProducts.Add(result1.FirstOrDefault(p => p.FixedMounth.GetValueOrDefault() == 2));
                    month = month - 2;
                    periodModel.TwoMonths++;
                    continue;
                }
                else if (month >= 1 && result1.Any(p => p.FixedMounth.GetValueOrDefault() == 1))
                {
                    selectedProducts.Add(result1.FirstOrDefault(p => p.FixedMounth.GetValueOrDefault() == 1));
                    month = month - 1;
                    periodModel.Months++;
                    continue;
                }
                else
                    return ServiceResult.GetUnSuccessful("تعرفه این خدمت تعریف نشده است ");
            }
            // Each requested week adds one copy of the tariff whose FixedWeek is 1. If there is
            // none, a null is added and the check below catches it.
            while (week > 0)
            {
                selectedProducts.Add(result1.FirstOrDefault(p => p.FixedWeek.GetValueOrDefault() == 1));
                week = week - 1;
                periodModel.Weeks++;
            }
            // Each requested day also adds the tariff whose FixedWeek is 1, once per day.
            while (day > 0)
            {
                selectedProducts.Add(result1.FirstOrDefault(p => p.FixedWeek.GetValueOrDefault() == 1));
                day = day - 1;
                periodModel.Days++;
            }
            // FirstOrDefault gives null when no tariff of the needed length exists, so any null
            // entry turns the whole period into a failure.
            if (selectedProducts.Any(p => p == null))
                return ServiceResult.GetUnSuccessful("تعرفه این خدمت تعریف نشده است ");
            // The price is the sum of every selected row, with repeats counted each time. A period
            // of all zeros selects nothing and gives a price of 0 with an empty description.
            price = selectedProducts.Sum(p => p.Amount);
            // Each non-zero part adds its count followed by " + ", so the text always ends with a
            // trailing plus.
            periodDescription += (periodModel.ThreeMonths > 0 ? $" سه ماهه {periodModel.ThreeMonths} + " : "");
            periodDescription += (periodModel.TwoMonths > 0 ? $" دو ماهه {periodModel.TwoMonths} + " : "");
            periodDescription += (periodModel.Months > 0 ? $" یک ماهه {periodModel.Months} + " : "");
            periodDescription += (periodModel.Weeks > 0 ? $" هفتگی {periodModel.Weeks} + " : "");
            periodDescription += (periodModel.Days > 0 ? $" روزانه {periodModel.Days} + " : "");
            var calcResult = new TrafficLicenseCalcResultModel
            {
                SelectedProducts = selectedProducts,
                Price = (int)price,
                CalcDescription = periodDescription
            };

            return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS, calcResult);
        }
        /// <summary>
        /// مجوز تردد خودرو سنگین
        /// </summary>
        /// <returns></returns>
        public static ServiceResult TrafficLicensePrice(int carCategoryId, PeriodModel period, int TrafficLicenseTypeId)
        {
            fillProducts();
            // The product type comes from the caller, and unlike the night version more than one
            // matching row is allowed here. Only an empty match fails.
            var result1 = lstProducts.Where(p => p.ProductTypeId == TrafficLicenseTypeId && p.CarCategoryId == carCategoryId).ToList();
            if (result1.Count == 0) return ServiceResult.GetUnSuccessful("تعرفه این خدمت تعریف نشده است ");
            decimal? price = 0;
            int month = period.Months;
            int week = period.Weeks;
            int day = period.Days;
            string periodDescription = "";
            PeriodModel periodModel = new PeriodModel()
            {
                Days = 0,
                Weeks = 0,
                Months = 0,
                TwoMonths = 0,
                ThreeMonths = 0,
                Years = 0,
                TotalDays = 0
            };
            List<DAL.vwProductDetails> selectedProducts = new List<DAL.vwProductDetails>();
            // Greedy month split into 3-, 2- and 1-month tariffs, the same as
            // TrafficLicenseNightPrice. The first row with the needed FixedMounth is used each
            // time.
            while (month > 0)
            {
                if (month >= 3 && result1.Any(p => p.FixedMounth.GetValueOrDefault() == 3))
                {
                    selectedProducts.Add(result1.FirstOrDefault(p => p.FixedMounth.GetValueOrDefault() == 3));
                    month = month - 3;
                    periodModel.ThreeMonths++;
                    continue;
                }
                else if (month >= 2 && result1.Any(p => p.FixedMounth.GetValueOrDefault() == 2))
                {
                    selectedProducts.Add(result1.FirstOrDefault(p => p.FixedMounth.GetValueOrDefault() == 2));
                    month = month - 2;
                    periodModel.TwoMonths++;
                    continue;
                }
                else if (month >= 1 && result1.Any(p => p.FixedMounth.GetValueOrDefault() == 1))
                {
                    selectedProducts.Add(result1.FirstOrDefault(p => p.FixedMounth.GetValueOrDefault() == 1));
                    month = month - 1;
                    periodModel.Months++;
                    continue;
                }
                else
                    return ServiceResult.GetUnSuccessful("تعرفه این خدمت تعریف نشده است ");
            }
            // One tariff with FixedWeek of 1 is added for each requested week.
            while (week > 0)
            {
                selectedProducts.Add(result1.FirstOrDefault(p => p.FixedWeek.GetValueOrDefault() == 1));
                week = week - 1;
                periodModel.Weeks++;
            }
            // Days use the tariff whose FixedDays is 1, one copy per day. A missing daily tariff
            // shows up as a null and fails below.
            while (day > 0)
            {
                selectedProducts.Add(result1.FirstOrDefault(p => p.FixedDays.GetValueOrDefault() == 1));
                day = day - 1;
                periodModel.Days++;
            }
            // Rejects the whole calculation if any requested week or day had no tariff.
            if (selectedProducts.Any(p => p == null))
                return ServiceResult.GetUnSuccessful("تعرفه این خدمت تعریف نشده است ");
            price = selectedProducts.Sum(p => p.Amount);
            // Counts appear in parentheses here. Every part except the daily one ends with " + ",
            // so the text has a trailing plus unless days are present.
            periodDescription += (periodModel.ThreeMonths > 0 ? $" سه ماهه ({periodModel.ThreeMonths}) + " : "");
            periodDescription += (periodModel.TwoMonths > 0 ? $" دو ماهه ({periodModel.TwoMonths}) + " : "");
            periodDescription += (periodModel.Months > 0 ? $" یک ماهه ({periodModel.Months}) + " : "");
            periodDescription += (periodModel.Weeks > 0 ? $" هفتگی ({periodModel.Weeks}) + " : "");
            periodDescription += (periodModel.Days > 0 ? $" روزانه ({periodModel.Days})" : "");
            var calcResult = new TrafficLicenseCalcResultModel
            {
                SelectedProducts = selectedProducts,
                Price = (int)price,
                CalcDescription = periodDescription
            };

            return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS, calcResult);
        }
        /// <summary>
        /// عوارض زوج و فرد
        /// </summary>
        /// <param name="carCategoryId"></param>
        /// <param name="PeriodId"></param>
        /// <returns></returns>
        public static ServiceResult TrafficLicenseOddEvenPrice(int carCategoryId = 0, int PeriodId = 0)
        {
            fillProducts();
            // Both filters are optional, and 0 skips them. With both at 0, the call succeeds only
            // if exactly one type-14 tariff exists.
            var result1 = lstProducts.Where(p => p.ProductTypeId.GetValueOrDefault() == 14).AsQueryable();
            if (carCategoryId != 0)
            {
                result1 = result1.Where(p => p.CarCategoryId == carCategoryId).AsQueryable();
            }
            if (PeriodId != 0)
            {
                result1 = result1.Where(p => p.PeriodId == PeriodId).AsQueryable();
            }
            return validateResult(result1.ToList());
        }
        /// <summary>
        /// Unlike the price methods, this queries the database directly and does not use the cache,
        /// so it lists tariffs of any date in the year, expired or future.
        /// </summary>
        public static IQueryable DetailsList(int productsTypeId, int year)
        {
            var db = DbInstance;
            var strYear = year.ToString();
            // Compares the year as text with ValidFromYear or ValidToYear, so a tariff shows up if
            // it starts or ends in that year. The projection to an anonymous type keeps the query
            // deferred until the caller enumerates it.
            var list = db.vwProductDetails.Where(p => p.ProductIsActive == true && (p.ValidFromYear == strYear || p.ValidToYear == strYear))
            .Select(p => new
            {
                p.ProductId,
                p.ProductTypeId,
                p.ValidFrom,
                p.ValidTo,
                p.Amount,
                p.PeriodTitle,
                p.ProductTypeTitle,
                p.IsNewStateId,
                p.ProductTitle,
            }).AsQueryable();
            // A productsTypeId of 0 returns every type, which lines up with the id-0 entry that
            // ProductTypes puts at the head of its list.
            if (productsTypeId == 0)
            {
                return list;
            }
            return list.Where(p => p.ProductTypeId == productsTypeId).AsQueryable();
        }
        public static object ProductTypes()
        {
            var db = DbInstance;
            // Loads all product types, then puts a pseudo entry with id 0 at index 0 so a picker
            // can offer it as the choice for no type filter.
            var temp = db.ProductTypes.ToList();
            temp.Insert(0, new DAL.ProductTypes
            {
                ProductTypeId = 0,
                Title = "همه"
            });

            return temp;
        }
    }
}
