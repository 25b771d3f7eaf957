// Stand-in for Microsoft.AspNet.Web.Optimization, which NuGet does not serve here:
// only the type that the site's files use. It bundles nothing.
namespace System.Web.Optimization
{
    public class BundleCollection
    {
    }
}
