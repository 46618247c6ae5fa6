/*
 * Builds the metadata for the role table from an XML definition string, attaches a Roles1SqlTable
 * data adapter, and exposes static helpers for querying, counting, exporting, deleting and
 * formatting role records. Every static helper runs through Roles1Table.Instance, the single
 * shared instance that the derived class creates in a static readonly field, so all callers share
 * one table definition and adapter. String where clauses become SqlFilter objects only when they
 * hold non-blank text, and record lists come back as ArrayLists that are converted to typed
 * Roles1Record arrays. The foreign-key display helpers and EvaluateFormula turn a related record
 * into display text, either by formatting one matching column or by evaluating a formula.
 */
namespace RESTfulAPI.Business
{

using System;
using System.Reflection;
using BaseClasses.Data;
using BaseClasses.Data.SqlProvider;
using RESTfulAPI.Data;



/// <summary>
/// The base class for all tables (db views) in the database.
/// </summary>
/// <remarks>
/// This class is not intended to be instantiated dynamically.  Instead, please use Roles1Table.
/// </remarks>
/// <see cref="Roles1Table" />
/// 
[Serializable]
public class BaseRoles1Table : BaseClasses.Data.PrimaryKeyTable
{
    /// <summary>
    /// Field initializers run before any constructor body, so this string is already set when the
    /// constructor calls Initialize below.
    /// </summary>
    private readonly string TableDefinitionString = RESTfulAPI.Business.Roles1Definition.GetXMLString();
  
    /// <summary>
    /// Initialize is virtual and is called from here, so an override in a subclass runs before that
    /// subclass's own constructor body has run.
    /// </summary>
    protected BaseRoles1Table()
    {
        Initialize();
    }

    protected virtual void Initialize()
    {
        XmlTableDefinition xmlDef;
    
        xmlDef = new XmlTableDefinition(this.TableDefinitionString);
        this.TableDefinition = new TableDefinition();
        // Assembly.CreateQualifiedName joins the assembly name and the type name as
        // "RESTfulAPI.Business.Roles1Table, RESTfulAPI.Business". This is set before the XML fills
        // in the rest of the definition.
        this.TableDefinition.TableClassName = Assembly.CreateQualifiedName("RESTfulAPI.Business", "RESTfulAPI.Business.Roles1Table");
        xmlDef.InitializeTableDefinition(this.TableDefinition);
        // The connection name comes from the XML definition and is then handed to the adapter, so
        // the table and its adapter use the same connection.
        this.ConnectionName = xmlDef.GetConnectionName();
        this.RecordClassName = Assembly.CreateQualifiedName("RESTfulAPI.Business", "RESTfulAPI.Business.Roles1Record");
        this.ApplicationName = @"RESTfulAPI";

        this.DataAdapter = new RESTfulAPI.Data.Roles1SqlTable();
        ((RESTfulAPI.Data.Roles1SqlTable)this.DataAdapter).ConnectionName = this.ConnectionName;

        // This must follow the adapter assignment, because the metadata is read from the adapter
        // just created.
        this.TableDefinition.AdapterMetaData = this.DataAdapter.AdapterMetaData;

        // These accessors index ColumnList by position, so they only work after
        // InitializeTableDefinition has filled the list.
        this.RoleIdColumn.CodeName = @"RoleId";
        this.RoleNameColumn.CodeName = @"RoleName";
    }

    /// <summary>
    /// Picks the column by position, not by name. If the XML column order changes, the cast at
    /// index 0 can throw InvalidCastException or return the wrong column.
    /// </summary>
    public NumberColumn RoleIdColumn
    {
        get
        {
            return ((NumberColumn)(this.TableDefinition.ColumnList[0]));
        }
    }
    
    /// <summary>
    /// A static shortcut to the column on the shared instance, so callers need no table object.
    /// </summary>
    public static NumberColumn RoleId
    {
        get
        {
            return Roles1Table.Instance.RoleIdColumn;
        }
    }
    
