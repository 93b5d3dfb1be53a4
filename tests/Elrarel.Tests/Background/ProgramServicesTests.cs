using System;
using System.Net;
using System.Net.Http;
using System.Security.Claims;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Elrarel.Tests.Pages;
using Elrarel.Tests.ProgramStart;
using Elrarel.Tests.Share;
using Elrarel.Web.Share.Security;
using Xunit;

namespace Elrarel.Tests.Background
{
    /// <summary>The ServiceManager and public (Elrarel/API, Swagger/ part) APIs as ./start.sh serves them, one program for both.</summary>
    [Collection(HttpContextCollection.Name)]
    public partial class ProgramServicesTests : IClassFixture<ProgramFixture>
    {
        private readonly ProgramFixture program;

        public ProgramServicesTests(ProgramFixture fixture)
        {
            program = fixture;
        }

        /// <summary>An authorised call to a ServiceManager action enqueues its job on the program's Hangfire server, which runs it
        /// up to the database; the dashboard shows the job to an administrator (security group 1) and refuses an anonymous or other user.</summary>
        [Fact]
        public async Task A_ServiceManager_job_runs_in_the_program_and_its_dashboard_shows_it_to_an_administrator()
        {
            const string path = "ServiceManager/API/AccountServiceManager/UpdateLocalUsersDefaultPasswords?withOffice=false";
            using (var anonymous = await program.Send(HttpMethod.Get, path))
                Assert.Equal(HttpStatusCode.Unauthorized, anonymous.StatusCode);
            using (var anonymous = await program.Send(HttpMethod.Get, "ServiceManager/API/VoucherServiceManager/UpdateUtcmsDriverVehicles"))
                Assert.Equal(HttpStatusCode.Unauthorized, anonymous.StatusCode);
            string id;
            using (var response = await program.Send(HttpMethod.Get, path, program.Token()))
                id = Regex.Match(await response.Content.ReadAsStringAsync(), @"JobId : (\d+)").Groups[1].Value;
            Assert.NotEqual("", id);

            var details = "/dashservices/jobs/details/" + id;
            Assert.Equal(HttpStatusCode.Unauthorized, PageClient.Get(details).StatusCode);
            Assert.Equal(HttpStatusCode.Forbidden, PageClient.Get(details, new Claim(ClaimTypes.Name, "program-test"), new Claim(UserInfo.SecurityGroupIdClaim, "2")).StatusCode);
            var page = "";
            for (var end = DateTime.Now.AddMinutes(2); !page.Contains("SqlException") && DateTime.Now < end; await Task.Delay(1000))
                page = await PageClient.Get(details, new Claim(ClaimTypes.Name, "program-test"), new Claim(UserInfo.SecurityGroupIdClaim, "1")).Content.ReadAsStringAsync();
            Assert.Contains("UpdateLocalUsersDefaultPasswords", page);
            Assert.Contains("SqlException", page);
        }
    }
}
