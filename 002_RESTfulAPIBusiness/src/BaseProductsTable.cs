/*
 * Wraps one product table behind static helpers that read, count, aggregate, export, create and
 * delete its rows. Initialize loads the XML table definition, binds a ProductsSqlTable adapter and
 * names the eleven columns. Almost every static helper then forwards to the object returned by
 * ProductsTable.Instance. String conditions become SqlFilter objects, WhereClause arguments supply
 * their own filter, and an optional join filter is passed through unchanged. The last part maps
 * key objects to KeyValue instances and resolves display text for foreign-key columns through a
 * formula evaluator.
 */
using System;

namespace RESTfulAPI.Business
{
  
#region "BaseProductsTable class"

[System.Serializable()]
public class BaseProductsTable : BaseClasses.Data.PrimaryKeyTable
{
	/// <summary>
	/// XML produced by ProductsDefinition, read once per instance; Initialize parses it to build
	/// the table definition.
	/// </summary>
	private readonly string TableDefinitionString = ProductsDefinition.GetXMLString();

	protected BaseProductsTable()  : base() 
	{
		// Runs during construction, so the column properties are usable as soon as an instance
		// exists.
		Initialize();
	}

	protected virtual void Initialize()
	{		
		// The parsed XML becomes the source for the column list, the connection name and adapter
		// details in the steps below.
		BaseClasses.Data.XmlTableDefinition xmlTableDefinition = new BaseClasses.Data.XmlTableDefinition(TableDefinitionString);
		base.TableDefinition = new BaseClasses.Data.TableDefinition();
		// Set before InitializeTableDefinition runs, so the definition refers to the ProductsTable
		// type rather than this base class.
		base.TableDefinition.TableClassName = System.Reflection.Assembly.CreateQualifiedName("RESTfulAPI.Business", "RESTfulAPI.Business.ProductsTable");
		// Fills the column list; the indexed column properties below read from it, so this step
		// must come before the CodeName assignments.
		xmlTableDefinition.InitializeTableDefinition(base.TableDefinition);

		base.ConnectionName = xmlTableDefinition.GetConnectionName();
		base.RecordClassName = System.Reflection.Assembly.CreateQualifiedName("RESTfulAPI.Business", "RESTfulAPI.Business.ProductsRecord");
		base.ApplicationName = "RESTfulAPI";

		// The adapter takes the connection name read from the XML, and its metadata is copied into
		// the table definition on the next lines.
		base.DataAdapter = new RESTfulAPI.Data.ProductsSqlTable();
		
		((RESTfulAPI.Data.ProductsSqlTable)this.DataAdapter).ConnectionName = base.ConnectionName;
		base.TableDefinition.AdapterMetaData = base.DataAdapter.AdapterMetaData;

		// Each property used here casts a fixed ColumnList position, so the XML column order must
		// match the indexes those properties use.
		ProductIDColumn.CodeName = "ProductID";
		ProductNameColumn.CodeName = "ProductName";
		SupplierIDColumn.CodeName = "SupplierID";
		CategoryIDColumn.CodeName = "CategoryID";
		QuantityPerUnitColumn.CodeName = "QuantityPerUnit";
		UnitPriceColumn.CodeName = "UnitPrice";
		UnitsInStockColumn.CodeName = "UnitsInStock";
		UnitsOnOrderColumn.CodeName = "UnitsOnOrder";
		ReorderLevelColumn.CodeName = "ReorderLevel";
		DiscontinuedColumn.CodeName = "Discontinued";
		PhotoColumn.CodeName = "Photo";
	}

#region Entity properties
	/// <summary>
	/// Column 0 of the definition; the cast throws if the XML puts a column of another type at that
	/// position.
	/// </summary>
	public BaseClasses.Data.NumberColumn ProductIDColumn
	{
		get
		{
			return (BaseClasses.Data.NumberColumn)this.TableDefinition.ColumnList[0];
		}
	}
		
	/// <summary>
	/// Static shortcut to the same column on the ProductsTable.Instance object; each static column
	/// property below follows this pattern.
	/// </summary>
	public static BaseClasses.Data.NumberColumn ProductID
	{
		get
		{
			return ProductsTable.Instance.ProductIDColumn;
		}
	}
		
	public BaseClasses.Data.StringColumn ProductNameColumn
	{
		get
		{
			return (BaseClasses.Data.StringColumn)this.TableDefinition.ColumnList[1];
		}
	}
		
	public static BaseClasses.Data.StringColumn ProductName
	{
		get
		{
			return ProductsTable.Instance.ProductNameColumn;
		}
	}
		
	public BaseClasses.Data.NumberColumn SupplierIDColumn
	{
		get
		{
			return (BaseClasses.Data.NumberColumn)this.TableDefinition.ColumnList[2];
		}
	}
		
