/*
 * Extension methods that convert dates between the Gregorian and Persian (Shamsi) calendars,
 * format them as text or compact integers, and measure and add calendar periods. A DateTime counts
 * as Gregorian only when its year lies strictly between 1900 and 2100; any other DateTime is read
 * as holding Persian year, month and day values directly in its fields. Most methods first call
 * IsMiladi and, where needed, ToMiladiDateTime to bring input into Gregorian form. They then read
 * the Persian parts through System.Globalization.PersianCalendar, and where period arithmetic is
 * needed they build NodaTime PersianArithmetic dates. Periods travel in PeriodModel, which
 * ToPeriodModel parses from text, ShamsiPeriodIncludeStartEnd computes, AddShamsiPeriodModel
 * applies and ToStringPeriod prints in Persian.
 */
using System;
using System.Globalization;
using Elrarel.Share.Extensions.Models;
using NodaTime;

namespace Elrarel.Share.Extensions
{
  public static class DateTimeExtensions
  {
    public static string ToMiladiDateTimeString(this DateTime param)
    {
      // Uses the invariant culture's general pattern, so the text does not depend on the machine's
      // culture.
      return param.ToString(CultureInfo.InvariantCulture);
    }

    public static string ToShortMiladiDateStringByDash(this DateTime param)
    {

      // Persian-valued input is first turned into the Gregorian date, so the dashed text always
      // shows a Gregorian date.
      var miladiParam = param;
      if (!IsMiladi(param))
      {
        miladiParam = ToMiladiDateTime(param);
      }
      return miladiParam.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
    }

    public static DateTime ToMiladiDateTime(this string param)
    {
      try
      {
        // Persian or Arabic-Indic digits are normalised first, so Convert.ToInt32 can parse every
        // part.
        param = StringExtensions.ToEnglishNumbers(param);
        int second, minute, hour, year, month, day;
        second = minute = hour = year = month = day = 0;
        // Date and time parts may be separated by any mix of these characters, so both "1402/07/15
        // 10:30" and "2023-10-07T10:30:00" split into year, month, day, then optional hour, minute
        // and second.
        var splitteds = param.Split(new[] { ':', '/', '-', 'T', ' ' }, StringSplitOptions.RemoveEmptyEntries);
        // With fewer than three parts, year, month and day stay 0, which is outside the Gregorian
        // range, so PersianCalendar rejects them and the catch returns the current time.
        if (splitteds.Length >= 3)
        {
          year = Convert.ToInt32(splitteds[0]);
          month = Convert.ToInt32(splitteds[1]);
          day = Convert.ToInt32(splitteds[2]);
        }
        if (splitteds.Length >= 4)
          hour = Convert.ToInt32(splitteds[3]);
        if (splitteds.Length >= 5)
          minute = Convert.ToInt32(splitteds[4]);
        if (splitteds.Length >= 6)
          second = Convert.ToInt32(splitteds[5]);

        // The year alone picks the calendar. For example, "1402/07/15 10:30" goes through
        // PersianCalendar and comes out as 2023-10-07 10:30.
        if (IsMiladi(year))
        {
          return new DateTime(year, month, day, hour, minute, second, 0);
        }
        else
        {
          var pr = new PersianCalendar();
          var ret = pr.ToDateTime(year, month, day, hour, minute, second, 0).ToMiladiDateTime();
          return ret;
        }
      }
      catch (Exception)
      {
        // Any parse or range failure gives DateTime.Now instead of an exception, so callers cannot
        // tell a bad string from the current moment.
        return DateTime.Now;
      }

    }
    public static DateTime ToMiladiDateTime(this DateTime param)
    {
      // Gregorian-range values are returned unchanged. Only values whose fields hold a Persian
      // date are converted.
      if (IsMiladi(param))
        return param;
      var instant = new NodaTime.LocalDate(param.Year, param.Month, param.Day, NodaTime.CalendarSystem.PersianArithmetic);
      LocalDate converted = instant.WithCalendar(NodaTime.CalendarSystem.Iso);
      // Hour, minute and second carry over from the input. Milliseconds are dropped and Kind
      // becomes Unspecified.
      return new DateTime(converted.Year, converted.Month, converted.Day, param.Hour, param.Minute, param.Second);

    }
    public static bool Between(this DateTime param, DateTime from, DateTime to)
    {
      // Both ends are inclusive and the time of day is compared too.
      if (param >= from && param <= to)
      {
        return true;
      }
      return false;
    }

