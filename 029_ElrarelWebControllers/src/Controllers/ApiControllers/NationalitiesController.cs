/*
 * Web API actions list, add, remove and fetch nationalities by passing each call to
 * CNationalities. Every action needs only an authenticated caller, with no role check. Removal
 * runs over GET, taking the id from the query string.
 */
using Elrarel.Web.Controllers.CControllers;
using Elrarel.Web.DAL;
using Elrarel.Web.Share.Attributes;
using Elrarel.Share;
using System.Linq;
using System.Web.Http;

namespace Elrarel.Web.Controllers.ApiControllers
{
    [Authorize]
    [ShowInSwagger(true, "Developers")]
    public class NationalitiesController : ApiController
    {
        [HttpGet]
        public IQueryable NationalityList()
        {
            return CNationalities.NationalityList();
        }

        [HttpPost]
        public ServiceResult NationalityAdd([FromBody]Nationalities nationality)
        {
            // Only Title and ListOrder are read from the posted entity, and any other fields it
            // carries are dropped. A missing body leaves nationality null and throws here.
            return CNationalities.NationalityAdd(nationality.Title, nationality.ListOrder);
        }

        [HttpGet]
        public ServiceResult NationalityRemove([FromUri]int nationalityId)
        {
            return CNationalities.NationalityRemove(nationalityId);
        }

        [HttpGet]
        public object NationalityGetById([FromUri]int nationalityId)
        {
            return CNationalities.NationalityGetById(nationalityId);
        }
    }
}