	public static BaseClasses.Data.NumberColumn SupplierID
	{
		get
		{
			return ProductsTable.Instance.SupplierIDColumn;
		}
	}
		
	public BaseClasses.Data.NumberColumn CategoryIDColumn
	{
		get
		{
			return (BaseClasses.Data.NumberColumn)this.TableDefinition.ColumnList[3];
		}
	}
		
	public static BaseClasses.Data.NumberColumn CategoryID
	{
		get
		{
			return ProductsTable.Instance.CategoryIDColumn;
		}
	}
		
	public BaseClasses.Data.StringColumn QuantityPerUnitColumn
	{
		get
		{
			return (BaseClasses.Data.StringColumn)this.TableDefinition.ColumnList[4];
		}
	}
		
	public static BaseClasses.Data.StringColumn QuantityPerUnit
	{
		get
		{
			return ProductsTable.Instance.QuantityPerUnitColumn;
		}
	}
		
	public BaseClasses.Data.CurrencyColumn UnitPriceColumn
	{
		get
		{
			return (BaseClasses.Data.CurrencyColumn)this.TableDefinition.ColumnList[5];
		}
	}
		
	public static BaseClasses.Data.CurrencyColumn UnitPrice
	{
		get
		{
			return ProductsTable.Instance.UnitPriceColumn;
		}
	}
		
	public BaseClasses.Data.NumberColumn UnitsInStockColumn
	{
		get
		{
			return (BaseClasses.Data.NumberColumn)this.TableDefinition.ColumnList[6];
		}
	}
		
	public static BaseClasses.Data.NumberColumn UnitsInStock
	{
		get
		{
			return ProductsTable.Instance.UnitsInStockColumn;
		}
	}
		
	public BaseClasses.Data.NumberColumn UnitsOnOrderColumn
	{
		get
		{
			return (BaseClasses.Data.NumberColumn)this.TableDefinition.ColumnList[7];
		}
	}
		
	public static BaseClasses.Data.NumberColumn UnitsOnOrder
	{
		get
		{
			return ProductsTable.Instance.UnitsOnOrderColumn;
		}
	}
		
	public BaseClasses.Data.NumberColumn ReorderLevelColumn
	{
		get
		{
			return (BaseClasses.Data.NumberColumn)this.TableDefinition.ColumnList[8];
		}
	}
		
	public static BaseClasses.Data.NumberColumn ReorderLevel
	{
		get
		{
			return ProductsTable.Instance.ReorderLevelColumn;
		}
	}
		
	public BaseClasses.Data.BooleanColumn DiscontinuedColumn
	{
		get
		{
			return (BaseClasses.Data.BooleanColumn)this.TableDefinition.ColumnList[9];
		}
	}
		
	public static BaseClasses.Data.BooleanColumn Discontinued
	{
		get
		{
			return ProductsTable.Instance.DiscontinuedColumn;
		}
	}
		
	public BaseClasses.Data.ImageColumn PhotoColumn
	{
		get
		{
			return (BaseClasses.Data.ImageColumn)this.TableDefinition.ColumnList[10];
		}
	}
		
	public static BaseClasses.Data.ImageColumn Photo
	{
		get
		{
			return ProductsTable.Instance.PhotoColumn;
		}
	}
		

#endregion

	/// <summary>
	/// Page 0 with a page size of 1073741824 (2^30), so one page holds every row up to that count.
	/// </summary>
	static public ProductsRecord[] GetRecords(string where)
	{
		return GetRecords(where, null, 0, 1073741824);
	}

	static public ProductsRecord[] GetRecords(BaseClasses.Data.BaseFilter join, string where)
	{
		return GetRecords(join,where, null, 0, 1073741824);
	}

	static public ProductsRecord[] GetRecords(string where, BaseClasses.Data.OrderBy orderBy)
	{
		return GetRecords(where, orderBy, 0, 1073741824);
	}

	static public ProductsRecord[] GetRecords(BaseClasses.Data.BaseFilter join, string where, BaseClasses.Data.OrderBy orderBy)
	{
		return GetRecords(join, where, orderBy, 0, 1073741824);
	}

	/// <summary>
	/// A null or whitespace-only condition leaves the filter null; for example "  " trims to "" and
	/// no filter is sent.
	/// </summary>
	static public ProductsRecord[] GetRecords(string where, BaseClasses.Data.OrderBy orderBy, int pageIndex, int pageSize)
	{
		BaseClasses.Data.SqlFilter sqlfilter = null;
		if ((where != null ) && (where.Trim() != ""))
		{
			sqlfilter = new BaseClasses.Data.SqlFilter(where);
		}
		BaseClasses.Data.BaseFilter join = null;
		System.Collections.ArrayList recordsArray =
			ProductsTable.Instance.GetRecordList(join, sqlfilter, null, orderBy, pageIndex, pageSize);
		// ToArray with the record type yields a ProductsRecord[], so the cast succeeds; an empty
		// result gives an empty array rather than null.
		return (ProductsRecord[])(recordsArray.ToArray(Type.GetType("RESTfulAPI.Business.ProductsRecord")));
	}

