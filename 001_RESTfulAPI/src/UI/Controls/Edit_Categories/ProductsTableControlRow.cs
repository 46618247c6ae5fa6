/*
 * Declares a row class that adds nothing to BaseProductsTableControlRow, so it behaves exactly
 * like that base.
 */
using RESTfulAPI.Business;
using RESTfulAPI.Data;

namespace RESTfulAPI.UI.Controls.Edit_Categories
{
  public class ProductsTableControlRow : BaseProductsTableControlRow
  {
    public ProductsTableControlRow() { }
  }
}
