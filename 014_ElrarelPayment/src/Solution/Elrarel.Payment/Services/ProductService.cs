/*
 * Prices payment products by matching tariff rows from a product-details view, kept in a static
 * in-memory cache that is reloaded when it is empty or when any cached row has passed its ValidTo.
 * Each price method calls fillProducts, filters the cache by product type and request-specific
 * keys, and passes the matches to validateResult (one ProductModel) or validateResultDetails (a
 * one-item list). Both reject zero matches, more than one match, or a match with no amount. For
 * some SystemSettings.Customize values, company, vehicle and driver pricing goes to a per-customer
 * product service instead. The plain price methods then fold the returned list into one
 * ProductModel, while the invoice-detail variants return the list as it is. The traffic license
 * methods split a requested period into fixed-length tariff rows and sum them, and the Technical
 * region queries products and product types directly.
 */
using Elrarel.Customize.Ralmera.Services;
using Elrarel.Customize.Evnemex.Services;
using Elrarel.Models.Payment;
using Elrarel.Payment.WebProviders;
using Elrarel.Share;
using Elrarel.Web.DAL;
using Elrarel.Web.Share;
using Elrarel.Web.Share.Enums;
using Elrarel.Web.Share.Models;
using Elrarel.Customize.Zenritor.Services;
using Elrarel.Share.Extensions.Models;
using Elrarel.Web.Share.Security;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;

namespace Elrarel.Payment.Services
{
    /// <summary>
    /// Holds no instance state: every member is static, and the cached tariff list is shared by all
    /// callers in the process.
    /// </summary>
    public class ProductService
    {
        #region properties
        /// <summary>
        /// Starts empty so the first fillProducts call always queries the database. fillProducts
        /// replaces the whole list rather than changing it in place, so a caller already filtering
        /// the old reference keeps working on that old snapshot.
        /// </summary>
        static List<vwProductDetails> lstProducts = new List<vwProductDetails>();
        /// <summary>
        /// Each access builds a new context, so the caller owns it and is responsible for disposing
        /// it, which the using blocks below do.
        /// </summary>
        static ElrarelEntities DbInstance
        {
            get { return new ElrarelEntities(); }
        }
        #endregion

        #region get Price

        /// <summary>
        /// Loads only active rows whose ValidFrom..ValidTo range contains the current time. A row
        /// whose ValidFrom is still in the future is therefore not cached, and it appears only
        /// after a later reload.
        /// </summary>
        private static void fillProducts()
        {
            using (var dbContext = DbInstance)
            {

                // Reloads when the cache is empty or any row has expired; for example, one cached
                // row with ValidTo an hour ago forces a full reload. If the view has no valid
                // rows, Count stays 0 and every call queries the database again.
                if (lstProducts.Count != 0 && !lstProducts.Any(p => p.ValidTo < DateTime.Now)) return;
                // Captured once so both bounds of the range are compared against the same instant;
                // Entity Framework sends the local as a query parameter.
                var today = DateTime.Now;
                lstProducts = dbContext
                    .vwProductDetails
                    .Where(p =>
                        p.ProductIsActive == true
                        && p.ValidFrom <= today && today <= p.ValidTo).ToList();


            }
        }

        /// <summary>
        /// Enforces that a lookup matches exactly one tariff row with a non-null amount, and turns
        /// that row into a ProductModel as the success ReturnValue.
        /// </summary>
        private static ServiceResult validateResult(List<vwProductDetails> param)
        {
            if (param == null || param.Count == 0)
                return ServiceResult.GetUnSuccessful("تعرفه این خدمت تعریف نشده است ");
            // Two or more matching rows, for example two rows for the same type and period with
            // overlapping validity, are reported as an overlap instead of picking one.
            if (param.Count > 1)
                return ServiceResult.GetUnSuccessful("تعرفه این خدمت همپوشانی دارد ");
            // A matched row with a null Amount counts as an unpriced tariff, not as a price of
            // zero.
            if (param[0].Amount == null)
                return ServiceResult.GetUnSuccessful("تعرفه این خدمت مقدار دهی نشده است ");

            // Only identity, type, title and amount are copied; the other view columns are not
            // carried into the result.
            var product = new ProductModel()
            {
                ProductId = param[0].ProductId,
                ProductTypeId = param[0].ProductTypeId,
                Title = param[0].ProductTitle,
                Amount = param[0].Amount,
            };
            return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS, product);

        }

