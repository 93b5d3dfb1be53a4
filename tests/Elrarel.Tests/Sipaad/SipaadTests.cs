/*
 * Tests SipaadVoucherController and its service call against an HttpListener standing in for the
 * remote service. Each test starts Answer before making the call, so exactly one request is taken
 * on a background thread, its path and body are kept, and the given JSON is returned. After
 * awaiting that task the test checks both the controller's result and what was sent. A third test
 * checks GetSHA512Hash against a hash rebuilt in the test.
 */
using System;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using Elrarel.Sipaad.Controllers;
using Elrarel.Sipaad.Model;
using Elrarel.Sipaad.Services;
using Elrarel.Sipaad.SipaadWebServices;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Elrarel.Tests.Sipaad
{
    /// <summary>SIPAAD is answered by a listener on App.config's Sipaad_EndPoint (127.0.0.1:18092).</summary>
    public class SipaadTests : IDisposable
    {
        /// <summary>
        /// Started in the constructor and closed in Dispose, so each test instance holds the port
        /// only for its own run. The prefix has to match the endpoint the service reads from
        /// configuration.
        /// </summary>
        private readonly HttpListener sipaad = new HttpListener();
        private string path, body;

        public SipaadTests()
        {
            sipaad.Prefixes.Add("http://127.0.0.1:18092/Sipaad/");
            sipaad.Start();
        }

        public void Dispose() => sipaad.Close();

        /// <summary>
        /// Blocks in GetContext for a single request. path and body are written on the worker
        /// thread and read only after the test awaits the returned task, which orders the reads
        /// after the writes.
        /// </summary>
        private Task Answer(string json) => Task.Run(() =>
        {
            var c = sipaad.GetContext();
            path = c.Request.Url.AbsolutePath;
            body = new StreamReader(c.Request.InputStream).ReadToEnd();
            var b = Encoding.UTF8.GetBytes(json);
            c.Response.ContentType = "application/json";
            c.Response.OutputStream.Write(b, 0, b.Length);
            c.Response.Close();
        });

        [Fact]
        public async Task InsertVoucher_PostsTheBolSignedAndReturnsTheTraceCode()
        {
            // The answer is a bare JSON string, which the controller is expected to return as
            // ReturnValue.
            var answered = Answer("\"TR-77\"");
            var bol = JsonConvert.DeserializeObject<BOLCnt>("{\"SenderName\":\"Ali\",\"Freightage\":1200}");
            var result = await new SipaadVoucherController().InsertVoucher(new WS01_InsertBOL_Model { bol = bol, InsertTime = 5 });
            await answered;

            Assert.True(result.IsSuccessful, result.Message);
            Assert.Equal("TR-77", result.ReturnValue);
            Assert.Equal("/Sipaad/WS01_InsertBOL", path);
            var sent = JObject.Parse(body);
            Assert.Equal("Ali", (string)sent["bol"]["SenderName"]);
            Assert.Equal(1200, (int)sent["bol"]["Freightage"]);
            // The request body must carry the CompanyCode constant and a non-empty HashedValue
            // alongside the bol.
            Assert.Equal(SipaadServiceCall<WS01_InsertBOL_Model>.CompanyCode, (string)sent["CompanyCode"]);
            Assert.False(string.IsNullOrEmpty((string)sent["HashedValue"]));
        }

        [Fact]
        public async Task GetInquery_AnswerWithErrCode_IsUnsuccessfulWithSipaadError()
        {
            // An answer holding ErrCode makes the result unsuccessful, with the parsed
            // ExceptionCnt as ReturnValue.
            var answered = Answer("{\"ErrCode\":14,\"ErrDesc\":\"invalid date\"}");
            // GetInquery is synchronous, so the call finishes before the answer task is awaited.
            var result = (Elrarel.Share.ServiceResult)new SipaadVoucherController().GetInquery("14030101", "14030102", 0);
            await answered;

            Assert.Equal("/Sipaad/WS10_GetBOL", path);
            Assert.Equal("14030101", (string)JObject.Parse(body)["FromDate"]);
            Assert.False(result.IsSuccessful);
            Assert.Equal(14, ((ExceptionCnt)result.ReturnValue).ErrCode);
        }

        [Fact]
        public void GetSHA512Hash_HashesCompanyCodePasswordHashAndSalt()
        {
            // The salt is chosen inside the method and returned, so the expected hash is rebuilt
            // with it. The password is hashed with SHA512 over its UTF-16 bytes and
            // base64-encoded; then company code plus that text plus the salt's decimal digits is
            // hashed and encoded the same way.
            SipaadServiceCall<BaseSipaad>.GetSHA512Hash("C1", "pw", out int salt, out string hashed);

            using (var sha = SHA512.Create())
            {
                var pw = Convert.ToBase64String(sha.ComputeHash(Encoding.Unicode.GetBytes("pw")));
                var expected = Convert.ToBase64String(sha.ComputeHash(Encoding.Unicode.GetBytes("C1" + pw + salt)));
                Assert.True(salt >= 0);
                Assert.Equal(expected, hashed);
            }
        }
    }
}
