/*
 * Runs RalmeraSymfaService.InquiryAsync against a local HttpListener at the base address
 * configured for its HttpClient. The listener captures the query string of one request and answers
 * with fixed JSON. The test checks that the plate number went out as plateNo and that the answer
 * was read into a RalmeraSymfaModel.
 */
using System.Net;
using System.Text;
using System.Threading.Tasks;
using Elrarel.Customize.Ralmera.Models;
using Elrarel.Customize.Ralmera.Services;
using Xunit;

namespace Elrarel.Tests.Payment
{
    public class RalmeraSymfaTests
    {
        [Fact]
        public async Task Symfa_inquiry_asks_the_city_service_by_plate_and_reads_its_answer()
        {
            using (var listener = new HttpListener())
            {
                // HttpClient.RalmeraSymfa.BaseAddress in App.config
                listener.Prefixes.Add("http://127.0.0.1:18195/symfa/");
                listener.Start();
                string query = null;
                // GetContext blocks until one request arrives, so the handler runs on its own task
                // while the inquiry is awaited.
                var serve = Task.Run(() =>
                {
                    var context = listener.GetContext();
                    query = context.Request.Url.Query;
                    var body = Encoding.UTF8.GetBytes("{\"ValidTest\":\"1\",\"SymfaServiceStatus\":\"Online\"}");
                    context.Response.OutputStream.Write(body, 0, body.Length);
                    context.Response.Close();
                });

                var result = await RalmeraSymfaService.InquiryAsync(12345678901);

                // Waiting up to five seconds for the handler makes sure query was assigned before
                // it is read.
                Assert.True(serve.Wait(5000));
                Assert.Equal("?plateNo=12345678901", query);
                // ReturnValue must hold the parsed model, with both fields taken from the JSON
                // answer.
                var symfa = (RalmeraSymfaModel)result.ReturnValue;
                Assert.Equal("1", symfa.ValidTest);
                Assert.Equal("Online", symfa.SymfaServiceStatus);
            }
        }
    }
}