    public static bool BetweenFromToday(this DateTime param, int before, int after)
    {
      // The offsets are in days from the current moment, so before=-7 and after=3 cover from 7
      // days ago to 3 days ahead, at the current time of day.
      DateTime fromdate = DateTime.Now.AddDays(before);
      DateTime todate = DateTime.Now.AddDays(after);
      if (param >= fromdate && param <= todate)
      {
        return true;
      }
      return false;
    }

    public static DateTime ShamsiYearMonthToMiladiFirstDateOfMonth(this DateTime param, int ShamsiYear, int ShamsiMonth)
    {
      // A zero year or month means the current Persian year or month.
      if (ShamsiYear == 0)
        ShamsiYear = ToShamsiYear(DateTime.Now);
      if (ShamsiMonth == 0)
        ShamsiMonth = ToShamsiMonth(DateTime.Now);
      var pr = new PersianCalendar();
      // Returns midnight on day 1 of that Persian month, as an ordinary Gregorian DateTime.
      var ret = pr.ToDateTime(ShamsiYear, ShamsiMonth, 1, 0, 0, 0, 0);
      return ret;


    }
    public static DateTime ShamsiYearMonthToMiladiLastDateOfMonth(this DateTime param, int ShamsiYear, int ShamsiMonth)
    {
      if (ShamsiYear == 0)
        ShamsiYear = ToShamsiYear(DateTime.Now);
      if (ShamsiMonth == 0)
        ShamsiMonth = ToShamsiMonth(DateTime.Now);
      var pr = new PersianCalendar();
      // The month length comes from PersianCalendar, for example 31 for month 1, so the result is
      // the last millisecond of the month's last day.
      int days = pr.GetDaysInMonth(ShamsiYear, ShamsiMonth);
      var ret = pr.ToDateTime(ShamsiYear, ShamsiMonth, days, 23, 59, 59, 999);
      return ret;


    }

    public static DateTime ToEndTimeOfDate(this DateTime param)
    {
      // Moving to the next day and taking one tick off gives 23:59:59.9999999 on the original
      // date. For DateTime.MaxValue's date, AddDays throws.
      param = param.AddDays(1);


      // new DateTime(y, m, d) drops the original Kind, so the result is Unspecified.
      return new DateTime(param.Year, param.Month, param.Day).AddTicks(-1);
    }

    public static DateTime? ToEndTimeOfDate(this DateTime? param)
    {
      // A null input stays null.
      if (!param.HasValue)
        return param;
      var val = param.Value;
      return val.ToEndTimeOfDate();
    }

    public static DateTime ToStartTimeOfDate(this DateTime param)
    {
      // Midnight of the same date, with Kind reset to Unspecified.
      return new DateTime(param.Year, param.Month, param.Day);
    }

    public static DateTime? ToStartTimeOfDate(this DateTime? param)
    {
      if (!param.HasValue)
        return param;
      var val = param.Value;
      return val.ToStartTimeOfDate();
    }
    public static string ToShortDateTimeString(this DateTime param)
    {
      // Both parts use the current thread culture's short patterns.
      return param.ToShortDateString() + " (" + param.ToShortTimeString() + ")";
    }
    public static DateTime MergeTime(this DateTime param, TimeSpan? time)
    {
      if (!time.HasValue)
      {
        return param;
      }
      else
        return new DateTime(param.Year, param.Month, param.Day, time.Value.Hours, time.Value.Minutes, time.Value.Seconds);


    }

    /// <summary>
    /// Measures the span from from through to, with both days counted, as a Persian-calendar
    /// period.
    /// </summary>
    public static PeriodModel ShamsiPeriodIncludeStartEnd(this DateTime from, DateTime to)
    {
      if (!IsMiladi(from))
      {
        from = ToMiladiDateTime(from);
      }
      if (!IsMiladi(to))
      {
        to = ToMiladiDateTime(to);
      }
      // Persian year, month and day are read with the BCL calendar, then rebuilt as NodaTime dates
      // so Period.Between can count calendar months and years.
      var calendar = new System.Globalization.PersianCalendar();
      var fromYear = calendar.GetYear(from);
      var fromMonth = calendar.GetMonth(from);
      var fromDay = calendar.GetDayOfMonth(from);

      var toYear = calendar.GetYear(to);
      var toMonth = calendar.GetMonth(to);
      var toDay = calendar.GetDayOfMonth(to);

      var fromLocalDate = new NodaTime.LocalDate(fromYear, fromMonth, fromDay, NodaTime.CalendarSystem.PersianArithmetic);
      var toLocalTo = new NodaTime.LocalDate(toYear, toMonth, toDay, NodaTime.CalendarSystem.PersianArithmetic);


      // The end is moved one day forward so the last day counts. For example, 1402/01/01 to
      // 1402/01/31 becomes 1 month and 0 days, and a 10-day span within one month becomes 1 week
      // and 3 days.
      var period = NodaTime.Period.Between(fromLocalDate, toLocalTo.PlusDays(1), NodaTime.PeriodUnits.AllDateUnits);

      PeriodModel ret = new PeriodModel()
      {
        Days = period.Days,
        Weeks = period.Weeks,
        Months = period.Months,
        Years = period.Years,
        TotalDays = (to.AddDays(1) - from).Days
      };

      return ret;
    }

