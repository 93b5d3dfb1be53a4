namespace Elrarel.Models.Payment
{
    /// <summary>
    /// مدل پرداخت با کارتخوان (PC-POS) دفتر
    /// </summary>
    public class PaymentsModel
    {
        /// <summary>
        /// پرداخت آزمایشی برای کاربر جاری
        /// </summary>
        public bool IsTest { get; set; }

        /// <summary>
        /// نام کاربری که کیف پول او شارژ می شود
        /// </summary>
        public string UserName { get; set; }

        /// <summary>
        /// نشانی کارتخوان (از Users.PosIP کاربر جاری)
        /// </summary>
        public string IP { get; set; }

        /// <summary>
        /// مبلغ
        /// </summary>
        public int Amount { get; set; }
    }
}
