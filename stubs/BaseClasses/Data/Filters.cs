// Stand-in for the missing runtime library "BaseClasses": filters, where clauses, sort orders and column
// selections, turned into SQL whose values travel as parameters. Written from the project's calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;

namespace BaseClasses.Data
{
    /// <summary>The SQL being built for one table: column names are checked against it, values become parameters.</summary>
    internal class SqlContext
    {
        private readonly List<KeyValuePair<string, object>> _parameters = new List<KeyValuePair<string, object>>();

        public SqlContext(TableDefinition td)
        {
            TableDefinition = td;
        }

        public TableDefinition TableDefinition { get; private set; }

        public IList<KeyValuePair<string, object>> Parameters { get { return _parameters; } }

        /// <summary>Adds a value as a parameter and returns its placeholder.</summary>
        public string AddParameter(object value)
        {
            string name = "@p" + _parameters.Count;
            _parameters.Add(new KeyValuePair<string, object>(name, value));
            return name;
        }

        /// <summary>The quoted name of a column of this table, found by name, internal name or code name.</summary>
        public string ColumnSql(string columnName)
        {
            return Quote(Column(columnName).Name);
        }

        public BaseColumn Column(string columnName)
        {
            BaseColumn col = TableDefinition.ColumnList.Find(columnName);
            if (col == null)
                throw new ArgumentException("Table " + TableDefinition.TableCodeName + " has no column " + columnName);
            return col;
        }

        public static string Quote(string name)
        {
            return "\"" + name.Replace("\"", "\"\"") + "\"";
        }
    }

    /// <summary>A condition on the rows of a table.</summary>
    public abstract class BaseFilter
    {
        public enum ComparisonOperator
        {
            EqualsTo
        }

        /// <summary>The SQL condition, or null when the filter has nothing to say.</summary>
        internal abstract string ToSql(SqlContext ctx);

        /// <summary>
        /// Reads a filter from its XML form: a ColumnValueFilter, a CompoundFilter of filters or a WhereClause. SQL
        /// text (SqlFilter) has no XML form: a filter that comes from outside never carries SQL.
        /// </summary>
        public static BaseFilter FromXmlString(string xml)
        {
            if (string.IsNullOrWhiteSpace(xml)) return null;
            return FromXml(XmlForms.Load(xml));
        }

        internal static BaseFilter FromXml(System.Xml.XmlElement el)
        {
            switch (el.Name)
            {
                case "ColumnValueFilter":
                    return new ColumnValueFilter(XmlForms.Required(el, "Column"), el.HasAttribute("Value") ? el.GetAttribute("Value") : null,
                        XmlForms.Enum<ComparisonOperator>(el, "Operator", ComparisonOperator.EqualsTo));
                case "CompoundFilter":
                    CompoundFilter cf = new CompoundFilter(XmlForms.Enum<CompoundFilter.CompoundingOperators>(el, "Operator", CompoundFilter.CompoundingOperators.And), null);
                    foreach (System.Xml.XmlElement child in XmlForms.Children(el)) cf.AddFilter(FromXml(child));
                    return cf;
                case "WhereClause":
                    return WhereClause.FromXml(el).GetFilter();
                default:
                    throw new ArgumentException("<" + el.Name + "> is not a filter; a filter is a ColumnValueFilter, CompoundFilter or WhereClause.");
            }
        }
    }

    /// <summary>Helpers of the XML forms in which filters, selections and groupings travel.</summary>
    internal static class XmlForms
    {
        public static System.Xml.XmlElement Load(string xml)
        {
            System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
            doc.LoadXml(xml);
            return doc.DocumentElement;
        }

        public static IEnumerable<System.Xml.XmlElement> Children(System.Xml.XmlElement el)
        {
            foreach (System.Xml.XmlNode n in el.ChildNodes)
                if (n is System.Xml.XmlElement) yield return (System.Xml.XmlElement)n;
        }

        public static string Required(System.Xml.XmlElement el, string attribute)
        {
            string v = el.GetAttribute(attribute);
            if (v.Length == 0) throw new ArgumentException("<" + el.Name + "> lacks the attribute " + attribute + ".");
            return v;
        }

