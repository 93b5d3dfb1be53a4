/*
 * Checks refusals TerminalsService makes before the database opens: a cargo deletion without a
 * reason, a driver whose national code fails its check digit, and a vehicle plate with the wrong
 * number of digits.
 */
using System.Threading.Tasks;
using Elrarel.Terminals.Models;
using Elrarel.Terminals.Services;
using Elrarel.Web.Share;
using Xunit;

namespace Elrarel.Tests.Domain
{
    /// <summary>What TerminalsService refuses before it opens the database.</summary>
    public class TerminalsTests
    {
        [Fact]
        public async Task Cargo_delete_without_a_reason_is_refused()
        {
            var result = await TerminalsService.CargoDeleteAsync(new CargoDeleteModel { CargoId = 5, RequestedBy = "ops" });

            Assert.False(result.IsSuccessful);
            // The message is only checked for naming the DeleteReason field.
            Assert.Contains("DeleteReason", result.Message);
        }

        [Fact]
        public async Task Driver_with_a_wrong_national_code_check_digit_is_refused()
        {
            // "0012345678" fails the check digit, while the same digits ending in 9 pass
            // validation in other tests here.
            var driver = new DriverRegisterUpdateModel { Name = "علی", Family = "رضایی", NationalCode = "0012345678", RequestedBy = "ops" };

            var result = await TerminalsService.DriverRegisterUpdateAsync(driver);

            Assert.False(result.IsSuccessful);
            Assert.Equal(Const.MESSAGE_UN_SUCCESS_NATIONALCODE, result.Message);
        }

        [Fact]
        public async Task Vehicle_plate_must_have_nine_digits()
        {
            // 12345678 has eight digits, one short of the nine required.
            var vehicle = new VehicleRegisterUpdateModel { VIN = "NAAM01CA9JK123456", PlateNo = 12345678, RequestedBy = "ops" };

            var result = await TerminalsService.VehicleRegisterUpdateAsync(vehicle);

            Assert.False(result.IsSuccessful);
            Assert.Equal("فرمت پلاک اشتباه است", result.Message);
        }
    }
}
