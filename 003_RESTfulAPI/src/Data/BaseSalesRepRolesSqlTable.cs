/*
 * SalesRepRoles adapter that adds nothing to DynamicSQLServerAdapter; both constructors forward
 * straight to the base, one with a connection name.
 */
using System.Data.SqlClient;
using System.Web;
using BaseClasses.Data.SqlProvider;
using RESTfulAPI.Business;


namespace RESTfulAPI.Data
{
#region BaseSalesRepRolesSqlTable

public class BaseSalesRepRolesSqlTable : BaseClasses.Data.SqlProvider.DynamicSQLServerAdapter
{		
	public BaseSalesRepRolesSqlTable():base()
	{
	}
	
	public BaseSalesRepRolesSqlTable(string connectionName): base(connectionName)
	{
	}
	
#region ICommonDB Members

#endregion
}

#endregion
}
