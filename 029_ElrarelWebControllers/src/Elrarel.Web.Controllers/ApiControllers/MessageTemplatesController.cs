/*
 * Manages message templates: it lists titles per subsystem, reads one message, deletes by id and
 * saves a posted template, each through a static CMessageTemplates method. Reading a single
 * message is open to any signed-in caller, while deleting and saving need role 1 or 2.
 */
using System.Web.Http;

using Elrarel.Share;
using Elrarel.Web.Controllers.CControllers;
using Elrarel.Web.DAL;
using Elrarel.Web.Share.Attributes;
using PA.Framework;

namespace Elrarel.Web.Controllers.ApiControllers
{
    [Authorize]
    [ShowInSwagger(true, "Developers")]
    public class MessageTemplatesController : ApiController
    {
        [HttpGet]
        [Authorize(Roles = "1,2,5,9,10,11,12,14")]
        [PaQueryable]
        public object GetTitleList([FromUri] int subSystemId)
        {
            return CMessageTemplates.GetTitleList(subSystemId);
        }

        [HttpGet]
        public object GetMessage([FromUri] int templateId)
        {
            return CMessageTemplates.GetMessage(templateId);
        }


        [HttpGet]
        [Authorize(Roles ="1,2")]
        public ServiceResult DeleteByTemplateId([FromUri]int templateId)
        {
            return CMessageTemplates.DeleteByTemplateId(templateId);
        }



        [HttpPost]
        [Authorize(Roles = "1,2")]
        public ServiceResult InsertUpdate([FromBody] MessageTemplates item)
        {
            return CMessageTemplates.InsertUpdate(item);
        }

    }
}
