/*
 * Gives static and instance access to a table of two numeric columns, SalesRepId and RoleId, built
 * on the BaseClasses PrimaryKeyTable framework. The base class parses an XML table definition,
 * creates a SQL data adapter that shares its connection name, and names both columns. The derived
 * class holds the one shared Instance, and the static data helpers reach the data through it.
 * String where clauses become SqlFilter objects, or a null filter when blank, and go with optional
 * join, order and paging to the framework's list, count, statistic, delete and export calls, with
 * results cast to SalesRepRolesRecord. Foreign-key display helpers and a formula evaluator turn
 * key values into display text, and serialization resolves back to the shared Instance.
 */
using System;
using System.Collections;
using System.Data;
using BaseClasses;
using BaseClasses.Data;
using BaseClasses.Data.SqlProvider;


using RESTfulAPI;

namespace RESTfulAPI.Business {
  #region Generated Business Class

  [Serializable()]
  public class BaseSalesRepRolesTable : PrimaryKeyTable {

    #region Constructors

    /// <summary>
    /// As a field initializer this is assigned before the constructor body calls Initialize, which
    /// reads it.
    /// </summary>
    private readonly string TableDefinitionString = SalesRepRolesDefinition.GetXMLString();

    /// <summary>
    /// Every construction runs Initialize, so each new instance parses the XML and builds its own
    /// definition and adapter.
    /// </summary>
    protected BaseSalesRepRolesTable() : base() {
      Initialize();
    }

    protected virtual void Initialize() {
      XmlTableDefinition dataDef = new XmlTableDefinition(TableDefinitionString);
      // The empty TableDefinition must exist before InitializeTableDefinition fills it from the
      // XML.
      this.TableDefinition = new TableDefinition();
      // CreateQualifiedName(assembly, type) yields "RESTfulAPI.Business.SalesRepRolesTable,
      // RESTfulAPI.Business", the type name followed by the assembly name.
      this.TableDefinition.TableClassName = System.Reflection.Assembly.CreateQualifiedName("RESTfulAPI.Business", "RESTfulAPI.Business.SalesRepRolesTable");

      dataDef.InitializeTableDefinition(this.TableDefinition);
      // The connection name comes from the same XML and is handed to the data adapter below, so
      // table and adapter use one connection.
      this.ConnectionName = dataDef.GetConnectionName();

      this.RecordClassName = System.Reflection.Assembly.CreateQualifiedName("RESTfulAPI.Business", "RESTfulAPI.Business.SalesRepRolesRecord");

      ApplicationName = "RESTfulAPI";

      // The adapter must be created and given its connection name before its metadata is copied
      // into the table definition.
      this.DataAdapter = new RESTfulAPI.Data.SalesRepRolesSqlTable();

      ((RESTfulAPI.Data.SalesRepRolesSqlTable)this.DataAdapter).ConnectionName = this.ConnectionName;

      this.TableDefinition.AdapterMetaData = DataAdapter.AdapterMetaData;

      // Setting code names depends on InitializeTableDefinition having already filled ColumnList
      // positions 0 and 1.
      SalesRepIdColumn.CodeName = "SalesRepId";
      RoleIdColumn.CodeName = "RoleId";

    }

    #endregion

    #region Type-specific Column Accessor References

    /// <summary>
    /// Column positions are fixed: index 0 is cast to NumberColumn, so the XML definition must list
    /// this column first.
    /// </summary>
    public NumberColumn SalesRepIdColumn {
      get {
        return ((NumberColumn)(this.TableDefinition.ColumnList[0]));
      }
    }

    /// <summary>
    /// Static shortcut that resolves the column through the shared Instance rather than a
    /// caller-held table.
    /// </summary>
    public static NumberColumn SalesRepId {
      get {
        return SalesRepRolesTable.Instance.SalesRepIdColumn;
      }
    }

