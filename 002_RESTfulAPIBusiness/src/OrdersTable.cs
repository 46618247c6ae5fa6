/*
 * Keeps one shared OrdersTable. Serializing records only a helper type, and deserializing returns
 * the existing static Instance rather than a new table.
 */
namespace RESTfulAPI.Business
{
	#region OrdersTable
	
	[System.Serializable]
	public class OrdersTable: BaseOrdersTable, System.Runtime.Serialization.ISerializable, BaseClasses.ISingleton
   {

		#region Custom Constructors
		public OrdersTable() : base()
		{
		}

    #endregion Custom Constructors

    void System.Runtime.Serialization.ISerializable.GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			// No fields are written, so the stream carries nothing but the helper's type.
			info.SetType(typeof(OrdersTable_SerializationHelper));
		}
		

		#region OrdersTable_SerializationHelper Class
		
		[System.Serializable()]
		private class OrdersTable_SerializationHelper:System.Runtime.Serialization.IObjectReference
		{
			public virtual object GetRealObject(System.Runtime.Serialization.StreamingContext context)
			{
				// The formatter substitutes this object for the helper, so callers receive the
				// same instance.
				return OrdersTable.Instance;
			}
		}
		
		#endregion OrdersTable_SerializationHelper Class

		#region Singleton Implementation

		/// <summary>
		/// Created during type initialization.
		/// </summary>
		public static readonly OrdersTable Instance = new OrdersTable();

		#endregion Singleton Implementation

	
	}
	#endregion OrdersTable
}