    public StringColumn RoleNameColumn
    {
        get
        {
            return ((StringColumn)(this.TableDefinition.ColumnList[1]));
        }
    }
    
    public static StringColumn RoleName
    {
        get
        {
            return Roles1Table.Instance.RoleNameColumn;
        }
    }
    
    /// <summary>
    /// 1073741824 is 2^30. Page 0 with that page size returns up to that many rows in a single
    /// page.
    /// </summary>
    public static Roles1Record[] GetRecords(string where)
    {
        return GetRecords(where, null, 0, 1073741824);
    }
    
    public static Roles1Record[] GetRecords(BaseFilter join, string where)
    {
        return GetRecords(join, where, null, 0, 1073741824);
    }
    
    public static Roles1Record[] GetRecords(string where, OrderBy orderBy)
    {
        return GetRecords(where, orderBy, 0, 1073741824);
    }
    
    public static Roles1Record[] GetRecords(BaseFilter join, string where, OrderBy orderBy)
    {
        return GetRecords(join, where, orderBy, 0, 1073741824);
    }
    
    /// <summary>
    /// A null, empty or whitespace-only where string passes a null filter rather than an SqlFilter.
    /// For example, "  " gives null, while "RoleId = 3" is wrapped unchanged.
    /// </summary>
    public static Roles1Record[] GetRecords(string where, OrderBy orderBy, int pageIndex, int pageSize)
    {
        SqlFilter whereFilter = null;
        if ((where != null) && (where.Trim() != ""))
        {
            whereFilter = new SqlFilter(where);
        }

        BaseFilter join = null;
        // GetRecordList returns an untyped ArrayList. ToArray with the record type builds an array
        // of that element type, which can then be cast to Roles1Record[]; an element of another
        // type makes the conversion throw.
        System.Collections.ArrayList recList = Roles1Table.Instance.GetRecordList(join, whereFilter, null, orderBy, pageIndex, pageSize);
        return (Roles1Record[])recList.ToArray(Type.GetType("RESTfulAPI.Business.Roles1Record"));
    }
    
    public static Roles1Record[] GetRecords(BaseFilter join, string where, OrderBy orderBy, int pageIndex, int pageSize)
    {
        SqlFilter whereFilter = null;
        if ((where != null) && (where.Trim() != ""))
        {
            whereFilter = new SqlFilter(where);
        }

        System.Collections.ArrayList recList = Roles1Table.Instance.GetRecordList(join, whereFilter, null, orderBy, pageIndex, pageSize);
        return (Roles1Record[])recList.ToArray(Type.GetType("RESTfulAPI.Business.Roles1Record"));
    }

    /// <summary>
    /// where.GetFilter() is called directly, so a null WhereClause throws here. Pass a WhereClause
    /// object even when it holds no conditions.
    /// </summary>
    public static Roles1Record[] GetRecords(WhereClause where, OrderBy orderBy, int pageIndex, int pageSize)
    {
        BaseFilter join = null;
        System.Collections.ArrayList recList = Roles1Table.Instance.GetRecordList(join, where.GetFilter(), null, orderBy, pageIndex, pageSize);
        return (Roles1Record[])recList.ToArray(Type.GetType("RESTfulAPI.Business.Roles1Record"));      
    }

    public static Roles1Record[] GetRecords(BaseFilter join, WhereClause where, OrderBy orderBy, int pageIndex, int pageSize)
    {
        System.Collections.ArrayList recList = Roles1Table.Instance.GetRecordList(join, where.GetFilter(), null, orderBy, pageIndex, pageSize);
        return (Roles1Record[])recList.ToArray(Type.GetType("RESTfulAPI.Business.Roles1Record"));      
    }
   
