/*
 * Gives the Suppliers business table its column accessors and its static query, count, export,
 * delete and formula helpers, all of which go through the object returned by
 * SuppliersTable.Instance. The constructor runs Initialize. Initialize builds the table definition
 * from the XML text in SuppliersDefinition, sets up a SuppliersSqlTable adapter with the same
 * connection name, and assigns code names to twelve columns read by position from the definition's
 * column list. The string-based overloads turn a non-blank where text into a SqlFilter, or use no
 * filter when it is blank, then hand off to the inherited GetRecordList, GetRecordListCount,
 * GetColumnValues or GetColumnStatistics. GetDFKA produces foreign-key display values: it either
 * formats a matching column of the referenced record or evaluates the display text as a formula
 * through EvaluateFormula.
 */
using System;
using BaseClasses;
using BaseClasses.Data;
using RESTfulAPI.Business;
using BaseClasses.Data.SqlProvider;


namespace RESTfulAPI.Business
{
  

/// <summary>
/// The generated superclass for the <see cref="SuppliersTable"></see> class.
/// </summary>
/// <remarks>
/// This class is not intended to be instantiated directly.  To obtain an instance of this class,
/// use the methods of the <see cref="SuppliersTable"></see> class.
/// </remarks>
/// <seealso cref="SuppliersTable"></seealso>
[Serializable()]
public class BaseSuppliersTable : PrimaryKeyTable
{
	
	/// <summary>
	/// Field initializers run before the base constructor, so this XML text is already set when the
	/// constructor calls Initialize. Each instance reads it from SuppliersDefinition.
	/// </summary>
	readonly string TableDefinitionString = RESTfulAPI.Business.SuppliersDefinition.GetXMLString();
	
#region Constructor
    /// <summary>
    /// Initialize is virtual, so an override in a derived class runs from this constructor, before
    /// that class's own constructor body.
    /// </summary>
    protected BaseSuppliersTable() : base()
  	{
  		Initialize();
  	}
	
	protected virtual void Initialize()
	{
	
		// Order matters in this method: the definition must be created and filled from the XML
		// before its connection name, adapter metadata and column list are read below.
		BaseClasses.Data.XmlTableDefinition xmlDef = new BaseClasses.Data.XmlTableDefinition(this.TableDefinitionString);
		this.TableDefinition = new BaseClasses.Data.TableDefinition();
		// CreateQualifiedName joins the two parts as "RESTfulAPI.Business.SuppliersTable,
		// RESTfulAPI.Business", an assembly-qualified type name.
		this.TableDefinition.TableClassName = System.Reflection.Assembly.CreateQualifiedName("RESTfulAPI.Business", "RESTfulAPI.Business.SuppliersTable");
		xmlDef.InitializeTableDefinition(this.TableDefinition);
		
		
		// This value is read from the XML definition and copied to the adapter below, so the table
		// and its adapter share one connection name.
		this.ConnectionName = xmlDef.GetConnectionName();

		//RecordClassName provides the basis for dynamic record creation.
		this.RecordClassName = System.Reflection.Assembly.CreateQualifiedName("RESTfulAPI.Business", "RESTfulAPI.Business.SuppliersRecord");

		this.ApplicationName = "RESTfulAPI";
		
		// The adapter gets its connection name right after it is created, before anything can
		// query through it.
		this.DataAdapter = new RESTfulAPI.Data.SuppliersSqlTable();
		((RESTfulAPI.Data.SuppliersSqlTable)this.DataAdapter).ConnectionName = this.ConnectionName;

		// This copies the adapter's metadata into the definition, so it must follow the adapter
		// assignment above.
		this.TableDefinition.AdapterMetaData = this.DataAdapter.AdapterMetaData;
		
		
		// Each column property reads ColumnList by position, so these assignments depend on the
		// XML listing the columns in this order.
		this.SupplierIDColumn.CodeName = "SupplierID";
		this.CompanyNameColumn.CodeName = "CompanyName";
		this.ContactNameColumn.CodeName = "ContactName";
		this.ContactTitleColumn.CodeName = "ContactTitle";
		this.AddressColumn.CodeName = "Address";
		this.CityColumn.CodeName = "City";
		this.RegionColumn.CodeName = "Region";
		this.PostalCodeColumn.CodeName = "PostalCode";
		this.CountryColumn.CodeName = "Country";
		this.PhoneColumn.CodeName = "Phone";
		this.FaxColumn.CodeName = "Fax";
		this.HomePageColumn.CodeName = "HomePage";
		
	}
#endregion // Constructors

#region Helper Properties

	/// <summary>
	/// This is index 0 of the column list, and the cast throws if the XML places a non-number
	/// column there. The same positional rule holds for indexes 1 to 11 below.
	/// </summary>
	public BaseClasses.Data.NumberColumn SupplierIDColumn
	{
		get
		{
			return (BaseClasses.Data.NumberColumn)this.TableDefinition.ColumnList[0];
		}
	}

