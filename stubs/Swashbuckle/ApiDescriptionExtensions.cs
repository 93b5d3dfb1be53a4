// Stand-in for Swashbuckle.Core's ApiDescription extensions (Swashbuckle.Swagger.ApiDescriptionExtensions),
// package not served here: the attributes on an action's controller and on the action, and the route
// without its query string, as the package computes them.
using System.Collections.Generic;
using System.Linq;
using System.Web.Http.Description;

namespace Swashbuckle.Swagger
{
    public static class ApiDescriptionExtensions
    {
        public static IEnumerable<TAttribute> GetControllerAndActionAttributes<TAttribute>(this ApiDescription apiDesc)
            where TAttribute : class
        {
            var controllerAttributes = apiDesc.ActionDescriptor.ControllerDescriptor.GetCustomAttributes<TAttribute>();
            var actionAttributes = apiDesc.ActionDescriptor.GetCustomAttributes<TAttribute>();
            return controllerAttributes.Concat(actionAttributes);
        }

        public static string RelativePathSansQueryString(this ApiDescription apiDesc)
        {
            return apiDesc.RelativePath.Split('?').First();
        }
    }
}
