using System;
using System.Data;
using System.Data.OleDb;
using System.Data.Common;
using System.Data.SqlTypes;
using System.Collections;
using System.Reflection;

using BaseClasses;
using BaseClasses.Data;
using BaseClasses.Data.SqlProvider;
using BaseClasses.Error;
using BaseClasses.Utils;

using RESTfulAPI.Business;
using RESTfulAPI.Data;

namespace RESTfulAPI.Business
{
	#region "Order_DetailsTable Base Class"

	/// <summary>
	/// The generated base class BaseOrder_DetailsTable for table Order_Details.
	/// </summary>
	/// <remarks>
	/// <p>Do not modify this class, since it will be overwritten when the table
	/// changes. To customize the database table, modify the class Order_DetailsTable.</p>
	/// </remarks>
	/// <seealso cref="Order_DetailsTable"/>
	/// <seealso cref="Order_DetailsRecord"/>
	[System.Serializable()]
	public class BaseOrder_DetailsTable : PrimaryKeyTable
	{
		private readonly string TableDefinitionString = Order_DetailsDefinition.GetXMLString();

		#region "Constructor"
		/// <summary>
		/// Constructor for BaseOrder_DetailsTable.
		/// </summary>
		protected BaseOrder_DetailsTable()
		{
			Initialize();
		}

		/// <summary>
		/// Order matters: the XML definition must fill TableDefinition before the connection name
		/// is read from it, and the adapter must be created before its metadata is copied onto the
		/// definition.
		/// </summary>
		protected virtual void Initialize()
		{
			XmlTableDefinition tableDef = new XmlTableDefinition(TableDefinitionString);

			this.TableDefinition = new TableDefinition();
			// The table and record classes are named by assembly-qualified name so the framework
			// can create them by reflection.
			TableDefinition.TableClassName = Assembly.CreateQualifiedName("RESTfulAPI.Business","RESTfulAPI.Business.Order_DetailsTable");
			tableDef.InitializeTableDefinition(TableDefinition);
			this.ConnectionName = tableDef.GetConnectionName();
			this.RecordClassName = Assembly.CreateQualifiedName("RESTfulAPI.Business","RESTfulAPI.Business.Order_DetailsRecord");
			this.ApplicationName = "RESTfulAPI";
			this.DataAdapter = new Order_DetailsSqlTable();
			((Order_DetailsSqlTable)DataAdapter).ConnectionName = ConnectionName;
			TableDefinition.AdapterMetaData = DataAdapter.AdapterMetaData;
			// Code names must match the property names used in formulas and in GetDFKA's
			// column-name comparison.
			OrderIDColumn.CodeName="OrderID";
			ProductIDColumn.CodeName="ProductID";
			UnitPriceColumn.CodeName="UnitPrice";
			QuantityColumn.CodeName="Quantity";
			DiscountColumn.CodeName="Discount";
			AmountColumn.CodeName="Amount";
		}
		#endregion
	
		#region "Column List Accessor Methods"

		/// <summary>
		/// INTERNAL: Gets the OrderIDColumn which is the StaticColumnData object for the OrderID column.
		/// </summary>
		public NumberColumn OrderIDColumn { get { return (NumberColumn)TableDefinition.ColumnList[0]; } }

		// This static property provides convenient access to the values of the column within the context of the active record in the page.
		public static NumberColumn OrderID {
			// The static accessors go through the derived class's single instance, so they fail if
			// that instance is not yet available.
			get { return Order_DetailsTable.Instance.OrderIDColumn; }
		}

		/// <summary>
		/// INTERNAL: Gets the ProductIDColumn which is the StaticColumnData object for the ProductID column.
		/// </summary>
		public NumberColumn ProductIDColumn { get { return (NumberColumn)TableDefinition.ColumnList[1]; } }

		// This static property provides convenient access to the values of the column within the context of the active record in the page.
		public static NumberColumn ProductID {
			get { return Order_DetailsTable.Instance.ProductIDColumn; }
		}

		/// <summary>
		/// INTERNAL: Gets the UnitPriceColumn which is the StaticColumnData object for the UnitPrice column.
		/// </summary>
		public CurrencyColumn UnitPriceColumn { get { return (CurrencyColumn)TableDefinition.ColumnList[2]; } }

		// This static property provides convenient access to the values of the column within the context of the active record in the page.
		public static CurrencyColumn UnitPrice {
			get { return Order_DetailsTable.Instance.UnitPriceColumn; }
		}

		/// <summary>
		/// INTERNAL: Gets the QuantityColumn which is the StaticColumnData object for the Quantity column.
		/// </summary>
		public NumberColumn QuantityColumn { get { return (NumberColumn)TableDefinition.ColumnList[3]; } }

		// This static property provides convenient access to the values of the column within the context of the active record in the page.
		public static NumberColumn Quantity {
			get { return Order_DetailsTable.Instance.QuantityColumn; }
		}

		/// <summary>
		/// INTERNAL: Gets the DiscountColumn which is the StaticColumnData object for the Discount column.
		/// </summary>
		public NumberColumn DiscountColumn { get { return (NumberColumn)TableDefinition.ColumnList[4]; } }

		// This static property provides convenient access to the values of the column within the context of the active record in the page.
		public static NumberColumn Discount {
			get { return Order_DetailsTable.Instance.DiscountColumn; }
		}

		/// <summary>
		/// INTERNAL: Gets the AmountColumn which is the StaticColumnData object for the Amount column.
		/// </summary>
		public CurrencyColumn AmountColumn { get { return (CurrencyColumn)TableDefinition.ColumnList[5]; } }

		// This static property provides convenient access to the values of the column within the context of the active record in the page.
		public static CurrencyColumn Amount {
			get { return Order_DetailsTable.Instance.AmountColumn; }
		}

		#endregion


		#region Get Records Methods

