// Stand-in for the Neshan map API (https://api.neshan.org) that 010 Elrarel.Map's NeshanService calls through
// the named HttpClient "Neshan" (appSetting HttpClient.Neshan.BaseAddress = http://127.0.0.1:18010/).
// It listens on http://127.0.0.1:18010/ (or the prefix given as the first argument) and answers
//   GET /v5/reverse?lat=&lng=        the nearest place of its gazetteer (the province centres below), in
//                                    Neshan's reverse-geocoding shape {status, formatted_address, city, state, ...};
//   GET /v1/search?term=&lat=&lng=   the gazetteer places whose name or address holds the term, nearest first,
//                                    as {count, items: [{title, address, region, type, category, location{x,y}}]}.
// Coordinates out of range or unreadable get Neshan's 470; other paths 404. It does not check the Api-Key header.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using StandIns;

namespace NeshanStub
{
    public sealed class NeshanServer : IDisposable
    {
        public const string DefaultPrefix = "http://127.0.0.1:18010/";

        // Province centres: city, province, latitude, longitude.
        private static readonly (string City, string State, double Lat, double Lng)[] Places =
        {
            ("تهران", "استان تهران", 35.6892, 51.3890),
            ("اصفهان", "استان اصفهان", 32.6546, 51.6680),
            ("مشهد", "استان خراسان رضوی", 36.2605, 59.6168),
            ("شیراز", "استان فارس", 29.5918, 52.5837),
            ("تبریز", "استان آذربایجان شرقی", 38.0800, 46.2919),
            ("قم", "استان قم", 34.6399, 50.8759),
            ("یزد", "استان یزد", 31.8974, 54.3569),
            ("اهواز", "استان خوزستان", 31.3183, 48.6706),
            ("بندرعباس", "استان هرمزگان", 27.1832, 56.2666),
            ("همدان", "استان همدان", 34.7992, 48.5146),
            ("سنندج", "استان کردستان", 35.3219, 46.9862),
            ("اراک", "استان مرکزی", 34.0917, 49.6892),
            ("خرم آباد", "استان لرستان", 33.4878, 48.3558),
            ("گرگان", "استان گلستان", 36.8456, 54.4393),
            ("کرمان", "استان کرمان", 30.2839, 57.0834),
            ("رشت", "استان گیلان", 37.2808, 49.5832)
        };

        private readonly JsonListener listener;

        public NeshanServer(string prefix = DefaultPrefix)
        {
            listener = new JsonListener(prefix, Answer, 500, ex => new { status = "ERROR", message = ex.Message });
        }

        public static void Main(string[] args)
        {
            var prefix = args.Length > 0 ? args[0] : DefaultPrefix;
            using (new NeshanServer(prefix))
            {
                Console.WriteLine("Neshan stand-in listening on " + prefix);
                System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite);
            }
        }

        private static object Answer(HttpListenerRequest request, string body, out int status)
        {
            var query = request.QueryString;
            // NeshanService writes "/v1/search" after a base address that ends in "/": take "//" as "/".
            var path = "/" + request.Url.AbsolutePath.TrimStart('/');
            if (!TryCoordinate(query["lat"], 90, out var lat) || !TryCoordinate(query["lng"], 180, out var lng))
            {
                status = path == "/v5/reverse" || path == "/v1/search" ? 470 : 404;
                return new { status = "ERROR", message = "Invalid coordinates" };
            }
            if (path == "/v5/reverse")
            {
                status = 200;
                return Reverse(lat, lng);
            }
            if (path == "/v1/search")
            {
                status = 200;
                return Search(query["term"] ?? "", lat, lng);
            }
            status = 404;
            return new { status = "ERROR", message = "Not found" };
        }

        private static bool TryCoordinate(string value, double limit, out double result)
        {
            return double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out result) && Math.Abs(result) <= limit;
        }

        private static object Reverse(double lat, double lng)
        {
            var place = Places.OrderBy(p => Distance(lat, lng, p.Lat, p.Lng)).First();
            return new
            {
                status = "OK",
                formatted_address = place.State + "، " + place.City,
                route_name = (string)null,
                route_type = (string)null,
                neighbourhood = (string)null,
                city = place.City,
                state = place.State,
                place = (string)null,
                municipality_zone = (string)null,
                in_traffic_zone = "false",
                in_odd_even_zone = "false",
                village = (string)null,
                county = place.City,
                district = (string)null
            };
        }

        private static object Search(string term, double lat, double lng)
        {
            var items = Places
                .Where(p => term.Trim().Length > 0 && (p.City.Contains(term.Trim()) || p.State.Contains(term.Trim())))
                .OrderBy(p => Distance(lat, lng, p.Lat, p.Lng))
                .Select(p => new
                {
                    title = p.City,
                    address = p.State + "، " + p.City,
                    neighbourhood = (string)null,
                    region = p.State,
                    type = "city",
                    category = "place",
                    location = new { x = p.Lng, y = p.Lat }
                })
                .ToList();
            return new { count = items.Count, items };
        }

        /// <summary>Great-circle distance in kilometres.</summary>
        private static double Distance(double lat1, double lng1, double lat2, double lng2)
        {
            var dLat = (lat2 - lat1) * Math.PI / 180;
            var dLng = (lng2 - lng1) * Math.PI / 180;
            var a = Math.Sin(dLat / 2) * Math.Sin(dLat / 2) +
                    Math.Cos(lat1 * Math.PI / 180) * Math.Cos(lat2 * Math.PI / 180) * Math.Sin(dLng / 2) * Math.Sin(dLng / 2);
            return 6371 * 2 * Math.Atan2(Math.Sqrt(a), Math.Sqrt(1 - a));
        }

        public void Dispose()
        {
            listener.Stop();
        }
    }
}
