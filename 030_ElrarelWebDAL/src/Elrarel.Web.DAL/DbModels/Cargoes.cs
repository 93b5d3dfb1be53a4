/*
 * Holds one cargo record with store room or customer address ids at each end, weight, volume,
 * packing and price fields, a status, deletion details and audit fields. It refers to at most one
 * carrier through CargoCarrierId and the virtual CargoCarriers object. It also owns a collection
 * of invoice items whose own CargoId and Cargoes property point back to it. The constructor starts
 * that collection as an empty HashSet.
 */
using System;
using System.Collections.Generic;

namespace Elrarel.Web.DAL
{

    public class Cargoes
    {
        public Cargoes()
        {
            this.CargoInvoiceItems = new HashSet<CargoInvoiceItems>();
        }

        public long CargoId { get; set; }
        public Nullable<System.Guid> CargoGUID { get; set; }
        public Nullable<System.DateTime> CargoCreateDate { get; set; }
        /// <summary>
        /// A store room pair and a customer address pair are both present and all nullable; nothing
        /// here requires exactly one pair to be set.
        /// </summary>
        public Nullable<int> FromStoreRoomId { get; set; }
        public Nullable<int> ToStoreRoomId { get; set; }
        public Nullable<int> FromCustomerAddressId { get; set; }
        public Nullable<int> ToCustomerAddressId { get; set; }
        public Nullable<double> CargoWeight { get; set; }
        public Nullable<int> CargoPackingId { get; set; }
        public Nullable<int> CargoPackageCount { get; set; }
        public Nullable<int> CargoTypeId { get; set; }
        public Nullable<double> Volume { get; set; }
        public Nullable<int> StatusId { get; set; }
        public Nullable<System.DateTime> DeliverDate { get; set; }
        /// <summary>
        /// CargoPrice is a nullable int, and the invoice items carry their own Amount values;
        /// nothing here sums them into the price.
        /// </summary>
        public Nullable<int> CargoPrice { get; set; }
        public Nullable<System.DateTime> RegistererRefrenceDate { get; set; }
        public Nullable<long> RegistererRefrenceNumber { get; set; }
        public Nullable<long> CargoCarrierId { get; set; }
        public Nullable<bool> IsDeleted { get; set; }
        public string DeletedDescribe { get; set; }
        public Nullable<System.DateTime> DeletedDate { get; set; }
        public Nullable<System.Guid> DeletedTrackingCode { get; set; }
        public string CreatedBy { get; set; }
        public Nullable<System.DateTime> CreatedDate { get; set; }
        public Nullable<int> RegYear { get; set; }
        public Nullable<int> RegMonth { get; set; }
        public Nullable<int> RegDay { get; set; }
        public Nullable<int> DevCode { get; set; }
        public string DevDesc { get; set; }
        public string CodeMapper { get; set; }

        public virtual CargoCarriers CargoCarriers { get; set; }
        public virtual ICollection<CargoInvoiceItems> CargoInvoiceItems { get; set; }
    }
}