    /// <summary>
    /// totalRecords is passed by reference to the instance overload, so any total it reports is
    /// written back into the caller's variable.
    /// </summary>
    public static Roles1Record[] GetRecords(WhereClause where, OrderBy orderBy, int pageIndex, int pageSize, ref int totalRecords)
    {
        BaseFilter join = null;
        System.Collections.ArrayList recList = Roles1Table.Instance.GetRecordList(join, where.GetFilter(), null, orderBy, pageIndex, pageSize, ref totalRecords);
        return (Roles1Record[])recList.ToArray(Type.GetType("RESTfulAPI.Business.Roles1Record"));
    }

    public static Roles1Record[] GetRecords(BaseFilter join, WhereClause where, OrderBy orderBy, int pageIndex, int pageSize, ref int totalRecords)
    {
        System.Collections.ArrayList recList = Roles1Table.Instance.GetRecordList(join, where.GetFilter(), null, orderBy, pageIndex, pageSize, ref totalRecords);
        return (Roles1Record[])recList.ToArray(Type.GetType("RESTfulAPI.Business.Roles1Record"));
    }

    
    /// <summary>
    /// The count from the instance is cast to int, so a value outside the int range would not
    /// survive the conversion intact.
    /// </summary>
    public static int PostGetRecordCount(SqlBuilderColumnSelection selectCols, BaseFilter join, BaseFilter finalFilter)
    {
    
    	return (int)Roles1Table.Instance.GetCountResponseForPost(Roles1Table.Instance.TableDefinition, selectCols, join, finalFilter);
    }

    
    /// <summary>
    /// With no virtual table, the request goes to the shared instance's definition. With one, the
    /// table answers it, the literal true is passed in the last position, and fromDataSource and
    /// isGetColumnValues are not forwarded.
    /// </summary>
    public static System.Collections.ArrayList PostGetRecordList(SqlBuilderColumnSelection requestedSelection, SqlBuilderColumnSelection workingSelection, SqlBuilderColumnSelection distinctSelection, BaseFilter join, BaseFilter filter, GroupBy groupBy, OrderBy sortOrder, int startIndex, int count, ref int totalCount, bool fromDataSource, KeylessVirtualTable table = null, bool isGetColumnValues = false)
    {
        System.Collections.ArrayList recList = null;
        
        if (table == null)
        {
            recList = RESTfulAPI.Business.Roles1Table.Instance.GetRecordListResponseForPost(Roles1Table.Instance.TableDefinition, requestedSelection, workingSelection, distinctSelection, join, filter, groupBy, sortOrder, startIndex, count, ref totalCount, fromDataSource, isGetColumnValues);
        }
        else if (table != null)
        {
            recList = table.GetDataSourceResponseForPost(requestedSelection, workingSelection, distinctSelection, join, filter, groupBy, sortOrder, startIndex, count, ref totalCount, true);
        }
        
        return recList;
    }
    
    /// <summary>
    /// No join, no group-by and no order are used here. A blank where string counts with a null
    /// filter.
    /// </summary>
    public static int GetRecordCount(string where)
    {
        SqlFilter whereFilter = null;
        if ((where != null) && (where.Trim() != ""))
        {
            whereFilter = new SqlFilter(where);
        }

        return (int)Roles1Table.Instance.GetRecordListCount(null, whereFilter, null, null);
    }
    
    public static int GetRecordCount(BaseFilter join, string where)
    {
        SqlFilter whereFilter = null;
        if ((where != null) && (where.Trim() != ""))
        {
            whereFilter = new SqlFilter(where);
        }

        return (int)Roles1Table.Instance.GetRecordListCount(join, whereFilter, null, null);
    }

    public static int GetRecordCount(WhereClause where)
    {
        return (int)Roles1Table.Instance.GetRecordListCount(null, where.GetFilter(), null, null);      
    }

    public static int GetRecordCount(BaseFilter join, WhereClause where)
    {
        return (int)Roles1Table.Instance.GetRecordListCount(join, where.GetFilter(), null, null);
    }

