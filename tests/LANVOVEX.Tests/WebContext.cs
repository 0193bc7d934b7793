using System.IO;
using System.Web;
using System.Web.SessionState;

namespace LANVOVEX.Tests
{
    // An HttpContext with a session, as a request to the site has one.
    static class WebContext
    {
        // While a request is current, Mono reads the configuration as a hosted application's: web.config in the application's path.
        static WebContext()
        {
            // A static constructor guarantees these are set once, before Start or Served makes any
            // request current.
            System.AppDomain.CurrentDomain.SetData(".appPath", System.AppDomain.CurrentDomain.BaseDirectory);
            System.AppDomain.CurrentDomain.SetData(".appVPath", "/");
            System.AppDomain.CurrentDomain.SetData(".:!MonoAspNetHostedApp!:.", "yes");
        }

        public static HttpContext Start(string url = "http://127.0.0.1:8080/IXVALIN/Login.aspx", string query = "")
        {
            // HttpRequest takes the query separately from the URL, so query strings are passed on
            // their own here.
            return Current(new HttpContext(new HttpRequest("", url, query), new HttpResponse(new StringWriter())));
        }

        // A request as the server hands it to the page, with its server variables (the referer, say).
        public static HttpContext Served(string page, string query = "")
        {
            return Current(new HttpContext(new System.Web.Hosting.SimpleWorkerRequest(page, query, new StringWriter())));
        }

        static HttpContext Current(HttpContext context)
        {
            // Each context gets its own empty, writable session with id "test" and a 20-minute
            // timeout, marked as new.
            SessionStateUtility.AddHttpSessionStateToContext(context, new HttpSessionStateContainer("test", new SessionStateItemCollection(),
                new HttpStaticObjectsCollection(), 20, true, HttpCookieMode.UseCookies, SessionStateMode.InProc, false));
            // Made current only after the session is attached, so code reading
            // HttpContext.Current.Session finds it.
            HttpContext.Current = context;
            return context;
        }

        // The request and response a page gets when it is processed (Mono's Page.SetContext), the current request's by default.
        public static T Processed<T>(T page, HttpContext context = null) where T : System.Web.UI.Page
        {
            typeof(System.Web.UI.Page).GetMethod("SetContext", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                .Invoke(page, new object[] { context ?? HttpContext.Current });
            return page;
        }
    }
}
