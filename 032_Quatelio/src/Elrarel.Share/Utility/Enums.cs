namespace Elrarel.Share.Utility
{
    /// <summary>
    /// Workflow ids shared by the licensing subsystems (WorkflowStates, WorkFlowEvents, LicenseStatusId).
    /// Status ids follow 019 LicenseStatusToTitle and 025's workflow: 1 under review, 2 issued, 3 refused,
    /// 8 cancelled, 14 awaiting payment, 16 expired, 17 under expert review; 0 is "no state yet".
    /// </summary>
    public static class Enums
    {
        public enum WorkFlowState
        {
            New = 0,
            NewRequest = 1,
            Accepted = 2,
            Denied = 3,
            PlateCanceled = 8,
            LackOfCredit = 14,
            Expired = 16,
            Acceptance = 17
        }

        /// <summary>WorkFlowActionTypes.WorkFlowActionTypeId: 0 a system event, 1 a confirmation (as 025 uses them).</summary>
        public enum WorkFlowActionType
        {
            SystemAction = 0,
            Confirmation = 1,
            ConfirmAndReject = 2,
            NewRequest = 3,
            ModificationRequest = 4
        }

        /// <summary>The subsystem whose WorkflowStates StatesService.NextState reads.</summary>
        public enum WorkFlowType
        {
            Company = (int)global::Elrarel.Web.Share.SubSystems.Lis_Licensing
        }
    }
}
