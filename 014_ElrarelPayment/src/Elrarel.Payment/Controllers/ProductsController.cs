/*
 * Read-only product endpoints: product details filtered by type id and year, returned as a query,
 * and the list of product types.
 */
using System.Linq;
using System.Web.Http;
using Elrarel.Payment.Services;
using Elrarel.Web.Share.Attributes;
using PA.Framework;

namespace Elrarel.Payment.Controllers
{
    [Authorize]
    [ShowInSwagger(true, "Developers")]
    public class ProductsController : ApiController
    {
        [HttpGet]
        [PaQueryable]
        public IQueryable ProductDetailsList(int productsTypeId,int year) { return ProductService.DetailsList(productsTypeId,year); }
        [HttpGet]
        public object ProductTypes() { return ProductService.ProductTypes(); }

    }
}
