namespace Elrarel.Web.Share.Security.Util
{
    public static class CustomSecuritySection
    {
        /// <summary>Security groups (SecurityGroups.SecurityGroupId) that the code names.</summary>
        public enum GroupName
        {
            Company_ManageLicenseRequest = 10,
            Company_Show_Company_LicenseRequest = 11
        }

        /// <summary>Users.PersonalityGroupId: 1 a natural person (حقیقی), 2 a legal person (حقوقی).</summary>
        public enum PersonalityGroup
        {
            Citizen = 1,
            Company = 2
        }
    }
}
