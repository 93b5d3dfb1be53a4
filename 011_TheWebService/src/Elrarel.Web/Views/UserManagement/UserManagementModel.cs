/*
 * Tree node with an id, title, and edit and show flags; children nests further nodes and is null
 * unless set.
 */
using System.Collections.Generic;

namespace Elrarel.Web.Controllers.Model
{
    public class UserManagementModel
    {
        public int Id { get; set; }
        public string title { get; set; }
        public bool edit { get; set; }
        public bool show { get; set; }
        public List<UserManagementModel> children { get; set; }
    }
}
