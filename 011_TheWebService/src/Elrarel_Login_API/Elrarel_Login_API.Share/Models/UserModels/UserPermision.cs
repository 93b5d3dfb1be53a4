/*
 * Describes a user's access to one application page, with IsEdit and IsShow held as strings rather
 * than booleans.
 */
namespace Elrarel.Web.Share
{
    public class UserPermision
    {
        public int ApplicationPageId { get; set; }
        public string Description { get; set; }
        public string IsEdit { get; set; }
        public string IsShow { get; set; }
    }
}
