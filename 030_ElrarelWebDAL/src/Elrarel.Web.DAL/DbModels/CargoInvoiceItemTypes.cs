/*
 * Defines an invoice item type with an Amount, an activity window and a virtual collection of the
 * CargoInvoiceItems that use it. The constructor sets that collection to an empty HashSet, so a
 * new type starts with no items instead of null.
 */
using System;
using System.Collections.Generic;

namespace Elrarel.Web.DAL
{

    public class CargoInvoiceItemTypes
    {
        public CargoInvoiceItemTypes()
        {
            this.CargoInvoiceItems = new HashSet<CargoInvoiceItems>();
        }

        public int CargoInvoiceItemTypeId { get; set; }
        public string Title { get; set; }
        public Nullable<int> Amount { get; set; }
        public Nullable<bool> IsActive { get; set; }
        /// <summary>
        /// ActiveFrom, ActiveTo and IsActive are stored separately; nothing here checks that the
        /// window is ordered or matches IsActive.
        /// </summary>
        public Nullable<System.DateTime> ActiveFrom { get; set; }
        public Nullable<System.DateTime> ActiveTo { get; set; }
        public string Descriptions { get; set; }
        public string CreatedBy { get; set; }
        public Nullable<System.DateTime> CreatedDate { get; set; }
        public Nullable<int> RegYear { get; set; }
        public Nullable<int> RegMonth { get; set; }
        public Nullable<int> RegDay { get; set; }
        public Nullable<int> DevCode { get; set; }
        public string DevDesc { get; set; }
        public Nullable<bool> IsDeleted { get; set; }
        public string CodeMapper { get; set; }

        public virtual ICollection<CargoInvoiceItems> CargoInvoiceItems { get; set; }
    }
}
