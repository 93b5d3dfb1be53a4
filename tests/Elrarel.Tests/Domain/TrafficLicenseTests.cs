/*
 * Checks the date and vehicle rules TrafficLicenseService applies to a licence request before the
 * database, and that a save without a requesting user is refused.
 */
using System;
using System.Threading.Tasks;
using Elrarel.TrafficLicenses.Services;
using Elrarel.Web.Controllers.Model;
using Xunit;

namespace Elrarel.Tests.Domain
{
    /// <summary>The dates and vehicle a traffic licence request must have before TrafficLicenseService opens the database.</summary>
    public class TrafficLicenseTests
    {
        /// <summary>
        /// The rows are: from yesterday; to before from; to 400 days ahead, which always falls in a
        /// later year; and a blank vehicle GUID with valid dates. The first three pass a null GUID
        /// yet get date messages, so the date checks come before the vehicle check.
        /// </summary>
        [Theory]
        [InlineData(-1, 0, null, "تاریخ درخواست نمی تواند قبل از تاریخ امروز باشد")]
        [InlineData(0, -1, null, "تاریخ شروع و پایان را به درستی انتخاب نمایید ")]
        [InlineData(0, 400, null, "امکان ثبت درخواست برای سال بعد وجود ندارد")]
        [InlineData(0, 0, " ", "خطا - کد خودرو یافت نشد ")]
        public async Task Price_calculation_refuses_a_request_outside_the_rules(int fromDays, int toDays, string vehicleGuid, string message)
        {
            var request = new TrafficLicenseRequestModel { VehicleGUID = vehicleGuid, LicenseDateFrom = DateTime.Now.AddDays(fromDays), LicenseDateTo = DateTime.Now.AddDays(toDays) };

            var result = await TrafficLicenseService.TrafficLicenseCalcRequestAsync(request);

            Assert.False(result.IsSuccessful);
            Assert.Equal(message, result.Message);
        }

        [Fact]
        public async Task Save_request_without_a_requesting_user_is_refused()
        {
            var result = await TrafficLicenseService.TrafficLicenseSaveRequestAsync(new TrafficLicenseRequestModel(), null);

            Assert.False(result.IsSuccessful);
            Assert.Equal("کاربر درخواست کننده نامشخص است", result.Message);
        }
    }
}
