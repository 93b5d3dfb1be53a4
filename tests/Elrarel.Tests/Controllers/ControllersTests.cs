/*
 * Exercises controller actions and shared helpers that answer from their own checks, with no
 * database running. These cover the app version, date shifting, dashboard routing by security
 * group, early refusals of malformed requests, image saving, and the national id, mobile and
 * licence-status helpers. Tests that need a signed-in user call SignIn, which puts a claims
 * principal on the current thread. Dispose then clears HttpContext.Current and puts back the
 * principal captured when the test instance was built. The class joins the HttpContextCollection
 * collection, so xUnit does not run it in parallel with other tests in that collection that also
 * touch these process-wide values.
 */
using System;
using System.Security.Claims;
using System.Threading;
using System.Web;
using Elrarel.Share;
using Elrarel.Share.Extensions;
using Elrarel.Tests.Share;
using Elrarel.Web.Controllers;
using Elrarel.Web.Controllers.ApiControllers;
using Elrarel.Web.Controllers.Model;
using Elrarel.Web.Share.Security;
using Xunit;

namespace Elrarel.Tests.Controllers
{
    /// <summary>029's controllers where their own code answers before the database (none runs here), and the rules under them.</summary>
    [Collection(HttpContextCollection.Name)]
    public class ControllersTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so this holds the thread principal from
        /// before that test's SignIn call, ready for Dispose to restore.
        /// </summary>
        private readonly System.Security.Principal.IPrincipal principal = Thread.CurrentPrincipal;

        public void Dispose()
        {
            HttpContext.Current = null;
            Thread.CurrentPrincipal = principal;
        }

        /// <summary>
        /// Sets HttpContext.Current to null first so no context from an earlier test remains, then
        /// signs in with fixed user claims where only the security group varies; the non-empty
        /// authentication type "test" makes the identity authenticated.
        /// </summary>
        private static void SignIn(int securityGroupId)
        {
            HttpContext.Current = null;
            Thread.CurrentPrincipal = new ClaimsPrincipal(new ClaimsIdentity(new[]
            {
                new Claim(ClaimTypes.Name, "0012345678"),
                new Claim(UserInfo.SecurityGroupIdClaim, securityGroupId.ToString()),
                new Claim(UserInfo.NationalCodeClaim, "0012345678"),
                new Claim(UserInfo.CellPhoneClaim, "09121234567"),
                new Claim(UserInfo.BirthDateClaim, "1360/01/02")
            }, "test"));
        }

        [Fact]
        public void App_version_is_served()
        {
            Assert.Equal("1", ((ServiceResult)new AppController().AppVersion()).ReturnValue);
        }

        [Fact]
        public void Shared_dates_are_today_moved_by_the_days_asked()
        {
            Assert.Equal(DateTime.Now.AddDays(-3).ToShortDateString(), new SharedController().GetDate(-3));
        }

        /// <summary>
        /// Groups 6, 7 and 12 each lead to their own dashboard page, while group 3 is answered with
        /// the login page.
        /// </summary>
        [Theory]
        [InlineData(6, "/Elrarel/Dashboards/HolderDashboard.aspx")]
        [InlineData(7, "/Elrarel/Dashboards/NavyDashboard.aspx")]
        [InlineData(12, "/Elrarel/Dashboards/OfficeDashboard.aspx")]
        [InlineData(3, "/login.aspx")]
        public void Each_role_is_sent_to_its_dashboard(int securityGroupId, string page)
        {
            SignIn(securityGroupId);
            Assert.Equal(page, new UsersAccessController().NavigateDashboard());
        }

        [Fact]
        public void Transfer_plate_request_with_a_non_numeric_plate_is_refused()
        {
            SignIn(7);
            // "12ب" holds a letter, so the first plate is not numeric and the controller refuses
            // the request on its own.
            var result = new TransferLicensePlateController().Save(new TransferPlateModel { FirstVehiclePlateNo = "12ب", SecondVehiclePlateNo = "123" }).Result;
            Assert.False(result.IsSuccessful);
            Assert.Equal("شماره پلاک نامعتبر است", result.Message);
        }

