// The HTTP loop that the JSON stand-ins in stubs/ share (Esb165Sms, ValsaVanApi, Neshan and Sipaad link this file):
// an HttpListener on one prefix that hands each request and its body, one at a time, to the stand-in's answer and
// writes what that returns as a JSON body with the status it gives. An exception thrown by the answer is written
// with the stand-in's fault status and the body its fault function makes of the exception.
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using Newtonsoft.Json;

namespace StandIns
{
    internal delegate object JsonAnswer(HttpListenerRequest request, string body, out int status);

    internal sealed class JsonListener
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly JsonAnswer answer;
        private readonly int faultStatus;
        private readonly Func<Exception, object> fault;

        public JsonListener(string prefix, JsonAnswer answer, int faultStatus, Func<Exception, object> fault)
        {
            this.answer = answer;
            this.faultStatus = faultStatus;
            this.fault = fault;
            listener.Prefixes.Add(prefix);
            listener.Start();
            new Thread(Loop) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            listener.Close();
        }

        private void Loop()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                int status;
                object body;
                try
                {
                    body = answer(context.Request, new StreamReader(context.Request.InputStream, Encoding.UTF8).ReadToEnd(), out status);
                }
                catch (Exception ex)
                {
                    status = faultStatus;
                    body = fault(ex);
                }
                byte[] bytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body));
                context.Response.StatusCode = status;
                context.Response.ContentType = "application/json; charset=utf-8";
                context.Response.ContentLength64 = bytes.Length;
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.Close();
            }
        }
    }
}