    /// <summary>
    /// Index 1 in the definition's column list; the XML must list this column second.
    /// </summary>
    public NumberColumn RoleIdColumn {
      get {
        return ((NumberColumn)(this.TableDefinition.ColumnList[1]));
      }
    }

    public static NumberColumn RoleId {
      get {
        return SalesRepRolesTable.Instance.RoleIdColumn;
      }
    }

    #endregion

    #region Convenience Methods

    /// <summary>
    /// The short overloads fill in what is missing: no order, page index 0 and the fixed page size
    /// 0x40000000, then delegate to the paged overloads.
    /// </summary>
    public static SalesRepRolesRecord[] GetRecords(string where) {
      return GetRecords(where, null, 0, 0x40000000);
    }

    public static SalesRepRolesRecord[] GetRecords(BaseFilter join, string where) {
      return GetRecords(join, where, null, 0, 0x40000000);
    }

    public static SalesRepRolesRecord[] GetRecords(string where, OrderBy orderBy) {
      return GetRecords(where, orderBy, 0, 0x40000000);
    }

    public static SalesRepRolesRecord[] GetRecords(BaseFilter join, string where, OrderBy orderBy) {
      return GetRecords(join, where, orderBy, 0, 0x40000000);
    }

    /// <summary>
    /// A null, empty or whitespace-only where string produces a null filter rather than an
    /// SqlFilter over blank text; no join is applied.
    /// </summary>
    public static SalesRepRolesRecord[] GetRecords(string where, OrderBy orderBy, int pageIndex, int pageSize) {

      SqlFilter whereFilter = null;
      if (where != null && where.Trim() != "") {
        whereFilter = new SqlFilter(where);
      }

      BaseFilter join = null;

      ArrayList recList =SalesRepRolesTable.Instance.GetRecordList(join, whereFilter, null, orderBy, pageIndex, pageSize);
      // Type.GetType without an assembly name searches only the calling assembly and the core
      // library; ToArray then builds a typed array of the listed records.
      return ((SalesRepRolesRecord[])(recList.ToArray(Type.GetType("RESTfulAPI.Business.SalesRepRolesRecord"))));
    }

    /// <summary>
    /// Same as the string overload above, except the caller's join is forwarded instead of null.
    /// </summary>
    public static SalesRepRolesRecord[] GetRecords(BaseFilter join, string where, OrderBy orderBy, int pageIndex, int pageSize) {

      SqlFilter whereFilter = null;
      if (where != null && where.Trim() != "") {
        whereFilter = new SqlFilter(where);
      }

      ArrayList recList =SalesRepRolesTable.Instance.GetRecordList(join, whereFilter, null, orderBy, pageIndex, pageSize);
      return ((SalesRepRolesRecord[])(recList.ToArray(Type.GetType("RESTfulAPI.Business.SalesRepRolesRecord"))));
    }

    /// <summary>
    /// Unlike the string overloads, where is used directly through GetFilter, so the caller must
    /// pass a non-null WhereClause.
    /// </summary>
    public static SalesRepRolesRecord[] GetRecords(WhereClause where, OrderBy orderBy, int pageIndex, int pageSize) {

      BaseFilter join = null;

      ArrayList recList =SalesRepRolesTable.Instance.GetRecordList(join, where.GetFilter(), null, orderBy, pageIndex, pageSize);
      return ((SalesRepRolesRecord[])(recList.ToArray(Type.GetType("RESTfulAPI.Business.SalesRepRolesRecord"))));
    }

    public static SalesRepRolesRecord[] GetRecords(BaseFilter join, WhereClause where, OrderBy orderBy, int pageIndex, int pageSize) {

      ArrayList recList =SalesRepRolesTable.Instance.GetRecordList(join, where.GetFilter(), null, orderBy, pageIndex, pageSize);
      return ((SalesRepRolesRecord[])(recList.ToArray(Type.GetType("RESTfulAPI.Business.SalesRepRolesRecord"))));
    }

