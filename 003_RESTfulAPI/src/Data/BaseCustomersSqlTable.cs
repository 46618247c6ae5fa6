#pragma warning disable 1591

namespace RESTfulAPI.Data
{
	
	
	/// <summary>
	/// This is a DynamicTable DataAccess class.
	/// </summary>
	public class BaseCustomersSqlTable : BaseClasses.Data.SqlProvider.DynamicSQLServerAdapter
	{
		
		/// <summary>
		/// Initializes a new instance of the <see cref="BaseCustomersSqlTable" /> class.
		/// </summary>
		public BaseCustomersSqlTable()
		{
		}
		
		/// <summary>
		/// Initializes a new instance of the <see cref="BaseCustomersSqlTable" /> class.
		/// </summary>
		/// <param name="connectionName">
		/// Name of the connection.
		/// </param>
		public BaseCustomersSqlTable(string connectionName) : 
				base(connectionName)
		{
		}
	}
}
