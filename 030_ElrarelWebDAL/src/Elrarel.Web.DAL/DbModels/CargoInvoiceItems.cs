/*
 * One invoice line linking a cargo to an item type. CargoId and CargoInvoiceItemTypeId hold the
 * keys and the virtual Cargoes and CargoInvoiceItemTypes properties hold the objects, and nothing
 * keeps each key equal to its object's id.
 */
using System;

namespace Elrarel.Web.DAL
{
    public class CargoInvoiceItems
    {
        public long CargoInvoiceItemId { get; set; }
        public Nullable<System.Guid> CargoInvoiceItemGUID { get; set; }
        public Nullable<long> CargoId { get; set; }
        public Nullable<int> CargoInvoiceItemTypeId { get; set; }
        /// <summary>
        /// Separate from the item type's own Amount; nothing here copies one into the other.
        /// </summary>
        public Nullable<int> Amount { get; set; }
        public string CreatedBy { get; set; }
        public Nullable<System.DateTime> CreatedDate { get; set; }
        public Nullable<int> RegYear { get; set; }
        public Nullable<int> RegMonth { get; set; }
        public Nullable<int> RegDay { get; set; }
        public Nullable<int> DevCode { get; set; }
        public string DevDesc { get; set; }
        public Nullable<bool> IsDeleted { get; set; }
        public string CodeMapper { get; set; }

        public virtual Cargoes Cargoes { get; set; }
        public virtual CargoInvoiceItemTypes CargoInvoiceItemTypes { get; set; }
    }
}