	/// <summary>
	/// This static shortcut resolves the column through SuppliersTable.Instance, so it reflects
	/// that instance's definition. Each static column property below follows the same pattern.
	/// </summary>
	public static BaseClasses.Data.NumberColumn SupplierID
	{
		get
		{
			return SuppliersTable.Instance.SupplierIDColumn;
		}
	}

	public BaseClasses.Data.StringColumn CompanyNameColumn
	{
		get
		{
			return (BaseClasses.Data.StringColumn)this.TableDefinition.ColumnList[1];
		}
	}

	public static BaseClasses.Data.StringColumn CompanyName
	{
		get
		{
			return SuppliersTable.Instance.CompanyNameColumn;
		}
	}

	public BaseClasses.Data.StringColumn ContactNameColumn
	{
		get
		{
			return (BaseClasses.Data.StringColumn)this.TableDefinition.ColumnList[2];
		}
	}

	public static BaseClasses.Data.StringColumn ContactName
	{
		get
		{
			return SuppliersTable.Instance.ContactNameColumn;
		}
	}

	public BaseClasses.Data.StringColumn ContactTitleColumn
	{
		get
		{
			return (BaseClasses.Data.StringColumn)this.TableDefinition.ColumnList[3];
		}
	}

	public static BaseClasses.Data.StringColumn ContactTitle
	{
		get
		{
			return SuppliersTable.Instance.ContactTitleColumn;
		}
	}

	public BaseClasses.Data.StringColumn AddressColumn
	{
		get
		{
			return (BaseClasses.Data.StringColumn)this.TableDefinition.ColumnList[4];
		}
	}

	public static BaseClasses.Data.StringColumn Address
	{
		get
		{
			return SuppliersTable.Instance.AddressColumn;
		}
	}

	public BaseClasses.Data.StringColumn CityColumn
	{
		get
		{
			return (BaseClasses.Data.StringColumn)this.TableDefinition.ColumnList[5];
		}
	}

	public static BaseClasses.Data.StringColumn City
	{
		get
		{
			return SuppliersTable.Instance.CityColumn;
		}
	}

	public BaseClasses.Data.StringColumn RegionColumn
	{
		get
		{
			return (BaseClasses.Data.StringColumn)this.TableDefinition.ColumnList[6];
		}
	}

	public static BaseClasses.Data.StringColumn Region
	{
		get
		{
			return SuppliersTable.Instance.RegionColumn;
		}
	}

	public BaseClasses.Data.StringColumn PostalCodeColumn
	{
		get
		{
			return (BaseClasses.Data.StringColumn)this.TableDefinition.ColumnList[7];
		}
	}

	public static BaseClasses.Data.StringColumn PostalCode
	{
		get
		{
			return SuppliersTable.Instance.PostalCodeColumn;
		}
	}

	public BaseClasses.Data.StringColumn CountryColumn
	{
		get
		{
			return (BaseClasses.Data.StringColumn)this.TableDefinition.ColumnList[8];
		}
	}

	public static BaseClasses.Data.StringColumn Country
	{
		get
		{
			return SuppliersTable.Instance.CountryColumn;
		}
	}

	public BaseClasses.Data.StringColumn PhoneColumn
	{
		get
		{
			return (BaseClasses.Data.StringColumn)this.TableDefinition.ColumnList[9];
		}
	}

	public static BaseClasses.Data.StringColumn Phone
	{
		get
		{
			return SuppliersTable.Instance.PhoneColumn;
		}
	}

	public BaseClasses.Data.StringColumn FaxColumn
	{
		get
		{
			return (BaseClasses.Data.StringColumn)this.TableDefinition.ColumnList[10];
		}
	}

	public static BaseClasses.Data.StringColumn Fax
	{
		get
		{
			return SuppliersTable.Instance.FaxColumn;
		}
	}

	/// <summary>
	/// Index 11 is read as a ClobColumn rather than a StringColumn, so HomePage uses the large-text
	/// column type.
	/// </summary>
	public BaseClasses.Data.ClobColumn HomePageColumn
	{
		get
		{
			return (BaseClasses.Data.ClobColumn)this.TableDefinition.ColumnList[11];
		}
	}

	public static BaseClasses.Data.ClobColumn HomePage
	{
		get
		{
			return SuppliersTable.Instance.HomePageColumn;
		}
	}

#endregion

#region Public Static Methods

	/// <summary>
	/// This requests page 0 with a page size of 1073741824 (2^30), so one call returns every
	/// matching row up to that count. The next three overloads do the same.
	/// </summary>
	public static SuppliersRecord[] GetRecords(string where)
	{
		return SuppliersTable.GetRecords(where, null, 0, 1073741824);
	}
	
