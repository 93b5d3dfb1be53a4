/*
 * Returns the Base64 text of an MD5 or SHA-512 digest of a string's UTF-8 bytes; the two static
 * methods are independent and share no state.
 */
using System;
using System.Text;
using System.Security.Cryptography;

namespace Elrarel.Utility
{
    public class HashingTools
    {
        public static string HashMD5(string password)
        {
            UTF8Encoding encoding = new UTF8Encoding();
            byte[] inbytes = encoding.GetBytes(password);
            byte[] outbytes = MD5.Create().ComputeHash(inbytes);
            // MD5's 16 bytes always give 24 Base64 characters.
            return Convert.ToBase64String(outbytes);
        }
        public static string HashSHA512(string password)
        {
            UTF8Encoding encoding = new UTF8Encoding();
            byte[] inbytes = encoding.GetBytes(password);
            byte[] outbytes;
            using (var sha512 = new SHA512Managed())
            {
                outbytes = sha512.ComputeHash(inbytes);
            }
            // SHA-512's 64 bytes always give 88 Base64 characters.
            return Convert.ToBase64String(outbytes);
        }
    }
}
