namespace Elrarel.Web.Controllers
{
    /// <summary>
    /// SecurityGroups.SecurityGroupId of the back-office groups (CUserAccessControl: the support groups see every user's licence-status access).
    /// Inferred from the role lists: 1 alone manages security groups, "1,2" the administrators, "1,2,5" adds support; 14 is taken for users' support.
    /// </summary>
    public enum e_DotNetAccessLevels
    {
        SecurityAdmin = 1,
        Admin = 2,
        Support = 5,
        UsersSupport = 14
    }
}
