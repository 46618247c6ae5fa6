/*
 * Adds nothing but a parameterless constructor; all behavior comes from BaseProductsTableControl.
 */
using RESTfulAPI.Business;
using RESTfulAPI.Data;


namespace RESTfulAPI.UI.Controls.Edit_Orders
{
  public class ProductsTableControl : BaseProductsTableControl
  {
    public ProductsTableControl() : base() {}
  }
}
