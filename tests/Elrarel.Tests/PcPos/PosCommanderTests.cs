/*
 * Drives the PosCommander web service through the shared class fixture, whose Call method returns
 * the result as an XElement. Purchase and LastTransaction are checked against a device that is up,
 * and Purchase is also checked with the device stopped. Field reads nested elements from those
 * results. All tests share one fixture, so each opens the socket with InitSocket before it
 * transacts. The device-down test restarts the device in a finally block so the tests after it
 * still find the device running.
 */
using System.Xml.Linq;
using Xunit;

namespace Elrarel.Tests.PcPos
{
    /// <summary>
    /// The PosCommander web service served by nginx + fastcgi-mono-server4, driving the PC-POS stand-in device.
    /// </summary>
    public class PosCommanderTests : IClassFixture<PosCommanderFixture>
    {
        /// <summary>
        /// Result elements are qualified by the fixture's namespace, so Field and the Null check
        /// below both prefix their names with it.
        /// </summary>
        private static readonly XNamespace Ns = PosCommanderFixture.Ns;
        private readonly PosCommanderFixture service;

        public PosCommanderTests(PosCommanderFixture service)
        {
            this.service = service;
        }

        [Fact]
        public void PurchaseReturnsTheTerminalsTransactionForItsAmount()
        {
            // The socket is opened before Purchase, and its answer is compared as the text of the
            // result element.
            Assert.Equal("true", service.Call("InitSocket", "host", "127.0.0.1", "timeOut", 5).Value);

            // The arguments alternate between a parameter name and its value.
            XElement result = service.Call("Purchase", "additionalData", "order 7", "amount", "120000", "print", false,
                "carId", "6037991234567890", "carOwner", "Ali", "subject", "fine");

            Assert.Equal("true", Field(result, "Success"));
            Assert.Equal("order 7", Field(result, "AdditionalData"));
            Assert.Equal("00", Field(result, "TransactionInfo", "ResponseCode"));
            Assert.Equal("120000", Field(result, "TransactionInfo", "Amount"));
            // The PAN comes back masked: the first six and last four digits of 6037991234567890
            // are kept, and the middle six become asterisks.
            Assert.Equal("603799******7890", Field(result, "TransactionInfo", "PAN"));
            Assert.Matches("^[0-9]{6}$", Field(result, "TransactionInfo", "Stan"));
            // The RRN ends with the six-digit Stan of the same transaction.
            Assert.EndsWith(Field(result, "TransactionInfo", "Stan"), Field(result, "TransactionInfo", "RRN"));
            Assert.Equal("16028001", Field(result, "PosInformation", "TerminalId"));
        }

        [Fact]
        public void LastTransactionAndPosInfoComeBackParsed()
        {
            service.Call("InitSocket", "host", "127.0.0.1", "timeOut", 5);
            // Empty strings fill the text fields that this test does not check.
            XElement purchase = service.Call("Purchase", "additionalData", "", "amount", "45000", "print", false,
                "carId", "", "carOwner", "", "subject", "");

            XElement last = service.Call("LastTransaction");
            Assert.Equal("true", Field(last, "Success"));
            Assert.Equal("45000", Field(last, "TransactionInfo", "Amount"));
            // A matching RRN shows that LastTransaction reports the purchase just made.
            Assert.Equal(Field(purchase, "TransactionInfo", "RRN"), Field(last, "TransactionInfo", "RRN"));

            XElement info = service.Call("GetPosInfo");
            Assert.Equal("true", Field(info, "Success"));
            // GetPosInfo's result carries PosInformation but has no TransactionInfo element.
            Assert.Null(info.Element(Ns + "TransactionInfo"));
            Assert.Equal("100000000016028", Field(info, "PosInformation", "MerchantId"));
            Assert.Equal("Elrarel stand-in terminal", Field(info, "PosInformation", "MerchantName"));
            Assert.Equal("STANDIN-16028", Field(info, "PosInformation", "SerialNumber"));
        }

        [Fact]
        public void DeviceDownGivesConnectionError()
        {
            // The device is stopped for this test only, and the finally block starts it again for
            // the other tests sharing the fixture.
            service.StopDevice();
            try
            {
                Assert.Equal("false", service.Call("InitSocket", "host", "127.0.0.1", "timeOut", 5).Value);
                XElement result = service.Call("Purchase", "additionalData", "", "amount", "1000", "print", false,
                    "carId", "", "carOwner", "", "subject", "");
                Assert.Equal("false", Field(result, "Success"));
                // When the device does not answer, Purchase fails with ErrorCode 201.
                Assert.Equal("201", Field(result, "ErrorCode"));
            }
            finally
            {
                service.StartDevice();
            }
        }

        /// <summary>
        /// Each name steps one child element down. For example, ("TransactionInfo", "Amount") reads
        /// result/TransactionInfo/Amount. A missing element makes the next step dereference null,
        /// so a wrong path throws instead of reading an empty value.
        /// </summary>
        private static string Field(XElement result, params string[] path)
        {
            foreach (string name in path)
                result = result.Element(Ns + name);
            return result.Value;
        }
    }
}
