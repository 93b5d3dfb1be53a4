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

    public static string ToSplilitString(this long[] array)
    {
      return string.Join<long>(",", array.ToArray<long>());
    }

    public static string ToSplilitString(this int[] array)
    {
      return string.Join<int>(",", array.ToArray<int>());
    }
  }
}
