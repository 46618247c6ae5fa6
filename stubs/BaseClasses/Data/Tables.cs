// Stand-in for the missing runtime library "BaseClasses": tables, which read, count, page, sort and delete their
// rows through SQL with parameters, and the keyless virtual table that answers data-source requests.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Reflection;
using System.Text;

namespace BaseClasses.Data
{
    public class BaseTable
    {
        public IRelationalDataAdapter DataAdapter { get; set; }
    }

    /// <summary>A table with a primary key; the generated BaseXxxTable classes derive from it.</summary>
    public class PrimaryKeyTable : BaseTable
    {
        private readonly ColumnList _selectedColumns = new ColumnList();

        public PrimaryKeyTable()
        {
        }

        public TableDefinition TableDefinition { get; set; }
        public string ConnectionName { get; set; }
        public string RecordClassName { get; set; }
        public string ApplicationName { get; set; }

        /// <summary>A filter that every query of this table adds to its own.</summary>
        public BaseFilter InnerFilter { get; set; }

        /// <summary>The columns a caller wants; records always carry every column.</summary>
        public ColumnList SelectedColumns { get { return _selectedColumns; } }

        /// <summary>The singleton table of a class named "Namespace.Class, Assembly".</summary>
        public static PrimaryKeyTable GetInstance(string tableClassName)
        {
            Type t = Type.GetType(tableClassName, true);
            FieldInfo f = t.GetField("Instance", BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy);
            return (PrimaryKeyTable)f.GetValue(null);
        }

        internal MicrosoftDynamicSQLAdapter Adapter
        {
            get { return (MicrosoftDynamicSQLAdapter)DataAdapter; }
        }

        internal string TableSql
        {
            get { return SqlContext.Quote(TableDefinition.TableName); }
        }

        internal string ColumnsSql
        {
            get
            {
                List<string> names = new List<string>();
                foreach (BaseColumn c in TableDefinition.ColumnList) names.Add(SqlContext.Quote(c.Name));
                return string.Join(", ", names.ToArray());
            }
        }

        // ---- SQL pieces ----

        internal string WhereSql(SqlContext ctx, BaseFilter join, BaseFilter filter)
        {
            CompoundFilter all = new CompoundFilter();
            all.AddFilter(InnerFilter);
            all.AddFilter(join);
            all.AddFilter(filter);
            string s = all.ToSql(ctx);
            return s == null ? "" : " WHERE " + s;
        }

        /// <summary>The given order, or the primary key so that pages are stable.</summary>
        internal string OrderSql(SqlContext ctx, OrderBy orderBy)
        {
            string s = orderBy == null ? "" : orderBy.ToSql(ctx);
            if (s.Length == 0)
            {
                List<string> keys = new List<string>();
                foreach (BaseColumn c in TableDefinition.PrimaryKey.Columns) keys.Add(SqlContext.Quote(c.Name));
                s = string.Join(", ", keys.ToArray());
            }
            return s.Length == 0 ? "" : " ORDER BY " + s;
        }

        internal static string PageSql(int pageIndex, int pageSize)
        {
            if (pageSize <= 0) return "";
            long offset = (long)Math.Max(pageIndex, 0) * pageSize;
            return " LIMIT " + pageSize.ToString(CultureInfo.InvariantCulture) + " OFFSET " + offset.ToString(CultureInfo.InvariantCulture);
        }

        internal string KeySql(SqlContext ctx, KeyValue key)
        {
            if (key == null) throw new ArgumentNullException("key", "No key was given for table " + TableDefinition.TableCodeName + ".");
            List<string> parts = new List<string>();
            foreach (BaseColumn c in TableDefinition.PrimaryKey.Columns)
            {
                if (!key.ContainsColumn(c))
                    throw new ArgumentException("The key of table " + TableDefinition.TableCodeName + " lacks column " + c.Name + ".");
                object v = c.ParseText(key.GetColumnValueString(c));
                if (v == null)
                    throw new ArgumentException("The key of table " + TableDefinition.TableCodeName + " has no value for " + c.Name + ".");
                parts.Add(SqlContext.Quote(c.Name) + " = " + ctx.AddParameter(v));
            }
            return " WHERE " + string.Join(" AND ", parts.ToArray());
        }

