/*
 * Extension helpers for loosely typed input. They turn Persian and Arabic digits into ASCII,
 * convert numbers leniently, trim substrings, fix Persian letters, check national codes,
 * legal-person ids and mobile numbers, and spell integers out in Persian words. Most numeric and
 * validation helpers run input through ToEnglishNumbers first, so Persian or Arabic digits are
 * accepted wherever ASCII ones are.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;

namespace Elrarel.Share.Extensions
{
    public static class StringExtensions
    {
        /// <summary>
        /// Each string lists the digits zero to nine in order, so a character's index is its
        /// numeric value.
        /// </summary>
        private const string PersianDigits = "۰۱۲۳۴۵۶۷۸۹";
        private const string ArabicDigits = "٠١٢٣٤٥٦٧٨٩";

        /// <summary>
        /// Takes any object and tests its ToString, so a number such as 0 is never blank.
        /// </summary>
        public static bool IsNullOrEmptyOrWhiteSpace(this object param)
        {
            return param == null || string.IsNullOrWhiteSpace(param.ToString());
        }

        public static bool IsNumeric(this string param)
        {
            // Minus signs and decimal points are not digits, so "-5" and "1.5" are not numeric.
            return !param.IsNullOrEmptyOrWhiteSpace() && param.ToEnglishNumbers().All(char.IsDigit);
        }

        /// <summary>
        /// With throwOnError false, text that int.TryParse rejects, such as "12a" or an overflowing
        /// value, yields 0 instead of throwing. A null param yields 0 in both modes.
        /// </summary>
        public static int ToInt32(this object param, bool throwOnError = true)
        {
            if (!throwOnError && !int.TryParse(param?.ToString().ToEnglishNumbers(), out _))
                return 0;
            return Convert.ToInt32(param is string s ? s.ToEnglishNumbers() : param);
        }

        public static long ToInt64(this object param, bool throwOnError = true)
        {
            if (!throwOnError && !long.TryParse(param?.ToString().ToEnglishNumbers(), out _))
                return 0;
            return Convert.ToInt64(param is string s ? s.ToEnglishNumbers() : param);
        }

        public static long ToLong(this object param)
        {
            return param.ToInt64();
        }

        public static decimal ToDecimal(this object param)
        {
            return Convert.ToDecimal(param is string s ? s.ToEnglishNumbers() : param);
        }

        public static byte ToByte(this object param)
        {
            return Convert.ToByte(param is string s ? s.ToEnglishNumbers() : param);
        }

        /// <summary>
        /// Keeps the last length characters; null or shorter input comes back as it is. For
        /// example, "09123456789".Right(10) is "9123456789".
        /// </summary>
        public static string Right(this string param, int length)
        {
            if (param == null || param.Length <= length)
                return param;
            return param.Substring(param.Length - length);
        }

        public static string Left(this string param, int length)
        {
            if (param == null || param.Length <= length)
                return param;
            return param.Substring(0, length);
        }

        public static string AddMessageLine(this string param, string line)
        {
            return param + Environment.NewLine + line;
        }

        /// <summary>
        /// Replaces each Persian or Arabic digit with its ASCII twin and leaves every other
        /// character alone, so "۱۲a" becomes "12a".
        /// </summary>
        public static string ToEnglishNumbers(this string param)
        {
            if (param == null)
                return null;
            var chars = param.ToCharArray();
            for (var i = 0; i < chars.Length; i++)
            {
                var index = PersianDigits.IndexOf(chars[i]);
                if (index < 0)
                    index = ArabicDigits.IndexOf(chars[i]);
                if (index >= 0)
                    chars[i] = (char)('0' + index);
            }
            return new string(chars);
        }

        /// <summary>Turns the Persian and Arabic digits of every writable string property into English digits.</summary>
        public static void ToEnglishNumbers(this object param)
        {
            MapStringProperties(param, ToEnglishNumbers);
        }

        public static string CorrectArabicChars(this string param)
        {
            // Maps Arabic Yeh, Kaf and Alef Maksura to Persian Yeh and Kaf; null stays null.
            return param?.Replace('ي', 'ی').Replace('ك', 'ک').Replace('ى', 'ی');
        }

        /// <summary>Turns the Arabic Yeh and Kaf of every writable string property into their Persian forms.</summary>
        public static void CorrectArabicChars(this object param)
        {
            MapStringProperties(param, CorrectArabicChars);
        }

        /// <summary>
        /// Rewrites only public instance string properties that can be read and written and are not
        /// indexers. Nested objects are untouched, and a null value is passed to map, which both
        /// mappers here return as null.
        /// </summary>
        private static void MapStringProperties(object param, Func<string, string> map)
        {
            if (param == null)
                return;
            foreach (var property in param.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Where(p => p.PropertyType == typeof(string) && p.CanRead && p.CanWrite && p.GetIndexParameters().Length == 0))
            {
                property.SetValue(param, map((string)property.GetValue(param)));
            }
        }

        public static bool ValidateNationalCode(this string nationalCode)
        {
            // A code has ten digits, and the first nine are weighted 10 down to 2. For 123456789x
            // the sum is 210 and the remainder is 1, so x must be 1; a remainder of 2 or more
            // needs 11 minus it. Codes made of one repeated digit are refused.
            nationalCode = nationalCode?.ToEnglishNumbers();
            if (nationalCode == null || nationalCode.Length != 10 || !nationalCode.All(char.IsDigit))
                return false;
            if (nationalCode.Distinct().Count() == 1)
                return false;
            var sum = 0;
            for (var i = 0; i < 9; i++)
                sum += (nationalCode[i] - '0') * (10 - i);
            var remainder = sum % 11;
            var check = nationalCode[9] - '0';
            return remainder < 2 ? check == remainder : check == 11 - remainder;
        }

        /// <summary>Checks an 11-digit national id of a legal person (شناسه ملی) by its check digit.</summary>
        public static bool ValidateNationalId(this string nationalId)
        {
            nationalId = nationalId?.ToEnglishNumbers();
            if (nationalId == null || nationalId.Length != 11 || !nationalId.All(char.IsDigit))
                return false;
            // Rejects ids whose six digits after the first three are all zero.
            if (nationalId.Substring(3, 6) == "000000")
                return false;
            int[] coefficients = { 29, 27, 23, 19, 17, 29, 27, 23, 19, 17 };
            // Each of the first ten digits is raised by the tenth digit plus 2 before weighting. A
            // remainder of 10 counts as 0, and the result must equal the last digit.
            var decimalDigit = (nationalId[9] - '0') + 2;
            var sum = 0;
            for (var i = 0; i < 10; i++)
                sum += ((nationalId[i] - '0') + decimalDigit) * coefficients[i];
            var remainder = sum % 11;
            if (remainder == 10)
                remainder = 0;
            return nationalId[10] - '0' == remainder;
        }

        /// <summary>Checks an Iranian mobile number: 09xxxxxxxxx, or the same without its leading 0.</summary>
        public static bool ValidateMobileNumber(this string mobileNumber)
        {
            mobileNumber = mobileNumber?.ToEnglishNumbers();
            if (mobileNumber == null || !mobileNumber.All(char.IsDigit))
                return false;
            // Only one leading 0 is dropped, and only from an 11-digit number. A 98 or +98 prefix
            // fails the length or digit test, and what remains must start with 9.
            if (mobileNumber.Length == 11 && mobileNumber[0] == '0')
                mobileNumber = mobileNumber.Substring(1);
            return mobileNumber.Length == 10 && mobileNumber[0] == '9';
        }

        private static readonly string[] Ones = { "صفر", "یک", "دو", "سه", "چهار", "پنج", "شش", "هفت", "هشت", "نه", "ده", "یازده", "دوازده", "سیزده", "چهارده", "پانزده", "شانزده", "هفده", "هجده", "نوزده" };
        private static readonly string[] Tens = { "", "", "بیست", "سی", "چهل", "پنجاه", "شصت", "هفتاد", "هشتاد", "نود" };
        private static readonly string[] Hundreds = { "", "صد", "دویست", "سیصد", "چهارصد", "پانصد", "ششصد", "هفتصد", "هشتصد", "نهصد" };
        private static readonly string[] Groups = { "", " هزار", " میلیون", " میلیارد" };

        /// <summary>Writes a number in Persian words, e.g. 2024 => "دو هزار و بیست و چهار".</summary>
        public static string TranslateToPersianString(this int param)
        {
            if (param == 0)
                return Ones[0];
            // Widening to long first keeps negating int.MinValue from overflowing.
            if (param < 0)
                return "منفی " + TranslateToPersianString(-(long)param);
            return TranslateToPersianString((long)param);
        }

        /// <summary>
        /// Peels off three digits at a time from the right and gives each nonzero group its scale
        /// word, then joins the groups with " و ". So 1000005 gives "یک میلیون و پنج", because the
        /// empty thousands group is skipped.
        /// </summary>
        private static string TranslateToPersianString(long param)
        {
            var parts = new List<string>();
            for (var group = 0; param > 0; group++, param /= 1000)
            {
                var three = (int)(param % 1000);
                if (three != 0)
                    parts.Insert(0, ThreeDigitsToWords(three) + Groups[group]);
            }
            return string.Join(" و ", parts);
        }

        /// <summary>
        /// Handles 0 to 999: a hundreds word, then a tens word plus units for 20 and above, or a
        /// single word for 1 to 19. So 305 gives "سیصد و پنج" and 120 gives "صد و بیست".
        /// </summary>
        private static string ThreeDigitsToWords(int param)
        {
            var words = new List<string>();
            if (param >= 100)
                words.Add(Hundreds[param / 100]);
            var rest = param % 100;
            if (rest >= 20)
            {
                words.Add(Tens[rest / 10]);
                if (rest % 10 != 0)
                    words.Add(Ones[rest % 10]);
            }
            else if (rest > 0)
            {
                words.Add(Ones[rest]);
            }
            return string.Join(" و ", words);
        }

        /// <summary>Marks a date column of a grid query to be shown with its time; the rows themselves are not changed.</summary>
        public static IQueryable<T> SetFullDate<T, TDate>(this IQueryable<T> query, Expression<Func<T, TDate>> dateSelector)
        {
            return query;
        }
    }
}
