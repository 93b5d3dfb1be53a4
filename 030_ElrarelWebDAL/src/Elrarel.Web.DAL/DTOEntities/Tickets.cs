/*
 * Holds one support ticket row. It records who raised the ticket and about which vehicle or
 * person, along with request and response text and dates, forwarding details and several optional
 * ids tying it to other records.
 */
#region

using System;

#endregion

namespace Elrarel.Web.DAL
{
    public class Tickets
    {
        public int TicketId { get; set; }
        public DateTime? CreateDate { get; set; }
        public string VIN { get; set; }
        public int? PlateNo { get; set; }
        public string UserName { get; set; }
        public string NationalCode { get; set; }
        public string Phone { get; set; }
        public string Description { get; set; }
        public DateTime? ResponseDate { get; set; }
        public string TicketNo { get; set; }
        public string Response { get; set; }
        /// <summary>
        /// IsForwarded and ForwardDate are set separately, so a row can have a date with the flag
        /// false or null.
        /// </summary>
        public bool? IsForwarded { get; set; }
        public int? DevCode { get; set; }
        public string DevDesc { get; set; }
        public DateTime? ForwardDate { get; set; }
        public string FromUser { get; set; }
        public int? FromUserSecurityGroupId { get; set; }
        public int? LicensingId { get; set; }
        public int? DriverId { get; set; }
        public int? DriverlicensingId { get; set; }
        public bool? IsSentSms { get; set; }
        public string ResponseBy { get; set; }
        public int? CompanyId { get; set; }
        public int? CompanyLicensingId { get; set; }
        public string CatName { get; set; }
        /// <summary>
        /// TicketGUID sits beside the int key TicketId and the TicketNo string; the three are
        /// independent and nothing here keeps them unique.
        /// </summary>
        public Guid? TicketGUID { get; set; }
        public int? RegYear { get; set; }
        public int? RegMonth { get; set; }
        public int? RegDay { get; set; }
        public bool? IsDeleted { get; set; }
        public int? SubSystemId { get; set; }
        public string CodeMapper { get; set; }
    }
}
