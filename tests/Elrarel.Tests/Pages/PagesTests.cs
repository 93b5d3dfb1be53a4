using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Security.Claims;
using System.Text.RegularExpressions;
using System.Web.UI;
using Elrarel.Tests.ProgramStart;
using Elrarel.Tests.Share;
using Elrarel.Web.DAL;
using Elrarel.Web.Share.Security;
using Xunit;

namespace Elrarel.Tests.Pages
{
    /// <summary>The Web Forms pages as ./start.sh serves them (in ProgramTests' collection: one program on 127.0.0.1:8080 at a time).</summary>
    [Collection(HttpContextCollection.Name)]
    public class PagesTests : IClassFixture<ProgramFixture>
    {
        /// <summary>
        /// Claims read through UserInfo's claim types: user name, security group 3, national code
        /// and birth date. The claims carry no national id.
        /// </summary>
        private static readonly Claim[] Citizen =
        {
            new Claim(ClaimTypes.Name, "0012345678"), new Claim(UserInfo.SecurityGroupIdClaim, "3"),
            new Claim(UserInfo.NationalCodeClaim, "0012345678"), new Claim(UserInfo.BirthDateClaim, "1360/01/02")
        };
        private readonly ProgramFixture program;

        public PagesTests(ProgramFixture fixture)
        {
            program = fixture;
        }

        /// <summary>Every page class of the program, at the path its namespace names (class _400 is 400.aspx).</summary>
        public static IEnumerable<object[]> PageUrls() =>
            typeof(Web.UI.MainMaster).Assembly.GetTypes()
                .Where(t => t.IsSubclassOf(typeof(Page)))
                .Select(t => new object[] { (t.Namespace.Substring("Elrarel.Web.UI".Length) + ".").Replace('.', '/') + Regex.Replace(t.Name, "^_(?=[0-9])", "") + ".aspx" });

        /// <summary>
        /// On a non-OK status the failure shows the path, the status and the first
        /// "System.…Exception" text in the page, so a crashing page names its exception.
        /// </summary>
        private static string Body(string path, params Claim[] claims)
        {
            var response = PageClient.Get(path, claims);
            string body = response.Content.ReadAsStringAsync().Result;
            Assert.True(response.StatusCode == HttpStatusCode.OK, path + ": " + response.StatusCode + " " + Regex.Match(body, @"System\.\w+Exception[^<]*").Value);
            return body;
        }

        /// <summary>
        /// Matches an element whose id ends in "_" plus the given id, with value before or after
        /// id. For id="ctl00_Main_DriverUserName" value="x", Value(body, "DriverUserName") gives
        /// "x". If neither form matches, First throws.
        /// </summary>
        private static string Value(string body, string id) =>
            Regex.Match(body, "id=\"[^\"]*_" + id + "\"[^>]*value=\"([^\"]*)\"|value=\"([^\"]*)\"[^>]*id=\"[^\"]*_" + id + "\"").Groups.Cast<Group>().Skip(1).First(g => g.Success).Value;

        [Theory]
        [MemberData(nameof(PageUrls))]
        public void PageSendsAnonymousVisitorsToLoginAndRendersForASignedInOne(string path)
        {
            // This request has no cookie and does not follow redirects, so an unauthenticated
            // reply is seen as sent.
            var anonymous = PageClient.Get(path);
            string body = Body(path, Citizen);
            // Information.aspx must render for anonymous visitors as well.
            if (path == "/Information.aspx")
            {
                Assert.Equal(HttpStatusCode.OK, anonymous.StatusCode);
                Assert.Contains("<form", body);
                return;
            }
            // These two read the signed-in user in their own Page_Load, which runs before MainMaster's check.
            if (path != "/Elrarel/Drivers/DriverLicenseEdit.aspx" && path != "/Elrarel/Motorcycles/MotorcycleList.aspx")
            {
                // Every other page must redirect an anonymous visitor to /login.aspx, and it must
                // not render MainMaster's version label.
                Assert.Equal(HttpStatusCode.Redirect, anonymous.StatusCode);
                Assert.Equal("/login.aspx", anonymous.Headers.Location.OriginalString);
                Assert.DoesNotContain("txtVersion", anonymous.Content.ReadAsStringAsync().Result);
            }
            // A signed-in visitor sees a menu link to the page itself and a version label reading
            // Fennodex.
            Assert.Contains("<a href=\"" + path + "\">", body); // MainMaster's menu
            Assert.Matches("id=\"[^\"]*txtVersion\">Fennodex<", body);
        }

        [Fact]
        public void LoginPageFormReachesCLoginThroughTheCookieLoginAction()
        {
            string form = Body("/login.aspx");
            // The form's action must be the API's cookie login endpoint, with UserName and
            // Password fields posted to it.
            string action = Regex.Match(form, "<form method=\"post\" action=\"([^\"]+)\"").Groups[1].Value;
            Assert.Equal("/CoreServices/API/Login/OwinLogin", action);
            Assert.Contains("name=\"UserName\"", form);
            Assert.Contains("name=\"Password\"", form);
            // Both spellings of the login path must serve the identical page.
            Assert.Equal(form, Body("/Login.aspx")); // the spelling SessionManager and OwinLogout use
            Assert.Equal(HttpStatusCode.OK, program.LoginPageFirstOpened); // as the first page of a fresh start too

            using (var client = new HttpClient())
            {
                // An empty password with a well-formed user name must get a JSON refusal, with
                // IsSuccessful false and the exact Persian message, instead of an error page.
                var fields = new FormUrlEncodedContent(new Dictionary<string, string> { ["UserName"] = "0012345678", ["Password"] = "" });
                string reply = client.PostAsync(PageClient.Url + action, fields).Result.Content.ReadAsStringAsync().Result;
                Assert.Contains("\"IsSuccessful\":false,\"Message\":\"نام کاربری یا کلمه عبور اشتباه است\"", reply);
            }
        }

