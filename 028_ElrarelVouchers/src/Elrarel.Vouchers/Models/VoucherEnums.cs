namespace Elrarel.Vouchers.Models
{
    /// <summary>VoucherInformations.PlateTypeId: پلاک تک (ارقام سوم و چهارم "21") یا دوبل</summary>
    public enum PlateTypesEnums
    {
        Single = 1,
        Double = 2
    }

    /// <summary>VoucherInformations.VoucherStateId: باربرگ تایید شده (پرداخت شده) با شناسه 1 شمرده می شود</summary>
    public enum VoucherStateEnums
    {
        Confirmed = 1,
        NotConfirmed = 2
    }

    /// <summary>
    /// VoucherInformations.ClientTypeId: درگاه صدور. VoucherController: وب 1، اپلیکیشن 2، شرکت ها 4؛ SaveAsync برای ssomti عدد 6 را می گذارد.
    /// </summary>
    public enum VoucherClientTypeEnums
    {
        WebSite = 1,
        Mobile = 2,
        Sms = 3,
        PcSoftware = 4,
        Ussd = 5
    }
}
