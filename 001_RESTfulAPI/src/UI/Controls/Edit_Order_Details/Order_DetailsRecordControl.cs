namespace RESTfulAPI.UI.Controls.Edit_Order_Details
{
/// <summary>
/// The record control of the Edit Order Details page, found by the id "Order_DetailsRecordControl". Overrides of
/// BaseOrder_DetailsRecordControl's virtual members belong here.
/// </summary>
public class Order_DetailsRecordControl : BaseOrder_DetailsRecordControl
{
}
}
