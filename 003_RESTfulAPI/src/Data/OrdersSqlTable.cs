using System;
using System.Web;

using RESTfulAPI.Business;
using BaseClasses.Data.SqlProvider;
using BaseClasses.Resources;


namespace RESTfulAPI.Data
{
/// <summary>
/// Represents the concrete 'SQL Server' based object 'OrdersSqlTable'.
/// <para>
/// Although BaseOrdersSqlTable is generated once, this class you may edit to
/// customize your Business Object.
/// </para>
/// This object strictly corresponds to the table 'Orders'.
/// </summary>
public class OrdersSqlTable : BaseOrdersSqlTable
{
				
}

} // End of namespace
