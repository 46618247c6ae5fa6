#region ProductsTable_special
using System;
using System.Runtime.Serialization;
using BaseClasses.Data; 
#endregion

namespace RESTfulAPI.Business {
	#region ProductsTable
	/// <summary>
    /// Represents the ProductsTable table. This is the where all the code common for all the records 
	/// in the Products table is stored. This is helpful since you could 
	/// have multiple records based on the same table. This table handles 
    /// the validation, and database access for a record based on the Products table.
    /// You can add your own methods, properties or override base methods for this table.
	/// (Note: The master page record (if any) is not part of the records collection.)
	/// </summary>
	[ Serializable() ]public class ProductsTable : BaseProductsTable, ISerializable, BaseClasses.ISingleton
	{
		/// <summary>
		/// Serializes this table as a reference to the singleton instance.
		/// </summary>
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context) {
			// Recording only the helper type means no table state is written; on deserialization
			// the helper is created instead of a ProductsTable, so the process keeps one table
			// object.
			info.SetType(typeof(ProductsTable_SerializationHelper));
		}

		/// <summary>
		/// Constructs a new singleton instance of the ProductsTable class.
		/// </summary>
		public ProductsTable() : base() {}
		
		#region Special Methods
        #region Special Methods section - optional customization
        #endregion // Special methods    
		#endregion // Special Methods

		#region Singleton implementation
		/// <summary>
		/// A static instance of this table.
		/// </summary>
		public static readonly ProductsTable Instance = new ProductsTable();

		/// <summary>
		/// Resolves a deserialized table to the singleton instance.
		/// </summary>
		[ Serializable() ]private class ProductsTable_SerializationHelper : IObjectReference
		{
			/// <summary>
			/// The streaming context is ignored, so every deserialized reference resolves to the
			/// same static Instance regardless of where the stream came from.
			/// </summary>
			public virtual object GetRealObject(StreamingContext context) {
				return ProductsTable.Instance;
			}
		}
		#endregion // Singleton implementation
	}
	#endregion // ProductsTable
}