        /// <summary>
        /// Applies the same three checks as validateResult but wraps the single ProductModel in a
        /// list. The invoice-detail methods can then return a list-shaped ReturnValue whether the
        /// generic path or a per-customer service produced it.
        /// </summary>
        private static ServiceResult validateResultDetails(List<vwProductDetails> param)
        {
            var lstProductsDetails = new List<ProductModel>();
            if (param == null || param.Count == 0)
                return ServiceResult.GetUnSuccessful("تعرفه این خدمت تعریف نشده است ");
            if (param.Count > 1)
                return ServiceResult.GetUnSuccessful("تعرفه این خدمت همپوشانی دارد ");
            if (param[0].Amount == null)
                return ServiceResult.GetUnSuccessful("تعرفه این خدمت مقدار دهی نشده است ");

            lstProductsDetails.Add(new ProductModel()
            {
                ProductId = param[0].ProductId,
                ProductTypeId = param[0].ProductTypeId,
                Title = param[0].ProductTitle,
                Amount = param[0].Amount,
            });
            return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS, lstProductsDetails);

        }




        /// <summary>
        ///قیمت تغییر کاربر
        /// </summary>
        /// <returns></returns>
        public static ServiceResult VoucherPrice()
        {
            // Only the product type is used as a key, so exactly one active ChangeUser row must
            // exist at a time.
            fillProducts();
            var result = lstProducts.Where(p => p.ProductTypeId == (int)ProductTypeEnum.ChangeUser).ToList();


            return validateResult(result);
        }



        /// <summary>
        /// قیمت صدور پروانه شرکت
        /// </summary>
        /// <param name="isNewLic"></param>
        /// <param name="periodId"></param>
        /// <param name="companyGradeId"></param>
        /// <returns></returns>
        public static ServiceResult CompanyLicensePrice(bool isNewLic, int periodId = 0, int companyGradeId = 0, int companyLicensingId = 0)
        {
            // The context opened here is not queried on any path of this method; the generic path
            // reads the shared cache instead.
            using (var dbcontext = DbInstance)
            {


                // Evnemex returns from inside the switch. Every other value, listed or not, falls
                // through to the generic lookup below.
                switch (SystemSettings.Customize)
                {
                    case CustomizeEnums.Evnemex:
                        // Only the licensing id and period are passed on; isNewLic and
                        // companyGradeId play no part on this path.
                        var resCompanyqaz = EvnemexProductService.CompanyLicensePrice(new CompanyLicensePriceParamModel()
                        {
                            companyLicensingId = companyLicensingId,
                            PeriodId = periodId,
                        });
                        if (!resCompanyqaz.IsSuccessful)
                            return resCompanyqaz;
                        // The cast and the index [0] rely on a successful result holding a
                        // List<ProductModel> with at least one item.
                        var lqaz = (List<ProductModel>)resCompanyqaz.ReturnValue;
                        // Folds the items into one price that carries the first item's id and
                        // title. For example, items with amounts 1000 and 250 give one
                        // ProductModel with Amount 1250, and Sum skips any null amounts.
                        var resultqaz = new ProductModel()
                        {
                            ProductId = lqaz[0].ProductId,
                            ProductTypeId = lqaz[0].ProductTypeId,
                            Title = lqaz[0].Title,
                            Amount = lqaz.Sum(p => p.Amount),
                        };

                        return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS, resultqaz);
                    case CustomizeEnums.Fennodex:
                    case CustomizeEnums.Drasadex:
                    case CustomizeEnums.Ralmera:
                    case CustomizeEnums.Zenritor:
                    case CustomizeEnums.Qom:
                    case CustomizeEnums.Giv:
                    case CustomizeEnums.Isfahan:
                    case CustomizeEnums.Fars:
                    default:
                        break;
                }



                // The grade is required only when the deployment setting makes companies gradable;
                // 0 is the default that means it was not supplied.
                if (SystemSettings.DbSettingItems.IsCompanyGradable && companyGradeId == 0)
                    return ServiceResult.GetUnSuccessful("رتبه شرکت تعیین نشده است");

                // periodId defaults to 0, which is treated as not supplied rather than as a real
                // period id.
                if (periodId == 0)
                    return ServiceResult.GetUnSuccessful("مدت زمان اعتبار پروانه تعیین نشده است");
                fillProducts();
                // Maps the flag onto the state ids stored in IsNewStateId: New for a first issue,
                // Edit otherwise.
                var LicState = isNewLic ? (int)IsNewState.New : (int)IsNewState.Edit;
                // AsQueryable over an in-memory list keeps the grade filter added below as LINQ to
                // Objects, evaluated against the cached rows.
                var res = lstProducts.Where(p =>
                p.ProductTypeId == (int)ProductTypeEnum.CompanyLicense &&
                p.IsNewStateId == LicState &&
                p.PeriodId == periodId).AsQueryable();

                // Gradable deployments filter on the caller's grade.
                if (SystemSettings.DbSettingItems.IsCompanyGradable)
                {
                    res = res.Where(p => p.CompanyGradeId == companyGradeId);
                }
                else
                {
                    // Non-gradable deployments always price with the fixed grade id 4, whatever
                    // companyGradeId holds.
                    res = res.Where(p => p.CompanyGradeId == 4);
                }
                // With type, state, period and grade all fixed, a success means exactly one tariff
                // row matched.
                return validateResult(res.ToList());
            }
        }



        /// <summary>
        /// جزئیات  قیمت صدور پروانه شرکت
        /// </summary>
        /// <param name="isNewLic"></param>
        /// <param name="periodId"></param>
        /// <param name="companyGradeId"></param>
        /// <returns></returns>
        public static ServiceResult CompanyLicensePriceInvoiceDetails(bool isNewLic, int periodId = 0, int companyGradeId = 0, int companyLicensingId = 0)
        {
            // Follows the same route and checks as CompanyLicensePrice. The difference is that the
            // result keeps the individual line items instead of one summed ProductModel.
            using (var dbcontext = DbInstance)
            {

                switch (SystemSettings.Customize)
                {
                    case CustomizeEnums.Evnemex:
                        // The per-customer result is returned unchanged, failure included, so its
                        // list of items reaches the caller without being summed.
                        return EvnemexProductService.CompanyLicensePrice(new CompanyLicensePriceParamModel()
                        {
                            companyLicensingId = companyLicensingId,
                            PeriodId = periodId,

                        });
                    case CustomizeEnums.Fennodex:
                    case CustomizeEnums.Drasadex:
                    case CustomizeEnums.Ralmera:
                    case CustomizeEnums.Zenritor:
                    case CustomizeEnums.Qom:
                    case CustomizeEnums.Giv:
                    case CustomizeEnums.Isfahan:
                    case CustomizeEnums.Fars:
                    default:
                        break;
                }
                // Same grade and period preconditions as CompanyLicensePrice, each failing with
                // the same message.
                if (SystemSettings.DbSettingItems.IsCompanyGradable && companyGradeId == 0)
                    return ServiceResult.GetUnSuccessful("رتبه شرکت تعیین نشده است");

                if (periodId == 0)
                    return ServiceResult.GetUnSuccessful("مدت زمان اعتبار پروانه تعیین نشده است");
                fillProducts();
                var LicState = isNewLic ? (int)IsNewState.New : (int)IsNewState.Edit;
                // Identical filter to CompanyLicensePrice, so both methods price the same row for
                // the same arguments.
                var res = lstProducts.Where(p =>
                p.ProductTypeId == (int)ProductTypeEnum.CompanyLicense &&
                p.IsNewStateId == LicState &&
                p.PeriodId == periodId).AsQueryable();

                if (SystemSettings.DbSettingItems.IsCompanyGradable)
                {
                    res = res.Where(p => p.CompanyGradeId == companyGradeId);
                }
                else
                {
                    res = res.Where(p => p.CompanyGradeId == 4);
                }
                // Returns a one-item list so the shape matches the list the Evnemex branch
                // returns.
                return validateResultDetails(res.ToList());
            }
        }



        /// <summary>
        /// قیمت صدور پروانه خودرو
        /// </summary>
        /// <param name="carCategoryId"></param>
        /// <param name="isNewLic"></param>
        /// <param name="hasSippad"></param>
        /// <returns></returns>
        public async static Task<ServiceResult> VehicleLicensePriceAsync(int carCategoryId, int carUsageId, bool isNewLic, bool hasSippad, int licensingId)
        {
            // Evnemex and Zenritor return from the switch. Every other customization uses the
            // cached tariffs keyed by car category, request state and a derived period; carUsageId
            // and licensingId are read only by those two branches.
            using (var dbContext = DbInstance)
            {



                switch (SystemSettings.Customize)
                {
                    case CustomizeEnums.Evnemex:

                        // Reads the licensing row without change tracking, since it is only passed
                        // along as input to the pricing service.
                        var selectedLic = dbContext.Licensing.AsNoTracking().FirstOrDefault(p => p.LicensingId == licensingId);


                        // Runs an external status inquiry keyed by the row's plate number and VIN.
                        // Its result goes to the Evnemex service together with the licensing row.
                        var othResut = await Elrarel.Utcms.Services.OthServices.GetLicenseStatusByPlateVinNoAsync(selectedLic.PlateNo.ToString(), selectedLic.Vin);

                        // The Evnemex service receives the whole licensing row and inquiry result
                        // rather than the separate category and state arguments of this method.
                        var evnemexPriceDetails = EvnemexProductService.VehicleLicensePrice(
                            new VehicleLicensePriceParamModel()
                            {
                                Licesning = selectedLic,
                                VehicleInquiryResult = othResut
                            });

                        if (!evnemexPriceDetails.IsSuccessful)
                            return evnemexPriceDetails;
                        // As with company pricing, a successful result is assumed to hold a
                        // non-empty List<ProductModel>.
                        var qazList = (List<ProductModel>)evnemexPriceDetails.ReturnValue;
                        // Same folding as the company case: the first item's identity plus the sum
                        // of all item amounts.
                        var qazResult = new ProductModel()
                        {
                            ProductId = qazList[0].ProductId,
                            ProductTypeId = qazList[0].ProductTypeId,
                            Title = qazList[0].Title,
                            Amount = qazList.Sum(p => p.Amount),
                        };
                        return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS, qazResult);
                    case CustomizeEnums.Zenritor:
                        {
                            // Zenritor prices from the raw arguments without a database read or an
                            // external inquiry.
                            var yazdpriceDetails = ZenritorProductService.VehicleLicensePrice(
                                            carCategoryId,
                                            carUsageId,
                                            isNewLic,
                                            hasSippad);
                            if (!yazdpriceDetails.IsSuccessful) return yazdpriceDetails;
                            var lstZenritor = (List<ProductModel>)yazdpriceDetails.ReturnValue;
                            // Builds the single price the same way, from the first item's identity
                            // and the summed amounts.
                            var result = new ProductModel()
                            {
                                ProductId = lstZenritor[0].ProductId,
                                ProductTypeId = lstZenritor[0].ProductTypeId,
                                Title = lstZenritor[0].Title,
                                Amount = lstZenritor.Sum(p => p.Amount),
                            };
                            return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS, result);
                        }
                    case CustomizeEnums.Fennodex:
                    case CustomizeEnums.Drasadex:
                    case CustomizeEnums.Ralmera:
                    case CustomizeEnums.Qom:
                    case CustomizeEnums.Giv:
                    case CustomizeEnums.Isfahan:
                    case CustomizeEnums.Fars:
                    default:
                        break;
                }
                // The generic path starts here and needs the cache filled before filtering.
                fillProducts();
                var requestType = isNewLic ? (int)RequestTypeState.New : (int)IsNewState.Edit;

                // Chooses the period to price. For example, hasSippad true, the yearly Sipaad
                // period active, and yearly calculation off select the configured
                // LicensingSipaadPeriodYear. Any other combination selects the TwoMonths period
                // id.
                var periodId = hasSippad &&
                               SystemSettings.DbSettingItems.LicensingIsActiveSipaadPeriodYear &&
                               !SystemSettings.DbSettingItems.LicensingSipaadIsCalcPriceYearly
                    ? SystemSettings.DbSettingItems.LicensingSipaadPeriodYear
                    : (int)PriceList.VehicleLicense.Period.TwoMonths;
                // The four keys together must match exactly one cached row for validateResult to
                // succeed.
                var q = lstProducts.Where(p =>
                                p.ProductTypeId == (int)ProductTypeEnum.VehicleLicense &&
                                p.CarCategoryId == carCategoryId &&
                                p.IsNewStateId == requestType &&
                                p.PeriodId == periodId);
                return validateResult(q.ToList());

            }
        }


        /// <summary>
        /// جزئیات قیمت صدور پروانه خودرو
        /// </summary>
        /// <param name="carCategoryId"></param>
        /// <param name="isNewLic"></param>
        /// <param name="hasSippad"></param>
        /// <returns></returns>
        public async static Task<ServiceResult> VehicleLicensePriceInvoiceDetailsAsync(int carCategoryId, int carUsageId, bool isNewLic, bool hasSippad, int licensingId)
        {
            // Takes the same branches and uses the same keys as VehicleLicensePriceAsync, but
            // every path returns a list of line items instead of one summed ProductModel.
            using (var dbContext = DbInstance)
            {


                switch (SystemSettings.Customize)
                {
                    case CustomizeEnums.Evnemex:
                        // Reads the licensing row without change tracking; it is only input for
                        // the pricing service.
                        var selectedLic = dbContext.Licensing.AsNoTracking().FirstOrDefault(p => p.LicensingId == licensingId);


                        // Runs the same plate and VIN inquiry as the summed variant, so both
                        // variants send the Evnemex service identical inputs.
                        var othResut = await Elrarel.Utcms.Services.OthServices.GetLicenseStatusByPlateVinNoAsync(selectedLic.PlateNo.ToString(), selectedLic.Vin);

                        // Returns the service result as it is, so its item list reaches the caller
                        // unsummed.
                        return EvnemexProductService.VehicleLicensePrice(
                            new VehicleLicensePriceParamModel()
                            {
                                Licesning = selectedLic,
                                VehicleInquiryResult = othResut
                            });
                    case CustomizeEnums.Zenritor:
                        {
                            var yazdpriceDetails = ZenritorProductService.VehicleLicensePrice(
                                            carCategoryId,
                                            carUsageId,
                                            isNewLic,
                                            hasSippad);
                            if (!yazdpriceDetails.IsSuccessful) return yazdpriceDetails;
                            var lstZenritor = (List<ProductModel>)yazdpriceDetails.ReturnValue;

                            // Wraps the Zenritor items in a new success result instead of
                            // returning the original, and keeps all items.
                            return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS, lstZenritor);
                        }
                    case CustomizeEnums.Fennodex:
                    case CustomizeEnums.Drasadex:
                    case CustomizeEnums.Ralmera:
                    case CustomizeEnums.Qom:
                    case CustomizeEnums.Giv:
                    case CustomizeEnums.Isfahan:
                    case CustomizeEnums.Fars:
                    default:
                        break;
                }

                fillProducts();
                var requestType = isNewLic ? (int)RequestTypeState.New : (int)IsNewState.Edit;

                // Same period rule as VehicleLicensePriceAsync, so both variants look up the same
                // tariff row.
                var periodId = hasSippad && SystemSettings.DbSettingItems.LicensingIsActiveSipaadPeriodYear && !SystemSettings.DbSettingItems.LicensingSipaadIsCalcPriceYearly
                    ? SystemSettings.DbSettingItems.LicensingSipaadPeriodYear
                    : (int)PriceList.VehicleLicense.Period.TwoMonths;
                var q = lstProducts.Where(p =>
                                p.ProductTypeId == (int)ProductTypeEnum.VehicleLicense &&
                                p.CarCategoryId == carCategoryId &&
                                p.IsNewStateId == requestType &&
                                p.PeriodId == periodId);
                // Returns a one-item list so the generic path matches the list shape of the two
                // customized branches.
                return validateResultDetails(q.ToList());
            }
        }



        /// <summary>
        /// قیمت صدور گواهینامه راننده
        /// </summary>
        /// <param name="driverFleetTypeId"></param>
        /// <param name="isNewLic"></param>
        /// <param name="driverLicenseId"></param>
        /// <returns></returns>
        public async static Task<ServiceResult> DriverLicensePriceAsync(int driverFleetTypeId, bool isNewLic, int driverLicenseId)
        {
            // Evnemex prices from a driver licensing row and an external inquiry. Every other
            // customization looks up the cached driver tariff by fleet type and request state.
            using (var dbContext = DbInstance)
            {

                switch (SystemSettings.Customize)
                {
                    case CustomizeEnums.Evnemex:
                        // Loads the driver licensing view row by id without change tracking, as
                        // input for the pricing service only.
                        var selectedLic = dbContext.vwDriverLicensing.AsNoTracking().FirstOrDefault(p => p.DriverLicenseId == driverLicenseId);

                        // Runs the inquiry keyed by the row's RequestByUser value, and the result
                        // is handed to the pricing service.
                        var inqResult = await Elrarel.Utcms.Services.PublicServices.InternetPublic_GetDriverLicenseId_ByNationalCodeAsync(selectedLic.RequestByUser);


                        var evnemexPriceDetails = EvnemexProductService.DriverLicensePrice(
                            new DriverLicensePriceParamModel()
                            {
                                Lic = selectedLic,
                                DriverInquiryResult = inqResult
                            });

                        if (!evnemexPriceDetails.IsSuccessful)
                            return evnemexPriceDetails;
                        // A successful result is assumed to hold a non-empty List<ProductModel>.
                        var qazList = (List<ProductModel>)evnemexPriceDetails.ReturnValue;
                        // Folds the items into one price using the first item's identity and the
                        // summed amounts.
                        var qazResult = new ProductModel()
                        {
                            ProductId = qazList[0].ProductId,
                            ProductTypeId = qazList[0].ProductTypeId,
                            Title = qazList[0].Title,
                            Amount = qazList.Sum(p => p.Amount),
                        };
                        return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS, qazResult);
                    case CustomizeEnums.Fennodex:
                    case CustomizeEnums.Drasadex:
                    case CustomizeEnums.Ralmera:
                    case CustomizeEnums.Zenritor:
                    case CustomizeEnums.Qom:
                    case CustomizeEnums.Giv:
                    case CustomizeEnums.Isfahan:
                    case CustomizeEnums.Fars:

                    default:
                        break;
                }


                // The generic path needs the cache filled before filtering.
                fillProducts();
                var LicState = isNewLic ? (int)IsNewState.New : (int)IsNewState.Edit;
                // A row marked Both matches either request kind. For example, with isNewLic false,
                // both an Edit row and a Both row for the same fleet type match, giving two rows
                // and an overlap failure. So each fleet type should carry either a Both row or its
                // own New/Edit rows, not both.
                var q = lstProducts.Where(p =>
                    p.ProductTypeId == (int)ProductTypeEnum.Driver &&
                    p.DriverFleetTypeId == driverFleetTypeId &&
                    (p.IsNewStateId == (int)IsNewState.Both || p.IsNewStateId == LicState));
                return validateResult(q.ToList());
            }
        }



        /// <summary>
        /// جزئیات قیمت صدور گواهینامه راننده
        /// </summary>
        /// <param name="driverFleetTypeId"></param>
        /// <param name="isNewLic"></param>
        /// <param name="driverLicenseId"></param>
        /// <returns></returns>
        public async static Task<ServiceResult> DriverLicensePriceInvoiceDetailsAsync(int driverFleetTypeId, bool isNewLic, int driverLicenseId)
        {
            // Takes the same branches and keys as DriverLicensePriceAsync but returns a list of
            // line items instead of one summed price.
            using (var dbContext = DbInstance)
            {



                switch (SystemSettings.Customize)
                {
                    case CustomizeEnums.Evnemex:
                        // Reads the driver licensing row without change tracking, as input for the
                        // pricing service.
                        var selectedLic = dbContext.vwDriverLicensing.AsNoTracking().FirstOrDefault(p => p.DriverLicenseId == driverLicenseId);

                        // Runs the same inquiry as the summed variant, keyed by the RequestByUser
                        // value.
                        var inqResult = await Elrarel.Utcms.Services.PublicServices.InternetPublic_GetDriverLicenseId_ByNationalCodeAsync(selectedLic.RequestByUser);


                        // The service result is returned unchanged, failure or item list included.
                        return EvnemexProductService.DriverLicensePrice(
                            new DriverLicensePriceParamModel()
                            {
                                Lic = selectedLic,
                                DriverInquiryResult = inqResult
                            });
                    case CustomizeEnums.Fennodex:
                    case CustomizeEnums.Drasadex:
                    case CustomizeEnums.Ralmera:
                    case CustomizeEnums.Zenritor:
                    case CustomizeEnums.Qom:
                    case CustomizeEnums.Giv:
                    case CustomizeEnums.Isfahan:
                    case CustomizeEnums.Fars:
                    default:
                        break;
                }
                fillProducts();
                var LicState = isNewLic ? (int)IsNewState.New : (int)IsNewState.Edit;
                // Same Both-or-matching-state rule as DriverLicensePriceAsync, so the two variants
                // price the same row.
                var q = lstProducts.Where(p =>
                    p.ProductTypeId == (int)ProductTypeEnum.Driver &&
                    p.DriverFleetTypeId == driverFleetTypeId &&
                    (p.IsNewStateId == (int)IsNewState.Both || p.IsNewStateId == LicState));
                // Returns a one-item list to match the list shape of the Evnemex branch.
                return validateResultDetails(q.ToList());
            }
        }




        /// <summary>
        /// قیمت بررسی اپراتور
        /// </summary>
        /// <returns></returns>
        public static ServiceResult CheckOperatorPrice()
        {

            // Loads the cache first; the product type is the only key.
            fillProducts();
            // Exactly one active CheckOperator row must exist for a price to be returned.
            var q = lstProducts.Where(p => p.ProductTypeId == (int)ProductTypeEnum.CheckOperator);


            return validateResult(q.ToList());
        }



        /// <summary>
        /// قیمت استعلام احوال
        /// </summary>
        /// <returns></returns>
        public static ServiceResult InquirySabtAhvalPrice()
        {

            // Loads the cache first; the product type is the only key.
            fillProducts();
            // Succeeds only when exactly one active SabtAhvalInquiry row is cached.
            var q = lstProducts.Where(p => p.ProductTypeId == (int)ProductTypeEnum.SabtAhvalInquiry);


            return validateResult(q.ToList());
        }




        /// <summary>
        /// قیمت استعلام سجام
        /// </summary>
        /// <returns></returns>
        public static ServiceResult InquirySymfaPrice()
        {

            // Loads the cache first; the product type is the only key.
            fillProducts();
            // Succeeds only when exactly one active SymfaInquiry row is cached.
            var q = lstProducts.Where(p => p.ProductTypeId == (int)ProductTypeEnum.SymfaInquiry);


            return validateResult(q.ToList());
        }




        /// <summary>
        /// قیمت عوارض روزانه تردد
        /// </summary>
        /// <returns></returns>
        public static ServiceResult DailyTrafficTaxPrice(int carCategoryId, int age)
        {

            // Loads the cache before filtering by type, category and age band.
            fillProducts();
            var q = lstProducts.Where(p => p.ProductTypeId == (int)ProductTypeEnum.DailyTrafficTax).AsQueryable();
            // Both age bounds are inclusive. For example, age 5 matches a 0–5 row and a 5–10 row
            // alike, and that gives an overlap failure, so age bands for one category must not
            // share an endpoint.
            q = q.Where(p => p.CarCategoryId == carCategoryId && p.MinAge <= age && age <= p.MaxAge);

            return validateResult(q.ToList());
        }



        /// <summary>
        /// قیمت مازاد بار خودرو
        /// </summary>
        /// <returns></returns>
        public static ServiceResult OverLoadPrice(int carCategoryId = 0)
        {

            // Loads the cache before filtering overload tariffs.
            fillProducts();
            var q = lstProducts.Where(p => p.ProductTypeId == (int)ProductTypeEnum.WeightOverLoad).AsQueryable();
            // A carCategoryId of 0 means no category filter. The call then succeeds only if there
            // is exactly one overload row across all categories.
            if (carCategoryId != 0)
            {
                q = q.Where(p => p.CarCategoryId == carCategoryId);
            }
            return validateResult(q.ToList());
        }



        /// <summary>
        /// قیمت تردد شبانه
        /// </summary>
        /// <returns></returns>
        public static ServiceResult TrafficLicenseNightPrice(int carCategoryId, PeriodModel period)
        {
            // Loads the cache before collecting the night-pass rows for the category.
            fillProducts();
            // Materialized once, because the loops below query the list repeatedly for the row of
            // each fixed duration.
            var q = lstProducts.Where(p => p.ProductTypeId == (int)ProductTypeEnum.TrafficLicenseNightPass && p.CarCategoryId == carCategoryId).ToList();

            //رکوردی یافت نشد
            if (!validateResult(q).IsSuccessful)
            {
                return validateResult(q);
            }

            ////تایید عملیات محاسب قیمت بر اساس مدت انتخابی

            int? price = 0;
            // The counts are consumed by the loops below; only Months, Weeks and Days are read
            // from period.
            int avalaibleMonths = period.Months;
            int avalaibleWeeks = period.Weeks;
            int avalaibleDays = period.Days;
            string calcDescription = "";
            // Tallies how many blocks of each length were used, and only feeds the description
            // text.
            var calcResult = new PeriodModel() { Days = 0, Weeks = 0, Months = 0, TwoMonths = 0, ThreeMonths = 0, Years = 0, TotalDays = 0 };

            var selectedProdList = new List<vwProductDetails>();
            // Greedy split, largest block first. For example, 7 months with 3-, 2- and 1-month
            // rows gives 3+3+1, that is ThreeMonths 2 and Months 1. With only 3- and 2-month rows,
            // 4 months gives 3 and leaves 1 month with no matching row, so the method fails even
            // though 2+2 would fit.
            while (avalaibleMonths > 0)
            {
                if (avalaibleMonths >= 3 && q.Any(p => p.FixedMounth == 3))
                {
                    // Adds the first row with this fixed length; if several rows share it, only
                    // the first is used.
                    selectedProdList.Add(q.FirstOrDefault(p => p.FixedMounth == 3));
                    avalaibleMonths = avalaibleMonths - 3;
                    calcResult.ThreeMonths++;

                }
                else if (avalaibleMonths >= 2 && q.Any(p => p.FixedMounth == 2))
                {
                    selectedProdList.Add(q.FirstOrDefault(p => p.FixedMounth == 2));
                    avalaibleMonths = avalaibleMonths - 2;
                    calcResult.TwoMonths++;

                }
                else if (avalaibleMonths >= 1 && q.Any(p => p.FixedMounth == 1))
                {
                    selectedProdList.Add(q.FirstOrDefault(p => p.FixedMounth == 1));
                    avalaibleMonths = avalaibleMonths - 1;
                    calcResult.Months++;

                }
                else
                    return ServiceResult.GetUnSuccessful("تعرفه این خدمت تعریف نشده است ");

            }

            // Each week adds one weekly row. If none exists, FirstOrDefault adds null, and the
            // check after the loops catches it.
            while (avalaibleWeeks > 0)
            {
                selectedProdList.Add(q.FirstOrDefault(p => p.FixedWeek == 1));
                avalaibleWeeks = avalaibleWeeks - 1;
                calcResult.Weeks++;

            }

            // Each day adds one daily row, and a missing row again shows up as a null entry.
            while (avalaibleDays > 0)
            {
                selectedProdList.Add(q.FirstOrDefault(p => p.FixedDays == 1));
                avalaibleDays = avalaibleDays - 1;
                calcResult.Days++;

            }

            // Any null entry means a week or day tariff is missing for this category, so no
            // partial price is returned.
            if (selectedProdList.Any(p => p == null))
                return ServiceResult.GetUnSuccessful("تعرفه این خدمت تعریف نشده است ");
            // Example: 1 three-month row at 300 plus 2 daily rows at 10 gives price 320.
            price= selectedProdList.Sum(p => p.Amount);

            // Lists the block counts in fixed order from longest to shortest, skipping block kinds
            // that were not used.
            calcDescription = calcDescription +
                               (calcResult.ThreeMonths > 0
                                   ? $" سه ماهه {calcResult.ThreeMonths} + "
                                   : "") +
                               (calcResult.TwoMonths > 0
                                   ? $" دو ماهه {calcResult.TwoMonths} + "
                                   : "") +
                               (calcResult.Months > 0
                                   ? $" یک ماهه {calcResult.Months} + "
                                   : "") +
                               (calcResult.Weeks > 0
                                   ? $" هفتگی {calcResult.Weeks} + "
                                   : "") +
                               (calcResult.Days > 0
                                   ? $" روزانه {calcResult.Days} + "
                                   : "");

            // The selected rows are returned with the total, so a caller can show or store the
            // separate components.
            var result = new TrafficLicenseCalcResultModel()
            {
                SelectedProducts = selectedProdList,
                Price = price.Value,
                CalcDescription = calcDescription
            };
            return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS, result);

        }


        /// <summary>
        /// قیمت کارت هوشمند
        /// </summary>
        /// <returns></returns>
        public static ServiceResult TrafficLicensePrice(int carCategoryId, PeriodModel period, int TrafficLicenseTypeId)
        {
            // The product type comes from the caller as a raw id instead of a fixed
            // ProductTypeEnum value, so one method serves several traffic license types.
            fillProducts();
            // Only the count of q is checked before the breakdown, so a category may have several
            // rows of different lengths.
            var q = lstProducts.Where(p => p.ProductTypeId == TrafficLicenseTypeId && p.CarCategoryId == carCategoryId).ToList();

            //رکوردی یافت نشد
            if (q.Count == 0)
                return ServiceResult.GetUnSuccessful("تعرفه این خدمت تعریف نشده است ");

            ////تایید عملیات محاسب قیمت بر اساس مدت انتخابی

            int? price = 0;
            // Only Months, Weeks and Days are read from period, and each count is used up by its
            // loop below.
            int avalaibleMonths = period.Months;
            int avalaibleWeeks = period.Weeks;
            int avalaibleDays = period.Days;
            string calcDescription = "";
            var calcResult = new PeriodModel() { Days = 0, Weeks = 0, Months = 0, TwoMonths = 0, ThreeMonths = 0, Years = 0, TotalDays = 0 };

            var selectedProdList = new List<vwProductDetails>();
            // Same greedy breakdown as TrafficLicenseNightPrice: 3-month blocks first, then 2 and
            // 1, failing when the months that remain have no matching row.
            while (avalaibleMonths > 0)
            {
                if (avalaibleMonths >= 3 && q.Any(p => p.FixedMounth == 3))
                {
                    selectedProdList.Add(q.FirstOrDefault(p => p.FixedMounth == 3));
                    avalaibleMonths = avalaibleMonths - 3;
                    calcResult.ThreeMonths++;

                }
                else if (avalaibleMonths >= 2 && q.Any(p => p.FixedMounth == 2))
                {
                    selectedProdList.Add(q.FirstOrDefault(p => p.FixedMounth == 2));
                    avalaibleMonths = avalaibleMonths - 2;
                    calcResult.TwoMonths++;

                }
                else if (avalaibleMonths >= 1 && q.Any(p => p.FixedMounth == 1))
                {
                    selectedProdList.Add(q.FirstOrDefault(p => p.FixedMounth == 1));
                    avalaibleMonths = avalaibleMonths - 1;
                    calcResult.Months++;

                }
                else
                    return ServiceResult.GetUnSuccessful("تعرفه این خدمت تعریف نشده است ");

            }

            while (avalaibleWeeks > 0)
            {
                // A missing weekly row adds null here and fails the check after the loops.
                selectedProdList.Add(q.FirstOrDefault(p => p.FixedWeek == 1));
                avalaibleWeeks = avalaibleWeeks - 1;
                calcResult.Weeks++;

            }

            while (avalaibleDays > 0)
            {
                // A missing daily row adds null, which is caught after the loops as well.
                selectedProdList.Add(q.FirstOrDefault(p => p.FixedDays == 1));
                avalaibleDays = avalaibleDays - 1;
                calcResult.Days++;

            }

            // Stops the calculation if any week or day tariff was missing, instead of summing a
            // partial list.
            if (selectedProdList.Any(p => p == null))
                return ServiceResult.GetUnSuccessful("تعرفه این خدمت تعریف نشده است ");
            // Adds up every selected row, so the price grows with each block the breakdown added.
            price = selectedProdList.Sum(p => p.Amount);

            // Shows each count in parentheses, and the daily term carries no trailing plus sign.
            calcDescription = calcDescription +
                               (calcResult.ThreeMonths > 0
                                   ? $" سه ماهه ({calcResult.ThreeMonths}) + "
                                   : "") +
                               (calcResult.TwoMonths > 0
                                   ? $" دو ماهه ({calcResult.TwoMonths}) + "
                                   : "") +
                               (calcResult.Months > 0
                                   ? $" یک ماهه ({calcResult.Months}) + "
                                   : "") +
                               (calcResult.Weeks > 0
                                   ? $" هفتگی ({calcResult.Weeks}) + "
                                   : "") +
                               (calcResult.Days > 0
                                   ? $" روزانه ({calcResult.Days})"
                                   : "");

            // Returns the selected rows together with the total and the text description.
            var result = new TrafficLicenseCalcResultModel()
            {
                SelectedProducts = selectedProdList,
                Price = price.Value,
                CalcDescription = calcDescription
            };
            return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS, result);

        }


        /// <summary>
        /// قیمت زوج و فرد
        /// </summary>
        /// <returns></returns>
        public static ServiceResult TrafficLicenseOddEvenPrice(int carCategoryId = 0, int PeriodId = 0)
        {
            // Loads the cache before filtering odd-even pass tariffs.
            fillProducts();
            var q = lstProducts.Where(p => p.ProductTypeId == (int)ProductTypeEnum.TrafficLicenseOdd_EvenPass).AsQueryable();
            // Both filters are optional, with 0 meaning no filter. Leaving either off makes
            // several matching rows, and so an overlap failure, more likely.
            if (carCategoryId != 0)
            {
                q = q.Where(p => p.CarCategoryId == carCategoryId);
            }
            if (PeriodId != 0)
            {
                q = q.Where(p => p.PeriodId == PeriodId);
            }
            return validateResult(q.ToList());
        }

        #endregion

        #region Technical

        /// <summary>
        /// Returns a deferred query that has not yet run. The context is not disposed here, so the
        /// query can still execute when the caller enumerates it.
        /// </summary>
        public static IQueryable DetailsList(int productsTypeId, int year)
        {
            var dbcontext = DbInstance;
            {

                // The year is compared as text with ValidFromYear and ValidToYear. A row matches
                // only if its validity starts or ends in that year; a row spanning the whole year
                // without either bound in it is not listed.
                var strYear = year.ToString();
                // Unlike fillProducts, this reads the database directly and includes active rows
                // whatever their validity relative to now.
                var q = dbcontext.vwProductDetails
                    .Where(p => p.ProductIsActive == true
                    && (
                     p.ValidFromYear == strYear ||
                     p.ValidToYear == strYear
                     )
                    )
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

                    });
                // The anonymous projection means callers receive a non-generic IQueryable and read
                // the columns by name.
                var res = q.AsQueryable();
                // A productsTypeId of 0, the id of the pseudo entry that ProductTypes adds, means
                // no type filter.
                if (productsTypeId == 0)
                {
                    return res;
                }
                else
                    return res.Where(p => p.ProductTypeId == productsTypeId);
            }
        }

        /// <summary>
        /// Builds the product type list for selection, including a leading pseudo entry with id 0.
        /// </summary>
        public static object ProductTypes()
        {
            using (var dbcontext = DbInstance)
            {

                var res = dbcontext.ProductTypes.AsQueryable();

                // Operator and SystemManager users see every type, including inactive and deleted
                // ones. Every other security group sees only active, non-deleted types.
                switch (CurrentUser.CurrentUserInfo.SecurityGroupId)
                {
                    case (int)UserRoleState.Operator:
                    case (int)UserRoleState.SystemManager:
                        break;
                    default:
                        res = res.Where(p => p.IsActive == true && p.IsDeleted == false);
                        break;
                }

                // Materialized before the insert, since the pseudo entry exists only in memory and
                // cannot be added to the query.
                var lst = res.ToList();
                // The id 0 entry lines up with DetailsList, where productsTypeId 0 returns all
                // types.
                lst.Insert(0, new ProductTypes()
                {
                    ProductTypeId = 0,
                    Title = "همه",

                });
                return lst;
            }
        }
        #endregion
    }
}