	static public ProductsRecord[] GetRecords(BaseClasses.Data.BaseFilter join, string where, BaseClasses.Data.OrderBy orderBy, int pageIndex, int pageSize)
	{
		BaseClasses.Data.SqlFilter sqlfilter = null;
		if ((where != null ) && (where.Trim() != ""))
		{
			sqlfilter = new BaseClasses.Data.SqlFilter(where);
		}
		System.Collections.ArrayList recordsArray =
			ProductsTable.Instance.GetRecordList(join, sqlfilter, null, orderBy, pageIndex, pageSize);
		return (ProductsRecord[])(recordsArray.ToArray(Type.GetType("RESTfulAPI.Business.ProductsRecord")));
	}

	/// <summary>
	/// where must not be null, because GetFilter is called on it without a check.
	/// </summary>
	static public ProductsRecord[] GetRecords(BaseClasses.Data.WhereClause where, BaseClasses.Data.OrderBy orderBy, int pageIndex, int pageSize)
	{
		BaseClasses.Data.BaseFilter join = null;
		System.Collections.ArrayList recordsArray =
			ProductsTable.Instance.GetRecordList(join, where.GetFilter(), null, orderBy, pageIndex, pageSize);
		return (ProductsRecord[])(recordsArray.ToArray(Type.GetType("RESTfulAPI.Business.ProductsRecord")));
	}

	static public ProductsRecord[] GetRecords(BaseClasses.Data.BaseFilter join, BaseClasses.Data.WhereClause where, BaseClasses.Data.OrderBy orderBy, int pageIndex, int pageSize)
	{
		System.Collections.ArrayList recordsArray =
			ProductsTable.Instance.GetRecordList(join, where.GetFilter(), null, orderBy, pageIndex, pageSize);
		return (ProductsRecord[])(recordsArray.ToArray(Type.GetType("RESTfulAPI.Business.ProductsRecord")));
	}

	/// <summary>
	/// totalRecords is passed by ref to GetRecordList, which is how the caller receives a total
	/// alongside one page of records.
	/// </summary>
	static public ProductsRecord[] GetRecords(BaseClasses.Data.WhereClause where, BaseClasses.Data.OrderBy orderBy, int pageIndex, int pageSize, ref int totalRecords)
	{
		BaseClasses.Data.BaseFilter join = null;
		System.Collections.ArrayList recordsArray =
			ProductsTable.Instance.GetRecordList(join, where.GetFilter(), null, orderBy, pageIndex, pageSize, ref totalRecords);
		return (ProductsRecord[])(recordsArray.ToArray(Type.GetType("RESTfulAPI.Business.ProductsRecord")));
	}

	static public ProductsRecord[] GetRecords(BaseClasses.Data.BaseFilter join, BaseClasses.Data.WhereClause where, BaseClasses.Data.OrderBy orderBy, int pageIndex, int pageSize, ref int totalRecords)
	{
		System.Collections.ArrayList recordsArray =
			ProductsTable.Instance.GetRecordList(join, where.GetFilter(), null, orderBy, pageIndex, pageSize, ref totalRecords);
		return (ProductsRecord[])(recordsArray.ToArray(Type.GetType("RESTfulAPI.Business.ProductsRecord")));
	}
	/// <summary>
	/// Returns the count that GetCountResponseForPost gives for the column selection, join and
	/// final filter, converted to int.
	/// </summary>
	static public int PostGetRecordCount(BaseClasses.Data.SqlBuilderColumnSelection selectCols, BaseClasses.Data.BaseFilter join, BaseClasses.Data.BaseFilter finalFilter)
    {

		return (int)ProductsTable.Instance.GetCountResponseForPost(ProductsTable.Instance.TableDefinition,selectCols,join, finalFilter);
	}

