/*
 * Links a user name to an optional work place id, with a nullable IsDeleted flag and no logic.
 */
using System;
namespace Elrarel.Web.DAL
{
    public class UserWorkPlaces
    {
        public int UserWorkPlaceId { get; set; }
        public string UserName { get; set; }
        public Nullable<int> WorkPlaceId { get; set; }
        public Nullable<bool> IsDeleted { get; set; }
        public string CodeMapper { get; set; }
    }
}
