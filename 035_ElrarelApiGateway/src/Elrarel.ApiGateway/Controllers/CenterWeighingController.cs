/*
 * Exposes center weighing records through ASP.NET Web API. Each action hands its argument
 * unchanged to a static method of CenterWeighingService and returns that method's result, so all
 * work happens in the service. The class-level Authorize attribute turns away unauthenticated
 * callers before any action runs.
 */
using Elrarel.Share;
using Elrarel.Weighbridge.Models;
using Elrarel.Weighbridge.Services;
using Elrarel.Web.Share.Attributes;
using System.Web.Http;
using System.Web.Http.Description;
using PA.Framework;

namespace Elrarel.Weighbridge.Controllers
{
    [Authorize]
    [ShowInSwagger(true, "Developers")]
    public class PCenterWeighingController : ApiController
    {
        [HttpPost]
        public async System.Threading.Tasks.Task<ServiceResult> AddUpdate([FromBody] CenterWeighingModel data)
        {
            return await CenterWeighingService.AddUpdateAsync(data);
        }
               
        [PaQueryable]
        public System.Linq.IQueryable GetAll()
        {
            return CenterWeighingService.GetAll();
        }

        /// <summary>
        /// id is a simple type without FromBody, so Web API binds it from the route or query
        /// string.
        /// </summary>
        [HttpGet]
        public object GetbyId(int id)
        {
            return CenterWeighingService.GetById(id);
        }

        [HttpGet]
        public object Delete(int id)
        {
            return CenterWeighingService.Delete(id);
        }
    }
}
