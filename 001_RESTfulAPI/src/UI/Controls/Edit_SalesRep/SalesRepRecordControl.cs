namespace RESTfulAPI.UI.Controls.Edit_SalesRep
{
/// <summary>
/// The sales rep's form on the Edit SalesRep page; the grids of its orders and reports find it by ID and call
/// GetRecord(). Overrides of BaseSalesRepRecordControl's virtual members belong here.
/// </summary>
public class SalesRepRecordControl : BaseSalesRepRecordControl
{
}

}
