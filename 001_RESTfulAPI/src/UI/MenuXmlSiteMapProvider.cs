/*
 * Decides which site map nodes each user can see. Every node is visible when application settings
 * disable security; otherwise SecurityControls.IsUserInRole checks the node's roles.
 */
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using BaseClasses;
using BaseClasses.Data;
using BaseClasses.Utils;
    
using RESTfulAPI.Business;
using RESTfulAPI.Data;
using RESTfulAPI.UI;

namespace RESTfulAPI.UI
{
public class MenuXmlSiteMapProvider : System.Web.XmlSiteMapProvider
{
    

    public override bool IsAccessibleToUser(HttpContext context, System.Web.SiteMapNode node)
    {
        if (BaseClasses.Configuration.ApplicationSettings.Current.SecurityDisabled)
             return true;

        // A node with no roles is shown to every visitor, signed in or not, without any role
        // lookup.
        if (node.Roles.Count == 0)
        {
            return true;
        }
        else
        {
            return SecurityControls.IsUserInRole(context, node.Roles);
        }
    }


}

}
