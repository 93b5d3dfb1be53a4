// Stand-in for the ValsaVan ("My Tehran") REST API that 006 Elrarel.Customize.Fennodex calls through appSetting
// ValsaVanServer (FennodexApiClientManager). It listens on http://127.0.0.1:18090/ (or the prefix given as argument)
// and serves the calls that 006's controllers make without touching the database first: registration and its SMS
// code (the code is "sent" by writing it to the console and the Outbox), user inquiry by username and mobile number,
// adding a vehicle, Cartoll certificate and debt inquiry; and the wallet amount of a user (FennodexWalletService).
// Like the real API it answers its own status codes
// (627, 639, 642, 644, 645, 648, 649, 651, 652, 662, 663, 681, 682, 698) with a JSON {"message": ...} body.
// Its users and vehicles live in memory, made only by the registration and add-vehicle calls it receives.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using System.Threading;
using Newtonsoft.Json.Linq;
using StandIns;

namespace ValsaVanApi
{
    public sealed class Applicant
    {
        public int Id;
        public int Type;
        public string Username, Password, NationalCode, FirstName, LastName, Name, Mobile, ShCode, FatherName, RegNo, BirthDate;
        public bool Confirmed;
        public string SmsCode;
        public DateTime SmsSentAt;
        public long Amount;
    }

    public sealed class Program
    {
        public const string DefaultPrefix = "http://127.0.0.1:18090/";
        private static readonly TimeSpan ResendInterval = TimeSpan.FromMinutes(2);
        private JsonListener listener;
        private readonly List<Applicant> applicants = new List<Applicant>();
        private readonly Dictionary<string, KeyValuePair<long, int>> vehicles = new Dictionary<string, KeyValuePair<long, int>>();
        private readonly Random random = new Random();

        /// <summary>The SMS codes "sent", newest last: (mobile, text).</summary>
        public ConcurrentQueue<KeyValuePair<string, string>> Outbox { get; } = new ConcurrentQueue<KeyValuePair<string, string>>();

        public static void Main(string[] args)
        {
            Start(args.Length > 0 ? args[0] : DefaultPrefix);
            Console.WriteLine("ValsaVan API stand-in listening on " + (args.Length > 0 ? args[0] : DefaultPrefix));
            Thread.Sleep(Timeout.Infinite);
        }

        public static Program Start(string prefix)
        {
            var server = new Program();
            server.listener = new JsonListener(prefix, server.Answer, 500, ex => new { message = ex.Message });
            return server;
        }

        public void Stop()
        {
            listener.Stop();
        }