    /// <summary>
    /// totalRecords is forwarded by reference, so the caller sees whatever count the framework's
    /// list call writes into it.
    /// </summary>
    public static SalesRepRolesRecord[] GetRecords(WhereClause where, OrderBy orderBy, int pageIndex, int pageSize, ref int totalRecords) {

      BaseFilter join = null;

      ArrayList recList =SalesRepRolesTable.Instance.GetRecordList(join, where.GetFilter(), null, orderBy, pageIndex, pageSize, ref totalRecords);
      return ((SalesRepRolesRecord[])(recList.ToArray(Type.GetType("RESTfulAPI.Business.SalesRepRolesRecord"))));
    }

    public static SalesRepRolesRecord[] GetRecords(BaseFilter join, WhereClause where, OrderBy orderBy, int pageIndex, int pageSize, ref int totalRecords) {

      ArrayList recList =SalesRepRolesTable.Instance.GetRecordList(join, where.GetFilter(), null, orderBy, pageIndex, pageSize, ref totalRecords);
      return ((SalesRepRolesRecord[])(recList.ToArray(Type.GetType("RESTfulAPI.Business.SalesRepRolesRecord"))));
    }

    /// <summary>
    /// Counts through the framework's POST-style count call against this table's definition and
    /// casts the result to int.
    /// </summary>
    public static int PostGetRecordCount(SqlBuilderColumnSelection selectCols, BaseFilter join, BaseFilter finalFilter) {
      return (int)SalesRepRolesTable.Instance.GetCountResponseForPost(
                SalesRepRolesTable.Instance.TableDefinition, selectCols, join, finalFilter);
    }

    public static ArrayList PostGetRecordList(SqlBuilderColumnSelection requestedSelection,
       SqlBuilderColumnSelection workingSelection,
       SqlBuilderColumnSelection distinctSelection,
       BaseFilter join, BaseFilter filter, GroupBy groupBy, OrderBy sortOrder,
       Int32 startIndex, Int32 count, ref Int32 totalCount, bool fromDataSource, KeylessVirtualTable table = null, Boolean isGetColumnValues=false) {

      ArrayList returnList = null;
      // The source is chosen by whether a virtual table was given: without one the query runs
      // through Instance with the caller's fromDataSource and isGetColumnValues; with one the
      // virtual table answers, always passing true as its last argument.
      bool noTable = table == null;

      if (noTable) {
        returnList = SalesRepRolesTable.Instance.GetRecordListResponseForPost( SalesRepRolesTable.Instance.TableDefinition,
                 requestedSelection, workingSelection, distinctSelection, join, filter, groupBy, sortOrder, startIndex, count, ref totalCount, fromDataSource, isGetColumnValues);
      } else {
        if (table != null)
          returnList = table.GetDataSourceResponseForPost(requestedSelection, workingSelection,
             distinctSelection, join, filter, groupBy, sortOrder, startIndex, count, ref totalCount, true);
      }
      return returnList;
    }

    /// <summary>
    /// Applies the same blank-to-null rule for where as GetRecords, with no join, and casts the
    /// framework's count to int.
    /// </summary>
    public static int GetRecordCount(string where) {

      SqlFilter whereFilter = null;
      if (where != null && where.Trim() != "") {
        whereFilter = new SqlFilter(where);
      }

      return (int)SalesRepRolesTable.Instance.GetRecordListCount(null, whereFilter, null, null);
    }

    public static int GetRecordCount(BaseFilter join, string where) {

      SqlFilter whereFilter = null;
      if (where != null && where.Trim() != "") {
        whereFilter = new SqlFilter(where);
      }

      return (int)SalesRepRolesTable.Instance.GetRecordListCount(join, whereFilter, null, null);
    }

    /// <summary>
    /// Requires a non-null WhereClause, since GetFilter is called on it directly.
    /// </summary>
    public static int GetRecordCount(WhereClause where) {

      BaseFilter join = null;

      return (int)SalesRepRolesTable.Instance.GetRecordListCount(join, where.GetFilter(), null, null);
    }