		/// <summary>
		/// This method can be used to get records from the Order_Details table that meet specified criteria.
		/// All linked foreign display columns on a record will be populated.
		/// </summary>
		/// <param name="where">The filter to be appended to the querying SQL WHERE clause, filtering out unwanted rows.</param>
		/// <returns>An array of Order_DetailsRecord objects.</returns>
		public static Order_DetailsRecord[] GetRecords(string where)
		{
			// 1073741824 (2^30) serves as a page size large enough to return every matching row in
			// a single page starting at index 0.
			return GetRecords(where, null, 0, 1073741824);
		}
		/// <summary>
		/// This method can be used to get records from the Order_Details table that have matching records in the joined table.
		/// All linked foreign display columns on a record will be populated.
		/// You can specify filters, joins, and record window (pagination).
		/// Returned records will have all columns in the full table populated.
		/// </summary>
		/// <param name="join">A filter containing the joins to be added to the underlying query.</param>
		/// <param name="where">A filter to be appended to the querying SQL WHERE clause, filtering out unwanted rows.</param>
		/// <returns>An array of Order_DetailsRecord objects.</returns>
		public static Order_DetailsRecord[] GetRecords(BaseFilter join, string where)
		{
			return GetRecords(join, where, null, 0, 1073741824);
		}
		/// <summary>
		/// This method can be used to get records from the Order_Details table that meet specified criteria.
		/// All linked foreign display columns on a record will be populated.
		/// You can specify filters, sort order, and record window (pagination).
		/// </summary>
		/// <param name="where">A filter to be appended to the querying SQL WHERE clause, filtering out unwanted rows.</param>
		/// <param name="orderBy">An OrderBy object representing the query sort order.</param>
		/// <returns>An array of Order_DetailsRecord objects.</returns>
		public static Order_DetailsRecord[] GetRecords(string where, OrderBy orderBy)
		{
			return GetRecords(where, orderBy, 0, 1073741824);
		}
		/// <summary>
		/// This method can be used to get records from the Order_Details table that have matching records in the joined table.
		/// All linked foreign display columns on a record will be populated.
		/// You can specify filters, joins, sort order, and record window (pagination).
		/// Returned records will have all columns in the full table populated.
		/// </summary>
		/// <param name="join">A filter containing the joins to be added to the underlying query.</param>
		/// <param name="where">A filter to be appended to the querying SQL WHERE clause, filtering out unwanted rows.</param>
		/// <param name="orderBy">An OrderBy object representing the query sort order.</param>
		/// <returns>An array of Order_DetailsRecord objects.</returns>
		public static Order_DetailsRecord[] GetRecords(BaseFilter join, string where, OrderBy orderBy)
		{
			return GetRecords(join, where, orderBy, 0, 1073741824);
		}
		/// <summary>
		/// This method can be used to get records from the Order_Details table that meet specified criteria.
		/// All linked foreign display columns on a record will be populated.
		/// You can specify a filter, sort order, and record window (pagination).
		/// </summary>
		/// <param name="where">A filter to be appended to the querying SQL WHERE clause, filtering out unwanted rows.</param>
		/// <param name="orderBy">An OrderBy object representing the query sort order.</param>
		/// <param name="pageIndex">The page of records to return, dependent upon the pageSize. 0 = 1st page, 1 = 2nd page...</param>
		/// <param name="pageSize">The number of records to return.</param>
		/// <returns>An array of Order_DetailsRecord objects.</returns>
		public static Order_DetailsRecord[] GetRecords(string where, OrderBy orderBy, int pageIndex, int pageSize)
		{

			SqlFilter whereFilter = null;
			// A null, empty or whitespace-only filter becomes no filter at all, so every row is
			// returned rather than an empty WHERE clause being sent.
			if (where != null && where.Trim() != "") {
				whereFilter = new SqlFilter(where);
			}
			
			BaseClasses.Data.BaseFilter join = null;
			// The join is deliberately null in this overload, so only the WHERE filter limits the
			// rows.
			ArrayList recList = Order_DetailsTable.Instance.GetRecordList(join, whereFilter, null, orderBy, pageIndex, pageSize);
			// The ArrayList is converted to a typed array; every element must be an
			// Order_DetailsRecord or ToArray throws an invalid cast.
			return (Order_DetailsRecord[])recList.ToArray(Type.GetType("RESTfulAPI.Business.Order_DetailsRecord"));
		}
		/// <summary>
		/// This method can be used to get records from the Order_Details table that have matching records in the joined table.
		/// All linked foreign display columns on a record will be populated.
		/// You can specify filters, joins, sort order, and record window (pagination).
		/// Returned records will have all columns in the full table populated.
		/// </summary>
		/// <param name="join">A filter containing the joins to be added to the underlying query.</param>
		/// <param name="where">A filter to be appended to the querying SQL WHERE clause, filtering out unwanted rows.</param>
		/// <param name="orderBy">An OrderBy object representing the query sort order.</param>
		/// <param name="pageIndex">The page of records to return, dependent upon the pageSize. 0 = 1st page, 1 = 2nd page...</param>
		/// <param name="pageSize">The number of records to return.</param>
		/// <returns>An array of Order_DetailsRecord objects.</returns>
		public static Order_DetailsRecord[] GetRecords(BaseFilter join, string where, OrderBy orderBy, int pageIndex, int pageSize)
		{

			SqlFilter whereFilter = null;
			if (where != null && where.Trim() != "") {
				whereFilter = new SqlFilter(where);
			}
			
			ArrayList recList = Order_DetailsTable.Instance.GetRecordList(join, whereFilter, null, orderBy, pageIndex, pageSize);
			return (Order_DetailsRecord[])recList.ToArray(Type.GetType("RESTfulAPI.Business.Order_DetailsRecord"));
		}
		/// <summary>
		/// This method can be used to get records from the Order_Details table that meet specified criteria.
		/// All linked foreign display columns on a record will be populated.
		/// You can specify filters, sort order, and record window (pagination).
		/// </summary>
		/// <param name="where">A WhereClause object specifying the query filter.</param>
		/// <param name="orderBy">An OrderBy object representing the query sort order.</param>
		/// <param name="pageIndex">The page of records to return, dependent upon the pageSize. 0 = 1st page, 1 = 2nd page...</param>
		/// <param name="pageSize">The number of records to return.</param>
		/// <returns>An array of Order_DetailsRecord objects.</returns>
		public static Order_DetailsRecord[] GetRecords(WhereClause where, OrderBy orderBy, int pageIndex, int pageSize)
		{
						// The WhereClause overloads call GetFilter without a null check, so a null
						// WhereClause throws a NullReferenceException here.
						ArrayList recList = Order_DetailsTable.Instance.GetRecordList(null, where.GetFilter(), null, orderBy, pageIndex, pageSize);
			return (Order_DetailsRecord[])recList.ToArray(Type.GetType("RESTfulAPI.Business.Order_DetailsRecord"));
		}
		/// <summary>
		/// This method can be used to get records from the Order_Details table that have matching records in the joined table.
		/// All linked foreign display columns on a record will be populated.
		/// You can specify filters, joins, sort order, and record window (pagination).
		/// </summary>
		/// <param name="join">A filter containing the joins to be added to the underlying query.</param>
		/// <param name="where">A WhereClause object specifying the query filter.</param>
		/// <param name="orderBy">An OrderBy object representing the query sort order.</param>
		/// <param name="pageIndex">The page of records to return, dependent upon the pageSize. 0 = 1st page, 1 = 2nd page...</param>
		/// <param name="pageSize">The number of records to return.</param>
		/// <returns>An array of Order_DetailsRecord objects.</returns>
		public static Order_DetailsRecord[] GetRecords(BaseFilter join, WhereClause where, OrderBy orderBy, int pageIndex, int pageSize)
		{
						ArrayList recList = Order_DetailsTable.Instance.GetRecordList(join, where.GetFilter(), null, orderBy, pageIndex, pageSize);
			return (Order_DetailsRecord[])recList.ToArray(Type.GetType("RESTfulAPI.Business.Order_DetailsRecord"));
		}
		/// <summary>
		/// This method can be used to get records from the Order_Details table that meet specified criteria.
		/// All linked foreign display columns on a record will be populated.
		/// You can specify filters, sorting and record window (pagination).
		/// In addition, it populates the TotalReccords parameter with the total number or records in the dataset when
		/// the paging was not applied.
		/// </summary>
		/// <param name="where">A WhereClause object specifying the query filter.</param>
		/// <param name="orderBy">An OrderBy object representing the query sort order.</param>
		/// <param name="pageIndex">The page of records to return, dependent upon the pageSize. 0 = 1st page, 1 = 2nd page...</param>
		/// <param name="pageSize">The number of records to return.</param>
		/// <param name="totalRecords">An out parameter giving the number of records in the dataset..</param>
		/// <returns>An array of Order_DetailsRecord objects.</returns>
		public static Order_DetailsRecord[] GetRecords(WhereClause where, OrderBy orderBy, int pageIndex, int pageSize, ref int totalRecords)
		{
						// totalRecords is filled with the count before paging, so callers can
						// compute the number of pages; for 45 rows and a page size of 10 that is 5
						// pages.
						ArrayList recList = Order_DetailsTable.Instance.GetRecordList(null, where.GetFilter(), null, orderBy, pageIndex, pageSize, ref totalRecords);
			return (Order_DetailsRecord[])recList.ToArray(Type.GetType("RESTfulAPI.Business.Order_DetailsRecord"));
		}
		/// <summary>
		/// This method can be used to get records from the Order_Details table that have matching records in the joined table.
		/// All linked foreign display columns on a record will be populated.
		/// You can specify filters, joins, sort order, and record window (pagination).
		/// In addition, it populates the TotalReccords parameter with the total number or records in the dataset when
		/// the paging and joins were not applied.
		/// </summary>
		/// <param name="join">A filter containing the joins to be added to the underlying query.</param>
		/// <param name="where">A WhereClause object specifying the query filter.</param>
		/// <param name="orderBy">An OrderBy object representing the query sort order.</param>
		/// <param name="pageIndex">The page of records to return, dependent upon the pageSize. 0 = 1st page, 1 = 2nd page...</param>
		/// <param name="pageSize">The number of records to return.</param>
		/// <param name="totalRecords">An out parameter giving the number of records in the dataset.</param>
		/// <returns>An array of Order_DetailsRecord objects.</returns>
		public static Order_DetailsRecord[] GetRecords(BaseFilter join, WhereClause where, OrderBy orderBy, int pageIndex, int pageSize, ref int totalRecords)
		{
						ArrayList recList = Order_DetailsTable.Instance.GetRecordList(join, where.GetFilter(), null, orderBy, pageIndex, pageSize, ref totalRecords);
			return (Order_DetailsRecord[])recList.ToArray(Type.GetType("RESTfulAPI.Business.Order_DetailsRecord"));
		}

