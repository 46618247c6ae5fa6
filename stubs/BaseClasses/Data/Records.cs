// Stand-in for the missing runtime library "BaseClasses": records, which hold the column values of one row, are
// read, inserted, updated and turned into XML. Written from the project's calls.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml;

namespace BaseClasses.Data
{
    /// <summary>The column values of one row.</summary>
    public abstract class BaseRecord : IRecordWithTriggerEvents
    {
        internal readonly Dictionary<BaseColumn, object> Values = new Dictionary<BaseColumn, object>();
        internal readonly HashSet<BaseColumn> Changed = new HashSet<BaseColumn>();

        public bool IsCreated { get; internal set; }
        public bool IsReadOnly { get; internal set; }
        public bool IsAnyValueChanged { get { return Changed.Count > 0; } }

        internal object RawValue(BaseColumn col)
        {
            object v;
            return Values.TryGetValue(col, out v) ? v : null;
        }

        internal void Assign(BaseColumn col, object value)
        {
            object old = RawValue(col);
            Values[col] = value;
            if (!Equals(old, value)) Changed.Add(col);
        }

        public string Format(BaseColumn col)
        {
            return col.FormatValue(RawValue(col), col.DisplayFormat);
        }

        public string Format(BaseColumn col, string fmt)
        {
            return col.FormatValue(RawValue(col), fmt);
        }

        /// <summary>Sets a column from what a user entered: text in the column's form, or the bytes of a file.</summary>
        public void Parse(object value, BaseColumn col)
        {
            if (value is string) Assign(col, col.ParseText((string)value));
            else if (value is byte[]) Assign(col, ((byte[])value).Length == 0 ? null : value);
            else Assign(col, col.Normalize(value));
        }

        public abstract void Save();

        /// <summary>A copy of the record, of the same class, in the same state.</summary>
        public static BaseRecord Copy(BaseRecord rec, bool readOnly)
        {
            BaseRecord copy = (BaseRecord)Activator.CreateInstance(rec.GetType());
            copy.CopyFrom(rec);
            copy.IsReadOnly = readOnly;
            return copy;
        }

        internal virtual void CopyFrom(BaseRecord rec)
        {
            Values.Clear();
            foreach (KeyValuePair<BaseColumn, object> v in rec.Values) Values[v.Key] = v.Value;
            Changed.Clear();
            Changed.UnionWith(rec.Changed);
            IsCreated = rec.IsCreated;
            IsReadOnly = rec.IsReadOnly;
        }
    }

    /// <summary>A row of a table with a primary key; the generated BaseXxxRecord classes derive from it.</summary>
    public class PrimaryKeyRecord : BaseRecord, IPrimaryKeyRecord
    {
        private KeyValue _storedKey;

        public event InsertingRecordEventHandler InsertingRecord;
        public event UpdatingRecordEventHandler UpdatingRecord;
        public event ReadRecordEventHandler ReadRecord;

        public PrimaryKeyRecord(PrimaryKeyTable t)
        {
            TableAccess = t;
        }

        public PrimaryKeyRecord(PrimaryKeyRecord r, PrimaryKeyTable t)
        {
            TableAccess = t;
            if (r != null) CopyFrom(r);
        }

        public PrimaryKeyTable TableAccess { get; private set; }

        internal string TempId { get; set; }

        private ColumnList Columns { get { return TableAccess.TableDefinition.ColumnList; } }

        public ColumnValue GetValue(BaseColumn col)
        {
            return new ColumnValue(RawValue(col));
        }

        public void SetValue(ColumnValue v, BaseColumn col)
        {
            Assign(col, v == null ? null : col.Normalize(v.Value));
        }

        public void SetString(string value, BaseColumn col)
        {
            Assign(col, col.ParseText(value));
        }

        /// <summary>The key of the record, named by the key columns' internal names.</summary>
        public KeyValue GetID()
        {
            KeyValue kv = new KeyValue();
            foreach (BaseColumn c in TableAccess.TableDefinition.PrimaryKey.Columns)
            {
                object v = RawValue(c);
                if (v == null) return null;
                kv.AddElement(c.InternalName, c.ToText(v));
            }
            return kv;
        }

        /// <summary>The address of the page that sends the image of a column, with its arguments already encrypted.</summary>
        public string FormatImageUrl(BaseColumn col, string tableEnc, string columnEnc, string idEnc, double size)
        {
            if (RawValue(col) == null) return "";
            return "../Shared/ExportFieldValue.aspx?Table=" + Uri.EscapeDataString(tableEnc) + "&Field=" + Uri.EscapeDataString(columnEnc)
                + "&Record=" + Uri.EscapeDataString(idEnc) + "&Size=" + size.ToString(System.Globalization.CultureInfo.InvariantCulture);
        }

        /// <summary>Fills the record from a row read by its table.</summary>
        internal void Load(object[] row)
        {
            Values.Clear();
            for (int i = 0; i < Columns.Count; i++)
            {
                BaseColumn c = (BaseColumn)Columns[i];
                Values[c] = c.Normalize(row[i]);
            }
            Changed.Clear();
            IsCreated = true;
            _storedKey = GetID();
            if (ReadRecord != null) ReadRecord(this, EventArgs.Empty);
        }

        internal override void CopyFrom(BaseRecord rec)
        {
            base.CopyFrom(rec);
            PrimaryKeyRecord pk = rec as PrimaryKeyRecord;
            _storedKey = pk == null ? null : pk._storedKey;
        }

        public void Create()
        {
            Save();
        }