    public static int GetRecordCount(BaseFilter join, WhereClause where) {

      return (int)SalesRepRolesTable.Instance.GetRecordListCount(join, where.GetFilter(), null, null);
    }

    /// <summary>
    /// With a null order, the single row returned is whichever row the query yields first.
    /// </summary>
    public static SalesRepRolesRecord GetRecord(string where) {

      OrderBy orderBy = null;
      return GetRecord(where, orderBy);
    }

    public static SalesRepRolesRecord GetRecord(BaseFilter join, string where) {

      OrderBy orderBy = null;
      return GetRecord(join, where, orderBy);
    }

    public static SalesRepRolesRecord GetRecord(string where, OrderBy orderBy) {

      SqlFilter whereFilter = null;
      if (where != null && where.Trim() != "") {
        whereFilter = new SqlFilter(where);
      }

      BaseFilter join = null;

      // Page index 0 with page size 1 asks for at most one row; an empty list leaves rec null, so
      // callers get null when nothing matches.
      ArrayList recList =SalesRepRolesTable.Instance.GetRecordList(join, whereFilter, null, orderBy, 0, 1);
      SalesRepRolesRecord rec = null;
      if (recList.Count > 0) {
        rec = ((SalesRepRolesRecord)(recList[0]));
      }

      return rec;
    }

    public static SalesRepRolesRecord GetRecord(BaseFilter join, string where, OrderBy orderBy) {

      SqlFilter whereFilter = null;
      if (where != null && where.Trim() != "") {
        whereFilter = new SqlFilter(where);
      }

      ArrayList recList =SalesRepRolesTable.Instance.GetRecordList(join, whereFilter, null, orderBy, 0, 1);
      SalesRepRolesRecord rec = null;
      if (recList.Count > 0) {
        rec = ((SalesRepRolesRecord)(recList[0]));
      }

      return rec;
    }

    /// <summary>
    /// Selects only the given column and returns up to maxItems of its values as strings, starting
    /// from page 0.
    /// </summary>
    public static string[] GetValues(BaseColumn col, WhereClause where, OrderBy orderBy, int maxItems) {

      SqlBuilderColumnSelection columns = new SqlBuilderColumnSelection(false, true);
      columns.AddColumn(col);

      return SalesRepRolesTable.Instance.GetColumnValues(columns, null, where.GetFilter(), null, orderBy, 0, maxItems);
    }

    public static string[] GetValues(BaseColumn col, BaseFilter join, WhereClause where, OrderBy orderBy, int maxItems) {

      SqlBuilderColumnSelection columns = new SqlBuilderColumnSelection(false, true);
      columns.AddColumn(col);

      return SalesRepRolesTable.Instance.GetColumnValues(columns, join, where.GetFilter(), null, orderBy, 0, maxItems);
    }

    /// <summary>
    /// Loads all matching records through the matching GetRecords overload, then converts the array
    /// into a DataTable, so the whole result is held in memory.
    /// </summary>
    public static System.Data.DataTable GetDataTable(string where) {

      SalesRepRolesRecord[] recs = GetRecords(where);

      return SalesRepRolesTable.Instance.CreateDataTable(recs, null);
    }

    public static System.Data.DataTable GetDataTable(BaseFilter join, string where) {

      SalesRepRolesRecord[] recs = GetRecords(join, where);

      return SalesRepRolesTable.Instance.CreateDataTable(recs, null);
    }

    public static System.Data.DataTable GetDataTable(string where, OrderBy orderBy) {

      SalesRepRolesRecord[] recs = GetRecords(where, orderBy);

      return SalesRepRolesTable.Instance.CreateDataTable(recs, null);
    }

    public static System.Data.DataTable GetDataTable(BaseFilter join, string where, OrderBy orderBy) {

      SalesRepRolesRecord[] recs = GetRecords(join, where, orderBy);

      return SalesRepRolesTable.Instance.CreateDataTable(recs, null);
    }

