using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using RESTfulAPI.Data;
using BaseClasses.Utils;
using BaseClasses.Data;

namespace RESTfulAPI.Business
{
  [Serializable()]
  public class CustomersTable : BaseCustomersTable, System.Runtime.Serialization.ISerializable, BaseClasses.ISingleton
  {
    // This static property is provided to represent the singleton Instance of the table.
    public static readonly CustomersTable Instance = new CustomersTable();


    // This method is called to handle the serialization of the singleton.
    void System.Runtime.Serialization.ISerializable.GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
    {
      // Redirects serialization to the helper type, so deserializing never builds a second
      // CustomersTable and the single Instance stays the only table object.
      info.SetType(typeof(CustomersTable_SerializationHelper));
    }
    [Serializable()]
    private class CustomersTable_SerializationHelper : System.Runtime.Serialization.IObjectReference
    {
      /// <summary>
      /// Deserialization calls this after reading the stream and uses the returned object in place
      /// of the helper.
      /// </summary>
      public virtual object GetRealObject(System.Runtime.Serialization.StreamingContext context)
      {
        // Every deserialized reference to the table therefore resolves to the existing static
        // Instance.
        return  RESTfulAPI.Business.CustomersTable.Instance;
      }
    }
  }
}
