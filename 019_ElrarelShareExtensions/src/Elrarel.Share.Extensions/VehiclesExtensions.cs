/*
 * Converts nine-digit vehicle plate numbers between display and storage layouts, validates plates
 * and VINs, and works out vehicle age from a year. A plate is read by position as four groups: two
 * digits, a two-digit letter code from 01 to 34, three digits and two digits. Each formatter
 * slices those same positions and reorders them. The letter comes from the PlateNumber display
 * names or an inline switch. Year helpers compare values below 1500 with
 * DateTimeExtensions.ToShamsiYear and values above 1500 with ToMiladiYear for the current time.
 * Nullable and string overloads screen out null or blank input, then delegate to the int versions.
 */
using Elrarel.Share.Extensions;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;

namespace Elrarel.Share.Extensions
{
    public static class VehiclesExtensions
    {
        /// <summary>
        /// Letter codes 1 to 34 as stored in digits 3–4 of a plate; Plate2SymfaRead and
        /// Plate2HumanRead cast that pair to this enum and show its Display name.
        /// </summary>
        public enum PlateNumber
        {
            [Display(Name = "الف")] A = 1,
            [Display(Name = "ب")] B = 2,
            [Display(Name = "پ")] P = 3,
            [Display(Name = "ت")] T = 4,
            [Display(Name = "ث")] Se = 5,
            [Display(Name = "ج")] G = 6,
            [Display(Name = "چ")] Ch = 7,
            [Display(Name = "ح")] Hee = 8,
            [Display(Name = "خ")] Khe = 9,
            [Display(Name = "د")]D = 10,
            [Display(Name = "ذ")] Zal = 11,
            [Display(Name = "ر")] Re = 12,
            [Display(Name = "ز")] Ze = 13,
            [Display(Name = "ژ")] Jhe = 14,
            [Display(Name = "س")] Sin = 15,
            [Display(Name = "ش")] Shin = 16,
            [Display(Name = "ص")] Sad = 17,
            [Display(Name = "ض")] Zad = 18,
            [Display(Name = "ط")] Ta = 19,
            [Display(Name = "ظ")] Za = 20,
            [Display(Name = "ع")] Ein = 21,
            [Display(Name = "غ")] Ghein = 22,
            [Display(Name = "ف")] Fe = 23,
            [Display(Name = "ق")] Gh = 24,
            [Display(Name = "ک")] Ke = 25,
            [Display(Name = "گ")] Ge = 26,
            [Display(Name = "ل")] L = 27,
            [Display(Name = "م")] M = 28,
            [Display(Name = "ن")] N = 29,
            [Display(Name = "و")] V = 30,
            [Display(Name = "هـ")] H = 31,
            [Display(Name = "ی")] E = 32,
            /// <summary>
            /// Codes 33 and 34 display Latin letters rather than Persian ones; the switch tables in
            /// SipaadPlate2Farsi and Plate2Farsi give the same two letters.
            /// </summary>
            [Display(Name = "D")] Dip = 33,
            [Display(Name = "S")] Pol = 34

        }

