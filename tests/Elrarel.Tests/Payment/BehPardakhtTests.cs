/*
 * Tests parts of the BehPardakht gateway client that need no network. It covers mapping bank
 * result codes to messages, the self-submitting HTML form that sends the payer to the gateway, and
 * the SOAP 1.1 shape of the pay request and its reply. The request and reply are built and read
 * through WCF's TypedMessageConverter with the generated message contracts, so no channel or
 * endpoint is involved.
 */
using System.Collections.Specialized;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.Xml;
using Elrarel.Payment.WebProviders.BehPardakht;
using Elrarel.Payment.WebProviders.BehPardakhtIPGPayService;
using Xunit;

namespace Elrarel.Tests.Payment
{
    public class BehPardakhtTests
    {
        /// <summary>
        /// The gateway service namespace: the operation element must be in it, while its fields
        /// stay unqualified.
        /// </summary>
        private const string Ns = "http://interfaces.core.sw.bps.com/";

        [Fact]
        public void ErrorMessage_maps_bank_codes_and_unknown_codes()
        {
            // Codes 17 and 43 must map to their specific Persian messages.
            Assert.Equal("کاربر از انجام تراکنش منصرف شده است", BehPardakhtService.ErrorMessage(17));
            Assert.Equal("قبلا درخواست Verify داده شده است", BehPardakhtService.ErrorMessage(43));
            // A code not in the map, such as -1, must give the generic Persian message for an
            // unknown error.
            Assert.Equal("خطای ناشناخته", BehPardakhtService.ErrorMessage(-1));
        }

        [Fact]
        public void PrepareHtmlPOSTForm_posts_the_RefId_to_the_gateway_and_submits_itself()
        {
            // The page must hold a form with id frm-payment posting to the given URL, RefId as a
            // hidden input, and a script that submits the form.
            var html = BehPardakhtService.PrepareHtmlPOSTForm("http://127.0.0.1:9401/pgwchannel/startpay.mellat", new NameValueCollection { { "RefId", "AF82041a2Bf6989c7fF9" } });
            Assert.Contains("<form id='frm-payment' action='http://127.0.0.1:9401/pgwchannel/startpay.mellat' method='post'", html);
            Assert.Contains("<input type='hidden' name='RefId' value='AF82041a2Bf6989c7fF9'>", html);
            Assert.Contains("document.getElementById('frm-payment').submit();", html);
        }

        [Fact]
        public void BpPayRequest_goes_out_as_the_gateway_element_with_unqualified_fields_and_its_reply_is_read()
        {
            // The converter turns the message contract into a Message without a channel, so the
            // XML that would be sent can be inspected.
            var converter = TypedMessageConverter.Create(typeof(bpPayRequest), "");
            var request = new bpPayRequest(new bpPayRequestBody(123, "user", "pass", 42, 10000, "20240101", "101010", "", "http://cb", "0", "989120000000", null, "1", "item", ""));
            var envelope = new System.Text.StringBuilder();
            using (var writer = XmlWriter.Create(envelope))
                converter.ToMessage(request, MessageVersion.Soap11).WriteMessage(writer);
            var xml = new XmlDocument();
            xml.LoadXml(envelope.ToString());
            // The first child of the SOAP 1.1 Body is the operation element.
            var body = (XmlElement)xml.GetElementsByTagName("Body", "http://schemas.xmlsoap.org/soap/envelope/")[0].FirstChild;
            Assert.Equal("bpPayRequest", body.LocalName);
            Assert.Equal(Ns, body.NamespaceURI);
            // orderId carries the value 42 and has an empty namespace, showing that the fields are
            // unqualified.
            Assert.Equal("", body["orderId"].NamespaceURI);
            Assert.Equal("42", body["orderId"].InnerText);
            // encPan is passed as null, so it must have no element at all.
            Assert.Null(body["encPan"]);

            // The reply puts the operation element in the service namespace under prefix ns2 and
            // leaves its return element unqualified. Its text is a result code and a RefId
            // separated by a comma.
            var replyXml = $"<ns2:bpPayRequestResponse xmlns:ns2='{Ns}'><return>0,AF82041a2Bf6989c7fF9</return></ns2:bpPayRequestResponse>";
            var reply = Message.CreateMessage(MessageVersion.Soap11, "", XmlReader.Create(new System.IO.StringReader(replyXml)));
            var response = (bpPayRequestResponse)TypedMessageConverter.Create(typeof(bpPayRequestResponse), "").FromMessage(reply);
            // Splitting return at the comma must give "0" and the RefId.
            Assert.Equal(new[] { "0", "AF82041a2Bf6989c7fF9" }, response.Body.@return.Split(','));
        }
    }
}
