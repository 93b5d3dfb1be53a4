/*
 * Unit tests of the Elrarel.Share.Extensions helpers, run without the fixture or the site: Shamsi
 * and Gregorian date conversion, periods counted with both ends, plate, VIN and national code
 * checks, Persian digit and Arabic letter normalising, numbers written as Persian words, and
 * lenient number parsing.
 */
using System;
using Elrarel.Share.Extensions;
using Xunit;

namespace Elrarel.Tests.Share
{
    public class ShareExtensionsTests
    {
        [Fact]
        public void ShamsiAndMiladiDatesConvertBothWays()
        {
            // 20 March 2024 is Nowruz, the first day of 1403 in the Shamsi calendar.
            var nowruz = new DateTime(2024, 3, 20);
            Assert.Equal("1403/01/01", nowruz.ToShamsiShortDateString());
            Assert.Equal(1403, nowruz.ToShamsiYear());
            Assert.Equal(nowruz, "1403/01/01".ToMiladiDateTime());
            // A string with Persian digits must convert both after ToEnglishNumbers and on its
            // own.
            Assert.Equal(nowruz, "۱۴۰۳/۰۱/۰۱".ToEnglishNumbers().ToMiladiDateTime());
            Assert.Equal(nowruz, "۱۴۰۳/۰۱/۰۱".ToMiladiDateTime());
            // A time after the date is added to the converted day.
            Assert.Equal(nowruz.AddHours(10).AddMinutes(20), "1403/01/01 10:20".ToMiladiDateTime());
        }

        [Fact]
        public void ShamsiPeriodIsCountedIncludingBothEnds()
        {
            // The span runs from 1 Farvardin to 10 Ordibehesht; with both ends counted that is 41
            // days, which is 31 days of Farvardin as one month, plus 7 days as one week, plus 3
            // days.
            var period = new DateTime(2024, 3, 20).ShamsiPeriodIncludeStartEnd(new DateTime(2024, 4, 29));
            Assert.Equal(1, period.Months);
            Assert.Equal(1, period.Weeks);
            Assert.Equal(3, period.Days);
            Assert.Equal(41, period.TotalDays);
        }

        [Fact]
        public void PlateIsValidatedAndReadAsText()
        {
            Assert.True(120145678.PlateValidation());
            Assert.False(123545678.PlateValidation());
            Assert.False(((int?)null).PlateValidation());
            Assert.Equal("78 - 456 الف 12", 120145678.Plate2HumanRead());
            Assert.Equal("پلاک نامعتبر", 1234.Plate2HumanRead());
        }

        [Fact]
        public void VinIsValidatedByItsSeventeenCharacters()
        {
            Assert.True("NAAM01CA9KK123456".VinValidation());
            // Only 15 characters long, so it fails.
            Assert.False("NAAM01CA9KK1234".VinValidation());
        }

        /// <summary>
        /// Its string properties are rewritten in place by the extension methods below.
        /// </summary>
        private class Form
        {
            public string Code { get; set; }
            public string Name { get; set; }
        }

        [Fact]
        public void PersianDigitsAndArabicLettersAreNormalised()
        {
            // The input mixes Persian digits with Arabic-Indic ones, and both kinds must become
            // ASCII.
            Assert.Equal("0912 345", "۰۹۱۲ ٣٤٥".ToEnglishNumbers());
            var form = new Form { Code = "۱۲۳", Name = "علي كريمي" };
            form.ToEnglishNumbers();
            form.CorrectArabicChars();
            Assert.Equal("123", form.Code);
            // The Arabic ي and ك must be replaced by the Persian ی and ک.
            Assert.Equal("علی کریمی", form.Name);
        }

        [Fact]
        public void NationalCodeChecksumIsEnforced()
        {
            Assert.True("0012345679".ValidateNationalCode());
            // This code differs from the valid one only in its last digit.
            Assert.False("0012345678".ValidateNationalCode());
            Assert.False("1111111111".ValidateNationalCode());
            Assert.False("12345".ValidateNationalCode());
        }

        [Fact]
        public void NumbersAreWrittenInPersianWords()
        {
            Assert.Equal("دو هزار و بیست و چهار", 2024.TranslateToPersianString());
            Assert.Equal("صد و یازده", 111.TranslateToPersianString());
        }

        [Fact]
        public void LenientConversionGivesZeroForText()
        {
            // Text that is not a number gives 0 instead of an exception.
            Assert.Equal(0, "abc".ToInt32(false));
            Assert.Equal(42L, "۴۲".ToInt64());
            // Right keeps the last ten characters, which drops the leading zero of the mobile
            // number.
            Assert.Equal("9123456789", "09123456789".Right(10));
        }
    }
}
