namespace RESTfulAPI.UI.Controls.Add_Suppliers
{
/// <summary>
/// The supplier record control of the Add Suppliers form; its products' rows find it by the id
/// "SuppliersRecordControl". Overrides of BaseSuppliersRecordControl belong here.
/// </summary>
public class SuppliersRecordControl : BaseSuppliersRecordControl
{
}
}
