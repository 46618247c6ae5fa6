/*
 * SalesRep adapter that adds nothing to DynamicSQLServerAdapter; both constructors forward
 * straight to the base, one with a connection name.
 */
using System.Data.SqlClient;
using System.Web;
using BaseClasses.Data.SqlProvider;
using RESTfulAPI.Business;


namespace RESTfulAPI.Data
{
#region BaseSalesRepSqlTable

public class BaseSalesRepSqlTable : BaseClasses.Data.SqlProvider.DynamicSQLServerAdapter
{		
	public BaseSalesRepSqlTable():base()
	{
	}
	
	public BaseSalesRepSqlTable(string connectionName): base(connectionName)
	{
	}
	
#region ICommonDB Members

#endregion
}

#endregion
}