	public static SuppliersRecord[] GetRecords(BaseClasses.Data.BaseFilter join, string where)
	{
		return SuppliersTable.GetRecords(join, where, null, 0, 1073741824);
	}
	
	public static SuppliersRecord[] GetRecords(string where, OrderBy orderBy)
	{
		return SuppliersTable.GetRecords(where, orderBy, 0, 1073741824);
	}
	
	public static SuppliersRecord[] GetRecords(BaseClasses.Data.BaseFilter join, string where, OrderBy orderBy)
	{
		return SuppliersTable.GetRecords(join, where, orderBy, 0, 1073741824);
	}
	
	//overload using string instead of sqlfilter/whereclause
	public static SuppliersRecord[] GetRecords(string where, OrderBy orderBy, int pageIndex, int pageSize)
	{
		// A null, empty or whitespace-only where gives no filter, so all rows are read. For
		// example, "  " trims to "" and is skipped.
		BaseClasses.Data.SqlFilter whereFilter = null ;
		if (where != null && where.Trim() != "")
		{
		    whereFilter = new SqlFilter(where);
		}
		
		//we're not joining on anything
		BaseClasses.Data.BaseFilter join = null;
		
		System.Collections.ArrayList recordList = SuppliersTable.Instance.GetRecordList(join, whereFilter, null, orderBy, pageIndex, pageSize);
		// Type.GetType gets a name with no assembly part, so the type is looked up in the calling
		// assembly and the core library. The ArrayList is then copied into a typed SuppliersRecord
		// array.
		return (SuppliersRecord[])(recordList.ToArray(Type.GetType("RESTfulAPI.Business.SuppliersRecord")));
	}
	
	/// <summary>
	/// This works like the previous overload, but the caller's join filter is passed through
	/// alongside the where filter.
	/// </summary>
	public static SuppliersRecord[] GetRecords(BaseClasses.Data.BaseFilter join, string where, OrderBy orderBy, int pageIndex, int pageSize)
	{
		BaseClasses.Data.SqlFilter whereFilter = null ;
		if (where != null && where.Trim() != "")
		{
		    whereFilter = new SqlFilter(where);
		}
		
		System.Collections.ArrayList recordList = SuppliersTable.Instance.GetRecordList(join, whereFilter, null, orderBy, pageIndex, pageSize);
		return (SuppliersRecord[])(recordList.ToArray(Type.GetType("RESTfulAPI.Business.SuppliersRecord")));
	}
	
	//overload using WhereClause (see comment in BaseTable.cs)
	public static SuppliersRecord[] GetRecords(BaseClasses.Data.WhereClause where, OrderBy orderBy, int pageIndex, int pageSize)
	{
		BaseClasses.Data.BaseFilter join = null;
		// where must be non-null here, because GetFilter is called on it without a check, unlike
		// in the string overloads.
		System.Collections.ArrayList recordList = SuppliersTable.Instance.GetRecordList(join, where.GetFilter(), null, orderBy, pageIndex, pageSize);
		return (SuppliersRecord[])(recordList.ToArray(Type.GetType("RESTfulAPI.Business.SuppliersRecord")));
	}
	
	public static SuppliersRecord[] GetRecords(BaseClasses.Data.BaseFilter join, BaseClasses.Data.WhereClause where, OrderBy orderBy, int pageIndex, int pageSize)
	{
		System.Collections.ArrayList recordList = SuppliersTable.Instance.GetRecordList(join, where.GetFilter(), null, orderBy, pageIndex, pageSize);
		return (SuppliersRecord[])(recordList.ToArray(Type.GetType("RESTfulAPI.Business.SuppliersRecord")));
	}
	
	//overload using WhereClause, but return totalRecords
	public static SuppliersRecord[] GetRecords(BaseClasses.Data.WhereClause where, OrderBy orderBy, int pageIndex, int pageSize, ref int totalRecords)
	{
        // we're not using a join here
		BaseClasses.Data.BaseFilter join = null;
		// GetRecordList fills totalRecords through the ref parameter, so a caller receives one
		// page of records together with the full match count.
		System.Collections.ArrayList recordList = SuppliersTable.Instance.GetRecordList(join, where.GetFilter(), null, orderBy, pageIndex, pageSize, ref totalRecords);
		return (SuppliersRecord[])(recordList.ToArray(Type.GetType("RESTfulAPI.Business.SuppliersRecord")));
	}
	
	/// <summary>
	/// This is the join-aware form of the previous overload and fills totalRecords the same way.
	/// </summary>
	public static SuppliersRecord[] GetRecords(BaseClasses.Data.BaseFilter join, BaseClasses.Data.WhereClause where, OrderBy orderBy, int pageIndex, int pageSize, ref int totalRecords)
	{
		System.Collections.ArrayList recordList = SuppliersTable.Instance.GetRecordList(join, where.GetFilter(), null, orderBy, pageIndex, pageSize, ref totalRecords);
		return (SuppliersRecord[])(recordList.ToArray(Type.GetType("RESTfulAPI.Business.SuppliersRecord")));
	}

