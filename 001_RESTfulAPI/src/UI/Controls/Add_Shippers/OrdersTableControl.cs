namespace RESTfulAPI.UI.Controls.Add_Shippers {
} // End of namespace RESTfulAPI.UI.Controls.Add_Shippers
#region "Helper Functions"

/// <summary>
///	OrdersTableControl 
/// </summary>

#endregion

namespace RESTfulAPI.UI.Controls.Add_Shippers {
  
#region "Class RESTfulAPI.UI.Controls.Add_Shippers.OrdersTableControl"

/// <summary>
/// Customizations go here; the Shippers record control finds this class by the ID
/// "OrdersTableControl" and casts to it.
/// </summary>
public class OrdersTableControl : RESTfulAPI.UI.Controls.Add_Shippers.BaseOrdersTableControl {
	#region "Section 1: Place your customizations here."
	#endregion

} // End of RESTfulAPI.UI.Controls.Add_Shippers.OrdersTableControl

#endregion

} // RESTfulAPI.UI.Controls.Add_Shippers
