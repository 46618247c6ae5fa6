/*
 * Gives typed, static access to the sales rep table: reading, counting, exporting, deleting and
 * creating rows, and building display text for foreign keys. The constructor builds the table
 * definition from an XML string, connects a SQL data adapter to the same connection and names each
 * column; the column properties then fetch columns by fixed position in that definition. Nearly
 * every static method first turns its where argument into a filter, either a SqlFilter from a
 * non-blank string or WhereClause.GetFilter(). It then hands that filter to the object from
 * SalesRepTable.Instance, whose inherited list, count, statistics and delete calls do the work.
 * Foreign key display text comes from the referenced table's display formula: when the formula
 * names a single column, that column's formatted value is returned, and otherwise the formula goes
 * through a formula evaluator.
 */
using System;
using System.Reflection;
using System.Data;
using BaseClasses;
using BaseClasses.Data;
using BaseClasses.Data.SqlProvider;

namespace RESTfulAPI.Business
{

  /// <summary>
  /// The generated superclass for the <see cref="SalesRepTable"/> class.
  /// </summary>
  /// <remarks>
  /// This class is not intended to be instantiated directly.  To obtain an instance of this class, use the methods of the <see cref="SalesRepTable"/> class.
  /// </remarks>
  /// <seealso cref="SalesRepTable"/>
  [Serializable()]
  public class BaseSalesRepTable : PrimaryKeyTable
  {
    #region Constructors/Initialization

    /// <summary>
    /// Field initializers run before the constructor body, so this XML string is already set when
    /// Initialize parses it.
    /// </summary>
    readonly string TableDefinitionString = SalesRepDefinition.GetXMLString();

    /// <summary>
    /// Protected, so instances come only from derived classes; all setup is done by Initialize.
    /// </summary>
    protected BaseSalesRepTable()
    {
      Initialize();
    }

    /// <summary>
    /// Order matters here: the definition must be filled from the XML before the column properties
    /// below are read, because they index TableDefinition.ColumnList. ConnectionName must also be
    /// set before it is copied onto the adapter. The table and record class names are
    /// assembly-qualified strings built from the assembly name and the full type name.
    /// </summary>
    protected virtual void Initialize()
    {
      XmlTableDefinition xmlTableDef = new XmlTableDefinition(TableDefinitionString);
      TableDefinition = new TableDefinition();

      TableDefinition.TableClassName = Assembly.CreateQualifiedName(@"RESTfulAPI.Business", @"RESTfulAPI.Business.SalesRepTable");
      // Fills the empty TableDefinition from the parsed XML; every later step in this method
      // depends on it.
      xmlTableDef.InitializeTableDefinition(this.TableDefinition);
      ConnectionName = xmlTableDef.GetConnectionName();
      RecordClassName = Assembly.CreateQualifiedName(@"RESTfulAPI.Business", @"RESTfulAPI.Business.SalesRepRecord");
      ApplicationName = @"RESTfulAPI";

      // The adapter is created only after ConnectionName is known, so it gets the same connection;
      // its metadata is then copied onto the definition.
      this.DataAdapter = new RESTfulAPI.Data.SalesRepSqlTable();
      ((RESTfulAPI.Data.SalesRepSqlTable)this.DataAdapter).ConnectionName = this.ConnectionName;
      TableDefinition.AdapterMetaData = DataAdapter.AdapterMetaData;

      // Each column property reads a fixed position in ColumnList, so these assignments work only
      // if the XML lists the columns in the order the properties assume. A mismatch makes a
      // getter's cast throw InvalidCastException or gives the wrong column this code name.
      SalesRepIDColumn.CodeName = "SalesRepID";
      LastNameColumn.CodeName = "LastName";
      FirstNameColumn.CodeName = "FirstName";
      Title0Column.CodeName = "Title0";
      EmailAddressColumn.CodeName = "EmailAddress";
      BirthDateColumn.CodeName = "BirthDate";
      HireDateColumn.CodeName = "HireDate";
      AddressColumn.CodeName = "Address";
      CityColumn.CodeName = "City";
      RegionColumn.CodeName = "Region";
      PostalCodeColumn.CodeName = "PostalCode";
      CountryColumn.CodeName = "Country";
      LatitudeColumn.CodeName = "Latitude";
      LongitudeColumn.CodeName = "Longitude";
      HomePhoneColumn.CodeName = "HomePhone";
      ExtensionColumn.CodeName = "Extension";
      ReportsToColumn.CodeName = "ReportsTo";
      PasswordColumn.CodeName = "Password";
      PhotoColumn.CodeName = "Photo";
      NotesColumn.CodeName = "Notes";
    }
    #endregion

    #region Public Properties

    /// <summary>
    /// Columns are fetched by position: SalesRepID is element 0, LastName 1, and so on up to Notes
    /// at 19. Changing the column order in the XML without changing these indexes breaks every
    /// accessor and the CodeName setup in Initialize.
    /// </summary>
    public NumberColumn SalesRepIDColumn
    {
      get
      {
        return (NumberColumn)this.TableDefinition.ColumnList[0];
      }
    }

