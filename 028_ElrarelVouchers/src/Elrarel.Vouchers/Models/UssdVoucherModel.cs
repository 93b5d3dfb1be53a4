namespace Elrarel.Vouchers.Models
{
    /// <summary>
    /// درخواست صدور باربرگ از درگاه USSD (VoucherController.CreateByUSSD). UssdServices.CreateByUssd هنوز پیاده سازی نشده و هیچ عضوی از آن را نمی خواند.
    /// </summary>
    public class UssdVoucherModel
    {
    }
}
