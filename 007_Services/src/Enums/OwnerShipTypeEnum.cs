namespace Elrarel.Customize.Fennodex.Enums
{
    /// <summary>
    /// Licensing.OwnerShipTypeId, UTCMS's FleetOwnershipTypeId (1 to 4, Elrarel.Utcms.Enums.OwnershipType): the first two are matched
    /// to the Tehran-man user by national code, the last two by national id. Values in the order the code names them.
    /// </summary>
    public enum OwnerShipTypeEnum
    {
        Talefigh = 1,
        NahadHokoomati = 2,
        Govahi = 3,
        Governmental = 4
    }
}
