/*
 * Small conversions: nullable ints default to zero, a nullable long becomes a leading-zero mobile
 * string, and number arrays become comma-joined strings.
 */
using System;
using System.Linq;

namespace Elrarel.Share.Extensions
{
  public static class NumericExtensions
  {
    public static int ToDefaultZero(this int? input)
    {
      try
      {
        if (input.HasValue)
          return input.Value;
        else
          return 0;
      }
      catch (Exception)
      {
        throw new InvalidCastException();
      }
    }
    public static int NullToZero(this int? param)
    {
      if (!param.HasValue)
        return 0;
      else
        return param.Value;
    }

    /// <summary>A mobile number kept as a number (9xxxxxxxxx) written as the users' string form, 09xxxxxxxxx.</summary>
    public static string ToStrMobileNumber(this long? param)
    {
      // Null stays null rather than becoming an empty string.
      if (!param.HasValue)
        return null;
      return "0" + param.Value.ToString();
    }

    public static string ToSplilitString(this long[] array)
    {
      // Joins without spaces, e.g. {4, 7} gives "4,7"; an empty array gives an empty string.
      return string.Join<long>(",", array.ToArray<long>());
    }

    public static string ToSplilitString(this int[] array)
    {
      return string.Join<int>(",", array.ToArray<int>());
    }
  }
}
