/*
 * Defines a row class that inherits all its behavior from BaseCustomersTableControlRow and adds
 * nothing of its own.
 */
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls.WebParts;


namespace RESTfulAPI.UI.Controls.Show_Customers_Table
{
  public class CustomersTableControlRow : BaseCustomersTableControlRow
  {
    /// <summary>
    /// This parameterless constructor only runs the base class's parameterless constructor.
    /// </summary>
    public CustomersTableControlRow()
    {
    }
  }
}
