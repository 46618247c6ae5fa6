using System;
using System.Web;
using System.Web.Http;

namespace RESTfulAPI
{
    /// <summary>The application: registers the Web API routes at start through WebAPIConfig.</summary>
    public class Global : HttpApplication
    {
        protected void Application_Start(object sender, EventArgs e)
        {
            GlobalConfiguration.Configure(new WebAPIConfig().Register);
        }
    }
}