        // ---- records ----

        public IRecord CreateRecord()
        {
            return (IRecord)Activator.CreateInstance(Type.GetType(RecordClassName, true));
        }

        public IRecord CreateRecord(string tempId)
        {
            PrimaryKeyRecord rec = (PrimaryKeyRecord)CreateRecord();
            rec.TempId = tempId;
            return rec;
        }

        internal PrimaryKeyRecord RecordFromRow(object[] row)
        {
            PrimaryKeyRecord rec = (PrimaryKeyRecord)CreateRecord();
            rec.Load(row);
            return rec;
        }

        internal List<PrimaryKeyRecord> Select(BaseFilter join, BaseFilter filter, OrderBy orderBy, int pageIndex, int pageSize)
        {
            SqlContext ctx = new SqlContext(TableDefinition);
            string sql = "SELECT " + ColumnsSql + " FROM " + TableSql + WhereSql(ctx, join, filter)
                + OrderSql(ctx, orderBy) + PageSql(pageIndex, pageSize);
            List<PrimaryKeyRecord> list = new List<PrimaryKeyRecord>();
            foreach (object[] row in Adapter.Query(sql, ctx)) list.Add(RecordFromRow(row));
            return list;
        }

        public ArrayList GetRecordList(BaseFilter join, BaseFilter filter, GroupBy groupBy, OrderBy orderBy, int pageIndex, int pageSize)
        {
            return new ArrayList(Select(join, filter, orderBy, pageIndex, pageSize));
        }

        public ArrayList GetRecordList(BaseFilter join, BaseFilter filter, GroupBy groupBy, OrderBy orderBy, int pageIndex, int pageSize, ref int totalRecords)
        {
            totalRecords = (int)GetRecordListCount(join, filter, groupBy, orderBy);
            return GetRecordList(join, filter, groupBy, orderBy, pageIndex, pageSize);
        }

        public long GetRecordListCount(BaseFilter join, BaseFilter filter, GroupBy groupBy, OrderBy orderBy)
        {
            SqlContext ctx = new SqlContext(TableDefinition);
            string sql = "SELECT COUNT(*) FROM " + TableSql + WhereSql(ctx, join, filter);
            return Convert.ToInt64(Adapter.Scalar(sql, ctx));
        }

        public BaseRecord GetRecordData(string id, bool mutable)
        {
            return GetRecordData(TableDefinition.PrimaryKey.ParseValue(id), mutable);
        }

        public BaseRecord GetRecordData(KeyValue id, bool mutable)
        {
            PrimaryKeyRecord rec = FindRecord(id);
            if (rec == null)
                throw new InvalidOperationException("No record of table " + TableDefinition.TableCodeName + " has the key " + id + ".");
            rec.IsReadOnly = !mutable;
            return rec;
        }

        internal PrimaryKeyRecord FindRecord(KeyValue id)
        {
            SqlContext ctx = new SqlContext(TableDefinition);
            string sql = "SELECT " + ColumnsSql + " FROM " + TableSql + KeySql(ctx, id);
            List<object[]> rows = Adapter.Query(sql, ctx);
            return rows.Count == 0 ? null : RecordFromRow(rows[0]);
        }

        public void DeleteOneRecord(KeyValue kv)
        {
            SqlContext ctx = new SqlContext(TableDefinition);
            if (Adapter.Execute("DELETE FROM " + TableSql + KeySql(ctx, kv), ctx) == 0)
                throw new InvalidOperationException("No record of table " + TableDefinition.TableCodeName + " has the key " + kv + ".");
        }