        /// <summary>
        /// Returns null for null or blank text. Otherwise Convert.ToInt32 parses the text, and
        /// non-numeric text throws FormatException instead of returning null.
        /// </summary>
        public static bool? PlateNeedSymfa(this string input)
        {
            if (input.IsNullOrEmptyOrWhiteSpace())
                return null;
            return PlateNeedSymfa(Convert.ToInt32(input));
        }
        /// <summary>
        /// Returns false when the value counts as a recent year and true otherwise. Values below
        /// 1500 are compared on the ToShamsiYear scale and values above 1500 on the ToMiladiYear
        /// scale, both taken from DateTime.Now on every call.
        /// </summary>
        public static bool PlateNeedSymfa(this int input)
        {
            var plat = input;
            var shamsiYear = DateTimeExtensions.ToShamsiYear(DateTime.Now);
            var MiladiYear = DateTimeExtensions.ToMiladiYear(DateTime.Now);

            // Take Y as the current year on the matching scale. Then Y-4 up to 1499 gives false
            // and Y-5 gives true. A value of exactly 1500 matches neither branch and falls through
            // to true.
            if (plat < 1500 && plat > shamsiYear - 5)
                return false;
            else if (plat > 1500 && plat > MiladiYear - 5)
                return false;
            else
                return true;
        }
        /// <summary>
        /// Reorders a nine-digit plate as last pair, dash, three-digit group, letter, first pair.
        /// Example: 123456789 gives "12", code 34 (displayed S), "567" and "89", so the result is
        /// "89-567S12".
        /// </summary>
        public static string Plate2SymfaRead(this int plate)
        {
            string plate1;
            string Plate;
            string leftChars;
            string rightChars;
            string chara;
            string letter;
            plate1 = plate.ToString();
            // A nine-digit int never starts with zero, so the first group here is always 10–99.
            // Any other length returns the fixed error text shared with the other formatters.
            if (plate1.Length != 9)
                return "پلاک نامعتبر";
            Plate = plate1.Substring(0, 2);
            leftChars = plate1.Substring(2, 2);
            rightChars = plate1.Substring(4, 3);
            chara = plate1.Substring(7, 2);
            // The letter code is parsed from digits 3–4 and cast to PlateNumber, so 01 to 34
            // resolve to their Display names.
            letter = ExtensionService.GetDisplayName((PlateNumber)Int32.Parse(leftChars));

            plate1 = (chara + "-" + rightChars + letter + Plate).ToString();

            return plate1;

        }
        /// <summary>
        /// String counterpart of the int overload with the same layout. Because it works on text, a
        /// leading zero in the first group is kept. A non-digit letter code makes Int32.Parse
        /// throw.
        /// </summary>
        public static string Plate2SymfaRead(this string plate)
        {
            if (plate.IsNullOrEmptyOrWhiteSpace())
                return "پلاک نامعتبر";
            string plate1 = plate.ToString();
            if (plate1.Length != 9)
                return "پلاک نامعتبر";
            string Plate = plate1.Substring(0, 2);
            string leftChars = plate1.Substring(2, 2);
            string rightChars = plate1.Substring(4, 3);
            string chara = plate1.Substring(7, 2);
            string letter = ExtensionService.GetDisplayName((PlateNumber)Int32.Parse(leftChars));

            plate1 = (chara + "-" + rightChars  + letter + Plate).ToString();

            return plate1;

        }
        /// <summary>
        /// Null and 0 both return null. Only other values reach the int overload, so 0 is treated
        /// as no year here.
        /// </summary>
        public static bool? PlateNeedSymfa(this int? input)
        {
            if (input == null || input == 0)
                return null;
            return PlateNeedSymfa(input.Value);
        }

        /// <summary>
        /// Returns -1 for null, blank or unparsable text. The catch turns a FormatException or
        /// OverflowException from Convert.ToInt32 into the same -1.
        /// </summary>
        public static int VehicleAge(this string input)
        {
            try
            {
                if (input.IsNullOrEmptyOrWhiteSpace())
                    return -1;
                return VehicleAge(Convert.ToInt32(input));
            }
            catch (Exception)
            {
                return -1;
            }

        }
        /// <summary>
        /// Null maps to -1; any other value is handled by the int overload.
        /// </summary>
        public static int VehicleAge(this int? input)
        {
            try
            {
                if (input == null)
                    return -1;
                return VehicleAge(input.Value);
            }
            catch (Exception)
            {
                return -1;
            }

        }
        /// <summary>
        /// Age is the current year minus the given year, on the Shamsi scale below 1500 and the
        /// Miladi scale above it. Example: a value five below the current Shamsi year returns 5.
        /// </summary>
        public static int VehicleAge(this int input)
        {
            try
            {
                // Zero returns 0, not -1, so an unset year reads as age zero rather than as
                // failure.
                if (input == 0)
                    return 0;
                var plat = input;
              
                var shamsiYear = DateTimeExtensions.ToShamsiYear(DateTime.Now);
                var MiladiYear = DateTimeExtensions.ToMiladiYear(DateTime.Now);

                if (plat < 1500)
                    return shamsiYear - plat;
                if (plat > 1500)
                    return MiladiYear - plat;
                
               // Only 1500 itself reaches here. A year one above the current year also gives -1,
               // the same value as the failure cases.
               return -1;
            }
            catch (Exception)
            {
                return -1;
            }

        }


