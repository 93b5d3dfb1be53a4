/*
 * Tests SmsService.SendSmsASync and SmsProxyService.SendSmsAsync end to end against the Esb165Sms
 * gateway program. EsbSmsGatewayFixture starts that program once for the class, and all tests
 * share it. Each message body carries a fresh Guid, so a test matches only its own entry in the
 * shared Outbox, whatever ran before.
 */
using System;
using System.Configuration;
using System.Threading.Tasks;
using Elrarel.Models.SMS;
using Elrarel.ProxyServices.Services;
using Elrarel.SMS.Services;
using Xunit;

namespace Elrarel.Tests.Sms
{
    /// <summary>Runs the ESB SMS stand-in on the address of appSetting FennodexEsb165SmsUrl.</summary>
    public sealed class EsbSmsGatewayFixture : IDisposable
    {
        /// <summary>
        /// Shared by every test in the class, and stopped when the fixture is disposed.
        /// </summary>
        public Esb165Sms.Program Gateway { get; }

        public EsbSmsGatewayFixture()
        {
            // Under Mono the runner points the domain at Elrarel.Tests.dll.config after the settings were first read.
            ConfigurationManager.RefreshSection("appSettings");
            Gateway = Esb165Sms.Program.Start("http://127.0.0.1:18191/");
        }

        public void Dispose() => Gateway.Stop();
    }

    /// <summary>
    /// Tests in the same named collection do not run in parallel with each other.
    /// </summary>
    [Collection("Esb165Sms")]
    public class SmsServiceTests : IClassFixture<EsbSmsGatewayFixture>
    {
        private readonly Esb165Sms.Program gateway;

        public SmsServiceTests(EsbSmsGatewayFixture fixture)
        {
            gateway = fixture.Gateway;
        }

        [Fact]
        public async Task SendSms_goes_through_the_customize_gateway_to_a_0_and_ten_digit_number()
        {
            var body = "SmsService " + Guid.NewGuid();

            // The number 989121234567 includes the country prefix. The gateway should receive it
            // as 0 followed by ten digits: "09121234567".
            var result = await SmsService.SendSmsASync(body, 989121234567, false, false);

            Assert.True(result.IsSuccessful, result.Message);
            Assert.Contains(Tuple.Create("09121234567", body), gateway.Outbox);
        }

        [Fact]
        public async Task SendSms_refuses_a_number_shorter_than_ten_digits()
        {
            var body = "short " + Guid.NewGuid();

            // 912123456 has nine digits, so it is refused with the invalid-number message and
            // nothing with this body reaches the Outbox.
            var result = await SmsService.SendSmsASync(body, 912123456, false, false);

            Assert.False(result.IsSuccessful);
            Assert.Equal("شماره موبایل نامعتبر است", result.Message);
            Assert.DoesNotContain(gateway.Outbox, m => m.Item2 == body);
        }

        [Fact]
        public async Task SmsProxy_SendSms_reaches_the_gateway_through_SmsService()
        {
            // Given without any prefix, 9121234567 still arrives as "09121234567".
            var sms = new SendSmsModel { MobileNumber = 9121234567, MessageBody = "proxy " + Guid.NewGuid(), WithHeader = false, WithRef = false };

            var result = await SmsProxyService.SendSmsAsync(sms);

            Assert.True(result.IsSuccessful, result.Message);
            Assert.Contains(Tuple.Create("09121234567", sms.MessageBody), gateway.Outbox);
        }
    }
}