        public void DeleteRecordList(BaseFilter filter)
        {
            SqlContext ctx = new SqlContext(TableDefinition);
            string where = filter == null ? null : filter.ToSql(ctx);
            Adapter.Execute("DELETE FROM " + TableSql + (string.IsNullOrEmpty(where) ? "" : " WHERE " + where), ctx);
        }

        // ---- values, statistics, exports ----

        public string[] GetColumnValues(SqlBuilderColumnSelection sel, BaseFilter join, BaseFilter filter, GroupBy groupBy, OrderBy orderBy, int pageIndex, int maxItems)
        {
            BaseColumn col = sel.Columns[0].Column;
            SqlContext ctx = new SqlContext(TableDefinition);
            string c = SqlContext.Quote(col.Name);
            string order = orderBy == null ? "" : orderBy.ToSql(ctx);
            string sql = "SELECT DISTINCT " + c + " FROM " + TableSql + WhereSql(ctx, join, filter)
                + " ORDER BY " + (order.Length == 0 ? c : order) + PageSql(pageIndex, maxItems);
            List<string> values = new List<string>();
            foreach (object[] row in Adapter.Query(sql, ctx)) values.Add(col.ToText(col.Normalize(row[0])));
            return values.ToArray();
        }

        /// <summary>The sum or count of a column over one page of the filtered rows, formatted as the column shows it.</summary>
        public string GetColumnStatistics(SqlBuilderColumnSelection sel, BaseFilter join, BaseFilter filter, GroupBy groupBy, OrderBy orderBy, int pageIndex, int pageSize)
        {
            SqlBuilderColumnOperation op = sel.Columns[0];
            SqlContext ctx = new SqlContext(TableDefinition);
            string c = SqlContext.Quote(op.Column.Name);
            string inner = "SELECT " + c + " FROM " + TableSql + WhereSql(ctx, join, filter)
                + OrderSql(ctx, orderBy) + PageSql(pageIndex, pageSize);
            string fn = op.Operation == SqlBuilderColumnOperation.OperationType.Count ? "COUNT" : "SUM";
            object v = Adapter.Scalar("SELECT " + fn + "(" + c + ") FROM (" + inner + ")", ctx);
            if (v == null) return "";
            if (fn == "COUNT") return Convert.ToString(v, CultureInfo.CurrentCulture);
            return op.Column.FormatValue(op.Column.Normalize(v), op.Column.DisplayFormat);
        }

        public DataTable CreateDataTable(BaseRecord[] recs, object columns)
        {
            DataTable dt = new DataTable(TableDefinition.TableName);
            foreach (BaseColumn c in TableDefinition.ColumnList) dt.Columns.Add(c.Name, typeof(object));
            if (recs != null)
                foreach (BaseRecord r in recs)
                {
                    DataRow row = dt.NewRow();
                    foreach (BaseColumn c in TableDefinition.ColumnList) row[c.Name] = r.RawValue(c) ?? DBNull.Value;
                    dt.Rows.Add(row);
                }
            return dt;
        }

        /// <summary>The filtered rows as CSV: a header of column names, then one line a record.</summary>
        public string ExportRecordData(BaseFilter filter)
        {
            StringBuilder sb = new StringBuilder();
            List<string> cells = new List<string>();
            foreach (BaseColumn c in TableDefinition.ColumnList) cells.Add(Csv(c.Name));
            sb.Append(string.Join(",", cells.ToArray())).Append("\r\n");
            foreach (PrimaryKeyRecord r in Select(null, filter, null, 0, 0))
            {
                cells.Clear();
                foreach (BaseColumn c in TableDefinition.ColumnList) cells.Add(Csv(c.ToText(r.RawValue(c))));
                sb.Append(string.Join(",", cells.ToArray())).Append("\r\n");
            }
            return sb.ToString();
        }

        private static string Csv(string s)
        {
            if (s.IndexOfAny(new[] { ',', '"', '\r', '\n' }) < 0) return s;
            return "\"" + s.Replace("\"", "\"\"") + "\"";
        }

        // ---- the REST requests ----

