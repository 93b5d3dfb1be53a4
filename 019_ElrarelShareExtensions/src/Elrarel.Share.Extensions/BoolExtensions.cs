/*
 * Extension methods that turn booleans and nullable booleans into fixed Farsi words, and reduce
 * nullable or arbitrary values to a plain bool.
 */
using System;

namespace Elrarel.Share.Extensions
{
  public static class BoolExtensions
  {
    /// <summary>
    /// Null gets its own third word rather than the false word.
    /// </summary>
    public static string ToFarsi(this bool? input)
    {
      if (!input.HasValue)
      {
        return "نامشخص";
      }
      else
      {
        if (input.Value)
        {
          return "بلی";
        }
        else
        {
          return "خیر";
        }
      }
    }

    public static string ToFarsi(this bool input)
    {
      if (input)
      {
        return "بلی";
      }
      else
      {
        return "خیر";
      }
    }
    public static bool IsTrue(this bool? input)
    {
      if (!input.HasValue)
      {
        return false;
      }
      else
      {
        return input.Value;
      }
    }
    public static bool ToBool(this object input)
    {
      // Any other value goes through Convert.ToBoolean, so a string such as "yes" throws
      // FormatException.
      if (input is null)
      {
        return false;
      }
      else
        return Convert.ToBoolean(input);
    }
  }
}
