/*
 * Concrete row type for the Categories table; its public constructor chains to the base one, which
 * attaches the insert, update and read handlers.
 */
using System;
using System.Xml.Serialization;
using BaseClasses;
using BaseClasses.Data;
using BaseClasses.Data.SqlProvider;

namespace RESTfulAPI.Business
{
  [Serializable()]
  public class CategoriesRecord : BaseCategoriesRecord
  {
    #region Default ( Empty ) Class Constructor
    /// <summary>
    /// default constructor
    /// </summary>
    public CategoriesRecord()
    {
    }
    #endregion

  }

}
