using System.Web;
using BaseClasses.Data.SqlProvider;
using RESTfulAPI.Business;

namespace RESTfulAPI.Data
{
#region ShippersSqlTable

/// <summary>
/// Concrete class for the ShippersTable table.
/// </summary>
public class ShippersSqlTable : RESTfulAPI.Data.BaseShippersSqlTable
{	
	/// <summary>
	/// Uses the base default constructor, so no connection name is passed here.
	/// </summary>
	public ShippersSqlTable(): base()
	{
	}
}

#endregion

}
