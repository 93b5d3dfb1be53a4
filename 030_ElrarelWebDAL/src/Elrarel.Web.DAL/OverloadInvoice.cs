/*
 * Holds one overload invoice header: int key and nullable GUID, requester and creation date,
 * payment flag and payment identifiers as text, and vehicle details. PasswayId and UsageId are
 * plain nullable ints. Line items live in OverloadInvoiceItems, which points back here by
 * OverloadInvoiceId.
 */
using System;

namespace Elrarel.Web.DAL
{
    public class OverloadInvoice
    {
        public int OverloadInvoiceId { get; set; }
        public Guid? OverloadInvoiceGUID { get; set; }
        public string RequestByUser { get; set; }
        public DateTime? CreateDate { get; set; }
        public bool? IsPayed { get; set; }
        /// <summary>
        /// BillingId and PaymentCode are strings, so leading zeros and any length are kept as
        /// given.
        /// </summary>
        public string BillingId { get; set; }
        public string PaymentCode { get; set; }
        /// <summary>
        /// The plate is held twice: as a nullable number and as MISPlate text. The class does not
        /// keep the two in step.
        /// </summary>
        public int? PlateNo { get; set; }
        public string MISPlate { get; set; }
        public string VehicleDescription { get; set; }
        public string Color { get; set; }
        public string NationalCode { get; set; }
        public int? PasswayId { get; set; }
        public int? UsageId { get; set; }
        public bool? IsDeleted { get; set; }
        public string CodeMapper { get; set; }
    }
}
