namespace RESTfulAPI.UI.Controls.Add_Suppliers
{
/// <summary>
/// The products table of the Add Suppliers form; its rows find it by the id "ProductsTableControl".
/// Overrides of BaseProductsTableControl belong here.
/// </summary>
public class ProductsTableControl : BaseProductsTableControl
{
}
}