		/// <summary>
		/// This method can be used to get the total record count for records from the Order_Details table that meet specified criteria.
		/// You can specify a filter after the Post Methods were called.
		/// </summary>
		/// <param name="selectCols">A list of columns that are added to the final SQL selection.</param>
		/// <param name="join">A filter containing the joins to be added to the underlying query.</param>
		/// <param name="finalFilter">A filter to be appended to the querying SQL WHERE clause, filtering out unwanted rows.</param>
		/// <returns>An int representing the total record count.</returns>
		public static int PostGetRecordCount(SqlBuilderColumnSelection selectCols, BaseFilter join, BaseFilter finalFilter)
		{
						return (int)Order_DetailsTable.Instance.GetCountResponseForPost(Order_DetailsTable.Instance.TableDefinition, selectCols, join, finalFilter);
		}

		/// <summary>
		/// This method can be used to get records from the Order_Details table that meet specified criteria.
		/// You can specify filters, sorting and record window (pagination) after the Post Methods were called.
		/// </summary>
		/// <param name="requestedSelection">List of columns that for whom the set of records is requested.</param>
		/// <param name="workingSelection">List of working columns that are needed to maintain the relationships between requested columns.</param>
		/// <param name="distinctSelection">List of columns that needed to be distinct along with the specified in the request.</param>
		/// <param name="join">A filter containing the joins to be added to the underlying query.</param>
		/// <param name="filter">A filter to be appended to the querying SQL WHERE clause, filtering out unwanted rows.</param>
		/// <param name="groupBy">A GroupBy object representing the query group by.</param>
		/// <param name="sortOrder">An OrderBy object representing the query sort order.</param>
		/// <param name="startIndex">The start index</param>
		/// <param name="count">The page of records to return, dependent upon the pageSize. 0 = 1st page, 1 = 2nd page...</param>
		/// <param name="totalCount">An out param, giving the total number of records.</param>
		/// <param name="fromDataSource">A flag stating if the query was made to a data source or not.</param>
		/// <param name="table">A KeylessVirtualTable object representing the datasource object.</param>
		/// <param name="isGetColumnValues">A flag stating if the query was made for GetColumnValues or not.</param>
		/// <returns>ArrayList of all record in the list.</returns>
		public static ArrayList PostGetRecordList(SqlBuilderColumnSelection requestedSelection, SqlBuilderColumnSelection workingSelection, SqlBuilderColumnSelection distinctSelection, BaseFilter join, BaseFilter filter, GroupBy groupBy, OrderBy sortOrder, int startIndex, int count, ref int totalCount, bool fromDataSource, KeylessVirtualTable table = null, bool isGetColumnValues = false)
		{
			ArrayList response = null;

			// With no virtual table the query runs against this table's definition; otherwise the
			// keyless virtual table answers the request and the fromDataSource flag is not passed
			// on.
			if (table == null)
				response = Order_DetailsTable.Instance.GetRecordListResponseForPost(Order_DetailsTable.Instance.TableDefinition, requestedSelection, workingSelection, distinctSelection, join, filter, groupBy, sortOrder, startIndex, count, ref totalCount, fromDataSource, isGetColumnValues);
			else if (table != null)
				response = table.GetDataSourceResponseForPost(requestedSelection, workingSelection, distinctSelection, join, filter, groupBy, sortOrder, startIndex, count, ref totalCount, true);

			return response;
		}
		#endregion


		#region Get Record Count Methods

		/// <summary>
		/// This method can be used to get the total number of records from the Order_Details table that meet specified criteria.
		/// </summary>
		/// <param name="where">A filter to be appended to the querying SQL WHERE clause, filtering out unwanted rows.</param>
		/// <returns>An int representing the total number of records.</returns>
		public static int GetRecordCount(string where)
		{

			SqlFilter whereFilter = null;
			if (where != null && where.Trim() != "") {
				whereFilter = new SqlFilter(where);
			}
			
			return (int)Order_DetailsTable.Instance.GetRecordListCount(null, whereFilter, null, null);
		}
		/// <summary>
		/// This method can be used to get the total number of records from the Order_Details table
		/// that have matching records in the joined table.
		/// </summary>
		/// <param name="join">A filter containing the joins to be added to the underlying query.</param>
		/// <param name="where">A filter to be appended to the querying SQL WHERE clause, filtering out unwanted rows.</param>
		/// <returns>An int representing the total number of records.</returns>
		public static int GetRecordCount(BaseFilter join, string where)
		{

			SqlFilter whereFilter = null;
			if (where != null && where.Trim() != "") {
				whereFilter = new SqlFilter(where);
			}
			
			return (int)Order_DetailsTable.Instance.GetRecordListCount(join, whereFilter, null, null);
		}
		/// <summary>
		/// This method can be used to get the total number of records from the Order_Details table that meet specified criteria.
		/// </summary>
		/// <param name="where">A WhereClause object specifying the query filter.</param>
		/// <returns>An int representing the total number of records.</returns>
		public static int GetRecordCount(WhereClause where)
		{
						return (int)Order_DetailsTable.Instance.GetRecordListCount(null, where.GetFilter(), null, null);
		}
		/// <summary>
		/// This method can be used to get the total number of records from the Order_Details table
		/// that have matching records in the joined table.
		/// </summary>
		/// <param name="join">A filter containing the joins to be added to the underlying query.</param>
		/// <param name="where">A WhereClause object specifying the query filter.</param>
		/// <returns>An int representing the total number of records.</returns>
		public static int GetRecordCount(BaseFilter join, WhereClause where)
		{
						return (int)Order_DetailsTable.Instance.GetRecordListCount(join, where.GetFilter(), null, null);
		}
		#endregion