    // Convenience static property
    public static NumberColumn SalesRepID
    {
      get
      {
        // Each read goes through SalesRepTable.Instance and returns the same column object as the
        // matching instance property, so a column can be named without holding a table object.
        return SalesRepTable.Instance.SalesRepIDColumn;
      }
    }

    public StringColumn LastNameColumn
    {
      get
      {
        return (StringColumn)this.TableDefinition.ColumnList[1];
      }
    }

    // Convenience static property
    public static StringColumn LastName
    {
      get
      {
        return SalesRepTable.Instance.LastNameColumn;
      }
    }

    public StringColumn FirstNameColumn
    {
      get
      {
        return (StringColumn)this.TableDefinition.ColumnList[2];
      }
    }

    // Convenience static property
    public static StringColumn FirstName
    {
      get
      {
        return SalesRepTable.Instance.FirstNameColumn;
      }
    }

    public StringColumn Title0Column
    {
      get
      {
        return (StringColumn)this.TableDefinition.ColumnList[3];
      }
    }

    // Convenience static property
    public static StringColumn Title0
    {
      get
      {
        return SalesRepTable.Instance.Title0Column;
      }
    }

    public EmailColumn EmailAddressColumn
    {
      get
      {
        return (EmailColumn)this.TableDefinition.ColumnList[4];
      }
    }

    // Convenience static property
    public static EmailColumn EmailAddress
    {
      get
      {
        return SalesRepTable.Instance.EmailAddressColumn;
      }
    }

    public DateColumn BirthDateColumn
    {
      get
      {
        return (DateColumn)this.TableDefinition.ColumnList[5];
      }
    }

    // Convenience static property
    public static DateColumn BirthDate
    {
      get
      {
        return SalesRepTable.Instance.BirthDateColumn;
      }
    }

    public DateColumn HireDateColumn
    {
      get
      {
        return (DateColumn)this.TableDefinition.ColumnList[6];
      }
    }

    // Convenience static property
    public static DateColumn HireDate
    {
      get
      {
        return SalesRepTable.Instance.HireDateColumn;
      }
    }

    public StringColumn AddressColumn
    {
      get
      {
        return (StringColumn)this.TableDefinition.ColumnList[7];
      }
    }

    // Convenience static property
    public static StringColumn Address
    {
      get
      {
        return SalesRepTable.Instance.AddressColumn;
      }
    }

    public StringColumn CityColumn
    {
      get
      {
        return (StringColumn)this.TableDefinition.ColumnList[8];
      }
    }

    // Convenience static property
    public static StringColumn City
    {
      get
      {
        return SalesRepTable.Instance.CityColumn;
      }
    }

    public StringColumn RegionColumn
    {
      get
      {
        return (StringColumn)this.TableDefinition.ColumnList[9];
      }
    }

    // Convenience static property
    public static StringColumn Region
    {
      get
      {
        return SalesRepTable.Instance.RegionColumn;
      }
    }

    public StringColumn PostalCodeColumn
    {
      get
      {
        return (StringColumn)this.TableDefinition.ColumnList[10];
      }
    }

    // Convenience static property
    public static StringColumn PostalCode
    {
      get
      {
        return SalesRepTable.Instance.PostalCodeColumn;
      }
    }

    public StringColumn CountryColumn
    {
      get
      {
        return (StringColumn)this.TableDefinition.ColumnList[11];
      }
    }

    // Convenience static property
    public static StringColumn Country
    {
      get
      {
        return SalesRepTable.Instance.CountryColumn;
      }
    }

    public NumberColumn LatitudeColumn
    {
      get
      {
        return (NumberColumn)this.TableDefinition.ColumnList[12];
      }
    }

    // Convenience static property
    public static NumberColumn Latitude
    {
      get
      {
        return SalesRepTable.Instance.LatitudeColumn;
      }
    }

    public NumberColumn LongitudeColumn
    {
      get
      {
        return (NumberColumn)this.TableDefinition.ColumnList[13];
      }
    }

    // Convenience static property
    public static NumberColumn Longitude
    {
      get
      {
        return SalesRepTable.Instance.LongitudeColumn;
      }
    }

    public StringColumn HomePhoneColumn
    {
      get
      {
        return (StringColumn)this.TableDefinition.ColumnList[14];
      }
    }

    // Convenience static property
    public static StringColumn HomePhone
    {
      get
      {
        return SalesRepTable.Instance.HomePhoneColumn;
      }
    }

    public StringColumn ExtensionColumn
    {
      get
      {
        return (StringColumn)this.TableDefinition.ColumnList[15];
      }
    }

    // Convenience static property
    public static StringColumn Extension
    {
      get
      {
        return SalesRepTable.Instance.ExtensionColumn;
      }
    }

    public NumberColumn ReportsToColumn
    {
      get
      {
        return (NumberColumn)this.TableDefinition.ColumnList[16];
      }
    }

    // Convenience static property
    public static NumberColumn ReportsTo
    {
      get
      {
        return SalesRepTable.Instance.ReportsToColumn;
      }
    }

    public PasswordColumn PasswordColumn
    {
      get
      {
        // The cast type differs per column (EmailColumn, PasswordColumn, ImageColumn, ClobColumn);
        // it must match the column type the XML definition creates at that position.
        return (PasswordColumn)this.TableDefinition.ColumnList[17];
      }
    }

