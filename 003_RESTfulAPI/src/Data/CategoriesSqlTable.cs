/*
 * Declares a subclass of BaseCategoriesSqlTable whose only constructor calls the parameterless
 * base constructor.
 */
using System.Data.SqlClient;
using BaseClasses.Data;
using BaseClasses.Data.SqlProvider;

namespace RESTfulAPI.Data
{
  public class CategoriesSqlTable : BaseCategoriesSqlTable
  {
    public CategoriesSqlTable()
      : base()
    {
    }
  }
}
