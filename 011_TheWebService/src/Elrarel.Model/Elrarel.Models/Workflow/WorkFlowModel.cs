/*
 * Holds an action description, an action type number and an id.
 */
namespace Elrarel.Models.Workflow
{
    public class WorkFlowModel
    {
        public string ActionDsc { get; set; }
        public int ActionType { get; set; }
        public int FnId { get; set; }
    }
}
