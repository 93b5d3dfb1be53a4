/*
 * Gathers in one object the fields that user operations pass in: credentials, current and new
 * password, contact and identity data, activation code, caller IP, security group and per-page
 * permissions. Nothing here requires any field to be set.
 */
using System.Collections.Generic;
using Elrarel.Web.Share;

namespace Elrarel.Web.Users.Models
{
    public class UsersParamModel
    {
        public int UserId { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        public string CurrentPassword { get; set; }
        public string NewPassword { get; set; }
        public string MobileNumber { get; set; }
        public string NationalCodeId { get; set; }
        public string ActivationCode { get; set; }
        public string IP { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string CompanyName { get; set; }
        public int SecurityGroupId { get; set; }
        public List<UserPermision> UserPermissions { get; set; }
    }
}
