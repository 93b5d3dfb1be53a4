// Stand-in for Microsoft.AspNet.Web.Optimization's Scripts.Render / Styles.Render
// (System.Web.Optimization), package not served here. For a bundle path: one tag per included file
// that exists (every file when not hosted); for any other path: one tag for that path.
// "~/x" becomes the application-absolute URL ("/x", or "/app/x" in a virtual directory).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Hosting;

namespace System.Web.Optimization
{
    public static class Scripts
    {
        public static string DefaultTagFormat { get; set; } = "<script src=\"{0}\"></script>";

        public static IHtmlString Render(params string[] paths) => TagRenderer.Render(DefaultTagFormat, paths);

        public static IHtmlString RenderFormat(string tagFormat, params string[] paths) => TagRenderer.Render(tagFormat, paths);

        /// <summary>
        /// For a bundle path this gives only the resolved path, with no version query string,
        /// unlike the package, which appends ?v= and a hash of the bundle's content.
        /// </summary>
        public static IHtmlString Url(string virtualPath) => new HtmlString(TagRenderer.ResolveUrl(virtualPath));
    }

    public static class Styles
    {
        public static string DefaultTagFormat { get; set; } = "<link href=\"{0}\" rel=\"stylesheet\"/>";

        public static IHtmlString Render(params string[] paths) => TagRenderer.Render(DefaultTagFormat, paths);

        public static IHtmlString RenderFormat(string tagFormat, params string[] paths) => TagRenderer.Render(tagFormat, paths);

        /// <summary>
        /// As in Scripts.Url, a bundle path gets no version query string here, unlike the package.
        /// </summary>
        public static IHtmlString Url(string virtualPath) => new HtmlString(TagRenderer.ResolveUrl(virtualPath));
    }

    internal static class TagRenderer
    {
        public static IHtmlString Render(string tagFormat, string[] paths)
        {
            var html = new StringBuilder();
            foreach (var url in Urls(paths ?? new string[0]))
                html.AppendFormat(CultureInfo.InvariantCulture, tagFormat, HttpUtility.HtmlAttributeEncode(url)).Append("\r\n");
            return new HtmlString(html.ToString());
        }

        private static IEnumerable<string> Urls(IEnumerable<string> paths)
        {
            var seen = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            foreach (var path in paths.Where(p => !string.IsNullOrWhiteSpace(p)))
            {
                var bundle = BundleTable.Bundles.GetBundleFor(path);
                var files = bundle == null
                    ? new[] { path }
                    : bundle.EnumerateFiles(new BundleContext(CurrentHttpContext(), BundleTable.Bundles, bundle.Path)).Select(f => f.IncludedVirtualPath);
                foreach (var file in files)
                {
                    var url = ResolveUrl(file);
                    if (seen.Add(url))
                        yield return url;
                }
            }
        }

        private static HttpContextBase CurrentHttpContext()
            => HttpContext.Current == null ? null : new HttpContextWrapper(HttpContext.Current);

        public static string ResolveUrl(string virtualPath)
        {
            if (string.IsNullOrEmpty(virtualPath) || !virtualPath.StartsWith("~", StringComparison.Ordinal))
                return virtualPath;
            if (HostingEnvironment.IsHosted)
                return VirtualPathUtility.ToAbsolute(virtualPath);
            var rest = virtualPath.Substring(1);
            return rest.StartsWith("/", StringComparison.Ordinal) ? rest : "/" + rest;
        }
    }
}
