/*
 * Shippers adapter that adds nothing to DynamicSQLServerAdapter; both constructors forward
 * straight to the base, one with a connection name.
 */
using System.Data.SqlClient;
using System.Web;
using BaseClasses.Data.SqlProvider;
using RESTfulAPI.Business;


namespace RESTfulAPI.Data
{
#region BaseShippersSqlTable

public class BaseShippersSqlTable : BaseClasses.Data.SqlProvider.DynamicSQLServerAdapter
{		
	public BaseShippersSqlTable():base()
	{
	}
	
	public BaseShippersSqlTable(string connectionName): base(connectionName)
	{
	}
	
#region ICommonDB Members

#endregion
}

#endregion
}
