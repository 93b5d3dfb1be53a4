namespace Model.Traffic
{
    /// <summary>
    /// صدور اولیه | تمدید | هر دو (vwProductDetails.IsNewStateId)
    /// </summary>
    public enum LicenseState
    {
        Renewal = 0,
        NewLicense = 1,
        NewRenewal = 2,
    }
}
