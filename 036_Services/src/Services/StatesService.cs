/*
 * Finds the workflow transition for a subsystem, current status and action, returning the next
 * status or, when none matches, whether the current status is reached by a final transition.
 */
using System.Linq;
using Elrarel.Models.Workflow;
using Elrarel.Web.DAL;

namespace Elrarel.WorkFlow.Services

{
public class StatesService
{
/// <summary>
/// Each read builds a new context, so NextState keeps one in a local.
/// </summary>
static ElrarelEntities dbInstance
{
get
{
return new ElrarelEntities();
}
}

public static WorkFlowNextStateModel NextState(int subSystemId, int currentStep,
int actionTypeId)
{
var db = dbInstance;
// NextState of -1 with IsFinal false signals that no transition or final state was found.
var nextState = new WorkFlowNextStateModel
{
FinalMessage = null,
NextState = -1,
IsFinal = false
};

var ws = db.WorkflowStates.FirstOrDefault(p => p.SubSystemId == subSystemId
&& p.CurrentLicenseStatusId == currentStep
&& p.WorkFlowActionTypeId == actionTypeId);

if (ws == null)
{
// Fallback: the current step is the target of a transition marked final.
var finalWs = db.WorkflowStates.FirstOrDefault(
p => p.SubSystemId == subSystemId
&& p.NextLicenseStatusId == currentStep && p.IsFinal == true);
if (finalWs != null)
{
// A missing flag counts as requiring a user description.
nextState.IsNeedUserDescription = !finalWs.IsNeedChangeStateUserDescription.HasValue ||
finalWs.IsNeedChangeStateUserDescription.Value;
nextState.SystemDescription = finalWs.ChangeStateSystemDescription;
nextState.IsFinal = true;
nextState.FinalMessage = finalWs.FinalMessage;
return nextState;
}

return nextState;
}

nextState.IsNeedUserDescription = ws.IsNeedChangeStateUserDescription.HasValue
? ws.IsNeedChangeStateUserDescription.Value
: true;
nextState.SystemDescription = ws.ChangeStateSystemDescription;
nextState.NextState = ws.NextLicenseStatusId.Value;
return nextState;
}
}
}
