namespace Elrarel.Customize.Ralmera.Models
{
    /// <summary>
    /// پاسخ استعلام معاینه فنی (سیمفا): ValidTest برابر "1" معاینه فنی معتبر و "0" نامعتبر؛
    /// SymfaServiceStatus برابر "Online" یعنی پاسخ از خود سامانه سیمفا آمده است
    /// </summary>
    public class RalmeraSymfaModel
    {
        public string ValidTest { get; set; }
        public string SymfaServiceStatus { get; set; }
    }
}
