/*
 * A test fixture that starts the PC-POS device program under mono, waits until it accepts TCP
 * connections on port 16028, then starts the PosCommander service through its start.sh. The
 * constructor waits until the service's WSDL answers, and Call then sends SOAP 1.1 requests. Tests
 * can stop and restart the device with StopDevice and StartDevice while the service keeps running.
 * Dispose stops the device and sends the script SIGTERM, and the script's output is kept so a
 * failed start can report it.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Xml.Linq;

namespace Elrarel.Tests.PcPos
{
    /// <summary>
    /// Runs the PC-POS stand-in device and the PosCommander web service (037_WebServiceWelranixPcPos/start.sh:
    /// nginx + fastcgi-mono-server4 on 127.0.0.1:8081) for the tests, and stops both afterwards.
    /// </summary>
    public sealed class PosCommanderFixture : IDisposable
    {
        /// <summary>
        /// The namespace of the web methods, used for each request element, its parameters and the
        /// Result element.
        /// </summary>
        public static readonly XNamespace Ns = "http://tempuri.org/";
        private const string Url = "http://127.0.0.1:8081/PosCommander.asmx";
        /// <summary>
        /// Collects the script's stdout and stderr. Both streams append on their own threads, so
        /// writes lock on it.
        /// </summary>
        private readonly StringBuilder serviceOutput = new StringBuilder();
        private readonly Process service;
        private Process device;

        public PosCommanderFixture()
        {
            StartDevice();
            string root = AppDomain.CurrentDomain.BaseDirectory;
            // Climbs one parent directory per pass until it finds
            // 037_WebServiceWelranixPcPos/start.sh.
            while (!File.Exists(Path.Combine(root, "037_WebServiceWelranixPcPos", "start.sh")))
                root = Path.GetDirectoryName(root.TrimEnd(Path.DirectorySeparatorChar));
            service = Start("bash", "\"" + Path.Combine(root, "037_WebServiceWelranixPcPos", "start.sh") + "\"", serviceOutput);
            // Polls the WSDL every 500 ms for up to three minutes. If the script exits or time
            // runs out, what was started is stopped and the exception carries the script's output.
            for (DateTime end = DateTime.Now.AddMinutes(3); ; Thread.Sleep(500))
            {
                if (service.HasExited || DateTime.Now > end)
                {
                    // A constructor that throws yields no instance for xUnit to dispose, so
                    // cleanup has to run here.
                    Dispose();
                    throw new InvalidOperationException("start.sh did not serve PosCommander:\n" + serviceOutput);
                }
                try
                {
                    // Any WebException, such as a refused connection or an error status, counts as
                    // not ready yet.
                    new WebClient().DownloadString(Url + "?wsdl");
                    break;
                }
                catch (WebException)
                {
                }
            }
        }

        /// <summary>
        /// Calls a web method by SOAP 1.1 and returns its {method}Result element.
        /// </summary>
        public XElement Call(string method, params object[] namesAndValues)
        {
            var body = new XElement(Ns + method);
            // The arguments alternate parameter names and values. For example, Call("Sale",
            // "amount", 1000) builds a Sale element holding amount 1000, both in Ns. An odd count
            // throws on the missing value.
            for (int i = 0; i < namesAndValues.Length; i += 2)
                body.Add(new XElement(Ns + (string)namesAndValues[i], namesAndValues[i + 1]));
            XNamespace soap = "http://schemas.xmlsoap.org/soap/envelope/";
            var envelope = new XElement(soap + "Envelope", new XElement(soap + "Body", body));
            using (var client = new WebClient { Encoding = Encoding.UTF8 })
            {
                client.Headers[HttpRequestHeader.ContentType] = "text/xml; charset=utf-8";
                // ASMX selects the method from SOAPAction, which must be the quoted namespace
                // followed by the method name.
                client.Headers["SOAPAction"] = "\"http://tempuri.org/" + method + "\"";
                string reply = client.UploadString(Url, envelope.ToString());
                // Single throws unless the reply holds exactly one {method}Result element, for
                // example when a SOAP fault comes back.
                return XDocument.Parse(reply).Descendants(Ns + method + "Result").Single();
            }
        }

        public void StartDevice()
        {
            device = Start("mono", "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PcPosDevice.exe") + "\"", new StringBuilder());
            // Tries to connect every 100 ms. The exception filter lets the SocketException escape
            // once 100 tries have failed or the device has exited, so a device that never listens
            // fails in about ten seconds.
            for (int i = 0; ; i++)
            {
                try
                {
                    new TcpClient("127.0.0.1", 16028).Close();
                    break;
                }
                catch (SocketException) when (i < 100 && !device.HasExited)
                {
                    Thread.Sleep(100);
                }
            }
        }

        public void StopDevice()
        {
            // Waiting for exit makes sure the device process is gone before a later StartDevice
            // launches a new one.
            device.Kill();
            device.WaitForExit();
        }

        public void Dispose()
        {
            StopDevice();
            // SIGTERM, not Kill (SIGKILL): start.sh's trap then stops nginx and fastcgi-mono-server4.
            Process.Start("kill", "-TERM " + service.Id).WaitForExit();
            // Gives the script up to 20 seconds to finish its trap.
            service.WaitForExit(20000);
        }

        private static Process Start(string program, string arguments, StringBuilder output)
        {
            var info = new ProcessStartInfo(program, arguments)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true
            };
            var process = new Process { StartInfo = info };
            // One handler serves both streams. At the end of a stream e.Data is null, which
            // appends an empty line.
            DataReceivedEventHandler keep = (s, e) =>
            {
                lock (output)
                    output.AppendLine(e.Data);
            };
            process.OutputDataReceived += keep;
            process.ErrorDataReceived += keep;
            process.Start();
            // Reading both streams asynchronously keeps the pipes drained, so the child process
            // does not block on a full output buffer.
            process.BeginOutputReadLine();
            process.BeginErrorReadLine();
            return process;
        }
    }
}
