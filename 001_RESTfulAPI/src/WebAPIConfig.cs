using System.Linq;
using System.Web;
using System.Web.Http;
using BaseClasses.Utils;
using BaseClasses.Data;
using BaseClasses.Utils.NetCustom;

namespace RESTfulAPI
{
    // WebAPIConfig class can be customized by adding more settings in the Register method.
    // This class allows overrides to be maintained separately from the framework generated code,
    // and therefore regeneration of API controllers will not overwrite any customizations added here.
    public class WebAPIConfig : BaseWebAPIConfig
    {
        /// <summary>
        /// Only calls the base constructor; add custom settings here so they stay apart from
        /// generated controllers.
        /// </summary>
        public WebAPIConfig() : base()
        {
            
        }
    }
}
