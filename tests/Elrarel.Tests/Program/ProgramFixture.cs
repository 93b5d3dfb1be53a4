using System;
using System.Diagnostics;
using System.IdentityModel.Tokens.Jwt;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Net.Sockets;
using System.Security.Claims;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Xml.Linq;
using Elrarel.Web.Share.Security;
using Microsoft.IdentityModel.Tokens;

namespace Elrarel.Tests.ProgramStart
{
    /// <summary>
    /// Starts the program by the README's command (./start.sh: nginx + fastcgi-mono-server4 on 127.0.0.1:8080) with the
    /// ESB SMS stand-in on the address of the site's Web.config, waits until it answers, and stops both afterwards.
    /// </summary>
    public sealed class ProgramFixture : IDisposable
    {
        /// <summary>
        /// The probe is an Authorize action, so a 401 from it shows the site is routing requests
        /// and checking bearer tokens; the constructor's loop treats that status as ready.
        /// </summary>
        private const string Probe = "CoreServices/API/CoreHandler/AppParams";
        private readonly StringBuilder output = new StringBuilder();
        /// <summary>
        /// With cookies off, no session cookie carries over between requests, so every request
        /// arrives as a new visitor; the anonymous check in the tests relies on this to see a fresh
        /// Set-Cookie.
        /// </summary>
        private readonly HttpClient client = new HttpClient(new HttpClientHandler { UseCookies = false })
        {
            BaseAddress = new Uri("http://127.0.0.1:8080/"),
            Timeout = TimeSpan.FromMinutes(3)
        };
        /// <summary>
        /// Loaded once in the constructor; AppSetting and Token read every setting from it.
        /// </summary>
        private readonly XDocument webConfig;
        private readonly Process program;