	/// <summary>
	/// Selects rows from one of two sources, chosen by whether a KeylessVirtualTable is supplied.
	/// </summary>
	static public System.Collections.ArrayList PostGetRecordList(BaseClasses.Data.SqlBuilderColumnSelection requestedSelection
                                                                , BaseClasses.Data.SqlBuilderColumnSelection workingSelection
                                                                , BaseClasses.Data.SqlBuilderColumnSelection distinctSelection
                                                                , BaseClasses.Data.BaseFilter join
                                                                , BaseClasses.Data.BaseFilter filter
                                                                , BaseClasses.Data.GroupBy groupBy
                                                                , BaseClasses.Data.OrderBy sortOrder
                                                                , int startIndex
                                                                , int count
                                                                , ref int totalCount
                                                                , bool fromDataSource
                                                                , BaseClasses.Data.KeylessVirtualTable table = null
                                                                , bool isGetColumnValues = false)
    {
            
        System.Collections.ArrayList list = null;
        bool whereClauseIsFilter;
            
        // With no virtual table, the query runs against this table's definition, and
        // fromDataSource and isGetColumnValues are passed on.
        whereClauseIsFilter = table==null;
        if (whereClauseIsFilter)
                list = ProductsTable.Instance.GetRecordListResponseForPost(ProductsTable.Instance.TableDefinition
                                                                            , requestedSelection
                                                                            , workingSelection
                                                                            , distinctSelection
                                                                            ,  join
                                                                            , filter
                                                                            , groupBy
                                                                            , sortOrder
                                                                            , startIndex
                                                                            , count
                                                                            , ref totalCount
                                                                            , fromDataSource
                                                                            , isGetColumnValues);
        else
        {
            // This branch queries the supplied virtual table instead; fromDataSource and
            // isGetColumnValues are not passed, and the last argument is fixed to true.
            whereClauseIsFilter = table != null;
            if (whereClauseIsFilter)
                    list = table.GetDataSourceResponseForPost(requestedSelection
                                                                            , workingSelection
                                                                            , distinctSelection
                                                                            , join
                                                                            , filter
                                                                            , groupBy
                                                                            , sortOrder
                                                                            , startIndex
                                                                            , count
                                                                            , ref totalCount
                                                                            , true);
        }
            
            return list;
    }

	/// <summary>
	/// A blank or null condition counts every row. The long count from GetRecordListCount is cast
	/// to int.
	/// </summary>
	static public int GetRecordCount(string where)
	{
		BaseClasses.Data.SqlFilter sqlfilter = null;
		if ((where != null ) && (where.Trim() != ""))
		{
			sqlfilter = new BaseClasses.Data.SqlFilter(where);
		}

		return (int)ProductsTable.Instance.GetRecordListCount(null, sqlfilter, null, null);
	}

	static public int GetRecordCount(BaseClasses.Data.BaseFilter join, string where)
	{
		BaseClasses.Data.SqlFilter sqlfilter = null;
		if ((where != null ) && (where.Trim() != ""))
		{
			sqlfilter = new BaseClasses.Data.SqlFilter(where);
		}

		return (int)ProductsTable.Instance.GetRecordListCount(join, sqlfilter, null, null);
	}

	static public int GetRecordCount(BaseClasses.Data.WhereClause where)
	{
		return (int)ProductsTable.Instance.GetRecordListCount(null, where.GetFilter(), null, null);
	}

	static public int GetRecordCount(BaseClasses.Data.BaseFilter join, BaseClasses.Data.WhereClause where)
	{
		return (int)ProductsTable.Instance.GetRecordListCount(join, where.GetFilter(), null, null);
	}

	/// <summary>
	/// Sends a null OrderBy, so with several matches the row returned depends on the data source.
	/// </summary>
	static public ProductsRecord GetRecord(string where)
	{
		BaseClasses.Data.OrderBy orderBy = null;
		return GetRecord(where, orderBy);
	}

	static public ProductsRecord GetRecord(BaseClasses.Data.BaseFilter join, string where)
	{
		BaseClasses.Data.OrderBy orderBy = null;
		return GetRecord(join, where, orderBy);
	}

	/// <summary>
	/// Reads page 0 with size 1. It returns the first record in orderBy order, or null when nothing
	/// matches.
	/// </summary>
	static public ProductsRecord GetRecord(string where, BaseClasses.Data.OrderBy orderBy)
	{
		BaseClasses.Data.SqlFilter sqlfilter = null;
		if ((where != null ) && (where.Trim() != ""))
		{
			sqlfilter = new BaseClasses.Data.SqlFilter(where);
		}
		BaseClasses.Data.BaseFilter join = null;
		System.Collections.ArrayList recordsArray =
			ProductsTable.Instance.GetRecordList(join, sqlfilter, null, orderBy, 0, 1);
		ProductsRecord rec = null;
		if (recordsArray.Count > 0)
		{
			rec = (ProductsRecord)recordsArray[0];
		}

		return rec;
	}

	static public ProductsRecord GetRecord(BaseClasses.Data.BaseFilter join, string where, BaseClasses.Data.OrderBy orderBy)
	{
		BaseClasses.Data.SqlFilter sqlfilter = null;
		if ((where != null ) && (where.Trim() != ""))
		{
			sqlfilter = new BaseClasses.Data.SqlFilter(where);
		}

		System.Collections.ArrayList recordsArray =
			ProductsTable.Instance.GetRecordList(join, sqlfilter, null, orderBy, 0, 1);
		ProductsRecord rec = null;
		if (recordsArray.Count > 0)
		{
			rec = (ProductsRecord)recordsArray[0];
		}

		return rec;
	}

