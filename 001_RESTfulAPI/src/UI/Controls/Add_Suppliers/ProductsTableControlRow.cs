/*
 * Declares a row class with an empty body, so it adds nothing and behaves exactly like
 * BaseProductsTableControlRow.
 */
using RESTfulAPI.Business;
using RESTfulAPI.Data;
using BaseClasses.Data;
using BaseClasses.Data.NumberAlgorithm;
using BaseClasses.Web.UI.WebControls;
namespace RESTfulAPI.UI.Controls.Add_Suppliers
{
public class ProductsTableControlRow : BaseProductsTableControlRow
{
      
}

}
