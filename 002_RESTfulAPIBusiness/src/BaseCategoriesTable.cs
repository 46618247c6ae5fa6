using System;
using System.Data;
using System.Data.Common;
using System.Collections;
using System.Reflection;

using BaseClasses;
using BaseClasses.Data;
using BaseClasses.Data.SqlProvider;
using RESTfulAPI.Data;


namespace RESTfulAPI.Business
{
	/// <summary>
	/// The generated superclass for the <see cref="CategoriesTable"></see> class.
	/// Provides access to the schema information and record data of a database table or view named Categories.
	/// The records and data returned are based by user role.
	/// </summary>
	/// <remarks>
	/// Do not use this class to create filters. Use CategoriesView instead.
	/// </remarks>
	/// <seealso cref="CategoriesTable"></seealso>
	/// <seealso cref="CategoriesRecord"></seealso>
	/// <seealso cref="CategoriesView"></seealso>
	[Serializable()]
	public class BaseCategoriesTable : PrimaryKeyTable
	{
		private readonly string TableDefinitionString = CategoriesDefinition.GetXMLString();
		protected BaseCategoriesTable() 
        {
			Initialize();
		}

		protected virtual void Initialize()
		{
			// Table metadata comes from the XML definition; the column order it produces is what
			// the fixed ColumnList indexes in the properties below rely on.
			XmlTableDefinition xtd = new XmlTableDefinition(TableDefinitionString) ;
			this.TableDefinition = new TableDefinition();
			this.TableDefinition.TableClassName = Assembly.CreateQualifiedName("RESTfulAPI.Business","RESTfulAPI.Business.CategoriesTable");
			xtd.InitializeTableDefinition(this.TableDefinition);
			this.ConnectionName = xtd.GetConnectionName();			
			this.RecordClassName = Assembly.CreateQualifiedName("RESTfulAPI.Business","RESTfulAPI.Business.CategoriesRecord");
			this.ApplicationName = "RESTfulAPI";
			// The adapter is created after ConnectionName is read from the definition, because the
			// next line copies that name onto it.
			DataAdapter = new CategoriesSqlTable();
			((CategoriesSqlTable)DataAdapter).ConnectionName = ConnectionName;
			// Adapter metadata is attached to the table definition only after the adapter has its
			// connection name.
			TableDefinition.AdapterMetaData = DataAdapter.AdapterMetaData;

    		// Override the default column CodeNames 
		    CategoryIDColumn.CodeName = "CategoryID";
		    CategoryNameColumn.CodeName = "CategoryName";
		    DescriptionColumn.CodeName = "Description";
		    PictureColumn.CodeName = "Picture";
		    ArticleColumn.CodeName = "Article";
		    ArticlePathColumn.CodeName = "ArticlePath";

		}
    	#region Public Properties
	    public NumberColumn CategoryIDColumn
	    {
	    	// Index 0 must stay CategoryID; reordering columns in the definition breaks these
	    	// casts with InvalidCastException or returns the wrong column.
	    	get	{	return (NumberColumn) TableDefinition.ColumnList[0]; 	}
	    }
	    public static NumberColumn CategoryID
	    {	
	    	// The static accessors go through CategoriesTable.Instance, so they reflect that
	    	// shared instance's definition and not a subclass's.
	    	get {	return CategoriesTable.Instance.CategoryIDColumn; 	} 
	    }
	    public StringColumn CategoryNameColumn
	    {
	    	get	{	return (StringColumn) TableDefinition.ColumnList[1]; 	}
	    }
	    public static StringColumn CategoryName
	    {	
	    	get {	return CategoriesTable.Instance.CategoryNameColumn; 	} 
	    }
	    public ClobColumn DescriptionColumn
	    {
	    	get	{	return (ClobColumn) TableDefinition.ColumnList[2]; 	}
	    }
	    public static ClobColumn Description
	    {	
	    	get {	return CategoriesTable.Instance.DescriptionColumn; 	} 
	    }
	    public ImageColumn PictureColumn
	    {
	    	get	{	return (ImageColumn) TableDefinition.ColumnList[3]; 	}
	    }
	    public static ImageColumn Picture
	    {	
	    	get {	return CategoriesTable.Instance.PictureColumn; 	} 
	    }
	    public ImageColumn ArticleColumn
	    {
	    	get	{	return (ImageColumn) TableDefinition.ColumnList[4]; 	}
	    }
	    public static ImageColumn Article
	    {	
	    	get {	return CategoriesTable.Instance.ArticleColumn; 	} 
	    }
	    public StringColumn ArticlePathColumn
	    {
	    	get	{	return (StringColumn) TableDefinition.ColumnList[5]; 	}
	    }
	    public static StringColumn ArticlePath
	    {	
	    	get {	return CategoriesTable.Instance.ArticlePathColumn; 	} 
	    }
		#endregion
		#region Public Methods

		/// <summary>
		/// Gets a filled in record, based on the provided filter and sort criteria.
		/// This is a convenience method that does not require that any TableAccess or RecordAccess objects be created 
		/// and that only returns the first record found.
		/// </summary>
		/// <param name="where">A SQL WHERE clause (without the 'WHERE' keyword) that determines what records to match.</param>
		/// <returns></returns>
		/// <seealso cref="Select(BaseFilter,OrderBy,int,int)"/>
		/// <seealso cref="GetRecords(string)"/>
		public static CategoriesRecord[] GetRecords(string where)
		{
			// 1073741824 (2^30) is used as the page size so that page 0 holds, in effect, every
			// matching record.
			return GetRecords(where, null, 0, 1073741824);
		}

		/// <summary>
		/// Gets a filled in record, based on the provided join, filter and sort criteria.
		/// This is a convenience method that does not require that any TableAccess or RecordAccess objects be created 
		/// and that only returns the first record found.
		/// </summary>
		/// <param name="where">A SQL WHERE clause (without the 'WHERE' keyword) that determines what records to match.</param>
		/// <param name="join">A join specification that targets tables/views/table-valued functions that are used as either filter or sort criteria.</param>
		/// <returns></returns>
		/// <seealso cref="Select(BaseFilter,OrderBy,int,int)"/>
		/// <seealso cref="GetRecords(string)"/>
		public static CategoriesRecord[] GetRecords(BaseFilter join, string where)
		{
			return GetRecords(join, where, null, 0, 1073741824);
		}