    /// <summary>
    /// Passes a null OrderBy, so when several rows match, the row returned depends on the order the
    /// data layer gives back.
    /// </summary>
    public static Roles1Record GetRecord(string where)
    {
        OrderBy orderBy = null;
        return GetRecord(where, orderBy);
    }
    
    public static Roles1Record GetRecord(BaseFilter join, string where)
    {
        OrderBy orderBy = null;
        return GetRecord(join, where, orderBy);
    }
    
    /// <summary>
    /// Requests page 0 with a page size of 1, then returns the first element or null when the list
    /// is empty. For example, a filter matching three rows still yields one record, and a filter
    /// matching none yields null.
    /// </summary>
    public static Roles1Record GetRecord(string where, OrderBy orderBy)
    {
        SqlFilter whereFilter = null;
        if ((where != null) && (where.Trim() != ""))
        {
            whereFilter = new SqlFilter(where);
        }

        BaseFilter join = null;
        System.Collections.ArrayList recList = Roles1Table.Instance.GetRecordList(join, whereFilter, null, orderBy, 0, 1);
        Roles1Record rec = null;
        if (recList.Count > 0)
        {
            rec = (Roles1Record)recList[0];
        }

        return rec;
    }
    
    public static Roles1Record GetRecord(BaseFilter join, string where, OrderBy orderBy)
    {
        SqlFilter whereFilter = null;
        if ((where != null) && (where.Trim() != ""))
        {
            whereFilter = new SqlFilter(where);
        }

        System.Collections.ArrayList recList = Roles1Table.Instance.GetRecordList(join, whereFilter, null, orderBy, 0, 1);
        Roles1Record rec = null;
        if (recList.Count > 0)
        {
            rec = (Roles1Record)recList[0];
        }

        return rec;
    }

    /// <summary>
    /// Builds a selection holding only the given column and asks for values from index 0 up to
    /// maxItems entries. The where argument must not be null.
    /// </summary>
    public static string[] GetValues(BaseColumn col, WhereClause where, OrderBy orderBy, int maxItems)
    {
        SqlBuilderColumnSelection colsSelection = new SqlBuilderColumnSelection(false, true);
        colsSelection.AddColumn(col);
        return Roles1Table.Instance.GetColumnValues(colsSelection, null, where.GetFilter(), null, orderBy, 0, maxItems);      
    }

    public static string[] GetValues(BaseColumn col, BaseFilter join, WhereClause where, OrderBy orderBy, int maxItems)
    {
        SqlBuilderColumnSelection colsSelection = new SqlBuilderColumnSelection(false, true);
        colsSelection.AddColumn(col);
        return Roles1Table.Instance.GetColumnValues(colsSelection, join, where.GetFilter(), null, orderBy, 0, maxItems);
    }
    
    /// <summary>
    /// Loads the matching records into an array first, with the 2^30 page size, and only then
    /// converts them into a DataTable. Every matching row is held in memory at once.
    /// </summary>
    public static System.Data.DataTable GetDataTable(string where)
    {
        Roles1Record[] recList = GetRecords(where);
        return Roles1Table.Instance.CreateDataTable(recList, null);
    }
    
    public static System.Data.DataTable GetDataTable(BaseFilter join, string where)
    {
        Roles1Record[] recList = GetRecords(join, where);
        return Roles1Table.Instance.CreateDataTable(recList, null);
    }
    
    public static System.Data.DataTable GetDataTable(string where, OrderBy orderBy)
    {
        Roles1Record[] recList = GetRecords(where, orderBy);
        return Roles1Table.Instance.CreateDataTable(recList, null);
    }
    
    public static System.Data.DataTable GetDataTable(BaseFilter join, string where, OrderBy orderBy)
    {
        Roles1Record[] recList = GetRecords(join, where, orderBy);
        return Roles1Table.Instance.CreateDataTable(recList, null);
    }
    
