namespace Elrarel.Utcms.Enums
{
    /// <summary>جنسیت در UTCMS (LMS_DriverRequestViewModel.Gender: 1 مرد)</summary>
    public enum GenderEnums
    {
        Male = 1,
        Female = 2
    }
}
