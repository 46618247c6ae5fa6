namespace RESTfulAPI.UI.Controls.Add_SalesRep
{
/// <summary>
/// The sales rep's form on the Add SalesRep page; the grid of its reports finds it by ID and calls GetRecord().
/// Overrides of BaseSalesRepRecordControl's virtual members belong here.
/// </summary>
public class SalesRepRecordControl : BaseSalesRepRecordControl
{
}

}
