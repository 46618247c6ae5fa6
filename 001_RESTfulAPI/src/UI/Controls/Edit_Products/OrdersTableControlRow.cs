#region "Imports"

using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using BaseClasses.Data;

using RESTfulAPI.Business;

#endregion

namespace RESTfulAPI.UI.Controls.Edit_Products
{
/// <summary>
/// Empty on purpose: an order row of the Edit Products page shows what BaseOrdersTableControlRow gives it.
/// </summary>
public class OrdersTableControlRow : BaseOrdersTableControlRow
{
}
}
