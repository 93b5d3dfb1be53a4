/*
 * Carries the body for RegisterCargo. It names the source and destination store rooms and customer
 * addresses, the cargo measures and type, the registerer's reference date and number, the invoice
 * items and the price.
 */
using System;
using System.Collections.Generic;
using Elrarel.Web.Share.Attributes;
using System.ComponentModel.DataAnnotations;

namespace Elrarel.Terminals.Models
{
    public class CargoModel
    {

        [Required]
        public int FromStoreRoomId { get; set; }
        [Required]
        public int ToStoreRoomId { get; set; }
        [Required]
        public int FromCustomerAddressId { get; set; }
        [Required]
        public int ToCustomerAddressId { get; set; }
        /// <summary>
        /// Weight, packing, package count, type and volume are not Required. If they are omitted,
        /// they bind as 0.
        /// </summary>
        public double CargoWeight { get; set; }
        public int CargoPackingId { get; set; }
        public int CargoPackageCount { get; set; }
        /// <summary>
        /// CargoTypeId and CargoPackingId take ids from the CargoTypes and CargoPackings lists that
        /// the controller exposes.
        /// </summary>
        public int CargoTypeId { get; set; }
        public double Volume { get; set; }
        [Required]
        public DateTime RegistererRefrenceDate { get; set; }
        [Required]
        public long RegistererRefrenceNumber { get; set; }
        /// <summary>
        /// The items may be null or empty, and each item is a CargoInvoiceItemModel.
        /// </summary>
        public List<CargoInvoiceItemModel> CargoInvoiceItems { get; set; }
        /// <summary>
        /// CargoPrice is an int, so it cannot hold a fractional price.
        /// </summary>
        [Required]
        public int CargoPrice { get; set; }
        /// <summary>
        /// RequestedBy is not Required here, and the controller sets it only for authenticated
        /// callers.
        /// </summary>
        [SwaggerExclude]
        public string RequestedBy { get; set; }

    }
}