		#region Get Record Methods

		/// <summary>
		/// This method can be used to get a record from the Order_Details table that meets specified criteria.
		/// The first match is returned if more than one record matches the filter.
		/// All linked foreign display columns on a record will be populated.
		/// You can specify either a WhereClause or a filter.
		/// Always use the GetRecord that returns an array of records when using a filter that meets a high number of records..
		/// </summary>  
		/// <param name="where">A filter to be appended to the querying SQL WHERE clause, filtering out unwanted rows.</param>
		/// <returns>An Order_DetailsRecord object.</returns>
		public static Order_DetailsRecord GetRecord(string where)
		{
			OrderBy orderBy = null;
			return GetRecord(where, orderBy);
		}
		/// <summary>
		/// This method can be used to get a record from the Order_Details table that has matching records in the joined table.
		/// The first match is returned if more than one record matches the filter.
		/// All linked foreign display columns on a record will be populated. You can specify either a WhereClause or a filter.
		/// Returned records will have all columns in the full table populated.
		/// Always use the GetRecord that returns an array of records when using a filter that meets a high number of records..
		/// </summary>  
		/// <param name="join">A filter containing the joins to be added to the underlying query.</param>
		/// <param name="where">A filter to be appended to the querying SQL WHERE clause, filtering out unwanted rows.</param>
		/// <returns>An Order_DetailsRecord object.</returns>
		public static Order_DetailsRecord GetRecord(BaseFilter join, string where)
		{
			OrderBy orderBy = null;
			return GetRecord(join, where, orderBy);
		}
		/// <summary>
		/// This method can be used to get a record from the Order_Details table that meets specified criteria.
		/// The first match is returned if more than one record matches the filter.
		/// All linked foreign display columns on a record will be populated. You can specify either a WhereClause or a filter.
		/// Always use the GetRecord that returns an array of records when using a filter that meets a high number of records..
		/// </summary>  
		/// <param name="where">A filter to be appended to the querying SQL WHERE clause, filtering out unwanted rows.</param>
		/// <param name="orderBy">An OrderBy object representing the query sort order.</param>
		/// <returns>An Order_DetailsRecord object.</returns>
		public static Order_DetailsRecord GetRecord(string where, OrderBy orderBy)
		{
			SqlFilter whereFilter = null;
			if (where != null && where.Trim() != "")
			{
				whereFilter = new SqlFilter(where);
			}

			BaseClasses.Data.BaseFilter join = null;
			// Only one row is requested (page 0, size 1), so with several matches the result
			// depends on the sort order, and with none the method returns null.
			ArrayList recList = Order_DetailsTable.Instance.GetRecordList(join, whereFilter, null, orderBy, 0, 1);
			Order_DetailsRecord rec = null;
			if (recList.Count > 0)
			{
				rec = (Order_DetailsRecord)recList[0];
			}

			return rec;
		}
		/// <summary>
		/// This method can be used to get a record from the Order_Details table that has matching records in the joined table.
		/// The first match is returned if more than one record matches the filter.
		/// All linked foreign display columns on a record will be populated. You can specify either a WhereClause or a filter.
		/// Returned records will have all columns in the full table populated.
		/// Always use the GetRecord that returns an array of records when using a filter that meets a high number of records..
		/// </summary>  
		/// <param name="join">A filter containing the joins to be added to the underlying query.</param>
		/// <param name="where">A filter to be appended to the querying SQL WHERE clause, filtering out unwanted rows.</param>
		/// <param name="orderBy">An OrderBy object representing the query sort order.</param>
		/// <returns>An Order_DetailsRecord object.</returns>
		public static Order_DetailsRecord GetRecord(BaseFilter join, string where, OrderBy orderBy)
		{
			SqlFilter whereFilter = null;
			if (where != null && where.Trim() != "")
			{
				whereFilter = new SqlFilter(where);
			}

			ArrayList recList = Order_DetailsTable.Instance.GetRecordList(join, whereFilter, null, orderBy, 0, 1);
			Order_DetailsRecord rec = null;
			if (recList.Count > 0)
			{
				rec = (Order_DetailsRecord)recList[0];
			}

			return rec;
		}
		#endregion


		#region Get Column Values Methods
		/// <summary>
		/// This method can be used to get values from the Order_Details table that meet specified criteria.
		/// Example:
		///		string[] values = MyTable.GetValues(MyTable.LAST_NAME);
		/// </summary>
		/// <param name="col">The column to return values from.</param>
		/// <param name="where">A WhereClause specifying the query filter.</param>
		/// <param name="orderBy">An OrderBy object representing the query sort order.</param>
		/// <param name="maxItems">The number of values to return.</param>
		/// <returns>An array of string values.</returns>
		public static string[] GetValues(BaseColumn col, WhereClause where, OrderBy orderBy, int maxItems)
		{
			// The selection is built with flags false and true; these are left as given and decide
			// how the column values are selected.
			SqlBuilderColumnSelection columns = new SqlBuilderColumnSelection(false, true);			columns.AddColumn(col);
			// maxItems is passed as the page size of page 0, so at most that many values are
			// returned.
			return Order_DetailsTable.Instance.GetColumnValues(columns, null, where.GetFilter(), null, orderBy, 0, maxItems);
		}
		/// <summary>
		/// This method can be used to get values from the Order_Details table that meet specified criteria.
		/// Example:
		///		string[] values = MyTable.GetValues(MyTable.LAST_NAME);
		/// </summary>
		/// <param name="col">The column to return values from.</param>
		/// <param name="join">A filter containing the joins to be added to the underlying query.</param>
		/// <param name="where">A WhereClause specifying the query filter.</param>
		/// <param name="orderBy">An OrderBy object representing the query sort order.</param>
		/// <param name="maxItems">The number of values to return.</param>
		/// <returns>An array of string values.</returns>
		public static string[] GetValues(BaseColumn col, BaseFilter join, WhereClause where, OrderBy orderBy, int maxItems)
		{
			SqlBuilderColumnSelection columns = new SqlBuilderColumnSelection(false, true);			columns.AddColumn(col);
			return Order_DetailsTable.Instance.GetColumnValues(columns, join, where.GetFilter(), null, orderBy, 0, maxItems);
		}
		#endregion
	