    // Convenience static property
    public static PasswordColumn Password
    {
      get
      {
        return SalesRepTable.Instance.PasswordColumn;
      }
    }

    public ImageColumn PhotoColumn
    {
      get
      {
        return (ImageColumn)this.TableDefinition.ColumnList[18];
      }
    }

    // Convenience static property
    public static ImageColumn Photo
    {
      get
      {
        return SalesRepTable.Instance.PhotoColumn;
      }
    }

    public ClobColumn NotesColumn
    {
      get
      {
        return (ClobColumn)this.TableDefinition.ColumnList[19];
      }
    }

    // Convenience static property
    public static ClobColumn Notes
    {
      get
      {
        return SalesRepTable.Instance.NotesColumn;
      }
    }

    #endregion

    #region Array-based Get Methods

    /// <summary>
    /// These shortcut overloads use page index 0 and page size 1073741824 (2^30), so the single
    /// returned page holds every matching row up to that count. A null or blank where returns all
    /// rows.
    /// </summary>
    public static SalesRepRecord[] GetRecords(string where)
    {
      return GetRecords(where, null, 0, 1073741824);
    }

    public static SalesRepRecord[] GetRecords(BaseFilter join, string where)
    {
      return GetRecords(join, where, null, 0, 1073741824);
    }

    public static SalesRepRecord[] GetRecords(string where, OrderBy orderBy)
    {
      return GetRecords(where, orderBy, 0, 1073741824);
    }

    public static SalesRepRecord[] GetRecords(BaseFilter join, string where, OrderBy orderBy)
    {
      return GetRecords(join, where, orderBy, 0, 1073741824);
    }

    /// <summary>
    /// A null, empty or whitespace-only where leaves whereFilter null, so no filter is applied and
    /// every row qualifies. join is fixed to null here; the overload below takes a join from the
    /// caller.
    /// </summary>
    public static SalesRepRecord[] GetRecords(string where, OrderBy orderBy, int pageIndex, int pageSize)
    {
      SqlFilter whereFilter = null;
      if (where != null && where.Trim() != "")
      {
        whereFilter = new SqlFilter(where);
      }

      BaseFilter join = null;
      System.Collections.ArrayList recList = SalesRepTable.Instance.GetRecordList(join, whereFilter, null, orderBy, pageIndex, pageSize);
      // ToArray(Type) builds an array whose element type is SalesRepRecord, which is what lets the
      // cast to SalesRepRecord[] succeed; an empty list gives an empty array.
      return ((SalesRepRecord[])(recList.ToArray(Type.GetType("RESTfulAPI.Business.SalesRepRecord"))));
    }

    public static SalesRepRecord[] GetRecords(BaseFilter join, string where, OrderBy orderBy, int pageIndex, int pageSize)
    {
      SqlFilter whereFilter = null;
      if (where != null && where.Trim() != "")
      {
        whereFilter = new SqlFilter(where);
      }

      System.Collections.ArrayList recList = SalesRepTable.Instance.GetRecordList(join, whereFilter, null, orderBy, pageIndex, pageSize);
      return ((SalesRepRecord[])(recList.ToArray(Type.GetType("RESTfulAPI.Business.SalesRepRecord"))));
    }

    /// <summary>
    /// The WhereClause overloads call where.GetFilter() directly, so where must not be null here,
    /// unlike the string overloads, where null means no filter.
    /// </summary>
    public static SalesRepRecord[] GetRecords(WhereClause where, OrderBy orderBy, int pageIndex, int pageSize)
    {
      BaseFilter join = null;

      System.Collections.ArrayList recList = SalesRepTable.Instance.GetRecordList(join, where.GetFilter(), null, orderBy, pageIndex, pageSize);
      return ((SalesRepRecord[])(recList.ToArray(Type.GetType("RESTfulAPI.Business.SalesRepRecord"))));
    }

    public static SalesRepRecord[] GetRecords(BaseFilter join, WhereClause where, OrderBy orderBy, int pageIndex, int pageSize)
    {
      System.Collections.ArrayList recList = SalesRepTable.Instance.GetRecordList(join, where.GetFilter(), null, orderBy, pageIndex, pageSize);
      return ((SalesRepRecord[])(recList.ToArray(Type.GetType("RESTfulAPI.Business.SalesRepRecord"))));
    }

    /// <summary>
    /// Same query as above, but totalRecords is passed by ref so that GetRecordList can set it
    /// alongside the page it returns.
    /// </summary>
    public static SalesRepRecord[] GetRecords(WhereClause where, OrderBy orderBy, int pageIndex, int pageSize, ref int totalRecords)
    {
      BaseFilter join = null;
      System.Collections.ArrayList recList = SalesRepTable.Instance.GetRecordList(join , where.GetFilter(), null, orderBy, pageIndex, pageSize, ref totalRecords);
      return ((SalesRepRecord[])(recList.ToArray(Type.GetType("RESTfulAPI.Business.SalesRepRecord"))));
    }