    public static PeriodModel ShamsiPeriodIncludeStartEnd(this DateTime from, DateTime to, string includedPeriods)
    {
      if (!IsMiladi(from))
      {
        from = ToMiladiDateTime(from);
      }
      if (!IsMiladi(to))
      {
        to = ToMiladiDateTime(to);
      }
      var calendar = new System.Globalization.PersianCalendar();
      var fromYear = calendar.GetYear(from);
      var fromMonth = calendar.GetMonth(from);
      var fromDay = calendar.GetDayOfMonth(from);

      var toYear = calendar.GetYear(to);
      var toMonth = calendar.GetMonth(to);
      var toDay = calendar.GetDayOfMonth(to);

      var fromLocalDate = new NodaTime.LocalDate(fromYear, fromMonth, fromDay, NodaTime.CalendarSystem.PersianArithmetic);
      var toLocalTo = new NodaTime.LocalDate(toYear, toMonth, toDay, NodaTime.CalendarSystem.PersianArithmetic);
      // Only the units named by the letters D, W, M and Y take part, and the match is
      // case-sensitive. For example, "MD" on a 45-day span folds any weeks into days.
      var parseunist = NodaTime.PeriodUnits.None;
      if (includedPeriods.Contains("D"))
      {
        parseunist |= NodaTime.PeriodUnits.Days;
      }
      if (includedPeriods.Contains("W"))
      {
        parseunist |= NodaTime.PeriodUnits.Weeks;
      }
      if (includedPeriods.Contains("M"))
      {
        parseunist |= NodaTime.PeriodUnits.Months;
      }
      if (includedPeriods.Contains("Y"))
      {
        parseunist |= NodaTime.PeriodUnits.Years;
      }

      var period = NodaTime.Period.Between(fromLocalDate, toLocalTo.PlusDays(1), parseunist);

      PeriodModel ret = new PeriodModel()
      {
        Days = includedPeriods.Contains("D") ? period.Days : 0,
        Weeks = includedPeriods.Contains("W") ? period.Weeks : 0,
        Months = includedPeriods.Contains("M") ? period.Months : 0,
        Years = includedPeriods.Contains("Y") ? period.Years : 0,
        TotalDays = (to.AddDays(1) - from).Days
      };

      return ret;
    }

    /// <summary>
    /// Parses text such as "1Y2M3D" into a PeriodModel. Blank text gives null.
    /// </summary>
    public static PeriodModel ToPeriodModel(this string param)
    {
      if (string.IsNullOrWhiteSpace(param))
        return null;
      var period = new PeriodModel();

      int i = 0;
      while (i < param.Length)
      {
        int value = 0;
        while (i < param.Length && char.IsDigit(param[i]))
        {
          // Consecutive digits build one decimal value. A unit letter with no digits before it
          // adds 0.
          value = value * 10 + (param[i] - '0');
          i++;
        }

        // Digits at the end with no unit letter after them are dropped.
        if (i < param.Length)
        {
          char unit = param[i];
          switch (unit)
          {
            case 'Y':
              // Repeated units add up, so "2D3D" gives 5 days.
              period.Years += value;
              break;
            case 'M':
              period.Months += value;
              break;
            case 'W':
              period.Weeks += value;
              break;
            case 'D':
              period.Days += value;
              break;
            default:
              // Only uppercase Y, M, W and D are accepted. Any other character, including a
              // lowercase letter or a space, throws.
              throw new ArgumentException($"Invalid period type '{unit}' in the input string.");
          }

          i++;
        }
      }

      // An approximate day count with 30-day months and 365-day years: "1Y2M3D" gives 3 + 60 + 365
      // = 428.
      period.TotalDays = period.Days + period.Weeks * 7 + period.Months * 30 + period.Years * 365;

      return period;
    }

