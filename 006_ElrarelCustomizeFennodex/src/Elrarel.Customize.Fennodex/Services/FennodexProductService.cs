/*
 * Looks up service tariff prices from the vwProductDetails view. Each querying price method first
 * reloads a static list of active products whose validity window covers the current time. It then
 * filters that list by product type and by criteria such as license state, period, company grade,
 * car category or fleet type. The matches go to validateResult, which succeeds only when exactly
 * one row with an amount remains.
 */
namespace Elrarel.Customize.Fennodex.Services
{
    using System;
    using System.Linq;
    using System.Collections.Generic;

    using Elrarel.Web.DAL;
    using Elrarel.Models.Payment;
    using Elrarel.Share;
    using Elrarel.Web.Share;
    using Elrarel.Web.Share.Models;
    using Model.Traffic;

    using System.Data.Entity;
    using Elrarel.Share.Extensions.Models;
    using Model.Transport;
    using Model.Product;

    public class FennodexProductService
    {
        /// <summary>
        /// Shared by all callers and replaced wholesale by fillProducts at the start of each
        /// querying price method, so a lookup sees tariffs as they stand at call time.
        /// </summary>
        private static List<vwProductDetails> lstProducts = new List<vwProductDetails>();
        /// <summary>
        /// Each access builds a new ElrarelEntities context.
        /// </summary>
        private static ElrarelEntities DbInstance => new ElrarelEntities();
        
        private static void fillProducts()
        {
            ElrarelEntities db = DbInstance;
            DateTime today = DateTime.Now;
            // The validity window is inclusive at both ends, so a row whose ValidTo equals the
            // current moment still counts as active.
            lstProducts = db.vwProductDetails.Where(p => p.ProductIsActive == true &&
                                                        p.ValidFrom <= today &&
                                                        today <= p.ValidTo).ToList();
        }
        /// <summary>
        /// Turns a filtered product list into a result. Exactly one row with an Amount gives a
        /// successful result carrying a ProductModel. More than one row is reported as overlapping
        /// tariffs, and no rows or a missing Amount as an unset tariff.
        /// </summary>
        private static ServiceResult validateResult(List<vwProductDetails> param)
        {
            if (param == null)
                return ServiceResult.GetUnSuccessful("تعرفه این خدمت تعریف نشده است ");
            else if (param.Count > 1)
                return ServiceResult.GetUnSuccessful("تعرفه این خدمت همپوشانی دارد ");
            else if (param.Count == 0 || !param[0].Amount.HasValue)
                return ServiceResult.GetUnSuccessful("تعرفه این خدمت مقدار دهی نشده است ");
            else
            {
                ProductModel product = new ProductModel()
                {
                    ProductId = param[0].ProductId,
                    ProductTypeId = param[0].ProductTypeId,
                    Title = param[0].ProductTitle,
                    Amount = param[0].Amount,
                };
                return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS, product);
            }
        }

        /// <summary>
        /// قیمت کارت بازرگانی سال جاری
        /// </summary>
        /// <returns></returns>
        public static ServiceResult VoucherPrice()
        {
            fillProducts();
            // Filters by product type alone, so two active card rows at once produce the overlap
            // failure.
            var items = lstProducts.Where(p => p.ProductTypeId == (int)ProductType.WellTrafficCard).ToList();
            return validateResult(items);
        }


        /// <summary>
        /// قیمت پروانه فعالیت (پاداک)
        /// </summary>
        /// <param name="isNewLic">صدور اولیه|تمدید</param>
        /// <param name="companyGradeId">رتبه شرکت 1.4.3</param>
        /// <param name="periodId">12:یک سال|13:دو سال</param>
        /// <returns></returns>
        public static ServiceResult CompanyLicensePrice(bool isNewLic, int periodId = 0, int companyGradeId = 0)
        {
            fillProducts();
            // Here a row must match the requested state exactly. Defaults of 0 for period and
            // grade match only rows whose ids are 0.
            int LicState = isNewLic ? (int)LicenseState.NewLicense : (int)LicenseState.Renewal;
            var items = lstProducts.Where(p =>  p.ProductTypeId == (int)ProductType.WorkPermitIssuedCompany &&
                                                p.IsNewStateId == LicState &&
                                                p.CompanyGradeId == companyGradeId &&
                                                p.PeriodId == periodId);
            return validateResult(items.ToList());
        }

