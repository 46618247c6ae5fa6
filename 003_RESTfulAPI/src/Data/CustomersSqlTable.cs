#pragma warning disable 1591

namespace RESTfulAPI.Data
{
	
	
	/// <summary>
	/// The Customers table adapter. All behaviour comes from the base adapter.
	/// </summary>
	public class CustomersSqlTable : BaseCustomersSqlTable
	{
		
		/// <summary>
		/// Initializes a new instance of the <see cref="CustomersSqlTable" /> class.
		/// </summary>
		public CustomersSqlTable()
		{
		}
	}
}
