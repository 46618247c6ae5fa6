// Stand-in for the missing runtime library "BaseClasses": the record interfaces and the namespaces that the
// project only imports. Written from the project's calls; see the README's list of stand-ins.
using System;
using System.ComponentModel;
using BaseClasses.Data;

namespace BaseClasses
{
    /// <summary>A record whose column values can be set from text and that can be inserted.</summary>
    public interface IRecord
    {
        void SetString(string value, BaseColumn col);
        void Create();
    }

    /// <summary>A record with a primary key.</summary>
    public interface IPrimaryKeyRecord : IRecord
    {
        KeyValue GetID();
    }

    /// <summary>Marks the table classes that are reached through a static Instance.</summary>
    public interface ISingleton
    {
    }

    /// <summary>
    /// Holds the trigger-event delegates of records. It is the root of BaseRecord, so the generated records name the
    /// delegates either nested (IRecordWithTriggerEvents.InsertingRecordEventHandler) or bare.
    /// </summary>
    public abstract class IRecordWithTriggerEvents
    {
        public delegate void InsertingRecordEventHandler(object sender, CancelEventArgs e);
        public delegate void UpdatingRecordEventHandler(object sender, CancelEventArgs e);
        public delegate void ReadRecordEventHandler(object sender, EventArgs e);
    }
}

// Namespaces that the project imports without using a type from them.
namespace BaseClasses.Collections { public static class NamespaceMarker { } }
namespace BaseClasses.Error { public static class NamespaceMarker { } }
namespace BaseClasses.Data.Validator { public static class NamespaceMarker { } }
namespace BaseClasses.Data.NumberAlgorithm { public static class NamespaceMarker { } }
namespace BaseClasses.Web.UI.WebControlsPro { public static class NamespaceMarker { } }
namespace BaseClasses.Utils.NetCustom { public static class NamespaceMarker { } }