	/// <summary>
	/// maxItems becomes the page size at index 0, so at most that many values of col are returned
	/// as strings.
	/// </summary>
	static public string[] GetValues(BaseClasses.Data.BaseColumn col, BaseClasses.Data.WhereClause where, BaseClasses.Data.OrderBy orderBy, int maxItems)
	{
		BaseClasses.Data.SqlBuilderColumnSelection sqlColumns = new BaseClasses.Data.SqlBuilderColumnSelection(false, true);
		sqlColumns.AddColumn(col);
		return ProductsTable.Instance.GetColumnValues(sqlColumns, null, where.GetFilter(), null, orderBy, 0, maxItems);
	}

	static public string[] GetValues(BaseClasses.Data.BaseColumn col, BaseClasses.Data.BaseFilter join, BaseClasses.Data.WhereClause where, BaseClasses.Data.OrderBy orderBy, int maxItems)
	{
		BaseClasses.Data.SqlBuilderColumnSelection sqlColumns = new BaseClasses.Data.SqlBuilderColumnSelection(false, true);
		sqlColumns.AddColumn(col);
		return ProductsTable.Instance.GetColumnValues(sqlColumns, join, where.GetFilter(), null, orderBy, 0, maxItems);
	}


	/// <summary>
	/// Built from GetRecords, so the same blank-condition rule and the 2^30 row page apply before
	/// the rows are copied into a DataTable.
	/// </summary>
	static public System.Data.DataTable GetDataTable(string where)
	{
		ProductsRecord[] recs = GetRecords(where);
		return ProductsTable.Instance.CreateDataTable(recs, null);
	}

	static public System.Data.DataTable GetDataTable(BaseClasses.Data.BaseFilter join, string where)
	{
		ProductsRecord[] recs = GetRecords(join, where);
		return ProductsTable.Instance.CreateDataTable(recs, null);
	}

	static public System.Data.DataTable GetDataTable(string where, BaseClasses.Data.OrderBy orderBy)
	{
		ProductsRecord[] recs = GetRecords(where, orderBy);
		return ProductsTable.Instance.CreateDataTable(recs, null);
	}

	static public System.Data.DataTable GetDataTable(BaseClasses.Data.BaseFilter join, string where, BaseClasses.Data.OrderBy orderBy)
	{
		ProductsRecord[] recs = GetRecords(join, where, orderBy);
		return ProductsTable.Instance.CreateDataTable(recs, null);
	}

	static public System.Data.DataTable GetDataTable(string where, BaseClasses.Data.OrderBy orderBy, int pageIndex, int pageSize)
	{
		ProductsRecord[] recs = GetRecords(where, orderBy, pageIndex, pageSize);
		return ProductsTable.Instance.CreateDataTable(recs, null);
	}

	static public System.Data.DataTable GetDataTable(BaseClasses.Data.BaseFilter join, string where, BaseClasses.Data.OrderBy orderBy, int pageIndex, int pageSize)
	{
		ProductsRecord[] recs = GetRecords(join, where, orderBy, pageIndex, pageSize);
		return ProductsTable.Instance.CreateDataTable(recs, null);
	}

	/// <summary>
	/// An empty or whitespace-only condition returns without deleting anything; only a non-blank
	/// condition reaches DeleteRecordList.
	/// </summary>
	static public void DeleteRecords(string where)
	{
		if ((where == null) || (where.Trim() == ""))
		{
			return;
		}
		else
		{
			BaseClasses.Data.SqlFilter sqlfilter = new BaseClasses.Data.SqlFilter(where);
			ProductsTable.Instance.DeleteRecordList(sqlfilter);
		}
	}

	/// <summary>
	/// A blank condition sends a null filter to ExportRecordData, as in the read helpers.
	/// </summary>
	static public string Export(string where)
	{
		BaseClasses.Data.SqlFilter sqlfilter = null;
		if ((where != null ) && (where.Trim() != ""))
		{
			sqlfilter = new BaseClasses.Data.SqlFilter(where);
		}
		return ProductsTable.Instance.ExportRecordData(sqlfilter);
	}

	/// <summary>
	/// Unlike the other WhereClause overloads, this one accepts null and then exports with a null
	/// filter.
	/// </summary>
	static public string Export(BaseClasses.Data.WhereClause where)
	{
		BaseClasses.Data.BaseFilter whereFilter = null;
		if (where != null)
		{
			whereFilter = where.GetFilter();
		}
		return ProductsTable.Instance.ExportRecordData(whereFilter);
	}

