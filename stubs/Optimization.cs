// Stand-in for System.Web.Optimization, which no package registry serves here.
// It neither bundles nor minifies: a bundle renders one tag for each of its files that exists in the site.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web.Hosting;

namespace System.Web.Optimization
{
    public class Bundle
    {
        internal readonly string VirtualPath;
        readonly List<string> patterns = new List<string>();

        public Bundle(string virtualPath)
        {
            VirtualPath = virtualPath;
        }

        public Bundle Include(params string[] virtualPaths)
        {
            patterns.AddRange(virtualPaths);
            return this;
        }

        internal IEnumerable<string> Files()
        {
            foreach (var pattern in patterns)
            {
                var folder = pattern.Substring(0, pattern.LastIndexOf('/') + 1);
                var name = new Regex("^" + Regex.Escape(pattern.Substring(folder.Length)).Replace(@"\*", ".*").Replace(@"\{version}", @"\d+(\.\d+)*") + "$", RegexOptions.IgnoreCase);
                var path = HostingEnvironment.MapPath(folder);
                if (!Directory.Exists(path))
                    continue;
                foreach (var file in Directory.GetFiles(path).Select(Path.GetFileName).Where(f => name.IsMatch(f)).OrderBy(f => f))
                    yield return VirtualPathUtility.ToAbsolute(folder + file);
            }
        }
    }

    public class ScriptBundle : Bundle
    {
        public ScriptBundle(string virtualPath) : base(virtualPath) { }
    }

    public class StyleBundle : Bundle
    {
        public StyleBundle(string virtualPath) : base(virtualPath) { }
    }

    public class BundleCollection : List<Bundle>
    {
        internal IHtmlString Render(string[] paths, string tag)
        {
            // A path with no registered bundle throws here. System.Web.Optimization instead
            // renders a tag for that path as is.
            return new HtmlString(string.Concat(paths.SelectMany(p => this.First(b => b.VirtualPath == p).Files()).Select(f => string.Format(tag, f) + "\n")));
        }
    }

    public static class BundleTable
    {
        public static BundleCollection Bundles { get; } = new BundleCollection();
    }

    public static class Scripts
    {
        public static IHtmlString Render(params string[] paths)
        {
            return BundleTable.Bundles.Render(paths, "<script src=\"{0}\"></script>");
        }
    }

    public static class Styles
    {
        public static IHtmlString Render(params string[] paths)
        {
            return BundleTable.Bundles.Render(paths, "<link href=\"{0}\" rel=\"stylesheet\" />");
        }
    }
}
