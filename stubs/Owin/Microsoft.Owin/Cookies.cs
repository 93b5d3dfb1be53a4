// Stand-in for Microsoft.Owin's cookie types: SameSiteMode, CookieOptions, RequestCookieCollection,
// ResponseCookieCollection (package Microsoft.Owin, not served here). Set-Cookie headers are written
// by hand so that SameSite works on Mono's System.Web too (its HttpCookie has no SameSite).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace Microsoft.Owin
{
    public enum SameSiteMode
    {
        None = 0,
        Lax = 1,
        Strict = 2
    }

    public class CookieOptions
    {
        public CookieOptions()
        {
            Path = "/";
        }

        public string Domain { get; set; }
        public string Path { get; set; }
        public DateTime? Expires { get; set; }
        public bool Secure { get; set; }
        public bool HttpOnly { get; set; }
        public SameSiteMode? SameSite { get; set; }
    }

    public class RequestCookieCollection : IEnumerable<KeyValuePair<string, string>>
    {
        private readonly Dictionary<string, string> _cookies;

        public RequestCookieCollection(IDictionary<string, string> cookies)
        {
            _cookies = new Dictionary<string, string>(cookies ?? new Dictionary<string, string>(), StringComparer.Ordinal);
        }

        /// <summary>The cookie's value (URL-decoded), or null.</summary>
        public string this[string key] => key != null && _cookies.TryGetValue(key, out var value) ? value : null;

        public int Count => _cookies.Count;

        public IEnumerator<KeyValuePair<string, string>> GetEnumerator() => _cookies.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        /// <summary>Parses a Cookie request header ("a=1; b=2"); the first of repeated names wins.</summary>
        public static RequestCookieCollection Parse(string cookieHeader)
        {
            var cookies = new Dictionary<string, string>(StringComparer.Ordinal);
            if (!string.IsNullOrEmpty(cookieHeader))
            {
                foreach (var part in cookieHeader.Split(';'))
                {
                    var eq = part.IndexOf('=');
                    if (eq <= 0)
                        continue;
                    var name = part.Substring(0, eq).Trim();
                    var value = part.Substring(eq + 1).Trim();
                    if (value.Length >= 2 && value[0] == '"' && value[value.Length - 1] == '"')
                        value = value.Substring(1, value.Length - 2);
                    if (name.Length > 0 && !cookies.ContainsKey(name))
                        cookies[name] = Uri.UnescapeDataString(value);
                }
            }
            return new RequestCookieCollection(cookies);
        }
    }

    public class ResponseCookieCollection
    {
        private readonly IOwinResponse _response;

        public ResponseCookieCollection(IOwinResponse response)
        {
            _response = response;
        }

        public void Append(string key, string value) => Append(key, value, new CookieOptions());

        public void Append(string key, string value, CookieOptions options)
        {
            if (key == null) throw new ArgumentNullException(nameof(key));
            options = options ?? new CookieOptions();
            var sb = new StringBuilder();
            sb.Append(Uri.EscapeDataString(key)).Append('=').Append(Uri.EscapeDataString(value ?? ""));
            if (!string.IsNullOrEmpty(options.Domain))
                sb.Append("; domain=").Append(options.Domain);
            if (!string.IsNullOrEmpty(options.Path))
                sb.Append("; path=").Append(options.Path);
            if (options.Expires.HasValue)
                sb.Append("; expires=").Append(options.Expires.Value.ToUniversalTime().ToString("ddd, dd-MMM-yyyy HH:mm:ss", CultureInfo.InvariantCulture)).Append(" GMT");
            if (options.Secure)
                sb.Append("; secure");
            if (options.HttpOnly)
                sb.Append("; HttpOnly");
            if (options.SameSite.HasValue)
                sb.Append("; SameSite=").Append(options.SameSite.Value.ToString());
            _response.AppendHeader("Set-Cookie", sb.ToString());
        }

        /// <summary>Tells the client to drop the cookie (empty value, expired in 1970).</summary>
        public void Delete(string key, CookieOptions options)
        {
            // Katana's Delete first strips Set-Cookie headers already written in this response for
            // the same key. This stub only appends the expired cookie, so an earlier Set-Cookie
            // for the key stays in the response beside the deletion.
            options = options ?? new CookieOptions();
            Append(key, "", new CookieOptions
            {
                Domain = options.Domain,
                Path = options.Path,
                Expires = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc),
                Secure = options.Secure,
                HttpOnly = options.HttpOnly,
                SameSite = options.SameSite
            });
        }
    }
}