    public static System.Data.DataTable GetDataTable(string where, OrderBy orderBy, int pageIndex, int pageSize) {

      SalesRepRolesRecord[] recs = GetRecords(where, orderBy, pageIndex, pageSize);

      return SalesRepRolesTable.Instance.CreateDataTable(recs, null);
    }

    public static System.Data.DataTable GetDataTable(BaseFilter join, string where, OrderBy orderBy, int pageIndex, int pageSize) {

      SalesRepRolesRecord[] recs = GetRecords(join, where, orderBy, pageIndex, pageSize);

      return SalesRepRolesTable.Instance.CreateDataTable(recs, null);
    }

    /// <summary>
    /// A null or blank where returns without deleting anything, so this method never deletes
    /// without a condition.
    /// </summary>
    public static void DeleteRecords(string where) {

      if (where == null || where.Trim() == "")
        return ;

      SqlFilter whereFilter = new SqlFilter(where);
      SalesRepRolesTable.Instance.DeleteRecordList(whereFilter);
    }

    /// <summary>
    /// Blank where text exports with a null filter, following the same rule as GetRecords.
    /// </summary>
    public static string Export(string where) {

      SqlFilter whereFilter = null;
      if (where != null && where.Trim() != "") {
        whereFilter = new SqlFilter(where);
      }

      return SalesRepRolesTable.Instance.ExportRecordData(whereFilter);
    }

    /// <summary>
    /// This overload accepts a null WhereClause and then exports with a null filter.
    /// </summary>
    public static string Export(WhereClause where) {

      BaseFilter whereFilter = null;
      if (where != null) {
        whereFilter = where.GetFilter();
      }

      return SalesRepRolesTable.Instance.ExportRecordData(whereFilter);
    }

    /// <summary>
    /// Adds the column with the Sum operation and returns the framework's statistic as a string;
    /// the paging arguments are passed on unchanged.
    /// </summary>
    public static string GetSum(BaseColumn col, WhereClause where, OrderBy orderBy, int pageIndex, int pageSize) {

      BaseFilter join = null;
      SqlBuilderColumnSelection columns = new SqlBuilderColumnSelection(false, false);
      columns.AddColumn(col, SqlBuilderColumnOperation.OperationType.Sum);

      return SalesRepRolesTable.Instance.GetColumnStatistics(columns, join, where.GetFilter(), null, orderBy, pageIndex, pageSize);

    }

    public static string GetSum(BaseColumn col, BaseFilter join, WhereClause where, OrderBy orderBy, int pageIndex, int pageSize) {

      SqlBuilderColumnSelection columns = new SqlBuilderColumnSelection(false, false);
      columns.AddColumn(col, SqlBuilderColumnOperation.OperationType.Sum);

      return SalesRepRolesTable.Instance.GetColumnStatistics(columns, join, where.GetFilter(), null, orderBy, pageIndex, pageSize);

    }

    /// <summary>
    /// Same as GetSum but with the Count operation, so the result is the count of the column's
    /// values as a string.
    /// </summary>
    public static string GetCount(BaseColumn col, WhereClause where, OrderBy orderBy, int pageIndex, int pageSize) {

      BaseFilter join = null;
      SqlBuilderColumnSelection columns = new SqlBuilderColumnSelection(false, false);
      columns.AddColumn(col, SqlBuilderColumnOperation.OperationType.Count);

      return SalesRepRolesTable.Instance.GetColumnStatistics(columns, join, where.GetFilter(), null, orderBy, pageIndex, pageSize);

    }

    public static string GetCount(BaseColumn col, BaseFilter join, WhereClause where, OrderBy orderBy, int pageIndex, int pageSize) {

      SqlBuilderColumnSelection columns = new SqlBuilderColumnSelection(false, false);
      columns.AddColumn(col, SqlBuilderColumnOperation.OperationType.Count);

      return SalesRepRolesTable.Instance.GetColumnStatistics(columns, join, where.GetFilter(), null, orderBy, pageIndex, pageSize);

    }

