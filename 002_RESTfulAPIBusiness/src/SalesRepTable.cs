using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using System.Data.SqlClient;
using BaseClasses;
using BaseClasses.Data;
using BaseClasses.Data.SqlProvider;
using BaseClasses.Utils;
using RESTfulAPI.Business;
using RESTfulAPI.Data;

namespace RESTfulAPI.Business
{
	/// <summary>
	/// The business object for the "SalesRep" Data Object.
	/// </summary>
	[Serializable()]
	public class SalesRepTable : BaseSalesRepTable, ISingleton, ISerializable
	{

		[Serializable()]
		private class SalesRepTable_SerializationHelper : IObjectReference 
		{
			public virtual object GetRealObject(StreamingContext context)
			{
				// Deserialization returns the process-wide Instance instead of a new object, so a
				// restored SalesRepTable is always the same reference as SalesRepTable.Instance.
				return SalesRepTable.Instance;
			}
		}

		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// Only the helper type is recorded, so no table state travels with the stream.
			info.SetType(typeof(SalesRepTable.SalesRepTable_SerializationHelper));//No other values need to be added
		}

		/// <summary>
		/// Use this factory method to get the single global instance
		/// of the object.
		/// </summary>
		public static readonly SalesRepTable Instance = new SalesRepTable();

	} // End of Class

} // End of Namespace