	public static int PostGetRecordCount(BaseClasses.Data.SqlBuilderColumnSelection selectCols, BaseClasses.Data.BaseFilter join, BaseClasses.Data.BaseFilter finalFilter)
	{
		// This counts rows for the given column selection, join and final filter against this
		// table's definition, and casts the result to int.
		return (int)SuppliersTable.Instance.GetCountResponseForPost(SuppliersTable.Instance.TableDefinition,selectCols, join, finalFilter);
	}

	public static System.Collections.ArrayList PostGetRecordList(BaseClasses.Data.SqlBuilderColumnSelection requestedSelection, BaseClasses.Data.SqlBuilderColumnSelection workingSelection, BaseClasses.Data.SqlBuilderColumnSelection distinctSelection, BaseClasses.Data.BaseFilter join, BaseClasses.Data.BaseFilter filter, BaseClasses.Data.GroupBy groupBy, BaseClasses.Data.OrderBy sortOrder, int startIndex, int count, ref int totalCount, bool fromDataSource, BaseClasses.Data.KeylessVirtualTable table = null, bool isGetColumnValues = false)
	{
		System.Collections.ArrayList recordList = null;
		// With no virtual table, records come from this table's own definition; otherwise the
		// given virtual table answers the request.
		bool usePost = table == null;
		if (usePost)
		{
		recordList = SuppliersTable.Instance.GetRecordListResponseForPost(SuppliersTable.Instance.TableDefinition, requestedSelection, workingSelection, distinctSelection, join, filter, groupBy, sortOrder, startIndex, count, ref totalCount, fromDataSource, isGetColumnValues);
		}
		else
		{
			usePost = table != null;
			if (usePost)
			{
				// The virtual table receives the same selection, filter, grouping, order and
				// paging values, with true as its last argument.
				recordList = table.GetDataSourceResponseForPost(requestedSelection,  workingSelection,  distinctSelection,  join,  filter,  groupBy,  sortOrder,  startIndex,  count, ref totalCount, true);
			}
		}
		return recordList;
	}
	
	public static int GetRecordCount(string where)
	{
		BaseClasses.Data.SqlFilter whereFilter = null ;
		if (where != null && where.Trim() != "")
		{
		    whereFilter = new SqlFilter(where);
		}
		
		// When the where text is blank this counts all rows; the join and the two trailing
		// arguments are null.
		return (int)SuppliersTable.Instance.GetRecordListCount(null, whereFilter, null, null);
	}
	
  	public static int GetRecordCount(BaseClasses.Data.BaseFilter join, string where)
  	{
  		BaseClasses.Data.SqlFilter whereFilter = null ;
		if (where != null && where.Trim() != "")
		{
		    whereFilter = new SqlFilter(where);
		}
		
		return (int)SuppliersTable.Instance.GetRecordListCount(join, whereFilter, null, null);
  	}
  	
  	//WhereClause overload
  	public static int GetRecordCount(BaseClasses.Data.WhereClause where)
  	{
		// where must be non-null, because GetFilter is called on it directly.
		return (int)SuppliersTable.Instance.GetRecordListCount(null, where.GetFilter(), null, null);
  	}
  	
  	public static int GetRecordCount(BaseClasses.Data.BaseFilter join, BaseClasses.Data.WhereClause where)
  	{
		return (int)SuppliersTable.Instance.GetRecordListCount(join, where.GetFilter(), null, null);
  	}
  	
  	public static SuppliersRecord GetRecord(string where)
  	{
  		OrderBy orderBy = null;
  		// Because no ordering is given, when several rows match, which one comes back depends on
  		// the order the data source returns them in.
  		return SuppliersTable.GetRecord(where, orderBy);
  	}
  	
  	public static SuppliersRecord GetRecord(BaseClasses.Data.BaseFilter join, string where)
  	{
  		OrderBy orderBy = null;
  		return SuppliersTable.GetRecord(join, where, orderBy);
  	}

  	public static SuppliersRecord GetRecord(string where, OrderBy orderBy)
  	{
		BaseClasses.Data.SqlFilter whereFilter = null ;
		if (where != null && where.Trim() != "")
		{
		    whereFilter = new SqlFilter(where);
		}
		
		//we're not using a join here
		BaseClasses.Data.BaseFilter join = null;
		// This asks for page 0 with page size 1, so at most one record comes back. When several
		// rows match, orderBy decides which one.
		System.Collections.ArrayList recordList = SuppliersTable.Instance.GetRecordList(join, whereFilter, null, orderBy, 0,1);
		SuppliersRecord rec = null;
		if (recordList.Count > 0)
		{
		    rec = (SuppliersRecord)recordList[0];
		}
		// When nothing matches, the result is null rather than an exception.
		return rec;
  	}
  	