        [Fact]
        public void White_list_vehicle_without_plate_and_vin_is_refused_with_the_system_title()
        {
            SignIn(1);
            // Only PlaqueNo is given; with the VIN empty the request is refused, and the result
            // also carries the system-message title.
            var result = (ServiceResult)new WhiteListExceptionsController().SaveWhiteExceptionVehicles(new WhiteListExceptionVehiclesModel { PlaqueNo = "123" }).Result;
            Assert.False(result.IsSuccessful);
            Assert.Equal("پلاک و وین خودرو را وارد نمایید", result.Message);
            Assert.Equal("پيام سيستم", result.ResultMessageTitle);
        }

        [Fact]
        public void Driver_licence_request_missing_its_fields_is_refused()
        {
            SignIn(7);
            var result = (ServiceResult)new DriverController().Save(new DriverLicensingViewModel()).Result;
            Assert.False(result.IsSuccessful);
            // Contains is used, so the licence-number prompt may share the message with other
            // text.
            Assert.Contains("شماره گواهی نامه را مجدد وارد نمایید", result.Message);
        }

        [Fact]
        public void Driver_licences_are_not_looked_up_for_an_invalid_national_code()
        {
            // "1234567890" is not a valid national code, so the lookup returns null instead of a
            // list.
            Assert.Null(new DriverController().GetDriverLicensesByNationalCode("1234567890"));
        }

        [Fact]
        public void Document_search_outside_the_categories_is_refused()
        {
            // CategoryId 9 lies outside the known categories, so the search answers with its
            // not-found message.
            var result = new DocumentsGalleryController().GetByTypeId(new DocumentsGallerySearchModel { CategoryId = 9 });
            Assert.Equal("جست وجوی مورد نظر در هیچ دسته ای یافت نشد", result.Message);
        }

        [Fact]
        public void An_image_that_is_not_a_data_url_is_not_saved()
        {
            // Without the "data:" prefix the image is refused, and even with the prefix a null
            // picture version number still makes SaveImages return false.
            Assert.False(ImageUtilities.SaveImages("iVBORw0KGgo=", 1, 129));
            Assert.False(ImageUtilities.SaveImages("data:image/png;base64,iVBORw0KGgo=", 1, pictureVersionNumber: null));
        }

        [Theory]
        [InlineData("10100123456", true)]
        [InlineData("10100123457", false)]
        [InlineData("10100000006", false)]
        [InlineData("1010012345", false)]
        public void National_id_is_checked_by_its_check_digit(string nationalId, bool valid)
        {
            // The first two ids differ only in their last digit, so that digit alone separates the
            // valid id from the invalid one; the ten-digit id is refused as well.
            Assert.Equal(valid, nationalId.ValidateNationalId());
        }

        [Theory]
        [InlineData("09121234567", true)]
        [InlineData("۰۹۱۲۱۲۳۴۵۶۷", true)]
        [InlineData("9121234567", true)]
        [InlineData("08121234567", false)]
        [InlineData("0912123456", false)]
        public void Mobile_number_is_an_iranian_mobile(string mobile, bool valid)
        {
            // Persian digits and a number without its leading zero are accepted, while a number
            // starting 08 or one that is a digit short is refused.
            Assert.Equal(valid, mobile.ValidateMobileNumber());
        }

        /// <summary>The licence statuses CLicensing writes agree with the project's translation of UTCMS's statuses.</summary>
        [Theory]
        [InlineData(2, LicensingStatusesEnum.waitingForAccept)]
        [InlineData(5, LicensingStatusesEnum.Accepted)]
        [InlineData(7, LicensingStatusesEnum.TimeOut)]
        [InlineData(8, LicensingStatusesEnum.Cancel)]
        public void Utcms_statuses_translate_to_the_licence_statuses(int utcmsStatus, LicensingStatusesEnum status)
        {
            // The comparison goes through the enum's integer value, because the map returns an
            // int.
            Assert.Equal((int)status, utcmsStatus.UtcmsToElrarelLicenseStatusMap());
        }
    }
}
