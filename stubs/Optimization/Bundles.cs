// Stand-in for Microsoft.AspNet.Web.Optimization's bundle types (System.Web.Optimization: BundleTable,
// BundleCollection, Bundle, ScriptBundle, StyleBundle, IBundleTransform, BundleContext,
// BundleResponse, BundleFile), package not served here. A bundle is its ordered list of included
// virtual paths; Scripts/Styles.Render (Render.cs) write one tag per file. Nothing is minified and no
// bundle URL is served, whatever EnableOptimizations says; wildcards in Include are not expanded.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Hosting;

namespace System.Web.Optimization
{
    public interface IBundleTransform
    {
        void Process(BundleContext context, BundleResponse response);
    }

    public class BundleFile
    {
        public BundleFile(string includedVirtualPath, VirtualFile file)
        {
            IncludedVirtualPath = includedVirtualPath;
            VirtualFile = file;
        }

        public string IncludedVirtualPath { get; }
        public VirtualFile VirtualFile { get; }
    }

    public class BundleResponse
    {
        public BundleResponse()
        {
            Files = new List<BundleFile>();
        }

        public BundleResponse(string content, IEnumerable<BundleFile> files)
        {
            Content = content;
            Files = files ?? new List<BundleFile>();
        }

        public string Content { get; set; }
        public string ContentType { get; set; }
        public IEnumerable<BundleFile> Files { get; set; }
    }

    public class BundleContext
    {
        public BundleContext(HttpContextBase context, BundleCollection collection, string bundleVirtualPath)
        {
            HttpContext = context;
            BundleCollection = collection;
            BundleVirtualPath = bundleVirtualPath;
            EnableOptimizations = BundleTable.EnableOptimizations;
        }

        public HttpContextBase HttpContext { get; }
        public BundleCollection BundleCollection { get; }
        public string BundleVirtualPath { get; }
        public bool EnableOptimizations { get; set; }
    }

    public class Bundle
    {
        private readonly List<string> _includes = new List<string>();

        public Bundle(string virtualPath)
            : this(virtualPath, new IBundleTransform[0])
        {
        }

        public Bundle(string virtualPath, params IBundleTransform[] transforms)
        {
            Path = virtualPath ?? throw new ArgumentNullException(nameof(virtualPath));
            Transforms = new List<IBundleTransform>(transforms ?? new IBundleTransform[0]);
        }

        /// <summary>The bundle's virtual path ("~/bundles/css").</summary>
        public string Path { get; }

        public IList<IBundleTransform> Transforms { get; }

        /// <summary>Content type of the joined content (GenerateBundleResponse).</summary>
        protected virtual string ContentType => null;

        /// <summary>The included virtual paths, in order, each once.</summary>
        public IReadOnlyList<string> IncludedVirtualPaths => _includes;

        public Bundle Include(params string[] virtualPaths)
        {
            foreach (var path in virtualPaths ?? new string[0])
            {
                if (string.IsNullOrWhiteSpace(path))
                    continue;
                if (!_includes.Contains(path, StringComparer.OrdinalIgnoreCase))
                    _includes.Add(path);
            }
            return this;
        }

        /// <summary>The included files that exist (all of them when not hosted: no file system view then).</summary>
        public virtual IEnumerable<BundleFile> EnumerateFiles(BundleContext context)
        {
            foreach (var path in _includes)
            {
                if (!HostingEnvironment.IsHosted)
                {
                    yield return new BundleFile(path, null);
                    continue;
                }
                var provider = BundleTable.VirtualPathProvider;
                if (provider != null && provider.FileExists(path))
                    yield return new BundleFile(path, provider.GetFile(path));
            }
        }

        /// <summary>The files' contents joined, then passed through the Transforms.</summary>
        public virtual BundleResponse GenerateBundleResponse(BundleContext context)
        {
            var files = EnumerateFiles(context).ToList();
            var content = new StringBuilder();
            foreach (var file in files.Where(f => f.VirtualFile != null))
            {
                using (var reader = new StreamReader(file.VirtualFile.Open()))
                    content.AppendLine(reader.ReadToEnd());
            }
            var response = new BundleResponse(content.ToString(), files) { ContentType = ContentType };
            foreach (var transform in Transforms)
                transform.Process(context, response);
            return response;
        }
    }

    public class ScriptBundle : Bundle
    {
        public ScriptBundle(string virtualPath)
            : base(virtualPath)
        {
        }

        protected override string ContentType => "text/javascript";
    }

    public class StyleBundle : Bundle
    {
        public StyleBundle(string virtualPath)
            : base(virtualPath)
        {
        }

        protected override string ContentType => "text/css";
    }

    public class BundleCollection : IEnumerable<Bundle>
    {
        private readonly List<Bundle> _bundles = new List<Bundle>();
        private readonly object _lock = new object();

        public int Count
        {
            get { lock (_lock) return _bundles.Count; }
        }

        /// <summary>Adds the bundle; one with the same path is replaced.</summary>
        public void Add(Bundle bundle)
        {
            if (bundle == null) throw new ArgumentNullException(nameof(bundle));
            lock (_lock)
            {
                _bundles.RemoveAll(b => string.Equals(b.Path, bundle.Path, StringComparison.OrdinalIgnoreCase));
                _bundles.Add(bundle);
            }
        }

        public void Clear()
        {
            lock (_lock) _bundles.Clear();
        }

        /// <summary>Resets the collection's ignore lists, orderings and file-name rules to their defaults.
        /// This stand-in keeps none of those, so there is nothing to reset; the bundles stay.</summary>
        public void ResetAll()
        {
        }

        public Bundle GetBundleFor(string bundleVirtualPath)
        {
            if (bundleVirtualPath == null)
                return null;
            var path = bundleVirtualPath.Split('?')[0];
            lock (_lock)
                return _bundles.FirstOrDefault(b => string.Equals(b.Path, path, StringComparison.OrdinalIgnoreCase));
        }

        public IEnumerator<Bundle> GetEnumerator()
        {
            lock (_lock) return _bundles.ToList().GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public static class BundleTable
    {
        private static VirtualPathProvider _virtualPathProvider;

        public static BundleCollection Bundles { get; } = new BundleCollection();

        /// <summary>Kept for the callers; rendering is one tag per file either way.</summary>
        public static bool EnableOptimizations { get; set; }

        public static VirtualPathProvider VirtualPathProvider
        {
            get => _virtualPathProvider ?? HostingEnvironment.VirtualPathProvider;
            set => _virtualPathProvider = value;
        }
    }
}