    public static System.Data.DataTable GetDataTable(string where, OrderBy orderBy, int pageIndex, int pageSize)
    {
        Roles1Record[] recList = GetRecords(where, orderBy, pageIndex, pageSize);
        return Roles1Table.Instance.CreateDataTable(recList, null);
    }
    
    public static System.Data.DataTable GetDataTable(BaseFilter join, string where, OrderBy orderBy, int pageIndex, int pageSize)
    {
        Roles1Record[] recList = GetRecords(join, where, orderBy, pageIndex, pageSize);
        return Roles1Table.Instance.CreateDataTable(recList, null);
    }

    /// <summary>
    /// A null or blank where string returns without deleting anything. An empty filter is never
    /// sent to DeleteRecordList, so this overload cannot remove every row.
    /// </summary>
    public static void DeleteRecords(string where)
    {
        if ((where == null) || (where.Trim() == "")) 
        {
            return ;
        }

        SqlFilter whereFilter = new SqlFilter(where);
        Roles1Table.Instance.DeleteRecordList(whereFilter);
    }

    /// <summary>
    /// A blank where string exports with a null filter.
    /// </summary>
    public static string Export(string where)
    {
        SqlFilter whereFilter = null;
        if ((where != null) && (where.Trim() != ""))
        {
            whereFilter = new SqlFilter(where);
        }

        return Roles1Table.Instance.ExportRecordData(whereFilter);
    }

    /// <summary>
    /// Unlike the other WhereClause overloads, this one accepts a null WhereClause and then passes
    /// a null filter.
    /// </summary>
    public static string Export(WhereClause where)
    {
        BaseFilter whereFilter = null;
        if (where != null)
        {
            whereFilter = where.GetFilter();
        }

        return Roles1Table.Instance.ExportRecordData(whereFilter);      
    }

    /// <summary>
    /// The SUM operation is attached to the single selected column. The statistic comes back as a
    /// string, not as a number.
    /// </summary>
    public static string GetSum(BaseColumn col, WhereClause where, OrderBy orderBy, int pageIndex, int pageSize)
    {
        SqlBuilderColumnSelection colsSum = new SqlBuilderColumnSelection(false, false);
        colsSum.AddColumn(col, SqlBuilderColumnOperation.OperationType.SUM);
    
        return Roles1Table.Instance.GetColumnStatistics(colsSum, null, where.GetFilter(), null, orderBy, pageIndex, pageSize);
    }

    public static string GetSum(BaseColumn col, BaseFilter join, WhereClause where, OrderBy orderBy, int pageIndex, int pageSize)
    {
        SqlBuilderColumnSelection colsSum = new SqlBuilderColumnSelection(false, false);
        colsSum.AddColumn(col, SqlBuilderColumnOperation.OperationType.SUM);

        return Roles1Table.Instance.GetColumnStatistics(colsSum, join, where.GetFilter(), null, orderBy, pageIndex, pageSize);
    }    
    
    /// <summary>
    /// Same flow as GetSum, but with the COUNT operation over the given column, limited by the
    /// where filter and the page range.
    /// </summary>
    public static string GetCount(BaseColumn col, WhereClause where, OrderBy orderBy, int pageIndex, int pageSize)
    {
        SqlBuilderColumnSelection colsCount = new SqlBuilderColumnSelection(false, false);
        colsCount.AddColumn(col, SqlBuilderColumnOperation.OperationType.COUNT);
    
        return Roles1Table.Instance.GetColumnStatistics(colsCount, null, where.GetFilter(), null, orderBy, pageIndex, pageSize);
    }

    public static string GetCount(BaseColumn col, BaseFilter join, WhereClause where, OrderBy orderBy, int pageIndex, int pageSize)
    {
        SqlBuilderColumnSelection colsCount = new SqlBuilderColumnSelection(false, false);
        colsCount.AddColumn(col, SqlBuilderColumnOperation.OperationType.COUNT); 

        return Roles1Table.Instance.GetColumnStatistics(colsCount, join, where.GetFilter(), null, orderBy, pageIndex, pageSize);
    }

    
    /// <summary>
    /// Both getters return what the shared definition holds, so changes made through them affect
    /// every user of Roles1Table.Instance.
    /// </summary>
    public static BaseColumn[] GetColumns()
    {
        return Roles1Table.Instance.TableDefinition.Columns ;
    }
    
