/*
 * Drives the site served by ProgramFixture through HTTP, end to end. IClassFixture makes xUnit
 * create one fixture for the class, so start.sh runs once for all of these tests, and the
 * collection attribute keeps this class from running at the same time as other classes in that
 * collection. The two theories send one request per row and check its status and a body fragment.
 * The facts follow flows across several requests: an SMS send that must show up in the SMS
 * server's outbox, an insert found again by an inquiry, and a token check. A fact also checks a
 * proxy rule against a local listener. Many rows expect a 500 with SqlException, which shows that
 * the action reached its database code.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Elrarel.Share.Extensions;
using Elrarel.Tests.Share;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Elrarel.Tests.ProgramStart
{
    /// <summary>The program as ./start.sh serves it: each routed assembly's route, the JWT bearer check, the /Proxy rules.</summary>
    [Collection(HttpContextCollection.Name)]
    public class ProgramTests : IClassFixture<ProgramFixture>
    {
        /// <summary>
        /// Shared by every test in the class; all requests go through its Send and Token.
        /// </summary>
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
        [InlineData("GET", "PcPos/API/Core/GetClientVersion", 200, "\"IsSuccessful\":true")]
        [InlineData("GET", "Companies/API/Companies/IsCompanyGradAble", 200, "false")]
        [InlineData("GET", "TrafficLicenses/API/TrafficLicense/CargoTypes", 500, "SqlException")]
        [InlineData("POST", "FennodexCustomize/API/FennodexUser/ValidateUserPass?isAdmin=false", 200, "\"IsSuccessful\":false", "{\"username\":\"program-test\",\"password\":\"x\"}")]
        public async Task A_routed_assembly_answers_from_its_controller(string method, string path, int status, string fragment, string json = null)
        {
            // Every row sends a token for security group 1; rows without JSON send no body for
            // GET, while Send still gives a POST an empty JSON body.
            using (var response = await program.Send(new HttpMethod(method), path, program.Token(), json))
            {
                var body = await response.Content.ReadAsStringAsync();
                // Status and body go into the failure message, so a failing row shows what the
                // site answered.
                Assert.True(status == (int)response.StatusCode, (int)response.StatusCode + " " + body);
                // An empty fragment is contained in any string, so rows with "" check the status
                // alone.
                Assert.Contains(fragment, body);
            }
        }

        /// <summary>Every ApiController of 029 answers on CoreServices/API/{controller}/{action}: from its own code, or with the
        /// database error where the action reads the database (none runs here); the administrators' actions refuse a user of
        /// another security group, and SetRole moves a holder or navy user between their two groups.</summary>
        [Theory]
        [InlineData("GET", "App/AppVersion", 200, "\"IsSuccessful\":true")]
        [InlineData("GET", "ApplicationPages/PagesList", 500, "SqlException")]
        [InlineData("GET", "Base/FleetTypes", 500, "SqlException")]
        [InlineData("GET", "Car/CheckIsAllowToAdd", 200, "\"ReadyToAdd\":false")]
        [InlineData("GET", "Carry/GetListCarryType", 500, "SqlException")]
        [InlineData("GET", "CoreHandler/AppParams", 200, "\"AppVersion\"")]
        [InlineData("GET", "DashReports/GetMonthlyIncome?fromDate=2024-01-01&toDate=2024-02-01", 500, "SqlException")]
        [InlineData("GET", "Dashboard/GetCurrentDate", 200, "\"14")]
        [InlineData("GET", "DevRequest/DevelopTypes", 500, "SqlException")]
        [InlineData("POST", "DocumentsGallery/GetByTypeId", 200, "\"IsSuccessful\":false", "{\"CategoryId\":9}")]
        [InlineData("GET", "Driver/GetDriverLicensesByNationalCode?nationalCode=1234567890", 200, "null")]
        [InlineData("GET", "Editor/GetNotification", 500, "SqlException")]
        [InlineData("GET", "ExitPublicPlate/GetAll?plateNo=1", 500, "SqlException")]
        [InlineData("GET", "Faqs/FaqListByCat?catId=1", 500, "SqlException")]
        [InlineData("GET", "FileAPI/GetFile?fileName=/login.aspx", 200, "<%@ Page")]
        [InlineData("GET", "FileAPI/GetFile?fileName=/../../../../../../etc/hostname", 404, "")]
        [InlineData("GET", "FileAttachments/GetByDetailsId?foreignKeyId=1&typeId=1", 500, "SqlException")]
        [InlineData("GET", "GroupPermissions/GroupPermissionsList", 500, "SqlException")]
        [InlineData("GET", "Letter/PrintInsuranceLetterByDriverGuid?driverLicenseGUID=x", 200, "\"IsSuccessful\":false")]
        [InlineData("GET", "Licensing/LicensingList?plateNo=1&licenseStatusId=0&isNewLicense=0", 500, "SqlException")]
        [InlineData("GET", "LicensingStatucesUserAccess/StatusesList?subSysetmId=1&withAll=true", 500, "SqlException")]
        [InlineData("GET", "Login/Captcha", 200, "PNG")]
        [InlineData("GET", "Login/IsAuthenticated", 200, "true")]
        [InlineData("GET", "MessageTemplates/GetTitleList?subSystemId=1", 500, "SqlException")]
        [InlineData("GET", "Nationalities/NationalityList", 500, "SqlException")]
        [InlineData("GET", "Notification/GetNotificationById?notificationId=1", 500, "SqlException")]
        [InlineData("GET", "Permission/GetListApplicationPage", 500, "SqlException")]
        [InlineData("GET", "PoliceInquiry/DriverInquiry?nationalCode=0012345678", 500, "SqlException")]
        [InlineData("GET", "Request/GetList?plaqueValue=1", 200, "null")]
        [InlineData("GET", "SateCity/GetStateList", 500, "SqlException")]
        [InlineData("GET", "SecurityGroupUsersPermission/SecurityGroupUsersPermissionList", 500, "SqlException")]
        [InlineData("GET", "SecurityGroups/SecurityGroupsList", 500, "SqlException")]
        [InlineData("GET", "SecurityUser/GetList", 200, "null")]
        [InlineData("GET", "Shared/GetCurrentEnYear", 200, "\"20")]
        [InlineData("GET", "SwaggerManager/SwaggerGroupsList", 500, "SqlException")]
        [InlineData("GET", "Tickets/GetTicketSubSystems", 500, "SqlException")]
        [InlineData("POST", "Token/RequestJwtToken", 200, "\"IsSuccessful\":false", "{\"UserName\":\"x\",\"Password\":\"y\"}")]
        [InlineData("POST", "TransferLicensePlate/Save", 200, "شماره پلاک نامعتبر است", "{\"FirstVehiclePlateNo\":\"12a\",\"SecondVehiclePlateNo\":\"1\"}")]
        [InlineData("GET", "TrolleyPersons/TrolleyPersonsList?searchValue=a", 500, "SqlException")]
        [InlineData("GET", "TrolleyRegions/TrolleyRegionsList", 500, "SqlException")]
        [InlineData("POST", "UTCMS/RejectedLicensing", 200, "\"IsSuccessful\":false", "{}")]
        [InlineData("GET", "UserPermissions/UserPermissionsList", 500, "SqlException")]
        [InlineData("GET", "UsersAccess/NavigateDashboard", 200, "/Default.aspx")]
        [InlineData("GET", "Users/GetOfficeUsername", 200, "شما به عنوان دفاتر وارد نشده اید")]
        [InlineData("GET", "Users/GetByUserId?UserId=1", 200, "null")]
        [InlineData("GET", "VehicleRequestLicenseOwner/GetListByLicenseOwnerId", 500, "SqlException")]
        [InlineData("GET", "VehicleTracking/GetInQuery?vehicleId=1", 500, "SqlException")]
        [InlineData("POST", "Verify/SendTrolleyVerifyCode", 500, "SqlException", "{}")]
        [InlineData("GET", "VersionSettings/GetById?id=1", 500, "SqlException")]
        [InlineData("GET", "WalletChargeCalc/Calc?fileCode=1&nationalCode=0012345678", 200, "null")]
        [InlineData("GET", "WhiteList/GetList?plateNo=1&voucherDate=", 500, "SqlException")]
        [InlineData("POST", "WhiteListExceptions/SaveWhiteExceptionVehicles", 200, "پلاک و وین خودرو را وارد نمایید", "{\"PlaqueNo\":\"1\"}")]
        [InlineData("GET", "WorkPlace/GetCurrentUserWorkPlaces", 500, "SqlException")]
        [InlineData("GET", "SecurityUser/Delete?userId=1", 401, "", null, "2")]
        [InlineData("GET", "UserPermissions/UserPermissionRemove?userPermissionId=1", 401, "", null, "2")]
        [InlineData("GET", "UsersAccess/SetRole?roleID=6", 401, "", null, "2")]
        [InlineData("GET", "UsersAccess/SetRole?roleID=7", 200, "Navy", null, "6")]
        public async Task A_core_services_controller_answers(string method, string path, int status, string fragment, string json = null, string securityGroupId = "1")
        {
            // Rows that pass "2" expect the administrators' actions to answer 401; the SetRole row
            // with group 6 asks for role 7 and expects "Navy" in the answer.
            using (var response = await program.Send(new HttpMethod(method), "CoreServices/API/" + path, program.Token(securityGroupId: securityGroupId), json))
            {
                var body = await response.Content.ReadAsStringAsync();
                // The path leads the failure message, since this theory has many rows and the
                // status alone would not say which one failed.
                Assert.True(status == (int)response.StatusCode, path + ": " + (int)response.StatusCode + " " + body);
                // As above, rows with an empty fragment check only the status, such as the 401
                // refusals and the 404 for a file path that climbs with "..".
                Assert.Contains(fragment, body);
            }
        }

        [Fact]
        public async Task Sms_Panel_SendSms_reaches_the_customize_gateway()
        {
            // The random GUID makes the text unique, so the outbox check cannot match a message
            // left by an earlier run.
            var text = "program " + Guid.NewGuid();
            // The number is sent as a JSON number without its leading zero, while the outbox check
            // below expects it with the zero.
            var json = "{\"MessageBody\":\"" + text + "\",\"MobileNumber\":9121234567,\"WithHeader\":false,\"WithRef\":false}";
            // Sent without a token.
            using (var response = await program.Send(HttpMethod.Post, "Sms/API/Panel/SendSms", json: json))
                Assert.Contains("\"IsSuccessful\":true", await response.Content.ReadAsStringAsync());
            // Each outbox entry pairs the number with the text, and one entry must hold both
            // values of this send.
            Assert.Contains(program.Sms.Outbox, m => m.Item1 == "09121234567" && m.Item2 == text);
        }

        [Fact]
        public async Task PcPos_DriverUtcmsInquiry_asks_UTCMS_by_the_national_code()
        {
            // a national code UTCMS (stubs/Utcms) holds nothing for: its empty answer, before the database
            using (var response = await program.Send(HttpMethod.Get, "PcPos/API/PcPosDrivers/DriverUtcmsInquiry?nationalCode=0012345678", program.Token()))
                Assert.Contains("\"ReturnValue\":{\"IsSucceed\":false,", await response.Content.ReadAsStringAsync());
            // the driver of its data: UTCMS answers and the inquiry goes on to the database (none runs here)
            using (var response = await program.Send(HttpMethod.Get, "PcPos/API/PcPosDrivers/DriverUtcmsInquiry?nationalCode=0045678911", program.Token()))
            {
                // The body is read before the asserts so that it can be searched for the exception
                // name.
                var body = await response.Content.ReadAsStringAsync();
                // A 500 here, rather than the empty answer of the first request, shows that the
                // UTCMS lookup answered and the code went on to SQL.
                Assert.Equal(HttpStatusCode.InternalServerError, response.StatusCode);
                Assert.Contains("SqlException", body);
            }
        }

        [Fact]
        public async Task Sipaad_InsertVoucher_is_found_by_the_inquiry_of_its_day()
        {
            // Carried from the insert answer to the inquiry.
            string traceCode;
            // The bill of lading sits under "bol", beside an InsertTime.
            var bol = "{\"bol\":{\"SenderName\":\"program-test\",\"Freightage\":1200},\"InsertTime\":1}";
            using (var response = await program.Send(HttpMethod.Post, "Sippad/API/SipaadVoucher/InsertVoucher", program.Token(), bol))
            {
                var result = JObject.Parse(await response.Content.ReadAsStringAsync());
                Assert.True((bool)result["IsSuccessful"], result.ToString());
                // On success ReturnValue holds the trace code as a plain string.
                traceCode = (string)result["ReturnValue"];
            }
            // Today's Shamsi date without slashes, such as "1403/01/01" becoming "14030101", the
            // same eight-digit form the theory row uses for its dates.
            var today = DateTime.Now.ToShamsiShortDateString().Replace("/", "");
            using (var response = await program.Send(HttpMethod.Get, "Sippad/API/SipaadVoucher/GetInquery?fromDate=" + today + "&toDate=" + today + "&startRow=1", program.Token()))
            {
                var result = JObject.Parse(await response.Content.ReadAsStringAsync());
                Assert.True((bool)result["IsSuccessful"], result.ToString());
                // ReturnValue is itself a JSON string, so it is parsed a second time; its
                // BolReciveDetail array must hold an entry with this trace code and sender.
                Assert.Contains(JObject.Parse((string)result["ReturnValue"])["BolReciveDetail"], p => (string)p["TraceCode"] == traceCode && (string)p["SenderName"] == "program-test");
            }
        }

        [Fact]
        public async Task Sipaad_InsertVoucherDaily_gets_a_trace_code_and_an_empty_bill_the_error_answer()
        {
            // A full bill with a position, expected to succeed with a non-empty trace code.
            var daily = "{\"bol\":{\"SenderName\":\"program-test-daily\"},\"InsertTime\":1,\"InsertPosition\":{\"Lat\":35.7,\"Lng\":51.4}}";
            using (var response = await program.Send(HttpMethod.Post, "Sippad/API/SipaadVoucher/InsertVoucherDaily", program.Token(), daily))
            {
                var result = JObject.Parse(await response.Content.ReadAsStringAsync());
                Assert.True((bool)result["IsSuccessful"], result.ToString());
                Assert.False(string.IsNullOrEmpty((string)result["ReturnValue"]), result.ToString());
            }
            // An empty bol object is expected to fail.
            using (var response = await program.Send(HttpMethod.Post, "Sippad/API/SipaadVoucher/InsertVoucherDaily", program.Token(), "{\"bol\":{},\"InsertTime\":1}"))
            {
                var result = JObject.Parse(await response.Content.ReadAsStringAsync());
                Assert.False((bool)result["IsSuccessful"], result.ToString());
                // The error answer carries an ErrCode of 2 inside ReturnValue instead of a trace
                // code.
                Assert.Equal(2, (int)result["ReturnValue"]["ErrCode"]);
            }
        }

        [Fact]
        public async Task Map_SearchAddress_answers_the_places_Neshan_finds()
        {
            // EscapeDataString percent-encodes the Persian term as UTF-8 bytes, so it reaches the
            // site intact.
            using (var response = await program.Send(HttpMethod.Get, "Map/API/Neshan/SearchAddress?term=" + Uri.EscapeDataString("اصفهان") + "&lat=35.7&lng=51.4", program.Token()))
            {
                var result = JObject.Parse(await response.Content.ReadAsStringAsync());
                Assert.True((bool)result["IsSuccessful"], result.ToString());
                // The first item found must carry the searched name as its title.
                Assert.Equal("اصفهان", (string)result["ReturnValue"]["items"][0]["title"]);
            }
            // A latitude of 135.7 lies beyond the ±90 range, and the answer must be the
            // unsuccessful result with the shared failure message.
            using (var response = await program.Send(HttpMethod.Get, "Map/API/Neshan/SearchAddress?term=x&lat=135.7&lng=51.4", program.Token()))
                Assert.Contains("\"IsSuccessful\":false,\"Message\":\"" + Elrarel.Web.Share.Const.MESSAGE_UN_SUCCESS + "\"", await response.Content.ReadAsStringAsync());
        }

        [Fact]
        public async Task An_Authorize_action_admits_only_a_valid_bearer_token()
        {
            // The same Authorize action the fixture polls for readiness.
            const string path = "CoreServices/API/CoreHandler/AppParams";
            // No token at all.
            using (var anonymous = await program.Send(HttpMethod.Get, path))
            {
                Assert.Equal(HttpStatusCode.Unauthorized, anonymous.StatusCode);
                // a new session: Global.Session_Start ran through
                Assert.Contains(anonymous.Headers.GetValues("Set-Cookie"), c => c.StartsWith("ASP.NET_SessionId="));
            }
            // A token signed with another secret but otherwise the same as a valid one, so only
            // the signature differs.
            using (var forged = await program.Send(HttpMethod.Get, path, program.Token("not-the-audience-secret-0123456789abcdef")))
                Assert.Equal(HttpStatusCode.Unauthorized, forged.StatusCode);
            // A token signed with AudienceSecret must get through.
            using (var admitted = await program.Send(HttpMethod.Get, path, program.Token()))
            {
                Assert.Equal(HttpStatusCode.OK, admitted.StatusCode);
                Assert.Contains("\"AppVersion\"", await admitted.Content.ReadAsStringAsync());
            }
        }

        [Fact]
        public async Task The_Proxy110_8090_rule_forwards_to_its_address()
        {
            // Listens on the prefix that Web.config gives for this proxy rule, so the site's
            // forwarded request lands here.
            var target = new HttpListener();
            target.Prefixes.Add(program.AppSetting("Proxy110_8090_Address"));
            target.Start();
            // The background loop answers each request with its method and raw URL; GetContext
            // blocks until a request comes and throws once the listener is closed, which ends the
            // loop.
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
                    // Echoing the raw URL lets the assertion check that the "Proxy110-8090" prefix
                    // was removed and the rest of the path and query passed on as sent.
                    var bytes = Encoding.UTF8.GetBytes("proxied " + context.Request.HttpMethod + " " + context.Request.RawUrl);
                    context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                    context.Response.Close();
                }
            });
            try
            {
                // Sent without a token; the expected body means the site forwarded the request and
                // relayed the target's answer unchanged.
                using (var response = await program.Send(HttpMethod.Get, "Proxy110-8090/echo/1?x=2"))
                    Assert.Equal("proxied GET /echo/1?x=2", await response.Content.ReadAsStringAsync());
            }
            finally
            {
                // Closing in finally ends the loop even when the assertion fails, and awaiting it
                // makes sure the listener thread has stopped before the test returns.
                target.Close();
                await serving;
            }
        }
    }
}