    public static DateTime AddShamsiPeriodModel(this DateTime starDateTime, PeriodModel param)
    {
      if (!IsMiladi(starDateTime))
      {
        starDateTime = ToMiladiDateTime(starDateTime);
      }
      // The start date is moved into NodaTime's Persian calendar so that months and years are
      // added as Persian months and years.
      var calendar = new System.Globalization.PersianCalendar();
      var fromYear = calendar.GetYear(starDateTime);
      var fromMonth = calendar.GetMonth(starDateTime);
      var fromDay = calendar.GetDayOfMonth(starDateTime);

      var fromLocalDate = new NodaTime.LocalDate(fromYear, fromMonth, fromDay, NodaTime.CalendarSystem.PersianArithmetic);

      // Units are applied largest first. When a month addition lands on a shorter month, NodaTime
      // clamps the day to that month's last day.
      var ret = fromLocalDate;
      if (param.Years != 0)
        ret = ret.PlusYears(param.Years);
      if (param.Months != 0)
        ret = ret.PlusMonths(param.Months);
      if (param.Weeks != 0)
        ret = ret.PlusWeeks(param.Weeks);
      if (param.Days != 0)
        ret = ret.PlusDays(param.Days);
      // The NodaTime date becomes a DateTime at midnight with Unspecified kind, so the start's
      // time of day is lost.
      return ret.ToDateTimeUnspecified();
    }

    public static string ToStringPeriod(this PeriodModel param)
    {
      string ret = "";
      // Each non-zero unit adds its number as Persian text plus the unit word, in the order years,
      // months, weeks, days. A period that is all zero gives an empty string.
      if (param.Years != 0)
        ret += " " + param.Years.TranslateToPersianString() + " سال ";
      if (param.Months != 0)
        ret += " " + param.Months.TranslateToPersianString() + " ماه ";
      if (param.Weeks != 0)
        ret += " " + param.Weeks.TranslateToPersianString() + " هفته ";
      if (param.Days != 0)
        ret += " " + param.Days.TranslateToPersianString() + " روز ";
      // Only the outer spaces are trimmed, so parts stay separated by more than one space.
      return ret.Trim();
    }

    /// <summary>
    /// These three read the Persian day, year and month from a value assumed to be Gregorian. No
    /// IsMiladi check is made.
    /// </summary>
    public static int ToShamsiDay(this DateTime param)
    {
      var pr = new PersianCalendar();
      return pr.GetDayOfMonth(param);
    }

    public static int ToShamsiYear(this DateTime param)
    {
      var pr = new PersianCalendar();
      return pr.GetYear(param);
    }

    public static int ToShamsiMonth(this DateTime param)
    {
      var pr = new PersianCalendar();
      return pr.GetMonth(param);
    }

    /// <summary>
    /// ToUniversalTime treats Unspecified values as local time. The seconds since 1970-01-01 UTC
    /// are rounded to the nearest whole second, so 00:00:01.6 UTC gives 2.
    /// </summary>
    public static long ToUnixEpochDate(this DateTime param) => (long)Math.Round((param.ToUniversalTime() - new DateTimeOffset(1970, 1, 1, 0, 0, 0, TimeSpan.Zero)).TotalSeconds);


    public static DateTime RetDefaultIfNull(this DateTime? param, DateTime defaultValue)
    {
      if (param.HasValue)
        return param.Value;
      else
        return defaultValue;
    }

    public static int ToShamsiShortNumber(this DateTime param)
    {
      string retstr = "";
      int year, month, day;
      // Values already holding a Persian date are used as they are. Gregorian values are converted
      // through PersianCalendar.
      if (!IsMiladi(param))
      {
        year = param.Year;
        month = param.Month;
        day = param.Day;
      }
      else
      {
        var pr = new PersianCalendar();
        year = pr.GetYear(param);
        month = pr.GetMonth(param);
        day = pr.GetDayOfMonth(param);
      }
      // The date is packed as yyyyMMdd digits, so 2023-10-07 gives 14020715, and these numbers
      // sort in date order.
      retstr = $"{year}{month.ToString("00")}{day.ToString("00")}";
      return retstr.ToInt32();
    }

    public static int ToMiladiShortNumber(this DateTime param)
    {
      string retstr = "";
      var year = param.Year;
      var month = param.Month;
      var day = param.Day;
      // Fields are packed as they stand with no calendar check, so 2023-10-07 gives 20231007.
      retstr = $"{year}{month.ToString("00")}{day.ToString("00")}";
      return retstr.ToInt32();
    }
    public static int ToShortTimeNumber(this DateTime param)
    {
      string retstr = "";
      // The time is packed as HHmmss. As an int, 09:05:07 keeps no leading zero and reads 90507.
      retstr = $"{param.Hour.ToString("00")}{param.Minute.ToString("00")}{param.Second.ToString("00")}";
      return retstr.ToInt32();
    }
    public static int ToShamsiShortNumber(this DateTime? param)
    {
      // A null date maps to 0.
      if (!param.HasValue)
        return 0;
      return param.Value.ToShamsiShortNumber();
    }


