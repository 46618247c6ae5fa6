using System.Web;
using BaseClasses.Data.SqlProvider;
using RESTfulAPI.Business;

namespace RESTfulAPI.Data
{
#region SalesRepSqlTable

/// <summary>
/// Concrete class for the SalesRepTable table.
/// </summary>
public class SalesRepSqlTable : RESTfulAPI.Data.BaseSalesRepSqlTable
{	
	/// <summary>
	/// Uses the base default constructor, so no connection name is passed here.
	/// </summary>
	public SalesRepSqlTable(): base()
	{
	}
}

#endregion

}