		/// <summary>
		/// Gets the a list of filled in record, based on the provided filter and sort criteria and page boundaries.
		/// This is a convenience method that does not require that any TableAccess or RecordAccess objects be created.
		/// </summary>
		/// <param name="where">A SQL WHERE clause (without the 'WHERE' keyword) that determines what records to match.</param>
		/// <param name="orderBy">A SQL ORDER BY clause (without the 'ORDER BY' keyword) that specifies the sort criteria for the returned records.</param>
		/// <returns></returns>
		/// <seealso cref="Select(BaseFilter,OrderBy,int,int)"/>
		/// <seealso cref="GetRecords(string,OrderBy,int,int)"/>
		/// <seealso cref="GetRecords(string)"/>
		public static CategoriesRecord[] GetRecords(string where, OrderBy orderBy)
		{
			return GetRecords(where, orderBy, 0, 1073741824);
		}

		/// <summary>
		/// Gets the a list of filled in record, based on the provided join, filter and sort criteria and page boundaries.
		/// This is a convenience method that does not require that any TableAccess or RecordAccess objects be created.
		/// </summary>
		/// <param name="join">A join specification that targets tables/views/table-valued functions that are used as either filter or sort criteria.</param>
		/// <param name="where">A SQL WHERE clause (without the 'WHERE' keyword) that determines what records to match.</param>
		/// <param name="orderBy">A SQL ORDER BY clause (without the 'ORDER BY' keyword) that specifies the sort criteria for the returned records.</param>
		/// <returns></returns>
		/// <seealso cref="Select(BaseFilter,OrderBy,int,int)"/>
		/// <seealso cref="GetRecords(string,OrderBy,int,int)"/>
		/// <seealso cref="GetRecords(string)"/>
		public static CategoriesRecord[] GetRecords(BaseFilter join, string where, OrderBy orderBy)
		{
			return GetRecords(join, where, orderBy, 0, 1073741824);
		}

		/// <summary>
		/// Gets the a list of filled in record, based on the provided filter and sort criteria and page boundaries.
		/// This is a convenience method that does not require that any TableAccess or RecordAccess objects be created.
		/// </summary>
		/// <param name="where">A SQL WHERE clause (without the 'WHERE' keyword) that determines what records to match.</param>
		/// <param name="orderBy">A SQL ORDER BY clause (without the 'ORDER BY' keyword) that specifies the sort criteria for the returned records.</param>
		/// <param name="pageIndex">Zero-based index of the page to fetch.</param>
		/// <param name="pageSize">Number of records to return</param>
		/// <returns></returns>
		/// <seealso cref="Select(BaseFilter,OrderBy,int,int)"/>
		/// <seealso cref="GetRecords(string)"/>
		public static CategoriesRecord[] GetRecords(string where, OrderBy orderBy, int pageIndex, int pageSize)
		{
			SqlFilter whereFilter = null;
			// Null or whitespace-only WHERE text leaves the filter null, which selects all
			// records; the same rule holds in every string overload below.
			if (where != null && where.Trim() != "")
			{
				whereFilter = new SqlFilter(where);
			}
		
			BaseFilter join = null;
			// The join is passed as a typed null local so the overload taking a BaseFilter join is
			// chosen.
			ArrayList recList = CategoriesTable.Instance.GetRecordList(join, whereFilter, null , orderBy, pageIndex, pageSize);
			// Type.GetType with a name that is not assembly-qualified resolves only if
			// CategoriesRecord is in the calling or core assembly; otherwise it returns null and
			// ToArray throws.
			return (CategoriesRecord[]) recList.ToArray(Type.GetType("RESTfulAPI.Business.CategoriesRecord"));
		}

		/// <summary>
		/// Gets the a list of filled in record, based on the provided join, filter and sort criteria and page boundaries.
		/// This is a convenience method that does not require that any TableAccess or RecordAccess objects be created.
		/// </summary>
		/// <param name="join">A join specification that targets tables/views/table-valued functions that are used as either filter or sort criteria.</param>
		/// <param name="where">A SQL WHERE clause (without the 'WHERE' keyword) that determines what records to match.</param>
		/// <param name="orderBy">A SQL ORDER BY clause (without the 'ORDER BY' keyword) that specifies the sort criteria for the returned records.</param>
		/// <param name="pageIndex">Zero-based index of the page to fetch.</param>
		/// <param name="pageSize">Number of records to return</param>
		/// <returns></returns>
		/// <seealso cref="Select(BaseFilter,OrderBy,int,int)"/>
		/// <seealso cref="GetRecords(string)"/>
		public static CategoriesRecord[] GetRecords(BaseFilter join, string where, OrderBy orderBy, int pageIndex, int pageSize)
		{
			SqlFilter whereFilter = null;
			if (where != null && where.Trim() != "")
			{
				whereFilter = new SqlFilter(where);
			}
		
			ArrayList recList = CategoriesTable.Instance.GetRecordList(join, whereFilter, null , orderBy, pageIndex, pageSize);
			return (CategoriesRecord[]) recList.ToArray(Type.GetType("RESTfulAPI.Business.CategoriesRecord"));
		}

		/// <summary>
		/// Gets the a list of filled in record, based on the provided filter and sort criteria and page boundaries.
		/// This is a convenience method that does not require that any TableAccess or RecordAccess objects be created.
		/// </summary>
		/// <param name="where">A WhereClause instance created using computeable column formulas as SQL predicate.</param>
		/// <param name="orderBy">A OrderBy instance created using computeable column formulas as SQL order by expression.</param>
		/// <param name="pageIndex">Zero-based index of the page to fetch.</param>
		/// <param name="pageSize">Number of records to return</param>
		/// <returns>An array of Filled in records found.</returns>
		/// <seealso cref="Select(BaseFilter,OrderBy,int,int)"/>
		/// <seealso cref="GetRecords(string)"/>
		public static CategoriesRecord[] GetRecords(WhereClause where, OrderBy orderBy, int pageIndex, int pageSize)
		{
			BaseFilter join = null;
			// where is dereferenced without a null check; the WhereClause overloads throw
			// NullReferenceException on null, unlike the string overloads.
			ArrayList recList = CategoriesTable.Instance.GetRecordList(join, where.GetFilter(), null , orderBy, pageIndex, pageSize);
			return (CategoriesRecord[]) recList.ToArray(Type.GetType("RESTfulAPI.Business.CategoriesRecord"));
		}

