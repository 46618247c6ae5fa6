/*
 * Keeps one shared SuppliersTable per process and preserves it across serialization: GetObjectData
 * records only a helper type, whose GetRealObject hands back the existing Instance when
 * deserialized.
 */
using System;
using System.Data.Common;
using System.Runtime.Serialization;
using BaseClasses.Data;
using BaseClasses.Data.SqlProvider;
using BaseClasses.Web.UI.WebControls;
using RESTfulAPI.Data;

namespace RESTfulAPI.Business
{
[Serializable()]
public class SuppliersTable : BaseSuppliersTable, ISerializable, BaseClasses.ISingleton
{

	public static readonly SuppliersTable Instance = new SuppliersTable();

	#region "SuppliersTable_SerializationHelper Class"

	[Serializable()]
	private class SuppliersTable_SerializationHelper : IObjectReference
	{
		public virtual object GetRealObject(StreamingContext context)
		{
			return SuppliersTable.Instance;
		}
	}

	#endregion

	
	#region ISerializable Members

	void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
	{
		// No table state is written, so deserializing yields Instance rather than a second table.
		info.SetType(typeof(SuppliersTable_SerializationHelper));
	}

	#endregion
}
}
