/*
 * Records every request to a local HTTP endpoint as a (path, body) pair and answers each with the
 * same JSON bytes. This lets SMS sender tests inspect exactly what a sender posted. The listener
 * uses one fixed port, so only one recorder can be open at a time.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;

namespace Elrarel.Tests.Sms
{
    /// <summary>A test's own HTTP endpoint: keeps each request (path, body) and answers it with the given JSON.</summary>
    public sealed class GatewayRecorder : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();
        /// <summary>
        /// Each entry is added before the request is answered, so once a sender's await has
        /// returned, its request is already in the list.
        /// </summary>
        public List<Tuple<string, string>> Requests { get; } = new List<Tuple<string, string>>();

        public GatewayRecorder(string answer)
        {
            listener.Prefixes.Add("http://127.0.0.1:18193/");
            listener.Start();
            // Serve is async void and is not awaited: the constructor returns as soon as the first
            // GetContextAsync is pending.
            Serve(Encoding.UTF8.GetBytes(answer));
        }

        private async void Serve(byte[] answer)
        {
            while (true)
            {
                HttpListenerContext context;
                try
                {
                    // The loop ends when GetContextAsync throws, as it does once Dispose closes
                    // the listener.
                    context = await listener.GetContextAsync();
                }
                catch (Exception)
                {
                    return;
                }
                // The lock guards the list, because entries are added on whatever thread resumes
                // the loop.
                lock (Requests)
                    Requests.Add(Tuple.Create(context.Request.Url.AbsolutePath, new StreamReader(context.Request.InputStream, Encoding.UTF8).ReadToEnd()));
                context.Response.ContentType = "application/json; charset=utf-8";
                context.Response.OutputStream.Write(answer, 0, answer.Length);
                context.Response.Close();
            }
        }

        public void Dispose() => listener.Close();
    }
}
