using System;
using System.Web;
using System.Web.Http;

namespace RESTfulAPI
{
    /// <summary>
    /// The application: takes the folder of the database from the setting RESTFULAPI_DATA_DIR (host/site.conf)
    /// when one is given, and registers the Web API routes at start through WebAPIConfig.
    /// </summary>
    public class Global : HttpApplication
    {
        protected void Application_Start(object sender, EventArgs e)
        {
            string dataDir = Environment.GetEnvironmentVariable("RESTFULAPI_DATA_DIR");
            if (!string.IsNullOrEmpty(dataDir))
                AppDomain.CurrentDomain.SetData("DataDirectory", dataDir);
            GlobalConfiguration.Configure(new WebAPIConfig().Register);
        }
    }
}
