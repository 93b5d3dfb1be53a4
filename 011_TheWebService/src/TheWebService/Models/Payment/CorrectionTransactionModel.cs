namespace Elrarel.Models.Payment
{
    /// <summary>
    /// مدلی برای تراکنش
    /// </summary>
    public class CorrectionTransactionModel
    {
        #region مشخصات مدل
        /// <summary>
        /// مبلغ تراکنش
        /// </summary>
        public long Amount { get; set; }

        /// <summary>
        /// نام کاربر
        /// </summary>
        public string UserName { get; set; }

        /// <summary>
        /// توضیحات
        /// </summary>
        public string Description { get; set; } 
        #endregion
    }
}