		/// <summary>
		/// Gets the a list of filled in record, based on the provided join, filter and sort criteria and page boundaries.
		/// This is a convenience method that does not require that any TableAccess or RecordAccess objects be created.
		/// </summary>
		/// <param name="join">A join specification that targets tables/views/table-valued functions that are used as either filter or sort criteria.</param>
		/// <param name="where">A WhereClause instance created using computeable column formulas as SQL predicate.</param>
		/// <param name="orderBy">A OrderBy instance created using computeable column formulas as SQL order by expression.</param>
		/// <param name="pageIndex">Zero-based index of the page to fetch.</param>
		/// <param name="pageSize">Number of records to return</param>
		/// <returns>An array of filled in records found.</returns>
		/// <seealso cref="Select(BaseFilter,OrderBy,int,int)"/>
		/// <seealso cref="GetRecords(string)"/>
		public static CategoriesRecord[] GetRecords(BaseFilter join, WhereClause where, OrderBy orderBy, int pageIndex, int pageSize)
		{
			ArrayList recList = CategoriesTable.Instance.GetRecordList(join, where.GetFilter(), null , orderBy, pageIndex, pageSize);
			return (CategoriesRecord[]) recList.ToArray(Type.GetType("RESTfulAPI.Business.CategoriesRecord"));
		}

		/// <summary>
		/// Gets the a list of filled in record, based on the provided join, filter and sort criteria and page boundaries.
		/// This is a convenience method that does not require that any TableAccess or RecordAccess objects be created.
		/// </summary>
		/// <param name="where">A WhereClause instance created using computeable column formulas as SQL predicate.</param>
		/// <param name="orderBy">A OrderBy instance created using computeable column formulas as SQL order by expression.</param>
		/// <param name="pageIndex">Zero-based index of the page to fetch.</param>
		/// <param name="pageSize">Number of records to return</param>
		/// <param name="totalRecords">Total number of records that could have been returned without any page restrictions.</param>
		/// <returns>An array of Filled in records found.</returns>
		/// <seealso cref="Select(BaseFilter,OrderBy,int,int)"/>
		/// <seealso cref="GetRecords(string)"/>
		public static CategoriesRecord[] GetRecords(WhereClause where, OrderBy orderBy, int pageIndex, int pageSize, ref int totalRecords)
		{
			BaseFilter join = null;
			ArrayList recList = CategoriesTable.Instance.GetRecordList(join, where.GetFilter(), null , orderBy, pageIndex, pageSize, ref totalRecords);
			return (CategoriesRecord[]) recList.ToArray(Type.GetType("RESTfulAPI.Business.CategoriesRecord"));
		}

		/// <summary>
		/// Gets the a list of filled in record, based on the provided join, filter and sort criteria and page boundaries.
		/// This is a convenience method that does not require that any TableAccess or RecordAccess objects be created.
		/// </summary>
		/// <param name="join">A join specification that targets tables/views/table-valued functions that are used as either filter or sort criteria.</param>
		/// <param name="where">A WhereClause instance created using computeable column formulas as SQL predicate.</param>
		/// <param name="orderBy">A OrderBy instance created using computeable column formulas as SQL order by expression.</param>
		/// <param name="pageIndex">Zero-based index of the page to fetch.</param>
		/// <param name="pageSize">Number of records to return</param>
		/// <param name="totalRecords">Total number of records that could have been returned without any page restrictions.</param>
		/// <returns>An array of filled in records found.</returns>
		/// <seealso cref="Select(BaseFilter,OrderBy,int,int)"/>
		/// <seealso cref="GetRecords(string)"/>
		public static CategoriesRecord[] GetRecords(BaseFilter join, WhereClause where, OrderBy orderBy, int pageIndex, int pageSize, ref int totalRecords)
		{
			ArrayList recList = CategoriesTable.Instance.GetRecordList(join, where.GetFilter(), null , orderBy, pageIndex, pageSize, ref totalRecords);
			return (CategoriesRecord[]) recList.ToArray(Type.GetType("RESTfulAPI.Business.CategoriesRecord"));
		}

		public static int PostGetRecordCount(SqlBuilderColumnSelection selectCols, BaseFilter join, BaseFilter finalFilter)
		{
			// The cast truncates the count result to int.
			return (int )CategoriesTable.Instance.GetCountResponseForPost(CategoriesTable.Instance.TableDefinition, selectCols, join, finalFilter);		
		}

		public static ArrayList PostGetRecordList(SqlBuilderColumnSelection requestedSelection, SqlBuilderColumnSelection workingSelection, SqlBuilderColumnSelection distinctSelection, BaseFilter join, BaseFilter filter, GroupBy groupBy, OrderBy sortOrder, int startIndex, int count, ref int totalCount, bool fromDataSource, KeylessVirtualTable table = null, bool isGetColumnValues = false)
		{
			ArrayList result = null;
			// With no virtual table the request goes to the Categories table itself; otherwise the
			// virtual table answers, and isGetColumnValues is not forwarded to it.
			if (table == null)
			{
				result = CategoriesTable.Instance.GetRecordListResponseForPost(CategoriesTable.Instance.TableDefinition, requestedSelection, workingSelection, distinctSelection, join, filter, groupBy, sortOrder, startIndex, count, ref totalCount, fromDataSource, isGetColumnValues);	
			} else if (table != null) {
				result = table.GetDataSourceResponseForPost(requestedSelection, workingSelection, distinctSelection, join, filter, groupBy, sortOrder, startIndex, count, ref totalCount, true);
			}

			return result;
		}

		/// <summary>
		/// Gets the count of records, based on the provided filter criteria. This is different from the 
		/// number of page records returned in the GetRecordList functions.
		/// </summary>
		/// <param name="where">A SQL WHERE clause (without the 'WHERE' keyword) that determines what records to match.</param>
		/// <returns>Returns the number of records that match the provided filter/join criteria.</returns>
		/// <seealso cref="GetRecordCount(BaseFilter)"/>
		public static int GetRecordCount(string where)
		{
			SqlFilter whereFilter = null;
			if (where != null && where.Trim() != "")
			{
				whereFilter = new SqlFilter(where);
			}
			
			return (int )CategoriesTable.Instance.GetRecordListCount(null , whereFilter, null , null );
		}

