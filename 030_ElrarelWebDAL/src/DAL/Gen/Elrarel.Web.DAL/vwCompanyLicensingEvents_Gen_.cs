/*
 * Describes one status-change event for a company licensing record as plain auto-properties.
 * EventId is the only non-nullable member and reads 0 until it is set.
 */
using System;
using System.Data.Entity;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Elrarel.Web.DAL
{
    public class vwCompanyLicensingEvents
    {
        public long EventId { get; set; }
        public System.Nullable<int> CompanyLicensingId { get; set; }
        /// <summary>
        /// The From and To status ids here go with the StatusFrom and StatusTo strings below, and
        /// nothing in the class keeps an id and its title in step.
        /// </summary>
        public System.Nullable<int> StatusIdChangedFrom { get; set; }
        public System.Nullable<int> StatusIdChangedTo { get; set; }
        public System.Nullable<int> WorkFlowActionTypeId { get; set; }
        public System.Nullable<System.DateTime> EventDate { get; set; }
        public System.Nullable<int> RegYear { get; set; }
        public System.Nullable<int> RegMonth { get; set; }
        public System.Nullable<int> RegDay { get; set; }
        public string ExecuteBy { get; set; }
        public string ActionDescription { get; set; }
        public System.Nullable<int> DevCode { get; set; }
        public string DevDesc { get; set; }
        public string FullName { get; set; }
        public string ActionTitle { get; set; }
        public string StatusFrom { get; set; }
        public string StatusTo { get; set; }
    }
}
