using System;
using System.Web;

using RESTfulAPI.Business;
using BaseClasses.Data.SqlProvider;
using BaseClasses.Resources;


namespace RESTfulAPI.Data
{
/// <summary>
/// Represents the concrete 'SQL Server' based object 'ProductsSqlTable'.
/// <para>
/// Although BaseProductsSqlTable is generated once, this class you may edit to
/// customize your Business Object.
/// </para>
/// This object strictly corresponds to the table 'Products'.
/// </summary>
public class ProductsSqlTable : BaseProductsSqlTable
{
				
}

} // End of namespace