		/// <summary>
		/// Gets the count of records, based on the provided join and filter criteria. This is different from the 
		/// number of page records returned in the GetRecordList functions.
		/// </summary>
		/// <param name="join">A join specification that targets tables/views/table-valued functions that are used as either filter or sort criteria.</param>
		/// <param name="where">A SQL WHERE clause (without the 'WHERE' keyword) that determines what records to match.</param>
		/// <returns>Returns the number of records that match the provided filter/join criteria.</returns>
		/// <seealso cref="GetRecordCount(BaseFilter)"/>
		public static int GetRecordCount(BaseFilter join, string where)
		{
			SqlFilter whereFilter = null;
			if (where != null && where.Trim() != "")
			{
				whereFilter = new SqlFilter(where);
			}
			
			return (int )CategoriesTable.Instance.GetRecordListCount(join, whereFilter, null , null );
		}

		/// <summary>
		/// Gets the count of records, based on the provided filter criteria. This is different from the 
		/// number of page records returned in the GetRecordList functions.
		/// </summary>
		/// <param name="where">A WhereClause instance created using computeable column formulas as SQL predicate.</param>
		/// <returns>Returns the number of records that match the provided filter/join criteria.</returns>
		/// <seealso cref="GetRecordCount(BaseFilter)"/>
		public static int GetRecordCount(WhereClause where)
		{
			return (int )CategoriesTable.Instance.GetRecordListCount(null , where.GetFilter(), null , null );
		}

		/// <summary>
		/// Gets the count of records, based on the provided join and filter criteria. This is different from the 
		/// number of page records returned in the GetRecordList functions.
		/// </summary>
		/// <param name="join">A join specification that targets tables/views/table-valued functions that are used as either filter or sort criteria.</param>
		/// <param name="where">A WhereClause instance created using computeable column formulas as SQL predicate.</param>
		/// <returns>Returns the number of records that match the provided filter/join criteria.</returns>
		/// <seealso cref="GetRecordCount(BaseFilter)"/>
		public static int GetRecordCount(BaseFilter join, WhereClause where)
		{
			return (int )CategoriesTable.Instance.GetRecordListCount(join, where.GetFilter(), null , null );
		}

		/// <summary>
		/// Gets a filled in record, based on the provided filter and sort criteria.
		/// </summary>
		/// <param name="where">A SQL WHERE clause (without the 'WHERE' keyword) that determines what records to match.</param>
		/// <returns>Returns a filled in record, if a match is found else null.</returns>
		/// <seealso cref="GetRecords(string)"/>
		public static CategoriesRecord GetRecord(string where)
		{
			OrderBy orderBy = null;
			return GetRecord(where, orderBy);
		}

		/// <summary>
		/// Gets a filled in record, based on the provided join and filter criteria.
		/// </summary>
		/// <param name="join">A join specification that targets tables/views/table-valued functions that are used as either filter or sort criteria.</param>
		/// <param name="where">A SQL WHERE clause (without the 'WHERE' keyword) that determines what records to match.</param>
		/// <returns>Returns a filled in record, if a match is found else null.</returns>
		/// <seealso cref="GetRecords(string)"/>
		public static CategoriesRecord GetRecord(BaseFilter join, string where)
		{
			OrderBy orderBy = null;
			return GetRecord(join, where, orderBy);
		}

		/// <summary>
		/// Gets a filled in record, based on the provided filter and sort criteria.
		/// </summary>
		/// <param name="where">A SQL WHERE clause (without the 'WHERE' keyword) that determines what records to match.</param>
		/// <param name="orderBy">A SQL ORDER BY clause (without the 'ORDER BY' keyword) that specifies the sort criteria for the returned records.</param>
		/// <returns>Returns a filled in record, if a match is found else null.</returns>
		/// <seealso cref="GetRecords(string)"/>
		public static CategoriesRecord GetRecord(string where, OrderBy orderBy)
		{
			SqlFilter whereFilter = null;
			if (where != null && where.Trim() != "")
			{
				whereFilter = new SqlFilter(where);
			}
			

			BaseFilter join = null;
			// Only the first row is fetched; with no orderBy, which matching row comes back is up
			// to the database.
			ArrayList recList = CategoriesTable.Instance.GetRecordList(join, whereFilter, null , orderBy, 0, 1);
			CategoriesRecord rec = null;
			// No match returns null, not an exception.
			if (recList.Count > 0)
			{
				rec = (CategoriesRecord)recList[0];
			}

			return rec;
		}

		/// <summary>
		/// Gets a filled in record, based on the provided join and filter and sort criteria.
		/// </summary>
		/// <param name="join">A join specification that targets tables/views/table-valued functions that are used as either filter or sort criteria.</param>
		/// <param name="where">A SQL WHERE clause (without the 'WHERE' keyword) that determines what records to match.</param>
		/// <param name="orderBy">A SQL ORDER BY clause (without the 'ORDER BY' keyword) that specifies the sort criteria for the returned records.</param>
		/// <returns>Returns a filled in record, if a match is found else null.</returns>
		/// <seealso cref="GetRecords(string)"/>
		public static CategoriesRecord GetRecord(BaseFilter join, string where, OrderBy orderBy)
		{
			SqlFilter whereFilter = null;
			if (where != null && where.Trim() != "")
			{
				whereFilter = new SqlFilter(where);
			}
			
			ArrayList recList = CategoriesTable.Instance.GetRecordList(join, whereFilter, null , orderBy, 0, 1);
			CategoriesRecord rec = null;
			if (recList.Count > 0)
			{
				rec = (CategoriesRecord)recList[0];
			}

			return rec;
		}

		/// <summary>
		/// Gets a distinct list of values from a given column.
		/// Gets a distinct list of values from a given column, based on the provided filter, sort and  page boundary criteria.
		/// This is a convenience method that does not require that any TableAccess or RecordAccess objects be created.
		/// </summary>
		/// <param name="col">A Column instance.</param>
		/// <param name="where">A WhereClause instance created using computeable column formulas as SQL predicate.</param>
		/// <param name="orderBy">A OrderBy instance created using computeable column formulas as SQL order by expression.</param>
		/// <param name="maxItems">Maximum number of items in the returned array.</param>
		/// <returns>A list of search result items.</returns>
		/// <seealso cref="GetValues(BaseColumn,BaseFilter,WhereClause,OrderBy,int)"/>
		public static string[] GetValues(BaseColumn col, WhereClause where, OrderBy orderBy, int maxItems)
		{
			// The selection flags here differ from the aggregate helpers below, which use (false,
			// false); this one backs the distinct value list.
			SqlBuilderColumnSelection sel = new SqlBuilderColumnSelection(false, true);
			sel.AddColumn(col);
	
			// Values come from page 0 with maxItems as the page size, so maxItems caps the number
			// of strings returned.
			return CategoriesTable.Instance.GetColumnValues(sel, null, where.GetFilter(), null, orderBy, 0, maxItems);
		}