		#region Get DataTable Methods

		/// <summary>
		/// This method can be used to get a System.Data.DataTable of records from the Order_Details table
		/// based on the specified filter.
		/// </summary>  
		/// <param name="where">A filter to be appended to the querying SQL WHERE clause, filtering out unwanted rows.</param>
		/// <returns>A System.Data.DataTable object.</returns>
		public static DataTable GetDataTable(string where)
		{
			Order_DetailsRecord[] recs = GetRecords(where);
			return Order_DetailsTable.Instance.CreateDataTable(recs, null);
		}
		/// <summary>
		/// This method can be used to get a System.Data.DataTable of records from the Order_Details table
		/// that have matching entries in a joined table. The returned DataTable is
		/// based on the specified filter.
		/// </summary>  
		/// <param name="join">A filter containing the joins to be added to the underlying query.</param>
		/// <param name="where">A filter to be appended to the querying SQL WHERE clause, filtering out unwanted rows.</param>
		/// <returns>A System.Data.DataTable object.</returns>
		public static DataTable GetDataTable(BaseFilter join, string where)
		{
			Order_DetailsRecord[] recs = GetRecords(join, where);
			return Order_DetailsTable.Instance.CreateDataTable(recs, null);
		}
		/// <summary>
		/// This method can be used to get a System.Data.DataTable of records from the Order_Details table.
		/// based on the specified filter and sorted based on the specified OrderBy.
		/// </summary>  
		/// <param name="where">A filter to be appended to the querying SQL WHERE clause, filtering out unwanted rows.</param>
		/// <param name="orderBy">An OrderBy object representing the query sort order.</param>
		/// <returns>A System.Data.DataTable object.</returns>
		public static DataTable GetDataTable(string where, OrderBy orderBy)
		{
			Order_DetailsRecord[] recs = GetRecords(where, orderBy);
			return Order_DetailsTable.Instance.CreateDataTable(recs, null);
		}
		/// <summary>
		/// This method can be used to get a System.Data.DataTable of records from the Order_Details table
		/// that have matching entries in a joined table. The returned DataTable is
		/// based on the specified filter and sorted based on the specified OrderBy.
		/// </summary>  
		/// <param name="join">A filter containing the joins to be added to the underlying query.</param>
		/// <param name="where">A filter to be appended to the querying SQL WHERE clause, filtering out unwanted rows.</param>
		/// <param name="orderBy">An OrderBy object representing the query sort order.</param>
		/// <returns>A System.Data.DataTable object.</returns>
		public static DataTable GetDataTable(BaseFilter join, string where, OrderBy orderBy)
		{
			Order_DetailsRecord[] recs = GetRecords(join, where, orderBy);
			return Order_DetailsTable.Instance.CreateDataTable(recs, null);
		}
		/// <summary>
		/// This method can be used to get a System.Data.DataTable of records from the Order_Details table
		/// based on the specified filter and sorted based on the specified OrderBy.
		/// The records can be further limited to adhere to the paging values.
		/// </summary>  
		/// <param name="where">A filter to be appended to the querying SQL WHERE clause, filtering out unwanted rows.</param>
		/// <param name="orderBy">An OrderBy object representing the query sort order.</param>
		/// <param name="pageIndex">The page of records to return, dependent upon the pageSize. 0 = 1st page, 1 = 2nd page...</param>
		/// <param name="pageSize">The number of records to return.</param>
		/// <returns>A System.Data.DataTable object.</returns>
		public static DataTable GetDataTable(string where, OrderBy orderBy, int pageIndex, int pageSize)
		{
			Order_DetailsRecord[] recs = GetRecords(where, orderBy, pageIndex, pageSize);
			return Order_DetailsTable.Instance.CreateDataTable(recs, null);
		}
		/// <summary>
		/// This method can be used to get a System.Data.DataTable of records from the Order_Details table
		/// that have matching entries in a joined table. The returned DataTable is
		/// based on the specified filter and sorted based on the specified OrderBy.
		/// The records can be further limited to adhere to the paging values.
		/// </summary>  
		/// <param name="join">A filter containing the joins to be added to the underlying query.</param>
		/// <param name="where">A filter to be appended to the querying SQL WHERE clause, filtering out unwanted rows.</param>
		/// <param name="orderBy">An OrderBy object representing the query sort order.</param>
		/// <param name="pageIndex">The page of records to return, dependent upon the pageSize. 0 = 1st page, 1 = 2nd page...</param>
		/// <param name="pageSize">The number of records to return.</param>
		/// <returns>A System.Data.DataTable object.</returns>
		public static DataTable GetDataTable(BaseFilter join, string where, OrderBy orderBy, int pageIndex, int pageSize)
		{
			Order_DetailsRecord[] recs = GetRecords(join, where, orderBy, pageIndex, pageSize);
			return Order_DetailsTable.Instance.CreateDataTable(recs, null);
		}
		#endregion



		#region Delete Methods

		/// <summary>
		/// This method deletes records from the Order_Details table that meet specified criteria.
		/// If no filter is provided no records are deleted.
		/// </summary>
		/// <param name="where">A filter to be appended to the querying SQL WHERE clause, filtering out unwanted rows.</param>
		public static void DeleteRecords(string where)
		{
			// A missing or blank filter deletes nothing; this guards against removing every row of
			// the table by accident.
			if (where == null || where.Trim() == "") {
				return; // we won't delete all the records
			}

			SqlFilter whereFilter = new SqlFilter(where);
			Order_DetailsTable.Instance.DeleteRecordList(whereFilter);
		}
		#endregion


		#region Export Methods
		/// <summary>
		/// This method can be used to get a string containing XML based on query results from the Order_Details table
		/// based on the specified filter.
		/// If no filter is provided all records are returned.
		/// </summary>
		/// <param name="where">A filter to be appended to the querying SQL WHERE clause, filtering out unwanted rows.</param>
		/// <returns>A string object.</returns>
		public static string Export(string where)
		{
			SqlFilter whereFilter = null;
			if (where != null && where.Trim() != "")
			{
				whereFilter = new SqlFilter(where);
			}

			// Unlike DeleteRecords, a missing filter here exports every record.
			return Order_DetailsTable.Instance.ExportRecordData(whereFilter);
		}
		
		/// <summary>
		/// This method can be used to get a string containing XML based on query results from the Order_Details table
		/// based on the specified filter.
		/// If no filter is provided all records are returned.
		/// </summary>
		/// <param name="where">A WhereClause specifying the query filter.</param>
		/// <returns>A string object.</returns>
		public static string Export(WhereClause where)
		{
			BaseFilter whereFilter = null;
			// A null WhereClause is allowed here and means export all records, unlike the other
			// WhereClause overloads.
			if (where != null)
			{
				whereFilter = where.GetFilter();
			}
			return Order_DetailsTable.Instance.ExportRecordData(whereFilter);
		}
		#endregion

