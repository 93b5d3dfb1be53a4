/*
 * Converts a byte array to uppercase two-digit hex text, e.g. {0x0A, 0xFF} gives "0AFF", or to
 * standard Base64 text.
 */
using System;
using System.Linq;

namespace Elrarel.Share.Extensions
{
  public static class ByteExtensions
  {
    public static string ToHexString(this byte[] bytes) => bytes.Select(t => t.ToString("X2")).Aggregate(string.Empty, (a, b) => a + b);
    public static string ToBase64(this byte[] array)
    {
      string base64 = System.Convert.ToBase64String(array);
      return base64;
    }
  }
}
