/*
 * Describes one invoice line of a cargo: an item type id, from the CargoInvoiceItemTypes list, and
 * an integer amount.
 */
using Elrarel.Web.Share.Attributes;
using System.ComponentModel.DataAnnotations;

namespace Elrarel.Terminals.Models
{
    public class CargoInvoiceItemModel
    {
        [Required]
        public int CargoInvoiceItemTypeId { get; set; }
        [Required]
        public int Amount { get; set; }
    }
}
