namespace Elrarel.Vouchers.Models
{
    /// <summary>
    /// SecurityGroups.SecurityGroupId of the groups whose voucher list VoucherService.VouchersListAsync shapes.
    /// Company is group 6 (the licence holders: 029 CDashboard); no source gives the others' ids, and 1-7, 9-12 and 14
    /// are other groups in the code (drivers, owners, offices, companies' staff), so these take ids no other code uses.
    /// </summary>
    public enum RoleGroups
    {
        Company = 6,
        MasterAdmin = 8,
        SecondAdmin = 13,
        BasicInformationViewer = 15,
        VouchersAdmin = 16,
        Courier = 17,
        TaxiTracking = 18,
        Police = 19,
        PreRegistrationCompany = 20
    }
}
