/*
 * Lets authenticated callers read the editor notification and save a new one by passing each
 * request straight to the notifications controller.
 */
using Elrarel.Share;
using Elrarel.Utcms;
using Elrarel.Web.Share;
using Elrarel.Web.Share.Security;
using PA.Framework;
using System.Web.Http;
using System.Web.SessionState;
using Newtonsoft.Json;
using System.Web.Http.Description;
using Elrarel.Web.Share.Attributes;

namespace Elrarel.Web.Controllers.ApiControllers
{
    [Authorize]
    [ShowInSwagger(true, "Developers")]
    public class EditorController : ApiController
    {
        [PaQueryable]
        public object GetNotification() => CControllers.CNotifications.GetNotification();

        /// <summary>
        /// The body binds as dynamic, so whatever JSON the request carries is handed on as is.
        /// </summary>
        [HttpPost]
        public ServiceResult SaveNotification([FromBody] dynamic content)
            => CControllers.CNotifications.SaveNotification(content);
    }
}