		/// <summary>
		/// Gets a distinct list of values from a given column.
		/// Gets a distinct list of values from a given column, based on the provided join, filter, sort and  page boundary criteria.
		/// This is a convenience method that does not require that any TableAccess or RecordAccess objects be created.
		/// </summary>
		/// <param name="col"></param>
		/// <param name="join">A join specification that targets tables/views/table-valued functions that are used as either filter or sort criteria.</param>
		/// <param name="where">A WhereClause instance created using computeable column formulas as SQL predicate.</param>
		/// <param name="orderBy">A OrderBy instance created using computeable column formulas as SQL order by expression.</param>
		/// <param name="maxItems">Maximum number of items in the returned array.</param>
		/// <returns>A list of search result items.</returns>
		/// <seealso cref="GetValues(BaseColumn,WhereClause,OrderBy,int)"/>
		public static string[] GetValues(BaseColumn col, BaseFilter join, WhereClause where, OrderBy orderBy, int maxItems)
		{
			SqlBuilderColumnSelection sel = new SqlBuilderColumnSelection(false, true);
			sel.AddColumn(col);
	
			return CategoriesTable.Instance.GetColumnValues(sel, join, where.GetFilter(), null, orderBy, 0, maxItems);
		}

		/// <summary>
		/// Gets the a list of filled in record, based on the provided filter criteria and sort criteria.
		/// Creates a DataTable based on the specified filter and sort criteria.
		/// This is a convenience method that does not require that any TableAccess or RecordAccess objects be created.
		/// </summary>
		/// <param name="where">A SQL WHERE clause (without the 'WHERE' keyword) that determines what records to match.</param>
		/// <returns>Returns an ASP.NET DataTable object based on the supplied Filter criteria.</returns>
		/// <seealso cref="Select(BaseFilter,OrderBy,int,int)"/>
		/// <seealso cref="GetRecords(string)"/>
		public static System.Data.DataTable GetDataTable(string where)
		{
			CategoriesRecord[] recList = CategoriesTable.GetRecords(where);
			return CategoriesTable.Instance.CreateDataTable(recList, null);
		}

		/// <summary>
		/// Gets the a list of filled in record, based on the provided join and filter criteria and sort criteria.
		/// Creates a DataTable based on the specified filter and sort criteria.
		/// This is a convenience method that does not require that any TableAccess or RecordAccess objects be created.
		/// </summary>
		/// <param name="join">A join specification that targets tables/views/table-valued functions that are used as either filter or sort criteria.</param>
		/// <param name="where">A SQL WHERE clause (without the 'WHERE' keyword) that determines what records to match.</param>
		/// <returns>Returns an ASP.NET DataTable object based on the supplied Filter criteria.</returns>
		/// <seealso cref="Select(BaseFilter,OrderBy,int,int)"/>
		/// <seealso cref="GetRecords(string)"/>
		public static System.Data.DataTable GetDataTable(BaseFilter join, string where)
		{
			CategoriesRecord[] recList = CategoriesTable.GetRecords(join, where);
			return CategoriesTable.Instance.CreateDataTable(recList, null);
		}

		/// <summary>
		/// Gets the a list of filled in record, based on the provided filter and sort criteria.
		/// Creates a DataTable based on the specified filter and sort criteria.
		/// This is a convenience method that does not require that any TableAccess or RecordAccess objects be created.
		/// </summary>
		/// <param name="where">A SQL WHERE clause (without the 'WHERE' keyword) that determines what records to match.</param>
		/// <param name="orderBy">A SQL ORDER BY clause (without the 'ORDER BY' keyword) that specifies the sort criteria for the returned records.</param>
		/// <returns>Returns an ASP.NET DataTable object based on the supplied Filter criteria.</returns>
		/// <seealso cref="Select(BaseFilter,OrderBy,int,int)"/>
		/// <seealso cref="GetRecords(string)"/>
		public static System.Data.DataTable GetDataTable(string where, OrderBy orderBy)
		{
			CategoriesRecord[] recList = CategoriesTable.GetRecords(where, orderBy);
			return CategoriesTable.Instance.CreateDataTable(recList, null);
		}

		/// <summary>
		/// Gets the a list of filled in record, based on the provided join, filter and sort criteria.
		/// Creates a DataTable based on the specified filter and sort criteria.
		/// This is a convenience method that does not require that any TableAccess or RecordAccess objects be created.
		/// </summary>
		/// <param name="join">A join specification that targets tables/views/table-valued functions that are used as either filter or sort criteria.</param>
		/// <param name="where">A SQL WHERE clause (without the 'WHERE' keyword) that determines what records to match.</param>
		/// <param name="orderBy">A SQL ORDER BY clause (without the 'ORDER BY' keyword) that specifies the sort criteria for the returned records.</param>
		/// <returns>Returns an ASP.NET DataTable object based on the supplied Filter criteria.</returns>
		/// <seealso cref="Select(BaseFilter,OrderBy,int,int)"/>
		/// <seealso cref="GetRecords(string)"/>
		public static System.Data.DataTable GetDataTable(BaseFilter join, string where, OrderBy orderBy)
		{
			CategoriesRecord[] recList = CategoriesTable.GetRecords(join, where, orderBy);
			return CategoriesTable.Instance.CreateDataTable(recList, null);
		}

		/// <summary>
		/// Gets the a list of filled in record, based on the provided filter and sort criteria and page boundaries.
		/// Creates a DataTable based on the specified filter and sort criteria and a page boundary.
		/// This is a convenience method that does not require that any TableAccess or RecordAccess objects be created.
		/// </summary>
		/// <param name="where">A SQL WHERE clause (without the 'WHERE' keyword) that determines what records to match.</param>
		/// <param name="orderBy">A SQL ORDER BY clause (without the 'ORDER BY' keyword) that specifies the sort criteria for the returned records.</param>
		/// <param name="pageIndex">Zero-based index of the page to fetch.</param>
		/// <param name="pageSize">Number of records to return</param>
		/// <returns>Returns an ASP.NET DataTable object based on the supplied Filter criteria.</returns>
		/// <seealso cref="Select(BaseFilter,OrderBy,int,int)"/>
		/// <seealso cref="GetRecords(string)"/>
		public static System.Data.DataTable GetDataTable(string where, OrderBy orderBy, int pageIndex, int pageSize)
		{
			CategoriesRecord[] recList = CategoriesTable.GetRecords(where, orderBy, pageIndex, pageSize);
			return CategoriesTable.Instance.CreateDataTable(recList, null);
		}