	/// <summary>
	/// The Sum result comes back from GetColumnStatistics as a string; paging arguments are passed
	/// through unchanged.
	/// </summary>
	static public string GetSum(BaseClasses.Data.BaseColumn col, BaseClasses.Data.WhereClause where, BaseClasses.Data.OrderBy orderBy, int pageIndex, int pageSize)
	{
		BaseClasses.Data.SqlBuilderColumnSelection sqlColumns = new BaseClasses.Data.SqlBuilderColumnSelection(false, false);
		sqlColumns.AddColumn(col, BaseClasses.Data.SqlBuilderColumnOperation.OperationType.Sum);
		return ProductsTable.Instance.GetColumnStatistics(sqlColumns, null, where.GetFilter(), null, orderBy, pageIndex, pageSize);
	}

	static public string GetSum(BaseClasses.Data.BaseColumn col, BaseClasses.Data.BaseFilter join, BaseClasses.Data.WhereClause where, BaseClasses.Data.OrderBy orderBy, int pageIndex, int pageSize)
	{
		BaseClasses.Data.SqlBuilderColumnSelection sqlColumns = new BaseClasses.Data.SqlBuilderColumnSelection(false, false);
		sqlColumns.AddColumn(col, BaseClasses.Data.SqlBuilderColumnOperation.OperationType.Sum);
		return ProductsTable.Instance.GetColumnStatistics(sqlColumns, join, where.GetFilter(), null, orderBy, pageIndex, pageSize);
	}

	/// <summary>
	/// Same as GetSum but requests a Count operation on col.
	/// </summary>
	static public string GetCount(BaseClasses.Data.BaseColumn col, BaseClasses.Data.WhereClause where, BaseClasses.Data.OrderBy orderBy, int pageIndex, int pageSize)
	{
		BaseClasses.Data.SqlBuilderColumnSelection sqlColumns = new BaseClasses.Data.SqlBuilderColumnSelection(false, false);
		sqlColumns.AddColumn(col, BaseClasses.Data.SqlBuilderColumnOperation.OperationType.Count);
		return ProductsTable.Instance.GetColumnStatistics(sqlColumns, null, where.GetFilter(), null, orderBy, pageIndex, pageSize);
	}

	static public string GetCount(BaseClasses.Data.BaseColumn col, BaseClasses.Data.BaseFilter join, BaseClasses.Data.WhereClause where, BaseClasses.Data.OrderBy orderBy, int pageIndex, int pageSize)
	{
		BaseClasses.Data.SqlBuilderColumnSelection sqlColumns = new BaseClasses.Data.SqlBuilderColumnSelection(false, false);
		sqlColumns.AddColumn(col, BaseClasses.Data.SqlBuilderColumnOperation.OperationType.Count);
		return ProductsTable.Instance.GetColumnStatistics(sqlColumns, join, where.GetFilter(), null, orderBy, pageIndex, pageSize);
	}

	static public BaseClasses.Data.BaseColumn[] GetColumns()
	{
		return ProductsTable.Instance.TableDefinition.Columns;
	}

	static public BaseClasses.Data.ColumnList GetColumnList()
	{
		return ProductsTable.Instance.TableDefinition.ColumnList;
	}

	static public BaseClasses.IRecord CreateNewRecord()
	{
		return ProductsTable.Instance.CreateRecord();
	}

	static public BaseClasses.IRecord CreateNewRecord(string tempId)
	{
		return ProductsTable.Instance.CreateRecord(tempId);
	}

	/// <summary>
	/// An unknown column name returns true, so callers treat columns that can't be found as not
	/// editable.
	/// </summary>
	static public bool isReadOnlyColumn(string columnName)
	{
		BaseClasses.Data.BaseColumn col = GetColumn(columnName);
		if (col != null)
			return col.IsValuesReadOnly;
		return true;
	}

	/// <summary>
	/// Looks up by unique name; GetColumnByName below uses the internal name instead, and the two
	/// lookups may not agree.
	/// </summary>
	static public BaseClasses.Data.BaseColumn GetColumn(string uniqueColumnName)
	{
		BaseClasses.Data.BaseColumn col =
					ProductsTable.Instance.TableDefinition.ColumnList.GetByUniqueName(uniqueColumnName);
		return col;
	}

	static public BaseClasses.Data.BaseColumn GetColumnByName(string name)
	{
		BaseClasses.Data.BaseColumn col =
					ProductsTable.Instance.TableDefinition.ColumnList.GetByInternalName(name);
		return col;
	}

	/// <summary>
	/// bMutable is passed to GetRecordData unchanged; the result is cast to ProductsRecord.
	/// </summary>
	public static ProductsRecord GetRecord(string id, bool bMutable)
	{
		return (ProductsRecord)ProductsTable.Instance.GetRecordData(id, bMutable);
	}

	public static ProductsRecord GetRecord(BaseClasses.Data.KeyValue id, bool bMutable)
	{
		return (ProductsRecord)ProductsTable.Instance.GetRecordData(id, bMutable);
	}