  	public static SuppliersRecord GetRecord(BaseClasses.Data.BaseFilter join, string where, OrderBy orderBy)
  	{
		BaseClasses.Data.SqlFilter whereFilter = null ;
		if (where != null && where.Trim() != "")
		{
		    whereFilter = new SqlFilter(where);
		}

		// This follows the same single-row rule as the overload above, with the caller's join
		// added.
		System.Collections.ArrayList recordList = SuppliersTable.Instance.GetRecordList(join, whereFilter, null, orderBy, 0, 1);
		SuppliersRecord rec = null;
		if (recordList.Count > 0)
		{
		    rec = (SuppliersRecord)recordList[0];
		}
		return rec;
  	}
	
	public static string [] GetValues(BaseClasses.Data.BaseColumn col, WhereClause where, OrderBy orderBy, int maxItems)
 	{
		BaseClasses.Data.SqlBuilderColumnSelection sel = new BaseClasses.Data.SqlBuilderColumnSelection(false, true);
		sel.AddColumn(col);
						
		// maxItems is the page size of page 0, so at most that many column values come back as
		// strings. where must be non-null.
		return SuppliersTable.Instance.GetColumnValues(sel, null, where.GetFilter(), null, orderBy, 0, maxItems);
 	}

	public static string [] GetValues(BaseClasses.Data.BaseColumn col, BaseClasses.Data.BaseFilter join, WhereClause where, OrderBy orderBy, int maxItems)
 	{
		BaseClasses.Data.SqlBuilderColumnSelection sel = new BaseClasses.Data.SqlBuilderColumnSelection(false, true);
		sel.AddColumn(col);
				
		return SuppliersTable.Instance.GetColumnValues(sel, join, where.GetFilter(), null, orderBy, 0, maxItems);
 	}

	public static System.Data.DataTable GetDataTable(string where)
	{
		// This loads the records through the matching GetRecords overload and then converts them
		// to a DataTable. The unpaged forms read up to 1073741824 rows.
		return SuppliersTable.Instance.CreateDataTable(GetRecords(where), null);
	}
	
	public static System.Data.DataTable GetDataTable(BaseClasses.Data.BaseFilter join, string where)
	{
		return SuppliersTable.Instance.CreateDataTable(GetRecords(join, where), null);
	}

	public static System.Data.DataTable GetDataTable(string where, OrderBy orderBy)
	{
		return SuppliersTable.Instance.CreateDataTable(GetRecords(where, orderBy), null);
	}

	public static System.Data.DataTable GetDataTable(BaseClasses.Data.BaseFilter join, string where, OrderBy orderBy)
	{
		return SuppliersTable.Instance.CreateDataTable(GetRecords(join, where, orderBy), null);
	}
	
	public static System.Data.DataTable GetDataTable(string where, OrderBy orderBy, int pageIndex, int pageSize)
	{
		return SuppliersTable.Instance.CreateDataTable(GetRecords(where, orderBy, pageIndex, pageSize), null);
	}
	
	public static System.Data.DataTable GetDataTable(BaseClasses.Data.BaseFilter join, string where, OrderBy orderBy, int pageIndex, int pageSize)
	{
		return SuppliersTable.Instance.CreateDataTable(GetRecords(join, where, orderBy, pageIndex, pageSize), null);
	}
	
	public static void DeleteRecords(string where)
	{
		// Unlike the read methods, a blank where here deletes nothing rather than acting on every
		// row.
		if (where == null || where.Trim() == "")
		{
		    return;
		}
        
		BaseClasses.Data.SqlFilter whereFilter = new SqlFilter(where);
		SuppliersTable.Instance.DeleteRecordList(whereFilter);
	}
	
	public static string Export(string where)
	{
		// A blank where gives a null filter, so the export covers all rows.
		BaseClasses.Data.SqlFilter whereFilter = null;
		if (where != null && where.Trim() != "")
		{
		    whereFilter = new SqlFilter(where);
		}
	
		return SuppliersTable.Instance.ExportRecordData(whereFilter);
	}
	
	public static string Export(WhereClause where)
	{
		BaseClasses.Data.BaseFilter whereFilter = null;
		// A null WhereClause is accepted here and also exports all rows.
		if (where != null)
		{
			whereFilter = where.GetFilter();
		}
	
		return SuppliersTable.Instance.ExportRecordData(whereFilter);
	}
	
	public static string GetSum(BaseClasses.Data.BaseColumn col, WhereClause where, OrderBy orderBy, int pageIndex, int pageSize)
	{
		BaseClasses.Data.SqlBuilderColumnSelection sel = new BaseClasses.Data.SqlBuilderColumnSelection(false, false);
		// The column is added with the SUM operation, so GetColumnStatistics returns the sum as a
		// string, taken over the requested page of matching rows.
		sel.AddColumn(col, BaseClasses.Data.SqlBuilderColumnOperation.OperationType.SUM);
						
		return SuppliersTable.Instance.GetColumnStatistics(sel, null, where.GetFilter(), null, orderBy, pageIndex, pageSize);
	}

