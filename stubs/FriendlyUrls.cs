// Stand-in for Microsoft.AspNet.FriendlyUrls, which no registry here serves: only what RouteConfig calls.
// The URL ~/Name serves the page ~/Name.aspx when that page exists.
using System.Web;
using System.Web.Hosting;
using System.Web.Routing;

namespace Microsoft.AspNet.FriendlyUrls
{
  public enum RedirectMode
  {
    Off
  }

  public class FriendlyUrlSettings
  {
    public RedirectMode AutoRedirectMode { get; set; }
  }

  public static class RouteCollectionExtensions
  {
    /// <summary>
    /// Settings are ignored here, unlike the library, which applies AutoRedirectMode.
    /// </summary>
    public static void EnableFriendlyUrls(this RouteCollection routes, FriendlyUrlSettings settings)
    {
      routes.Add(new FriendlyUrlRoute());
    }
  }

  class FriendlyUrlRoute : RouteBase
  {
    public override RouteData GetRouteData(HttpContextBase context)
    {
      string page = context.Request.AppRelativeCurrentExecutionFilePath + ".aspx";
      if (!HostingEnvironment.VirtualPathProvider.FileExists(page))
        return null;
      return new RouteData(this, new PageRouteHandler(page));
    }

    public override VirtualPathData GetVirtualPath(RequestContext context, RouteValueDictionary values)
    {
      return null;
    }
  }
}