        /// <summary>
        /// قیمت پروانه فعالیت (پایانک)
        /// </summary>
        /// <param name="carCategoryId">دسته خودرو</param>
        /// <param name="isNewLic">جدید|تمدید</param>
        /// <param name="hasSippad">بدون سیپاد | با سیپاد</param>
        /// <returns></returns>
        public static ServiceResult VehicleLicensePrice(int carCategoryId, bool isNewLic, bool hasSippad)
        {
            fillProducts();
            int LicState = isNewLic ? (int)LicenseState.NewLicense : (int)LicenseState.Renewal;
            // A license with Sippad is priced on the M12S12 period, otherwise on M12.
            int periodId = hasSippad ? (int)Period.M12S12 : (int)Period.M12;
            // Rows marked NewRenewal serve both new and renewal requests. For example, isNewLic
            // false matches both Renewal and NewRenewal rows, so having both for the same category
            // and period gives the overlap failure.
            var items = lstProducts.Where(p =>  p.ProductTypeId == (int)ProductType.WorkPermitIssuedVehicle &&
                                                p.CarCategoryId == carCategoryId && ((p.IsNewStateId == (int)LicenseState.NewRenewal || p.IsNewStateId == LicState)) &&
                                                p.PeriodId == periodId);
            return validateResult(items.ToList());

        }

        /// <summary>
        /// قیمت پروانه فعالیت (راننده)
        /// </summary>
        /// <param name="driverFleetTypeId">11: ناوگان عمومی دارای تابلو | 12: ناوگان عمومی فاقد تابلو | 13: سایر موارد</param>
        /// <param name="isNewLic">جدید|تمدید</param>
        /// <returns></returns>
        public static ServiceResult DriverLicensePrice(int driverFleetTypeId, bool isNewLic)
        {
            fillProducts();
            int LicState = isNewLic ? (int)LicenseState.NewLicense : (int)LicenseState.Renewal;
            // There is no period filter, so fleet type and license state alone must narrow the
            // list to one row, with NewRenewal rows matching either state.
            var items = lstProducts.Where(p =>  p.ProductTypeId == (int)ProductType.WorkPermitIssuedDriver &&
                                                p.DriverFleetTypeId == driverFleetTypeId &&
                                                (p.IsNewStateId == (int)LicenseState.NewRenewal || p.IsNewStateId == LicState));
            return validateResult(items.ToList());
        }


        /// <summary>
        /// قیمت بررسی صحت عملکرد اپراتور
        /// </summary>
        /// <returns></returns>
        public static ServiceResult CheckOperatorPrice()
        {
            return null;
        }
        public static ServiceResult InquirySabtAhvalPrice()
        {
            return null;
        }

        public static ServiceResult InquirySymfaPrice()
        {
            return null;
        }

        /// <summary>
        /// عوارض روزانه 4 مورد
        /// </summary>
        /// <returns></returns>
        public static ServiceResult DailyTrafficTaxPrice(int carCategoryId = 0, int age = 0, int PeriodId = 0)
        {
            return null;
        }

        /// <summary>
        /// مازاد ظرفیت بار
        /// </summary>
        public static ServiceResult OverLoadPrice(int carCategoryId = 0)
        {
            return null;
        }

        /// <summary>
        /// قیمت بیمه سرنشین صورتی (سالیانه)
        /// </summary>
        /// <returns></returns>
        public static ServiceResult VoucherInsurancePrice()
        {
             throw new NotImplementedException();
        }

        /// <summary>
        /// قیمت مجوز فعالیت نظامی 
        /// </summary>
        /// <returns></returns>
        public static ServiceResult TrafficLicenseMasterPrice()
        {
            throw new NotImplementedException();
        }

        public static ServiceResult TrafficLicenseNightPrice(int carCategoryId, PeriodModel period)
        {
            return null;
        }

        public static ServiceResult TrafficLicensePrice(int carCategoryId, PeriodModel period, int TrafficLicenseTypeId)
        {
            return null;
        }


        public static ServiceResult TrafficLicenseNightPrice(int carCategoryId = 0, int PeriodId = 0)
        {
            return null;
        }

        public static ServiceResult TrafficLicenseOddEvenPrice(int carCategoryId = 0, int PeriodId = 0)
        {
            return null;
        }

        public static IQueryable DetailsList(int productsTypeId, int year)
        {
            return null;
        }
        public static object ProductTypes()
        {
            return null;
        }
    }
}
