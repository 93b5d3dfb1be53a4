/*
 * Carries two strings, TrackId and TrackingCode, and has no behaviour.
 */
namespace Elrarel.Vouchers.Models
{
    /// <summary>پاسخ صدور باربرگ</summary>
    public class VoucherResultModel
    {
        public string TrackId { get; set; }
        public string TrackingCode { get; set; }
    }
}
