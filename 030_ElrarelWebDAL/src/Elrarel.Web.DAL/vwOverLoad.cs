/*
 * Holds one overload invoice row with payment codes, vehicle and pass-way fields, and loss
 * details: loss id and title, parent, axle weight, overload count and price.
 */
using System;
using Elrarel.Web.DAL;
using System.Data.Entity;
using System.Data.SqlClient;


namespace Elrarel.Web.DAL
{
    public class vwOverLoad
    {
        public int OverloadInvoiceId { get; set; }
        public string RequestByUser { get; set; }
        public Nullable<System.DateTime> CreateDate { get; set; }
        public Nullable<bool> IsPayed { get; set; }
        public string BillingId { get; set; }
        public string PaymentCode { get; set; }
        public Nullable<int> PlateNo { get; set; }
        public string MISPlate { get; set; }
        public string VehicleDescription { get; set; }
        public string Color { get; set; }
        public string NationalCode { get; set; }
        public Nullable<int> PasswayId { get; set; }
        public Nullable<int> UsageId { get; set; }
        public string UsageName { get; set; }
        public string PasswayTitle { get; set; }
        public Nullable<int> OverloadLossId { get; set; }
        public Nullable<int> ParentId { get; set; }
        public string LossTitle { get; set; }
        /// <summary>
        /// AxleWeight and OverloadCount are strings, so sorting them orders by characters; for
        /// example, "10" comes before "9".
        /// </summary>
        public string AxleWeight { get; set; }
        public string OverloadCount { get; set; }
        /// <summary>
        /// Price is nullable, so an unpriced row (null) stays distinct from a price of 0.
        /// </summary>
        public Nullable<int> Price { get; set; }
    }
}
