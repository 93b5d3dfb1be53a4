namespace Elrarel.Web.Controllers
{
    /// <summary>
    /// SecurityGroups.SecurityGroupId as CLicensing filters licence lists by it. 6 (company, vehicles by CompanyUserName) and
    /// 7 (single owner, vehicles by OwnerUserName) as VehiclesAccessService and UsersAccessController.SetRole use them;
    /// 1, 2 and 5 are the back-office groups of the role lists ("1" alone, "1,2", "1,2,5").
    /// </summary>
    public enum ParidehSecurityGroups
    {
        SuperAdmin = 1,
        TrafficOperators = 2,
        SupportGroup = 5,
        BusinessOwners = 6,
        VehicleOwners = 7
    }
}
