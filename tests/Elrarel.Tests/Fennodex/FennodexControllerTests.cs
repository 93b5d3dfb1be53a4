/*
 * Calls the Fennodex user, SMS and vehicle controllers and FennodexWalletService directly,
 * asserting on the ServiceResult messages and return values they give back. The FennodexStandIns
 * class fixture is shared by every test and exposes an API outbox, an SMS outbox and a Register
 * helper that returns an applicant id and its confirmation code. Each test registers its own user
 * names, mobiles and plates, so tests sharing that fixture state do not collide. Membership of the
 * "Esb165Sms" collection makes xUnit run these tests one after another with the other classes in
 * that collection, never in parallel with them.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Elrarel.Customize.Fennodex.Controllers;
using Elrarel.Customize.Fennodex.Services;
using Elrarel.Models.SMS;
using Elrarel.ValsaVanAPIProxy.Models;
using Elrarel.Web.Share;
using Xunit;

namespace Elrarel.Tests.Fennodex
{
    /// <summary>The jobs of FennodexUser, FennodexSms and FennodexVehicle, against the stand-ins; no database runs here.</summary>
    [Collection("Esb165Sms")]
    public class FennodexControllerTests : IClassFixture<FennodexStandIns>
    {
        /// <summary>
        /// Matched with StartsWith, since the actual message may carry more text after this prefix.
        /// </summary>
        private const string ShahkarFailed = "در روند اعتبار سنجی شماره موبایل و کد ملی خطایی پیش آمده";
        private readonly FennodexStandIns standIns;

        public FennodexControllerTests(FennodexStandIns standIns)
        {
            this.standIns = standIns;
        }

        [Fact]
        public async Task IndividualRegisterIsRefusedWhenShahkarCannotMatchTheMobile()
        {
            // The fixture does not match this national code with this mobile. The outbox check
            // proves the refusal comes before any message is sent to the number.
            var result = await new FennodexUserController().IndividualRegister(new PersonIndividualPostModel { NationalCode = "0012345679", MobileNumber = "09120000001", UserName = "reg1", Password = "x", PersianBirthDate = "1360/01/01" });
            Assert.False(result.IsSuccessful);
            Assert.StartsWith(ShahkarFailed, result.Message);
            Assert.DoesNotContain(standIns.Api.Outbox, p => p.Key == "09120000001");
        }

        [Fact]
        public async Task EnterpriseRegisterIsRefusedWhenShahkarCannotMatchTheManagerMobile()
        {
            // Same check for a company, where the mobile that gets validated is the manager's
            // CellPhone.
            var result = await new FennodexUserController().EnterpriseRegister(new PersonEnterpriseModel { NationalId = "10101234567", ManagerNCode = "0012345679", CellPhone = "09120000002", Username = "reg2", Password = "x" });
            Assert.False(result.IsSuccessful);
            Assert.StartsWith(ShahkarFailed, result.Message);
            Assert.DoesNotContain(standIns.Api.Outbox, p => p.Key == "09120000002");
        }

        [Fact]
        public async Task ConfirmSMSCodeAcceptsOnlyTheCodeSent()
        {
            // The order matters: the wrong code "0" and the unknown id "999" are tried while the
            // applicant is still unconfirmed, and only then does the right code succeed. Messages
            // take the form "code : text".
            var (id, code) = standIns.Register("confirm1", "09121000001", "0023456787");
            var controller = new FennodexUserController();
            Assert.Equal("651 : کد تایید معتبر نیست", (await controller.ConfirmSMSCode(new ConfirmRegistrationSMSModel { applicantId = id, code = "0" })).Message);
            Assert.Equal("627 : کاربر یافت نشد", (await controller.ConfirmSMSCode(new ConfirmRegistrationSMSModel { applicantId = "999", code = code })).Message);
            Assert.True((await controller.ConfirmSMSCode(new ConfirmRegistrationSMSModel { applicantId = id, code = code })).IsSuccessful);
        }

        [Fact]
        public async Task ResendSMSCodeAnswersTheApiRefusals()
        {
            var (id, code) = standIns.Register("resend1", "09121000002", "0034567895");
            var controller = new FennodexUserController();
            // A resend right after registration falls inside the sending interval (649), and an
            // unknown id gives 648. Only after confirmation does the API answer 652.
            Assert.Equal("649 : بازه ارسال پیامک منقضی نشده است", (await controller.ResendSMSCode(new ResendRegistrationSMSModel { applicantId = id })).Message);
            Assert.Equal("648 : شناسه کاربری معتبر نیست", (await controller.ResendSMSCode(new ResendRegistrationSMSModel { applicantId = "999" })).Message);
            await controller.ConfirmSMSCode(new ConfirmRegistrationSMSModel { applicantId = id, code = code });
            Assert.Equal("652 : کاربر از قبل تایید شده است", (await controller.ResendSMSCode(new ResendRegistrationSMSModel { applicantId = id })).Message);
        }

        [Fact]
        public async Task UserInfoByMobileNumberFindsTheUserOfTheNumber()
        {
            standIns.Register("mobile1", "09121000003", "0045678911");
            var controller = new FennodexUserController();
            // The number is passed without its leading zero and still finds the user registered as
            // "09121000003". A number that matches no user gives an unsuccessful result with
            // UnhandledError set.
            var found = await controller.UserInfoByMobileNumber("9121000003");
            Assert.Equal("mobile1", ((ApiPersonViewModel)found.ReturnValue).username);
            var missing = await controller.UserInfoByMobileNumber("9121999999");
            Assert.False(missing.IsSuccessful);
            Assert.True(missing.UnhandledError);
        }

        [Fact]
        public async Task UserInfoFindsTheUserByUserName()
        {
            standIns.Register("info1", "09121000004", "0056789122");
            // The lookup goes by user name, and the national code returned is the one given to
            // Register.
            var found = await new FennodexUserController().UserInfo("info1");
            Assert.Equal("0056789122", ((UserInfoModel)found.ReturnValue).nationalCode);
            Assert.False((await new FennodexUserController().UserInfo("nobody")).IsSuccessful);
        }

        [Fact]
        public async Task RegisterLocalUserViaLdapStopsAtTheDatabaseAfterTheInquiry()
        {
            standIns.Register("local1", "09121000005", "0067891233");
            // The user exists, so the inquiry passes. The result is still the generic
            // MESSAGE_UN_SUCCESS, which the test name attributes to the database step that
            // follows.
            var result = await new FennodexUserController().RegisterLocalUserViaLdap("local1");
            Assert.False(result.IsSuccessful);
            Assert.Equal(Const.MESSAGE_UN_SUCCESS, result.Message);
        }

        [Fact]
        public async Task ValidateUserPassDoesNotAuthenticateWithoutTheDirectory()
        {
            var result = await new FennodexUserController().ValidateUserPass(new Elrarel.Models.Users.UserPassModel { username = "someone", password = "secret" }, false);
            // Its HttpUtility swaps Mono's settings for the web ones (see Share.HttpContextCollection).
            Share.HttpContextCollection.RestoreAppConfig();
            Assert.False(result.IsSuccessful);
        }

        [Fact]
        public async Task UserLdapDisplayNameNeedsTheDirectory()
        {
            // With no directory reachable, any exception type is accepted.
            await Assert.ThrowsAnyAsync<Exception>(() => new FennodexUserController().UserLdapDisplayName("someone"));
        }

        [Fact]
        public async Task ValsaVanDatabaseJobsStopAtItsConnection()
        {
            var user = new FennodexUserController();
            // Each delegate must throw on its own, with a message that names ValsaVanEntities,
            // which shows the failure happened at that context rather than earlier.
            foreach (Func<Task> job in new Func<Task>[] { () => user.PersonIndivisualInfo("u"), () => user.PersonEnterpriseInfo("u"), () => user.CellPhoneByNationalCode("0012345679"), () => user.QUser("u"), () => new FennodexVehicleController().SymfaStatus("VIN", "111111111") })
                Assert.Contains("ValsaVanEntities", (await Assert.ThrowsAnyAsync<Exception>(job)).Message);
        }

        [Fact]
        public async Task SendSmsSendsThroughTheEsbGateway()
        {
            // MobileNumber is numeric, so 9122000001 reaches the gateway as "09122000001". The
            // number 123 instead produces the send-error message.
            var result = await new FennodexSmsController().SendSms(new SendSmsModel { MobileNumber = 9122000001, MessageBody = "سلام" });
            Assert.True(result.IsSuccessful);
            Assert.Contains(standIns.Sms.Outbox, p => p.Item1 == "09122000001" && p.Item2 == "سلام");
            Assert.Equal("خطا در ارسال پیامک", (await new FennodexSmsController().SendSms(new SendSmsModel { MobileNumber = 123, MessageBody = "x" })).Message);
        }

        [Fact]
        public async Task VehicleSmsSendsTheTestMessage()
        {
            // SMS() takes no input and sends "test" to 09120000000.
            Assert.True((await new FennodexVehicleController().SMS()).IsSuccessful);
            Assert.Contains(standIns.Sms.Outbox, p => p.Item1 == "09120000000" && p.Item2 == "test");
        }

        [Fact]
        public async Task AddVehicleAnswersTheApiCodes()
        {
            standIns.Register("car1", "09121000006", "0078912342");
            standIns.Register("car2", "09121000007", "0089123451");
            var controller = new FennodexVehicleController();
            // Plate 451234567 first goes to car1. car2 is refused it with code 663 even with a
            // different VIN. The 662 and 627 cases use a fresh plate so that the plate conflict
            // cannot be the reason for the refusal.
            Assert.True((await controller.AddVehicle("NAAM01CA9KK123456", "451234567", "car1")).IsSuccessful);
            Assert.Equal("663 : این پلاک توسط فرد دیگری ثبت شده است", (await controller.AddVehicle("NAAM01CA9KK654321", "451234567", "car2")).Message);
            Assert.Equal("662 : vin نامعتبر است", (await controller.AddVehicle("123", "451234568", "car2")).Message);
            Assert.Equal("627 : نام کاربری صحیح نیست", (await controller.AddVehicle("NAAM01CA9KK654321", "451234568", "nobody")).Message);
        }

        [Fact]
        public async Task CatrollTellsWhetherTheVehicleHasAClearance()
        {
            standIns.Register("toll1", "09121000008", "0012345679");
            var controller = new FennodexVehicleController();
            await controller.AddVehicle("NAAM01CA9KK111111", "461234567", "toll1");
            // The expected text contains a double space and must be kept exactly as written. An
            // unknown VIN gets the other message, with 400 as its return value.
            Assert.Equal("دارای مفاصا حساب می  باشد", (await controller.Catroll("NAAM01CA9KK111111")).Message);
            var none = await controller.Catroll("NAAM01CA9KK000000");
            Assert.Equal("فاقد مفاصاحساب می باشد", none.Message);
            Assert.Equal(400, none.ReturnValue);
        }

        [Fact]
        public async Task WalletBalanceIsTheAmountOfTheUser()
        {
            standIns.Register("wallet1", "09121000009", "0091234565");
            var balance = await FennodexWalletService.BalanceAsync("wallet1");
            Assert.Equal(Const.MESSAGE_SUCCESS, balance.Message);
            // A newly registered user's balance comes back as the string "0", not as a number.
            Assert.Equal("0", balance.ReturnValue);
            Assert.Equal("نام کاربری یافت نشد", (await FennodexWalletService.BalanceAsync("nobody")).Message);
        }

        [Fact]
        public async Task DebtInquiryReturnsTheDebtOfThePlate()
        {
            var result = await new FennodexVehicleController().DebtInquiry("471234567");
            Assert.Contains("\"totalDebt\":0", (string)result.ReturnValue);
            // A two-digit plate gives code 400 with nothing after "400 : ".
            Assert.Equal("400 : ", (await new FennodexVehicleController().DebtInquiry("12")).Message);
        }
    }
}