		/// <summary>
		/// Gets the a list of filled in record, based on the provided join, filter and sort criteria and page boundaries.
		/// Creates a DataTable based on the specified filter and sort criteria and a page boundary.
		/// This is a convenience method that does not require that any TableAccess or RecordAccess objects be created.
		/// </summary>
		/// <param name="join">A join specification that targets tables/views/table-valued functions that are used as either filter or sort criteria.</param>
		/// <param name="where">A SQL WHERE clause (without the 'WHERE' keyword) that determines what records to match.</param>
		/// <param name="orderBy">A SQL ORDER BY clause (without the 'ORDER BY' keyword) that specifies the sort criteria for the returned records.</param>
		/// <param name="pageIndex">Zero-based index of the page to fetch.</param>
		/// <param name="pageSize">Number of records to return</param>
		/// <returns>Returns an ASP.NET DataTable object based on the supplied Filter criteria.</returns>
		/// <seealso cref="Select(BaseFilter,OrderBy,int,int)"/>
		/// <seealso cref="GetRecords(string)"/>
		public static System.Data.DataTable GetDataTable(BaseFilter join, string where, OrderBy orderBy, int pageIndex, int pageSize)
		{
			CategoriesRecord[] recList = CategoriesTable.GetRecords(join, where, orderBy, pageIndex, pageSize);
			return CategoriesTable.Instance.CreateDataTable(recList, null);
		}

		/// <summary>
		/// Deletes the records that match the filter parameter. Only use this function if you are sure
		/// you wish to remove the records permanently from the database.
		/// This is a convenience method that does not require that any TableAccess or RecordAccess objects be created.
		/// </summary>
		/// <param name="where">A SQL WHERE clause (without the 'WHERE' keyword) that determines what records to match.</param>
		/// <seealso cref="DeleteRecord(KeyValue)"/>
		public static void DeleteRecords(string where)
	    {
			// A null or blank WHERE clause deletes nothing and returns silently, so an empty
			// filter can never delete every row.
			if (where == null || where.Trim() == "")
			{
				return;
			}
			
			// The WHERE text is wrapped as raw SQL, so callers must build it from trusted column
			// names and escaped values.
			SqlFilter whereFilter = new SqlFilter(where);
			CategoriesTable.Instance.DeleteRecordList(whereFilter);
	    }

		/// <summary>
		/// Returns the report xml to export the selected records.
		/// </summary>
		/// <param name="where">A SQL WHERE clause (without the 'WHERE' keyword) that determines what records to match.</param>
		/// <returns></returns>
		public static string Export(string where)
		{
			SqlFilter whereFilter = null;
			if (where != null && where.Trim() != "")
			{
				whereFilter = new SqlFilter(where);
			}
			
			return CategoriesTable.Instance.ExportRecordData(whereFilter);
		}

		/// <summary>
		/// Returns the report xml to export the selected records.
		/// </summary>
		/// <param name="where">A WhereClause instance created using computeable column formulas as SQL predicate.</param>
		/// <returns></returns>
		public static string Export(WhereClause where)
		{
			BaseFilter whereFilter= null;
			if (where != null)
			{
				whereFilter = where.GetFilter();

			}
			return CategoriesTable.Instance.ExportRecordData(whereFilter);
		}

		/// <summary>
		/// Gets a ColumnStatistics instance containing sum of values in a column.
		/// The statistics generated can be limited or grouped. Sorting and paging are also accepted.
		/// </summary>
		public static string GetSum(BaseColumn col, WhereClause where, OrderBy orderBy, int pageIndex, int pageSize)
		{
			SqlBuilderColumnSelection sel = new SqlBuilderColumnSelection(false, false);
			// Sum is computed by the database over the filtered, paged rows and is returned as a
			// string, not a number.
			sel.AddColumn(col, SqlBuilderColumnOperation.OperationType.Sum);
			return CategoriesTable.Instance.GetColumnStatistics(sel, null, where.GetFilter(), null, orderBy, pageIndex, pageSize);
		}

		/// <summary>
		/// Gets a ColumnStatistics instance containing sum of values in a column.
		/// The statistics generated can be limited or grouped. Join specification, sorting and paging are also accepted.
		/// </summary>
		public static string GetSum(BaseColumn col, BaseFilter join, WhereClause where, OrderBy orderBy, int pageIndex, int pageSize)
		{
			SqlBuilderColumnSelection sel = new SqlBuilderColumnSelection(false, false);
			sel.AddColumn(col, SqlBuilderColumnOperation.OperationType.Sum);
			return CategoriesTable.Instance.GetColumnStatistics(sel, join, where.GetFilter(), null, orderBy, pageIndex, pageSize);
		}

		/// <summary>
		/// Gets a ColumnStatistics instance containing the count of values in a column.
		/// The statistics generated can be limited or grouped. Sorting and paging are also accepted.
		/// </summary>
		public static string GetCount(BaseColumn col, WhereClause where, OrderBy orderBy, int pageIndex, int pageSize)
		{
			SqlBuilderColumnSelection sel = new SqlBuilderColumnSelection(false, false);
			sel.AddColumn(col, SqlBuilderColumnOperation.OperationType.Count);
			return CategoriesTable.Instance.GetColumnStatistics(sel, null, where.GetFilter(), null, orderBy, pageIndex, pageSize);
		}

		/// <summary>
		/// Gets a ColumnStatistics instance containing the count of values in a column.
		/// The statistics generated can be limited or grouped. Join specification, sorting and paging are also accepted.
		/// </summary>
		public static string GetCount(BaseColumn col, BaseFilter join, WhereClause where, OrderBy orderBy, int pageIndex, int pageSize)
		{
			SqlBuilderColumnSelection sel = new SqlBuilderColumnSelection(false, false);
			sel.AddColumn(col, SqlBuilderColumnOperation.OperationType.Count);
			return CategoriesTable.Instance.GetColumnStatistics(sel, join, where.GetFilter(), null, orderBy, pageIndex, pageSize);
		}

		/// <summary>
		/// Returns an array of column instances.
		/// </summary>
		/// <returns></returns>
		public static BaseColumn[] GetColumns()
		{
			return CategoriesTable.Instance.TableDefinition.Columns;
		}

