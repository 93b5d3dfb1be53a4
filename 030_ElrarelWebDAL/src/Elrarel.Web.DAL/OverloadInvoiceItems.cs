/*
 * Links an invoice to a loss entry by storing OverloadInvoiceId and OverloadLossId as nullable
 * ints. Nothing here stops the same pair from appearing twice.
 */
namespace Elrarel.Web.DAL
{
    public class OverloadInvoiceItems
    {
        public int OverloadInvoiceItemId { get; set; }
        public int? OverloadInvoiceId { get; set; }
        public int? OverloadLossId { get; set; }
        public bool? IsDeleted { get; set; }
        public string CodeMapper { get; set; }
    }
}
