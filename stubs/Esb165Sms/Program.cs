// Stand-in for the SMS gateway of the Tehran ESB (srv165 Apicontainer.sms.RCL1, POST api/v1/Send/Sms) that
// 013 Elrarel.ValsaVanAPIProxy.SmsService calls through appSetting FennodexEsb165SmsUrl; FennodexSmsService (006)
// sends through it. It listens on http://127.0.0.1:18091/ (or the prefix given as argument), checks the request as
// the gateway does (a JSON body with the web-service account, an 09xxxxxxxxx receiver and a text), "sends" the text
// by writing it to the console and the Outbox, and answers 200 with the message id, or 400 with the fault.
using System;
using System.Collections.Concurrent;
using System.Net;
using System.Text.RegularExpressions;
using System.Threading;
using Newtonsoft.Json.Linq;
using StandIns;

namespace Esb165Sms
{
    public sealed class Program
    {
        public const string DefaultPrefix = "http://127.0.0.1:18091/";
        private const string SendPath = "/Apicontainer.sms.RCL1/api/v1/Send/Sms";
        private JsonListener listener;
        private long lastId;

        /// <summary>The messages "sent", oldest first: (receiver, text).</summary>
        public ConcurrentQueue<Tuple<string, string>> Outbox { get; } = new ConcurrentQueue<Tuple<string, string>>();

        public static void Main(string[] args)
        {
            string prefix = args.Length > 0 ? args[0] : DefaultPrefix;
            Start(prefix);
            Console.WriteLine("ESB SMS stand-in listening on " + prefix);
            Thread.Sleep(Timeout.Infinite);
        }

        public static Program Start(string prefix)
        {
            var server = new Program();
            server.listener = new JsonListener(prefix, server.Answer, 400, ex => new { message = ex.Message });
            return server;
        }

        public void Stop()
        {
            listener.Stop();
        }

        private object Answer(HttpListenerRequest request, string body, out int status)
        {
            status = 400;
            if (request.HttpMethod != "POST" || !string.Equals(request.Url.AbsolutePath, SendPath, StringComparison.OrdinalIgnoreCase))
            {
                status = 404;
                return new { message = "not found" };
            }
            JObject json = JObject.Parse(body);
            string receiver = (string)json["receiverNumber"] ?? "";
            string text = (string)json["sendingBody"];
            if (string.IsNullOrEmpty((string)json["wsUserName"]) || string.IsNullOrEmpty((string)json["wsPassWord"]))
                return new { message = "web service account is missing" };
            if (!Regex.IsMatch(receiver, "^09[0-9]{9}$"))
                return new { message = "receiverNumber is not a mobile number" };
            if (string.IsNullOrWhiteSpace(text))
                return new { message = "sendingBody is empty" };
            Outbox.Enqueue(Tuple.Create(receiver, text));
            Console.WriteLine("SMS to " + receiver + " from " + (string)json["transmitterNumber"] + ": " + text);
            status = 200;
            return new { messageId = Interlocked.Increment(ref lastId), receiverNumber = receiver };
        }
    }
}