        public long GetCountResponseForPost(TableDefinition td, SqlBuilderColumnSelection sel, BaseFilter join, BaseFilter filter)
        {
            return GetRecordListCount(join, filter, null, null);
        }

        /// <summary>
        /// One page of records as rows of column name and value text (only the requested columns when some are given),
        /// for isGetColumnValues the distinct values of the first requested column, or, grouped, one row per group.
        /// </summary>
        public ArrayList GetRecordListResponseForPost(TableDefinition td, SqlBuilderColumnSelection requested, SqlBuilderColumnSelection working, SqlBuilderColumnSelection distinct, BaseFilter join, BaseFilter filter, GroupBy groupBy, OrderBy orderBy, int startIndex, int count, ref int totalCount, bool fromDataSource, bool isGetColumnValues)
        {
            if (requested != null) requested.Resolve(td);
            if (groupBy != null && groupBy.Columns.Count > 0)
                return new KeylessVirtualTable(this).GetDataSourceResponseForPost(groupBy.ToSelection(), null, null, join, filter, null, orderBy, startIndex, count, ref totalCount, fromDataSource);
            if (isGetColumnValues && requested != null && requested.Columns.Count > 0)
            {
                string[] values = GetColumnValues(requested, join, filter, groupBy, orderBy, startIndex, count);
                totalCount = values.Length;
                return new ArrayList(values);
            }
            totalCount = (int)GetRecordListCount(join, filter, groupBy, orderBy);
            ArrayList list = new ArrayList();
            foreach (PrimaryKeyRecord r in Select(join, filter, orderBy, startIndex, count))
                list.Add(r.ToRow(requested));
            return list;
        }
    }

    /// <summary>
    /// A view of selected columns of a table, without a key: it answers data-source requests with the distinct
    /// combinations of the selected columns.
    /// </summary>
    public class KeylessVirtualTable
    {
        public KeylessVirtualTable(PrimaryKeyTable table)
        {
            Table = table;
        }

        public PrimaryKeyTable Table { get; private set; }

        public ArrayList GetDataSourceResponseForPost(SqlBuilderColumnSelection requested, SqlBuilderColumnSelection working, SqlBuilderColumnSelection distinct, BaseFilter join, BaseFilter filter, GroupBy groupBy, OrderBy orderBy, int startIndex, int count, ref int totalCount, bool fromDataSource)
        {
            List<BaseColumn> cols = new List<BaseColumn>();
            if (requested != null) foreach (SqlBuilderColumnOperation op in requested.Resolve(Table.TableDefinition).Columns) cols.Add(op.Column);
            if (cols.Count == 0) foreach (BaseColumn c in Table.TableDefinition.ColumnList) cols.Add(c);
            List<string> names = new List<string>();
            foreach (BaseColumn c in cols) names.Add(SqlContext.Quote(c.Name));
            string select = "SELECT DISTINCT " + string.Join(", ", names.ToArray()) + " FROM " + Table.TableSql;

            SqlContext ctx = new SqlContext(Table.TableDefinition);
            string where = Table.WhereSql(ctx, join, filter);
            string order = orderBy == null ? "" : orderBy.ToSql(ctx);
            string sql = select + where + " ORDER BY " + (order.Length == 0 ? string.Join(", ", names.ToArray()) : order)
                + PrimaryKeyTable.PageSql(startIndex, count);
            ArrayList list = new ArrayList();
            foreach (object[] row in Table.Adapter.Query(sql, ctx))
            {
                Dictionary<string, string> item = new Dictionary<string, string>();
                for (int i = 0; i < cols.Count; i++) item[cols[i].Name] = cols[i].ToText(cols[i].Normalize(row[i]));
                list.Add(item);
            }

            SqlContext countCtx = new SqlContext(Table.TableDefinition);
            string countSql = "SELECT COUNT(*) FROM (" + select + Table.WhereSql(countCtx, join, filter) + ")";
            totalCount = Convert.ToInt32(Table.Adapter.Scalar(countSql, countCtx));
            return list;
        }
    }
}
