// Replaces the Kavenegar SDK (NuGet "Kavenegar", not served here) with the members 022 KavenegarService
// calls: KavenegarApi(apiKey).Send(sender, receptors, message), SendResult, ApiException, HttpException.
// It makes the SDK's REST call: POST {base}/{apiKey}/sms/send.json, form fields receptor (comma-joined),
// sender and message; the answer is {"return":{"status","message"},"entries":[SendResult...]}.
// The base address (https://api.kavenegar.com/v1 in the SDK) comes from appSetting Kavenegar_BaseUrl.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Net;
using System.Text;
using Kavenegar.Exceptions;
using Kavenegar.Models;
using Newtonsoft.Json;

namespace Kavenegar
{
    public class KavenegarApi
    {
        private readonly string apiKey;

        public KavenegarApi(string apikey)
        {
            apiKey = apikey;
        }

        public List<SendResult> Send(string sender, List<string> receptor, string message)
        {
            var fields = "receptor=" + Uri.EscapeDataString(string.Join(",", receptor))
                + "&sender=" + Uri.EscapeDataString(sender ?? "")
                + "&message=" + Uri.EscapeDataString(message ?? "");
            return Execute("sms/send.json", fields).Entries;
        }

        private ReturnSend Execute(string path, string fields)
        {
            // If the Kavenegar_BaseUrl setting is absent, AppSettings gives null and TrimEnd
            // throws a NullReferenceException before any request is made, unlike the SDK, whose
            // address is built in.
            var baseUrl = ConfigurationManager.AppSettings["Kavenegar_BaseUrl"].TrimEnd('/');
            var request = (HttpWebRequest)WebRequest.Create(baseUrl + "/" + apiKey + "/" + path);
            request.Method = "POST";
            request.ContentType = "application/x-www-form-urlencoded";
            var body = Encoding.UTF8.GetBytes(fields);
            string json;
            int httpStatus;
            try
            {
                using (var stream = request.GetRequestStream())
                    stream.Write(body, 0, body.Length);
                using (var response = (HttpWebResponse)request.GetResponse())
                using (var reader = new StreamReader(response.GetResponseStream()))
                {
                    json = reader.ReadToEnd();
                }
            }
            catch (WebException ex) when (ex.Response is HttpWebResponse errorResponse)
            {
                httpStatus = (int)errorResponse.StatusCode;
                using (var reader = new StreamReader(errorResponse.GetResponseStream()))
                    json = reader.ReadToEnd();
                var error = TryParse(json);
                if (error?.Return == null)
                    throw new HttpException(ex.Message, httpStatus);
                throw new ApiException(error.Return.Message, error.Return.Status);
            }
            catch (WebException ex)
            {
                throw new HttpException(ex.Message, 0);
            }
            var result = TryParse(json);
            if (result?.Return == null)
                throw new HttpException("پاسخ نامعتبر از سرویس کاوه نگار", 200);
            if (result.Return.Status != 200)
                throw new ApiException(result.Return.Message, result.Return.Status);
            return result;
        }

        private static ReturnSend TryParse(string json)
        {
            try
            {
                return JsonConvert.DeserializeObject<ReturnSend>(json);
            }
            catch (JsonException)
            {
                return null;
            }
        }

        private class ReturnSend
        {
            public Result Return { get; set; }
            public List<SendResult> Entries { get; set; }
        }

        private class Result
        {
            public int Status { get; set; }
            public string Message { get; set; }
        }
    }
}