    public static SalesRepRecord[] GetRecords(BaseFilter join, WhereClause where, OrderBy orderBy, int pageIndex, int pageSize, ref int totalRecords)
    {
      System.Collections.ArrayList recList = SalesRepTable.Instance.GetRecordList(join, where.GetFilter(), null, orderBy, pageIndex, pageSize, ref totalRecords);
      return ((SalesRepRecord[])(recList.ToArray(Type.GetType("RESTfulAPI.Business.SalesRepRecord"))));
    }


    /// <summary>
    /// The caller supplies the column selection, the join and the already combined filter; the
    /// library's count result is cast to int.
    /// </summary>
    public static int PostGetRecordCount(SqlBuilderColumnSelection selectCols, BaseFilter join, BaseFilter finalFilter)
    {
        return (int)SalesRepTable.Instance.GetCountResponseForPost(SalesRepTable.Instance.TableDefinition, selectCols, join, finalFilter);
    }

    /// <summary>
    /// With no table, rows come from this table's definition through GetRecordListResponseForPost.
    /// With a KeylessVirtualTable, that table answers instead, always with true as its last
    /// argument and without isGetColumnValues, so that flag only affects the first path. totalCount
    /// is passed by ref on both paths.
    /// </summary>
    public static System.Collections.ArrayList PostGetRecordList(SqlBuilderColumnSelection requestedSelection, SqlBuilderColumnSelection workingSelection, SqlBuilderColumnSelection distinctSelection, BaseFilter join, BaseFilter filter, GroupBy groupBy, OrderBy sortOrder, int startIndex, int count, ref int totalCount, bool fromDataSource, KeylessVirtualTable table = null, bool isGetColumnValues = false)
    {
        System.Collections.ArrayList recList = null;
        bool useOriginalColumns = table == null;
        if (useOriginalColumns)
        {
            recList = SalesRepTable.Instance.GetRecordListResponseForPost(SalesRepTable.Instance.TableDefinition, requestedSelection, workingSelection, distinctSelection, join, filter, groupBy, sortOrder, startIndex, count, ref totalCount, fromDataSource, isGetColumnValues);
        }
        else if(table != null)
        {
            recList = table.GetDataSourceResponseForPost(requestedSelection, workingSelection, distinctSelection, join, filter, groupBy, sortOrder, startIndex, count, ref totalCount, true);
        }

        return recList;
    }

    #endregion

    #region GetRecordCount Methods
    
    /// <summary>
    /// Counts the rows matching where; a null or blank where counts every row. No join is applied,
    /// and the result is cast to int.
    /// </summary>
    public static int GetRecordCount(string where)
    {
      SqlFilter whereFilter = null;
      if (where != null && where.Trim() != "")
      {
        whereFilter = new SqlFilter(where);
      }
      return (int)SalesRepTable.Instance.GetRecordListCount(null, whereFilter, null, null);
    }

    public static int GetRecordCount(BaseFilter join, string where)
    {
      SqlFilter whereFilter = null;
      if (where != null && where.Trim() != "")
      {
        whereFilter = new SqlFilter(where);
      }
      return (int)SalesRepTable.Instance.GetRecordListCount(join, whereFilter, null, null);
    }

    /// <summary>
    /// where must be non-null, because GetFilter is called on it directly.
    /// </summary>
    public static int GetRecordCount(WhereClause where)
    {
      return (int)SalesRepTable.Instance.GetRecordListCount(null , where.GetFilter(), null, null);
    }

    public static int GetRecordCount(BaseFilter join, WhereClause where)
    {
      return (int)SalesRepTable.Instance.GetRecordListCount(join, where.GetFilter(), null, null);
    }   
    #endregion

    #region Array-based Get Records Methods, singular version

    /// <summary>
    /// Passes a null OrderBy, so no sort is applied, and when several rows match, the one returned
    /// is not chosen by any column.
    /// </summary>
    public static SalesRepRecord GetRecord(string where)
    {
      OrderBy orderBy = null;
      return GetRecord(where, orderBy);
    }

    public static SalesRepRecord GetRecord(BaseFilter join, string where)
    {
      OrderBy orderBy = null;
      return GetRecord(join, where, orderBy);
    }

    /// <summary>
    /// Reads page 0 with page size 1, so at most one row is fetched, and null is returned when
    /// nothing matches. The negated null-or-blank test has the same effect as in GetRecords: a
    /// blank where selects from all rows.
    /// </summary>
    public static SalesRepRecord GetRecord(string where, OrderBy orderBy)
    {
      SqlFilter whereFilter = null;
      if (!(where == null || where.Trim() == ""))
      {
        whereFilter = new SqlFilter(where);
      }

      BaseFilter join = null;
      System.Collections.ArrayList recList = SalesRepTable.Instance.GetRecordList(join, whereFilter, null, orderBy, 0, 1);
      SalesRepRecord rec = null;
      if (recList.Count > 0)
      {
        rec = (SalesRepRecord)recList[0];
      }

      return rec;
    }

