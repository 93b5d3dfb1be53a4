/*
 * Tests UTCMS license code that can run without its remote service or database. It covers the
 * status and request-type titles, the mapping from UTCMS status codes to the local LicenseStatus,
 * and the Cartable license call, both refused through the controller and answered with an error by
 * a listener in the test. It also checks that a blank rejection reason, an unreachable UTCMS and
 * the driver jobs all end in an unsuccessful result rather than an exception.
 */
using System.IO;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using Elrarel.Share.Extensions;
using Elrarel.Utcms.Controllers;
using Elrarel.Utcms.Enums;
using Elrarel.Utcms.Models;
using Elrarel.Utcms.Services;
using Newtonsoft.Json.Linq;
using Xunit;
using Status = Elrarel.Utcms.Services.LmsServices.UtcmsLicenseStatusEnum;

namespace Elrarel.Tests.Utcms
{
    /// <summary>UTCMS WCF (127.0.0.1:18099) and the database are not there; the Cartable API is answered by the test on 127.0.0.1:18093.</summary>
    public class UtcmsTests
    {
        [Fact]
        public void UtcmsStatusCodes_HaveTheTitlesTheInquiryShows()
        {
            // The titles are compared exactly, including the trailing space some of them carry.
            Assert.Equal("تایید شده ", LmsServices.RetUtmsLicenseStatus((int)Status.Accepted));
            Assert.Equal("رد شده ", LmsServices.RetUtmsLicenseStatus((int)Status.Rejected));
            Assert.Equal("صادر شده", LmsServices.RetUtmsLicenseStatus((int)Status.Active));
            Assert.Equal("منقضی شده", LmsServices.RetUtmsLicenseStatus((int)Status.Expired));
            Assert.Equal("باطل شده", LmsServices.RetUtmsLicenseStatus((int)Status.Invalid));
            Assert.Equal("در حال استعلام", LmsServices.RetUtmsLicenseStatus((int)Status.WaitingToInquiry));
            // Request type 3 has its own title, while 0 falls to the unknown-type title.
            Assert.Equal("تمدید", LmsServices.RetUtmsRequestType(3));
            Assert.Equal("نامشخص", LmsServices.RetUtmsRequestType(0));
        }

        [Fact]
        public void UtcmsStatus_MapsToTheLocalLicenseStatusTheImportsWrite()
        {
            // The raw status 2 maps to InLicensing, and an expired UTCMS license maps to
            // ExistingLicenseNeedsUpdate.
            Assert.Equal((int)LicenseStatus.InLicensing, 2.UtcmsToElrarelLicenseStatusMap());
            Assert.Equal((int)LicenseStatus.Active, ((int)Status.Active).UtcmsToElrarelLicenseStatusMap());
            Assert.Equal((int)LicenseStatus.ExistingLicenseNeedsUpdate, ((int)Status.Expired).UtcmsToElrarelLicenseStatusMap());
            Assert.Equal((int)LicenseStatus.InvalidLicense, ((int)Status.Invalid).UtcmsToElrarelLicenseStatusMap());
        }

        [Fact]
        public async Task CartableVehicleLicense_IsRefusedWhileTheCartableServiceIsOff()
        {
            // Through the controller, the call is refused with the no-access message.
            var result = await new CartableVehiclesController().GetCartableVehicleLicense(10, 12345678);
            Assert.False(result.IsSuccessful);
            Assert.Equal("شما به سرویسهای کارتابل دسترسی ندارید", result.Message);
        }

        [Fact]
        public async Task CartableVehicleLicense_PostsToTheCartableApiAndReportsItsError()
        {
            // A listener local to this test, closed in finally even when an assertion fails, so
            // the port is free for later tests.
            var listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:18093/");
            listener.Start();
            try
            {
                string path = null, body = null;
                // Serves a single request on a background thread. path and body are read only
                // after the task is awaited.
                var answered = Task.Run(() =>
                {
                    var c = listener.GetContext();
                    path = c.Request.Url.AbsolutePath;
                    body = new StreamReader(c.Request.InputStream).ReadToEnd();
                    // A ResultCode of 404 with a message should become an unsuccessful result
                    // whose Message is that ResultMessage.
                    var b = Encoding.UTF8.GetBytes("{\"ResultCode\":404,\"ResultMessage\":\"پروانه یافت نشد\"}");
                    c.Response.OutputStream.Write(b, 0, b.Length);
                    c.Response.Close();
                });
                // Called on the service directly with explicit flags and a national code, rather
                // than through the controller as in the previous test.
                var result = await Elrarel.Utcms.CartableServices.Services.CartableVehiclesService
                    .GetCartableVehicleLicenseAsync(10, 12345678, true, true, false, "0012345678");
                await answered;

                // Checked with EndsWith, so any base path configured before /api still passes.
                Assert.EndsWith("/api/VehiclesInquiry/GetVehicleLicenseFromDb", path);
                // The plate number goes into the JSON body as PlateNo.
                Assert.Equal(12345678, (int)JObject.Parse(body)["PlateNo"]);
                Assert.False(result.IsSuccessful);
                Assert.Equal("پروانه یافت نشد", result.Message);
            }
            finally
            {
                listener.Close();
            }
        }

        [Fact]
        public async Task VehicleRequestReject_WithoutReason_IsRefused()
        {
            // A reason of only whitespace is treated as missing and refused.
            var result = await LmsManager.RejectVehicleRequestLicenseByTrackingCodeAsync("140212345", " ", 1);
            Assert.False(result.IsSuccessful);
            Assert.Equal("علت عدم تایید پروانه را وارد سازید", result.Message);
        }

        [Fact]
        public async Task OthInquiry_WithUtcmsUnreachable_IsUnsuccessful()
        {
            // When UTCMS cannot be reached, the result is not successful and its exception message
            // is prefixed with "UTCMS : ".
            LicenseInquiryResult result = await new OTHController().LicenseStatusByPlateVINAsync("12345678", "VIN1");
            Assert.False(result.IsSucceed);
            Assert.StartsWith("UTCMS : ", result.ServiceExceptionMessage);
        }

        [Fact]
        public async Task DriverJobs_StopAtTheDatabase_WithAnUnsuccessfulResult()
        {
            // With no database, each of the three driver jobs returns an unsuccessful result.
            Assert.False((await LmsManager.UpdateDriverRequestLicenseByDriverIdAsync(1)).IsSuccessful);
            Assert.False((await LmsManager.ImportDriverRequestLicenseFromDBAsync(new LicenseInquiryImportAndResultModel { TrackingCode = "1", NationalCode = "0012345678" }, true)).IsSuccessful);
            Assert.False((await DriverVehiclesService.UpdateUtcmsDriverVehiclesAsync(1)).IsSuccessful);
        }
    }
}
