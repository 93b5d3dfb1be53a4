/*
 * Checks WeighbridgeModel.Validate and the refusal of a weighing not dated today. It also checks
 * that a center weighing save fails without a database, and covers OverloadService's bill and
 * payment id generation. Weighing builds a fresh valid model for each test to break.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Elrarel.Weighbridge.Models;
using Elrarel.Weighbridge.Services;
using Xunit;

namespace Elrarel.Tests.Domain
{
    public class WeighbridgeTests
    {
        private static WeighbridgeModel Weighing() => new WeighbridgeModel
        {
            CenterWeighingCode = 1234567,
            WeighingDateTime = DateTime.Now,
            PlateNo = "123456789",
            DriverNationalCode = "0012345679",
            DriverMobileNumber = "09121234567",
            Vin = "NAAM01CA9JK123456"
        };

        [Fact]
        public void Validate_accepts_a_well_formed_weighing()
        {
            Assert.Empty(Weighing().Validate());
        }

        [Fact]
        public void Validate_names_each_missing_or_malformed_field()
        {
            var model = Weighing();
            model.PlateNo = "12345678";
            model.Vin = null;
            model.DriverNationalCode = "00123x5679";
            model.DriverMobileNumber = "0912";

            var messages = model.Validate().Select(p => p.ErrorMessage).ToList();

            // The order is plate, national code, mobile, then the missing VIN, which differs from
            // the order the fields were set in.
            Assert.Equal(new[] { "فرمت پلاک اشتباه است", "فرمت کدملی اشتباه است", " شماره موبایل  را بررسی نمایید", "شماره وین را وارد نمایید" }, messages);
        }

        [Fact]
        public async Task Add_refuses_a_weighing_not_made_today_before_the_database()
        {
            var model = Weighing();
            // Yesterday's date is refused before the database, and StartsWith allows more text
            // after the message.
            model.WeighingDateTime = DateTime.Now.AddDays(-1);

            var result = await WeighbridgeService.AddAsync(model, "center.user");

            Assert.False(result.IsSuccessful);
            Assert.StartsWith("تاریخ توزین باید مربوط امروز باشد", result.Message);
        }

        [Fact]
        public async Task Center_weighing_that_could_not_be_saved_is_reported_unsuccessful()
        {
            var result = await CenterWeighingService.AddUpdateAsync(new CenterWeighingModel { CenterWeighingCode = 1234567, Name = "مرکز" });

            Assert.False(result.IsSuccessful); // no database here
            Assert.Equal("اطلاعات مورد نظر ذخیره نشد", result.Message);
        }

        [Fact]
        public void Overload_bill_id_ends_with_its_check_digit_and_payment_id_rounds_up_to_thousands()
        {
            string billId = null, payId = null;
            var yearDigit = (new System.Globalization.PersianCalendar().GetYear(DateTime.Now) % 10).ToString();

            // The bill id reads as the last eight digits of 12345678901 ("45678901"), then "123"
            // and "4", then the check digit 4, giving 4567890112344. For the payment id, 1500
            // rounds up to 2 thousands, followed by the last digit of the current Persian year and
            // then "00", six characters in all.
            Assert.True(OverloadService.GeneratePayNoAndBillNo("123", "4", 1500, 12345678901, ref billId, ref payId));

            Assert.Equal("4567890112344", billId);
            Assert.Equal(6, payId.Length);
            Assert.StartsWith("2" + yearDigit + "00", payId);
        }

        [Fact]
        public void Overload_payment_below_one_thousand_gets_no_ids()
        {
            string billId = null, payId = null;
            // A zero amount makes the call return false, and the ids are not checked.
            Assert.False(OverloadService.GeneratePayNoAndBillNo("123", "4", 0, 12345678901, ref billId, ref payId));
        }
    }
}
