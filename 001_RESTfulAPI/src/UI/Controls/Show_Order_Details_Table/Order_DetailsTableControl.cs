namespace RESTfulAPI.UI.Controls.Show_Order_Details_Table
{


/// <summary>
/// An empty subclass. Overrides of the base table's virtual members belong here.
/// </summary>
public class Order_DetailsTableControl
        : BaseOrder_DetailsTableControl
{
}

}