	public static string GetSum(BaseClasses.Data.BaseColumn col, BaseClasses.Data.BaseFilter join, WhereClause where, OrderBy orderBy, int pageIndex, int pageSize)
	{
		BaseClasses.Data.SqlBuilderColumnSelection sel = new BaseClasses.Data.SqlBuilderColumnSelection(false, false);
		sel.AddColumn(col, BaseClasses.Data.SqlBuilderColumnOperation.OperationType.SUM);
				
		return SuppliersTable.Instance.GetColumnStatistics(sel, join, where.GetFilter(), null, orderBy, pageIndex, pageSize);
	}
	
	public static string GetCount(BaseClasses.Data.BaseColumn col, WhereClause where, OrderBy orderBy, int pageIndex, int pageSize)
	{
		BaseClasses.Data.SqlBuilderColumnSelection sel = new BaseClasses.Data.SqlBuilderColumnSelection(false, false);
		// This works like GetSum, but with the COUNT operation on the column.
		sel.AddColumn(col, BaseClasses.Data.SqlBuilderColumnOperation.OperationType.COUNT);
						
		return SuppliersTable.Instance.GetColumnStatistics(sel, null, where.GetFilter(), null, orderBy, pageIndex, pageSize);
	}
	
	public static string GetCount(BaseClasses.Data.BaseColumn col, BaseClasses.Data.BaseFilter join, WhereClause where, OrderBy orderBy, int pageIndex, int pageSize)
	{
		BaseClasses.Data.SqlBuilderColumnSelection sel = new BaseClasses.Data.SqlBuilderColumnSelection(false, false);
		sel.AddColumn(col, BaseClasses.Data.SqlBuilderColumnOperation.OperationType.COUNT);
				
		return SuppliersTable.Instance.GetColumnStatistics(sel, join, where.GetFilter(), null, orderBy, pageIndex, pageSize);
	}
	
	public static BaseClasses.Data.BaseColumn[] GetColumns()
	{
		// Both this and GetColumnList read from the same definition; this one returns the array
		// form and the other returns the ColumnList.
		return SuppliersTable.Instance.TableDefinition.Columns;
	}
	
	public static BaseClasses.Data.ColumnList GetColumnList()
	{
		return SuppliersTable.Instance.TableDefinition.ColumnList;
	}
	
	public static IRecord CreateNewRecord()
	{
		return SuppliersTable.Instance.CreateRecord();
	}

	/// <summary>
	/// This overloaded version of the <c>CreateNewRecord</c> method 
	/// creates a new record without using any prototypes. In order 
	/// for this method to work, the table constructor should contain code 
	/// setting the column default values explicitly.
	/// </summary>
	public static IRecord CreateNewRecord(string tempId)
	{
		return SuppliersTable.Instance.CreateRecord(tempId);
	}
	
	public static bool isReadOnlyColumn(string columnName)
	{
		BaseColumn col = GetColumn(columnName);
		if (col != null)
		{
			return col.IsValuesReadOnly;
		}
		// A name that resolves to no column returns true, so it counts as read-only.
		return true;
	}

	public static BaseClasses.Data.BaseColumn GetColumn(string uniqueColumnName)
	{
		// This looks up by unique name, while GetColumnByName below looks up by internal name.
		BaseClasses.Data.BaseColumn col = SuppliersTable.Instance.TableDefinition.ColumnList.GetByUniqueName(uniqueColumnName);
		return col;
	}

	//here for backwards compatibility
	public static BaseClasses.Data.BaseColumn GetColumnByName(string name)
	{
		BaseClasses.Data.BaseColumn col = SuppliersTable.Instance.TableDefinition.ColumnList.GetByInternalName(name);
		return col;
	}

	public static SuppliersRecord GetRecord(string id, bool bMutable)
	{
		// bMutable is passed straight to GetRecordData. The result is cast, so it must be a
		// SuppliersRecord.
		return (SuppliersRecord)SuppliersTable.Instance.GetRecordData(id, bMutable);
	}
	
