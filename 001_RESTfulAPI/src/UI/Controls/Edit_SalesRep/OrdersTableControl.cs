namespace RESTfulAPI.UI.Controls.Edit_SalesRep
{
/// <summary>
/// The grid of the orders of the rep on the Edit SalesRep page: an empty subclass, as on the other pages; all table
/// behaviour lives in BaseOrdersTableControl, so overrides belong here.
/// </summary>
public class OrdersTableControl : BaseOrdersTableControl
{
}

}
