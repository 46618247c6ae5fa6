/*
 * Imports the web UI, data and business namespaces and declares the sales-rep table control.
 */
#region "Imports"
using System.Web;
using System.Web.Security;
using System.Web.UI; 
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using RESTfulAPI.UI.Controls.Add_SalesRep;

using RESTfulAPI.Data;
using RESTfulAPI.Business;
#endregion

namespace RESTfulAPI.UI.Controls.Add_SalesRep
{
/// <summary>
/// Adds no members, so all behavior is inherited unchanged from BaseSalesRepTableControl.
/// </summary>
public class SalesRepTableControl : BaseSalesRepTableControl
{
	
}

}
