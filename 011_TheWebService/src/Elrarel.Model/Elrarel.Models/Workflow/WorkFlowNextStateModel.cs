/*
 * Holds a next state number, a final flag and message, a system description, and a flag for
 * needing user description.
 */
namespace Elrarel.Models.Workflow
{
    public class WorkFlowNextStateModel
    {
        public string FinalMessage { get; set; }
        public int NextState { get; set; }
        public bool IsFinal { get; set; }
        public bool IsNeedUserDescription { get; set; }
        public string SystemDescription { get; set; }
    }
}