    // Retrieves the table definition object with all of the columns in the project, which is what the database table knows about

    public static BaseColumn[] GetColumns() {
      // Both column accessors return the live collections from the shared definition, not copies.
      return SalesRepRolesTable.Instance.TableDefinition.Columns;
    }

    public static ColumnList GetColumnList() {
      return SalesRepRolesTable.Instance.TableDefinition.ColumnList;
    }

    public static IRecord CreateNewRecord() {
      return SalesRepRolesTable.Instance.CreateRecord();
    }

    public static IRecord CreateNewRecord(string tempId) {
      return SalesRepRolesTable.Instance.CreateRecord(tempId);
    }

    /// <summary>
    /// A name that resolves to no column is reported as read-only, so callers treat an unknown
    /// column as not writable.
    /// </summary>
    public static bool isReadOnlyColumn(string columnName) {
      BaseColumn c = GetColumn(columnName);
      if (c != null)
        return c.IsValuesReadOnly;
      else
        return true;
    }

    /// <summary>
    /// Looks up by unique name; GetColumnByName below looks up by internal name, and the two can
    /// differ.
    /// </summary>
    public static BaseColumn GetColumn(string uniqueColumnName) {
      BaseColumn c = SalesRepRolesTable.Instance.TableDefinition.ColumnList.GetByUniqueName(uniqueColumnName);
      return c;
    }

    public static BaseColumn GetColumnByName(string name) {
      BaseColumn c = SalesRepRolesTable.Instance.TableDefinition.ColumnList.GetByInternalName(name);
      return c;
    }

    /// <summary>
    /// Fetches one record by key; bMutable is forwarded to GetRecordData unchanged.
    /// </summary>
    public static SalesRepRolesRecord GetRecord(string id, bool bMutable) {
      return (SalesRepRolesRecord)(SalesRepRolesTable.Instance.GetRecordData(id, bMutable));
    }

    public static SalesRepRolesRecord GetRecord(KeyValue id, bool bMutable) {
      return (SalesRepRolesRecord)(SalesRepRolesTable.Instance.GetRecordData(id, bMutable));
    }

    #endregion

    #region KeyValue functions

    /// <summary>
    /// Instance method: both values are set as strings on a fresh record before Create is called,
    /// and the record's ID key is returned.
    /// </summary>
    public KeyValue NewRecord(String SalesRepIdValue, String RoleIdValue) {

      IPrimaryKeyRecord rec = ((IPrimaryKeyRecord)(this.CreateRecord()));

      rec.SetString(SalesRepIdValue, SalesRepIdColumn);
      rec.SetString(RoleIdValue, RoleIdColumn);
      rec.Create();
      return rec.GetID();
    }

    public static void DeleteRecord(KeyValue kv) {

      SalesRepRolesTable.Instance.DeleteOneRecord(kv);
    }


    /// <summary>
    /// Any exception from the lookup, of any kind, yields false; a lookup that returns without
    /// throwing counts as an existing record.
    /// </summary>
    public static bool DoesRecordExist(KeyValue kv) {
      bool result = true;
      try {
        GetRecord(kv, false);
      } catch (Exception) {
        result = false;
      }
      return result;
    }


    /// <summary>
    /// Returns null when the definition has no primary key.
    /// </summary>
    public static ColumnList GetPrimaryKeyColumns() {
      if (SalesRepRolesTable.Instance.TableDefinition.PrimaryKey != null) {
        return SalesRepRolesTable.Instance.TableDefinition.PrimaryKey.Columns;
      }
      return null;
    }

