/*
 * Declares the orders table control as a subclass of BaseOrdersTableControl in the Edit_Customers
 * namespace.
 */
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using RESTfulAPI.Data;

#region "Custom Code

#endregion

namespace RESTfulAPI.UI.Controls.Edit_Customers
{
    /// <summary>
    /// Adds no members, so all its behavior is inherited unchanged from BaseOrdersTableControl.
    /// </summary>
    public class OrdersTableControl : BaseOrdersTableControl
    {
    }
}
