using System;
using System.Linq;
using System.Net.Http;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Elrarel.Tests.Fennodex
{
    /// <summary>
    /// Runs the ValsaVan API and ESB SMS stand-ins in the test process, on the addresses App.config gives
    /// (ValsaVanServer, FennodexEsb165SmsUrl), and stops them afterwards.
    /// </summary>
    public sealed class FennodexStandIns : IDisposable
    {
        /// <summary>
        /// Must be the address App.config gives as ValsaVanServer. Register posts to it directly.
        /// </summary>
        public const string ApiPrefix = "http://127.0.0.1:18190/";
        public readonly ValsaVanApi.Program Api;
        public readonly Esb165Sms.Program Sms;

        public FennodexStandIns()
        {
            Api = ValsaVanApi.Program.Start(ApiPrefix);
            // Must be the address App.config gives as FennodexEsb165SmsUrl.
            Sms = Esb165Sms.Program.Start("http://127.0.0.1:18191/");
            Share.HttpContextCollection.RestoreAppConfig();
        }

        /// <summary>Registers a person at My Tehran (the stand-in); returns the applicant id and the SMS code sent.</summary>
        public (string Id, string Code) Register(string userName, string mobile, string nationalCode)
        {
            var body = JsonConvert.SerializeObject(new { NationalCode = nationalCode, PersianBirthDate = "1360/01/01", UserName = userName, Password = "p@ss", MobileNumber = mobile });
            using (var client = new HttpClient())
            {
                var response = client.PostAsync(ApiPrefix + "api/v1/Account/individual-register", new StringContent(body, Encoding.UTF8, "application/json")).Result;
                var id = (string)JObject.Parse(response.Content.ReadAsStringAsync().Result)["applicantId"];
                // The last Outbox entry for the mobile, so a mobile registered twice yields its
                // newest code. The POST has already returned, so the entry is there.
                return (id, Api.Outbox.Last(p => p.Key == mobile).Value);
            }
        }

        public void Dispose()
        {
            // Runs once, after every test of the class that uses this fixture.
            Api.Stop();
            Sms.Stop();
        }
    }
}
