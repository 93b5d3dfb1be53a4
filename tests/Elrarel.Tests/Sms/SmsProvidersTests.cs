/*
 * Tests the three customize SMS senders, each against its own GatewayRecorder. The recorder's JSON
 * answer decides whether the send counts as successful, and the recorded path and body show the
 * request each sender builds from the same number and text. Each recorder is disposed at the end
 * of its using block, freeing the port for the next test.
 */
using System;
using System.Configuration;
using System.Threading.Tasks;
using Elrarel.Customize.Evnemex.Services;
using Elrarel.Customize.Talmetor.Services;
using Elrarel.Customize.Zenritor.Services;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Elrarel.Tests.Sms
{
    /// <summary>The customize senders over the 022 gateway clients (one recorder port, so one at a time).</summary>
    public class SmsProvidersTests
    {
        public SmsProvidersTests()
        {
            // Re-reads appSettings so the senders pick up the gateway address and sender numbers
            // from the test config.
            ConfigurationManager.RefreshSection("appSettings");
        }

        [Fact]
        public async Task Rahyab_sends_the_message_with_the_opt_out_line_and_reads_CHECK_OK()
        {
            // An answer whose code is CHECK_OK counts as success.
            using (var rahyab = new GatewayRecorder("{\"code\":\"CHECK_OK\"}"))
            {
                var result = await TalmetorSmsService.SendSmsAsync("09121234567", "salam");

                Assert.True(result.IsSuccessful, result.Message);
                Assert.Equal("/rahyab/api/v1/SendSMS_Single", rahyab.Requests[0].Item1);
                var sent = JObject.Parse(rahyab.Requests[0].Item2);
                Assert.Equal("09121234567", (string)sent["destinationAddress"]);
                // The sent text is the message followed by a new line and a fixed opt-out line,
                // and the sender number comes from the configuration.
                Assert.Equal("salam" + Environment.NewLine + "لغو 11", (string)sent["message"]);
                Assert.Equal("30001", (string)sent["number"]);
            }
        }

        [Fact]
        public async Task Magfa_sends_sender_message_and_recipient_and_fails_on_a_nonzero_status()
        {
            // A nonzero status in the answer makes the send unsuccessful.
            using (var magfa = new GatewayRecorder("{\"status\":27}"))
            {
                var result = await EvnemexSmsService.SendSmsAsync("09121234567", "salam");

                Assert.False(result.IsSuccessful);
                Assert.Equal("/magfa/send", magfa.Requests[0].Item1);
                // Compared as JSON objects, so key order does not matter; sender, message and
                // recipient each go in a one-element array.
                Assert.Equal(JObject.Parse("{\"senders\":[\"30002\"],\"messages\":[\"salam\"],\"recipients\":[\"09121234567\"]}"), JObject.Parse(magfa.Requests[0].Item2));
            }
        }

        [Fact]
        public async Task Kavenegar_posts_the_form_to_the_api_key_path()
        {
            // A return status of 200 with an entry counts as success.
            using (var kavenegar = new GatewayRecorder("{\"return\":{\"status\":200,\"message\":\"ok\"},\"entries\":[{\"messageid\":7,\"status\":1}]}"))
            {
                var result = await ZenritorSmsService.SendSmsAsync("09121234567", "salam");

                Assert.True(result.IsSuccessful, result.Message);
                Assert.Equal("/kavenegar/v1/test-key/sms/send.json", kavenegar.Requests[0].Item1);
                // The body is form-encoded, and the receptor drops the number's leading zero:
                // "09121234567" is sent as "9121234567".
                Assert.Equal("receptor=9121234567&sender=30003&message=salam", kavenegar.Requests[0].Item2);
            }
        }
    }
}
