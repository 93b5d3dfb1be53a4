/*
 * Returns document gallery entries for a search model through DocumentsGallery.GetByTypeId.
 */
using Elrarel.Web.Controllers.Model;
using Elrarel.Share;
using System.Web.Http;

namespace Elrarel.Web.Controllers.ApiControllers
{
    [Authorize]
    [Elrarel.Web.Share.Attributes.ShowInSwagger(true, "Developers")]
    public class DocumentsGalleryController : ApiController
    {

        /// <summary>
        /// Web API binds the complex model from the body without [FromBody].
        /// </summary>
        [HttpPost]
        public ServiceResult GetByTypeId(DocumentsGallerySearchModel model)
        {
            return CControllers.DocumentsGallery.GetByTypeId(model);
        }

    }
}
