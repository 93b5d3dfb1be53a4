/*
 * Holds one ticket with its title, security group, vehicle and user fields, description, response,
 * forwarding state and links to licensing, driver and company records. All of these are settable
 * properties without logic.
 */
using System;
using Elrarel.Web.DAL;
using System.Data.Entity;
using System.Data.SqlClient;


namespace Elrarel.Web.DAL
{
    public class vwTickets
    {
        public string Title { get; set; }
        public string SecurityGroupTitle { get; set; }
        /// <summary>
        /// TicketId is the only non-nullable property and reads 0 until assigned.
        /// </summary>
        public int TicketId { get; set; }
        public Nullable<System.DateTime> CreateDate { get; set; }
        public string VIN { get; set; }
        public Nullable<int> PlateNo { get; set; }
        public string UserName { get; set; }
        public string NationalCode { get; set; }
        public string Phone { get; set; }
        public string Description { get; set; }
        public Nullable<System.DateTime> ResponseDate { get; set; }
        /// <summary>
        /// TicketNo is a string kept separately from TicketId and TicketGUID; nothing here ties
        /// them together.
        /// </summary>
        public string TicketNo { get; set; }
        public string Response { get; set; }
        public Nullable<bool> IsForwarded { get; set; }
        public Nullable<int> DevCode { get; set; }
        public string DevDesc { get; set; }
        public Nullable<System.DateTime> ForwardDate { get; set; }
        public string FromUser { get; set; }
        public Nullable<int> FromUserSecurityGroupId { get; set; }
        /// <summary>
        /// LicensingId, DriverId, DriverlicensingId, CompanyId and CompanyLicensingId are all
        /// nullable. Any combination of them may be set, and the class does not require exactly
        /// one.
        /// </summary>
        public Nullable<int> LicensingId { get; set; }
        public Nullable<int> DriverId { get; set; }
        public Nullable<int> DriverlicensingId { get; set; }
        /// <summary>
        /// IsForwarded, IsSentSms and IsDeleted are three-state, so == true treats null like false.
        /// </summary>
        public Nullable<bool> IsSentSms { get; set; }
        public string ResponseBy { get; set; }
        public Nullable<int> CompanyId { get; set; }
        public Nullable<int> CompanyLicensingId { get; set; }
        public string CatName { get; set; }
        public Nullable<System.Guid> TicketGUID { get; set; }
        public Nullable<int> RegYear { get; set; }
        public Nullable<int> RegMonth { get; set; }
        public Nullable<int> RegDay { get; set; }
        public Nullable<bool> IsDeleted { get; set; }
        public Nullable<int> SubSystemId { get; set; }
        public string CodeMapper { get; set; }
        public string MISPlate { get; set; }
    }
}