    public static ColumnList GetColumnList()
    {
        return Roles1Table.Instance.TableDefinition.ColumnList ;
    }
    
    /// <summary>
    /// Creates a new record and inserts into the DataStore.
    /// Note that TempId can only be used if in temporary key
    /// </summary>
    public static BaseClasses.IRecord CreateNewRecord()
    {
        return Roles1Table.Instance.CreateRecord();
    }

    /// <summary>
    /// Creates a new detached record. Can be used in the preprocess create record function.
    /// Note that TempId can only be used if in temporary key
    /// </summary>
    public static BaseClasses.IRecord CreateNewRecord(string tempId)
    {
        return Roles1Table.Instance.CreateRecord(tempId);
    }

    /// <summary>
    /// Returns whether the column is read only.
    /// If EITHER the column is not defined or if the column is a read-only column, return true;
    /// </summary>
    public static bool isReadOnlyColumn(string columnName)
    {
        // The lookup is by unique name through GetColumn, not by internal name, so passing an
        // internal name that differs from the unique name reports the column as read-only.
        BaseColumn col = GetColumn(columnName);

        if (col != null)
        {
            return col.IsValuesReadOnly;
        }
        
    
        return true;
    }
    /// <summary>
    /// Resolves by unique name. GetColumnByName below resolves by internal name instead. The two
    /// can give different results for the same string.
    /// </summary>
    public static BaseColumn GetColumn(string uniqueColumnName)
    {
        BaseColumn col = Roles1Table.Instance.TableDefinition.ColumnList.GetByUniqueName(uniqueColumnName);
        
        
        return col;
    }

    public static BaseColumn GetColumnByName(string name)
    {
        BaseColumn col = Roles1Table.Instance.TableDefinition.ColumnList.GetByInternalName(name);
        
        
        return col;
    }

    
    /// <summary>
    /// bMutable is passed straight through to GetRecordData on the shared instance, and the result
    /// is cast to Roles1Record.
    /// </summary>
    public static Roles1Record GetRecord(string id, bool bMutable)
    {
        return (Roles1Record)Roles1Table.Instance.GetRecordData(id, bMutable);
    }
    
    public static Roles1Record GetRecord(KeyValue id, bool bMutable)
    {
        return (Roles1Record)Roles1Table.Instance.GetRecordData(id, bMutable);
    }
    
	/// <summary>
	/// Creates a new record and inserts into the DataStore.
	/// </summary>
    public KeyValue NewRecord(string RoleNameValue)
    {
    	// Unlike the static helpers, this is an instance method that uses this table's
    	// CreateRecord. Only RoleName is set before Create, and the key returned is whatever GetID
    	// reports after Create.
    	BaseClasses.IPrimaryKeyRecord rec = (BaseClasses.IPrimaryKeyRecord)CreateRecord();
    	rec.SetString(RoleNameValue, RoleNameColumn);
    	rec.Create();
		return rec.GetID();
	}
	
    /// <summary>
    /// Deletes a record from the DataStore having the given key.
    /// </summary>
    public static void DeleteRecord(KeyValue kv)
    {
        Roles1Table.Instance.DeleteOneRecord(kv);
    }
    
    /// <summary>
    /// Checks to see if a record exists in the DataStore having the given key.
    /// </summary>
    public static bool DoesRecordExist(KeyValue kv)
    {
        // The result depends only on whether GetRecord throws. Any exception, whatever its cause,
        // gives false, and any value returned without an exception gives true.
        bool DoesExist = true;
        
        try
        {
            GetRecord(kv, false) ;
        }
        catch (Exception)
        {
            DoesExist = false;
        }
        
        return DoesExist;
    }
    