    public static SalesRepRecord GetRecord(BaseFilter join, string where, OrderBy orderBy)
    {
      SqlFilter whereFilter = null;
      if (!(where == null || where.Trim() == ""))
      {
        whereFilter = new SqlFilter(where);
      }

      System.Collections.ArrayList recList = SalesRepTable.Instance.GetRecordList(join, whereFilter, null, orderBy, 0, 1);
      SalesRepRecord rec = null;
      if (recList.Count > 0)
      {
        rec = (SalesRepRecord)recList[0];
      }

      return rec;
    }
    #endregion

    #region Param-based Array Get Methods

    /// <summary>
    /// Returns the chosen column's values as strings for the rows matching where, starting at row 0
    /// and taking at most maxItems. where must be non-null.
    /// </summary>
    public static string[] GetValues(BaseColumn col, WhereClause where, OrderBy orderBy, int maxItems)
    {
      SqlBuilderColumnSelection _sqlBuilderColumnSelection = new SqlBuilderColumnSelection(false, true);
      _sqlBuilderColumnSelection.AddColumn(col);
      return SalesRepTable.Instance.GetColumnValues(_sqlBuilderColumnSelection, null, where.GetFilter(), null, orderBy, 0, maxItems);
    }

    public static string[] GetValues(BaseColumn col, BaseFilter join, WhereClause where, OrderBy orderBy, int maxItems)
    {
      SqlBuilderColumnSelection _sqlBuilderColumnSelection = new SqlBuilderColumnSelection(false, true);
      _sqlBuilderColumnSelection.AddColumn(col);
      return SalesRepTable.Instance.GetColumnValues(_sqlBuilderColumnSelection, join, where.GetFilter(), null, orderBy, 0, maxItems);
    }
    
    #endregion

    #region DataTable Retrieval Methods

    /// <summary>
    /// Loads all matching records into an array first, using the unbounded page size of GetRecords,
    /// then converts them in one CreateDataTable call, so memory grows with the number of matches.
    /// </summary>
    public static DataTable GetDataTable(string where)
    {
      SalesRepRecord[] recs = GetRecords(where);
      return SalesRepTable.Instance.CreateDataTable(recs, null);
    }

    public static DataTable GetDataTable(BaseFilter join, string where)
    {
      SalesRepRecord[] recs = GetRecords(join, where);
      return SalesRepTable.Instance.CreateDataTable(recs, null);
    }

    public static DataTable GetDataTable(string where, OrderBy orderBy)
    {
      SalesRepRecord[] recs = GetRecords(where, orderBy);
      return SalesRepTable.Instance.CreateDataTable(recs, null);
    }

    public static DataTable GetDataTable(BaseFilter join, string where, OrderBy orderBy)
    {
      SalesRepRecord[] recs = GetRecords(join, where, orderBy);
      return SalesRepTable.Instance.CreateDataTable(recs, null);
    }

    /// <summary>
    /// Only the paging overloads limit how many records are loaded before the table is built.
    /// </summary>
    public static DataTable GetDataTable(string where, OrderBy orderBy, int pageIndex, int pageSize)
    {
      SalesRepRecord[] recs = GetRecords(where, orderBy, pageIndex, pageSize);
      return SalesRepTable.Instance.CreateDataTable(recs, null);
    }

    public static DataTable GetDataTable(BaseFilter join, string where, OrderBy orderBy, int pageIndex, int pageSize)
    {
      SalesRepRecord[] recs = GetRecords(join, where, orderBy, pageIndex, pageSize);
      return SalesRepTable.Instance.CreateDataTable(recs, null);
    }
    #endregion
    
    #region Deletion Methods

    /// <summary>
    /// A null or blank where returns without deleting anything, so this method never clears the
    /// whole table. A non-blank string is handed to SqlFilter as written.
    /// </summary>
    public static void DeleteRecords(string where)
    {
      if (where == null || where.Trim() == "")
      {
        return;
      }

      SqlFilter whereFilter = new SqlFilter(where);
      SalesRepTable.Instance.DeleteRecordList(whereFilter);
    }

    #endregion

    #region CSV Methods

    /// <summary>
    /// Gets all of the data records in CSV format
    /// </summary>
    public static string Export(string where)
    {
      // A null or blank where exports every row.
      SqlFilter whereFilter = null;
      if (where != null && where.Trim() != "")
      {
        whereFilter = new SqlFilter(where);
      }
      return SalesRepTable.Instance.ExportRecordData(whereFilter);
    }

    /// <summary>
    /// Gets all of the data records in CSV format
    /// </summary>
    public static string Export(WhereClause where)
    {
      // Unlike the other WhereClause overloads, this one accepts a null where and then exports
      // every row.
      BaseFilter whereFilter = null;
      if (where != null)
      {
        whereFilter = where.GetFilter();
      }
      return SalesRepTable.Instance.ExportRecordData(whereFilter);
    }
    #endregion

    #region Statistics Methods

    /// <summary>
    /// Adds the column with a Sum operation and returns the result as a string; pageIndex and
    /// pageSize are passed through to GetColumnStatistics. where must be non-null.
    /// </summary>
    public static string GetSum(BaseColumn col, WhereClause where, OrderBy orderBy, int pageIndex, int pageSize)
    {
      SqlBuilderColumnSelection _sqlBuilderColumnSelection = new SqlBuilderColumnSelection(false, false);
      _sqlBuilderColumnSelection.AddColumn(col, SqlBuilderColumnOperation.OperationType.Sum);
      return SalesRepTable.Instance.GetColumnStatistics(_sqlBuilderColumnSelection, null, where.GetFilter(), null, orderBy, pageIndex, pageSize);
    }

