/*
 * Gives one application page's permission flags: whether it is shown and whether it is editable.
 */
namespace Elrarel.Web.Users.Models
{
    public class UserPermissionModel
    {
        public int ApplicationPageId { get; set; }
        public string Description { get; set; }
        public bool IsShow { get; set; }
        public bool IsEdit { get; set; }
    }
}
