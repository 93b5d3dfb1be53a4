#region

#endregion

namespace Elrarel.Web.DAL
{
    /// <summary>
    ///     نوع منبع دریافت پرداختی
    /// </summary>
    public class TransactionSourceTypes
    {
        /// <summary>
        ///     شماره سند نوع منبع دریافت پرداختی
        /// </summary>
        public int TransactionSourceTypeId { get; set; }
        /// <summary>
        ///     عنوان نوع منبع دریافت پرداختی
        /// </summary>
        public string Title { get; set; }
        public bool? IsDeleted { get; set; }
        public string CodeMapper { get; set; }
    }
}