        /// <summary>
        /// Builds the first pair, the letter and the three-digit group with no separators. The last
        /// pair is not part of the result, so 123456789 gives "12S567". Substring throws if the
        /// number has fewer than nine digits.
        /// </summary>
        public static string SipaadPlate2Farsi(this int plate)
        {
            string Plate = plate.ToString();
            string LeftChars = Plate.Substring(0, 2);
            string MidChar = Plate.Substring(2, 2);
            string RightChars = Plate.Substring(4, 3);
            string IranCode = Plate.Substring(7, 2);

            // This table lists only some of the 34 codes. A code it lacks, such as "05" or "08",
            // stays in the result as its two digits.
            switch (MidChar)
            {
                case "01":
                    MidChar = "الف";
                    break;
                case "02":
                    MidChar = "ب";
                    break;
                case "03":
                    MidChar = "پ";
                    break;
                case "04":
                    MidChar = "ت";
                    break;
                case "06":
                    MidChar = "ج";
                    break;
                case "10":
                    MidChar = "د";
                    break;
                case "12":
                    MidChar = "ر";
                    break;
                case "13":
                    MidChar = "ز";
                    break;
                case "15":
                    MidChar = "س";
                    break;
                case "16":
                    MidChar = "ش";
                    break;
                case "17":
                    MidChar = "ص";
                    break;
                case "21":
                    MidChar = "ع";
                    break;
                case "19":
                    MidChar = "ط";
                    break;
                case "23":
                    MidChar = "ف";
                    break;
                case "24":
                    MidChar = "ق";
                    break;
                case "27":
                    MidChar = "ل";
                    break;
                case "28":
                    MidChar = "م";
                    break;
                case "29":
                    MidChar = "ن";
                    break;
                case "30":
                    MidChar = "و";
                    break;
                case "31":
                    MidChar = "ه";
                    break;
                case "32":
                    MidChar = "ی";
                    break;
                case "07":
                    MidChar = "چ";
                    break;
                case "33":
                    MidChar = "D";
                    break;
                case "34":
                    MidChar = "S";
                    break;
            }

            Plate = LeftChars + MidChar + RightChars;
            return Plate;
        }

        /// <summary>
        /// Checks that the number has exactly nine digits and that no group is all zeros. The
        /// letter code must also be at most 34, which together with the all-zero check limits it to
        /// 01–34. Example: 123456789 passes, while 123556789 fails on code 35.
        /// </summary>
        public static bool PlateValidation(this int plate)
        {
            char[] plate2 = plate.ToString().ToArray();
            if (plate2.Length != 9)
                return false;
            var plateList = new List<long>();
            foreach (var s in plate2)
            {
                plateList.Add(long.Parse(s.ToString()));
            }
            // Each check rejects one group made only of zeros: the first pair, the letter code,
            // the three-digit group and the last pair, in that order.
            if (plateList[0] == 0 && plateList[1] == 0)
                return false;
            if (plateList[2] == 0 && plateList[3] == 0)
                return false;
            if (plateList[4] == 0 && plateList[5] == 0 && plateList[6] == 0)
                return false;
            if (plateList[7] == 0 && plateList[8] == 0)
                return false;
            // The two code digits are joined back into a number. Digits 3 and 5 give 35, which is
            // above 34 and fails.
            if (Convert.ToInt32($"{plateList[2]}{plateList[3]}") > 34)
                return false;
            return true;
        }

