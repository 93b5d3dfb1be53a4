/*
 * Tests the price calculations of ProductService and EvnemexProductService. Tariff rows are
 * injected by reflection into each service's static lstProducts cache, so the database is never
 * read. The traffic license price splits a period into tariff units from longest to shortest and
 * refuses periods the tariffs cannot make up. The vehicle license invoice adds tax, panel and
 * late-fee items to the license tariff.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Elrarel.Customize.Evnemex.Services;
using Elrarel.Models.Payment;
using Elrarel.Payment.Services;
using Elrarel.Share.Extensions.Models;
using Elrarel.Utcms.Models;
using Elrarel.Web.DAL;
using Xunit;

namespace Elrarel.Tests.Payment
{
    // The services cache the tariff rows (vwProductDetails) in a static list and read the database only while it is empty.
    public class PriceListTests
    {
        /// <summary>
        /// Replaces the private static cache with the given rows. The list stays for the whole
        /// process, so each test sets the rows it needs before calling a service.
        /// </summary>
        private static void Tariffs(Type service, params vwProductDetails[] rows) =>
            service.GetField("lstProducts", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, rows.ToList());

        /// <summary>
        /// ProductId is typeId × 10 plus months, so Row(30, 300, months: 3) gets 303. Every row has
        /// category 2.
        /// </summary>
        private static vwProductDetails Row(int typeId, int amount, int? months = null, int? week = null, int? days = null) =>
            new vwProductDetails { ProductId = typeId * 10 + (months ?? 0), ProductTypeId = typeId, CarCategoryId = 2, Amount = amount, FixedMounth = months, FixedWeek = week, FixedDays = days };

        [Fact]
        public void Traffic_license_price_takes_the_longest_periods_first()
        {
            Tariffs(typeof(ProductService), Row(30, 300, months: 3), Row(30, 120, months: 1), Row(30, 40, week: 1), Row(30, 10, days: 1));

            // For category 2 and type 30, four months, one week and two days are made up as one
            // three-month (300), one one-month (120), one weekly (40) and two daily (2 × 10), a
            // total of 480.
            var result = ProductService.TrafficLicensePrice(2, new PeriodModel { Months = 4, Weeks = 1, Days = 2 }, 30);

            var calc = (TrafficLicenseCalcResultModel)result.ReturnValue;
            Assert.Equal(300 + 120 + 40 + 2 * 10, calc.Price);
            // The description lists each tariff used with its count in parentheses, joined by " +
            // ".
            Assert.Equal(" سه ماهه (1) +  یک ماهه (1) +  هفتگی (1) +  روزانه (2)", calc.CalcDescription);
            // No tariff row has category 3, so pricing for it must fail.
            Assert.False(ProductService.TrafficLicensePrice(3, new PeriodModel { Months = 1 }, 30).IsSuccessful);

            // A period that the tariffs cannot make up is refused: no weekly tariff, or only a three-month one for one month.
            Tariffs(typeof(ProductService), Row(30, 300, months: 3), Row(30, 120, months: 1));
            // With only three-month and one-month tariffs, a one-week period cannot be made up.
            Assert.False(ProductService.TrafficLicensePrice(2, new PeriodModel { Weeks = 1 }, 30).IsSuccessful);
            Tariffs(typeof(ProductService), Row(30, 300, months: 3));
            // Running on a task with a ten-second wait makes a calculation that does not finish
            // fail the test instead of blocking the run.
            var oneMonth = Task.Run(() => ProductService.TrafficLicensePrice(2, new PeriodModel { Months = 1 }, 30));
            Assert.True(oneMonth.Wait(TimeSpan.FromSeconds(10)));
            Assert.False(oneMonth.Result.IsSuccessful);
        }

        [Fact]
        public void Evnemex_vehicle_license_invoice_adds_value_added_tax_panel_and_monthly_late_fee()
        {
            // Type 3 is the category 1 license tariff with 10% added value. Types 15, 21 and 19
            // take the tax, panel and late-fee places in the invoice.
            Tariffs(typeof(EvnemexProductService),
                new vwProductDetails { ProductId = 1, ProductTypeId = 3, CarCategoryId = 1, IsNewStateId = 0, PeriodId = 6, Amount = 1000000, HasAddedValue = true, AddedValue = 0.1 },
                new vwProductDetails { ProductId = 2, ProductTypeId = 21, Amount = 200000 },
                new vwProductDetails { ProductId = 3, ProductTypeId = 15 },
                new vwProductDetails { ProductId = 4, ProductTypeId = 19 });

            var result = EvnemexProductService.VehicleLicensePrice(new VehicleLicensePriceParamModel
            {
                Licesning = new Licensing { CarCategoryId = 1, IsNewLicense = false, HasSipaad = false },
                VehicleInquiryResult = new LicenseInquiryResult { ExpireDate = DateTime.Now.AddDays(-70) }
            });

            var items = (List<ProductModel>)result.ReturnValue;
            // The license is 1,000,000, the tax is 10% of it (100,000) and the panel is 200,000,
            // totalling 1,300,000. The late fee is 1,300,000 / 12 = 108,333 per month in integer
            // division, times 2 for the 70 days, giving 216,666.
            Assert.Equal(new int?[] { 1000000, 100000, 200000, 1300000 / 12 * 2 }, items.Select(p => p.Amount));
            // Items must come in the order license, tax, panel, late fee.
            Assert.Equal(new int?[] { 3, 15, 21, 19 }, items.Select(p => p.ProductTypeId));
        }
    }
}
