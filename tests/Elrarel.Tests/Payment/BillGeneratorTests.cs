/*
 * Checks the bill id, serial and pay id that BillGenerator builds against the mod-11 control digit
 * rule written out in Control.
 */
using System.Linq;
using Elrarel.Web.Share.Financial;
using Xunit;

namespace Elrarel.Tests.Payment
{
    public class BillGeneratorTests
    {
        // the banks' mod-11 control digit: weights 2..7 from the right; remainders 0 and 1 give 0
        private static int Control(string digits)
        {
            // For "0000004" reversed, only the 4 counts, at weight 2, giving 8. Then 8 mod 11 = 8,
            // and the control is 11 − 8 = 3.
            var remainder = digits.Reverse().Select((d, i) => (d - '0') * (i % 6 + 2)).Sum() % 11;
            return remainder < 2 ? 0 : 11 - remainder;
        }

        [Fact]
        public void Bill_id_is_file_code_company_code_municipality_type_and_control_digit()
        {
            // For the first twelve digits "000000420006" reversed, the nonzero terms are 6×2 + 2×6
            // + 4×7 = 52. Then 52 mod 11 = 8, and 11 − 8 gives the final 3.
            Assert.Equal("0000004200063", BillGenerator.GenerateBillId(42.ToString("000000")));
            Assert.Equal("0000426", BillGenerator.GnerateBillSerial("000042"));
        }

        [Fact]
        public void Pay_id_holds_the_amount_in_thousands_year_month_and_both_control_digits()
        {
            const string billId = "0000004200063";
            var payId = BillGenerator.GeneratePayId(1250000, billId);
            // For 1250000 rials the pay id must start with 1250, followed by one digit, a month
            // from 01 to 12 and two control digits.
            Assert.Matches(@"^1250\d(0[1-9]|1[0-2])\d\d$", payId);
            // The first control digit covers the first seven digits of the pay id. The second
            // covers the bill id joined with the first eight, including the first control digit.
            Assert.Equal(Control(payId.Substring(0, 7)), payId[7] - '0');
            Assert.Equal(Control(billId + payId.Substring(0, 8)), payId[8] - '0');
        }
    }
}
