/*
 * Declares a row control class that adds no members of its own, so all of its behavior comes from
 * BaseProductsTableControlRow.
 */
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;

namespace RESTfulAPI.UI.Controls.Edit_Suppliers
{
	public class ProductsTableControlRow : BaseProductsTableControlRow
	{
	
	
	}
	
}
