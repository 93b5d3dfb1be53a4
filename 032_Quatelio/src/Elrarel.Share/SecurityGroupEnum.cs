namespace Elrarel.Share
{
    /// <summary>
    /// Users.SecurityGroupId given by the code to new users. The values are inferred from the code (no DB rows here):
    /// 6 is the licensed company's group (VehiclesAccessService case 6: vehicles by CompanyUserName; "Holder"),
    /// 7 the single owner's group (case 7: vehicles by OwnerUserName; "Navy"), which UTCMS also gives to the users it creates.
    /// </summary>
    public enum SecurityGroupEnum
    {
        زیرمجموعه_طرف_تقاضا = 6,
        مدرس = 7,
        Client = 7
    }
}
