namespace Elrarel.Payment.WebProviders.BehPardakht.Models
{
    public class BehPardakhtParamModels
    {
        /// <summary>
        /// (پارامتر اجباریRequired)
        /// * این فیلد مخصوص فروشندگان ارزی می باشد
        /// </summary>
        public long OrderId { get; set; }

        /// <summary>
        /// مبلغ سفارش را در این فیلد قرار دهید
        /// (پارامتر اجباریRequired
        /// </summary>
        public long Amount { get; set; }
        
        /// <summary>
        /// (پارامتر اجباریRequired)
        /// RefId دریافتی از بانک
        /// </summary>
        public string RefId { get; set; }
        
        /// <summary>
        /// (پارامتر اجباریRequired)
        /// </summary>
        public long SaleOrderId { get; set; }

        /// <summary>
        /// (پارامتر اجباریRequired)
        /// </summary>
        public long SaleReferenceId { get; set; }

        /// <summary>
        /// (پارامتر اجباریRequired)
        /// </summary>
        public string Token { get; set; }
    }
}