	/// <summary>
	/// Takes every field as a string and lets SetString convert it for its column type; ProductID
	/// is not set here, and the returned key comes from GetID after Create.
	/// </summary>
	public BaseClasses.Data.KeyValue NewRecord(string ProductNameValue, string SupplierIDValue, string CategoryIDValue, string QuantityPerUnitValue, string UnitPriceValue, string UnitsInStockValue, string UnitsOnOrderValue, string ReorderLevelValue, string DiscontinuedValue, string PhotoValue)
	{
		BaseClasses.IPrimaryKeyRecord rec = (BaseClasses.IPrimaryKeyRecord)this.CreateRecord();
        rec.SetString(ProductNameValue, ProductNameColumn);
        rec.SetString(SupplierIDValue, SupplierIDColumn);
        rec.SetString(CategoryIDValue, CategoryIDColumn);
        rec.SetString(QuantityPerUnitValue, QuantityPerUnitColumn);
        rec.SetString(UnitPriceValue, UnitPriceColumn);
        rec.SetString(UnitsInStockValue, UnitsInStockColumn);
        rec.SetString(UnitsOnOrderValue, UnitsOnOrderColumn);
        rec.SetString(ReorderLevelValue, ReorderLevelColumn);
        rec.SetString(DiscontinuedValue, DiscontinuedColumn);
        rec.SetString(PhotoValue, PhotoColumn);
		rec.Create();
		return rec.GetID();
	}

	public static void DeleteRecord(BaseClasses.Data.KeyValue kv)
	{
		ProductsTable.Instance.DeleteOneRecord(kv);
	}

	/// <summary>
	/// Any exception from the lookup counts as "not found", including failures unrelated to the
	/// key.
	/// </summary>
	public static bool DoesRecordExist(BaseClasses.Data.KeyValue kv)
	{
		bool exists = true;

		try
		{
			GetRecord(kv, false);
		}
		catch (Exception)
		{
			exists = false;
		}

		return exists;
	}

	/// <summary>
	/// Null when the definition has no primary key; callers must check before iterating.
	/// </summary>
	public static BaseClasses.Data.ColumnList GetPrimaryKeyColumns()
	{
		if (ProductsTable.Instance.TableDefinition.PrimaryKey != null)
			return ProductsTable.Instance.TableDefinition.PrimaryKey.Columns;
		return null;
	}

	/// <summary>
	/// Converts a key object into a KeyValue. It returns null when the table has no primary key,
	/// and key must not be null because GetType or ToString is called on it.
	/// </summary>
	public static BaseClasses.Data.KeyValue GetKeyValue(object key)
	{
		BaseClasses.Data.KeyValue kv = null;
		if (ProductsTable.Instance.TableDefinition.PrimaryKey != null)
		{
		   bool bIsKeyComposite = false;
                    bIsKeyComposite = ProductsTable.Instance.TableDefinition.PrimaryKey.IsCompositeKey;
                    // An array is split element by element only for a composite key; any other key
                    // is parsed from its ToString text.
                    if (bIsKeyComposite && key.GetType().IsArray)
            {
				kv = new BaseClasses.Data.KeyValue();
				System.Array keyElements = (System.Array)key;

                if (keyElements != null)
                {
					int keyLen = keyElements.Length;
                            BaseClasses.Data.ColumnList keyColumns =
                                ProductsTable.Instance.TableDefinition.PrimaryKey.Columns;
                            int index = 0;
                            // Elements are matched to key columns by position. With two key
                            // columns, { 5, 7 } adds "5" for the first and "7" for the second; a
                            // shorter array throws on GetValue.
                            foreach (BaseClasses.Data.BaseColumn col in keyColumns)
                                {
						string val = keyElements.GetValue(index).ToString();

                                    // Views store key elements under the column's unique name and
                                    // tables under its internal name.
                                    if (ProductsTable.Instance.TableDefinition.TableType == BaseClasses.Data.TableDefinition.TableTypes.View)
						{
							kv.AddElement(col.UniqueName, val);
						}
						else
						{
							kv.AddElement(col.InternalName, val);
						}
						++index;
					}
				}
			}
			else
			{
				kv = ProductsTable.Instance.TableDefinition.PrimaryKey.ParseValue(key.ToString());
			}
		}
		return kv;
	}


