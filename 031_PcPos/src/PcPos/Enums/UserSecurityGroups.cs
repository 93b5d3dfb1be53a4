namespace Elrarel.Web.PcPos
{
    /// <summary>
    /// SecurityGroups.SecurityGroupId of the office users of the PC-POS client. 12 is the office (manager) group whose own
    /// user name is written as RequestedBy_OfficeUsername (029 CDriver); 14 is the other office group the PC-POS actions admit.
    /// </summary>
    public enum UserSecurityGroups
    {
        OfficeManager = 12,
        OfficeOperator = 14
    }
}