	public static SuppliersRecord GetRecord(KeyValue id, bool bMutable)
	{
		return (SuppliersRecord)SuppliersTable.Instance.GetRecordData(id, bMutable);
	}
#endregion

#region Default Ascending/Descending Order Methods
#endregion

#region Public Instance Methods
	public KeyValue NewRecord(
		string CompanyNameValue,
		string ContactNameValue,
		string ContactTitleValue,
		string AddressValue,
		string CityValue,
		string RegionValue,
		string PostalCodeValue,
		string CountryValue,
		string PhoneValue,
		string FaxValue,
		string HomePageValue)
	{
		// SupplierID is not set here, so its value comes from record creation. The other eleven
		// columns are set from the arguments in parameter order.
		IPrimaryKeyRecord rec = (IPrimaryKeyRecord)CreateRecord();
		rec.SetString(CompanyNameValue, this.CompanyNameColumn);
		rec.SetString(ContactNameValue, this.ContactNameColumn);
		rec.SetString(ContactTitleValue, this.ContactTitleColumn);
		rec.SetString(AddressValue, this.AddressColumn);
		rec.SetString(CityValue, this.CityColumn);
		rec.SetString(RegionValue, this.RegionColumn);
		rec.SetString(PostalCodeValue, this.PostalCodeColumn);
		rec.SetString(CountryValue, this.CountryColumn);
		rec.SetString(PhoneValue, this.PhoneColumn);
		rec.SetString(FaxValue, this.FaxColumn);
		// HomePage is a ClobColumn, yet it is still set from a plain string.
		rec.SetString(HomePageValue, this.HomePageColumn);
		rec.Create();
		// GetID is read after Create, so it returns the key as it stands once the record has been
		// created.
		return rec.GetID();
	}

	public static void DeleteRecord(KeyValue kv)
	{
		SuppliersTable.Instance.DeleteOneRecord(kv);
	}

	public static bool DoesRecordExist(KeyValue kv)
	{
		// Any exception from the lookup, whatever its cause, is taken to mean the record does not
		// exist.
		bool doesRecordExist = true;
		try
		{
			SuppliersTable.GetRecord(kv, false);
		}
		catch(Exception)
		{
			doesRecordExist = false;
		}
		return doesRecordExist;
	}
	
	public static BaseClasses.Data.ColumnList GetPrimaryKeyColumns()
	{		
		// Returns null when the table definition has no primary key.
		if (SuppliersTable.Instance.TableDefinition.PrimaryKey != null)
		{
			return SuppliersTable.Instance.TableDefinition.PrimaryKey.Columns;
		}
		return null;
	}

	public static KeyValue GetKeyValue(Object key)
	{
		// pkValue stays null when the table has no primary key. Once a key exists, key must be
		// non-null, because GetType and ToString are called on it.
		KeyValue pkValue = null;
		if (SuppliersTable.Instance.TableDefinition.PrimaryKey != null)
		{
			bool isCompositeKey = false;
			isCompositeKey = SuppliersTable.Instance.TableDefinition.PrimaryKey.IsCompositeKey;
			// Only a composite key passed as an array is split element by element. Any other key,
			// including an array given for a single-column key, is parsed from its ToString text.
			if (isCompositeKey && key.GetType().IsArray)
			{
				pkValue = new KeyValue();
				Array keyArray = (Array)key;
				if (keyArray != null)
				{
					int count = keyArray.Length;
					// here we need to define an unambiguous way to parse the key array into pk elements
					// we will use the order in which the columns appear in the columns collection
					ColumnList pk_columns = SuppliersTable.Instance.TableDefinition.PrimaryKey.Columns;
					int index = 0;
					// Array elements are matched to key columns by position, so the array needs at
					// least as many elements as there are key columns; extra elements are ignored.
					// For a key on columns A and B, {5, 7} gives A=5 and B=7.
					foreach (BaseColumn column in pk_columns)
					{
						String sKey = keyArray.GetValue(index).ToString();
						// Query-type tables name each key element by the column's unique name, and
						// all other tables by its internal name.
						if (SuppliersTable.Instance.TableDefinition.TableType == TableDefinition.TableTypes.QUERY)
						{
							pkValue.AddElement(column.UniqueName, sKey);
						}
						else
						{
							pkValue.AddElement(column.InternalName, sKey);
						}
						index ++;
					}
				}
			}
			else
			{
				pkValue = SuppliersTable.Instance.TableDefinition.PrimaryKey.ParseValue(key.ToString());
			}
		}
		return pkValue;
	}
	
