namespace RESTfulAPI.UI.Controls.Show_Customers_Table
{


/// <summary>
/// An empty subclass. Overrides of the base table's virtual members belong here.
/// </summary>
public class CustomersTableControl
        : BaseCustomersTableControl
{
}

}