    public static BaseClasses.Data.ColumnList GetPrimaryKeyColumns()
    {
        // Returns null when the definition has no primary key, so callers must check before
        // iterating.
        if (Roles1Table.Instance.TableDefinition.PrimaryKey != null)
        {
            return Roles1Table.Instance.TableDefinition.PrimaryKey.Columns;
        }
        
        return null;
    }

    /// <summary>
    /// A null key throws on key.GetType() or key.ToString(), and the method returns null when the
    /// table has no primary key.
    /// </summary>
    public static BaseClasses.Data.KeyValue GetKeyValue(object key)
    {
        BaseClasses.Data.KeyValue pkValue = null;
        
        if (Roles1Table.Instance.TableDefinition.PrimaryKey != null)
        {
            bool isComposite = false;
            
            isComposite = Roles1Table.Instance.TableDefinition.PrimaryKey.IsCompositeKey;
            
            // The element-by-element path is taken only for a composite key given as an array. Any
            // other key, including an array for a single-column key, is parsed from its ToString()
            // text.
            if (isComposite && key.GetType().IsArray)
            {
                pkValue = new BaseClasses.Data.KeyValue();
            
                Array arr = (Array)key;
                
                if(arr != null)
                {             
                    int arrLen = arr.Length;
                    BaseClasses.Data.ColumnList cols = Roles1Table.Instance.TableDefinition.PrimaryKey.Columns;
                    
                    int i = 0;
                    // Array elements are matched to key columns by position. For example, new
                    // object[] { 5, "x" } against two key columns gives the pairs (first column,
                    // "5") and (second column, "x"). A shorter array makes GetValue throw, extra
                    // elements are ignored, and a null element throws on ToString.
                    foreach (BaseClasses.Data.BaseColumn col in cols)
                    {
                        string currValue = arr.GetValue(i).ToString();
                        
                        // Views store key elements under the column's unique name, while tables
                        // use the internal name.
                        if (Roles1Table.Instance.TableDefinition.TableType == BaseClasses.Data.TableDefinition.TableTypes.VIEW)
                        {
                            pkValue.AddElement(col.UniqueName, currValue);
                        }
                        else
                        {
                            pkValue.AddElement(col.InternalName, currValue);
                        }
                        i++;
                    }
                }
            }
            else
            {
                pkValue = Roles1Table.Instance.TableDefinition.PrimaryKey.ParseValue(key.ToString());
            }
        }
        
        return pkValue;         
    }

    public static string GetDFKA(BaseClasses.Data.BaseRecord rec, BaseClasses.Data.BaseColumn col)
    {
        // Returns null when the column has no expandable non-composite foreign key.
        ForeignKey foreignKey = Roles1Table.Instance.TableDefinition.GetExpandableNonCompositeForeignKey(col);
        
        if (foreignKey == null)
            return null;
            
        string dfkaValue = foreignKey.PrimaryKeyDisplayColumns;
        // Only a display value that starts with "=" after trimming is handled. Any other display
        // setting returns null.
        if (dfkaValue.Trim().StartsWith("="))
        {
            
            string tableName = foreignKey.PrimaryKeyTableDefinition.TableCodeName;
            // Trim('=') strips equals signs from both ends, and the second Trim drops surrounding
            // spaces. For example, "= T.Name" with table code name T becomes "T.Name", and the
            // prefix check below reduces it to "Name".
            string formula = dfkaValue.Trim('=').Trim();
            
            if (formula.StartsWith(tableName + "." , StringComparison.InvariantCultureIgnoreCase)) 
            {
            	formula = formula.Substring(tableName.Length + 1);
            }
            
            // The match against CodeName is exact and case-sensitive, unlike the case-insensitive
            // prefix test. On a match, the given record is formatted for that column and no
            // formula is evaluated.
            foreach (BaseClasses.Data.BaseColumn c in foreignKey.PrimaryKeyTableDefinition.Columns)
            {
                if (formula == c.CodeName)
                {
                    return rec.Format(c);
                }
            }

            string name = foreignKey.PrimaryKeyTableDefinition.TableCodeName;
            
            // When no single column matches, the whole original display value, including its
            // leading "=", is evaluated with rec registered under the table's code name.
            return EvaluateFormula(dfkaValue, rec, null, name);
        }
        else
        {
            return null;
        }
    }
    
