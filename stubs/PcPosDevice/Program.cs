// Stand-in for the PC-POS card terminal that 037 WebServiceWelranixPcPos (PosCommander) drives.
// The real terminal sits on the office network; this one listens on 127.0.0.1:16028 (the port
// SocketChannel hard-codes) and takes one command per connection as PosCommander sends it: unframed
// UTF-8 CPML XML, or a bare "R" for the last PC-POS transaction. It answers once, in ASCII, with
// <cpml><data/><response>...</response></cpml> holding the parts the command's <response> asks for
// (status, posinfo, transdetails). A connection closed without a command (InitSocket) gets nothing.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Xml.Linq;

namespace PcPosDevice
{
    public static class Program
    {
        private const int Port = 16028;
        private const string DefaultPan = "603799******0001";
        private const string Balance = "25000000";
        private static int trace = new Random().Next(1, 900000);
        private static XElement lastTransaction;

        public static void Main(string[] args)
        {
            var listener = new TcpListener(IPAddress.Loopback, Port);
            listener.Start();
            Console.WriteLine("PC-POS stand-in listening on 127.0.0.1:" + Port);
            while (true)
            {
                using (TcpClient client = listener.AcceptTcpClient())
                {
                    try
                    {
                        Serve(client);
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine("command dropped: " + ex.Message);
                    }
                }
            }
        }

        private static void Serve(TcpClient client)
        {
            client.ReceiveTimeout = 10000;
            NetworkStream stream = client.GetStream();
            var received = new MemoryStream();
            var buffer = new byte[4096];
            string command;
            while (true)
            {
                int count = stream.Read(buffer, 0, buffer.Length);
                if (count == 0)
                    return;
                received.Write(buffer, 0, count);
                command = Encoding.UTF8.GetString(received.ToArray()).Trim();
                if (command == "R" || command.EndsWith("</cpml>"))
                    break;
            }
            byte[] reply = Encoding.ASCII.GetBytes(Answer(command).ToString(SaveOptions.DisableFormatting));
            stream.Write(reply, 0, reply.Length);
        }

        private static XElement Answer(string command)
        {
            if (command == "R")
                command = "<cpml><command><lasttrans/><response><respid>0</respid><status/><transdetails/><posinfo/></response></command></cpml>";
            XElement cpml = XElement.Parse(command);
            XElement asked = cpml.Element("command").Element("response");
            XElement job = cpml.Element("command").Elements().FirstOrDefault(e => e.Name != "response");
            XElement details = null;
            switch (job?.Name.LocalName)
            {
                case "purchase":
                    details = Pay("purchase", (string)job.Element("amount"), (string)job.Element("carid"));
                    break;
                case "billpayment":
                    // The payment id holds the bill's amount in thousands, before its last 5 digits.
                    string paymentId = (string)job.Element("paymentid") ?? "";
                    details = Pay("billpayment", paymentId.Length > 5 ? paymentId.Substring(0, paymentId.Length - 5) + "000" : "", null);
                    break;
                case "balance":
                    details = Transaction("balance", Balance, null);
                    break;
                case "lasttrans":
                    details = lastTransaction;
                    break;
                case "print":
                    Console.WriteLine("print: " + (string)job.Element("text"));
                    break;
            }
            bool declined = details == null && (job?.Name == "purchase" || job?.Name == "billpayment");

            var response = new XElement("response", new XElement("respid", (string)asked.Element("respid")));
            if (asked.Element("status") != null)
                response.Add(new XElement("status",
                    new XElement("success", declined ? "no" : "yes"),
                    new XElement("errorcode", declined ? 13 : 0),
                    new XElement("warningcode", 0)));
            if (asked.Element("posinfo") != null)
                response.Add(new XElement("posinfo",
                    new XElement("terminalid", "16028001"),
                    new XElement("merchant", new XElement("id", "100000000016028"), new XElement("name", "Elrarel stand-in terminal")),
                    new XElement("serialnumber", "STANDIN-16028")));
            if (asked.Element("transdetails") != null && details != null)
                response.Add(details);
            return new XElement("cpml", new XElement("data", (string)cpml.Element("data")), response);
        }

        /// <summary>
        /// Approves a payment of a positive whole amount (else null: declined, error 13 "invalid amount").
        /// </summary>
        private static XElement Pay(string service, string amount, string card)
        {
            if (!long.TryParse(amount, NumberStyles.None, CultureInfo.InvariantCulture, out long value) || value <= 0)
                return null;
            lastTransaction = Transaction(service, value.ToString(CultureInfo.InvariantCulture), card);
            return lastTransaction;
        }

        private static XElement Transaction(string service, string amount, string card)
        {
            trace = trace % 999999 + 1;
            DateTime now = DateTime.Now;
            string stan = trace.ToString("D6");
            return new XElement("transdetails",
                new XElement("rescode", "00"),
                new XElement("svc", service),
                new XElement("pan", card != null && card.Length >= 10 ? card.Substring(0, 6) + "******" + card.Substring(card.Length - 4) : DefaultPan),
                new XElement("amount", amount),
                new XElement("datetime", now.ToString("yyyy/MM/dd HH:mm:ss", CultureInfo.InvariantCulture)),
                new XElement("stan", stan),
                new XElement("rrn", now.ToString("yyMMdd", CultureInfo.InvariantCulture) + stan),
                new XElement("entrytype", "swipe"));
        }
    }
}
