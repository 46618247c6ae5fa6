/*
 * Declares an orders table row type that adds nothing to its base class.
 */
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace RESTfulAPI.UI.Controls.Add_Shippers
{
  /// <summary>
  /// The body is empty, so every member comes from BaseOrdersTableControlRow.
  /// </summary>
  public class OrdersTableControlRow : BaseOrdersTableControlRow
  {
  }
}
