/*
 * A thin authenticated API over CControllers.CVersionSettings: it lists cities, reads one settings
 * record by id, and saves a model posted in the request body, returning each result unchanged.
 */
using Elrarel.Web.Controllers.Model;
using Elrarel.Share;
using PA.Framework;
using System.Linq;
using System.Web.Http;

namespace Elrarel.Web.Controllers.ApiControllers
{
    [Authorize]
    [Elrarel.Web.Share.Attributes.ShowInSwagger(true, "Developers")]
    public class VersionSettingsController : ApiController
    {
        [PaQueryable]
        [HttpGet]
        public IQueryable GetAllCity(string name)
        {
            return CControllers.CVersionSettings.GetAllCity(name);
        }

        /// <summary>
        /// It returns object, so the serialized shape is whatever CVersionSettings.GetById yields.
        /// </summary>
        [HttpGet]
        public object GetById(int id)
        {
            return CControllers.CVersionSettings.GetById(id);
        }


        [HttpPost]
        public ServiceResult SaveVersionSettings([FromBody] VersionSettingsModel model)
        {
            return CControllers.CVersionSettings.SaveVersionSettings(model);
        }

    }
}
