/*
 * Holds one status-change event for a traffic license as plain read/write properties with no
 * behaviour. The from and to states appear both as Ids and as StatusFrom/StatusTo text, alongside
 * the action, who executed it and when. Nothing keeps each Id in step with its text.
 */
using System;
namespace Elrarel.Web.DAL
{
    public class vwTrafficLicensingEvents
    {
        public long EventId { get; set; }
        public Nullable<int> TrafficLicenseId { get; set; }
        public Nullable<int> StatusIdChangedFrom { get; set; }
        public Nullable<int> StatusIdChangedTo { get; set; }
        public Nullable<int> WorkFlowActionTypeId { get; set; }
        public Nullable<System.DateTime> EventDate { get; set; }
        public Nullable<int> RegYear { get; set; }
        public Nullable<int> RegMonth { get; set; }
        public Nullable<int> RegDay { get; set; }
        public string ExecuteBy { get; set; }
        public string ActionDescription { get; set; }
        public Nullable<int> DevCode { get; set; }
        public string DevDesc { get; set; }
        public string FullName { get; set; }
        public string ActionTitle { get; set; }
        public string StatusFrom { get; set; }
        public string StatusTo { get; set; }
    }
}
