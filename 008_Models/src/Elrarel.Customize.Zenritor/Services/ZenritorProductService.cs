/*
 * Looks up the single tariff row for a vehicle activity licence in vwProductDetails and returns it
 * as a one-item invoice list. A row must be active, valid today, of product type 3, and match the
 * car category, the new-or-renewal state and the period. No match, more than one match or a row
 * without an amount each return an unsuccessful result with its own message.
 */
using Elrarel.Models.Payment;
using Elrarel.Share;
using Elrarel.Web.Share;
using System;
using System.Collections.Generic;
using System.Linq;
using DAL = Elrarel.Web.DAL;

namespace Elrarel.Customize.Zenritor.Services
{
    /// <summary>
    /// تعرفه خدمات زنریتور
    /// </summary>
    public class ZenritorProductService
    {
        /// <summary>
        /// Each read builds a new ElrarelEntities context, so every call to VehicleLicensePrice
        /// queries through a context of its own.
        /// </summary>
        private static DAL.ElrarelEntities DbInstance
        {
            get
            {
                return new DAL.ElrarelEntities();
            }
        }

        /// <summary>
        /// جزئیات قیمت پروانه فعالیت خودرو
        /// </summary>
        public static ServiceResult VehicleLicensePrice(int carCategoryId, int carUsageId, bool isNewLic, bool hasSippad)
        {
            var db = DbInstance;
            var today = DateTime.Now;
            // IsNewStateId is 1 for a new licence and 0 for a renewal, so a row stored with any
            // other value matches neither request.
            var requestType = isNewLic ? 1 : 0;
            var settings = SystemSettings.DbSettingItems;
            // The Sipaad period is used only when the request has Sipaad, the Sipaad period
            // setting is active and the price is not calculated yearly; otherwise the period is 6.
            // For example, Sipaad requested with the setting active but yearly calculation on
            // gives 6.
            var periodId = hasSippad && settings.LicensingIsActiveSipaadPeriodYear && !settings.LicensingSipaadIsCalcPriceYearly ? settings.LicensingSipaadPeriodYear : 6;
            var products = db.vwProductDetails.Where(p => p.ProductIsActive == true && p.ValidFrom <= today && today <= p.ValidTo
                                                          && p.ProductTypeId == 3
                                                          && p.CarCategoryId == carCategoryId
                                                          && p.IsNewStateId == requestType
                                                          && p.PeriodId == periodId).ToList();
            if (products.Count == 0)
            {
                return ServiceResult.GetUnSuccessful("تعرفه این خدمت - پروانه فعالیت - تعریف نشده است ");
            }
            // Several rows valid at the same moment would give an ambiguous price, so the lookup
            // fails instead of picking one.
            if (products.Count > 1)
            {
                return ServiceResult.GetUnSuccessful("تعرفه این خدمت همپوشانی دارد ");
            }
            if (!products[0].Amount.HasValue)
            {
                return ServiceResult.GetUnSuccessful("تعرفه این خدمت مقدار دهی نشده است ");
            }

            var invoiceItems = new List<ProductModel>
            {
                new ProductModel
                {
                    ProductId = products[0].ProductId,
                    ProductTypeId = products[0].ProductTypeId,
                    Title = products[0].ProductTitle,
                    Amount = products[0].Amount,
                }
            };
            return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS, invoiceItems);
        }
    }
}
