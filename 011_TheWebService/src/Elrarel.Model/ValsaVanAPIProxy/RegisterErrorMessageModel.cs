namespace Elrarel.ValsaVanAPIProxy.Models
{
    /// <summary>
    /// این قسمت به علت اینکه در صورت اشتباه خطاها تحت فرمت دیگری ارائه می گردد،
    /// نیاز به فلکس مدل کردن به منظور انجام خروجی مناسب است
    /// </summary>
    public class RegisterErrorMessageModel
    {
        public string message { get; set; }
    }
}
