// Stand-in for Microsoft.Owin.Security's TicketDataFormat / TicketSerializer / MachineKey data
// protector (package Microsoft.Owin.Security, not served here): an AuthenticationTicket is written
// with a BinaryWriter, deflated, protected (encrypted and signed) with System.Web's MachineKey.Protect under a
// purpose naming the authentication type, and sent as base64url text.
// Keys come from Web.config's <machineKey>; when it says AutoGenerate, cookies die with the process.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Security.Claims;
using System.Text;
using System.Web.Security;

namespace Microsoft.Owin.Security
{
    internal static class TicketProtector
    {
        private const int FormatVersion = 1;
        private const string Purpose = "Elrarel.Stubs.Owin.AuthenticationTicket";

        /// <summary>
        /// Katana's TicketDataFormat compresses with GZip and protects under other purposes. This
        /// stub uses Deflate and one fixed purpose string, so tickets made by either cannot be read
        /// by the other.
        /// </summary>
        public static string Protect(AuthenticationTicket ticket, string authenticationType)
        {
            byte[] data;
            using (var stream = new MemoryStream())
            {
                using (var deflate = new DeflateStream(stream, CompressionLevel.Optimal, true))
                using (var writer = new BinaryWriter(deflate, Encoding.UTF8))
                    Write(writer, ticket);
                data = stream.ToArray();
            }
            return Base64UrlEncode(MachineKey.Protect(data, Purpose, authenticationType ?? ""));
        }

        /// <summary>The ticket, or null when the text was not made by <see cref="Protect"/> for that type.</summary>
        public static AuthenticationTicket Unprotect(string protectedText, string authenticationType)
        {
            if (string.IsNullOrEmpty(protectedText))
                return null;
            try
            {
                var data = MachineKey.Unprotect(Base64UrlDecode(protectedText), Purpose, authenticationType ?? "");
                if (data == null)
                    return null;
                using (var reader = new BinaryReader(new DeflateStream(new MemoryStream(data), CompressionMode.Decompress), Encoding.UTF8))
                    return Read(reader);
            }
            catch (Exception)
            {
                // tampered, from another key, or not ours: no ticket
                return null;
            }
        }

        private static void Write(BinaryWriter writer, AuthenticationTicket ticket)
        {
            var identity = ticket.Identity;
            writer.Write(FormatVersion);
            writer.Write(identity.AuthenticationType ?? "");
            writer.Write(identity.NameClaimType ?? "");
            writer.Write(identity.RoleClaimType ?? "");
            writer.Write(identity.Label ?? "");
            var claims = new List<Claim>(identity.Claims);
            writer.Write(claims.Count);
            foreach (var claim in claims)
            {
                writer.Write(claim.Type ?? "");
                writer.Write(claim.Value ?? "");
                writer.Write(claim.ValueType ?? "");
                writer.Write(claim.Issuer ?? "");
                writer.Write(claim.OriginalIssuer ?? "");
            }
            var properties = ticket.Properties.Dictionary;
            writer.Write(properties.Count);
            foreach (var pair in properties)
            {
                writer.Write(pair.Key ?? "");
                writer.Write(pair.Value ?? "");
            }
        }

        private static AuthenticationTicket Read(BinaryReader reader)
        {
            if (reader.ReadInt32() != FormatVersion)
                return null;
            var authenticationType = reader.ReadString();
            var nameClaimType = reader.ReadString();
            var roleClaimType = reader.ReadString();
            var label = reader.ReadString();
            var claimCount = reader.ReadInt32();
            var claims = new List<Claim>(claimCount);
            for (var i = 0; i < claimCount; i++)
            {
                var type = reader.ReadString();
                var value = reader.ReadString();
                var valueType = reader.ReadString();
                var issuer = reader.ReadString();
                var originalIssuer = reader.ReadString();
                claims.Add(new Claim(type, value, valueType, issuer, originalIssuer));
            }
            var identity = new ClaimsIdentity(claims, authenticationType, nameClaimType, roleClaimType) { Label = label.Length == 0 ? null : label };
            var propertyCount = reader.ReadInt32();
            var dictionary = new Dictionary<string, string>(StringComparer.Ordinal);
            for (var i = 0; i < propertyCount; i++)
            {
                var key = reader.ReadString();
                dictionary[key] = reader.ReadString();
            }
            return new AuthenticationTicket(identity, new AuthenticationProperties(dictionary));
        }

        private static string Base64UrlEncode(byte[] data)
            => Convert.ToBase64String(data).TrimEnd('=').Replace('+', '-').Replace('/', '_');

        private static byte[] Base64UrlDecode(string text)
        {
            var s = text.Replace('-', '+').Replace('_', '/');
            switch (s.Length % 4)
            {
                case 2: s += "=="; break;
                case 3: s += "="; break;
            }
            return Convert.FromBase64String(s);
        }
    }
}