        public static T Enum<T>(System.Xml.XmlElement el, string attribute, T absent)
        {
            if (!el.HasAttribute(attribute)) return absent;
            string v = el.GetAttribute(attribute);
            foreach (string name in System.Enum.GetNames(typeof(T)))
                if (string.Equals(name, v, StringComparison.OrdinalIgnoreCase)) return (T)System.Enum.Parse(typeof(T), name);
            throw new ArgumentException("Unknown " + attribute + " of <" + el.Name + ">: " + v);
        }

        /// <summary>The Name of each Column child of an element whose name is the one expected.</summary>
        public static List<string> ColumnNames(string xml, string root)
        {
            System.Xml.XmlElement el = Load(xml);
            if (el.Name != root) throw new ArgumentException("Expected <" + root + ">, not <" + el.Name + ">.");
            List<string> names = new List<string>();
            foreach (System.Xml.XmlElement c in Children(el))
            {
                if (c.Name != "Column") throw new ArgumentException("<" + root + "> holds only <Column Name=\"...\"/>, not <" + c.Name + ">.");
                names.Add(Required(c, "Name"));
            }
            return names;
        }
    }

    /// <summary>A condition given as SQL text by the project's own code.</summary>
    public class SqlFilter : BaseFilter
    {
        public SqlFilter(string where)
        {
            Where = where;
        }

        public string Where { get; private set; }

        internal override string ToSql(SqlContext ctx)
        {
            return string.IsNullOrWhiteSpace(Where) ? null : Where;
        }
    }

    /// <summary>A column compared with a value.</summary>
    public class ColumnValueFilter : BaseFilter
    {
        public ColumnValueFilter(BaseColumn col, string value, ComparisonOperator op, bool isCaseSensitive)
            : this(col.Name, value, op)
        {
        }

        internal ColumnValueFilter(string columnName, string value, ComparisonOperator op)
        {
            ColumnName = columnName;
            Value = value;
            Operator = op;
        }

        public string ColumnName { get; private set; }
        public string Value { get; private set; }
        public ComparisonOperator Operator { get; private set; }

        internal override string ToSql(SqlContext ctx)
        {
            BaseColumn col = ctx.Column(ColumnName);
            object v = col.ParseText(Value);
            if (v == null) return ctx.ColumnSql(ColumnName) + " IS NULL";
            return ctx.ColumnSql(ColumnName) + " = " + ctx.AddParameter(v);
        }
    }

    /// <summary>
    /// A join through a second table: the rows whose column equals the join column of a row of that table whose filter
    /// column holds the value (e.g. the orders whose OrderID is on an order line of product 5). No XML form.
    /// </summary>
    public class JoinFilter : BaseFilter
    {
        public JoinFilter(BaseColumn col, BaseColumn joinCol, BaseColumn filterCol, string value)
        {
            ColumnName = col.Name;
            JoinColumn = joinCol;
            FilterColumn = filterCol;
            Value = value;
        }

        public string ColumnName { get; private set; }
        public BaseColumn JoinColumn { get; private set; }
        public BaseColumn FilterColumn { get; private set; }
        public string Value { get; private set; }

        internal override string ToSql(SqlContext ctx)
        {
            object v = FilterColumn.ParseText(Value);
            return ctx.ColumnSql(ColumnName) + " IN (SELECT " + SqlContext.Quote(JoinColumn.Name) + " FROM "
                + SqlContext.Quote(JoinColumn.TableDefinition.TableName) + " WHERE " + SqlContext.Quote(FilterColumn.Name)
                + (v == null ? " IS NULL" : " = " + ctx.AddParameter(v)) + ")";
        }
    }

    /// <summary>Several filters that all must hold.</summary>
    public class CompoundFilter : BaseFilter
    {
        /// <summary>"And", written three ways in the project; the spellings share one value.</summary>
        public enum CompoundingOperators
        {
            And = 0,
            And_Op = 0,
            And_Operator = 0
        }

        private readonly List<BaseFilter> _filters = new List<BaseFilter>();

        public CompoundFilter()
        {
            Operator = CompoundingOperators.And;
        }

        public CompoundFilter(CompoundingOperators op, BaseFilter f)
        {
            Operator = op;
            AddFilter(f);
        }

        public CompoundingOperators Operator { get; private set; }

        public IList<BaseFilter> Filters { get { return _filters; } }