		#region GetSum Methods
		/// <summary>
		///   This method can be used to get the sum of the values from the specified column in the DataSource that respect the filter
		/// </summary>  
		/// <param name="col">The column that's sum will be retrieved.</param>
		/// <param name="where">A WhereClause specifying the query filter.</param>
		/// <param name="orderBy">An OrderBy object representing the query sort order.</param>
		/// <param name="pageIndex">The page of records to return, dependent upon the pageSize. 0 = 1st page, 1 = 2nd page...</param>
		/// <param name="pageSize">The number of records to return.</param>
		/// <returns>The sum of the values returned</returns>
		public static string GetSum(BaseColumn col, WhereClause where, OrderBy orderBy, int pageIndex, int pageSize)
		{
			SqlBuilderColumnSelection selectedColumns = new SqlBuilderColumnSelection(false, false);
			// The sum is computed by the database over the filtered rows within the given page
			// window, and is returned as a string.
			selectedColumns.AddColumn(col, SqlBuilderColumnOperation.OperationType.Sum);

			return Order_DetailsTable.Instance.GetColumnStatistics(selectedColumns, null, where.GetFilter(), null, orderBy, pageIndex, pageSize);
		}

		/// <summary>
		///   This method can be used to get the sum of the values from the specified column in the DataSource that respect the filter
		/// </summary>  
		/// <param name="col">The column that's sum will be retrieved.</param>
		/// <param name="join">A filter containing the joins to be added to the underlying query.</param>
		/// <param name="where">A WhereClause specifying the query filter.</param>
		/// <param name="orderBy">An OrderBy object representing the query sort order.</param>
		/// <param name="pageIndex">The page of records to return, dependent upon the pageSize. 0 = 1st page, 1 = 2nd page...</param>
		/// <param name="pageSize">The number of records to return.</param>
		/// <returns>The sum of the values returned</returns>
		public static string GetSum(BaseColumn col, BaseFilter join, WhereClause where, OrderBy orderBy, int pageIndex, int pageSize)
		{
			SqlBuilderColumnSelection selectedColumns = new SqlBuilderColumnSelection(false, false);
			selectedColumns.AddColumn(col, SqlBuilderColumnOperation.OperationType.Sum);			

			return Order_DetailsTable.Instance.GetColumnStatistics(selectedColumns, join, where.GetFilter(), null, orderBy, pageIndex, pageSize);
		}

		/// <summary>
		///   This method can be used to get the count of the values from the specified column in the DataSource that respect the filter
		/// </summary>  
		/// <param name="col">The column that's count will be retrieved.</param>
		/// <param name="where">A WhereClause specifying the query filter.</param>
		/// <param name="orderBy">An OrderBy object representing the query sort order.</param>
		/// <param name="pageIndex">The page of records to return, dependent upon the pageSize. 0 = 1st page, 1 = 2nd page...</param>
		/// <param name="pageSize">The number of records to return.</param>
		/// <returns>The count of the values returned</returns>
		public static string GetCount(BaseColumn col, WhereClause where, OrderBy orderBy, int pageIndex, int pageSize)
		{
			SqlBuilderColumnSelection selectedColumns = new SqlBuilderColumnSelection(false, false);
			selectedColumns.AddColumn(col, SqlBuilderColumnOperation.OperationType.Count);

			return Order_DetailsTable.Instance.GetColumnStatistics(selectedColumns, null, where.GetFilter(), null, orderBy, pageIndex, pageSize);
		}

		/// <summary>
		///   This method can be used to get the count of the values from the specified column in the DataSource that respect the filter
		/// </summary>  
		/// <param name="col">The column that's count will be retrieved.</param>
		/// <param name="join">A filter containing the joins to be added to the underlying query.</param>
		/// <param name="where">A WhereClause specifying the query filter.</param>
		/// <param name="orderBy">An OrderBy object representing the query sort order.</param>
		/// <param name="pageIndex">The page of records to return, dependent upon the pageSize. 0 = 1st page, 1 = 2nd page...</param>
		/// <param name="pageSize">The number of records to return.</param>
		/// <returns>The count of the values returned</returns>
		public static string GetCount(BaseColumn col, BaseFilter join, WhereClause where, OrderBy orderBy, int pageIndex, int pageSize)
		{
			SqlBuilderColumnSelection selectedColumns = new SqlBuilderColumnSelection(false, false);
			selectedColumns.AddColumn(col, SqlBuilderColumnOperation.OperationType.Count);			

			return Order_DetailsTable.Instance.GetColumnStatistics(selectedColumns, join, where.GetFilter(), null, orderBy, pageIndex, pageSize);
		}
		#endregion

		#region Get Meta Info Methods

		/// <summary>
		/// This method returns the list of columns in this table. 
		/// </summary>
		/// <returns>A BaseColumn array representing all of the columns in the table</returns>
		public static BaseColumn[] GetColumns()
		{
			return Order_DetailsTable.Instance.TableDefinition.Columns;
		}

		/// <summary>
		/// This method returns the list of columns in this table. 
		/// </summary>
		/// <returns>A ColumnList representing all of the columns in the table.</returns>
		public static ColumnList GetColumnList()
		{
			return Order_DetailsTable.Instance.TableDefinition.ColumnList;
		}

		#endregion

		#region New Record Methods

		/// <summary>
		/// This method is used to get a new record which will automatically have a new primary key.
		/// This method does not create a record in the database, only the object. To create a record, call
		/// the Create() method on the record object.
		/// </summary>
		/// <returns>An IRecord object.</returns>
		public static IRecord CreateNewRecord()
		{
			return Order_DetailsTable.Instance.CreateRecord();
		}

		/// <summary>
		/// This method is used to get a new record. The value specified will be the text the user
		/// will see when the record is displayed in a drop down or lookup control. The primary key will be automatically
		/// generated.
		/// This method does not create a record in the database, only the object. To create a record, call
		/// the Create() method on the record object.
		/// </summary>
		/// <param name="tempId">The default value, which is the text a user will see in a drop down or lookup list.</param>
		/// <returns>An IRecord object.</returns>
		public static IRecord CreateNewRecord(string tempId)
		{
			return Order_DetailsTable.Instance.CreateRecord(tempId);
		}
		#endregion

		#region Column Utility Methods
		/// <summary>
		/// Determines if the column's value's can be changed by the user or if they are read only.
		/// </summary>
		/// <param name="columnName">A string representing the unique name of the column</param>	
		/// <returns>True if the column values are read only, false if they are not</returns>
		public static bool isReadOnlyColumn(string columnName)
		{
			BaseColumn column = GetColumn(columnName);
			if (column != null)
				return column.IsValuesReadOnly;
			// An unknown column name is treated as read-only so it can never be written through
			// this check.
			return true; // if we can't find a column, we don't want it to be updateable
		}

		/// <summary>
		/// Retrieves a BaseColumn object for the specified column name.
		/// The method uses the unique name, which is based on the internal
		/// name of the column in the database and the namespace.
		/// </summary>
		/// <param name="uniqueColumnName">A string representing the unique name of the column</param>	
		/// <returns>A BaseColumn object.</returns>
		public static BaseColumn GetColumn(string uniqueColumnName)
		{
			BaseColumn result = Order_DetailsTable.Instance.TableDefinition.ColumnList.GetByUniqueName(uniqueColumnName);
			return result;
		}

