namespace RESTfulAPI.UI.Controls.Add_Customers
{
/// <summary>
/// Concrete customer record control for the Add Customers form (the orders grid finds it by its ID). Override the
/// virtual methods of BaseCustomersRecordControl here to change loading, binding, validation or saving.
/// </summary>
public class CustomersRecordControl : BaseCustomersRecordControl
{
}
}
