namespace Elrarel.Models.Payment
{

    /// <summary>
    ///  مدل پرداخت هوشمند بانک سپه
    /// </summary>
    public class IpgPaymentResultModel
    {

        /// <summary>
        /// شماره توکن پرداخت
        /// </summary>
        /// <value>
        /// The token.
        /// </value>
        public long Token { get; set; }

        /// <summary>
        /// شماره تراکنش بانک
        /// </summary>
        /// <value>
        /// The transaction identifier.
        /// </value>
        public long TransactionId { get; set; }

        /// <summary>
        /// شماره پایانه
        /// </summary>
        /// <value>
        /// The terminal number.
        /// </value>
        public long TerminalNumber { get; set; }

        /// <summary>
        /// شماره ارجاع
        /// </summary>
        /// <value>
        /// The RRN.
        /// </value>
        public long RRN { get; set; }

        /// <summary>
        /// شماره وضعیت تراکنش
        /// </summary>
        /// <value>
        /// The state of the transaction.
        /// </value>
        public long TransactionStatus { get; set; }

        /// <summary>
        /// شماره کارت هش شده
        /// </summary>
        /// <value>
        /// The card number hashed.
        /// </value>
        public string CardNumberHashed { get; set; }

        /// <summary>
        /// مبلغ
        /// </summary>
        /// <value>
        /// The amount.
        /// </value>
        public long Amount { get; set; }

    }
}