        public void AddFilter(BaseFilter f)
        {
            if (f != null) _filters.Add(f);
        }

        internal override string ToSql(SqlContext ctx)
        {
            List<string> parts = new List<string>();
            foreach (BaseFilter f in _filters)
            {
                string s = f.ToSql(ctx);
                if (!string.IsNullOrEmpty(s)) parts.Add("(" + s + ")");
            }
            return parts.Count == 0 ? null : string.Join(" AND ", parts.ToArray());
        }
    }

    /// <summary>The where clause a control builds: conditions joined with AND.</summary>
    public class WhereClause
    {
        private readonly CompoundFilter _filter = new CompoundFilter();

        public WhereClause()
        {
            RunQuery = true;
        }

        public bool RunQuery { get; set; }

        public void iAND(BaseColumn col, BaseFilter.ComparisonOperator op, string value)
        {
            _filter.AddFilter(new ColumnValueFilter(col, value, op, false));
        }

        public void AddFilter(BaseFilter f, CompoundFilter.CompoundingOperators op)
        {
            _filter.AddFilter(f);
        }

        public BaseFilter GetFilter()
        {
            return _filter.Filters.Count == 0 ? null : _filter;
        }

        /// <summary>Reads a where clause from its XML form: the filters it ANDs, as children of &lt;WhereClause&gt;.</summary>
        public static WhereClause FromXmlString(string xml)
        {
            return FromXml(XmlForms.Load(xml));
        }

        internal static WhereClause FromXml(System.Xml.XmlElement el)
        {
            if (el.Name != "WhereClause") throw new ArgumentException("Expected <WhereClause>, not <" + el.Name + ">.");
            WhereClause wc = new WhereClause();
            foreach (System.Xml.XmlElement child in XmlForms.Children(el)) wc._filter.AddFilter(BaseFilter.FromXml(child));
            return wc;
        }
    }

    /// <summary>One column of a sort order.</summary>
    public class OrderByItem
    {
        public enum OrderDir
        {
            Asc,
            Desc
        }

        public OrderByItem(string columnName, OrderDir dir)
        {
            ColumnName = columnName;
            Direction = dir;
        }

        public string ColumnName { get; private set; }
        public OrderDir Direction { get; private set; }
    }

    /// <summary>A sort order: columns with their directions.</summary>
    public class OrderBy
    {
        private readonly List<OrderByItem> _items = new List<OrderByItem>();

        public OrderBy(bool expandForeignKeyColumns, bool isCaseSensitive)
        {
            ExpandForeignKeyColums = expandForeignKeyColumns;
            IsCaseSensitive = isCaseSensitive;
        }

        public bool ExpandForeignKeyColums { get; set; }
        public bool IsCaseSensitive { get; private set; }

        public OrderByItem[] Items { get { return _items.ToArray(); } }

        public void Add(BaseColumn col, OrderByItem.OrderDir dir)
        {
            Add(col.Name, dir);
        }

        public void Add(string columnName, OrderByItem.OrderDir dir)
        {
            _items.Add(new OrderByItem(columnName, dir));
        }

        public OrderByItem Find(BaseColumn col)
        {
            if (col == null) return null;
            foreach (OrderByItem i in _items)
                if (string.Equals(i.ColumnName, col.Name, StringComparison.OrdinalIgnoreCase)) return i;
            return null;
        }

        public void Reset()
        {
            _items.Clear();
        }

        internal string ToSql(SqlContext ctx)
        {
            List<string> parts = new List<string>();
            foreach (OrderByItem i in _items)
                parts.Add(ctx.ColumnSql(i.ColumnName) + (i.Direction == OrderByItem.OrderDir.Desc ? " DESC" : " ASC"));
            return string.Join(", ", parts.ToArray());
        }

        public string ToXmlString()
        {
            StringBuilder sb = new StringBuilder("<OrderBy>");
            foreach (OrderByItem i in _items)
                sb.Append("<Item Column=\"").Append(System.Security.SecurityElement.Escape(i.ColumnName))
                  .Append("\" Direction=\"").Append(i.Direction).Append("\"/>");
            return sb.Append("</OrderBy>").ToString();
        }

