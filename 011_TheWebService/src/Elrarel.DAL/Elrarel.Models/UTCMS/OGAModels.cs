/*
 * Declares an internal class with no members.
 */
namespace Elrarel.Utcms.Models
{
    class OGAModels
    {
    }
}
