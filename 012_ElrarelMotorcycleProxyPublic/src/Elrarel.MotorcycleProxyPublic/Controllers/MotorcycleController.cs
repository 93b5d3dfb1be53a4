/*
 * Serves read-only, authorization-protected Web API lookups over motorcycle and usage records from
 * one data context, and each action runs its query with ToList before wrapping the rows in a 200
 * OK.
 */
using Elrarel.Web.DAL;
using Elrarel.Web.Share.Attributes;
using System.Linq;
using System.Web.Http;

namespace Elrarel.MotorcycleProxy.Controllers
{
    [Authorize]
    [ShowInSwagger(true, "Developers")]
    public class MotorcycleController : ApiController
    {
        /// <summary>
        /// One context per controller instance, which Web API creates per request.
        /// </summary>
        ElrarelEntities db;
        public MotorcycleController()
        {
            db = new ElrarelEntities();
        }
        [HttpGet]
        public IHttpActionResult GetAllMotorcycleUsages()
        {
            return Ok(db.MotorcycleUsages.Select(u => new
            {
                id = u.MotorcycleUsageId,
                title = u.Title
            }).ToList());
        }
        [HttpPost]
        public IHttpActionResult GetAllUserNames()
        {
            // Distinct over the one-field projection returns each username once.
            return Ok(db.Motorcycles.Select(m => new
            {
                Driver_Username = m.Driver_Username,
            }).Distinct().ToList());
        }
        [HttpGet]
        public IHttpActionResult GetAllByUserName(string username)
        {
            return Ok(db.Motorcycles.Where(m => m.Driver_Username == username).ToList());
        }
        [HttpGet]
        public IHttpActionResult GetById(int id)
        {
            // Returns a list, which is empty rather than not-found when no ID matches.
            return Ok(db.Motorcycles.Where(m => m.MotorcycleID == id).ToList());
        }
    }
}
