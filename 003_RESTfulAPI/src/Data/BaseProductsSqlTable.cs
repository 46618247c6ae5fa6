using System;
using BaseClasses;
using BaseClasses.Data;

using RESTfulAPI.Business;

namespace RESTfulAPI.Data
{
/// <summary>
/// The base class for <see cref="ProductsSqlTable"/> that
/// represents the Domain Object 'Products'.
/// This class is an implementation of the 'One Class per Domain Object' pattern.
/// </summary>
/// <remarks>
/// <para>
/// This SQLServer specific class extends
/// the <see cref="BaseClasses.Data.SqlProvider.DynamicSQLServerAdapter"/> class.
/// </para>
/// </remarks>
/// <seealso cref="BaseClasses.Data.SqlProvider.DynamicSQLServerAdapter"/>

public class BaseProductsSqlTable : BaseClasses.Data.SqlProvider.DynamicSQLServerAdapter
{

	
		// Constructor
		public BaseProductsSqlTable()
		{
		}
	
	/// <summary>
	/// Passes the connection name straight through to the base adapter; the no-argument constructor
	/// leaves connection selection to the base class.
	/// </summary>
	public BaseProductsSqlTable(string connectionName) : base(connectionName) 
	{ 
	}
	
	
}

} // End of namespace
