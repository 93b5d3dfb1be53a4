using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Web.Http.Controllers;
using System.Web.Http.Filters;
using Elrarel.Share;

namespace Elrarel.Web.Share.Attributes
{
    /// <summary>
    /// An action that needs the captcha of the session: a model with a Captcha property must carry the code
    /// the session was given, and a client past AttemptManager's limits for the action is refused.
    /// Failed answers count as attempts; a successful one clears them.
    /// </summary>
    public class CaptchaNeededAttribute : ActionFilterAttribute
    {
        public const string WrongCaptchaMessage = "کد امنیتی وارد شده صحیح نمی باشد";

        public override void OnActionExecuting(HttpActionContext actionContext)
        {
            var actionName = actionContext.ActionDescriptor.ActionName;
            var allowed = AttemptManager.IsAllow(actionName);
            if (!allowed.IsSuccessful)
            {
                actionContext.Response = actionContext.Request.CreateResponse((HttpStatusCode)429, allowed);
                return;
            }

            var model = actionContext.ActionArguments.Values.FirstOrDefault(p => p?.GetType().GetProperty("Captcha") != null);
            if (model != null)
            {
                var captcha = model.GetType().GetProperty("Captcha").GetValue(model) as string;
                var expected = SessionManager.Captcha;
                if (string.IsNullOrWhiteSpace(captcha) || string.IsNullOrWhiteSpace(expected) ||
                    !string.Equals(captcha.Trim(), expected, StringComparison.OrdinalIgnoreCase))
                {
                    AttemptManager.AddActionAttempt(actionName);
                    actionContext.Response = actionContext.Request.CreateResponse(HttpStatusCode.OK,
                        ServiceResult.GetUnSuccessful(WrongCaptchaMessage, null, Const.MESSAGE_SYSTEM));
                }
            }
        }

        public override void OnActionExecuted(HttpActionExecutedContext actionExecutedContext)
        {
            var actionName = actionExecutedContext.ActionContext.ActionDescriptor.ActionName;
            var serviceResult = (actionExecutedContext.Response?.Content as ObjectContent)?.Value as ServiceResult;
            if (serviceResult == null)
                return;
            if (serviceResult.IsSuccessful)
                AttemptManager.ClearActionAttempts(actionName);
            else
                AttemptManager.AddActionAttempt(actionName);
        }
    }
}
