namespace RESTfulAPI.UI.Controls.Show_SalesRep_Table
{


/// <summary>
/// An empty subclass. Overrides of the base table's virtual members belong here.
/// </summary>
public class SalesRepTableControl
        : BaseSalesRepTableControl
{
}

}