		/// <summary>
		/// Returns a column list.
		/// </summary>
		/// <returns></returns>
		public static ColumnList GetColumnList()
		{
			return CategoriesTable.Instance.TableDefinition.ColumnList;
		}

		/// <summary>
		/// Creates a new record.
		/// </summary>
		/// <seealso cref="CreateNewRecord(string)"/>
		/// <returns></returns>
		public static IRecord CreateNewRecord()
		{
			return CategoriesTable.Instance.CreateRecord();
		}
		/// <summary>
		/// Creates a new record based on a unique identifier. This identifier gets added to the primary key value on save. The 
		/// temporary id can be used to identify the new record during your process.
		/// </summary>
		/// <seealso cref="CreateNewRecord()"/>
		/// <returns></returns> 
		public static IRecord CreateNewRecord(string tempId)
		{
			return CategoriesTable.Instance.CreateRecord(tempId);
		}
		
		/// <summary>
		/// Checks whether the provided column is a ReadOnly column for an application user.
		/// </summary>
		/// <param name="columnName"></param>
		/// <returns></returns>
		public static bool isReadOnlyColumn(string columnName)
		{
			// Unknown column names are reported as read-only, so a misspelt name can never be
			// treated as writable.
			BaseColumn c = GetColumn(columnName);
			if (c != null)
			{
				return c.IsValuesReadOnly;
			}
			return true;
		}

		/// <summary>
		/// Gets a column based on its code name.
		/// </summary>
		/// <param name="uniqueColumnName"></param>
		/// <returns></returns>
		public static BaseColumn GetColumn(string uniqueColumnName)
		{
			// Looks up by UniqueName; GetColumnByName below uses InternalName, and the two can
			// differ.
			BaseColumn dc =	CategoriesTable.Instance.TableDefinition.ColumnList.GetByUniqueName(uniqueColumnName);
			return dc;
		}

		/// <summary>
		/// Gets a column based on the provided name.
		/// </summary>
		/// <param name="name"></param>
		/// <returns></returns>
		public static BaseColumn GetColumnByName(string name)
		{
			BaseColumn dc = CategoriesTable.Instance.TableDefinition.ColumnList.GetByInternalName(name);
			return dc;
		}
		#endregion
		#region Convenience methods to get a record

		public static CategoriesRecord GetRecord(string id, bool bMutable)
		{
			// bMutable is passed through to GetRecordData unchanged; the string id is parsed there
			// and not here.
			return (CategoriesRecord) CategoriesTable.Instance.GetRecordData(id, bMutable);
		}
	
		/// <summary>
		/// Gets a filled in record from the Categories table.
		/// </summary>
		/// <param name="id">Primary key for the Categories record.</param>
		/// <returns></returns>
		public static CategoriesRecord GetRecord(KeyValue id, bool bMutable)
		{
			return (CategoriesRecord) CategoriesTable.Instance.GetRecordData(id, bMutable);
		}
		#endregion
		#region Convenience methods to create a new record
		/// <summary>
		/// Creates a new record and marks it for being added to the Categories table.
		/// If the primary key is set, then it will be committed to the database.
		/// </summary>
		/// <returns>The newly created record instance.</returns>
		public KeyValue NewRecord(string CategoryNameValue, string DescriptionValue, string PictureValue, string ArticleValue, string ArticlePathValue)
		{
			// All five values are set as strings, including the image columns Picture and Article;
			// CategoryID is not set here.
			IPrimaryKeyRecord rec = (IPrimaryKeyRecord) this.CreateRecord();
			rec.SetString(CategoryNameValue, CategoryNameColumn);
			rec.SetString(DescriptionValue, DescriptionColumn);
			rec.SetString(PictureValue, PictureColumn);
			rec.SetString(ArticleValue, ArticleColumn);
			rec.SetString(ArticlePathValue, ArticlePathColumn);
			// Create() runs before GetID() so the returned key is the one assigned when the record
			// is created.
			rec.Create();
	
			return rec.GetID();
		}
		#endregion
		#region Public Static Methods

		/// <summary>
		/// Deletes the record in the database that uniquely corresponds to the given key value.
		/// </summary>
		/// <param name="kv"></param>
		public static void DeleteRecord(KeyValue kv)
		{
			CategoriesTable.Instance.DeleteOneRecord(kv);
		}

		/// <summary>
		/// Gets whether a row in the Categories table exists for the provided KeyValue.
		/// </summary>
		/// <param name="kv"></param>
		/// <returns>True if the record exists in the database.</returns>
		public static bool DoesRecordExist(KeyValue kv)
		{
			// Existence is inferred from GetRecord not throwing; any exception, whether a missing
			// row or a connection error, reports false.
			bool exists = true;
			try 
			{
				GetRecord(kv, false);
			}
			catch (Exception )
			{
				exists = false;			
			}

			return exists;
		}

		/// <summary>
		/// Gets the list of Columns for the Primary key.
		/// </summary>
		/// <returns></returns>
		public static ColumnList GetPrimaryKeyColumns()
		{
			if (CategoriesTable.Instance.TableDefinition.PrimaryKey != null)
				return CategoriesTable.Instance.TableDefinition.PrimaryKey.Columns;
			else
				return null;
		}

		/// <summary>
		/// Gets a KeyValue instance that uniquely identifies a record in the Categories table.
		/// </summary>
		/// <param name="key"></param>
		/// <returns></returns>
		public static KeyValue GetKeyValue(object key)
		{
			KeyValue keyValue = null;
			// With no primary key defined this returns null, and GetPrimaryKeyColumns likewise
			// returns null instead of an empty list.
			if (CategoriesTable.Instance.TableDefinition.PrimaryKey != null)
			{
				bool compositeKey = false;
				compositeKey =  CategoriesTable.Instance.TableDefinition.PrimaryKey.IsCompositeKey;

				// The parameter can be an array only for composite key tables.
				if (compositeKey && key.GetType().IsArray)
				{
					keyValue = new KeyValue();
					Array a = key as Array;
					
					if (a != null)
					{
						// nParams is not compared with the key column count; an array shorter than
						// the primary key columns makes GetValue(i) throw
						// IndexOutOfRangeException, and extra elements are ignored.
						int nParams = a.Length;
						ColumnList primaryKeyCols = CategoriesTable.Instance.TableDefinition.PrimaryKey.Columns;
						int i = 0;
						foreach(BaseColumn primaryKeyCol in primaryKeyCols)
						{
							// get the value of the arg in the 'i'th place of the array
							string strValue = a.GetValue(i).ToString();
							
							// Key element names depend on the table type: Svw tables use the
							// column's UniqueName, all others its InternalName.
							if(CategoriesTable.Instance.TableDefinition.TableType == TableDefinition.TableTypes.Svw)
							{
								keyValue.AddElement(primaryKeyCol.UniqueName, strValue);
							}
							else
							{
								keyValue.AddElement(primaryKeyCol.InternalName, strValue);
							}
							++i;
						}
					}
				}
				else
				{
					keyValue = CategoriesTable.Instance.TableDefinition.PrimaryKey.ParseValue(key.ToString());
				}
			}
			return keyValue;
		}