	/// <summary>
	/// Returns display text for a foreign-key column of rec. It returns null when col has no
	/// expandable non-composite foreign key or its display setting is not a formula starting with
	/// "=".
	/// </summary>
	public static string GetDFKA(BaseClasses.Data.BaseRecord rec, BaseClasses.Data.BaseColumn col)
	{
		BaseClasses.Data.ForeignKey fk =
				ProductsTable.Instance.TableDefinition.GetExpandableNonCompositeForeignKey(col);

		if (fk == null)
			return null;

		string displayForeignKey = fk.PrimaryKeyDisplayColumns;

		if (displayForeignKey.Trim().StartsWith("="))
		{
			string tableName = fk.PrimaryKeyTableDefinition.TableCodeName;
			// Trim('=') strips every leading and trailing '=', then spaces go. For "= T.Name" with
			// table code name "T", the table prefix is dropped and "Name" remains.
			string columnName = displayForeignKey.Trim('=').Trim();
			// The table prefix is matched without regard to case, but the column code name below
			// must match exactly.
			if (columnName.StartsWith(tableName + ".", StringComparison.InvariantCultureIgnoreCase))
			{
				columnName = columnName.Substring(tableName.Length + 1);
			}
			// When the remainder names one column of the foreign table, rec is formatted with that
			// column. Otherwise the whole display text is evaluated as a formula, with rec bound
			// under the table's code name.
			foreach (BaseClasses.Data.BaseColumn column in fk.PrimaryKeyTableDefinition.Columns)
			{
				if (columnName == column.CodeName)
				{
					return rec.Format(column);
				}
			}
			string name = fk.PrimaryKeyTableDefinition.TableCodeName;
			return EvaluateFormula(displayForeignKey, rec, null, name);
		}
		return null;
	}

	/// <summary>
	/// Like the record overload, but first loads the referenced row by keyValue. A null key gives
	/// null, and a row that can't be loaded gives "".
	/// </summary>
	public static string GetDFKA(string keyValue, BaseClasses.Data.BaseColumn col, String formatPattern)
	{
		if (keyValue == null) return null;

		BaseClasses.Data.ForeignKey fk = ProductsTable.Instance.TableDefinition.GetExpandableNonCompositeForeignKey(col);

		if (fk == null)
			return null;
		string displayForeignKey = fk.PrimaryKeyDisplayColumns;
		if (displayForeignKey.Trim().StartsWith("="))
		{
			string foreignKeyTableName = fk.PrimaryKeyTableDefinition.TableCodeName;
			// The foreign table object is looked up by its code name; a failed lookup or a
			// throwing GetRecordData both lead to the "" result below.
			BaseClasses.Data.PrimaryKeyTable foreignKeyTable = (BaseClasses.Data.PrimaryKeyTable)DatabaseObjects.GetTableObject(foreignKeyTableName);
			BaseClasses.Data.BaseRecord foreignKeyRecord = null;
			if (foreignKeyTable != null)
			{
				try
				{
					foreignKeyRecord = foreignKeyTable.GetRecordData(keyValue, false);
				}
				catch { foreignKeyRecord = null; }
			}
			if (foreignKeyRecord == null) return "";
			string tableName = fk.PrimaryKeyTableDefinition.TableCodeName;
			string columnName = displayForeignKey.Trim('=').Trim();
			if (columnName.StartsWith(tableName + ".", StringComparison.InvariantCultureIgnoreCase))
			{
				columnName = columnName.Substring(tableName.Length + 1);
			}
			foreach (BaseClasses.Data.BaseColumn column in fk.PrimaryKeyTableDefinition.Columns)
			{
				if (columnName == column.CodeName)
				{
					return foreignKeyRecord.Format(column);
				}
			}
			return EvaluateFormula(displayForeignKey, foreignKeyRecord, null, foreignKeyTableName);
		}
		return null;
	}

	/// <summary>
	/// A new evaluator is made on every call. A non-null record is registered as a variable under
	/// name and also set as the data source.
	/// </summary>
	public static string EvaluateFormula(string formula, BaseClasses.Data.BaseRecord dataSourceForEvaluate, string format, string name)
	{
		RESTfulAPI.Data.BaseFormulaEvaluator evaluator = new RESTfulAPI.Data.BaseFormulaEvaluator();
		if (dataSourceForEvaluate != null)
			evaluator.Evaluator.Variables.Add(name, dataSourceForEvaluate);
		evaluator.DataSource = dataSourceForEvaluate;
		object val = evaluator.Evaluate(formula);
		// A null result becomes "", so callers never receive null from this method.
		if (val == null)
			return "";

		// A non-empty format goes through BaseFormulaUtilsGEN.Format; otherwise the value's own
		// ToString text is returned.
		if (!string.IsNullOrEmpty(format))
		{
			return RESTfulAPI.Data.BaseFormulaUtilsGEN.Format(val, format);
		}
		else
			return val.ToString();
		}
	/// <summary>
	/// Evaluates with no data source, variable name or format, so the formula can't refer to a
	/// record.
	/// </summary>
	public static string EvaluateFormula(string formula)
	{
		return EvaluateFormula(formula, null, null, null);
		}
	}
#endregion
}
