/*
 * Limits repeated calls to Web API actions, keyed only by action name, through AttemptManager.
 * Before an action runs, a denied check records an attempt and answers with status 429. After it
 * runs, a successful ServiceResult body clears the attempts for that name.
 */
using System.Net;
using System.Net.Http;
using System.Web.Http.Controllers;
using System.Web.Http.Filters;
using Elrarel.Share;
using Elrarel.Web.Share;

namespace Elrarel.Web.Attributes
{
    public class AttemptMonitorAttribute : ActionFilterAttribute
    {
       
        public override void OnActionExecuting(HttpActionContext actionContext)
        {
            var actionName = actionContext.ActionDescriptor.ActionName;
            var result = AttemptManager.IsAllow(actionName);
            if(!result.IsSuccessful)
            {
                AttemptManager.AddActionAttempt(actionName);                
                // Setting Response here stops the action from running, and the denial message
                // becomes the body.
                actionContext.Response = actionContext.Request.CreateResponse((HttpStatusCode)429, result.Message);
            }
            base.OnActionExecuting(actionContext);
        }
        public override void OnActionExecuted(HttpActionExecutedContext actionExecutedContext)
        {  
            var actionName = actionExecutedContext.ActionContext.ActionDescriptor.ActionName;
            // A null response or non-object content leaves the recorded attempts unchanged.
            if(actionExecutedContext.Response != null && actionExecutedContext.Response.Content is ObjectContent)
            {
                var objectContent = actionExecutedContext.Response.Content as ObjectContent;
                var serviceResult = objectContent.Value as ServiceResult;
                // A failed ServiceResult, or a value of another type, keeps the attempts.
                if(serviceResult != null && serviceResult.IsSuccessful)
                {
                    AttemptManager.ClearActionAttempts(actionName);
                }
            }
            base.OnActionExecuted(actionExecutedContext);
        }
    }
}
