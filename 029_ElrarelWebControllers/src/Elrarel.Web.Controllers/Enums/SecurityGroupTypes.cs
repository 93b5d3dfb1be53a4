namespace Elrarel.Web.Controllers
{
    /// <summary>
    /// SecurityGroups.SecurityGroupId as CDriver filters driver licence lists by it: 1 and 2 the administrators of the role lists,
    /// 6 the company (CompanyUserName); drivers themselves take 9, the general group sent to the general dashboard.
    /// </summary>
    public enum SecurityGroupTypes
    {
        Administrator = 1,
        AdministratorUnit = 2,
        CompanyUser = 6,
        DriverAgent = 9
    }
}
