namespace Elrarel.Web.Controllers
{
    /// <summary>
    /// DriverLicensing.LicenseStatusId of a driver's licence request sent to LMS (subsystem 3), with the numbers 026's enums give the
    /// same states: 2 valid, 4 rejected by UTCMS and 15 not uploaded to it (DrLicStatus), 21 being issued and 14 being issued but
    /// unpaid, 8 void and 16 old (LicenseStatus).
    /// </summary>
    public enum EnumLmsDriverLicenseStatus
    {
        Confirmed = 2,
        Rejected = 4,
        CanceledByUtcms = 8,
        WaitingForPayment = 14,
        SentToLmsIsFailure = 15,
        Canceled = 16,
        CaseRegistration = 21
    }
}
