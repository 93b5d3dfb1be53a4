namespace Elrarel.Web.Share
{
    /// <summary>A node of a tree that TreeMetadata answers with; nothing reads its members yet.</summary>
    public class TreeItem
    {
    }
}
