namespace Elrarel.Payment.Services
{
    /// <summary>
    /// Users.SecurityGroupId. Inferred from the code, no rows at hand: 1 opens every Roles list; 1, 2 and 5 are the
    /// organisation's own staff (Roles "1,2,5" on incomes and bank receipts; 007 gives office users 5); 6 companies and
    /// 7 single owners (032 SecurityGroupEnum). UtcIndividual and PublicAccess take 9 and 14, staff ids of the Roles list
    /// "1,2,5,9,10,11,12,14" nothing else names.
    /// </summary>
    internal enum SecurityGroupsEnums
    {
        SuperAdmin = 1,
        UtcOrganizationMarkazi = 2,
        UtcOrganization = 5,
        Organization = 6,
        Individual = 7,
        UtcIndividual = 9,
        PublicAccess = 14
    }

    /// <summary>
    /// The groups that see inactive and deleted product types too: the system manager (1) and its operators (2)
    /// </summary>
    internal enum UserRoleState
    {
        SystemManager = 1,
        Operator = 2
    }
}