        /// <summary>
        /// Null is invalid; any other value is checked by the int overload.
        /// </summary>
        public static bool PlateValidation(this int? plate)
        {
            if (plate == null)
                return false;

            return PlateValidation(plate.Value);
        }

        /// <summary>
        /// Checks only that the text is non-blank and 17 characters long; the characters themselves
        /// are not inspected.
        /// </summary>
        public static bool VinValidation(this string vin)
        {
            if (vin.IsNullOrEmptyOrWhiteSpace())
                return false;
            if (vin.Length != 17)
                return false;
            return true;
        }
        /// <summary>
        /// Returns the first non-null result from ToVinPattern, then ToVinPattern3, then
        /// ToVinPattern2. Each helper is called twice, once to test and once to return. All three
        /// need at least 11 characters, so shorter or null input returns null.
        /// </summary>
        public static string GetVinPattern(this string vin)
        {
            if (ToVinPattern(vin)!=null)
            return ToVinPattern(vin);
            if (ToVinPattern3(vin) != null)
                return ToVinPattern3(vin);
            if (ToVinPattern2(vin) != null)
                return ToVinPattern2(vin);
            return null;
        }

        /// <summary>
        /// Keeps characters 1–4 and 7–11, puts "__" in place of 5–6 and six underscores after them,
        /// then uppercases the result. Example: "ABCDEFGHJKLMNPRST" becomes "ABCD__GHJKL______".
        /// Input that is too short or null is caught and returns null.
        /// </summary>
        public static string ToVinPattern(this string vin)
        {
            try
            {
                return (vin.Substring(0, 4) + "__" + vin.Substring(6, 5) + "______").ToUpper();
            }
            catch
            {
                return null;
            }
        }
        /// <summary>
        /// Keeps the first 11 characters and adds six underscores, so "ABCDEFGHJKLMNPRST" becomes
        /// "ABCDEFGHJKL______".
        /// </summary>
        public static string ToVinPattern2(this string vin)
        {
            try
            {
                return (vin.Substring(0, 11) + "______").ToUpper();
            }
            catch
            {
                return null;
            }
        }
        /// <summary>
        /// Keeps characters 1–9 and the 11th, with an underscore for the 10th and six after.
        /// Example: "ABCDEFGHJKLMNPRST" becomes "ABCDEFGHJ_L______".
        /// </summary>
        public static string ToVinPattern3(this string vin)
        {
            try
            {
                return (vin.Substring(0, 9) + "_" + vin.Substring(10, 1) + "______").ToUpper();
            }
            catch
            {
                return null;
            }
        }


