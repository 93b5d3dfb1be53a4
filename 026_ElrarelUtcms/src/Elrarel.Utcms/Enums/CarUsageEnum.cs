/*
 * Names the single CarUsageId value the code refers to, operational use, stored as 1.
 */
namespace Elrarel.Utcms.Enums
{
    /// <summary>کاربری خودرو (Licensing.CarUsageId)</summary>
    public enum CarUsageEnum : byte
    {
        Operational = 1
    }
}