    public static string GetDFKA(string keyValue, BaseClasses.Data.BaseColumn col, string formatPattern)
    {
        // A null key returns null, just as a missing foreign key or a non-formula display value
        // does.
        if (keyValue == null)
            return null;
            
        ForeignKey foreignKey = Roles1Table.Instance.TableDefinition.GetExpandableNonCompositeForeignKey(col);
        
        if (foreignKey == null)
            return null;
            
        string dfkaValue = foreignKey.PrimaryKeyDisplayColumns;
        
        if (dfkaValue.Trim().StartsWith("="))
        {
            string tableName = foreignKey.PrimaryKeyTableDefinition.TableCodeName;
            
            // Looks up the referenced table object by its code name. If that lookup or the record
            // fetch fails, rec stays null.
            BaseClasses.Data.PrimaryKeyTable pkTable = (BaseClasses.Data.PrimaryKeyTable)global::DatabaseObjects.GetTableObject(tableName);
            BaseClasses.Data.BaseRecord rec = null;
            
            if (pkTable != null)
            {
                try
                {
                    // Any failure while loading the referenced record is swallowed and treated as
                    // no record.
                    rec = pkTable.GetRecordData(keyValue, false);
                }
                catch
                {
                    rec = null;
                }
            }
            
            // A missing referenced record gives an empty string rather than null, so callers can
            // tell "no record found" apart from "no formula display configured".
            if (rec == null)
                return "";
            
            string formula = dfkaValue.Trim('=').Trim();

            if (formula.StartsWith(tableName + "." , StringComparison.InvariantCultureIgnoreCase)) 
            {
            	formula = formula.Substring(tableName.Length + 1);
            }

            foreach (BaseClasses.Data.BaseColumn c in foreignKey.PrimaryKeyTableDefinition.Columns)
            {
                if (formula == c.CodeName)
                {
                    return rec.Format(c);
                }
            }

            // Unlike the other overload, the formula here is evaluated against the referenced
            // record loaded by key, not against a record supplied by the caller.
            return EvaluateFormula(dfkaValue, rec, null, tableName);
        }
        else
        {
            return null;
        }
    }

    public static string EvaluateFormula(string formula, BaseClasses.Data.BaseRecord dataSourceForEvaluate, string format, string name)
    {
        // A new evaluator is created on every call, so variables added here do not carry over
        // between calls.
        RESTfulAPI.Data.BaseFormulaEvaluator evaluator = new RESTfulAPI.Data.BaseFormulaEvaluator();
        
        // The record is registered as a variable only when it is not null. A formula that names
        // the table then resolves only when a data source is supplied.
        if (dataSourceForEvaluate != null)
                evaluator.Evaluator.Variables.Add(name, dataSourceForEvaluate);

        evaluator.DataSource = dataSourceForEvaluate;
        object result = evaluator.Evaluate(formula);
        // A null result becomes an empty string. With no format, the result's ToString() text is
        // returned.
        if (result == null)
            return "";
        if (!string.IsNullOrEmpty(format))
            return RESTfulAPI.Data.BaseFormulaUtilsGEN.Format(result, @format);
        else
            return result.ToString();
    }

    /// <summary>
    /// Evaluates with no data source and no variables, so only formulas that reference no record
    /// fields can produce a value.
    /// </summary>
    public static string EvaluateFormula(string formula)
    {
        return EvaluateFormula(formula, null, null, null);
    }

}

}
