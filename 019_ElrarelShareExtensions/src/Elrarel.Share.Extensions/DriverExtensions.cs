/*
 * Converts a numeric license status code into a Persian display title. A second overload accepts a
 * nullable code and treats null as having no title. Any code without a title, whether listed or
 * not, gives an empty string.
 */
using Elrarel.Share.Extensions;

using System.ComponentModel.DataAnnotations;
using NodaTime;

namespace Elrarel.Share.Extensions
{
    public static class LicenseExtensions
    {
        /// <summary>
        /// Codes 1 to 23 and 41 are listed, but many of them return an empty string, just as the
        /// default does. So an empty result does not tell an unknown code apart from a known code
        /// that has no title.
        /// </summary>
        public static string LicenseStatusToTitle(this int param, int subSystem)
        {
            switch (param)
            {
                case 1:
                    return "دردست بررسی";
                case 2:
                    return "صادر شده";
                case 3:
                    return "رد شده";
                case 4:
                    return "";
                case 5:
                    return "";
                case 6:
                    return "";
                case 7:
                    return "";
                case 8:
                    return "انصاف از صدور";
                case 9:
                    return "";
                case 10:
                    return "";
                case 11:
                    return "";
                case 12:
                    return "";
                case 13:
                    return "";
                case 14:
                    return "در دست پرداخت";
                case 15:
                    return "پرداخت شده است";
                case 16:
                    return "منقضی شده است";
                case 17:
                    return "در دست کارشناسی";
                case 18:
                    return "";
                case 19:
                    return "";
                case 20:
                    return "";
                case 21:
                    return "در دست بررسی";
                case 22:
                    return "رد UTCMS";
                case 23:
                    return "";
                
                case 41:
                    return "رد به علت عدم پرداخت";
                default:
                    return "";
            }
        }
        /// <summary>
        /// A null code returns an empty string. Otherwise the value and subSystem are passed
        /// unchanged to the int overload; for example, 16 returns the same title as the non-null
        /// call.
        /// </summary>
        public static string LicenseStatusToTitle(this int? param, int subSystem)
        {

            if (param == null)
                return "";
            return LicenseStatusToTitle(param.Value, subSystem);
        }
    }
}
