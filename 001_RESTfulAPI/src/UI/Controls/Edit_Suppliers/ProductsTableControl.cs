/*
 * Subclasses BaseProductsTableControl without adding members, so all its behavior is inherited
 * from that base.
 */
using RESTfulAPI.Data;

namespace RESTfulAPI.UI.Controls.Edit_Suppliers
{
	public class ProductsTableControl : BaseProductsTableControl
	{

		public ProductsTableControl() { }

	}

}