		/// <summary>
		/// Retrieves a BaseColumn object for the specified column name.
		/// The method uses the internal name of the column in the database which
		/// may be different from the name assigned as the code name.
		/// </summary>
		/// <param name="name">A string representing the name of the column</param>	
		/// <returns>A BaseColumn object.</returns>
		public static BaseColumn GetColumnByName(string name)
		{
			BaseColumn result = Order_DetailsTable.Instance.TableDefinition.ColumnList.GetByInternalName(name);
			return result;
		}
		#endregion
	
		#region GetRecord methods

		/// <summary>
		/// This method returns a single record based on the primary key passed in as a string.
		/// If the record doesn't exist an exception is thrown.
		/// </summary>
		/// <param name="id">A string representation of a key for a single record.</param>
		/// <param name="bMutable">Indictes if the record will be updateable in the code, should not be used anymore.</param>
		/// <returns>An Order_DetailsRecord object.</returns>
		public static Order_DetailsRecord GetRecord(string id, bool bMutable)
		{
			return (Order_DetailsRecord)Order_DetailsTable.Instance.GetRecordData(id, bMutable);
		}

		/// <summary>
		/// This method returns a single record based on the primary key passed in as a ColumnValue object.
		/// If the record doesn't exist an exception is thrown.
		/// </summary>
		/// <param name="id">A KeyValue object representing the primary key for the record.</param>
		/// <param name="bMutable">Indictes if the record will be updateable in the code, should not be used anymore.</param>
		/// <returns>An Order_DetailsRecord object.</returns>
		public static Order_DetailsRecord GetRecord(KeyValue id, bool bMutable)
		{
			return (Order_DetailsRecord)Order_DetailsTable.Instance.GetRecordData(id, bMutable);
		}
		#endregion
	
		#region New Record Methods

		/// <summary>
		/// Creates a new record on the Order_Details table, initializing it
		/// with the parameter values. Those parameter values should be "safe"
		/// i.e. pass the value through the appropriate Parse method to
		/// ensure that they will be appropriately formatted for the database.
		/// </summary>
		/// <param name="OrderIDValue">A string representing a default value for column OrderID.</param>
		/// <param name="ProductIDValue">A string representing a default value for column ProductID.</param>
		/// <param name="UnitPriceValue">A string representing a default value for column UnitPrice.</param>
		/// <param name="QuantityValue">A string representing a default value for column Quantity.</param>
		/// <param name="DiscountValue">A string representing a default value for column Discount.</param>
		/// <param name="AmountValue">A string representing a default value for column Amount.</param>
		/// <returns>The primary key of the new record as a KeyValue object.</returns>
		public KeyValue NewRecord(string OrderIDValue, string ProductIDValue, string UnitPriceValue, string QuantityValue, string DiscountValue, string AmountValue)
		{
			IPrimaryKeyRecord rec = (IPrimaryKeyRecord)this.CreateRecord();

			// Values are set as strings and must already be in a form the column can parse, as the
			// summary above notes; Create then inserts the row and GetID returns its new key.
			rec.SetString(OrderIDValue, OrderIDColumn);
			rec.SetString(ProductIDValue, ProductIDColumn);
			rec.SetString(UnitPriceValue, UnitPriceColumn);
			rec.SetString(QuantityValue, QuantityColumn);
			rec.SetString(DiscountValue, DiscountColumn);
			rec.SetString(AmountValue, AmountColumn);
			rec.Create();
			return rec.GetID();
		}
		#endregion
		#region Shortcut Methods

		/// <summary>
		/// This method deletes a record from the Order_Details table.
		/// </summary>
		/// <param name="kv">A KeyValue object representing the primary key for the record.</param>
		public static void DeleteRecord(KeyValue kv)
		{
			Order_DetailsTable.Instance.DeleteOneRecord(kv);
		}

		/// <summary>
		/// This method checks to see if a record exists.
		/// </summary>
		/// <param name="kv">A KeyValue object representing the primary key for the record.</param>
		/// <returns>A boolean indicating if the record exists. True if it does and it not, false.</returns>
		public static bool DoesRecordExist(KeyValue kv)
		{
			// Existence is inferred from whether GetRecord throws; any exception, including a
			// connection failure, is reported as the record not existing.
			bool exists = true;
			try
			{
				GetRecord(kv, false);
			}
			catch (System.Exception)
			{
				exists = false;
			}
			return exists;
		}
		#endregion

		#region Primary Key Accessors

		/// <summary>
		/// Returns the list of primary key columns.
		/// </summary>
		/// <returns>A ColumnList representing the primary key columns.</returns>
		public static ColumnList GetPrimaryKeyColumns()
		{
			if (Order_DetailsTable.Instance.TableDefinition.PrimaryKey != null)
			{
				return Order_DetailsTable.Instance.TableDefinition.PrimaryKey.Columns;
			}
			return null;
		}

		/// <summary>
		/// Returns a KeyValue based on the key passed in.
		/// The key object can either be a simple type such as a string or integer
		/// or an array representing the values of a composite key.
		/// </summary>
		/// <param name="key"></param>
		/// <returns></returns>
		public static KeyValue GetKeyValue(object key)
		{
			KeyValue kv = null;
			if (Order_DetailsTable.Instance.TableDefinition.PrimaryKey != null)
			{
				// test for a compound key
				bool isCompoundKey = false;
				isCompoundKey = Order_DetailsTable.Instance.TableDefinition.PrimaryKey.IsCompositeKey;
				// An array is split into key parts only for a composite key; for a single-column
				// key an array would go through ToString and not its elements.
				if ((isCompoundKey) && (key.GetType().IsArray))
				{
					kv = new KeyValue();
					System.Array ar = (System.Array)key;
					if (ar != null)
					{
						int len = ar.Length;
						ColumnList cols = Order_DetailsTable.Instance.TableDefinition.PrimaryKey.Columns;
						int i = 0;
						foreach (BaseColumn col in cols)
						{
							// Elements are matched to key columns by position, so the array must
							// list the values in key column order and have at least as many
							// elements as there are key columns, or GetValue throws.
							string val = ar.GetValue(i).ToString();
							// Updatable views key their values by unique name, tables by the
							// internal database name; using the wrong one leaves the key
							// unmatched.
							if (Order_DetailsTable.Instance.TableDefinition.TableType == TableDefinition.TableTypes.UpdatableView) {
								kv.AddElement(col.UniqueName, val); // use unique name for updatable view table's primary key values
							} else {
								kv.AddElement(col.InternalName, val); // use internal name to get the key values
							}
							i = i + 1;
						}
					}
				}
				else
				{
					// A simple key is parsed from its string form by the primary key definition.
					kv = Order_DetailsTable.Instance.TableDefinition.PrimaryKey.ParseValue(key.ToString());
				}
			}
			// Null when the table has no primary key defined.
			return kv;
		}
		#endregion

		#region Foreign Key Accessors

