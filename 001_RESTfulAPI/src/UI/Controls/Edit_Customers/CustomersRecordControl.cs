namespace RESTfulAPI.UI.Controls.Edit_Customers
{
/// <summary>
/// Concrete customer record control for the Edit Customers form (the orders grid finds it by its ID). Override the
/// virtual methods of BaseCustomersRecordControl here to change loading, binding, validation or saving.
/// </summary>
public class CustomersRecordControl : BaseCustomersRecordControl
{
}
}
