namespace RESTfulAPI.UI.Controls.Add_Customers
{
/// <summary>
/// A row of the orders grid (found by Type.GetType under this name); all behaviour comes from
/// BaseOrdersTableControlRow, and overrides belong here.
/// </summary>
public class OrdersTableControlRow : BaseOrdersTableControlRow
{
}
}
