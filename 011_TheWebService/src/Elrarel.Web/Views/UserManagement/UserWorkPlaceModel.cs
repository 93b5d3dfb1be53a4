/*
 * Assigns a list of work place ids to one user name.
 */
using System.Collections.Generic;

namespace Elrarel.Web.Controllers.Model
{
    public class UserWorkPlaceModel
    {
        public List<int> WorkPlaceIds   { get; set; }
        public string UserName { get; set; }
    }
}
