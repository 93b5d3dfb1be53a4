// Stand-in for SIPAAD, the road-freight bill-of-lading service that 020 Elrarel.Sipaad posts JSON to under appSetting
// Sipaad_EndPoint (http://127.0.0.1:8092/Sipaad). It listens on http://127.0.0.1:8092/Sipaad/ (or the prefix given as
// argument) and answers the operations SipaadVoucherController reaches:
//   POST WS01_InsertBOL, WS08_InsertBOLDaily  keep the bill of lading (or daily bill, "bol") with a new trace code
//                        and the day it came, and answer the trace code as a JSON string;
//   POST WS10_GetBOL     the bills kept whose day (Shamsi yyyyMMdd) lies between FromDate and ToDate, from row StartRow
//                        (1 = the first), in the shape of 020's BOLReciveCNT_Model.
// A request without the signed company code, an empty bill, an unreadable date or a range with no bill gets SIPAAD's
// error answer {"ErrCode": n, "ErrDesc": ...}, which 020 reads as ExceptionCnt. Bills live in memory only.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Threading;
using Newtonsoft.Json.Linq;
using StandIns;

namespace Sipaad
{
    public sealed class Program
    {
        public const string DefaultPrefix = "http://127.0.0.1:8092/Sipaad/";
        private const int PageSize = 50;
        private static readonly PersianCalendar Shamsi = new PersianCalendar();
        private JsonListener listener;
        private readonly List<JObject> bills = new List<JObject>();

        public static void Main(string[] args)
        {
            string prefix = args.Length > 0 ? args[0] : DefaultPrefix;
            Start(prefix);
            Console.WriteLine("SIPAAD stand-in listening on " + prefix);
            Thread.Sleep(Timeout.Infinite);
        }

        public static Program Start(string prefix)
        {
            var server = new Program();
            server.listener = new JsonListener(prefix, server.Answer, 500, ex => Error(500, ex.Message));
            return server;
        }

        public void Stop()
        {
            listener.Stop();
        }

        private object Answer(HttpListenerRequest httpRequest, string body, out int status)
        {
            string operation = httpRequest.Url.AbsolutePath.TrimEnd('/').Split('/').Last();
            JObject request = body.Trim().StartsWith("{") ? JObject.Parse(body) : new JObject();
            object answer = httpRequest.HttpMethod != "POST" ? null
                : string.IsNullOrEmpty((string)request["CompanyCode"]) || string.IsNullOrEmpty((string)request["HashedValue"]) ? Error(1, "کد شرکت یا امضای درخواست نامعتبر است")
                : operation == "WS01_InsertBOL" || operation == "WS08_InsertBOLDaily" ? InsertBol(request)
                : operation == "WS10_GetBOL" ? GetBol(request)
                : null;
            status = answer == null ? 404 : 200;
            return answer ?? Error(404, "سرویس یافت نشد");
        }

        private object InsertBol(JObject request)
        {
            if (!(request["bol"] is JObject bol) || !bol.HasValues)
                return Error(2, "اطلاعات بارنامه ارسال نشده است");
            DateTime now = DateTime.Now;
            var bill = (JObject)bol.DeepClone();
            bill["TraceCode"] = ShamsiDay(now) + (bills.Count + 1).ToString("000000");
            bill["IssueDate"] = now;
            bill["State"] = 1;
            bills.Add(bill);
            return (string)bill["TraceCode"];
        }

        private object GetBol(JObject request)
        {
            if (!TryShamsiDay((string)request["FromDate"], out string from) || !TryShamsiDay((string)request["ToDate"], out string to))
                return Error(14, "تاریخ نامعتبر است");
            var found = bills.Where(b =>
            {
                string day = ShamsiDay((DateTime)b["IssueDate"]);
                return string.CompareOrdinal(day, from) >= 0 && string.CompareOrdinal(day, to) <= 0;
            }).ToList();
            if (found.Count == 0)
                return Error(15, "بارنامه ای در این بازه یافت نشد");
            int skip = Math.Max((int?)request["StartRow"] ?? 1, 1) - 1;
            return new
            {
                ResponseStatus = "OK",
                ResponseMessage = "عملیات موفق",
                BolCount = found.Count,
                PageSize,
                BolReciveDetail = found.Skip(skip).Take(PageSize)
            };
        }

        private static string ShamsiDay(DateTime date)
        {
            return Shamsi.GetYear(date).ToString("0000") + Shamsi.GetMonth(date).ToString("00") + Shamsi.GetDayOfMonth(date).ToString("00");
        }

        private static bool TryShamsiDay(string value, out string day)
        {
            day = value?.Trim();
            try
            {
                Shamsi.ToDateTime(int.Parse(day.Substring(0, 4)), int.Parse(day.Substring(4, 2)), int.Parse(day.Substring(6, 2)), 0, 0, 0, 0);
                return day.Length == 8 && day.All(char.IsDigit);
            }
            catch (Exception)
            {
                return false;
            }
        }

        private static object Error(int code, string description)
        {
            return new { ErrCode = code, ErrDesc = description };
        }
    }
}
