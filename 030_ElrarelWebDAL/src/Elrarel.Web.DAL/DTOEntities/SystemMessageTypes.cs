/*
 * Lookup row naming a system message type by int key and title.
 */
#region

#endregion

namespace Elrarel.Web.DAL
{
    public class SystemMessageTypes
    {
        public int SystemMessageTypeId { get; set; }
        public string Title { get; set; }
        public bool? IsDeleted { get; set; }
        public string CodeMapper { get; set; }
    }
}
