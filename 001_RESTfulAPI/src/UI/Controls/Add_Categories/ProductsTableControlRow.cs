/*
 * Declares ProductsTableControlRow, which adds no members and takes all its behavior unchanged
 * from BaseProductsTableControlRow.
 */
#region "Using"

using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using RESTfulAPI.Business;
using RESTfulAPI.Data;
using RESTfulAPI.UI;

#endregion

namespace RESTfulAPI.UI.Controls.Add_Categories
{
  public class ProductsTableControlRow : BaseProductsTableControlRow
  {
  }
  
}