        /// <summary>Inserts a new record or writes the changed columns of a read one.</summary>
        public override void Save()
        {
            CancelEventArgs e = new CancelEventArgs();
            if (!IsCreated)
            {
                if (InsertingRecord != null) InsertingRecord(this, e);
                if (!e.Cancel) Insert();
            }
            else if (IsAnyValueChanged)
            {
                if (UpdatingRecord != null) UpdatingRecord(this, e);
                if (!e.Cancel) Update();
            }
        }

        private void Insert()
        {
            SqlContext ctx = new SqlContext(TableAccess.TableDefinition);
            List<string> names = new List<string>();
            List<string> values = new List<string>();
            BaseColumn identity = null;
            foreach (BaseColumn c in Columns)
            {
                if (c.IsIdentity) identity = c;
                object v = RawValue(c);
                if (c.IsValuesReadOnly || v == null) continue;
                names.Add(SqlContext.Quote(c.Name));
                values.Add(ctx.AddParameter(v));
            }
            string sql = names.Count == 0
                ? "INSERT INTO " + TableAccess.TableSql + " DEFAULT VALUES"
                : "INSERT INTO " + TableAccess.TableSql + " (" + string.Join(", ", names.ToArray()) + ") VALUES (" + string.Join(", ", values.ToArray()) + ")";
            long rowId = TableAccess.Adapter.Insert(sql, ctx);
            if (identity != null) Values[identity] = identity.Normalize(rowId);
            Reload(GetID());
        }

        private void Update()
        {
            SqlContext ctx = new SqlContext(TableAccess.TableDefinition);
            List<string> sets = new List<string>();
            foreach (BaseColumn c in Columns)
                if (Changed.Contains(c) && !c.IsValuesReadOnly)
                    sets.Add(SqlContext.Quote(c.Name) + " = " + ctx.AddParameter(RawValue(c)));
            if (sets.Count > 0)
            {
                string sql = "UPDATE " + TableAccess.TableSql + " SET " + string.Join(", ", sets.ToArray()) + TableAccess.KeySql(ctx, _storedKey);
                if (TableAccess.Adapter.Execute(sql, ctx) == 0)
                    throw new InvalidOperationException("No record of table " + TableAccess.TableDefinition.TableCodeName + " has the key " + _storedKey + ".");
            }
            Reload(GetID());
        }

        /// <summary>Reads the row back, so that defaults and values the database set are in the record.</summary>
        private void Reload(KeyValue key)
        {
            PrimaryKeyRecord fresh = TableAccess.FindRecord(key);
            if (fresh == null) return;
            Values.Clear();
            foreach (KeyValuePair<BaseColumn, object> v in fresh.Values) Values[v.Key] = v.Value;
            Changed.Clear();
            IsCreated = true;
            _storedKey = GetID();
        }

        /// <summary>The column values as a row of name and value text.</summary>
        internal Dictionary<string, string> ToRow(SqlBuilderColumnSelection selection)
        {
            Dictionary<string, string> row = new Dictionary<string, string>();
            if (selection != null && selection.Columns.Count > 0)
            {
                foreach (SqlBuilderColumnOperation op in selection.Columns)
                    row[op.Column.Name] = RawValue(op.Column) == null ? null : op.Column.ToText(RawValue(op.Column));
            }
            else
            {
                foreach (BaseColumn c in Columns)
                    row[c.Name] = RawValue(c) == null ? null : c.ToText(RawValue(c));
            }
            return row;
        }

        /// <summary>The record as an element per column, named by the column, holding its value text.</summary>
        public XmlElement SerializeXML(string root)
        {
            XmlDocument doc = new XmlDocument();
            XmlElement el = doc.CreateElement(root);
            doc.AppendChild(el);
            foreach (BaseColumn c in Columns)
            {
                XmlElement child = doc.CreateElement(XmlConvert.EncodeLocalName(c.Name));
                child.InnerText = c.ToText(RawValue(c));
                el.AppendChild(child);
            }
            return el;
        }

        /// <summary>
        /// Reads a record from its XML form. When the key it carries belongs to a stored record, that record is read and
        /// the given columns change it; otherwise the record is new. Columns that the database fills in are not taken.
        /// </summary>
        public void DeSerializeFromXml(string xml)
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(xml);
            Dictionary<BaseColumn, string> given = new Dictionary<BaseColumn, string>();
            foreach (XmlNode n in doc.DocumentElement.ChildNodes)
            {
                XmlElement el = n as XmlElement;
                if (el == null) continue;
                BaseColumn col = Columns.Find(XmlConvert.DecodeName(el.LocalName));
                if (col == null)
                    throw new ArgumentException("Table " + TableAccess.TableDefinition.TableCodeName + " has no column " + el.LocalName + ".");
                given[col] = el.InnerText;
            }

            KeyValue key = new KeyValue();
            foreach (BaseColumn c in TableAccess.TableDefinition.PrimaryKey.Columns)
            {
                string v;
                if (given.TryGetValue(c, out v) && v.Trim().Length > 0) key.AddElement(c.InternalName, v.Trim());
            }
            PrimaryKeyRecord stored = key.Elements.Count == TableAccess.TableDefinition.PrimaryKey.Columns.Count && key.Elements.Count > 0
                ? TableAccess.FindRecord(key) : null;
            if (stored != null) CopyFrom(stored);

            foreach (KeyValuePair<BaseColumn, string> g in given)
                if (!g.Key.IsValuesReadOnly) SetString(g.Value, g.Key);
        }
    }
}
