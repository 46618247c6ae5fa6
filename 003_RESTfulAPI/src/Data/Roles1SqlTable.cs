using System;
using System.Web;

using RESTfulAPI.Business;
using BaseClasses.Data.SqlProvider;
using BaseClasses.Resources;


namespace RESTfulAPI.Data
{
/// <summary>
/// Represents the concrete 'SQL Server' based object 'Roles1SqlTable'.
/// <para>
/// Although BaseRoles1SqlTable is generated once, this class you may edit to
/// customize your Business Object.
/// </para>
/// This object strictly corresponds to the table 'Roles'.
/// </summary>
public class Roles1SqlTable : BaseRoles1SqlTable
{
				
}

} // End of namespace
