/*
 * Adds IsNull to any object; it is true for a null reference.
 */
namespace Elrarel.Share.Extensions
{
    public static class NullExtensions
    {
        public static bool IsNull(this object obj)
        {
            return obj == null;
        }
    }
}
