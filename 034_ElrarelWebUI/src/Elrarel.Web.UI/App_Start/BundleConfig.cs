/*
 * Registers the site's stylesheet and script bundles, and defines a CSS transform that rewrites
 * relative url() references. RegisterBundles empties the collection, then builds three style
 * bundles and three script bundles. The six bundles share a core of font, EasyUI, right-to-left
 * Bootstrap and Persian date-picker assets, plus the project's own files. It adds all six and then
 * turns optimizations off. CssRewriteUrlTransform is an IBundleTransform. For each file in a
 * bundle response, it resolves every relative url() against that file's own folder, joins the
 * results and marks the output as CSS.
 */
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.Optimization;
using Elrarel.Share;
using Elrarel.Share.Extensions;

namespace Elrarel.Web.UI.App_Start
{
    public class BundleConfig
    {
        /// <summary>
        /// Must run at startup, before any page renders these bundles. The string passed to each
        /// bundle constructor is the virtual path that pages use to render it.
        /// </summary>
        public static void RegisterBundles(BundleCollection bundles)
        {
            // Clearing first means a repeated call rebuilds the six bundles instead of adding them
            // to whatever the collection already holds. ResetAll also returns the collection's
            // other settings to their defaults.
            bundles.Clear();
            bundles.ResetAll();


            // Lighter stylesheet set: the core assets plus AdminLTE, without select2, jQuery Steps
            // or Magnify. Later files win CSS cascade ties, so the RTL overrides follow the sheets
            // they adjust and CustomStyle.css comes last.
            var cssSinglePage = new StyleBundle("~/bundles/cssSinglePage")

                                .Include("~/Resources/plugins/fontAwesome-v6.6.0/css/all.css")
                                .Include("~/Resources/plugins/WebFonts/css/fonts.css")
                                .Include("~/Resources/plugins/easyUI-v1.10.19/themes/icon.css")
                                .Include("~/Resources/plugins/easyUI-v1.10.19/themes/default/easyui.css")
                                .Include("~/Resources/plugins/easyUI-v1.10.19/extensions/jquery-easyui-rtl-1.0.1/easyui-rtl.css")
                                .Include("~/Resources/plugins/bootstrap-v4.6.2/css/bootstrap-rtl.css")
                                .Include("~/Resources/plugins/AdminLTE-3.2.0-RTL/dist/css/adminlte.css")
                                .Include("~/Resources/plugins/AdminLTE-3.2.0-RTL/dist/css/rtl.css")
                                .Include("~/Resources/plugins/MD.BootstrapPersianDateTimePicker-3.11.5/src/jquery.md.bootstrap.datetimepicker.style.css")
                                .Include("~/Resources/dist/css/CustomStyle.css");


            // Fullest stylesheet set, served at ~/bundles/css. It adds select2 with its Bootstrap
            // 4 theme, jQuery Steps and Magnify to the core. The select2 theme follows select2
            // itself, and AdminLTE's rtl.css follows adminlte.css.
            var cssFull = new StyleBundle("~/bundles/css")

                            .Include("~/Resources/plugins/fontAwesome-v6.6.0/css/all.css")
                            .Include("~/Resources/plugins/WebFonts/css/fonts.css")
                            .Include("~/Resources/plugins/easyUI-v1.10.19/themes/icon.css")
                            .Include("~/Resources/plugins/easyUI-v1.10.19/themes/default/easyui.css")
                            .Include("~/Resources/plugins/easyUI-v1.10.19/extensions/jquery-easyui-rtl-1.0.1/easyui-rtl.css")
                            .Include("~/Resources/plugins/bootstrap-v4.6.2/css/bootstrap-rtl.css")
                            .Include("~/Resources/plugins/select2-v4.0.13/dist/css/select2.css")
                            .Include("~/Resources/plugins/select2-bootstrap4-theme/select2-bootstrap4.css")
                            .Include("~/Resources/plugins/AdminLTE-3.2.0-RTL/dist/css/adminlte.css")
                            .Include("~/Resources/plugins/AdminLTE-3.2.0-RTL/dist/css/rtl.css")
                            .Include("~/Resources/plugins/jquerySteps-v1.1.0/jquery.steps.css")
                            .Include("~/Resources/plugins/MD.BootstrapPersianDateTimePicker-3.11.5/src/jquery.md.bootstrap.datetimepicker.style.css")
                            .Include("~/Resources/plugins/Magnify-v1.6.3/dist/jquery.magnify.min.css")
                            .Include("~/Resources/dist/css/CustomStyle.css");


            // Admin stylesheet set: the core assets only, with no AdminLTE, select2, jQuery Steps
            // or Magnify styles.
            var cssAdmin = new StyleBundle("~/bundles/cssAdmin")

                            .Include("~/Resources/plugins/fontAwesome-v6.6.0/css/all.css")
                            .Include("~/Resources/plugins/WebFonts/css/fonts.css")
                            .Include("~/Resources/plugins/easyUI-v1.10.19/themes/icon.css")
                            .Include("~/Resources/plugins/easyUI-v1.10.19/themes/default/easyui.css")
                            .Include("~/Resources/plugins/easyUI-v1.10.19/extensions/jquery-easyui-rtl-1.0.1/easyui-rtl.css")
                            .Include("~/Resources/plugins/bootstrap-v4.6.2/css/bootstrap-rtl.css")
                            .Include("~/Resources/plugins/MD.BootstrapPersianDateTimePicker-3.11.5/src/jquery.md.bootstrap.datetimepicker.style.css")
                            .Include("~/Resources/dist/css/CustomStyle.css");


            // Each script bundle lists jQuery first, because the Bootstrap, AdminLTE and EasyUI
            // plugins after it build on jQuery. EasyUI's RTL and Persian locale scripts follow the
            // EasyUI core they extend. ElrarelExtensions.js and CustomScript.js come last so they
            // can use everything loaded before them.
            var jsSinglePage = new ScriptBundle("~/bundles/jsSinglePage")
                .Include("~/Resources/plugins/JQuery-v3.7.1/jquery-3.7.1.min.js",
                         "~/Resources/plugins/bootstrap-v4.6.2/js/bootstrap.bundle.js",
                         "~/Resources/plugins/AdminLTE-3.2.0-RTL/dist/js/adminlte.js",
                         "~/Resources/plugins/easyUI-v1.10.19/jquery.easyui.js",
                         "~/Resources/plugins/easyUI-v1.10.19/extensions/jquery-easyui-rtl-1.0.1/easyui-rtl.js",
                         "~/Resources/plugins/easyUI-v1.10.19/locale/easyui-lang-fa.js",
                         "~/Resources/plugins/MD.BootstrapPersianDateTimePicker-3.11.5/dist/jquery.md.bootstrap.datetimepicker.js",
                         "~/Resources/dist/js/ElrarelExtensions.js",
                         "~/Resources/dist/js/CustomScript.js"
                         );

            // Full script set, the counterpart of ~/bundles/css. It adds select2, the EasyUI
            // datagrid detail-view, filter and export extensions, jQuery Steps and Magnify. The
            // datagrid extensions sit between the EasyUI core and its RTL and locale files.
            var jsFull = new ScriptBundle("~/bundles/jsFull")
                .Include("~/Resources/plugins/JQuery-v3.7.1/jquery-3.7.1.min.js",
                         "~/Resources/plugins/bootstrap-v4.6.2/js/bootstrap.bundle.js",
                         "~/Resources/plugins/select2-v4.0.13/dist/js/select2.full.js",
                         "~/Resources/plugins/AdminLTE-3.2.0-RTL/dist/js/adminlte.js",
                         "~/Resources/plugins/easyUI-v1.10.19/jquery.easyui.js",
                         "~/Resources/plugins/easyUI-v1.10.19/extensions/jquery-easyui-datagridview-1.0.5/datagrid-detailview.js",
                         "~/Resources/plugins/easyUI-v1.10.19/extensions/datagrid-filter-1.0.7/datagrid-filter.js",
                         "~/Resources/plugins/easyUI-v1.10.19/extensions/datagrid-export-1.0.3/datagrid-export.js",
                         "~/Resources/plugins/easyUI-v1.10.19/extensions/jquery-easyui-rtl-1.0.1/easyui-rtl.js",
                         "~/Resources/plugins/easyUI-v1.10.19/locale/easyui-lang-fa.js",
                         "~/Resources/plugins/MD.BootstrapPersianDateTimePicker-3.11.5/dist/jquery.md.bootstrap.datetimepicker.js",
                         "~/Resources/plugins/jquerySteps-v1.1.0/jquery.steps.js",
                         "~/Resources/plugins/Magnify-v1.6.3/dist/jquery.magnify.min.js",
                         "~/Resources/dist/js/ElrarelExtensions.js",
                         "~/Resources/dist/js/CustomScript.js");

            // Admin script set. It takes the minified Bootstrap bundle and omits AdminLTE,
            // select2, Steps and Magnify. It adds the datagrid group view alongside the detail
            // view, filter and export extensions.
            var jsAdmin = new ScriptBundle("~/bundles/jsAdmin")
                .Include("~/Resources/plugins/JQuery-v3.7.1/jquery-3.7.1.min.js",
                         "~/Resources/plugins/bootstrap-v4.6.2/js/bootstrap.bundle.min.js",
                         "~/Resources/plugins/easyUI-v1.10.19/jquery.easyui.js",
                         "~/Resources/plugins/easyUI-v1.10.19/extensions/jquery-easyui-datagridview-1.0.5/datagrid-detailview.js",
                         "~/Resources/plugins/easyUI-v1.10.19/extensions/jquery-easyui-datagridview-1.0.5/datagrid-groupview.js",
                         "~/Resources/plugins/easyUI-v1.10.19/extensions/datagrid-filter-1.0.7/datagrid-filter.js",
                         "~/Resources/plugins/easyUI-v1.10.19/extensions/datagrid-export-1.0.3/datagrid-export.js",
                         "~/Resources/plugins/easyUI-v1.10.19/extensions/jquery-easyui-rtl-1.0.1/easyui-rtl.js",
                         "~/Resources/plugins/easyUI-v1.10.19/locale/easyui-lang-fa.js",
                         "~/Resources/plugins/MD.BootstrapPersianDateTimePicker-3.11.5/dist/jquery.md.bootstrap.datetimepicker.js",
                         "~/Resources/dist/js/ElrarelExtensions.js",
                         "~/Resources/dist/js/CustomScript.js");

            // The order of these Add calls does not change the file order inside any bundle; each
            // bundle is found by its own virtual path.
            bundles.Add(cssFull);

            bundles.Add(cssSinglePage);

            bundles.Add(cssAdmin);

            bundles.Add(jsSinglePage);

            bundles.Add(jsFull);

            bundles.Add(jsAdmin);

            // With optimizations off, Styles.Render and Scripts.Render emit one tag per included
            // file, unbundled and unminified, whatever the compilation debug setting. Setting this
            // to true would serve each bundle as one combined, minified response.
            BundleTable.EnableOptimizations = false;
        }
    }

