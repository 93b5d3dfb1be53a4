/*
 * Exposes carry endpoints for authenticated callers, each passing its bound input straight to a
 * static CCarry method and returning the result. Save and GetCarryByInformationId carry an
 * explicit HttpGet. The other actions are routed as GET because their names start with Get.
 */
using Elrarel.Share;
using Elrarel.Web.Controllers.CControllers;
using Elrarel.Web.DAL;
using Elrarel.Web.Share.Attributes;
using PA.Framework;
using System.Web.Http;

namespace Elrarel.Web.Controllers.ApiControllers
{
    [Authorize]
    [ShowInSwagger(true, "Developers")]
    public class CarryController : ApiController
    {
        /// <summary>
        /// Both the CarryInformations object and carryTypeIds are bound from the query string. For
        /// example, carryTypeIds=2&amp;carryTypeIds=5 yields the array {2, 5} next to the carry
        /// fields.
        /// </summary>
        [HttpGet]
        public ServiceResult Save([FromUri] CarryInformations carry, [FromUri] int[] carryTypeIds)
        {
            return CCarry.Save(carry, carryTypeIds);
        }

        [PaQueryable]
        public object GetListCarryType()
        {
            return CCarry.GetListCarryType();
        }

        [PaQueryable]
        public object GetList()
        {
            return CCarry.GetList();
        }
        
        [PaQueryable]
        public object GetListApplicationPages()
        {
            return CCarry.GetListApplicationPages();
        }

        /// <summary>
        /// Takes the same id as GetCarryByInformationId below but calls a different CCarry method.
        /// </summary>
        [PaQueryable]
        public object GetByInformationId(int carryInformationId)
        {
            return CCarry.GetByInformationId(carryInformationId);
        }

        [HttpGet]
        public object GetCarryByInformationId([FromUri]int carryInformationId)
        {
            return CCarry.GetCarryByInformationId(carryInformationId);
        }
    }
}