        private object Answer(HttpListenerRequest request, string body, out int status)
        {
            string method = request.HttpMethod;
            string path = request.Url.AbsolutePath.TrimEnd('/').ToLowerInvariant();
            var query = request.Url.Query.TrimStart('?').Split(new[] { '&' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(p => p.Split(new[] { '=' }, 2))
                .GroupBy(p => Uri.UnescapeDataString(p[0]), StringComparer.OrdinalIgnoreCase)
                .ToDictionary(g => g.Key, g => g.Last().Length > 1 ? Uri.UnescapeDataString(g.Last()[1].Replace('+', ' ')) : "", StringComparer.OrdinalIgnoreCase);
            JObject json = method == "POST" && body.Trim().StartsWith("{") ? JObject.Parse(body) : new JObject();
            status = 200;
            switch (method + " " + path)
            {
                case "POST /api/v1/account/individual-register":
                    return Register(1, (string)json["NationalCode"], (string)json["UserName"], (string)json["Password"], (string)json["MobileNumber"], json, out status);
                case "POST /api/v1/account/enterprise-register":
                    return Register(2, (string)json["NationalId"], (string)json["Username"], (string)json["Password"], (string)json["CellPhone"], json, out status);
                case "POST /api/v1/account/confirm-sms-code":
                {
                    var applicant = Find((string)json["applicantId"]);
                    if (applicant == null)
                        return Fail(627, "کاربر یافت نشد", out status);
                    if (applicant.Confirmed || applicant.SmsCode != (string)json["code"])
                        return Fail(651, "کد تایید معتبر نیست", out status);
                    applicant.Confirmed = true;
                    applicant.SmsCode = null;
                    return new { applicantId = applicant.Id };
                }
                case "POST /api/v1/account/resend-sms-code":
                {
                    var applicant = Find((string)json["applicantId"]);
                    if (applicant == null)
                        return Fail(648, "شناسه کاربری معتبر نیست", out status);
                    if (applicant.Confirmed)
                        return Fail(652, "کاربر از قبل تایید شده است", out status);
                    if (DateTime.Now - applicant.SmsSentAt < ResendInterval)
                        return Fail(649, "بازه ارسال پیامک منقضی نشده است", out status);
                    SendCode(applicant);
                    return new { applicantId = applicant.Id };
                }
                case "GET /api/v1/user":
                {
                    var applicant = applicants.FirstOrDefault(p => string.Equals(p.Username, Value(query, "username"), StringComparison.OrdinalIgnoreCase));
                    return applicant == null ? Fail(404, "کاربر یافت نشد", out status) : Person(applicant);
                }
                case "GET /api/v1/user/amount":
                {
                    // No payment reaches this stand-in: a user's wallet holds what it was given at registration (nothing).
                    var applicant = applicants.FirstOrDefault(p => string.Equals(p.Username, Value(query, "username"), StringComparison.OrdinalIgnoreCase));
                    return applicant == null ? Fail(400, "کاربر یافت نشد", out status) : new { amount = applicant.Amount };
                }
                case "GET /api/v1/user/mobilenumber":
                {
                    var found = applicants.Where(p => p.Mobile == Mobile(Value(query, "MobileNumber"))).ToList();
                    if (found.Count == 0)
                        return Fail(682, "کاربری با این شماره موبایل یافت نشد", out status);
                    if (found.Count > 1)
                        return Fail(681, "برای این شماره موبایل چند کاربر تعریف شده است", out status);
                    return Person(found[0]);
                }
                case "POST /api/v1/vehicle":
                {
                    var applicant = applicants.FirstOrDefault(p => string.Equals(p.Username, (string)json["userIdentifier"], StringComparison.OrdinalIgnoreCase));
                    if (applicant == null)
                        return Fail(627, "نام کاربری صحیح نیست", out status);
                    string vin = ((string)json["vin"] ?? "").ToUpperInvariant();
                    if (!Regex.IsMatch(vin, "^[A-Z0-9]{17}$"))
                        return Fail(662, "vin نامعتبر است", out status);
                    if (!long.TryParse((string)json["plate"], out long plate) || plate < 100000000 || plate > 999999999)
                        return Fail(400, "پلاک معتبر نیست", out status);
                    var owner = vehicles.FirstOrDefault(p => p.Value.Key == plate);
                    if (owner.Key != null && owner.Value.Value != applicant.Id)
                        return Fail(663, "این پلاک توسط فرد دیگری ثبت شده است", out status);
                    if (owner.Key != null)
                        status = 698;
                    vehicles[vin] = new KeyValuePair<long, int>(plate, applicant.Id);
                    return new { vin, plate, applicantId = applicant.Id };
                }
                case "GET /api/v1/debtinquiry/plate":
                {
                    if (!long.TryParse(Value(query, "Plate"), out long plate) || plate < 100000000 || plate > 999999999)
                        return Fail(400, "پلاک معتبر نیست", out status);
                    return new { plate, productId = Value(query, "ProductId"), totalDebt = 0, debts = new object[0] };
                }
            }
            if (method == "GET" && path.StartsWith("/api/v1/cartoll/is-certificate/"))
            {
                string vin = path.Substring("/api/v1/cartoll/is-certificate/".Length).ToUpperInvariant();
                // A clearance certificate is given for a vehicle registered here (no toll debt is kept here).
                return vehicles.ContainsKey(vin) ? (object)new { vin, isCertificate = true } : Fail(400, "فاقد مفاصاحساب", out status);
            }
            return Fail(404, "مسیر یافت نشد", out status);
        }

        private object Register(int type, string nationalCode, string username, string password, string mobile, JObject json, out int status)
        {
            status = 200;
            nationalCode = nationalCode?.Trim();
            bool valid = type == 1 ? ValidNationalCode(nationalCode) : nationalCode != null && Regex.IsMatch(nationalCode, "^[0-9]{11}$");
            if (!valid)
                return Fail(642, "شناسه ملی معتبر نیست", out status);
            if (string.IsNullOrWhiteSpace(username) || string.IsNullOrEmpty(password) || Mobile(mobile) == null)
                return Fail(647, "عدم موفقیت در ایجاد حساب‌کاربری", out status);
            if (applicants.Any(p => p.NationalCode == nationalCode && p.Type == type))
                return Fail(639, "کاربری با این مشخصات از قبل ثبت نام کرده است", out status);
            if (applicants.Any(p => string.Equals(p.Username, username, StringComparison.OrdinalIgnoreCase)))
                return Fail(644, "نام‌کاربری از قبل استفاده شده است", out status);
            if (applicants.Any(p => p.Mobile == Mobile(mobile)))
                return Fail(645, "شماره تلفن همراه تکراری است", out status);
            var applicant = new Applicant
            {
                Id = applicants.Count + 1,
                Type = type,
                Username = username.Trim(),
                Password = password,
                NationalCode = nationalCode,
                Mobile = Mobile(mobile),
                Name = (string)json["Name"],
                RegNo = (string)json["RegNo"],
                BirthDate = type == 1 ? (string)json["PersianBirthDate"] : null
            };
            applicants.Add(applicant);
            SendCode(applicant);
            return new { firstName = applicant.FirstName, lastName = applicant.LastName, applicantId = applicant.Id, cellPhone = applicant.Mobile };
        }

        private void SendCode(Applicant applicant)
        {
            applicant.SmsCode = random.Next(10000, 100000).ToString();
            applicant.SmsSentAt = DateTime.Now;
            Outbox.Enqueue(new KeyValuePair<string, string>(applicant.Mobile, applicant.SmsCode));
            Console.WriteLine("SMS to " + applicant.Mobile + ": code " + applicant.SmsCode);
        }

        private static string Value(Dictionary<string, string> query, string name)
        {
            return query.TryGetValue(name, out string value) ? value : null;
        }

        private Applicant Find(string applicantId)
        {
            return int.TryParse(applicantId, out int id) ? applicants.FirstOrDefault(p => p.Id == id) : null;
        }

        private static object Person(Applicant p)
        {
            return new
            {
                type = p.Type,
                username = p.Username,
                nationalCode = p.NationalCode,
                firstName = p.FirstName,
                lastName = p.LastName,
                name = p.Name,
                mobile = p.Mobile,
                shCode = p.ShCode,
                fatherName = p.FatherName,
                regNo = p.RegNo,
                birthDate = p.BirthDate ?? "0001-01-01T00:00:00"
            };
        }

        /// <summary>09xxxxxxxxx, or null when the number is not a mobile number.</summary>
        private static string Mobile(string number)
        {
            number = number?.Trim() ?? "";
            if (Regex.IsMatch(number, "^9[0-9]{9}$"))
                number = "0" + number;
            return Regex.IsMatch(number, "^09[0-9]{9}$") ? number : null;
        }

        private static bool ValidNationalCode(string code)
        {
            if (code == null || !Regex.IsMatch(code, "^[0-9]{10}$") || code.Distinct().Count() == 1)
                return false;
            int sum = 0;
            for (int i = 0; i < 9; i++)
                sum += (code[i] - '0') * (10 - i);
            int remainder = sum % 11;
            int check = code[9] - '0';
            return remainder < 2 ? check == remainder : check == 11 - remainder;
        }

        private static object Fail(int code, string message, out int status)
        {
            status = code;
            return new { message };
        }
    }
}