    /// <summary>
    /// Makes relative url() references in CSS absolute, so they still resolve once the stylesheet
    /// is served from a bundle path in a different folder from its source file.
    /// </summary>
    public class CssRewriteUrlTransform : IBundleTransform
    {
        /// <summary>
        /// Each file is reopened from its VirtualFile rather than taken from response.Content.
        /// Content produced by earlier processing is therefore not read, and the joined rewritten
        /// text replaces it.
        /// </summary>
        public void Process(BundleContext context, BundleResponse response)
        {
            var stringBuilder = new StringBuilder();
            foreach (var bundleFile in response.Files)
            {
                string content;
                using (var streamReader = new System.IO.StreamReader(bundleFile.VirtualFile.Open()))
                {
                    content = streamReader.ReadToEnd();
                }

                // A file with no url() reference is appended unchanged.
                var matches = UrlPattern.Matches(content);

                if (matches.Count > 0)
                {
                    // GetDirectory gives the source file's folder with a trailing slash, e.g.
                    // ~/Resources/plugins/fontAwesome-v6.6.0/css/ for all.css. References are
                    // resolved against this folder, as a browser would resolve them against the
                    // file's own location.
                    var relativePath = VirtualPathUtility.GetDirectory(bundleFile.VirtualFile.VirtualPath);

                    foreach (Match match in matches)
                    {
                        // Group 1 is the optional quote and group 2 the reference. Example:
                        // url('../webfonts/a.woff2') in all.css combines to
                        // ~/Resources/plugins/fontAwesome-v6.6.0/webfonts/a.woff2. ToAbsolute then
                        // makes that /Resources/plugins/fontAwesome-v6.6.0/webfonts/a.woff2 when
                        // the application sits at the site root, and the original quote is put
                        // back around it.
                        var url = match.Groups[2].Value;
                        var path = VirtualPathUtility.Combine(relativePath, url);
                        var quote = match.Groups[1].Value;
                        var imageUrl = "url(" + quote + VirtualPathUtility.ToAbsolute(path) + quote + ")";
                        // Replace swaps every occurrence of the matched text. A reference repeated
                        // in the file is therefore rewritten at its first match, and later
                        // identical matches find nothing left to change.
                        content = content.Replace(match.Groups[0].Value, imageUrl);
                    }
                }

                // Each file is followed by a line break, so the last rule of one file cannot run
                // into the first rule of the next.
                stringBuilder.AppendLine(content);
            }

            response.Content = stringBuilder.ToString();
            // Set explicitly so the joined response is always served as a stylesheet.
            response.ContentType = "text/css";
        }

        /// <summary>
        /// Matches url( with optional spaces and an optional single or double quote, captured in
        /// group 1. Group 2 captures a reference with no colon or closing parenthesis, and \1
        /// requires the same quote before the closing parenthesis. Because a colon cannot be
        /// matched, references with a scheme such as http: or data: are left alone. IgnoreCase also
        /// accepts URL(.
        /// </summary>
        private static readonly Regex UrlPattern = new Regex(@"url\s*\(\s*([""']?)([^:)]+)\1\s*\)", RegexOptions.IgnoreCase);
    }
}