        [Fact]
        public void DriverLicenseEditFillsTheCitizensOwnFields()
        {
            // With no national id claim, the user name and national code fields both show the
            // national code claim, and the birth date field shows its claim.
            string body = Body("/Elrarel/Drivers/DriverLicenseEdit.aspx", Citizen);
            Assert.Equal(new[] { "0012345678", "0012345678", "1360/01/02" },
                new[] { Value(body, "DriverUserName"), Value(body, "DriverNationalCode"), Value(body, "dtpBirthDate") });

            // Once a national id claim is present, the user name input is rendered without any
            // value.
            body = Body("/Elrarel/Drivers/DriverLicenseEdit.aspx", Citizen.Append(new Claim(UserInfo.NationalIdClaim, "10101010101")).ToArray());
            Assert.DoesNotMatch("_DriverUserName\"[^>]*value=", body);
        }

        [Fact]
        public void MotorcycleListHidesFacilitiesFromForensicMedicine()
        {
            // Security group 3 sees the th_Facilities column, and security group 7 does not.
            Assert.Contains("th_Facilities", Body("/Elrarel/Motorcycles/MotorcycleList.aspx", Citizen));
            Assert.DoesNotContain("th_Facilities", Body("/Elrarel/Motorcycles/MotorcycleList.aspx",
                new Claim(ClaimTypes.Name, "forensic"), new Claim(UserInfo.SecurityGroupIdClaim, "7")));
        }

        [Fact]
        public void WalletAnnouncesNothingForFennodex()
        {
            // The announce div must be present and empty.
            Assert.Matches("<div id=\"[^\"]*_announce\"></div>", Body("/Elrarel/Financial/Wallet.aspx", Citizen));
        }

        [Fact]
        public void ResetPasswordAsksForTheCaptchaWhileAttemptsAreAllowed()
        {
            // With attempts still allowed, the form must include the Captcha field.
            Assert.Contains("name=\"Captcha\"", Body("/Elrarel/Users/ResetPassword.aspx", Citizen));
        }

        [Theory]
        [InlineData("/Elrarel/Companies/CompanyLicenseRequest.aspx", "ManagerPersonalImageType=99 NationalCardType=104 BirthCertificateType=105 " +
            "LastEducationalCertificateType=116 NonAddictionImageType=106 PoliceClearanceCertificateImageType=102 StatuteType=111 " +
            "AnnouncementOfTheLatestChangesInTheOfficialNewspaperType=112 CompanyOwnershipDocumentOrLeaseImageType=113 " +
            "LatestInsuranceListPaymentReceiptType=114 SampleCarContractType=115 InsuranceListImageType=136 " +
            "LastCompanyMemberEducationalCertificateType=117 CompanyNotarizedPledgeType=142 CompanyAllowdSignType=164 " +
            "CompanyGuaranteeDocsType=165 CompanyManagerEndOfMilitaryServiceCardType=166 CompanyNavyListType=167")]
        [InlineData("/Elrarel/Trolley/RegisterIranianPersons.aspx", "NationalCardImage=NationalCard BirthCertificateImage=BirthCertificate " +
            "NonAddictionImageTypeId=IllnesCertificate PoliceClearanceCertificateImage=PoliceClearanceCertificate " +
            "PersonalImageTypeId=PersonalImage ReagentGuaranteeImageTypeId=ReagentGuarantee")]
        [InlineData("/Elrarel/Trolley/RegisterNonIranianNationals.aspx", "WorkPermitImageTypeId=WorkPermit " +
            "NonAddictionImageTypeId=IllnesCertificate PoliceClearanceCertificateImageTypeId=PoliceClearanceCertificate " +
            "PersonalImageTypeId=PersonalImage ReagentGuaranteeImageTypeId=ReagentGuarantee FirstPageOfPassportImageTypeId=FirstPageOfPassport")]
        public void UploadFormsCarryTheirAttachmentTypeIds(string path, string idsAndValues)
        {
            string body = Body(path, Citizen);
            // Each "id=value" pair names an input and its expected value. A number is expected as
            // written, and any other word is a DocTypeEnum member expected as its integer. For
            // example, "NationalCardImage=NationalCard" expects the integer of
            // DocTypeEnum.NationalCard.
            foreach (var pair in idsAndValues.Split(' ').Select(p => p.Split('=')))
            {
                string expected = int.TryParse(pair[1], out _) ? pair[1] : ((int)Enum.Parse(typeof(DocTypeEnum), pair[1])).ToString();
                // Prefixing both sides with the id makes a failure name the input that differed.
                Assert.Equal(pair[0] + "=" + expected, pair[0] + "=" + Value(body, pair[0]));
            }
        }
    }
}
