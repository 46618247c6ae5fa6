using System;
using BaseClasses;
using BaseClasses.Data;

namespace RESTfulAPI.Business
{
	/// <summary>
	/// The tabledef for the <see cref="ShippersTable"></see> class.
	/// </summary>
	[Serializable()]
	public class ShippersTable : BaseShippersTable, System.Runtime.Serialization.ISerializable, ISingleton
	{
		
		void System.Runtime.Serialization.ISerializable.GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			// Serialization writes only a helper type, so deserializing returns the shared
			// Instance instead of a new table.
			info.SetType(typeof(ShippersTable_SerializationHelper));
		}

		/// <summary>
		/// The singleton property for this subclass of the <see cref="BaseShippersTable"/> class.
		/// </summary>
		/// <value></value>
		public static readonly ShippersTable Instance = new ShippersTable();

		// Constructor
		public ShippersTable() : base()
		{
		}

		[Serializable()]
		private class ShippersTable_SerializationHelper: System.Runtime.Serialization.IObjectReference
		{
			public virtual object GetRealObject(System.Runtime.Serialization.StreamingContext context)
			{
				return ShippersTable.Instance;
			}
		}
	}



}