    public static string GetSum(BaseColumn col, BaseFilter join, WhereClause where, OrderBy orderBy, int pageIndex, int pageSize)
    {
      SqlBuilderColumnSelection _sqlBuilderColumnSelection = new SqlBuilderColumnSelection(false, false);
      _sqlBuilderColumnSelection.AddColumn(col, SqlBuilderColumnOperation.OperationType.Sum);
      return SalesRepTable.Instance.GetColumnStatistics(_sqlBuilderColumnSelection, join , where.GetFilter(), null, orderBy, pageIndex, pageSize);
    }

    /// <summary>
    /// Same as GetSum, but applies a Count operation to the column.
    /// </summary>
    public static string GetCount(BaseColumn col, WhereClause where, OrderBy orderBy, int pageIndex, int pageSize)
    {
      SqlBuilderColumnSelection _sqlBuilderColumnSelection = new SqlBuilderColumnSelection(false, false);
      _sqlBuilderColumnSelection.AddColumn(col, SqlBuilderColumnOperation.OperationType.Count);
      return SalesRepTable.Instance.GetColumnStatistics(_sqlBuilderColumnSelection, null, where.GetFilter(), null, orderBy, pageIndex, pageSize);
    }

    public static string GetCount(BaseColumn col, BaseFilter join, WhereClause where, OrderBy orderBy, int pageIndex, int pageSize)
    {
      SqlBuilderColumnSelection _sqlBuilderColumnSelection = new SqlBuilderColumnSelection(false, false);
      _sqlBuilderColumnSelection.AddColumn(col, SqlBuilderColumnOperation.OperationType.Count);
      return SalesRepTable.Instance.GetColumnStatistics(_sqlBuilderColumnSelection, join , where.GetFilter(), null, orderBy, pageIndex, pageSize);
    }

    #endregion
    

    #region Convenience methods

    public static BaseColumn[] GetColumns()
    {
      return SalesRepTable.Instance.TableDefinition.Columns;
    }

    public static ColumnList GetColumnList()
    {
      return SalesRepTable.Instance.TableDefinition.ColumnList;
    }

    public static IRecord CreateNewRecord()
    {
      return SalesRepTable.Instance.CreateRecord();
    }

    public static IRecord CreateNewRecord(string tempId)
    {
      return SalesRepTable.Instance.CreateRecord(tempId);
    }

    /// <summary>
    /// A column name that is not found returns true, so a missing column is reported as read-only.
    /// </summary>
    public static bool isReadOnlyColumn(string columnName)
    {
      BaseColumn col = GetColumn(columnName);
      if (col != null)
      {
        return col.IsValuesReadOnly;
      }

      return true;
    }

    /// <summary>
    /// Looks up a column by its unique name, while GetColumnByName below looks it up by its
    /// internal name; each returns whatever the column list gives for a name it does not know.
    /// </summary>
    public static BaseColumn GetColumn(string uniqueColumnName)
    {
      BaseColumn c = SalesRepTable.Instance.TableDefinition.ColumnList.GetByUniqueName(uniqueColumnName);
      return c;
    }

    public static BaseColumn GetColumnByName(string name)
    {
      BaseColumn c = SalesRepTable.Instance.TableDefinition.ColumnList.GetByInternalName(name);
      return c;
    }

    // Convenience method
    public static SalesRepRecord GetRecord(string id, bool bMutable)
    {
      // bMutable is passed unchanged to GetRecordData, and the result is cast to SalesRepRecord.
      return (SalesRepRecord)SalesRepTable.Instance.GetRecordData(id, bMutable);
    }

    // Convenience method
    public static SalesRepRecord GetRecord(KeyValue id, bool bMutable)
    {
      return (SalesRepRecord)SalesRepTable.Instance.GetRecordData(id, bMutable);
    }  

    /// <summary>
    /// Unlike the other methods, this one is an instance method. It creates an empty record, sets
    /// each column from a string, then calls Create and reads the key back. All 19 values,
    /// including dates, numbers, the photo and the notes, arrive as strings and go to SetString
    /// with their column. No value is given for SalesRepIDColumn.
    /// </summary>
    public KeyValue NewRecord(string LastNameValue, string FirstNameValue, string Title0Value, string EmailAddressValue, string BirthDateValue, string HireDateValue, string AddressValue, string CityValue, string RegionValue, string PostalCodeValue, string CountryValue, string LatitudeValue, string LongitudeValue, string HomePhoneValue, string ExtensionValue, string ReportsToValue, string PasswordValue, string PhotoValue, string NotesValue)
    {
      IPrimaryKeyRecord rec = (IPrimaryKeyRecord)CreateRecord();

      rec.SetString(LastNameValue, LastNameColumn);
      rec.SetString(FirstNameValue, FirstNameColumn);
      rec.SetString(Title0Value, Title0Column);
      rec.SetString(EmailAddressValue, EmailAddressColumn);
      rec.SetString(BirthDateValue, BirthDateColumn);
      rec.SetString(HireDateValue, HireDateColumn);
      rec.SetString(AddressValue, AddressColumn);
      rec.SetString(CityValue, CityColumn);
      rec.SetString(RegionValue, RegionColumn);
      rec.SetString(PostalCodeValue, PostalCodeColumn);
      rec.SetString(CountryValue, CountryColumn);
      rec.SetString(LatitudeValue, LatitudeColumn);
      rec.SetString(LongitudeValue, LongitudeColumn);
      rec.SetString(HomePhoneValue, HomePhoneColumn);
      rec.SetString(ExtensionValue, ExtensionColumn);
      rec.SetString(ReportsToValue, ReportsToColumn);
      rec.SetString(PasswordValue, PasswordColumn);
      rec.SetString(PhotoValue, PhotoColumn);
      rec.SetString(NotesValue, NotesColumn);


      // GetID is read only after Create has run, so the returned key belongs to the record as
      // created.
      rec.Create();
      return rec.GetID();
    }

