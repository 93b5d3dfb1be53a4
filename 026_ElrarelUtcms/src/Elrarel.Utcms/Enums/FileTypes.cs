/*
 * Maps five file extensions to fixed integer values, numbered one through five.
 */
namespace Elrarel.Utcms.Enums
{
    public enum FileTypes
    {
        jpg = 1,
        jpeg = 2,
        zip = 3,
        pdf = 4,
        png = 5
    }
}
