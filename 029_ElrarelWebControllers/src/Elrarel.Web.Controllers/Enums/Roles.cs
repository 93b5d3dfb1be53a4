namespace Elrarel.Web.Controllers
{
    /// <summary>SecurityGroups.SecurityGroupId of the two owner roles a user switches between (UsersAccessController.SetRole: 6 "Holder", 7 "Navy").</summary>
    public enum Roles
    {
        Holders = 6,
        Navy = 7
    }
}