    /// <summary>
    /// For a composite key given as an array, the i-th array element is paired with the i-th key
    /// column; for example new object[]{ 5, 2 } over two key columns adds "5" under the first and
    /// "2" under the second. Views name the elements by UniqueName, tables by InternalName. Any
    /// other key is parsed from its ToString text, and null is returned when there is no primary
    /// key.
    /// </summary>
    public static KeyValue GetKeyValue(object key) {
      KeyValue kval = null;

      if (SalesRepRolesTable.Instance.TableDefinition.PrimaryKey != null) {
        bool isCompositeKey = false;
        isCompositeKey = SalesRepRolesTable.Instance.TableDefinition.PrimaryKey.IsCompositeKey;

        if (isCompositeKey && key.GetType().IsArray ) {
          // create key value by column unique names
          kval = new KeyValue();
          Array uniqueKeys = (Array) key;
          if (uniqueKeys != null) {
            int nIndex = uniqueKeys.Length;
            ColumnList columns = SalesRepRolesTable.Instance.TableDefinition.PrimaryKey.Columns;
            int i = 0;
            foreach (BaseColumn column in columns) { 
	            string columnValue = uniqueKeys.GetValue(i).ToString();
	            if (SalesRepRolesTable.Instance.TableDefinition.TableType == BaseClasses.Data.TableDefinition.TableTypes.View) {
	              kval.AddElement(column.UniqueName, columnValue);
	            } else {
	              kval.AddElement(column.InternalName, columnValue);
	            }
              i++;
            }
          }
        } else {
          // Non-composite keys, and composite keys not passed as an array, are parsed from their
          // string form by the primary key definition.
          kval = SalesRepRolesTable.Instance.TableDefinition.PrimaryKey.ParseValue(key.ToString());
        }
      }
      return kval;
    }

    #endregion

    #region Derived Field Getters
    /// <summary>
    /// Returns null unless col has an expandable non-composite foreign key whose display text
    /// starts with "=". For "= Roles.RoleName" with table code name "Roles", trimming '=' and
    /// spaces gives "Roles.RoleName", stripping the prefix gives "RoleName", and a column with that
    /// code name is formatted from rec. If no column matches, the untrimmed formula is evaluated
    /// with rec bound under the table's code name.
    /// </summary>
    public static string GetDFKA(BaseRecord rec, BaseColumn col) {
      ForeignKey relationship = SalesRepRolesTable.Instance.TableDefinition.GetExpandableNonCompositeForeignKey(col);
      if (relationship == null) return null;

      string displayFormula = relationship.PrimaryKeyDisplayColumns;
      if (displayFormula.Trim().StartsWith("=") ) {    
        // Derived Key
        string name = relationship.PrimaryKeyTableDefinition.TableCodeName;
        string formula = displayFormula.Trim(new Char[] { '=' }).Trim();

        // The prefix check ignores case, but the column code-name comparison below is exact.
        if (formula.StartsWith(name + ".", StringComparison.InvariantCultureIgnoreCase)) {
          formula = formula.Substring(name.Length + 1);  
        }
        foreach (BaseColumn column in relationship.PrimaryKeyTableDefinition.Columns) {
          if (formula == column.CodeName) {
            return rec.Format(column);
          }
        }
        string tableName = relationship.PrimaryKeyTableDefinition.TableCodeName;
        return EvaluateFormula(displayFormula, rec ,null, tableName);
      } 

      return null;

    }

