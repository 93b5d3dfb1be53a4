/*
 * Kinds of client agent, as fixed integers 1 through 4.
 */
namespace Elrarel.Web.Share.Enums
{
    public enum ClientAgentTypesEnums
    {
        Desktop = 1,
        Browser = 2,
        ElrarelAPP = 3,
        ssomti = 4
    }
}
