using System.Web;
using BaseClasses.Data.SqlProvider;
using RESTfulAPI.Business;

namespace RESTfulAPI.Data
{
#region SalesRepRolesSqlTable

/// <summary>
/// Concrete class for the SalesRepRolesTable table.
/// </summary>
public class SalesRepRolesSqlTable : RESTfulAPI.Data.BaseSalesRepRolesSqlTable
{	
	/// <summary>
	/// Uses the base default constructor, so no connection name is passed here.
	/// </summary>
	public SalesRepRolesSqlTable(): base()
	{
	}
}

#endregion

}