		/// <summary>
		/// Gets the expanded values for the given column on the evaluated data source (passed in the method call) 
		/// The expanded values are based on the expanded reference foreign key on the given column. 
		/// If the expanded reference foreign key column is a table or a normal column, this will return as it is.
		/// </summary>
		/// <param name="data"></param>
		/// <param name="col"></param>
		/// <returns></returns>
		public static string GetDFKA(BaseRecord rec, BaseColumn col)
		{
			ForeignKey expandedFKey = CategoriesTable.Instance.TableDefinition.GetExpandableNonCompositeForeignKey(col);

			if (expandedFKey == null) return null;
			
			string formula = expandedFKey.PrimaryKeyDisplayColumns;
			// Only display formulas starting with "=" are expanded; a plain column list falls
			// through to the final null return, so callers must handle null as "no expansion" as
			// opposed to an empty display text.
			if (formula.Trim().StartsWith("="))
			{
				string f1 = expandedFKey.PrimaryKeyTableDefinition.TableCodeName;
				// Strips every leading and trailing "=" and then whitespace, so "= Products.Name"
				// becomes "Products.Name" before the table prefix check.
				string f2 = formula.Trim('=').Trim();
                // A formula written as "<TableCodeName>.<Column>" is reduced to the bare column
                // name, compared ignoring case; "Categories.CategoryName" becomes "CategoryName".
                if (f2.StartsWith(f1 + ".", StringComparison.InvariantCultureIgnoreCase))
                {
                    f2 = f2.Substring(f1.Length + 1);
                }
				// When the formula names exactly one column of the referenced table, that column
				// is formatted directly and the formula evaluator is skipped; the match against
				// CodeName is case-sensitive, unlike the prefix check above.
				foreach (BaseColumn c1 in expandedFKey.PrimaryKeyTableDefinition.Columns)
				{
					if (f2 == c1.CodeName)
					{
						return rec.Format(c1);
					}
				}

				// Anything that is not a single column name is evaluated as a formula with the
				// record registered under the referenced table's code name, so expressions such as
				// "Products.Name + Products.Code" can resolve it.
				string name = expandedFKey.PrimaryKeyTableDefinition.TableCodeName;
				return EvaluateFormula (formula, rec, null, name);
			}
			return null;
		}

		/// <summary>
		/// Gets the expanded values for the given column on the given key. 
		/// The expanded values are based on the expanded reference foreign key on the given column and corresponding record. 
		/// If the expanded reference foreign key column is a table or a normal column, this will return as it is.
		/// formatPattern is a UI number/date/time format when this is called. Such as $d, d, MM/dd/yyyy. This value can be null.
		/// </summary>
		/// <param name="keyValue"></param>
		/// <param name="col"></param>
		/// <returns></returns>
		public static string GetDFKA(string keyValue, BaseColumn col, string formatPattern)
		{
			// A null key yields null, while a key whose record cannot be loaded yields "" below;
			// callers can tell "no value given" from "referenced row missing".
			if (keyValue == null) return null;

			ForeignKey expandedFKey = CategoriesTable.Instance.TableDefinition.GetExpandableNonCompositeForeignKey(col);
			if (expandedFKey == null) return null;
			
			string formula = expandedFKey.PrimaryKeyDisplayColumns;
			if (formula.Trim().StartsWith("="))
			{
				
				string tableCodeName = expandedFKey.PrimaryKeyTableDefinition.TableCodeName;
				// The referenced table is looked up by code name at run time; if no table object
				// is registered under that name, rec stays null and the method returns "".
				PrimaryKeyTable tab = (PrimaryKeyTable)DatabaseObjects.GetTableObject(tableCodeName);
				BaseRecord rec = null;
				if (tab != null)
				{
					// Any failure to load the referenced record, including a key that does not
					// parse or a row that does not exist, is treated as "no display text" as
					// opposed to being raised to the caller.
					try
					{
						rec = tab.GetRecordData(keyValue, false);
					}
					catch
					{
						rec = null;
					}					
				}
				// Returns before the formula handling so that neither the column match nor the
				// evaluator ever runs against a null record.
				if (rec == null) return "";
                    
                string f1 = expandedFKey.PrimaryKeyTableDefinition.TableCodeName;
				string f2 = formula.Trim('=').Trim();
                if (f2.StartsWith(f1 + ".", StringComparison.InvariantCultureIgnoreCase))
                {
                    f2 = f2.Substring(f1.Length + 1);
                }
                
				foreach (BaseColumn c1 in expandedFKey.PrimaryKeyTableDefinition.Columns)
				{
					if (f2 == c1.CodeName)
					{
						return rec.Format(c1);
					}
				}
				// formatPattern is not passed through here; the evaluated result is rendered with
				// ToString().
				return EvaluateFormula(formula, rec, null, tableCodeName);
			}
			return null;
		}

		public static string EvaluateFormula(string formula, BaseRecord dataSourceForEvaluate, string format, string name)
		{
			BaseFormulaEvaluator evaluator = new BaseFormulaEvaluator();
			// The record is registered as a variable only when present, because
			// EvaluateFormula(string) passes null for both the record and the name.
			if (dataSourceForEvaluate!=null) evaluator.Evaluator.Variables.Add(name, dataSourceForEvaluate);
			evaluator.DataSource = dataSourceForEvaluate;
			object obj = evaluator.Evaluate(formula);
			// A formula that evaluates to null renders as an empty string, never null.
			if (obj == null) return "";

			// A format such as "MM/dd/yyyy" is applied only when non-empty; otherwise the raw
			// value's ToString() is returned.
			if (!string.IsNullOrEmpty(format))
				return BaseFormulaUtilsGEN.Format(obj, format);

			return obj.ToString();
		}
		
		public static string EvaluateFormula(string formula)
		{
			return EvaluateFormula (formula, null, null, null);		
		}
		#endregion
	}
}
