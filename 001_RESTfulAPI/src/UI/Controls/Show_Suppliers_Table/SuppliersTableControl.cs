namespace RESTfulAPI.UI.Controls.Show_Suppliers_Table
{
/// <summary>
/// The suppliers' table of the Show Suppliers Table page; its rows find it by the id "SuppliersTableControl".
/// Overrides of BaseSuppliersTableControl belong here.
/// </summary>
public class SuppliersTableControl : BaseSuppliersTableControl
{
}
}