		/// <summary>
		/// Method to get the value of a foreign key for a given record.
		/// Uses the format supplied by the foreign key definition.
		/// </summary>
		/// <param name="rec">The given Order_DetailsRecord (dataset record).</param>
		/// <param name="col">The given Order_DetailsColumn (dataset column).</param>
		/// <returns>The foreign key value based on the format supplied.</returns>
		public static string GetDFKA(BaseRecord rec, BaseColumn col)
		{
			// Null when the column is not part of a single-column foreign key that can be
			// expanded, in which case there is no linked display value.
			ForeignKey fKey = Order_DetailsTable.Instance.TableDefinition.GetExpandableNonCompositeForeignKey(col);
			if (fKey == null)
				return null;

			string fkFormula = fKey.PrimaryKeyDisplayColumns;

			// Only display definitions written as a formula starting with "=" are handled; any
			// other display definition returns null so the caller falls back to its own
			// formatting.
			if (fkFormula.Trim().StartsWith("="))
			{
				string name = fKey.PrimaryKeyTableDefinition.TableCodeName;
				// The formula is reduced to a bare column name: the leading and trailing "=" and
				// surrounding spaces are trimmed, so "= Products.ProductName" becomes
				// "Products.ProductName", and the table prefix is then stripped if it matches the
				// table code name in any case.
				string colName = fkFormula.Trim('=').Trim();
				if (colName.StartsWith(name + ".", StringComparison.InvariantCultureIgnoreCase))
				{
					// Skips the table name plus the dot; for a table code name "Products" (8
					// characters) the substring starts at index 9.
					colName = colName.Substring(name.Length + 1);
				}

				BaseColumn[] cols = fKey.PrimaryKeyTableDefinition.Columns;
				foreach (BaseColumn fkCol in cols)
				{
					// The comparison with the code name is ordinal and case-sensitive, unlike the
					// prefix test above, so a column reference that differs only in case falls
					// through to formula evaluation.
					if (colName == fkCol.CodeName)
					{
						// A formula that names a single column is formatted directly from the
						// record, without running the evaluator.
						return rec.Format(fkCol);
					}
				}

				// Anything that is not a plain column name of the referenced table is evaluated as
				// a full formula, with the record registered under the referenced table's code
				// name so "Table.Column" references resolve.
				string dfka_formula_name = fKey.PrimaryKeyTableDefinition.TableCodeName;
				return EvaluateFormula(fkFormula, rec, null, dfka_formula_name);
			}
			else
			{
				return null;
			}
		}

		/// <summary>
		/// Method to get the value of a foreign key for a given primary key.
		/// Uses the format supplied by the foreign key definition.
		/// </summary>
		/// <param name="keyValue">The given key (primary key).</param>
		/// <param name="col">The given Order_DetailsColumn (dataset column).</param>
		/// <param name="formatPattern">The desired format.</param>
		/// <returns>The foreign key value based on the format supplied and the primary key.</returns>
		public static string GetDFKA(string keyValue, BaseColumn col, string formatPattern)
		{
			// A null key returns null before any lookup, so callers can pass an unset foreign key
			// value without checks.
			if (keyValue == null)
				return null;

			ForeignKey fKey = Order_DetailsTable.Instance.TableDefinition.GetExpandableNonCompositeForeignKey(col);
			if (fKey == null)
				return null;
			string fkFormula = fKey.PrimaryKeyDisplayColumns;
			if (fkFormula.Trim().StartsWith("="))
			{
				string dfka_formula_tbl = fKey.PrimaryKeyTableDefinition.TableCodeName;
				// The referenced table is looked up by its code name; a null result leaves the
				// record null and yields an empty string below.
				PrimaryKeyTable recTable = (PrimaryKeyTable)global::DatabaseObjects.GetTableObject(dfka_formula_tbl);
				BaseRecord rec = null;
				if (recTable != null)
				{
					try
					{
						// GetRecordData throws when the key does not exist; the catch turns a
						// missing or unreadable parent row into an empty display value instead of
						// an error.
						rec = recTable.GetRecordData(keyValue, false);
					}
					catch
					{
						rec = null;
					}
				}
				
				// An empty string here means the formula applies but no parent record was found,
				// as opposed to null, which means the column has no expandable foreign key or its
				// display is not a formula.
				if (rec == null) 
					return "";
				
				string name = fKey.PrimaryKeyTableDefinition.TableCodeName;
				string colName = fkFormula.Trim('=').Trim();
				if (colName.StartsWith(name + ".", StringComparison.InvariantCultureIgnoreCase))
				{
					colName = colName.Substring(name.Length + 1);
				}

				BaseColumn[] cols = fKey.PrimaryKeyTableDefinition.Columns;
				foreach (BaseColumn fkCol in cols)
				{
					if (colName == fkCol.CodeName)
					{
						return rec.Format(fkCol);
					}
				}

				return EvaluateFormula(fkFormula, rec, null, dfka_formula_tbl);
			}
			else
			{
				return null;
			}
		}
		#endregion
	
		#region Expression evaluation
		/// <summary>
		/// Evaluates a formula.  Supports the following syntax:
		/// this.DisplayName, Table1.Column1 (in which case dataRecord is expected to be non-null), or 1+2*3.
		/// </summary>
		/// <param name="dataSourceForEvaluate">An instance of a data record, required if the formula contains a column reference, or null.</param>
		/// <returns>The formula's value.</returns>
		/// <exception cref="BaseClasses.Data.FormulaException">Thrown if errors were encountered during evaluation.</exception>
		public static string EvaluateFormula(string formula, BaseRecord dataSourceForEvaluate, string format, string name)
		{
			BaseFormulaEvaluator evaluator = new BaseFormulaEvaluator();

			// The record is registered as a variable only when present, so a formula with column
			// references and no record cannot resolve them, while a constant formula such as 1+2*3
			// still evaluates.
			if (dataSourceForEvaluate != null)
				evaluator.Evaluator.Variables.Add(name, dataSourceForEvaluate);
			evaluator.DataSource = dataSourceForEvaluate;

			object result = evaluator.Evaluate(formula);
			// A null result is reported as an empty string, so callers never get null from a
			// formula that evaluated successfully.
			if (result == null)
				return "";
			// A format pattern is applied only when non-empty; otherwise the raw value's ToString
			// is returned, which depends on the current culture for numbers and dates.
			if (!string.IsNullOrEmpty(format))
				return RESTfulAPI.Data.BaseFormulaUtilsGEN.Format(result, format);
			return result.ToString();
		}
		/// <summary>
		/// Evaluates a formula.  Returns the same value as EvaluateFormula(string, null) for those formulas
		/// which do not contain column references.  Supports the following syntax:
		/// this.DisplayName, Table1.Column1, or 1+2*3.
		/// </summary>
		/// <returns>The formula's value.</returns>
		/// <exception cref="BaseClasses.Data.FormulaException">Thrown if errors were encountered during evaluation.</exception>
		public static string EvaluateFormula(string formula)
		{
			// With no record, format or variable name, only formulas without column references can
			// succeed.
			return Order_DetailsTable.EvaluateFormula(formula, null, null, null);
		}
		#endregion
	}
	#endregion

} // End of namespace
