/*
 * Exposes web methods that build XML command strings for a card terminal, send them over a
 * channel, and turn the terminal's XML reply into a Response object. Each command method formats
 * its request with escaped values and a pseudo-random response id, then calls
 * SendCommandAndGetResponse. That method opens the channel, sends, reads one reply, closes, and
 * maps each failure stage to an error code. ParseResponse extracts reply fields by fixed XPath
 * paths through GetNodeInfo. The channel is chosen by InitSerial, InitSocket or Init; InitSocket
 * also stores host and timeout in static properties, which a later call with no channel set uses
 * to build a socket channel.
 */
using System;
using System.Web;
using System.Web.Services;
using System.Security;
using System.Net.Sockets;
using System.IO.Ports;
using System.Xml;

namespace WebServiceWelranixPcPos
{
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    public class PosCommander : System.Web.Services.WebService
    {
        /// <summary>
        /// XPath paths into the terminal's reply, relative to the document node; GetNodeInfo
        /// returns the text of the first match of each.
        /// </summary>
        private const string NODE_ADDITIONAL = "cpml/data";
        private const string NODE_SUCCESS = "cpml/response/status/success";
        private const string NODE_ERRORCODE = "cpml/response/status/errorcode";
        private const string NODE_WARNINGCODE = "cpml/response/status/warningcode";
        private const string NODE_RESPONSECODE = "cpml/response/transdetails/rescode";
        private const string NODE_SVC = "cpml/response/transdetails/svc";
        private const string NODE_PAN = "cpml/response/transdetails/pan";
        private const string NODE_AMOUNT = "cpml/response/transdetails/amount";
        private const string NODE_DATETIME = "cpml/response/transdetails/datetime";
        private const string NODE_STAN = "cpml/response/transdetails/stan";
        private const string NODE_RRN = "cpml/response/transdetails/rrn";
        private const string NODE_ENTRYTYPE = "cpml/response/transdetails/entrytype";
        private const string NODE_TERMINALID = "cpml/response/posinfo/terminalid";
        private const string NODE_MERCHANTID = "cpml/response/posinfo/merchant/id";
        private const string NODE_MERCHANTNAME = "cpml/response/posinfo/merchant/name";
        private const string NODE_SERIALNO = "cpml/response/posinfo/serialnumber";
        /// <summary>
        /// این ردیف هم مختص ویندوزه
        /// </summary>
        public IChannel channel { get; set; }
        private static PosCommander _instance;
        private static object objectLock = new Object();
        public static PosCommander Instance
        {
            get
            {
                lock (objectLock)
                {
                    if (_instance == null)
                    {
                        _instance = new PosCommander();
                        return _instance;
                    }
                    else
                    {
                        _instance = new PosCommander();
                        return _instance;
                    }
                }
            }
        }

        /// <summary>
        /// Runs one full exchange: open, send, read, parse, close. It never returns null: each
        /// failing stage yields a Response with Success false and one error code (ConnectionError,
        /// SendDataError, ResponseIsNull or ResponseCanNotBeParsed).
        /// </summary>
        private Response SendCommandAndGetResponse(string command)
        {
            Response result = null;
            // A PosCommander whose channel was never set falls back to a socket channel, using the
            // static Host and TimeOut last stored by InitSocket.
            if (channel == null)
            {
                channel = new SocketChannel();
                channel.Init(new string[] { Host, TimeOut.ToString() });
            }
            // Open turns any exception from connecting into false, so an unreachable host ends up
            // as ConnectionError instead of an exception.
            if (Open())
            {
                if (channel.SendCommand(command) == 0)
                {
                    string receivedCommand = channel.GetResponse();
                    // SocketChannel.GetResponse returns an empty string when the receive times out
                    // or fails, so those cases land here as ResponseIsNull.
                    if (!string.IsNullOrEmpty(receivedCommand))
                    {
                        result = ParseResponse(receivedCommand);
                        // ParseResponse returns null when the reply is malformed XML or a code
                        // node holds a non-numeric value.
                        if (result == null)
                        {
                            result = new Response();
                            result.Success = false;
                            result.ErrorCode = (int)Enums.ErrorCodesEnum.ResponseCanNotBeParsed;
                        }
                    }
                    else
                    {
                        result = new Response();
                        result.Success = false;
                        result.ErrorCode = (int)Enums.ErrorCodesEnum.ResponseIsNull;
                    }
                }
                else
                {
                    result = new Response();
                    result.Success = false;
                    result.ErrorCode = (int)Enums.ErrorCodesEnum.SendDataError;
                }
                // Close is reached only after a successful Open, whatever the send and receive
                // outcome.
                Close();
            }
            else
            {
                result = new Response();
                result.Success = false;
                result.ErrorCode = (int)Enums.ErrorCodesEnum.ConnectionError;
            }
            return result;
        }

        /// <summary>
        /// استخراج یک قسمت از 
        /// </summary>
        /// <param name="ResponseXML"></param>
        /// <param name="node"></param>
        /// <returns></returns>
        private string GetNodeInfo(string ResponseXML, string node)
        {
            // Parses the whole reply again on every call and returns the inner text of the first
            // node matching the path. When nothing matches, indexing the empty node list yields
            // null, the resulting exception is swallowed, and "" is returned. Only an XmlException
            // is rethrown, so malformed replies reach the catch in ParseResponse.
            try
            {
                XmlDocument xDoc = new XmlDocument();
                // With no resolver, external DTDs or entities referenced by the reply are not
                // fetched while loading.
                xDoc.XmlResolver = null;
                xDoc.LoadXml(ResponseXML);
                if (xDoc.SelectNodes(node)[0].InnerText != null)
                    return xDoc.SelectNodes(node)[0].InnerText; 
                else
                    return "";
            }
            catch (Exception ex)
            {
                if (ex is XmlException)
                    throw ex;
            }
            return "";
        }
        private Response ParseResponse(string ResponseXML)
        {
            Response resp = null;
            try
            {
                resp = new Response();
                if (!string.IsNullOrEmpty(GetNodeInfo(ResponseXML, NODE_ADDITIONAL)))
                    resp.AdditionalData = GetNodeInfo(ResponseXML, NODE_ADDITIONAL);
                // The comparison is exact and case-sensitive: "yes" means success, while "Yes",
                // "no" or a missing node all mean failure.
                bool success = GetNodeInfo(ResponseXML, NODE_SUCCESS) == "yes" ? true : false;
                resp.Success = success;
                if (!resp.Success)
                {
                    // int.Parse throws on a non-numeric code; the catch below then discards the
                    // whole response and returns null.
                    if (!string.IsNullOrEmpty(GetNodeInfo(ResponseXML, NODE_ERRORCODE)))
                        resp.ErrorCode = int.Parse(GetNodeInfo(ResponseXML, NODE_ERRORCODE));
                    else
                        resp.ErrorCode = (int)Enums.ErrorCodesEnum.RecievedDataIsNotSucceedButErrorCodeNotProvidedToo;
                }
                if (!string.IsNullOrEmpty(GetNodeInfo(ResponseXML, NODE_WARNINGCODE)))
                    resp.WarningCode = int.Parse(GetNodeInfo(ResponseXML, NODE_WARNINGCODE));
                // PosInformation is always created, even when the reply has no posinfo section, so
                // its fields may stay unset.
                resp.PosInformation = new PosInfo();
                if (!string.IsNullOrEmpty(GetNodeInfo(ResponseXML, NODE_TERMINALID)))
                    resp.PosInformation.TerminalId = GetNodeInfo(ResponseXML, NODE_TERMINALID);
                if (!string.IsNullOrEmpty(GetNodeInfo(ResponseXML, NODE_MERCHANTNAME)))
                    resp.PosInformation.MerchantName = GetNodeInfo(ResponseXML, NODE_MERCHANTNAME);
                if (!string.IsNullOrEmpty(GetNodeInfo(ResponseXML, NODE_SERIALNO)))
                    resp.PosInformation.SerialNumber = GetNodeInfo(ResponseXML, NODE_SERIALNO);
                if (!string.IsNullOrEmpty(GetNodeInfo(ResponseXML, NODE_MERCHANTID)))
                    resp.PosInformation.MerchantId = GetNodeInfo(ResponseXML, NODE_MERCHANTID);
                // A reply that carries a rescode is treated as a completed transaction: Success is
                // set true regardless of the status node, and the transdetails fields are copied.
                if (!string.IsNullOrEmpty(GetNodeInfo(ResponseXML, NODE_RESPONSECODE)))
                {
                    resp.Success = true;
                    resp.TransactionInfo = new Transaction();
                    if (!string.IsNullOrEmpty(GetNodeInfo(ResponseXML, NODE_RESPONSECODE)))
                        resp.TransactionInfo.ResponseCode = GetNodeInfo(ResponseXML, NODE_RESPONSECODE);
                    if (!string.IsNullOrEmpty(GetNodeInfo(ResponseXML, NODE_SVC)))
                        resp.TransactionInfo.SVC = GetNodeInfo(ResponseXML, NODE_SVC);
                    if (!string.IsNullOrEmpty(GetNodeInfo(ResponseXML, NODE_PAN)))
                        resp.TransactionInfo.PAN = GetNodeInfo(ResponseXML, NODE_PAN);
                    if (!string.IsNullOrEmpty(GetNodeInfo(ResponseXML, NODE_AMOUNT)))
                        resp.TransactionInfo.Amount = GetNodeInfo(ResponseXML, NODE_AMOUNT);
                    if (!string.IsNullOrEmpty(GetNodeInfo(ResponseXML, NODE_DATETIME)))
                        resp.TransactionInfo.DateTime = GetNodeInfo(ResponseXML, NODE_DATETIME);
                    if (!string.IsNullOrEmpty(GetNodeInfo(ResponseXML, NODE_STAN)))
                        resp.TransactionInfo.Stan = GetNodeInfo(ResponseXML, NODE_STAN);
                    if (!string.IsNullOrEmpty(GetNodeInfo(ResponseXML, NODE_RRN)))
                        resp.TransactionInfo.RRN = GetNodeInfo(ResponseXML, NODE_RRN);
                    if (!string.IsNullOrEmpty(GetNodeInfo(ResponseXML, NODE_ENTRYTYPE)))
                        resp.TransactionInfo.EntryType = GetNodeInfo(ResponseXML, NODE_ENTRYTYPE);

                }
            }
            catch (Exception ex)
            {
                // Any failure while reading fields returns null instead of a partly filled
                // Response; the caller turns that into ResponseCanNotBeParsed.
                resp = null;
            }
            return resp;
        }
        /// <summary>
        /// Returns true when the channel is already open or opens without throwing.
        /// </summary>
        private bool Open()
        {
            try
            {
                if (!channel.IsOpen)
                    channel.Open();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
        /// <summary>
        /// The result is not used by the callers in this class; failures while closing are absorbed
        /// here.
        /// </summary>
        private bool Close()
        {
            try
            {
                if (channel.IsOpen)
                    channel.Close();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Replaces the channel with a serial one and probes it by opening and closing. The channel
        /// stays set on this instance for later calls, but Host and TimeOut are left untouched.
        /// </summary>
        [WebMethod]
        public bool InitSerial(string portName, string baudRate, int timeOut)
        {
            channel = new SerialPortChannel();
            channel.Init(new string[] { portName, baudRate, timeOut.ToString() });
            bool result = Open();
            Close();
            return result;
        }

        private int BaudRate = 38400;
        private static string Host { get; set; }
        public static int TimeOut { get; set; }
        /// <summary>
        /// timeOut is in seconds; SocketChannel multiplies it by 1000 for the receive timeout. Host
        /// and TimeOut are static, so the values are shared by every PosCommander instance.
        /// </summary>
        [WebMethod]
        public bool InitSocket(string host, int timeOut)
        {
            TimeOut = timeOut;
            Host = host;
            channel = new SocketChannel();
            channel.Init(new string[] { host, timeOut.ToString() });
            bool result = Open();
            Close();
            return result;
        }

        /// <summary>
        /// Chooses the channel from the appSettings of the config file next to this assembly, then
        /// probes it by opening and closing.
        /// </summary>
        public bool Init()
        {
            System.Configuration.Configuration exeConfiguration = System.Configuration.ConfigurationManager.OpenExeConfiguration(this.GetType().Assembly.Location);
            // The value is uppercased before comparing, so "SerialPort" and "serialport" both
            // select serial, and any other value selects a socket. A missing key makes
            // Settings[key] null, and the resulting exception is not caught here.
            if (exeConfiguration.AppSettings.Settings["ChannelType"].Value.ToUpper() == "SERIALPORT")
            {
                channel = new SerialPortChannel();
                channel.Init(new string[] { exeConfiguration.AppSettings.Settings["SerialPort_Com"].Value
                    , exeConfiguration.AppSettings.Settings["SerialPort_BaudRate"].Value
                    , exeConfiguration.AppSettings.Settings["SerialPort_Timeout"].Value});
            }
            else
            {
                channel = new SocketChannel();
                channel.Init(new string[] { exeConfiguration.AppSettings.Settings["Socket_IP"].Value
                    , exeConfiguration.AppSettings.Settings["Socket_Timeout"].Value});
            }
            bool result = Open();
            Close();
            return result;
        }

        /// <summary>
        /// ( پرداخت (خرید
        /// </summary>
        /// <param name="additionalData">اطلاعات تکمیلی قابل ذخیره در صورتحساب مشتری</param>
        /// <param name="amount">مبلغ پرداخت</param>
        /// <param name="print">چاپ رسید توسط پز ؟</param>
        /// <param name="carId">شماره کارت</param>
        /// <param name="carOwner">نام صاحبکارت</param>
        /// <param name="subject">موضوع تراکنش</param>
        /// <returns></returns>
        [WebMethod]
        public Response Purchase(string additionalData, string amount, bool print, string carId, string carOwner, string subject)
        {
            DateTime now = DateTime.Now;
            // DateTime.Ticks counts 100 ns units, so dividing by 1000 changes the seed every 100
            // µs, and the int cast keeps only the low 32 bits. Next(100000, 999999) excludes its
            // upper bound, so respId falls in 100000 to 999998.
            Random randomObj = new Random((int)(now.Ticks / 1000));
            int respId = randomObj.Next(100000, 999999);
            string command = "<cpml><data>{0}</data><command><purchase><amount>{1}</amount><carid>{2}</carid><carholdername>{3}</carholdername><billsubject>{4}</billsubject><print>{5}</print></purchase><response><respid>{6}</respid><status/><posinfo/><transdetails/></response></command></cpml>";
            // SecurityElement.Escape replaces <, >, &, " and ' with entities, so caller text
            // cannot change the XML structure. The print flag becomes the literal yes or no.
            command = string.Format(command, SecurityElement.Escape(additionalData), SecurityElement.Escape(amount), SecurityElement.Escape(carId), SecurityElement.Escape(carOwner), SecurityElement.Escape(subject), print ? "yes" : "no", respId);
            Response response = SendCommandAndGetResponse(command);
            return response;
        }

        /// <summary>
        /// پرداخت قبض
        /// </summary>
        /// <param name="additionalData">اطلاعات تکمیلی قابل ذخیره در صورتحساب مشتری</param>
        /// <param name="billId">شماره قبض</param>
        /// <param name="paymentId">شماره شناسه هزینه</param>
        /// <param name="print">چاپ رسید توسط پز ؟</param>
        /// <returns></returns>
        [WebMethod]
        public Response BillPayment(string additionalData, string billId, string paymentId, bool print)
        {
            DateTime now = DateTime.Now;
            Random randomObj = new Random((int)(now.Ticks / 1000));
            int respId = randomObj.Next(100000, 999999);
            // Unlike Purchase, the request asks for transdetails before posinfo; ParseResponse
            // reads by path, so that order does not matter there.
            string command = "<cpml><data>{0}</data><command><billpayment><billid>{1}</billid><paymentid>{2}</paymentid><print>{3}</print></billpayment><response><respid>{4}</respid><status/><transdetails/><posinfo/></response></command></cpml>";
            command = string.Format(command, SecurityElement.Escape(additionalData), SecurityElement.Escape(billId), SecurityElement.Escape(paymentId), print ? "yes" : "no", respId);
            Response response = SendCommandAndGetResponse(command);
            return response;
        }

        /// <summary>
        /// استعلام مانده حساب
        /// </summary>
        /// <param name="additionalData">اطلاعات تکمیلی قابل ذخیره در صورتحساب مشتری</param>
        /// <param name="print">چاپ رسید توسط پز ؟</param>
        /// <returns></returns>
        [WebMethod]
        public Response BalanceInquiry(string additionalData, bool print)
        {
            // Same seeding and six-digit id range as Purchase; only additionalData needs escaping
            // because print is reduced to yes or no.
            Random randomObj = new Random((int)(DateTime.Now.Ticks / 1000));
            int respId = randomObj.Next(100000, 999999);
            string command = string.Format("<cpml><data>{0}</data><command><balance><print>{1}</print></balance><response><respid>{2}</respid><status/><transdetails/><posinfo/></response></command></cpml>", SecurityElement.Escape(additionalData), print ? "yes" : "no", respId);
            Response response = SendCommandAndGetResponse(command);
            return response;
        }

        /// <summary>
        /// دریافت اطلاعات تراکنش قبل
        /// </summary>
        /// <returns></returns>
        [WebMethod]
        public Response LastTransaction()
        {
            Random randomObj = new Random((int)(DateTime.Now.Ticks / 1000));
            // The id range here is four digits, 1000 to 9998.
            int respId = randomObj.Next(1000, 9999);
            string command = string.Format("<cpml><command><lasttrans/><response><respid>{0}</respid><status/><transdetails/><posinfo/></response></command></cpml>", respId);
            Response response = SendCommandAndGetResponse(command);
            return response;
        }

        /// <summary>
        /// دریافت اطلاعات تراکنش قبل
        /// </summary>
        /// <returns></returns>
        [WebMethod]
        public Response LastPcPosTransaction()
        {
            Random randomObj = new Random((int)(DateTime.Now.Ticks / 1000));
            int respId = randomObj.Next(1000, 9999);

            // Sends the single character "R" rather than a cpml document. The reply still goes
            // through the same XML parsing, so a non-XML reply comes back as
            // ResponseCanNotBeParsed.
            string command = string.Format("R");
            Response response = SendCommandAndGetResponse(command);
            return response;
        }

        /// <summary>
        /// دریافت اطلاعات پز
        /// </summary>
        /// <returns></returns>
        [WebMethod]
        public Response GetPosInfo()
        {
            Random randomObj = new Random((int)(DateTime.Now.Ticks / 1000));
            // Only status and posinfo are requested, so TransactionInfo stays unset unless the
            // reply happens to include a rescode.
            string command = string.Format("<cpml><command><response><respid>{0}</respid><status/><posinfo/></response></command></cpml>", randomObj.Next(1000, 9999));
            Response response = SendCommandAndGetResponse(command);
            return response;
        }

        /// <summary>
        /// متن هایی که که شامل نماد بارکد هستند
        /// </summary>
        /// <param name="barcode"></param>
        /// <param name="lang"></param>
        /// <returns></returns>
        [WebMethod]
        public Response PrintBarcode(string barcode, Enums.Language lang)
        {
            Random randomObj = new Random((int)(DateTime.Now.Ticks / 1000));
            int respId = randomObj.Next(100000, 999999);
            // lang.ToString() writes the enum member's name into the lang element. The request
            // asks only for status, so the returned Response mainly carries Success and the error
            // or warning code.
            string command = string.Format("<cpml><command><print><lang>{0}</lang><barcode>yes</barcode><text>{1}</text></print><response><respid>{2}</respid><status /></response></command></cpml>", lang.ToString(), SecurityElement.Escape(barcode), respId);
            Response response = SendCommandAndGetResponse(command);
            return response;
        }

        /// <summary>
        /// متن هایی که که شامل نماد بارکد نیستند
        /// </summary>
        /// <param name="text"></param>
        /// <param name="lang"></param>
        /// <returns></returns>
        [WebMethod]
        public Response PrintText(string text, Enums.Language lang)
        {
            Random randomObj = new Random((int)(DateTime.Now.Ticks / 1000));
            int respId = randomObj.Next(100000, 999999);
            // Identical to PrintBarcode except that the barcode flag is no.
            string command = string.Format("<cpml><command><print><lang>{0}</lang><barcode>no</barcode><text>{1}</text></print><response><respid>{2}</respid><status /></response></command></cpml>", lang.ToString(), SecurityElement.Escape(text), respId);
            Response response = SendCommandAndGetResponse(command);
            return response;
        }
    }
}
