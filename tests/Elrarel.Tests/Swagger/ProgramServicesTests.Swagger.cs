/*
 * Drives the public API routes under Elrarel/API through the test program. Each case sends a
 * request, with a bearer token for the named user or with none, and checks the status and a
 * fragment of the body. TokenOf signs the token with the program's own issuer, audience and secret
 * settings, so the program accepts it.
 */
using System;
using System.IdentityModel.Tokens.Jwt;
using System.Net.Http;
using System.Security.Claims;
using System.Text;
using System.Threading.Tasks;
using Microsoft.IdentityModel.Tokens;
using Xunit;

namespace Elrarel.Tests.Background
{
    public partial class ProgramServicesTests
    {
        /// <summary>Each controller of the public API (033) answers on Elrarel/API; AVLS and Support admit only their named users
        /// (AVLS reads the caller from BaseApiController's HttpContext item).</summary>
        [Theory]
        [InlineData("GET", "Vouchers/Peronalities", "program-test", 200, "\"IsSuccessful\":true")]
        [InlineData("GET", "Vouchers/Peronalities", null, 401, "denied")]
        [InlineData("GET", "Support/Test", "operator1", 200, "\"UserName\":\"operator1\"")]
        [InlineData("GET", "Support/Test", "program-test", 401, "denied")]
        [InlineData("GET", "AVLS/Companies", "program-test", 200, "\"401\"")]
        [InlineData("GET", "AVLS/Companies", "devuser1", 500, "SqlException")]
        [InlineData("GET", "Motorcycles/TrafficLogCount?requestByUser=&TransactionDateTimeFrom=&TransactionDateTimeTo=&SentDateTimeFrom=&SentDateTimeTo=", "program-test", 200, "نام کاربری ارسال نشده است")]
        [InlineData("POST", "WeighbridgeV2/CenterWeighing", "program-test", 200, "\"IsSuccessful\":false")]
        public async Task A_public_API_route_answers_from_its_controller(string method, string path, string user, int status, string fragment)
        {
            // A null user sends no token, which is why those cases expect 401.
            using (var response = await program.Send(new HttpMethod(method), "Elrarel/API/" + path, user == null ? null : TokenOf(user)))
            {
                var body = await response.Content.ReadAsStringAsync();
                // The failure message carries the actual status and body, so a wrong status shows
                // what came back.
                Assert.True(status == (int)response.StatusCode, (int)response.StatusCode + " " + body);
                Assert.Contains(fragment, body);
            }
        }

        private string TokenOf(string userName)
        {
            // The signing key is the UTF-8 bytes of the AudienceSecret setting, used with
            // HMAC-SHA256.
            var key = new SymmetricSecurityKey(Encoding.UTF8.GetBytes(program.AppSetting("AudienceSecret")));
            // The token is valid from one minute in the past to one hour ahead, so a small clock
            // difference cannot make it not yet valid.
            var token = new JwtSecurityToken(program.AppSetting("ValidIssuer"), program.AppSetting("ValidAudience"), new[] { new Claim(ClaimTypes.Name, userName) },
                DateTime.UtcNow.AddMinutes(-1), DateTime.UtcNow.AddHours(1), new SigningCredentials(key, SecurityAlgorithms.HmacSha256));
            return new JwtSecurityTokenHandler().WriteToken(token);
        }
    }
}
