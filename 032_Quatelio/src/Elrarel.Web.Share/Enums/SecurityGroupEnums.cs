namespace Elrarel.Web.Share.Enums
{
    public static class SecurityGroupEnums
    {
        /// <summary>
        /// SecurityGroups.SecurityGroupId of the groups that see only the SMS sent to themselves (021 SmsService).
        /// No source gives these ids: 1, 2, 5, 6, 7, 10, 11 and 12 are other groups in the code, so they take 3 and 4.
        /// </summary>
        public enum SecurityGroup
        {
            TransportationOrganization = 3,
            SmsConfiguration = 4
        }
    }
}
