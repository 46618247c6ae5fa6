/*
 * Gives typed access to the [dbo].[Customers] table. The constructor runs Initialize, which parses
 * the XML definition, names the class and record types, attaches a CustomersSqlTable adapter and
 * sets a code name on each of the twelve columns. Every column property then reads
 * TableDefinition.ColumnList at a fixed position. Most static helpers go through the
 * CustomersTable.Instance singleton: a blank where string becomes no filter at all, then the
 * helper fetches records, counts, column values, sums, exports or deletes. GetKeyValue turns raw
 * key objects into KeyValue instances, and GetDFKA resolves an "=" display expression on a foreign
 * key to text, either as a single formatted column or through EvaluateFormula.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Reflection;
using BaseClasses;
using BaseClasses.Data;
using BaseClasses.Data.SqlProvider;
using RESTfulAPI.Data;

namespace RESTfulAPI.Business
{
	/// <summary>
	/// The generated superclass for the <see cref="CustomersTable"></see> class.
	/// Provides access to the schema information and record data of a database table or view named [dbo].[Customers].
	/// </summary>
	/// <seealso cref="CustomersTable">CustomersTable</seealso>
	/// 
	[Serializable()]
	public class BaseCustomersTable : PrimaryKeyTable
	{
		
		/// <summary>
		/// A field initializer runs before the constructor body, so this string is already set when
		/// Initialize parses it.
		/// </summary>
		string TableDefinitionString = CustomersDefinition.GetXMLString();

		protected BaseCustomersTable() : base()
		{
			// Initialize is virtual and is called from the constructor, so an override in a
			// subclass runs before that subclass's own constructor body.
			Initialize();
		}

		protected virtual void Initialize()
		{
			// The XML definition fills the TableDefinition created below; TableClassName is set
			// first so the parsed definition is tied to CustomersTable.
			XmlTableDefinition customDef = new XmlTableDefinition(this.TableDefinitionString);
			
			TableDefinition = new TableDefinition();
			TableDefinition.TableClassName = Assembly.CreateQualifiedName("RESTfulAPI.Business","RESTfulAPI.Business.CustomersTable");
			customDef.InitializeTableDefinition(this.TableDefinition);
			
			// The connection name read from the XML is given to the adapter two lines below, and
			// the adapter's metadata is then copied into the definition, so the adapter must be
			// created before the assignment at 276.
			this.ConnectionName = customDef.GetConnectionName();
			this.RecordClassName = Assembly.CreateQualifiedName("RESTfulAPI.Business","RESTfulAPI.Business.CustomersRecord");
			this.ApplicationName = "RESTfulAPI";

			// The next line casts this adapter to MicrosoftDynamicSQLAdapter, so replacing it with
			// an adapter of another type makes that cast throw InvalidCastException.
			DataAdapter = new CustomersSqlTable();
			((MicrosoftDynamicSQLAdapter)DataAdapter).ConnectionName = this.ConnectionName;
			this.TableDefinition.AdapterMetaData = DataAdapter.AdapterMetaData;
			
			// These code names are the strings GetDFKA compares a display expression against when
			// this table is the primary side of a foreign key.
			CustomerIDColumn.CodeName = "CustomerID";
			CompanyNameColumn.CodeName = "CompanyName";
			ContactNameColumn.CodeName = "ContactName";
			EmailAddressColumn.CodeName = "EmailAddress";
			ContactTitleColumn.CodeName = "ContactTitle";
			AddressColumn.CodeName = "Address";
			CityColumn.CodeName = "City";
			RegionColumn.CodeName = "Region";
			PostalCodeColumn.CodeName = "PostalCode";
			CountryColumn.CodeName = "Country";
			PhoneColumn.CodeName = "Phone";
			FaxColumn.CodeName = "Fax";
		}

		/// <summary>
		/// Index 0 must match this column's position in the XML definition; a column of another
		/// type at that slot makes the cast throw.
		/// </summary>
		public StringColumn CustomerIDColumn
		{
			get {
				return (StringColumn)TableDefinition.ColumnList[0];
			}
		}

		/// <summary>
		/// Reads through the CustomersTable.Instance singleton so callers can use
		/// CustomersTable.CustomerID in filters and orderings without holding an instance.
		/// </summary>
		public static StringColumn CustomerID
		{
			get {
				return CustomersTable.Instance.CustomerIDColumn;
			}
		}

		public StringColumn CompanyNameColumn
		{
			get {
				return (StringColumn)TableDefinition.ColumnList[1];
			}
		}

		public static StringColumn CompanyName
		{
			get {
				return CustomersTable.Instance.CompanyNameColumn;
			}
		}

		public StringColumn ContactNameColumn
		{
			get {
				return (StringColumn)TableDefinition.ColumnList[2];
			}
		}

		public static StringColumn ContactName
		{
			get {
				return CustomersTable.Instance.ContactNameColumn;
			}
		}

		/// <summary>
		/// EmailAddress is the only column typed as EmailColumn, yet NewRecord still fills it with
		/// SetString like the others.
		/// </summary>
		public EmailColumn EmailAddressColumn
		{
			get {
				return (EmailColumn)TableDefinition.ColumnList[3];
			}
		}

		public static EmailColumn EmailAddress
		{
			get {
				return CustomersTable.Instance.EmailAddressColumn;
			}
		}

		public StringColumn ContactTitleColumn
		{
			get {
				return (StringColumn)TableDefinition.ColumnList[4];
			}
		}

		public static StringColumn ContactTitle
		{
			get {
				return CustomersTable.Instance.ContactTitleColumn;
			}
		}

		public StringColumn AddressColumn
		{
			get {
				return (StringColumn)TableDefinition.ColumnList[5];
			}
		}

		public static StringColumn Address
		{
			get {
				return CustomersTable.Instance.AddressColumn;
			}
		}

		public StringColumn CityColumn
		{
			get {
				return (StringColumn)TableDefinition.ColumnList[6];
			}
		}

		public static StringColumn City
		{
			get {
				return CustomersTable.Instance.CityColumn;
			}
		}

		public StringColumn RegionColumn
		{
			get {
				return (StringColumn)TableDefinition.ColumnList[7];
			}
		}

		public static StringColumn Region
		{
			get {
				return CustomersTable.Instance.RegionColumn;
			}
		}

		public StringColumn PostalCodeColumn
		{
			get {
				return (StringColumn)TableDefinition.ColumnList[8];
			}
		}

		public static StringColumn PostalCode
		{
			get {
				return CustomersTable.Instance.PostalCodeColumn;
			}
		}

		public StringColumn CountryColumn
		{
			get {
				return (StringColumn)TableDefinition.ColumnList[9];
			}
		}

		public static StringColumn Country
		{
			get {
				return CustomersTable.Instance.CountryColumn;
			}
		}

		public StringColumn PhoneColumn
		{
			get {
				return (StringColumn)TableDefinition.ColumnList[10];
			}
		}

		public static StringColumn Phone
		{
			get {
				return CustomersTable.Instance.PhoneColumn;
			}
		}

		public StringColumn FaxColumn
		{
			get {
				return (StringColumn)TableDefinition.ColumnList[11];
			}
		}

		public static StringColumn Fax
		{
			get {
				return CustomersTable.Instance.FaxColumn;
			}
		}

		
		#region Shorthanded methods
		// available as shorthand
		
		public static CustomersRecord[] GetRecords(string where)
		{
			// Asks for page 0 with a page size of 1073741824, so every match up to that count
			// comes back in one call. A null or blank where ends up as no filter.
			return GetRecords(where, null, 0, 1073741824);
		}
		public static CustomersRecord[] GetRecords(BaseFilter join,string where)
		{
			return GetRecords(join,where, null, 0, 1073741824);
		}
		public static CustomersRecord[] GetRecords(string where, OrderBy orderBy)
		{
			return GetRecords(where, orderBy, 0, 1073741824);
		}
		public static CustomersRecord[] GetRecords(BaseFilter join,string where, OrderBy orderBy)
		{
			return GetRecords(join,where, orderBy, 0, 1073741824);
		}

		/// <summary>
		/// A where made only of spaces, such as "   ", trims to "" and leaves filter null, so the
		/// call returns every record on the requested page.
		/// </summary>
		public static CustomersRecord[] GetRecords(string where, OrderBy orderBy, int pageIndex, int pageSize)
		{
			SqlFilter filter = null;
			if(where != null && (!where.Trim().Equals("")))
				filter = new SqlFilter(where);

			BaseFilter join = null;
			System.Collections.ArrayList recList = CustomersTable.Instance.GetRecordList(join, filter, null, orderBy, pageIndex, pageSize);
			// ToArray with the record type builds a typed array, and the cast fails if any element
			// is not a CustomersRecord. Type.GetType gets no assembly name here, so it searches
			// only the calling assembly and mscorlib.
			return (CustomersRecord[]) recList.ToArray(Type.GetType("RESTfulAPI.Business.CustomersRecord"));
		}
		public static CustomersRecord[] GetRecords(BaseFilter join, string where, OrderBy orderBy, int pageIndex, int pageSize)
		{
			SqlFilter filter = null;
			if(where != null && (!where.Trim().Equals("")))
				filter = new SqlFilter(where);

			System.Collections.ArrayList recList = CustomersTable.Instance.GetRecordList(join, filter, null, orderBy, pageIndex, pageSize);
			return (CustomersRecord[]) recList.ToArray(Type.GetType("RESTfulAPI.Business.CustomersRecord"));
		}
		
		/// <summary>
		/// Unlike the string overloads, these call where.GetFilter() directly, so a null
		/// WhereClause throws NullReferenceException.
		/// </summary>
		public static CustomersRecord[] GetRecords(WhereClause where, OrderBy orderBy, int pageIndex, int pageSize)
		{
			BaseFilter join = null;
			System.Collections.ArrayList recList = CustomersTable.Instance.GetRecordList(join, where.GetFilter(), null, orderBy, pageIndex, pageSize);
			return (CustomersRecord[]) recList.ToArray(Type.GetType("RESTfulAPI.Business.CustomersRecord"));
		}
		
		public static CustomersRecord[] GetRecords(BaseFilter join, WhereClause where, OrderBy orderBy, int pageIndex, int pageSize)
		{
			System.Collections.ArrayList recList = CustomersTable.Instance.GetRecordList(join, where.GetFilter(), null, orderBy, pageIndex, pageSize);
			return (CustomersRecord[]) recList.ToArray(Type.GetType("RESTfulAPI.Business.CustomersRecord"));
		}
		
		/// <summary>
		/// totalRecords is passed by ref into GetRecordList, so the table can write a total back to
		/// the caller along with the page of records.
		/// </summary>
		public static CustomersRecord[] GetRecords(WhereClause where, OrderBy orderBy, int pageIndex, int pageSize, ref int totalRecords)
		{
			BaseFilter join = null;
			System.Collections.ArrayList recList = CustomersTable.Instance.GetRecordList(join, where.GetFilter(), null, orderBy, pageIndex, pageSize, ref totalRecords);
			return (CustomersRecord[]) recList.ToArray(Type.GetType("RESTfulAPI.Business.CustomersRecord"));
		}
		
		public static CustomersRecord[] GetRecords(BaseFilter join, WhereClause where, OrderBy orderBy, int pageIndex, int pageSize, ref int totalRecords)
		{
			System.Collections.ArrayList recList = CustomersTable.Instance.GetRecordList(join, where.GetFilter(), null, orderBy, pageIndex, pageSize, ref totalRecords);
			return (CustomersRecord[]) recList.ToArray(Type.GetType("RESTfulAPI.Business.CustomersRecord"));
		}

		public static int PostGetRecordCount(SqlBuilderColumnSelection selectCols, BaseFilter join, BaseFilter finalFilter)
		{
			return (int)CustomersTable.Instance.GetCountResponseForPost(CustomersTable.Instance.TableDefinition, selectCols, join, finalFilter);
		}

		/// <summary>
		/// With no table, the query runs against CustomersTable's own definition and uses
		/// fromDataSource and isGetColumnValues. With a KeylessVirtualTable, it goes to that
		/// table's data source, passes true in place of fromDataSource and never uses
		/// isGetColumnValues.
		/// </summary>
		public static System.Collections.ArrayList PostGetRecordList(SqlBuilderColumnSelection requestedSelection, SqlBuilderColumnSelection workingSelection, SqlBuilderColumnSelection distinctSelection, BaseFilter join, BaseFilter filter, BaseClasses.Data.GroupBy groupBy, OrderBy sortOrder, int startIndex, int count, ref int totalCount, bool fromDataSource, KeylessVirtualTable table = null, bool isGetColumnValues = false)
		{
			System.Collections.ArrayList recList = null;
			if (table == null) {
				recList = CustomersTable.Instance.GetRecordListResponseForPost(CustomersTable.Instance.TableDefinition, requestedSelection, workingSelection, distinctSelection, join, filter, groupBy, sortOrder, startIndex, count, ref totalCount, fromDataSource, isGetColumnValues);
			} else if (table != null) {
				recList = table.GetDataSourceResponseForPost(requestedSelection, workingSelection, distinctSelection, join, filter, groupBy, sortOrder, startIndex, count, ref totalCount, true);
			}
			return recList;
		}
		
		/// <summary>
		/// A null or blank where counts every row. The count comes back as an object and is cast to
		/// int.
		/// </summary>
		public static int GetRecordCount(string where)
		{
			SqlFilter filter = null;
			if(where != null && (!where.Trim().Equals("")))
				filter = new SqlFilter(where);

			return (int)CustomersTable.Instance.GetRecordListCount(null, filter, null, null);
		}
		public static int GetRecordCount(BaseFilter join,string where)
		{
			SqlFilter filter = null;
			if(where != null && (!where.Trim().Equals("")))
				filter = new SqlFilter(where);

			return (int)CustomersTable.Instance.GetRecordListCount(join, filter, null, null);
		}
		
		public static int GetRecordCount(WhereClause where)
		{
			return (int)CustomersTable.Instance.GetRecordListCount(null, where.GetFilter(), null, null);
		}
		public static int GetRecordCount(BaseFilter join,WhereClause where)
		{
			return (int)CustomersTable.Instance.GetRecordListCount(join, where.GetFilter(), null, null);
		}

		public static CustomersRecord GetRecord(string where)
		{
			BaseClasses.Data.OrderBy orderBy = null;
			return GetRecord(where, orderBy);
		}
		public static CustomersRecord GetRecord(BaseFilter join,string where)
		{
			BaseClasses.Data.OrderBy orderBy = null;
			return GetRecord(join,where, orderBy);
		}
		/// <summary>
		/// Asks for page 0 of size 1, so it returns the first match under orderBy, or null when
		/// nothing matches. For example, if "Country = 'Spain'" matches three rows, only the first
		/// by orderBy comes back.
		/// </summary>
		public static CustomersRecord GetRecord(string where, OrderBy orderBy)
		{
			SqlFilter filter = null;
			if(where != null && (!where.Trim().Equals("")))
				filter = new SqlFilter(where);

			BaseFilter join = null;
			System.Collections.ArrayList recList = CustomersTable.Instance.GetRecordList(join, filter, null, orderBy, 0, 1);
			CustomersRecord rec = null;
			if (recList.Count > 0) {
				rec = (CustomersRecord)recList[0];
			}

			return rec;
		}
		public static CustomersRecord GetRecord(BaseFilter join, string where, OrderBy orderBy)
		{
			SqlFilter filter = null;
			if(where != null && (!where.Trim().Equals("")))
				filter = new SqlFilter(where);

			System.Collections.ArrayList recList = CustomersTable.Instance.GetRecordList(join, filter, null, orderBy, 0, 1);
			CustomersRecord rec = null;
			if (recList.Count > 0) {
				rec = (CustomersRecord)recList[0];
			}

			return rec;
		}

		/// <summary>
		/// Builds a one-column selection and returns at most maxItems values of that column,
		/// starting from row 0, as strings.
		/// </summary>
		public static string[] GetValues(BaseColumn col, WhereClause where, OrderBy orderBy, int maxItems)
		{
			SqlBuilderColumnSelection sel = new SqlBuilderColumnSelection(false, true);
			sel.AddColumn(col);
			return CustomersTable.Instance.GetColumnValues(sel, null, where.GetFilter(), null, orderBy, 0, maxItems);
		}
		
		public static string[] GetValues(BaseColumn col, BaseFilter join, WhereClause where, OrderBy orderBy, int maxItems)
		{
			SqlBuilderColumnSelection sel = new SqlBuilderColumnSelection(false, true);
			sel.AddColumn(col);
			return CustomersTable.Instance.GetColumnValues(sel, join, where.GetFilter(), null, orderBy, 0, maxItems);
		}

		/// <summary>
		/// All matching records are fetched as CustomersRecord objects before the DataTable is
		/// built from them in memory.
		/// </summary>
		public static System.Data.DataTable GetDataTable(string where)
		{
			CustomersRecord[] recs = GetRecords(where);
			return CustomersTable.Instance.CreateDataTable(recs, null);
		}
		public static System.Data.DataTable GetDataTable(BaseFilter join, string where)
		{
			CustomersRecord[] recs = GetRecords(join,where);
			return CustomersTable.Instance.CreateDataTable(recs, null);
		}
		public static System.Data.DataTable GetDataTable(string where, OrderBy orderBy)
		{
			CustomersRecord[] recs = GetRecords(where, orderBy);
			return CustomersTable.Instance.CreateDataTable(recs, null);
		}
		public static System.Data.DataTable GetDataTable(BaseFilter join, string where, OrderBy orderBy)
		{
			CustomersRecord[] recs = GetRecords(join,where, orderBy);
			return CustomersTable.Instance.CreateDataTable(recs, null);
		}

		public static System.Data.DataTable GetDataTable(string where, OrderBy orderBy, int pageIndex, int pageSize)
		{
			CustomersRecord[] recs = GetRecords(where, orderBy, pageIndex, pageSize);
			return CustomersTable.Instance.CreateDataTable(recs, null);
		}
		public static System.Data.DataTable GetDataTable(BaseFilter join, string where, OrderBy orderBy, int pageIndex, int pageSize)
		{
			CustomersRecord[] recs = GetRecords(join, where, orderBy, pageIndex, pageSize);
			return CustomersTable.Instance.CreateDataTable(recs, null);
		}
#endregion

		
		
		/// <summary>
		/// A null or blank where returns without touching the table, so this method never deletes
		/// every row because of an empty filter.
		/// </summary>
		public static void DeleteRecords(string where)
		{
			if(where == null || where.Trim().Equals(""))
				return ;
			SqlFilter filter = new SqlFilter(where);
			CustomersTable.Instance.DeleteRecordList(filter);
		}
		

		/// <summary>
		/// A blank where exports with a null filter. The WhereClause overload below also accepts a
		/// null where, unlike GetSum and GetCount.
		/// </summary>
		public static string Export(string where)
		{
			SqlFilter filter = null;
			if(where != null && (!where.Trim().Equals("")))
				filter = new SqlFilter(where);

			return CustomersTable.Instance.ExportRecordData(filter);
		}
		public static string Export(WhereClause where)
		{
			BaseFilter filter = null;
			if (where != null)
				filter = where.GetFilter();
			return CustomersTable.Instance.ExportRecordData(filter);
		}
		
		/// <summary>
		/// Adds the column with a SUM operation and returns the statistic as a string. pageIndex
		/// and pageSize are passed straight to GetColumnStatistics.
		/// </summary>
		public static string GetSum(BaseColumn col, WhereClause where, OrderBy orderBy, int pageIndex, int pageSize)
		{
			SqlBuilderColumnSelection sel = new SqlBuilderColumnSelection(false, false);
			sel.AddColumn(col, SqlBuilderColumnOperation.OperationType.SUM);
			return CustomersTable.Instance.GetColumnStatistics(sel, null, where.GetFilter(), null, orderBy, pageIndex, pageSize);
		}
		
		public static string GetSum(BaseColumn col, BaseFilter join, WhereClause where, OrderBy orderBy, int pageIndex, int pageSize)
		{
			SqlBuilderColumnSelection sel = new SqlBuilderColumnSelection(false, false);
			sel.AddColumn(col, SqlBuilderColumnOperation.OperationType.SUM);
			return CustomersTable.Instance.GetColumnStatistics(sel, join, where.GetFilter(), null, orderBy, pageIndex, pageSize);
		}
		
		
		
		/// <summary>
		/// Works like GetSum but with a COUNT operation on the same column.
		/// </summary>
		public static string GetCount(BaseColumn col, WhereClause where, OrderBy orderBy, int pageIndex, int pageSize)
		{
			SqlBuilderColumnSelection sel = new SqlBuilderColumnSelection(false, false);
			sel.AddColumn(col, SqlBuilderColumnOperation.OperationType.COUNT);
			return CustomersTable.Instance.GetColumnStatistics(sel, null, where.GetFilter(), null, orderBy, pageIndex, pageSize);
		}
		
		public static string GetCount(BaseColumn col, BaseFilter join, WhereClause where, OrderBy orderBy, int pageIndex, int pageSize)
		{
			SqlBuilderColumnSelection sel = new SqlBuilderColumnSelection(false, false);
			sel.AddColumn(col, SqlBuilderColumnOperation.OperationType.COUNT);
			return CustomersTable.Instance.GetColumnStatistics(sel, join, where.GetFilter(), null, orderBy, pageIndex, pageSize);
		}
		
		public static BaseClasses.Data.BaseColumn[] GetColumns()
		{
			return CustomersTable.Instance.TableDefinition.Columns;
		}
		
		public static BaseClasses.Data.ColumnList GetColumnList()
		{
			return CustomersTable.Instance.TableDefinition.ColumnList;
		}
		
		public static BaseClasses.IRecord CreateNewRecord()
		{
			return CustomersTable.Instance.CreateRecord();
		}

		public static BaseClasses.IRecord CreateNewRecord(string tempId)
		{
			return CustomersTable.Instance.CreateRecord(tempId);
		}
		
		/// <summary>
		/// An unknown column name returns true, so callers treat a name that does not resolve as
		/// not writable.
		/// </summary>
		public static bool isReadOnlyColumn(string columnName) {
			BaseColumn column = GetColumn(columnName);
			if (column != null) {
				return column.IsValuesReadOnly;
			}
			return true;
		}

		/// <summary>
		/// Looks the column up by its unique name, while GetColumnByName below matches the internal
		/// name instead.
		/// </summary>
		public static BaseClasses.Data.BaseColumn GetColumn(string uniqueColumnName)
		{
			BaseClasses.Data.BaseColumn column = CustomersTable.Instance.TableDefinition.ColumnList.GetByUniqueName(uniqueColumnName);
			return column;
		}

		public static BaseClasses.Data.BaseColumn GetColumnByName(string name)
		{
			BaseClasses.Data.BaseColumn column = CustomersTable.Instance.TableDefinition.ColumnList.GetByInternalName(name);
			return column;
		}

		// Methods for using Primary Key


		public static CustomersRecord GetRecord(string id, bool bMutable)
		{
			// This overload hands the raw id string to GetRecordData. DoesRecordExist uses the
			// KeyValue overload below.
			return (CustomersRecord)CustomersTable.Instance.GetRecordData(id, bMutable);
		}


		public static CustomersRecord GetRecord(KeyValue id, bool bMutable)
		{
			return (CustomersRecord)CustomersTable.Instance.GetRecordData(id, bMutable);
		}



		/// <summary>
		///  Creates and inserts a new record in the Customers table given values for each of the table's columns.
		/// </summary>
		public KeyValue NewRecord(string CustomerIDValue, string CompanyNameValue, string ContactNameValue, string EmailAddressValue, string ContactTitleValue, string AddressValue, string CityValue, string RegionValue, string PostalCodeValue, string CountryValue, string PhoneValue, string FaxValue)
		{
			// The values are set on a fresh record and Create inserts it. GetID must run after
			// Create so it returns the key of the stored row.
			IPrimaryKeyRecord rec = (IPrimaryKeyRecord)CreateRecord();

			rec.SetString(CustomerIDValue, CustomerIDColumn);
			rec.SetString(CompanyNameValue, CompanyNameColumn);
			rec.SetString(ContactNameValue, ContactNameColumn);
			rec.SetString(EmailAddressValue, EmailAddressColumn);
			rec.SetString(ContactTitleValue, ContactTitleColumn);
			rec.SetString(AddressValue, AddressColumn);
			rec.SetString(CityValue, CityColumn);
			rec.SetString(RegionValue, RegionColumn);
			rec.SetString(PostalCodeValue, PostalCodeColumn);
			rec.SetString(CountryValue, CountryColumn);
			rec.SetString(PhoneValue, PhoneColumn);
			rec.SetString(FaxValue, FaxColumn);
			rec.Create();
			return rec.GetID();
		}





		/// <summary>
		/// Deletes by primary key through the singleton table.
		/// </summary>
		public static void DeleteRecord(KeyValue kv)
		{
			CustomersTable.Instance.DeleteOneRecord(kv);
		}

		public static bool DoesRecordExist(BaseClasses.Data.KeyValue kv)
		{
			// The flag starts true and is cleared only when the lookup throws. Any exception,
			// including a failed connection, is reported as the record not existing.
			bool exists = true;
			try
			{
				GetRecord(kv, false);
			}
			// if no record exists, an error is thrown
			catch (Exception)
			{
				exists = false;
			}
			return exists;
		}


		// Provides information about the primary key.
		public static ColumnList GetPrimaryKeyColumns()
		{
			// Returns null when the definition has no primary key, so callers must check for null
			// before iterating.
			if (CustomersTable.Instance.TableDefinition.PrimaryKey != null)
				return CustomersTable.Instance.TableDefinition.PrimaryKey.Columns;
			return null;
		}



		// Given an object[] from a PrimaryKeyColumn return a KeyValue 

		public static KeyValue GetKeyValue(object key)
		{
			// Stays null and is returned as null when the table has no primary key.
			KeyValue recKey = null;
			if (CustomersTable.Instance.TableDefinition.PrimaryKey != null) 
			{
				// Object returned from a PrimaryKeyColumn
				if(CustomersTable.Instance.TableDefinition.PrimaryKey.IsCompositeKey && key.GetType().IsArray)
				{
					recKey = new KeyValue();
					Array key_array = key as Array;

					if(key_array != null)
					{
						int key_array_count = key_array.Length;
						ColumnList keyCols = CustomersTable.Instance.TableDefinition.PrimaryKey.Columns;

						int keyColIndex=0;
						foreach(BaseColumn keyCol in keyCols)
						{                          
							// Array elements are read in key-column order. An array shorter than
							// the key columns throws IndexOutOfRangeException, and extra elements
							// are ignored. For example, {"A","B"} with two key columns gives two
							// elements.
							string keyVal = key_array.GetValue(keyColIndex).ToString();
							// Virtual tables name key elements by UniqueName, and all other table
							// types use InternalName.
							if(CustomersTable.Instance.TableDefinition.TableType == TableDefinition.TableTypes.VIRTUAL)
							{
								recKey.AddElement(keyCol.UniqueName, keyVal);
							}
							else
							{
								recKey.AddElement(keyCol.InternalName, keyVal);
							}
							keyColIndex++;
						} 
					}
				}
				else // simple key
				{
					recKey = CustomersTable.Instance.TableDefinition.PrimaryKey.ParseValue(key.ToString());
				}
			} 
			return recKey;
		}



		// -------------------------------------------------------------------------
		// Projection specific methods
		// Methods dealing with foreign key relationships
    
		public static string GetDFKA(BaseClasses.Data.BaseRecord rec, BaseColumn col) 
		{
			// get only the external relation with only one key in the Primary table
			ForeignKey fk = CustomersTable.Instance.TableDefinition.GetExpandableNonCompositeForeignKey(col);
			// Returns null when the column is not a foreign key with a single-column key on the
			// primary side.
			if (fk == null) return null;
	
			// get the Display columns in the FK object
			string display = fk.PrimaryKeyDisplayColumns;
			// Only display settings that begin with "=" are resolved. Any other setting yields
			// null.
			if(display.Trim().StartsWith("=")) {
		      
				string tableName = fk.PrimaryKeyTableDefinition.TableCodeName;
				// Trim('=') strips '=' from both ends before the spaces are trimmed.
				string expression = display.Trim('=').Trim();

                //remove the table prefix if it exists
				if (expression.StartsWith(tableName + ".", StringComparison.InvariantCultureIgnoreCase)) {
					// For example, "=Customers.CompanyName" becomes "CompanyName" and is then
					// matched against the column code names.
					expression = expression.Substring(tableName.Length + 1);
				}

				// The table prefix is removed case-insensitively, but this column match is
				// case-sensitive. For example, "=Customers.companyname" does not match CompanyName
				// and falls through to the formula path.
				foreach (BaseColumn column in fk.PrimaryKeyTableDefinition.Columns) {
					if (expression.Equals(column.CodeName)) { // just one column as the result
						return rec.Format(column); //get the formatted value of the record column
					}
				}
					
				// if the expression was not a column name, evaluate it as a formula with the record as variable
				string PrimaryTable = fk.PrimaryKeyTableDefinition.TableCodeName;
				// The full display string, with its '=', is evaluated with rec registered under
				// the primary table's code name.
				return EvaluateFormula(display, rec, null, PrimaryTable);
			} else { 
				return null;
			}
		}

        /// <summary>
        /// Unlike the overload above, this one loads the primary record itself from keyValue before
        /// resolving the display expression.
        /// </summary>
        public static string GetDFKA(string keyValue, BaseColumn col, string formatPattern)
        {
            // keyValue = the value of the FK column for which you seek the DFKA
            // col = the FK column for which you seek the DFKA
            // formatPattern = always null; this parameter is not currently used and should be ignored

            if (keyValue == null)
                return null;

            //get only the external relation with only one key in the Primary table
            ForeignKey fk = CustomersTable.Instance.TableDefinition.GetExpandableNonCompositeForeignKey(col);
            if (fk == null)
                return null;

            // get the Display columns in the FK object
            string display = fk.PrimaryKeyDisplayColumns;
            if (display.Trim().StartsWith("="))
            {
                string tableName = fk.PrimaryKeyTableDefinition.TableCodeName;
                // The table is found by its code name. A missing table or a failed fetch leaves
                // rec null.
                PrimaryKeyTable table = (PrimaryKeyTable)DatabaseObjects.GetTableObject(tableName);
                BaseClasses.Data.BaseRecord rec = null;
                if (table != null)
                {
                    try
                    {
                        rec = table.GetRecordData(keyValue, false);
                    }
                    catch
                    {
                        rec = null;
                    }
                }
                // An unloadable record gives "" here, while a missing foreign key or a display
                // without "=" gives null.
                if (rec == null)
                    return "";

                string expression = display.Trim('=').Trim();

                //remove the table prefix if it exists
                if (expression.StartsWith(tableName + ".", StringComparison.InvariantCultureIgnoreCase))
                {
                    expression = expression.Substring(tableName.Length + 1);
                }

                foreach (BaseColumn column in fk.PrimaryKeyTableDefinition.Columns)
                {
                    if (expression.Equals(column.CodeName))
                    { // just one column as the result
                        return rec.Format(column); //get the formatted value of the record column
                    }
                }

                // if the expression was not a column name, try to evaluate as a formula with just the single row as context
                return EvaluateFormula(display, rec, null, tableName);
            }
            else
            {
                return null;
            }
        }
		/// <summary>
		/// A new evaluator is made on each call. The record is added as a variable named by name
		/// only when it is non-null, but DataSource is set either way. A null result becomes "", a
		/// non-empty format goes through BaseFormulaUtilsGEN.Format, and otherwise ToString is
		/// used.
		/// </summary>
		public static string EvaluateFormula(string formula, BaseClasses.Data.BaseRecord dataSourceForEvaluate, string format, string name)
		{
			RESTfulAPI.Data.BaseFormulaEvaluator evaluator = new RESTfulAPI.Data.BaseFormulaEvaluator();
			if (dataSourceForEvaluate != null) evaluator.Evaluator.Variables.Add(name, dataSourceForEvaluate);
			evaluator.DataSource = dataSourceForEvaluate;

			object value = evaluator.Evaluate(formula);
			if (value == null)
				return "";

			if (!string.IsNullOrEmpty(format))
				return RESTfulAPI.Data.BaseFormulaUtilsGEN.Format(value, format);
			return value.ToString();
		}
	    
		// -------------------------------------------------------------------------		
		public static string EvaluateFormula(string formula)
		{
			// Evaluates the formula with no record, no format and no variable name.
			return EvaluateFormula(formula, null, null, null);
		}


		
		
	}
	
}
