using System;
using BaseClasses;
using BaseClasses.Data;

using RESTfulAPI.Business;

namespace RESTfulAPI.Data
{
/// <summary>
/// The base class for <see cref="OrdersSqlTable"/> that
/// represents the Domain Object 'Orders'.
/// This class is an implementation of the 'One Class per Domain Object' pattern.
/// </summary>
/// <remarks>
/// <para>
/// This SQLServer specific class extends
/// the <see cref="BaseClasses.Data.SqlProvider.DynamicSQLServerAdapter"/> class.
/// </para>
/// </remarks>
/// <seealso cref="BaseClasses.Data.SqlProvider.DynamicSQLServerAdapter"/>

public class BaseOrdersSqlTable : BaseClasses.Data.SqlProvider.DynamicSQLServerAdapter
{

	
		// Constructor
		public BaseOrdersSqlTable()
		{
		}
	
	/// <summary>
	/// Passes the connection name through to the base adapter unchanged; the no-argument
	/// constructor leaves the connection choice to the base class instead.
	/// </summary>
	public BaseOrdersSqlTable(string connectionName) : base(connectionName) 
	{ 
	}
	
	
}

} // End of namespace
