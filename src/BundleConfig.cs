using System.Web.Optimization;

namespace Urbans
{
    public class BundleConfig
    {
        // For more information on bundling, visit https://go.microsoft.com/fwlink/?LinkId=301862
        public static void RegisterBundles(BundleCollection bundles)
        {
            // The {version} placeholder matches the version number in the file name, so upgrading
            // jQuery needs no change here.
            bundles.Add(new ScriptBundle("~/bundles/jquery").Include(
                        "~/Scripts/jquery-{version}.js"));

            bundles.Add(new ScriptBundle("~/bundles/jqueryval").Include(
                        "~/Scripts/jquery.validate*"));

            // Use the development version of Modernizr to develop with and learn from. Then, when you're
            // ready for production, use the build tool at https://modernizr.com to pick only the tests you need.
            bundles.Add(new ScriptBundle("~/bundles/modernizr").Include(
                        "~/Scripts/modernizr-*"));

            // A plain Bundle combines bootstrap.js but does not minify it, unlike ScriptBundle.
            bundles.Add(new Bundle("~/bundles/bootstrap").Include(
                       "~/Scripts/bootstrap.js"));

            // Files are emitted in listed order, so site.css comes after bootstrap.css and can
            // override it.
            bundles.Add(new StyleBundle("~/Content/css").Include(
           "~/Content/bootstrap.css",
                      "~/Content/site.css"));
        }
    }
}
