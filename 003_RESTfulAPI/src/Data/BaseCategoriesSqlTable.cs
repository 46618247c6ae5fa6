/*
 * Declares a subclass of DynamicSQLServerAdapter with no members of its own; one of its two
 * constructors passes a connection name to the base.
 */
namespace RESTfulAPI.Data
{
  public class BaseCategoriesSqlTable : BaseClasses.Data.SqlProvider.DynamicSQLServerAdapter
  {
    public BaseCategoriesSqlTable()
    {
    }
    public BaseCategoriesSqlTable(string connectionName)
      : base(connectionName)
    {
    }
  }
}