        public ProgramFixture()
        {
            // Climbs from the test output folder toward the root until a folder holding start.sh
            // is found; past the root GetDirectoryName gives null and Path.Combine throws
            // ArgumentNullException.
            string root = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(root, "start.sh")))
                root = Path.GetDirectoryName(root.TrimEnd(Path.DirectorySeparatorChar));
            try
            {
                // A connection that succeeds means the port is taken, and the exception below is
                // not caught because only SocketException is; a refused connection throws
                // SocketException and startup goes on.
                new TcpClient("127.0.0.1", 8080).Close();
                throw new InvalidOperationException("127.0.0.1:8080 is taken: stop the program running there before these tests.");
            }
            catch (SocketException)
            {
            }
            webConfig = XDocument.Load(Path.Combine(root, "034_ElrarelWebUI", "src", "Elrarel.Web.UI", "Web.config"));
            // GetLeftPart(UriPartial.Authority) keeps only the scheme, host and port of the
            // setting, so any path in it is dropped and a single slash is added.
            Sms = Esb165Sms.Program.Start(new Uri(AppSetting("FennodexEsb165SmsUrl")).GetLeftPart(UriPartial.Authority) + "/");
            // The script path is quoted so that a repository path with spaces stays one argument
            // to bash.
            program = new Process { StartInfo = new ProcessStartInfo("bash", "\"" + Path.Combine(root, "start.sh") + "\"")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true
            } };
            // Output and error lines arrive on pool threads, possibly at the same time, so both
            // append to one buffer under a lock; the null Data at end of stream adds an empty
            // line.
            DataReceivedEventHandler keep = (s, e) => { lock (output) output.AppendLine(e.Data); };
            program.OutputDataReceived += keep;
            program.ErrorDataReceived += keep;
            program.Start();
            // Reading both redirected streams keeps the child from blocking on a full pipe; these
            // calls are only valid after Start.
            program.BeginOutputReadLine();
            program.BeginErrorReadLine();
            // Polls once a second for up to six minutes; only a 401 from the probe ends the loop,
            // any other status tries again, and refused connections or timed-out requests are
            // swallowed.
            for (DateTime end = DateTime.Now.AddMinutes(6); ; Thread.Sleep(1000))
            {
                if (program.HasExited || DateTime.Now > end)
                {
                    // A constructor that throws leaves no instance for anyone to dispose, so the
                    // started process and the SMS server are stopped here before the log is
                    // thrown.
                    Dispose();
                    throw new InvalidOperationException("./start.sh did not serve the program:\n" + output);
                }
                try
                {
                    using (var answer = client.GetAsync(Probe).GetAwaiter().GetResult())
                        if (answer.StatusCode == HttpStatusCode.Unauthorized)
                            break;
                }
                catch (Exception ex) when (ex is HttpRequestException || ex is TaskCanceledException)
                {
                }
            }
            // the first page of the fresh program: the login page under the name SessionManager and OwinLogout use
            using (var login = client.GetAsync("Login.aspx").GetAwaiter().GetResult())
                LoginPageFirstOpened = login.StatusCode;
        }

        /// <summary>
        /// Status of the very first Login.aspx request the fresh site served, kept for tests to
        /// check.
        /// </summary>
        public HttpStatusCode LoginPageFirstOpened { get; }

        public Esb165Sms.Program Sms { get; }

        /// <summary>
        /// Matches the first add element with that key anywhere in the document; a missing key
        /// makes First throw InvalidOperationException.
        /// </summary>
        public string AppSetting(string key)
            => webConfig.Descendants("add").First(e => (string)e.Attribute("key") == key).Attribute("value").Value;

        /// <summary>A bearer token as the program's login issues it (claims of 032's CurrentUser, role = security group, 1 unless asked).</summary>
        public string Token(string secret = null, string securityGroupId = "1")
        {
            // Signs with AudienceSecret unless another secret is given, so a foreign secret yields
            // a well-formed token whose signature the site should refuse.
            var key = new SymmetricSecurityKey(Encoding.UTF8.GetBytes(secret ?? AppSetting("AudienceSecret")));
            // The role claim and the security group claim carry the same value, so one argument
            // sets both.
            var claims = new[]
            {
                new Claim(ClaimTypes.Name, "program-test"),
                new Claim(ClaimTypes.Role, securityGroupId),
                new Claim(UserInfo.UserIdClaim, "1"),
                new Claim(UserInfo.SecurityGroupIdClaim, securityGroupId),
                new Claim(UserInfo.PersonalityGroupIdClaim, "1"),
                new Claim(UserInfo.NationalCodeClaim, "0012345678"),
                new Claim(UserInfo.CellPhoneClaim, "09121234567")
            };
            // Valid from a minute in the past for one hour, with issuer and audience taken from
            // Web.config.
            var token = new JwtSecurityToken(AppSetting("ValidIssuer"), AppSetting("ValidAudience"), claims,
                DateTime.UtcNow.AddMinutes(-1), DateTime.UtcNow.AddHours(1), new SigningCredentials(key, SecurityAlgorithms.HmacSha256));
            return new JwtSecurityTokenHandler().WriteToken(token);
        }

        public async Task<HttpResponseMessage> Send(HttpMethod method, string path, string token = null, string json = null)
        {
            // Up to three attempts: a 502, or a body with the aborted-thread text, is retried on
            // attempts one and two, and the third response is returned whatever it is.
            for (int attempt = 1; ; attempt++)
            {
                // A new message for every attempt, since an HttpRequestMessage cannot be sent
                // twice.
                var request = new HttpRequestMessage(method, path);
                if (token != null)
                    request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", token);
                // A POST always gets a body, an empty string when no JSON is given, so it still
                // carries the application/json content type.
                if (json != null || method == HttpMethod.Post)
                    request.Content = new StringContent(json ?? "", Encoding.UTF8, "application/json");
                // SendAsync buffers the whole body by default, so reading it in the check below
                // still leaves the caller able to read it.
                var response = await client.SendAsync(request);
                // a build writing into the site's bin/ restarts the application and drops the requests in flight
                if (attempt < 3 && (response.StatusCode == HttpStatusCode.BadGateway
                                    || (await response.Content.ReadAsStringAsync()).Contains("Thread was being aborted")))
                {
                    // The discarded response is disposed before the retry.
                    response.Dispose();
                    continue;
                }
                return response;
            }
        }

        public void Dispose()
        {
            // SIGTERM (bash's kill: no procps needed): start.sh's trap then stops nginx and fastcgi-mono-server4.
            if (!program.HasExited)
                Process.Start("bash", "-c \"kill -TERM " + program.Id + "\"").WaitForExit();
            // Waits at most thirty seconds and then goes on even if bash has not exited.
            program.WaitForExit(30000);
            Sms.Stop();
            // The shared client is disposed last, after every request has finished.
            client.Dispose();
        }
    }
}
