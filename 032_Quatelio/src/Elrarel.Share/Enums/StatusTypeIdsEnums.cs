namespace Elrarel.Share.Enums
{
    /// <summary>Ids the background services write and compare (018 DriverLicensingServiceManager, through `using static`).</summary>
    public static class StatusTypeIdsEnums
    {
        /// <summary>SubSystems.SubSystemId: 4 traffic licensing, as 025's TrafficLicenseService writes it.</summary>
        public enum SubSystemEnums
        {
            TrafficLicensing = 4
        }

        /// <summary>UTCMS's LicenseStatus of a licence in force (the Fennodex twin in 007 tests 5 and 6).</summary>
        public enum LicenseInquiryStatusEnum
        {
            LicenceActivated = 5,
            LicenseIntroductionMessage = 6
        }
    }
}
