/*
 * Holds one workflow state record as settable properties: subsystem id, current and next license
 * status ids, action type id, descriptions and a final flag with its message.
 */
using System;

namespace Elrarel.Web.DAL
{
    public partial class WorkflowStates
    {
        /// <summary>
        /// The only non-nullable field; every other value may be null and readers must allow for
        /// that.
        /// </summary>
        public int WorkflowStateId { get; set; }
        public Nullable<int> SubSystemId { get; set; }
        public Nullable<int> CurrentLicenseStatusId { get; set; }
        public Nullable<int> NextLicenseStatusId { get; set; }
        public Nullable<int> WorkFlowActionTypeId { get; set; }
        public string Description { get; set; }
        public Nullable<bool> IsFinal { get; set; }
        public string FinalMessage { get; set; }
        public Nullable<int> DevCode { get; set; }
        public string DevDesc { get; set; }
        public Nullable<bool> IsNeedChangeStateUserDescription { get; set; }
        public string ChangeStateSystemDescription { get; set; }
        public Nullable<bool> IsDeleted { get; set; }
        public string CodeMapper { get; set; }
    }
}
