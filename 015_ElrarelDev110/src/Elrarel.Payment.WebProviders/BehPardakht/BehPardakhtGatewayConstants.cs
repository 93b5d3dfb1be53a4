namespace Elrarel.Payment.WebProviders.BehPardakht
{
    public class BehPardakhtGatewayConstants
    {
        /// <summary>
        /// عملیات با موفقیت انجام شده است. شماره پیگیری (0)
        /// </summary>
        public const short Successful = 0;
        /// <summary>
        /// شماره سفارش تکراری می باشد.
        /// </summary>
        public const short OrderIdDuplicated = -112;
        /// <summary>
        /// در صورتی که حساب کاربری پنل از نوع مدیریت فروشگاه باشد و با نام کاربری و یا کلمه عبور اشتباه تلاش به ورود نماید این خطا بازگشت داده میشود.
        /// </summary>
        public const short InvalidLoginAccount = -126;
        /// <summary>
        /// در صورتي كه فروشگاه داراي محدوديت آي پي باشد و آي پي هاي استفاده كننده جزء آي پي هاي مورد قبول در شركت پرداخت نباشد اين خطا بازگردانده مي شود
        /// </summary>
        public const short InvalidCallerIP = -127;
        /// <summary>
        /// درخواست پرداخت قبض برخی از آیتم های پرداخت قبض معتبر بوده و قبض پرداخت است. در ابتدا تراکنش پرداخت قبض موفق انجام شده است اما در مراحل پیگیری تراکنش پرداخت قبض با خطایی مواجه شده است.
        /// </summary>
        public const short BatchBillPaymentRequestWasValidForSomeOfItems = -1554;
    }
}