        /// <summary>
        /// Rebuilds a nine-digit plate in a different group order and renumbers the letter code
        /// through the table below. A wrong length, or any exception, returns 0, so callers treat 0
        /// as failure.
        /// </summary>
        public static long ToPolicePlate(this int plate)
        {
            try
            {
                // The table is rebuilt on every call. Keys are letter codes and values are the
                // codes written out; both 33 and 34 map to 34.
                var dic = new Dictionary<int, int>();
                dic.Add(1, 1);
                dic.Add(2, 2);
                dic.Add(4, 3);
                dic.Add(6, 4);
                dic.Add(10, 5);
                dic.Add(15, 6);
                dic.Add(17, 7);
                dic.Add(19, 8);
                dic.Add(21, 9);
                dic.Add(24, 10);
                dic.Add(27, 11);
                dic.Add(28, 12);
                dic.Add(29, 13);
                dic.Add(30, 14);
                dic.Add(31, 15);
                dic.Add(32, 16);
                dic.Add(33, 34);
                dic.Add(34, 34);
                string Plate = plate.ToString();
                
                if(Plate.Length != 9)
                    return 0;

                // Groups are read by position: the first pair, the letter code, the three-digit
                // group and the last pair. The local names differ from those in the other
                // formatters.
                int IranCode = Convert.ToInt32(Plate.Substring(0, 2));
                int MidChar = Convert.ToInt32(Plate.Substring(2, 2));
                int RightChars = Convert.ToInt32(Plate.Substring(4, 3));
                int LeftChars = Convert.ToInt32(Plate.Substring(7, 2));

                int police = 0;
                // A letter code missing from the table leaves police at 0, which is written as
                // "00".
                dic.TryGetValue(MidChar, out police);

                // Pads to 2+2+2+3 digits, so the result always has nine digits and fits a long.
                // Example: 123456789 gives "89" + "34" + "12" + "567", which is 893412567.
                string policecode = $"{LeftChars:00}{police:00}{IranCode:00}{RightChars:000}";
                return long.Parse(policecode);
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// Moves the last pair to the front, then the letter code, then the first pair and the
        /// three-digit group. Example: 123456789 gives "893412567". Substring throws if the number
        /// has fewer than nine digits.
        /// </summary>
        public static string ToCartollPlateFormat(this int plate)
        {
            string Plate = plate.ToString();
            string LeftChars = Plate.Substring(0, 2);
            string MidChar = Plate.Substring(2, 2);
            string RightChars = Plate.Substring(4, 3);
            string IranCode = Plate.Substring(7, 2);
            return IranCode + MidChar + LeftChars + RightChars;

        }
        /// <summary>
        /// Formats a plate with dashes, the letter, and a fixed literal before the last pair.
        /// Example: 123456789 gives "12-S-567- ایران 89".
        /// </summary>
        public static string Plate2Farsi(this int Plate)
        {
            string p = Plate.ToString();
            string LeftChars = p.Substring(0, 2);
            string MidChar = p.Substring(2, 2);
            string RightChars = p.Substring(4, 3);
            string IranCode = p.Substring(7, 2);


            // Unlike SipaadPlate2Farsi, this table covers every code from 01 to 34. Any other code
            // stays as its two digits.
            switch (MidChar)
            {
                case "01":
                    MidChar = "الف";
                    break;
                case "02":
                    MidChar = "ب";
                    break;
                case "03":
                    MidChar = "پ";
                    break;
                case "04":
                    MidChar = "ت";
                    break;
                case "05":
                    MidChar = "ث";
                    break;
                case "06":
                    MidChar = "ج";
                    break;
                case "07":
                    MidChar = "چ";
                    break;
                case "08":
                    MidChar = "ح";
                    break;
                case "09":
                    MidChar = "خ";
                    break;
                case "10":
                    MidChar = "د";
                    break;
                case "11":
                    MidChar = "ذ";
                    break;
                case "12":
                    MidChar = "ر";
                    break;
                case "13":
                    MidChar = "ز";
                    break;
                case "14":
                    MidChar = "ژ";
                    break;
                case "15":
                    MidChar = "س";
                    break;
                case "16":
                    MidChar = "ش";
                    break;
                case "17":
                    MidChar = "ص";
                    break;
                case "18":
                    MidChar = "ض";
                    break;
                case "19":
                    MidChar = "ط";
                    break;
                case "20":
                    MidChar = "ظ";
                    break;
                case "21":
                    MidChar = "ع";
                    break;
                case "22":
                    MidChar = "غ";
                    break;
                case "23":
                    MidChar = "ف";
                    break;
                case "24":
                    MidChar = "ق";
                    break;
                case "25":
                    MidChar = "ک";
                    break;
                case "26":
                    MidChar = "گ";
                    break;
                case "27":
                    MidChar = "ل";
                    break;
                case "28":
                    MidChar = "م";
                    break;
                case "29":
                    MidChar = "ن";
                    break;
                case "30":
                    MidChar = "و";
                    break;
                case "31":
                    MidChar = "ه";
                    break;
                case "32":
                    MidChar = "ی";
                    break;
                case "33":
                    MidChar = "D";
                    break;
                case "34":
                    MidChar = "S";
                    break;
            }

            p = LeftChars + "-" + MidChar + "-" + RightChars + "- ایران " + IranCode;
            return p;
        }
        /// <summary>
        /// Null returns an empty string, unlike the string overload, which returns the error text
        /// for blank input. A value with a length other than nine returns the error text.
        /// </summary>
        public static string Plate2HumanRead(this int? plate)
        {
            if (plate == null)
                return "";
            string plate1 = plate.ToString();
            if (plate1.Length != 9)
                return "پلاک نامعتبر";
            string Plate = plate1.Substring(0, 2);
            string leftChars = plate1.Substring(2, 2);
            string rightChars = plate1.Substring(4, 3);
            string chara = plate1.Substring(7, 2);
            string letter = ExtensionService.GetDisplayName((PlateNumber)Int32.Parse(leftChars));
            // Same order as Plate2SymfaRead, with spaces around the parts. Example: 123456789
            // gives "89 - 567 S 12".
            plate1 = (chara + " - " + rightChars + " " + letter + " " + Plate).ToString();

            return plate1;

        }
        /// <summary>
        /// Non-nullable form of the same formatting; it has no null check because an int is always
        /// present.
        /// </summary>
        public static string Plate2HumanRead(this int plate)
        {
         
            string plate1 = plate.ToString();
            if (plate1.Length != 9)
                return "پلاک نامعتبر";
            string Plate = plate1.Substring(0, 2);
            string leftChars = plate1.Substring(2, 2);
            string rightChars = plate1.Substring(4, 3);
            string chara = plate1.Substring(7, 2);
            string letter = ExtensionService.GetDisplayName((PlateNumber)Int32.Parse(leftChars));
            plate1 = (chara + " - " + rightChars + " " + letter + " " + Plate).ToString();

            return plate1;

        }
        /// <summary>
        /// Blank text and a length other than nine both return the error text. A non-digit letter
        /// code makes Int32.Parse throw.
        /// </summary>
        public static string Plate2HumanRead(this string plate)
        {
            if (plate.IsNullOrEmptyOrWhiteSpace())
                return "پلاک نامعتبر";
            string plate1 = plate.ToString();
            if (plate1.Length != 9)
                return "پلاک نامعتبر";
            string Plate = plate1.Substring(0, 2);
            string leftChars = plate1.Substring(2, 2);
            string rightChars = plate1.Substring(4, 3);
            string chara = plate1.Substring(7, 2);
            string letter = ExtensionService.GetDisplayName((PlateNumber)Int32.Parse(leftChars));
            plate1 = (chara + " - " + rightChars + " " + letter + " " + Plate).ToString();

            return plate1;

        }

        /// <summary>
        /// Only the last two characters decide the result. The text must be at least nine
        /// characters long or Substring throws, and a null argument fails on ToString.
        /// </summary>
        public static bool PlateIsFromFennodex(this string Plate)
        {
            string p = Plate.ToString();
            string LeftChars = p.Substring(0, 2);
            string MidChar = p.Substring(2, 2);
            string RightChars = p.Substring(4, 3);
            string IranCode = p.Substring(7, 2);

            // The list holds the nine two-digit values with both digits the same (11 to 99) and
            // the nine multiples of ten (10 to 90).
            var IranCodeList = new string[] { "11", "22", "33", "44", "55", "66", "77", "88", "99", "10", "20", "30", "40", "50", "60", "70", "80", "90" };
            return IranCodeList.Contains(IranCode);
        }

        /// <summary>
        /// Nine characters are counted after trimming, while the parse runs on the untrimmed text.
        /// long.TryParse with default styles accepts surrounding whitespace and a leading sign. A
        /// sign therefore counts as one of the nine characters.
        /// </summary>
        public static bool IsValidPlate(this string Plate)
        {
            if (Plate.IsNullOrEmptyOrWhiteSpace())
                return false;

            if (Plate.Trim().Length != 9)
                return false;

            long n;
            return long.TryParse(Plate, out n);
        }

        public static int PlateToPlateType(this int param)
        {
            return 0;

        }

    }

}
