/*
 * Holds one notification with three independent nullable show flags. Null is distinct from false,
 * and the class supplies no default for any of them.
 */
using System;

namespace Elrarel.Web.DAL
{
    public class Notifications
    {
        public int NotificationId { get; set; }
        public string Title { get; set; }
        public bool? AdminIsShow { get; set; }
        public bool? NavyIsShow { get; set; }
        public bool? HolderIsShow { get; set; }
        public DateTime? CreatedDate { get; set; }
        public bool? IsDeleted { get; set; }
        public string CodeMapper { get; set; }
    }
}
