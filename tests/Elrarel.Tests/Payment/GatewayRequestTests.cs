/*
 * Checks two gateway request pieces offline. An AsanPardakht BillCommand must serialize with the
 * gateway's JSON field names and carry the bill and pay ids as a nested JSON string.
 * IranKishEnvelope must read an RSA public key from PEM text whose line breaks have become spaces.
 */
using System.Text.RegularExpressions;
using Elrarel.Payment.WebProviders.AsanPardakht;
using Elrarel.Payment.WebProviders.AsanPardakht.models.bill;
using Elrarel.Payment.WebProviders.IranKish;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Elrarel.Tests.Payment
{
    public class GatewayRequestTests
    {
        [Fact]
        public void AsanPardakht_bill_token_request_carries_the_bill_in_the_gateway_field_names()
        {
            var command = new BillCommand(5, (int)ServiceTypeEnum.Bill, 77, 12000, "http://cb?invoiceid=77", "1234567890123", "12000160");
            var json = JObject.FromObject(command);
            Assert.Equal(5, (int)json["merchantConfigurationId"]);
            // serviceTypeId must be 3, the integer of ServiceTypeEnum.Bill passed to the command.
            Assert.Equal(3, (int)json["serviceTypeId"]);
            Assert.Equal(77, (long)json["localInvoiceId"]);
            Assert.Equal(12000UL, (ulong)json["amountInRials"]);
            Assert.Equal("http://cb?invoiceid=77", (string)json["callbackURL"]);
            // localDate must be eight digits, a space and six digits.
            Assert.Matches(new Regex(@"^\d{8} \d{6}$"), (string)json["localDate"]);
            // additionalData is itself a JSON string, so it is parsed again to read BillId and
            // PayId.
            var bill = JObject.Parse((string)json["additionalData"]);
            Assert.Equal("1234567890123", (string)bill["BillId"]);
            Assert.Equal("12000160", (string)bill["PayId"]);
        }

        [Fact]
        public void IranKish_public_key_is_read_from_its_pem_even_with_line_breaks_flattened_by_web_config()
        {
            const string pem = @"-----BEGIN PUBLIC KEY-----
MIGfMA0GCSqGSIb3DQEBAQUAA4GNADCBiQKBgQDC4vSygQeAeldgs+oIoP9qNgLK
gW1RI2Gfd8qp6DrNRLcBQ9GvSSiLGcDCTjLMIRLmMeVLZlV1PKxc8P9zPUGOuCBs
4MR3pRvahOE7M82ZO5C9ZeEcb20NWL0xBXtvHsMfwJI8P/Fij0lNiueW/cvGkdmA
YMvSKCMAP9RCLrQTwQIDAQAB
-----END PUBLIC KEY-----";
            // Carriage returns are dropped and newlines become spaces, as a single-line config
            // value would hold the PEM.
            var key = IranKishEnvelope.ReadPublicKey(pem.Replace("\r", "").Replace("\n", " "));
            // A 128-byte modulus is a 1024-bit key, and the exponent bytes 1, 0, 1 are 65537. The
            // leading modulus bytes must match the key in the PEM.
            Assert.Equal(128, key.Modulus.Length);
            Assert.Equal(new byte[] { 0xC2, 0xE2, 0xF4, 0xB2, 0x81, 0x07 }, System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Take(key.Modulus, 6)));
            Assert.Equal(new byte[] { 1, 0, 1 }, key.Exponent);
        }
    }
}
