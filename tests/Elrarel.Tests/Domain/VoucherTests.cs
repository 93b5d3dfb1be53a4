/*
 * Checks VoucherModel.Validate and VoucherService.validateRequest, which refuse a malformed
 * voucher before any lookup. It also checks two OfficeController actions for the USSD channel that
 * answer from code alone. Voucher builds a fresh, well-formed voucher that each test then breaks
 * in one or more fields. Because every test gets its own instance, clearing or editing its
 * Receivers list does not affect other tests.
 */
using System.Collections.Generic;
using System.Linq;
using Elrarel.Vouchers.Models;
using Elrarel.Vouchers.Old.Controllers;
using Elrarel.Vouchers.Services;
using Xunit;

namespace Elrarel.Tests.Domain
{
    /// <summary>What a voucher request must hold before VoucherService looks anything up, and the USSD channel's own answers.</summary>
    public class VoucherTests
    {
        /// <summary>
        /// Holds a nine-digit plate, national codes that pass the check, an eleven-digit mobile,
        /// and one receiver with a ten-digit postal code.
        /// </summary>
        private static VoucherModel Voucher() => new VoucherModel
        {
            PlateNo = 123214567,
            DriverNationalCode = "0012345679",
            SenderNationalCode = "0012345679",
            SenderMobile = "09121234567",
            SenderRegionId = 3,
            GoodTypeId = 2,
            Receivers = new List<VoucherReceiverModel> { new VoucherReceiverModel { ReceiverName = "انبار", ReceiverMobile = "09351234567", ReceiverPostalCode = "1234567890" } }
        };

        [Fact]
        public void Validate_accepts_a_well_formed_voucher()
        {
            Assert.Empty(Voucher().Validate());
        }

        [Fact]
        public void Validate_names_each_malformed_field_of_the_voucher_and_its_receivers()
        {
            var voucher = Voucher();
            voucher.PlateNo = 12321456;
            voucher.DriverNationalCode = null;
            voucher.SenderMobile = "0912";
            voucher.GoodTypeId = 0;
            voucher.Receivers[0].ReceiverPostalCode = "12345";

            // The messages come in a fixed order: the voucher's own fields first, then the
            // receiver's postal code.
            var messages = voucher.Validate().Select(p => p.ErrorMessage).ToList();

            Assert.Equal(new[] { "فرمت پلاک اشتباه است", "کد ملی راننده را وارد نمایید", "شماره موبایل فرستنده را بررسی نمایید", "نوع کالا را انتخاب نمایید", "کد پستی گیرنده را بررسی نمایید" }, messages);
        }

        [Fact]
        public void Request_without_a_voucher_is_refused()
        {
            var result = VoucherService.validateRequest(null, 1);

            Assert.False(result.IsSuccessful);
            Assert.Equal("اطلاعات ارسالی نامعتبر می باشد", result.Message);
        }

        [Fact]
        public void Request_with_malformed_fields_is_refused_with_their_messages_before_the_database()
        {
            var voucher = Voucher();
            // Sets a four-digit plate and a two-digit national code; a malformed code gets the
            // "check" message, where a null one earlier got the "enter" message.
            voucher.PlateNo = 1232;
            voucher.DriverNationalCode = "12";

            var result = VoucherService.validateRequest(voucher, 1);

            Assert.False(result.IsSuccessful);
            // validateRequest joins the validation messages with <br/>, putting one after each
            // message, the last included.
            Assert.Equal("فرمت پلاک اشتباه است<br/>کد ملی راننده را بررسی نمایید<br/>", result.Message);
        }

        [Fact]
        public void Request_without_receivers_is_refused_before_the_database()
        {
            var voucher = Voucher();
            voucher.Receivers.Clear();

            var result = VoucherService.validateRequest(voucher, 1);

            Assert.False(result.IsSuccessful);
            // StartsWith is used, so more text may follow the no-destination message.
            Assert.StartsWith("متاسفانه باربرگ ثبت نشد ، شما هیچ مقصدی را تعیین نکرده اید", result.Message);
        }

        [Fact]
        public void Ussd_decrypt_reads_a_plate_number_out_as_its_parts()
        {
            // For plate 123214567 the text starts with the last two digits "67", then digits five
            // to seven "145", and ends with the first two "12"; what lies between is not checked.
            var result = new OfficeController().UssdDecrypt("123214567");

            Assert.True(result.IsSuccessful);
            Assert.StartsWith("67 - 145 ", (string)result.ReturnValue);
            Assert.EndsWith(" 12", (string)result.ReturnValue);
        }

        [Fact]
        public void Ussd_regions_are_tehrans_22_districts_and_outside()
        {
            var result = (Elrarel.Share.ServiceResult)new OfficeController().VoucherRegions();

            var regions = (List<RegionsModel>)result.ReturnValue;
            // There are 23 regions: index 21 is described as "22", and the last entry, index 22,
            // is the one outside Tehran.
            Assert.Equal(23, regions.Count);
            Assert.Equal("22", regions[21].Description);
            Assert.Equal("خارج از مناطق تهران", regions[22].Description);
        }
    }
}
