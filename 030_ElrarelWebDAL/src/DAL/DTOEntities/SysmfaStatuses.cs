/*
 * Plain lookup row: an int key, a title and a nullable deletion flag.
 */
#region

#endregion

namespace Elrarel.Web.DAL
{
    public class SysmfaStatuses
    {
        public int SysmfaStatusId { get; set; }
        public string Title { get; set; }
        public bool? IsDeleted { get; set; }
        public string CodeMapper { get; set; }
    }
}
