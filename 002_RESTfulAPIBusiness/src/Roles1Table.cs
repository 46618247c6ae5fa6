namespace RESTfulAPI.Business
{
using System;
using System.Runtime.Serialization;
using BaseClasses.Data;
using BaseClasses.Data.SqlProvider;
using RESTfulAPI.Business;

/// <summary>
/// The Roles1Table class implements the derived table class for the 
/// underlying Roles1 database table used for serialization.
/// It is a singleton class meaning that only one instance
/// is available for all other code.  
/// </summary>
[Serializable]
public class Roles1Table : BaseRoles1Table, ISerializable, BaseClasses.ISingleton
{
    // The following method is called when the object is being serialized.
    // We want to make sure that when we re-instantiate the class that it is
    // the one instance of the class.
    void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
    {
        // Serialization writes a helper type instead of this table, so deserializing never yields
        // a second instance.
        info.SetType(typeof(Roles1Table_SerializationHelper));
    }

    public Roles1Table()
    {
    }
    /// <summary>
    /// Created once when the type initializes; all static helpers in the base class use this
    /// instance.
    /// </summary>
    public static readonly Roles1Table Instance = new Roles1Table();
    // After an object is deserialized, this method of the SerializationHelper
    // class is called, which instantiates the Roles1Table class as a singleton.
    [Serializable]
   	private class Roles1Table_SerializationHelper : IObjectReference
    {
        public virtual object GetRealObject(StreamingContext context)
        {
            // Deserialization resolves to the existing singleton, not a new copy.
            return RESTfulAPI.Business.Roles1Table.Instance;
        }
    }
}
}
