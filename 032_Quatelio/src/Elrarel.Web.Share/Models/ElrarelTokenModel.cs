namespace Elrarel.Web.Share.Models
{
    /// <summary>An internal token SystemSettings keeps; nothing reads its members yet.</summary>
    public class ElrarelTokenModel
    {
    }
}
