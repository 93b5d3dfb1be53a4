// Stand-in for Microsoft.Owin.Infrastructure's ICookieManager / ChunkingCookieManager (package
// Microsoft.Owin, not served here). A value longer than ChunkSize is written as the cookie
// "name=chunks:N" plus "nameC1" ... "nameCN"; reading puts the pieces back together.
using System;
using System.Globalization;
using System.Text;
using Microsoft.Owin;

namespace Microsoft.Owin.Infrastructure
{
    public interface ICookieManager
    {
        string GetRequestCookie(IOwinContext context, string key);
        void AppendResponseCookie(IOwinContext context, string key, string value, CookieOptions options);
        void DeleteCookie(IOwinContext context, string key, CookieOptions options);
    }

    public class ChunkingCookieManager : ICookieManager
    {
        private const string ChunkCountPrefix = "chunks:";

        public ChunkingCookieManager()
        {
            ChunkSize = 4050;
            ThrowForPartialCookies = true;
        }

        /// <summary>Largest value written in one cookie; null writes the value whole.</summary>
        public int? ChunkSize { get; set; }

        /// <summary>Throw when a chunked cookie arrives with pieces missing (else treat it as absent).</summary>
        public bool ThrowForPartialCookies { get; set; }

        public string GetRequestCookie(IOwinContext context, string key)
        {
            var cookies = context.Request.Cookies;
            var value = cookies[key];
            var count = ParseChunkCount(value);
            if (count <= 0)
                return value;

            var sb = new StringBuilder();
            for (var i = 1; i <= count; i++)
            {
                var chunk = cookies[key + "C" + i.ToString(CultureInfo.InvariantCulture)];
                if (chunk == null)
                {
                    if (ThrowForPartialCookies)
                        throw new FormatException("The chunked cookie '" + key + "' is incomplete: piece " + i + " of " + count + " is missing.");
                    return null;
                }
                sb.Append(chunk);
            }
            return sb.ToString();
        }

        public void AppendResponseCookie(IOwinContext context, string key, string value, CookieOptions options)
        {
            value = value ?? "";
            var cookies = context.Response.Cookies;
            // Katana's ChunkingCookieManager measures the URL-escaped value, together with the
            // escaped key and the cookie attributes, against ChunkSize, and throws when they leave
            // no room for data. This stub measures only the raw value and never throws. An escaped
            // piece and its Set-Cookie line can therefore come out longer than ChunkSize.
            if (!ChunkSize.HasValue || value.Length <= ChunkSize.Value)
            {
                cookies.Append(key, value, options);
                return;
            }

            var size = Math.Max(1, ChunkSize.Value);
            var count = (value.Length + size - 1) / size;
            cookies.Append(key, ChunkCountPrefix + count.ToString(CultureInfo.InvariantCulture), options);
            for (var i = 1; i <= count; i++)
            {
                var start = (i - 1) * size;
                var piece = value.Substring(start, Math.Min(size, value.Length - start));
                cookies.Append(key + "C" + i.ToString(CultureInfo.InvariantCulture), piece, options);
            }
        }

        public void DeleteCookie(IOwinContext context, string key, CookieOptions options)
        {
            var count = ParseChunkCount(context.Request.Cookies[key]);
            context.Response.Cookies.Delete(key, options);
            for (var i = 1; i <= count; i++)
                context.Response.Cookies.Delete(key + "C" + i.ToString(CultureInfo.InvariantCulture), options);
        }

        private static int ParseChunkCount(string value)
        {
            if (value != null && value.StartsWith(ChunkCountPrefix, StringComparison.Ordinal)
                && int.TryParse(value.Substring(ChunkCountPrefix.Length), NumberStyles.None, CultureInfo.InvariantCulture, out var count))
                return count;
            return 0;
        }
    }
}
