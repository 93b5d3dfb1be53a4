/*
 * Translates UTCMS license status and vehicle type codes into this system's codes. A status with
 * no match becomes 100 and a vehicle type with no match becomes 0.
 */
namespace Elrarel.Share.Extensions
{
    public static class UtcmsExtensions
    {
        /// <summary>
        /// Several UTCMS codes land on the same code here: 5 and 6 both give 2, while 4, 9 and any
        /// unlisted value give 100. LicenseStatusToTitle has no case for 100, so such statuses show
        /// an empty title.
        /// </summary>
        public static int UtcmsToElrarelLicenseStatusMap(this int param)
        {
            switch (param)
            {
                case 2:
                    return 21;
                case 3:
                    return 3;
                case 4:
                    return 100;
                case 5:
                    return 2;
                case 6:
                    return 2;
                case 7:
                    return 16;
                case 8:
                    return 8;
                case 9:
                    return 100;
                default:
                    return 100;
            }
        }
        /// <summary>
        /// Uses the same table as the int overload, written out again, so a change to one must be
        /// copied to the other. Null maps to 100, like an unknown code.
        /// </summary>
        public static int UtcmsToElrarelLicenseStatusMap(this int? param)
        {
            if (param == null)
                return 100;
            // A value that matches no case falls out of the switch and reaches the final return of
            // 100.
            switch (param)
            {
                case 2:
                    return 21;
                case 3:
                    return 3;
                case 4:
                    return 100;
                case 5:
                    return 2;
                case 6:
                    return 2;
                case 7:
                    return 16;
                case 8:
                    return 8;
                case 9:
                    return 100;
            }
            return 100;
        }
        /// <summary>
        /// Sorts byte codes into groups 1, 7 or 10, and two separate case lists both lead to 7. For
        /// example, 34 gives 7, 7 gives 10, and 8 is unlisted so it gives 0.
        /// </summary>
        public static int UtcmsToElrarelVehicleTypeMap(this byte param)
        {
            switch (param)
            {
                case 1:
                case 2:
                case 3:
                case 9:
                case 12:
                case 13:
                case 14:
                case 15:
                case 16:
                case 17:
                case 18:
                case 21:
                    return 1;
                case 4:
                case 5:
                case 6:
                case 10:
                case 20:
                case 22:
                case 34:
                    return 7;
                case 7:
                    return 10;
                case 11:
                case 19:
                    return 7;
                default:
                    return 0;
            }
        }
    }
}