    /// <summary>
    /// Like the overload above, but the record comes from the primary-key table looked up by
    /// keyValue through DatabaseObjects rather than from the caller.
    /// </summary>
    public static string GetDFKA(string keyValue, BaseColumn col, string formatPattern) {
      if (keyValue == null) return null;

      ForeignKey relationship = SalesRepRolesTable.Instance.TableDefinition.GetExpandableNonCompositeForeignKey(col);
      if (relationship == null) return null;

      string displayFormula = relationship.PrimaryKeyDisplayColumns;
      if (displayFormula.Trim().StartsWith("=") ) {    
        // Derived Key

        string primaryKeyTableCodeName = relationship.PrimaryKeyTableDefinition.TableCodeName;
        // The table object is found by code name; a null table, or any failure while fetching the
        // record, leaves primaryKeyRec null.
        PrimaryKeyTable primaryKeyTable = (PrimaryKeyTable)(DatabaseObjects.GetTableObject(primaryKeyTableCodeName));
        BaseRecord primaryKeyRec = null;
        if (primaryKeyTable != null) {
          // Attempt to get primary table record
          try {
            primaryKeyRec = primaryKeyTable.GetRecordData(keyValue, false);
          } catch {
            primaryKeyRec = null;
          }
        }
        // An unresolved key returns an empty string, while a missing relationship or a display
        // text without "=" returns null, so callers can tell the cases apart.
        if (primaryKeyRec == null) return "";

        string name = relationship.PrimaryKeyTableDefinition.TableCodeName;
        string formula = displayFormula.Trim(new Char[] { '=' }).Trim();

        if (formula.StartsWith(name + ".", StringComparison.InvariantCultureIgnoreCase)) {
          formula = formula.Substring(name.Length + 1);
        }
        
        foreach (BaseColumn column in relationship.PrimaryKeyTableDefinition.Columns) {
          if (formula == column.CodeName) {
            return primaryKeyRec.Format(column);
          }
        }

        // Falls back to evaluating the full formula with the fetched record bound under the
        // primary-key table's code name.
        return EvaluateFormula(displayFormula, primaryKeyRec ,null, primaryKeyTableCodeName);
      } 
      return null;
    }
    #endregion

    #region Misc Functions
    /// <summary>
    /// A new evaluator is built on each call; the record is added as a named variable only when it
    /// is non-null, but DataSource is set in either case.
    /// </summary>
    public static string EvaluateFormula(string formula, BaseRecord dataSourceForEvaluate, string format, string name) {
      RESTfulAPI.Data.BaseFormulaEvaluator evaluator = new RESTfulAPI.Data.BaseFormulaEvaluator();

      if (dataSourceForEvaluate != null)
        evaluator.Evaluator.Variables.Add(name, dataSourceForEvaluate);

      evaluator.DataSource = dataSourceForEvaluate;

      object result = evaluator.Evaluate(formula);
      // A null evaluation result becomes an empty string; otherwise a non-empty format is applied,
      // or ToString is used.
      if (result == null) return "";
      if (!String.IsNullOrEmpty(format)) return RESTfulAPI.Data.BaseFormulaUtilsGEN.Format(result, format);
      return result.ToString();
    }

    /// <summary>
    /// Evaluates with no record, no format and no variable name, so the formula can only use what
    /// the evaluator offers on its own.
    /// </summary>
    public static string EvaluateFormula(string formula) {
      return EvaluateFormula(formula,null,null,null);     
    }
    #endregion
  }

  #endregion

  [Serializable()]
  public class SalesRepRolesTable : BaseSalesRepRolesTable, System.Runtime.Serialization.ISerializable, BaseClasses.ISingleton {

    /// <summary>
    /// Created once during type initialization; the static helpers in the base class all go through
    /// this instance.
    /// </summary>
    public static readonly SalesRepRolesTable Instance = new SalesRepRolesTable();

    /// <summary>
    /// Public, so other instances can still be built, and each one runs Initialize again.
    /// </summary>
    public SalesRepRolesTable() { }

    // -- Serialization code

    void System.Runtime.Serialization.ISerializable.GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) {
      // Only the helper type is written, not the table's state; on deserialization the helper
      // stands in for the table object.
      info.SetType(typeof(SalesRepRolesTable_SerializationHelper));
    }

    [Serializable()]
    class SalesRepRolesTable_SerializationHelper : System.Runtime.Serialization.IObjectReference {
      /// <summary>
      /// Deserialization resolves to the existing shared Instance, so no second table object comes
      /// from a stream.
      /// </summary>
      public virtual object GetRealObject(System.Runtime.Serialization.StreamingContext context) {
        return SalesRepRolesTable.Instance;
      }
    }
  }
}
