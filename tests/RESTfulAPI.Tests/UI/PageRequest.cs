using System;
using System.IO;
using System.Web;
using System.Web.SessionState;
using RESTfulAPI.UI;

namespace RESTfulAPI.Tests.UI
{
    /// <summary>
    /// Runs code within a request in process for a page of the site: HttpContext.Current with the address and a session.
    /// </summary>
    public class PageRequest
    {
        private readonly HttpSessionStateContainer _session = new HttpSessionStateContainer("test", new SessionStateItemCollection(),
            new HttpStaticObjectsCollection(), 20, true, HttpCookieMode.UseCookies, SessionStateMode.InProc, false);

        /// <summary>Runs work for a new page of the path (e.g. "/Categories/Edit-Categories.aspx") with the query, in this session.</summary>
        public void Run(string path, string query, Action<TestPage> work)
        {
            TestConfiguration.Keep();
            // made before the request starts: a page made within one reads the site's Web.config, which tests lack
            TestPage page = new TestPage { AppRelativeVirtualPath = "~" + path };
            HttpContext ctx = new HttpContext(new HttpRequest(path.TrimStart('/'), "http://localhost" + path, query ?? ""), new HttpResponse(new StringWriter()));
            SessionStateUtility.AddHttpSessionStateToContext(ctx, _session);
            HttpContext.Current = ctx;
            try
            {
                work(page);
            }
            finally
            {
                HttpContext.Current = null;
            }
        }
    }

    /// <summary>A page of the site whose leaving (unload) the tests can bring about.</summary>
    public class TestPage : BaseApplicationPage
    {
        static TestPage()
        {
            TestConfiguration.Keep();
        }

        public void Leave()
        {
            OnUnload(EventArgs.Empty);
        }
    }
}