    public static string ToShamsiDateTimeString(this DateTime param)
    {
      string retstr = "";
      int year, month, day;
      if (!IsMiladi(param))
      {
        year = param.Year;
        month = param.Month;
        day = param.Day;
      }
      else
      {
        var pr = new PersianCalendar();
        year = pr.GetYear(param);
        month = pr.GetMonth(param);
        day = pr.GetDayOfMonth(param);
      }
      retstr = $"{year}/{month.ToString("00")}/{day.ToString("00")}";
      // The time is printed with the culture's long time pattern unless the value is exactly
      // 00:00:00 (milliseconds ignored), in which case a fixed "00:00:00" is written. For example,
      // 2023-10-07 14:05 prints as "1402/07/15 (…)" with 14:05:00 in the culture's format.
      if (!(param.Hour == 0 && param.Minute == 0) || param.Second != 0)
      {
        retstr += " (" + param.ToString("T") + ")";
      }
      else
      {
        retstr += " (00:00:00)";
      }
      return retstr;
    }

    public static string ToShamsiShortDateTimeString(this DateTime param)
    {
      string retstr = "";
      int year, month, day;
      if (!IsMiladi(param))
      {
        year = param.Year;
        month = param.Month;
        day = param.Day;
      }
      else
      {
        var pr = new PersianCalendar();
        year = pr.GetYear(param);
        month = pr.GetMonth(param);
        day = pr.GetDayOfMonth(param);
      }
      retstr = $"{year}/{month.ToString("00")}/{day.ToString("00")}";
      // Same rule as the long form, but with the culture's short time pattern and a fixed "00:00"
      // at midnight.
      if (!(param.Hour == 0 && param.Minute == 0) || param.Second != 0)
      {
        retstr += " (" + param.ToString("t") + ")";
      }
      else
      {
        retstr += " (00:00)";
      }
      return retstr;
    }

    public static string ToShamsiShortDateString(this DateTime param)
    {
      int year, month, day;
      if (!IsMiladi(param))
      {
        year = param.Year;
        month = param.Month;
        day = param.Day;
      }
      else
      {
        var pr = new PersianCalendar();
        year = pr.GetYear(param);
        month = pr.GetMonth(param);
        day = pr.GetDayOfMonth(param);
      }

      // The date alone, as yyyy/MM/dd in Persian digits order, for example "1402/07/15".
      return $"{year}/{month.ToString("00")}/{day.ToString("00")}";
    }

    public static string ToShamsiDateTimeString(this DateTime? param)
    {
      if (param.HasValue)
      {
        return param.Value.ToShamsiDateTimeString();
      }
      else
        return "";
    }

    public static string ToShamsiShortDateTimeString(this DateTime? param)
    {
      if (param.HasValue)
      {
        return param.Value.ToShamsiShortDateTimeString();
      }
      else
        return "";
    }

    public static string ToShamsiShortDateString(this DateTime? param)
    {
      if (param.HasValue)
      {
        return param.Value.ToShamsiShortDateString();
      }
      else
        return "";
    }


    public static bool IsMiladi(this DateTime param)
    {
      // Both bounds are exclusive, so years 1900 and 2100 count as Persian values.
      if (param.Year > 1900 && param.Year < 2100)
      {
        return true;
      }
      return false;
    }
    public static bool? IsMiladi(this DateTime? param)
    {
      if (param.HasValue)
      {
        return param.Value.IsMiladi();
      }
      // Null gives null, not false.
      return null;
    }

    /// <summary>
    /// Same bounds as the DateTime overload, applied to a bare year number, such as one parsed from
    /// text.
    /// </summary>
    public static bool IsMiladi(this int year)
    {
      if (year > 1900 && year < 2100)
      {
        return true;
      }
      return false;
    }

    public static int ToMiladiYear(this DateTime param)
    {
      if (param.IsMiladi())
      {
        return param.Year;
      }
      else
        return Convert.ToInt32(param.ToString("yyyy", CultureInfo.InvariantCulture));
    }

    public static int? ToMiladiYear(this DateTime? param)
    {
      if (param.HasValue)
      {
        return param.Value.ToMiladiYear();
      }
      // Null input gives null.
      return null;
    }
  }
}
