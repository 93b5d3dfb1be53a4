/*
 * Data class holding a long Id and a DevDesc string.
 */
namespace Elrarel.Web.DAL
{
    public partial class vwApplicationPagesTagGroups
    {
        public long Id { get; set; }
        public string DevDesc { get; set; }
    }
}
