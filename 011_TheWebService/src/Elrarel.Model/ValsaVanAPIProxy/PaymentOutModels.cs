/*
 * Defines a payment search request, built on BaseFennodexApiModel, and the payment record it
 * returns. The request holds Take and Skip counts, a sort field and direction, and Min/Max pairs
 * for bill date, amount and create date. The response holds every value as a string.
 */
namespace Elrarel.ValsaVanAPIProxy.Models
{
    public class PaymentRequestModel : BaseFennodexApiModel
    {

        /// <summary>
        /// These members are non-nullable, so an unset filter reads as 0, false or
        /// DateTime.MinValue rather than null. Such a value can't be told apart from a real zero.
        /// </summary>
        public int Take { get; set; }

        public int Skip { get; set; }

        public string Sort { get; set; }

        public bool Asc { get; set; }

        public int Id { get; set; }

        public System.DateTime MinBillDate { get; set; }

        public System.DateTime MaxBillDate { get; set; }

        public int PlateNo { get; set; }

        public int MinAmount { get; set; }

        public int MaxAmount { get; set; }

        public string TrackId { get; set; }

        public int BillNumber { get; set; }

        /// <summary>
        /// TrackingCode is a decimal here but a string in PaymentResponseModel.
        /// </summary>
        public decimal TrackingCode { get; set; }

        public bool IsDone { get; set; }

        public bool IsCanceled { get; set; }

        public int ApplicantId { get; set; }

        public string Description { get; set; }

        public System.DateTime MinCreateDate { get; set; }

        public System.DateTime MaxCreateDate { get; set; }

        public int BusinessApplicantId { get; set; }
    }
    /// <summary>
    /// Every property is a string, even Amount, IsDone and the dates, so numbers and flags arrive
    /// as text to parse.
    /// </summary>
    public class PaymentResponseModel
    {
        public string Id { get; set; }

        public string BillDate { get; set; }

        public string PlateNo { get; set; }

        public string Amount { get; set; }

        public string TrackId { get; set; }

        public string BillNumber { get; set; }

        public string PayType { get; set; }

        public string TrackingCode { get; set; }

        public string IsDone { get; set; }

        public string IsCanceled { get; set; }

        public string ApplicantPaymentId { get; set; }

        public string ApplicantId { get; set; }

        public string BusinessApplicantId { get; set; }

        public string Description { get; set; }

        public string CreateDate { get; set; }

    }
}
