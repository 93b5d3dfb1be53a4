/*
 * Holds one workflow event record: the status ids changed from and to, action type, event date
 * plus separate year, month and day parts, and executor details.
 */
using System;

namespace Elrarel.Web.DAL
{
    public partial class WorkFlowEvents
    {
        /// <summary>
        /// The key is a long, unlike the int keys of the other records here.
        /// </summary>
        public long EventId { get; set; }
        public Nullable<int> FnId { get; set; }
        public Nullable<int> SubSystemId { get; set; }
        public Nullable<int> StatusIdChangedFrom { get; set; }
        public Nullable<int> StatusIdChangedTo { get; set; }
        public Nullable<int> WorkFlowActionTypeId { get; set; }
        public Nullable<System.DateTime> EventDate { get; set; }
        /// <summary>
        /// Year, month and day are stored apart from EventDate; nothing here keeps them in step
        /// with it.
        /// </summary>
        public Nullable<int> RegYear { get; set; }
        public Nullable<int> RegMonth { get; set; }
        public Nullable<int> RegDay { get; set; }
        public string ExecuteBy { get; set; }
        public string ActionDescription { get; set; }
        public Nullable<int> DevCode { get; set; }
        public string DevDesc { get; set; }
        public Nullable<bool> IsDeleted { get; set; }
        public Nullable<int> ExecuteByUserId { get; set; }
        public string ExecutedOnIpAddress { get; set; }
        public string ExecutedMoreInfo { get; set; }
        public string CodeMapper { get; set; }
    }
}
