/*
 * Associates a user with a permission group id, identified both by nullable user id and by user
 * name; nothing here keeps the two user keys in agreement.
 */
using System;
namespace Elrarel.Web.DAL
{
    public class UsersSecurityGroup
    {
        public int SecurityGroupUsersPermissionId { get; set; }
        public Nullable<int> UserId { get; set; }
        public Nullable<int> GroupPermissionId { get; set; }
        public string UserName { get; set; }
        public Nullable<bool> IsDeleted { get; set; }
        public string CodeMapper { get; set; }
    }
}
