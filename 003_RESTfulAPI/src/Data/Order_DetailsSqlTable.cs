namespace RESTfulAPI.Data
{

// Code generation tag used to check for changes [c89fa8b5-9528-4262-90d5-4f720f1f4b95]
//  WARNING! All changes made in this file will be lost! 

/// <summary>
/// Base class for the Order_DetailsSqlTable Data Source.
/// </summary>
public class BaseOrder_DetailsSqlTable : BaseClasses.Data.SqlProvider.DynamicSQLServerAdapter {
#region "Constructors"

	public BaseOrder_DetailsSqlTable() {
	}

    /// <summary>
    /// The connectionName argument picks which configured connection the adapter uses.
    /// </summary>
    public BaseOrder_DetailsSqlTable(string connectionName) : 
			base(connectionName) {
	}
#endregion

}


/// <summary>
/// Derived class with specific implementations for Order_DetailsSqlTable Data Source.
/// </summary>
public class Order_DetailsSqlTable : BaseOrder_DetailsSqlTable
{
	/// <summary>
	/// This constructor passes no connection name, so it uses whatever the base adapter's default
	/// constructor chooses.
	/// </summary>
	public Order_DetailsSqlTable() : 
			base() {
	}
}

}