    public static void DeleteRecord(KeyValue kv)
    {
      // Deletes the single row identified by kv.
      SalesRepTable.Instance.DeleteOneRecord(kv);
    }

    // return true if the record exists in the database
    public static bool DoesRecordExist(KeyValue kv)
    {
      // Starts as true and becomes false only if GetRecord throws. The fetched record itself is
      // not inspected, so any exception, not only a missing row, reports the record as absent.
      bool ret = true;
      try
      {
        BaseRecord rec = GetRecord(kv, false);
      }
      catch (Exception)
      {
        ret = false;
      }

      return ret;
    }

    /// <summary>
    /// Gets the Primary key columns.
    /// </summary>
    /// <returns>All of the primary key columns in a <see cref="ColumnList"/></returns>>
    public static ColumnList GetPrimaryKeyColumns()
    {
      // Returns null, not an empty list, when the definition has no primary key.
      if (SalesRepTable.Instance.TableDefinition.PrimaryKey != null)
      {
        return SalesRepTable.Instance.TableDefinition.PrimaryKey.Columns;
      }
      else
      {
        return null;
      }
    }

    /// <summary>
    /// Gets the KeyValue from a key object.
    /// </summary>
    /// <param name="key">key </param>
    /// <returns> KeyValue </returns>
    /// <example>
    /// string empId = (string)Request.Params["EmployeeID"];
    /// string orgId = (string)Request.Params["OrganizationID"];
    /// KeyValue rfk = EmployeeTable.GetKeyValue(new object[] {empId, orgId});
    /// EmployeeRecord r = EmployeeTable.GetRecord(rfk, true);
    /// or
    /// KeyValue rfk = EmployeeTable.GetKeyValue( (Request.Params["EmployeeID"], Request.Params["OrganizationID"]
    /// EmployeeRecord r = EmployeeTable.GetRecord(rfk, true);
    /// or
    /// EmployeeRecord r = EmployeeTable.GetRecord((Request.Params["EmployeeID"], Request.Params["OrganizationID"], true);
    /// </example>
    public static KeyValue GetKeyValue(object key)
    {
      // Stays null when the table has no primary key. A composite key given as an array is split
      // into one element per key column; any other key is turned into text with ToString and
      // parsed by the primary key.
      KeyValue kv = null;

      if (SalesRepTable.Instance.TableDefinition.PrimaryKey != null)
      {
        bool isCompositeKey = false;
        isCompositeKey = SalesRepTable.Instance.TableDefinition.PrimaryKey.IsCompositeKey;
        // Only an array on a composite key takes the element-by-element path. A non-array on a
        // composite key, or any key on a single-column key, goes to ParseValue. key must be
        // non-null, since GetType or ToString is called on it.
        if (isCompositeKey && key.GetType().IsArray)
        {
          kv = new KeyValue();
          Array a = (Array)key;
          if (a != null)
          {
            int ItemCount = a.Length;
            ColumnList cols = SalesRepTable.Instance.TableDefinition.PrimaryKey.Columns;
            int i = 0;
            // Array elements are matched to key columns by position. For a two-column key and new
            // object[] { 5, "A" }, the first column gets "5" and the second gets "A". An array
            // shorter than the key makes GetValue throw, and extra elements are ignored.
            foreach (BaseColumn c in cols)
            {
              string valueString = a.GetValue(i).ToString();
              // OpenAccess tables name each key element by the column's unique name; other table
              // types use the internal name.
              if (SalesRepTable.Instance.TableDefinition.TableType == TableDefinition.TableTypes.OpenAccess)
              {
                kv.AddElement(c.UniqueName, valueString);
              }
              else
              {
                kv.AddElement(c.InternalName, valueString);
              }
              i++;
            }
          }
        }
        else
        {
          kv = SalesRepTable.Instance.TableDefinition.PrimaryKey.ParseValue(key.ToString());
        }
      }
      return kv;
    }

    #endregion

