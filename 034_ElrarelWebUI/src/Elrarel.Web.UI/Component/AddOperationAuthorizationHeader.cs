/*
 * Adds a required Authorization header parameter (string, jwt format) to an API operation's
 * Swagger description when the action or its controller calls for authentication, and appends a
 * lock label to the summary. Apply builds the parameter, then stops at once when
 * SystemSettings.IsAuthorizedServer is set. Otherwise it checks attributes in a fixed order: the
 * action's IpAuthorizeAttribute, then the controller's IpAuthorizeAttribute together with
 * AllowAnonymous, then the action's AuthorizeAttribute. AddAuthParameter does the actual changes
 * and depends on Apply having created the parameter list first.
 */
using System.Linq;
using System.Web.Http;
using System.Web.Http.Description;
using System.Web.Script.Serialization;
using Swashbuckle.Swagger;
using Elrarel.Web.Share;
using Elrarel.Web.Share.Attributes;

namespace Elrarel.Web.UI.Component
{
    public class AddOperationAuthorizationHeader : IOperationFilter
    {
        public void Apply(Operation operation, SchemaRegistry schemaRegistry, ApiDescription apiDescription)
        {
            if (operation == null) return;

            // Created before any early return, so AddAuthParameter can always call Add; an
            // operation that ends up without the header can still be left with an empty list.
            if (operation.parameters == null)
            {
                operation.parameters = new System.Collections.Generic.List<Swashbuckle.Swagger.Parameter>();
            }

            var parameter = new Swashbuckle.Swagger.Parameter
            {
                description = "The Bearer authorization token",
                @in = "header",
                name = "Authorization",
                type = "string",
                required = true,
                format = "jwt"
            };
            // With this setting on, no operation gets the header; the parameter built above is
            // discarded.
            if (SystemSettings.IsAuthorizedServer)
            {
                return;
            }

            // Only the first IpAuthorizeAttribute on the action and on the controller is looked
            // at.
            var ipAuthorizeAttribute = apiDescription.ActionDescriptor.GetCustomAttributes<IpAuthorizeAttribute>().FirstOrDefault();
            var ControllerIpAuthorize = apiDescription.ActionDescriptor.ControllerDescriptor.GetCustomAttributes<IpAuthorizeAttribute>().FirstOrDefault();
            var ActionSwaggerUIAllowAnonymousAttribute = apiDescription.ActionDescriptor.GetCustomAttributes<AllowAnonymousAttribute>().Any();
            var ControllerSwaggerUIAllowAnonymousAttribute = apiDescription.ActionDescriptor.ControllerDescriptor.GetCustomAttributes<AllowAnonymousAttribute>().Any();

            // An IpAuthorizeAttribute on the action settles the case either way, whatever the
            // controller declares.
            if (ipAuthorizeAttribute != null && ipAuthorizeAttribute.RequiresAuthentication)
            {
                AddAuthParameter(operation, parameter);
            }
            else if (ipAuthorizeAttribute != null && !ipAuthorizeAttribute.RequiresAuthentication)
            {
                return; // No authorization needed
            }
            else if (ControllerIpAuthorize != null && ControllerIpAuthorize.RequiresAuthentication && !ActionSwaggerUIAllowAnonymousAttribute)
            {
                AddAuthParameter(operation, parameter);
            }
            else if (ControllerIpAuthorize != null && !ControllerIpAuthorize.RequiresAuthentication && ActionSwaggerUIAllowAnonymousAttribute)
            {
                return; // No authorization needed
            }
            else
            {
                // Reached when no IpAuthorize branch applied. Example: action and controller with
                // no attributes at all gives false here, but neither allows anonymous access, so
                // the header is still added.
                var ActionRoleBaseAuthorizeAttribute = apiDescription.ActionDescriptor.GetCustomAttributes<AuthorizeAttribute>().Any();
                if (ActionRoleBaseAuthorizeAttribute)
                {
                    AddAuthParameter(operation, parameter);
                }
                else if (!ControllerSwaggerUIAllowAnonymousAttribute && !ActionSwaggerUIAllowAnonymousAttribute)
                {
                    AddAuthParameter(operation, parameter);
                }
            }
        }

        /// <summary>
        /// Adds the shared parameter instance and marks the summary, turning "List" into "List 🔒
        /// (Auth Required)". An empty or whitespace summary is replaced outright.
        /// </summary>
        private void AddAuthParameter(Operation operation, Parameter parameter)
        {
            operation.parameters.Add(parameter);
            if (string.IsNullOrWhiteSpace(operation.summary))
            {
                operation.summary = "🔒 (Auth Required)";
            }
            else
            {
                operation.summary += " 🔒 (Auth Required)";
            }
        }
    }
}
