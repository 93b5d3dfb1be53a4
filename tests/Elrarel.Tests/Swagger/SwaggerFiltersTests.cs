/*
 * Checks that AddOperationAuthorizationHeader.Apply adds an Authorization header parameter to a
 * Swagger operation for an action that needs a token, and not for one that doesn't. It uses a
 * reflected descriptor of a real action from each of two controllers. It joins the HttpContext
 * collection, so it does not run alongside tests that replace HttpContext.Current or the
 * configuration system.
 */
using System;
using System.Linq;
using System.Web.Http;
using System.Web.Http.Controllers;
using System.Web.Http.Description;
using Elrarel.Terminals.Controllers;
using Elrarel.Tests.Share;
using Elrarel.Web.Swagger.Controllers;
using Elrarel.Web.UI.Component;
using Swashbuckle.Swagger;
using Xunit;

namespace Elrarel.Tests.Swagger
{
    /// <summary>034's Swagger operation filter (built, registered by nothing): the bearer header where an action needs a token.</summary>
    [Collection(HttpContextCollection.Name)]
    public class SwaggerFiltersTests
    {
        [Theory]
        [InlineData(typeof(SupportController), "Test", true)]
        [InlineData(typeof(TerminalsController), "TerminalsActivity", false)]
        public void The_bearer_header_is_asked_for_an_action_that_needs_a_token(Type controller, string action, bool asked)
        {
            // A reflected descriptor exposes the real attributes of the action and its controller,
            // which the filter inspects.
            var descriptor = new ReflectedHttpActionDescriptor(new HttpControllerDescriptor(new HttpConfiguration(), controller.Name, controller), controller.GetMethod(action));
            var operation = new Operation();

            new AddOperationAuthorizationHeader().Apply(operation, new SchemaRegistry(), new ApiDescription { ActionDescriptor = descriptor });

            // The header counts only if it is named Authorization and placed in the header.
            Assert.Equal(asked, operation.parameters.Any(p => p.name == "Authorization" && p.@in == "header"));
        }
    }
}