    #region Foreign Key Translation
    /// <summary>
    /// Builds display text for a foreign key column from the given record. Returns null when col
    /// has no expandable non-composite foreign key, or when its display formula does not start with
    /// '=' after trimming.
    /// </summary>
    public static string GetDFKA(BaseRecord rec, BaseColumn col) 
    {
      ForeignKey dfka = SalesRepTable.Instance.TableDefinition.GetExpandableNonCompositeForeignKey(col);
      if (dfka == null)
        return null;

      string formula = dfka.PrimaryKeyDisplayColumns;

      // if the 1st char is = then we interpret the whole thing as formula to evaluate
      if (formula.Trim().StartsWith("="))
      {
        string tablePrefix = dfka.PrimaryKeyTableDefinition.TableCodeName;
        // Trim('=') strips leading and trailing equals signs. For example, with the table code
        // name Dept, "= Dept.Name" becomes "Dept.Name" and then "Name": the prefix is matched
        // without regard to case, but the column code name must match exactly.
        string txt = formula.Trim().Trim(new char[] {'=' });
        txt = txt.Trim();
        // if the formula contains table name as prefix then remove the prefix before looking up the column
        if (txt.StartsWith(tablePrefix + "." , StringComparison.InvariantCultureIgnoreCase))
        {
          txt = txt.Substring(tablePrefix.Length + 1);
        }

        // if the formula is just a column code name, return the formatted value of that column
        foreach (BaseColumn c in dfka.PrimaryKeyTableDefinition.Columns)
        {
          if (txt == c.CodeName) 
          {
            return rec.Format(c);
          }
        }

        // Anything other than a bare column name is evaluated as the full original formula, with
        // rec registered under the table code name.
        return EvaluateFormula(formula, rec, null, tablePrefix);
      }
      return null;
    }

    /// <summary>
    /// Produces the same text as the overload above, but first loads the referenced record by
    /// keyValue from the table the foreign key points to. Returns null for a null keyValue, for no
    /// foreign key, or for a formula without '='. Returns an empty string when the table object is
    /// not found or the record cannot be loaded.
    /// </summary>
    public static string GetDFKA(string keyValue, BaseColumn col, string formatPattern)
    {
      if (keyValue == null) 
          return null;

      ForeignKey dfka = SalesRepTable.Instance.TableDefinition.GetExpandableNonCompositeForeignKey(col);
      if (dfka == null)
          return null;



      string formula = dfka.PrimaryKeyDisplayColumns;

      // if the 1st char is = then we interpret the whole thing as formula to evaluate
      if (formula.Trim().StartsWith("="))
      {
        string tablePrefix = dfka.PrimaryKeyTableDefinition.TableCodeName;
        // Finds the referenced table by its code name; the cast requires the object to be a
        // PrimaryKeyTable.
        PrimaryKeyTable pkTab = (PrimaryKeyTable) DatabaseObjects.GetTableObject (tablePrefix);

        // if I can't load the associated record then I just return a blank string
        BaseRecord rec = null;
        if (pkTab != null)
        {
          try
          {
            // Any exception while loading is caught and treated like a missing record.
            rec = pkTab.GetRecordData(keyValue , false);
          }
          catch
          {
            rec = null;
          }
        }
        if (rec == null)
          return "";


        string txt =  formula.Trim().Trim(new char[] {'=' });
        txt = txt.Trim();
        // if the formula contains table name as prefix then remove the prefix before looking up the column
        if (txt.StartsWith(tablePrefix + "." , StringComparison.InvariantCultureIgnoreCase))
        {
          txt = txt.Substring(tablePrefix.Length + 1);
        }

        // if the formula is just a column code name, return the formatted value of that column
        foreach (BaseColumn c in dfka.PrimaryKeyTableDefinition.Columns)
        {
          if (txt == c.CodeName) 
          {
            return rec.Format(c);
          }
        }


        return EvaluateFormula(formula, rec, null, tablePrefix);
      }
      return null;
    }

    /// <summary>
    /// Creates a new evaluator on every call. A non-null record is registered as a variable under
    /// name and is also set as the data source. A null result gives an empty string, and a
    /// non-empty format is applied through BaseFormulaUtilsGEN.Format instead of ToString.
    /// </summary>
    public static string EvaluateFormula(string formula, BaseRecord dataSourceForEvaluate, string format, string name)
    {
      RESTfulAPI.Data.BaseFormulaEvaluator bfe = new RESTfulAPI.Data.BaseFormulaEvaluator();
      if (dataSourceForEvaluate != null)
        bfe.Evaluator.Variables.Add (name , dataSourceForEvaluate );
      bfe.DataSource = dataSourceForEvaluate;

      object val = bfe.Evaluate (formula);
      if (val == null)
        return "";

      // convert it to string, applying the format if one is given
      if (!string.IsNullOrEmpty (format)) 
        return RESTfulAPI.Data.BaseFormulaUtilsGEN.Format (val , format);
      
      return val.ToString ();
    }


    // used to evaluate a formula without a DataSource; Format is not supported in this case
    public static string EvaluateFormula(string formula)
    {
        // Passes null for the record, the format and the name, so no variable is registered and
        // the result is plain ToString text, or an empty string for a null result.
        return RESTfulAPI.Business.SalesRepTable.EvaluateFormula(formula, null, null, null);
    }
    #endregion

  }
}