	/// <summary>
	/// Get the PK from a DFKA
	/// For instance, to get the "Brands.BrandID" FK, pass in 
	/// "SupplierID" or "Supp.SupplierID_Client"
	/// Alternatively use (fully-qualified) column
	/// If format pattern is defined, it is used
	/// </summary>
	public static string GetDFKA(BaseRecord rec, BaseColumn col)
	{
		// Returns null when the column has no expandable, non-composite foreign key.
		ForeignKey fKey = SuppliersTable.Instance.TableDefinition.GetExpandableNonCompositeForeignKey(col);
		if (fKey == null) return null;
		
		string DFKADisplayString = fKey.PrimaryKeyDisplayColumns;
		// Only a display text starting with "=" is handled; any other text falls through and
		// returns null at the end.
		if (DFKADisplayString.Trim().StartsWith("="))
		{
   			String fkTableCodeName = fKey.PrimaryKeyTableDefinition.TableCodeName;
			String fkColumnName = DFKADisplayString.Trim().Trim('=').Trim();
			// A leading table code name is removed without regard to case. With code name
			// Categories, "= Categories.CategoryName" becomes "CategoryName".
			if (fkColumnName.StartsWith(fkTableCodeName + ".", StringComparison.InvariantCultureIgnoreCase))
			{
				fkColumnName = fkColumnName.Substring(fkTableCodeName.Length + 1);
			}
			BaseColumn[] pkTableCols = fKey.PrimaryKeyTableDefinition.Columns;
			foreach (BaseColumn c in pkTableCols)
			{
				// The code-name comparison is case-sensitive, and a match returns that column of
				// rec, formatted.
				if (fkColumnName == c.CodeName)
				{
					return rec.Format(c);
				}
			}
			String name = fKey.PrimaryKeyTableDefinition.TableCodeName;
			// When no column matches, the whole display text, including the "=", goes to
			// EvaluateFormula, with rec registered under the referenced table's code name.
			return RESTfulAPI.Business.SuppliersTable.EvaluateFormula(DFKADisplayString, rec, null, name);
		}
		return null;
	}
	
	/// <summary>
	/// Get the PK from a DFKA
	/// For instance, to get the "Brands.BrandID" FK, pass in 
	/// "SupplierID" or "Supp.SupplierID_Client"
	/// Alternatively use (fully-qualified) column
	/// If format pattern is defined, it is used
	/// </summary>
	public static string GetDFKA(String keyValue, BaseColumn col, string formatPattern)
	{
		// A null key gives null, while a key whose record cannot be loaded gives an empty string
		// further down.
		if (keyValue == null) return null;

		ForeignKey fKey = SuppliersTable.Instance.TableDefinition.GetExpandableNonCompositeForeignKey(col);
		if (fKey == null) return null;
		
		String DFKADisplayString = fKey.PrimaryKeyDisplayColumns;
		if (DFKADisplayString.Trim().StartsWith("="))
		{
			string tableCodeName = fKey.PrimaryKeyTableDefinition.TableCodeName;
			// The referenced table object is looked up by its code name, and the cast requires it
			// to be a PrimaryKeyTable.
			PrimaryKeyTable fTable = (PrimaryKeyTable)global::DatabaseObjects.GetTableObject(tableCodeName);
			
			BaseRecord rec = null;
			if (fTable != null)
			{
				try
				{
					// Any failure while loading the record is caught and treated the same as a
					// missing record.
					rec = fTable.GetRecordData(keyValue, false);
				}
				catch { rec = null; }
			}
			if (rec == null) return "";  // Possible bad key value

			String fkTableCodeName = fKey.PrimaryKeyTableDefinition.TableCodeName;
			String fkColumnName = DFKADisplayString.Trim().Trim('=').Trim();
			if (fkColumnName.StartsWith(fkTableCodeName + ".", StringComparison.InvariantCultureIgnoreCase))
			{
				fkColumnName = fkColumnName.Substring(fkTableCodeName.Length + 1);
			}
			// From here on the steps match the record-based overload, but they run on the record
			// loaded for keyValue.
			BaseColumn[] pkTableCols = fKey.PrimaryKeyTableDefinition.Columns;
			foreach (BaseColumn c in pkTableCols)
			{
				if (fkColumnName == c.CodeName)
				{
					return rec.Format(c);
				}
			}
			return SuppliersTable.EvaluateFormula(DFKADisplayString, rec, null, tableCodeName);
		}
		return null;
	}
	
	public static string EvaluateFormula(string formula, BaseClasses.Data.BaseRecord dataSourceForEvaluate, string format, string name)
	{
  		// A new evaluator is built on each call, so no variables carry over from one formula to
  		// the next.
  		RESTfulAPI.Data.BaseFormulaEvaluator eval = new RESTfulAPI.Data.BaseFormulaEvaluator();
  		// The record is registered as a variable under name only when it is non-null, and it also
  		// becomes the evaluator's data source.
  		if (dataSourceForEvaluate != null)
  			eval.Evaluator.Variables.Add(name, dataSourceForEvaluate);
  		
  		eval.DataSource = dataSourceForEvaluate;
  		
  		Object val = eval.Evaluate(formula);
  		// A null result gives an empty string rather than null.
  		if (val == null) return "";
  		// A non-empty format is applied through BaseFormulaUtilsGEN.Format; otherwise the value's
  		// ToString text is returned.
  		if (!String.IsNullOrEmpty(format))
  			return RESTfulAPI.Data.BaseFormulaUtilsGEN.Format(val, format);
  		return val.ToString();
	}
	
	public static string EvaluateFormula(string formula)
	{
		// Evaluates with no record, no format and no variable name.
		return SuppliersTable.EvaluateFormula(formula, null, null, null);
	}

#endregion
#region Class Specific Code

#endregion
}

} // End of namespace
