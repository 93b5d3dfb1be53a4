/*
 * Trims the generated Swagger document to the operations a caller's API key may see. It reads the
 * api_key request header and fetches that key's access groups from SwaggerManagerService. It then
 * keeps only paths whose controller or action carries a ShowInSwagger attribute whose group
 * matches the document version. With no key, or a failed lookup, the document is left as
 * generated.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Web;
using System.Web.Http.Description;
using Swashbuckle.Swagger;
using System.Web.Http;
using Elrarel.Web.Share;
using Elrarel.Web.Share.Attributes;
using Elrarel.Web.Controllers;
using Elrarel.Web.Controllers.Controllers;
using Elrarel.Share.Extensions;
using Elrarel.Web.Share.Security;
using Elrarel.Share;

namespace Elrarel.Web.UI.Component
{
    public class ShowInSwaggerAttributeFilter : IDocumentFilter
    {
        public void Apply(SwaggerDocument swaggerDoc, SchemaRegistry schemaRegistry, IApiExplorer apiExplorer)
        {
            var apiKey = GetApiKeyFromSwaggerUI();

            if (apiKey.IsNullOrEmptyOrWhiteSpace())
                return;

            // Apply is synchronous, so .Result blocks until the asynchronous group lookup
            // completes.
            var result = Task.Run(async () => await global::Elrarel.Web.Controllers.CControllers.SwaggerManagerService.SwaggerAccessGroupsListByUserGUIDAsync(apiKey)).Result;


            if (!result.IsSuccessful) return;

            var swaggerGroups = result.ReturnValue.MapAndCloneList<DAL.vwSwaggerUserGroups>();

            var apiDescriptions = apiExplorer.ApiDescriptions
                .Where(a =>
                {
                    var showInSwaggerAttributes = a.GetControllerAndActionAttributes<ShowInSwaggerAttribute>();
                    return showInSwaggerAttributes.Any() && IsIncludedInGroup(showInSwaggerAttributes.First(), swaggerDoc.info.version, swaggerGroups);
                })
                .Distinct();

            // The paths are copied before clearing, so the loop can re-add entries from the copy;
            // a description whose '/'-prefixed path is not in the copy adds nothing.
            var pathItems = new Dictionary<string, PathItem>(swaggerDoc.paths);
            swaggerDoc.paths.Clear();

            foreach (var apiDescription in apiDescriptions)
            {
                var key = "/" + apiDescription.RelativePathSansQueryString();

                // Several descriptions can share one path, such as GET and POST on the same route.
                // Checking the paths first stops Dictionary.Add from throwing on the second one.
                if (pathItems.ContainsKey(key) && !swaggerDoc.paths.ContainsKey(key))
                {
                    var pathItem = pathItems[key];
                    swaggerDoc.paths.Add(key, pathItem);
                }
            }
        }

        private bool IsIncludedInGroup(ShowInSwaggerAttribute attribute, string version, List<DAL.vwSwaggerUserGroups> swaggerGroups)
        {
            // Example: version v1 with a group named ApiV1 passes the containment test. The
            // attribute is then accepted only if its _Group equals v1 in any letter case.
            if (swaggerGroups.Any(p => p.GroupName.ToLower().Contains(version.ToLower())))
            {
                return attribute._Group.ToLower() == version.ToLower();
            }
            else return false;
        }

        private string GetApiKeyFromSwaggerUI()
        {
            var httpContext = HttpContext.Current;
            var apiKey = httpContext?.Request?.Headers["api_key"];
            return apiKey;
        }
    }
}
