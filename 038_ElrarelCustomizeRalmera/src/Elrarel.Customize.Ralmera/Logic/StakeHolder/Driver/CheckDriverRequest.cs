namespace Elrarel.Customize.Ralmera.Logic.StakeHolder.Driver
{
    /// <summary>
    /// درخواست بررسی هویت راننده: تاریخ تولد شمسی (مانند 1370/01/01) و کد ملی
    /// </summary>
    public class CheckDriverRequest
    {
        public string BirthDate { get; set; }
        public string NationalCode { get; set; }
    }
}
