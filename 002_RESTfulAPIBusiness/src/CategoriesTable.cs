/*
 * Keeps one shared CategoriesTable instance and makes serialization preserve it: the table is
 * written as a helper type, which on deserialization resolves back to the existing Instance
 * instead of a copy.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using BaseClasses;
using BaseClasses.Resources;
using BaseClasses.Data;

namespace RESTfulAPI.Business
{
  /// <summary>
  /// Provides shared access to the Categories table.
  /// </summary>
  [Serializable()]
  public class CategoriesTable : BaseCategoriesTable, ISerializable, ISingleton
  {
    public static readonly CategoriesTable Instance = new CategoriesTable();

    void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
    {
      // Only the helper's type is recorded, so no table state goes into the stream.
      info.SetType(typeof(CategoriesTable_SerializationHelper));
    }

    [Serializable()]
    private class CategoriesTable_SerializationHelper : IObjectReference 
    {
      public virtual object GetRealObject(StreamingContext context) 
      {
        return CategoriesTable.Instance;
      }
    }
  }
}
