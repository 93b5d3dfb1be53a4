/*
 * Converts DateTime values to and from Json strings in the Persian calendar through
 * Newtonsoft.Json. Writing turns a DateTime into Persian year, month and day plus clock time, or
 * writes null. Reading parses that text, or an eight-digit compact date, and lets PersianCalendar
 * build the DateTime.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;

namespace Elrarel.Utility
{
    public class JalaliDateTimeConverter : DateTimeConverterBase
    {
        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            // These settings are set on the passed serializer itself, not on a copy.
            serializer.MissingMemberHandling = MissingMemberHandling.Ignore;
            serializer.NullValueHandling = NullValueHandling.Include;
            if (value == null)
            {
                writer.WriteNull();
                return;
            }
            var nullable = Nullable.GetUnderlyingType(value.GetType()) != null;
            DateTime time;
            if (nullable)
                time = ((DateTime?)value).Value;
            else
                time = (DateTime)value;

            System.Globalization.PersianCalendar persianCalendar = new System.Globalization.PersianCalendar();

            // Only month, day and time are zero-padded, so Persian 1402, month 1, day 5 at 9:03:07
            // gives "1402/01/05 09:03:07".
            var output =
            string.Format("{0}/{1:D2}/{2:D2} {3:D2}:{4:D2}:{5:D2}",
                persianCalendar.GetYear(time),
                persianCalendar.GetMonth(time),
                persianCalendar.GetDayOfMonth(time),
                time.Hour,
                time.Minute,
                time.Second);

            writer.WriteValue(output);

        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            // Null or blank tokens yield null.
            if (reader == null || reader.Value == null || string.IsNullOrWhiteSpace(reader.Value.ToString()))
                return null;

            var output = reader.Value.ToString();
            System.Globalization.PersianCalendar persianCalendar = new System.Globalization.PersianCalendar();
            // The parse runs under the fa-IR culture, and the finally block restores the previous
            // one even when parsing throws.
            var previousCulture = System.Threading.Thread.CurrentThread.CurrentCulture;
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("fa-IR");
            try
            {

            // An eight-digit number is read as YYYYMMDD, so "14020115" becomes "1402/01/15".
            if (output.Length == 8 && long.TryParse(output, out long o))
            {
                output = output.Substring(0, 4) + "/" + output.Substring(4, 2) + "/" + output.Substring(6, 2);
            }

            string[] dateTimeParts = output.Split(' ');


            string datePart = dateTimeParts[0];
            string[] dateParts = datePart.Split('/');

            if (dateParts.Length != 3)
                throw new FormatException("The date part is not in the correct format (YYYY/MM/DD).");

            int year = int.Parse(dateParts[0]);
            int month = int.Parse(dateParts[1]);
            int day = int.Parse(dateParts[2]);

            int hour = 0, minute = 0, second = 0;

            // The time is read only from exactly one space-separated part with three colon parts;
            // otherwise it stays midnight.
            if (dateTimeParts.Length == 2)
            {
                string timePart = dateTimeParts[1];
                string[] timeParts = timePart.Split(':');

                if (timeParts.Length == 3)
                {
                    hour = int.Parse(timeParts[0]);
                    minute = int.Parse(timeParts[1]);
                    second = int.Parse(timeParts[2]);
                }
            }

            // Treats the parts as Persian values and throws if any is out of range.
            var result = persianCalendar.ToDateTime(year, month, day, hour, minute, second, 0);

            return result;
            }
            finally
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = previousCulture;
            }

        }

        public override bool CanConvert(Type objectType)
        {
            // Matches exactly typeof(DateTime).
            return objectType == typeof(DateTime);
        }
    }
}
