using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Elrarel.Tests.Share;
using Xunit;

namespace Elrarel.Tests.ProgramStart
{
    /// <summary>The program as ./start.sh serves it: each routed assembly's route, the JWT bearer check, the /Proxy rules.</summary>
    [Collection(HttpContextCollection.Name)]
    public class ProgramTests : IClassFixture<ProgramFixture>
    {
        private readonly ProgramFixture program;

        public ProgramTests(ProgramFixture fixture)
        {
            program = fixture;
        }

        /// <summary>An action of each routed assembly answers from its controller: a ServiceResult, or the database error
        /// where the action reads the database (none runs here).</summary>
        [Theory]
        [InlineData("POST", "API/GsbProxy/Shahkar_MobileValidation?cellNumber=09121234567&nationalCode=0012345678&fromCahce=false", 200, "\"IsSuccessful\":")]
        [InlineData("GET", "DesktopModules/ValsaVanAPIProxy/API/Shahkar/Matching?mobile=09121234567&nationalCode=0012345678", 200, "\"IsSuccessful\":")]
        [InlineData("GET", "FennodexCustomize/API/FennodexUser/UserInfo?username=program-test", 200, "\"IsSuccessful\":")]
        [InlineData("GET", "Weighbridge/API/PVehicleClasses/GetAll", 500, "SqlException")]
        [InlineData("POST", "Terminals/API/Terminals/TerminalsActivity", 200, "\"IsSuccessful\":")]
        [InlineData("GET", "Traffic/API/CheckOperator/CheckOperatorList?plateNo=1&checkedState=0&trafficDateFrom=&trafficDateTo=", 500, "SqlException")]
        [InlineData("GET", "Map/API/Neshan/DefaultCityLocationToObject", 200, "\"IsSuccessful\":")]
        [InlineData("GET", "DesktopModules/MotorcycleProxy/API/Motorcycle/GetAllMotorcycleUsages", 500, "SqlException")]
        [InlineData("GET", "Sippad/API/SipaadVoucher/GetInquery?fromDate=14020101&toDate=14020102&startRow=1", 200, "\"IsSuccessful\":")]
        [InlineData("GET", "Vouchers/API/Voucher/Peronalities", 200, "\"IsSuccessful\":true")]
        [InlineData("GET", "DesktopModules/ElrarelServices/API/Office/VoucherRegions", 200, "\"IsSuccessful\":true")]
        public async Task A_routed_assembly_answers_from_its_controller(string method, string path, int status, string fragment)
        {
            using (var response = await program.Send(new HttpMethod(method), path, program.Token()))
            {
                var body = await response.Content.ReadAsStringAsync();
                Assert.True(status == (int)response.StatusCode, (int)response.StatusCode + " " + body);
                Assert.Contains(fragment, body);
            }
        }

        [Fact]
        public async Task Sms_Panel_SendSms_reaches_the_customize_gateway()
        {
            var text = "program " + Guid.NewGuid();
            var json = "{\"MessageBody\":\"" + text + "\",\"MobileNumber\":9121234567,\"WithHeader\":false,\"WithRef\":false}";
            using (var response = await program.Send(HttpMethod.Post, "Sms/API/Panel/SendSms", json: json))
                Assert.Contains("\"IsSuccessful\":true", await response.Content.ReadAsStringAsync());
            Assert.Contains(program.Sms.Outbox, m => m.Item1 == "09121234567" && m.Item2 == text);
        }

        [Fact]
        public async Task An_Authorize_action_admits_only_a_valid_bearer_token()
        {
            const string path = "CoreServices/API/CoreHandler/AppParams";
            using (var anonymous = await program.Send(HttpMethod.Get, path))
            {
                Assert.Equal(HttpStatusCode.Unauthorized, anonymous.StatusCode);
                // a new session: Global.Session_Start ran through
                Assert.Contains(anonymous.Headers.GetValues("Set-Cookie"), c => c.StartsWith("ASP.NET_SessionId="));
            }
            using (var forged = await program.Send(HttpMethod.Get, path, program.Token("not-the-audience-secret-0123456789abcdef")))
                Assert.Equal(HttpStatusCode.Unauthorized, forged.StatusCode);
            using (var admitted = await program.Send(HttpMethod.Get, path, program.Token()))
            {
                Assert.Equal(HttpStatusCode.OK, admitted.StatusCode);
                Assert.Contains("\"AppVersion\"", await admitted.Content.ReadAsStringAsync());
            }
        }

        [Fact]
        public async Task The_Proxy110_8090_rule_forwards_to_its_address()
        {
            var target = new HttpListener();
            target.Prefixes.Add(program.AppSetting("Proxy110_8090_Address"));
            target.Start();
            var serving = Task.Run(() =>
            {
                while (true)
                {
                    HttpListenerContext context;
                    try
                    {
                        context = target.GetContext();
                    }
                    catch (Exception)
                    {
                        return;
                    }
                    var bytes = Encoding.UTF8.GetBytes("proxied " + context.Request.HttpMethod + " " + context.Request.RawUrl);
                    context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                    context.Response.Close();
                }
            });
            try
            {
                using (var response = await program.Send(HttpMethod.Get, "Proxy110-8090/echo/1?x=2"))
                    Assert.Equal("proxied GET /echo/1?x=2", await response.Content.ReadAsStringAsync());
            }
            finally
            {
                target.Close();
                await serving;
            }
        }
    }
}
