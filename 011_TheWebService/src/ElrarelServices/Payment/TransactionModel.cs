using System;

namespace Elrarel.Models.Payment
{
    /// <summary>
    /// مدلی برای تراکنش
    /// </summary>
    public class TransactionModel
    {
		#region مشخصات مدل

		/// <summary>
		/// شماره شناسایی تراکنش
		/// </summary>
		public Int64 TransactionId { get; set; }

        /// <summary>
        /// مبلغ تراکنش
        /// </summary>
        public Int64? Amount { get; set; }

        /// <summary>
        /// شماره شناسایی نوع تراکنش
        /// </summary>
        public Int32? TransactionTypeId { get; set; }

        /// <summary>
        /// تاریخ ایجاد تراکنش
        /// </summary>
        public DateTime? CreateDate { get; set; }

        /// <summary>
        /// شماره شناسایی نوع محصول
        /// </summary>
        public Int32? ProductTypeId { get; set; }

        /// <summary>
        ///درخواست از سوی کاربر
        /// </summary>
        public string RequestedByUser { get; set; }

        /// <summary>
        /// شماره شناسایی کاربر
        /// </summary>
        public Int32? UserId { get; set; }

        /// <summary>
        /// آیا موفقیت آمیز بوده؟
        /// </summary>
        public Boolean? IsSuccessful { get; set; }

        /// <summary>
        /// کد ثبت نام پرداخت
        /// </summary>
        public string Token { get; set; }        

        /// <summary>
        /// کد پرداخت قبض
        /// </summary>
        public string PaymentId { get; set; }

        /// <summary>
        /// شماره کارت صادرکننده(پیکربندی)
        /// </summary>
        public string MaskedPan { get; set; }

        /// <summary>
        /// شماره رسید 6 رقمی بانک/دستگاه قبض
        /// </summary>
        public string SystemTraceAuditNumbe { get; set; }

        /// <summary>
        /// شماره پیگیری مرجع
        /// </summary>
        public string RetrievalReferenceNumber { get; set; }

        /// <summary>
        /// شماره پبگیری بانک/دستگاه قبض
        /// </summary>
        public string RequestId { get; set; }

        /// <summary>
        ///شماره پایانه/شناسه حساب متصل به شماره توکن/شناسه ملی بر اساس موجودیت حقوقی
        /// </summary>
        public string AcceptorId { get; set; }

        /// <summary>
        /// کد پاسخ بانک
        /// </summary>
        public string ResponseCode { get; set; }

        /// <summary>
        /// شماره قبض
        /// </summary>
        public Int64? BillNumber { get; set; }

        /// <summary>
        /// شماره شناسایی محصول
        /// </summary>
        public Int32? ProductId { get; set; }

        /// <summary>
        /// توضیحات
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// رشته ای شامل کدموسسه مالی و شماره حسابی که برای این موسسه جدا شده در حسابهای سیبا
        /// </summary>
        public string AcceptorString { get; set; }

        /// <summary>
        /// تعداد محصول
        /// </summary>
        public Int32? ProductCount { get; set; }

        /// <summary>
        ///پرداخت حضوری است؟
        /// </summary>
        public Boolean? IsOffline { get; set; }

        /// <summary>
        /// نام کاربری فرستنده
        /// </summary>
        public string FromUsername { get; set; }

        /// <summary>
        /// نام کاربری گیرنده
        /// </summary>
        public string ToUsername { get; set; }

        /// <summary>
        ///نام کاربری درخواست دهنده
        /// </summary>
        public string RequestedBy_OfficeUsername { get; set; }

        /// <summary>
        /// شماره شناسایی وضعیت تراکنش
        /// </summary>
        public Int32? TransactionStatusId { get; set; }

        /// <summary>
        /// کد دستگاه
        /// </summary>
        public Int32? DevCode { get; set; }

        /// <summary>
        /// توضیح/دلیل رخداد خطا
        /// </summary>
        public string DevDesc { get; set; }

        /// <summary>
        /// شماره سریال قبض سر خود رسید
        /// </summary>
        public string BillSerial { get; set; }

        /// <summary>
        /// شماره قبض
        /// </summary>
        public string BillId { get; set; }

        /// <summary>
        /// شماره پرداخت
        /// </summary>
        public string PayId { get; set; }

        /// <summary>
        /// آدرس آی پی
        /// </summary>
        public string PosIP { get; set; }

        /// <summary>
        /// شماره کاربر پایانه
        /// </summary>
        public Int32? FnId { get; set; }

        /// <summary>
        /// شماره تراکنش محاسباتی سیستم
        /// </summary>
        public string MoreDetails { get; set; } 
		#endregion
	}
}
