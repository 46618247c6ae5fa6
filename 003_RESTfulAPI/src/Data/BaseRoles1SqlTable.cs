using System;
using BaseClasses;
using BaseClasses.Data;

using RESTfulAPI.Business;

namespace RESTfulAPI.Data
{
/// <summary>
/// The base class for <see cref="Roles1SqlTable"/> that
/// represents the Domain Object 'Roles'.
/// This class is an implementation of the 'One Class per Domain Object' pattern.
/// </summary>
/// <remarks>
/// <para>
/// This SQLServer specific class extends
/// the <see cref="BaseClasses.Data.SqlProvider.DynamicSQLServerAdapter"/> class.
/// </para>
/// </remarks>
/// <seealso cref="BaseClasses.Data.SqlProvider.DynamicSQLServerAdapter"/>

public class BaseRoles1SqlTable : BaseClasses.Data.SqlProvider.DynamicSQLServerAdapter
{

	
		// Constructor
		public BaseRoles1SqlTable()
		{
		}
	
	/// <summary>
	/// Passes the connection name straight through to the base adapter, which handles all of the
	/// data access.
	/// </summary>
	public BaseRoles1SqlTable(string connectionName) : base(connectionName) 
	{ 
	}
	
	
}

} // End of namespace
