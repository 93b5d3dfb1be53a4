namespace Elrarel.Web.Share
{
    /// <summary>One row of the Settings table, as DbSettings reads it.</summary>
    public class SystemSettingModel
    {
        public int SettingId { get; set; }
        public string Value { get; set; }
    }
}
