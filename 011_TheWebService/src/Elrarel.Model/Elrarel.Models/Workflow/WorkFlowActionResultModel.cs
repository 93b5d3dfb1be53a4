/*
 * Holds an action result: SMS and alert texts, a send flag, a new state number and a success flag.
 */
namespace Elrarel.Models.Workflow
{
    public class WorkFlowActionResultModel
    {
        public string SmsMessage { get; set; }
        public string AlertMessage { get; set; }
        public bool IsSendMessage { get; set; }
        public int NewState { get; set; }
        public bool IsSuccessfull { get; set; }
    }
}
