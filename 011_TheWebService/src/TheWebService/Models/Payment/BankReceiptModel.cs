using System;
using System.Web;

namespace Elrarel.Models.Payment
{
    /// <summary>
    /// مدلی برای رسید های بانکی 
    /// </summary>
    public class BankReceiptModel
    {

        #region مشخصات مدل

        /// <summary>
        /// شماره تراکنش
        /// </summary>
        public int TransactionId { get; set; }

        /// <summary>
        /// شماره فیش
        /// </summary>
        public string ReceiptNumber { get; set; }

        /// <summary>
        /// تاریخ فیش
        /// </summary>
        public DateTime ReceiptDate { get; set; }

        /// <summary>
        /// مبلغ انتقال
        /// </summary>
        public int Amount { get; set; }

        /// <summary>
        /// نام کاربری
        /// </summary>
        public string UserName { get; set; }

        /// <summary>
        /// تصویر فیش
        /// </summary>
        public HttpPostedFile ReceiptImage { get; set; } 

        #endregion
    }
}
