/*
 * A Web API controller that serves four read-only lookup lists: companies, valid company-vehicle
 * links, company activity types and cargo types. Each of these actions first calls hasAccess,
 * which checks the per-request username against two fixed names. If the check passes, the action
 * opens a fresh entity context, projects a few columns into anonymous objects and returns them as
 * a list. If it fails, the action returns the string "401" as its result instead of a list.
 */
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Net.Http;
using System.Security.Principal;
using System.Web;
using System.Web.Http;
using Elrarel.Web.DAL;
using Elrarel.Web.Share.ApisInfrastructure;
using Elrarel.Web.Share.Attributes;

using FromUriAttribute = System.Web.Http.FromUriAttribute;
using HttpPostAttribute = System.Web.Http.HttpPostAttribute;
using RouteAttribute = System.Web.Http.RouteAttribute;

namespace Elrarel.Web.Swagger.Controllers
{
    [Authorize]
    [ShowInSwagger(true, "Developers")]
    public class AVLSController : BaseApiController
    {
        /// <summary>
        /// Each read of this property builds a new context, so every action reads it once into a
        /// local and runs its configuration and query on that same instance.
        /// </summary>
        private static ElrarelEntities DbInstance => new ElrarelEntities();

        private bool hasAccess()
        {
            IIdentity identity = RequestContext.Principal.Identity;

            // The username is read from the per-request HttpContext.Items under the trimmed shared
            // key. The entry must be present, because ToString is called on it below without a
            // null check.
            var username = HttpContext.Current.Items[SharedConsts.ApisInfrastructureSharedConsts.USERNAME.Trim()];

            // Both comparisons lowercase the stored name first, so the match ignores case; any
            // other name gets false.
            if (username.ToString().ToLower() == "devuser1" || username.ToString().ToLower() == "devuser2")
            {
                return true;
            }
            return false;
        }

        [HttpGet]
        public object Vehicles(int top, int skip) => throw new System.NotFiniteNumberException();

         
        [HttpGet]
        public dynamic VehiclesCount() => throw new System.NotFiniteNumberException();

         

        [HttpGet]
        public dynamic Companies()
        {
            if (!hasAccess())  return "401"; else  {
                var db = DbInstance;
                // Lazy loading is turned off for this context only; the other actions keep the
                // context's default setting.
                db.Configuration.LazyLoadingEnabled = false;
                // ToList runs the query here, so the method returns an in-memory list of anonymous
                // objects.
                return db.Companies.Select(v => new
                {
                    v.CompanyId,
                    v.CompanyName,
                    v.BrandName,
                    v.CompanyActivityTypeId
                }).ToList();
            }
        }

        [HttpGet]
        public dynamic CompaniesVehicles()
        {
            if (!hasAccess())  return "401"; else  {
                var db = DbInstance;
                // Only links whose IsValid equals true are returned, as pairs of company id and
                // vehicle id.
                return db.CompanyVehicles.Where(x => x.IsValid == true).Select(v => new
                {
                    v.CompanyId,
                    v.VehicleId
                }).ToList();
            }
        }

        [HttpGet]
        public dynamic CompanyActivityTypes()
        {
            if (!hasAccess())  return "401"; else  {
                var db = DbInstance;
                return db.CompanyActivityTypes.Select(v => new
                {
                    v.CompanyActivityTypeId,
                    v.Title
                }).ToList();
            }
        }

        [HttpGet]
        public dynamic CargoTypes()
        {
            if (!hasAccess())  return "401"; else  {
                var db = DbInstance;
                // Cargo types come from the VoucherGoods set, with VoucherGoodId renamed to
                // CargoTypeId in the output.
                return db.VoucherGoods.Select(v => new
                {
                    CargoTypeId = v.VoucherGoodId,
                    v.Title
                }).ToList();
            }
        }
    }
}
