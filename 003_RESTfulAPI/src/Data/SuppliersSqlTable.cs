/*
 * Suppliers SQL table adapters: both classes add no members and only forward constructor calls to
 * DynamicSQLServerAdapter. SuppliersSqlTable exposes just the parameterless one.
 */
using BaseClasses.Data.SqlProvider;


namespace RESTfulAPI.Data
{
public class BaseSuppliersSqlTable : DynamicSQLServerAdapter
{
	
	public BaseSuppliersSqlTable() : base()
	{
	}
	
	public BaseSuppliersSqlTable(string connectionName) : base(connectionName)
	{
	}
	
}

public class SuppliersSqlTable : BaseSuppliersSqlTable
{
	
	public SuppliersSqlTable() : base()
	{
	}


}

}
