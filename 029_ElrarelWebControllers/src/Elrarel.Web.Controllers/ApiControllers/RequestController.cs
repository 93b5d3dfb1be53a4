/*
 * Exposes request records to authenticated callers by handing every call straight to
 * CControllers.CRequest. The two list actions return queryables shaped further by the PaQueryable
 * attribute, and the reception action returns a ServiceResult.
 */
using Elrarel.Share;
using Elrarel.Web.Controllers.Services;
using Elrarel.Web.DAL;
using Elrarel.Web.Share;
using PA.Framework;
using System.Linq;
using System.Web;
using System.Web.Http;

namespace Elrarel.Web.Controllers.ApiControllers
{
    [Authorize]
    [Elrarel.Web.Share.Attributes.ShowInSwagger(true, "Developers")]
    public class RequestController : ApiController
    {
        [PaQueryable]
        public IQueryable GetList([FromUri] string plaqueValue)
        {
            return CControllers.CRequest.GetList(plaqueValue);
        }

 

        [PaQueryable]
        public IQueryable GetListBySearch([FromUri] string plaqueValue, [FromUri] string type, [FromUri] string ownerName)
        {
            return CControllers.CRequest.GetListBySearch(plaqueValue, type, ownerName);
        }

        /// <summary>
        /// The arrays bind from repeated query keys, for example
        /// ?selectedRquests=1&amp;selectedRquests=2, and are passed on unchanged with type.
        /// </summary>
        [HttpGet]
        public ServiceResult RequestReception([FromUri] int[] selectedRquests, [FromUri] int type, [FromUri] int[] licenseOwnerIds)
        {
            return CControllers.CRequest.RequestReception(selectedRquests, type, licenseOwnerIds);
        }
    }



}