        public static OrderBy FromXmlString(string s)
        {
            OrderBy ob = new OrderBy(false, false);
            if (string.IsNullOrWhiteSpace(s)) return ob;
            System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
            doc.LoadXml(s);
            foreach (System.Xml.XmlElement el in doc.DocumentElement.SelectNodes("Item"))
                ob.Add(el.GetAttribute("Column"),
                    (OrderByItem.OrderDir)Enum.Parse(typeof(OrderByItem.OrderDir), el.GetAttribute("Direction"), true));
            return ob;
        }
    }

    /// <summary>A sort order by distance; the project only tests for it and replaces it with a plain OrderBy.</summary>
    public class GeoOrderBy : OrderBy
    {
        public GeoOrderBy() : base(false, false)
        {
        }
    }

    /// <summary>A grouping by columns: a list grouped by them answers one row per combination of their values.</summary>
    public class GroupBy
    {
        private readonly List<string> _columns = new List<string>();

        public IList<string> Columns { get { return _columns; } }

        /// <summary>Reads a grouping from its XML form: &lt;GroupBy&gt;&lt;Column Name="..."/&gt;...&lt;/GroupBy&gt;.</summary>
        public static GroupBy FromXmlString(string xml)
        {
            GroupBy g = new GroupBy();
            g._columns.AddRange(XmlForms.ColumnNames(xml, "GroupBy"));
            return g;
        }

        internal SqlBuilderColumnSelection ToSelection()
        {
            SqlBuilderColumnSelection sel = new SqlBuilderColumnSelection(false, true);
            foreach (string c in _columns) sel.Columns.Add(new SqlBuilderColumnOperation(c));
            return sel;
        }
    }

    public class SqlBuilderColumnOperation
    {
        /// <summary>Written in two cases by the project; the spellings of one operation share one value.</summary>
        public enum OperationType
        {
            None = 0,
            Sum = 1,
            SUM = 1,
            Count = 2,
            COUNT = 2
        }

        public SqlBuilderColumnOperation(BaseColumn col, OperationType op)
        {
            Column = col;
            Operation = op;
        }

        /// <summary>A column named in an XML form, found in the table when the query is made.</summary>
        internal SqlBuilderColumnOperation(string columnName)
        {
            ColumnName = columnName;
        }

        internal string ColumnName { get; private set; }
        public BaseColumn Column { get; internal set; }
        public OperationType Operation { get; private set; }
    }

    /// <summary>The columns a query selects, each optionally with an aggregate.</summary>
    public class SqlBuilderColumnSelection
    {
        private readonly List<SqlBuilderColumnOperation> _columns = new List<SqlBuilderColumnOperation>();

        public SqlBuilderColumnSelection(bool expandForeignKeyColumns, bool isDistinct)
        {
            ExpandForeignKeyColumns = expandForeignKeyColumns;
            IsDistinct = isDistinct;
        }

        public bool ExpandForeignKeyColumns { get; private set; }
        public bool IsDistinct { get; private set; }

        public IList<SqlBuilderColumnOperation> Columns { get { return _columns; } }

        public void AddColumn(BaseColumn col)
        {
            AddColumn(col, SqlBuilderColumnOperation.OperationType.None);
        }

        public void AddColumn(BaseColumn col, SqlBuilderColumnOperation.OperationType op)
        {
            _columns.Add(new SqlBuilderColumnOperation(col, op));
        }

        /// <summary>Reads a selection from its XML form: &lt;SqlBuilderColumnSelection&gt;&lt;Column Name="..."/&gt;...&lt;/SqlBuilderColumnSelection&gt;.</summary>
        public static SqlBuilderColumnSelection FromXmlString(string xml)
        {
            SqlBuilderColumnSelection sel = new SqlBuilderColumnSelection(false, false);
            foreach (string c in XmlForms.ColumnNames(xml, "SqlBuilderColumnSelection")) sel._columns.Add(new SqlBuilderColumnOperation(c));
            return sel;
        }

        /// <summary>Finds each selected column, by name, among the columns of the table queried.</summary>
        internal SqlBuilderColumnSelection Resolve(TableDefinition td)
        {
            SqlContext ctx = new SqlContext(td);
            foreach (SqlBuilderColumnOperation op in _columns)
                op.Column = ctx.Column(op.Column != null ? op.Column.Name : op.ColumnName);
            return this;
        }
    }
}
