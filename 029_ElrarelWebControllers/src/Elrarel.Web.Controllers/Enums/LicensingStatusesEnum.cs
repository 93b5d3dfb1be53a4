namespace Elrarel.Web.Controllers
{
    /// <summary>
    /// Licensing.LicenseStatusId of a vehicle's licence request (table LicensingStatuses, subsystem 1). Inferred from the code, no rows
    /// here: 2 valid and 3 rejected everywhere; UtcmsExtensions.UtcmsToElrarelLicenseStatusMap gives 21 (being issued), 16 (expired)
    /// and 8 (void: cancelled in UTCMS, or deleted, voided or accepted in another city there); 14 is the unpaid request that 018
    /// LicensingServiceManager rejects beside 21 when another is accepted, 23 the licence UTCMS shows valid whose payment is unknown.
    /// </summary>
    public enum LicensingStatusesEnum
    {
        Accepted = 2,
        Rejected = 3,
        Cancel = 8,
        XXX = 8,
        Canceled = 14,
        TimeOut = 16,
        waitingForAccept = 21,
        RejectedAsConfused = 23
    }
}
