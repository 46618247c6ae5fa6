// Stand-in for the missing runtime library "BaseClasses": columns, column values, keys and foreign keys, read from
// the XML table definitions of 003_RESTfulAPI/src/Business. Written from the project's calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Xml;

namespace BaseClasses.Data
{
    /// <summary>One column of a table definition.</summary>
    public class BaseColumn
    {
        private string _codeName;

        public TableDefinition TableDefinition { get; internal set; }
        public string Name { get; internal set; }
        public string InternalName { get; internal set; }
        public string UniqueName { get { return Name; } }
        public string CodeName { get { return _codeName ?? Name; } set { _codeName = value; } }
        public string ColumnType { get; internal set; }
        public string DBType { get; internal set; }
        public string DefaultValue { get; internal set; }
        public string DisplayFormat { get; internal set; }
        public bool IsPrimaryKey { get; internal set; }
        public bool IsIdentity { get; internal set; }
        public bool IsComputed { get; internal set; }
        public bool IsReadOnly { get; internal set; }
        public bool IsRequired { get; internal set; }
        public bool ApplyDFKA { get; internal set; }

        /// <summary>Values the database fills in (identity, computed, read-only) are never written by a record.</summary>
        public bool IsValuesReadOnly { get { return IsIdentity || IsComputed || IsReadOnly; } }

        /// <summary>Formats a value given as text (e.g. the column's default) the way the column shows it.</summary>
        public string Format(string value)
        {
            return Format(value, DisplayFormat);
        }

        public string Format(string value, string fmt)
        {
            if (string.IsNullOrEmpty(value)) return "";
            object parsed = ParseText(value);
            return FormatValue(parsed, fmt);
        }

        /// <summary>Turns text into the column's value; empty text is no value (null).</summary>
        public virtual object ParseText(string text)
        {
            if (string.IsNullOrEmpty(text)) return null;
            return text;
        }

        /// <summary>Brings a value read from the database or given by code into the column's own type.</summary>
        public virtual object Normalize(object value)
        {
            if (value == null || value is DBNull) return null;
            if (value is string) return ParseText((string)value);
            return value;
        }

        /// <summary>The display form of a value of this column.</summary>
        public virtual string FormatValue(object value, string fmt)
        {
            if (value == null) return "";
            if (!string.IsNullOrEmpty(fmt) && value is IFormattable)
                return ((IFormattable)value).ToString(fmt, CultureInfo.CurrentCulture);
            return Convert.ToString(value, CultureInfo.CurrentCulture);
        }

        /// <summary>The text form of a value that ParseText reads back (XML, JSON, URLs).</summary>
        public virtual string ToText(object value)
        {
            if (value == null) return "";
            return Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        public override string ToString()
        {
            return Name;
        }
    }

    public class StringColumn : BaseColumn
    {
    }

    public class ClobColumn : StringColumn
    {
    }

    public class EmailColumn : StringColumn
    {
    }

    public class PasswordColumn : StringColumn
    {
    }

    public class NumberColumn : BaseColumn
    {
        public bool IsApplyDisplayAs { get { return ApplyDFKA; } }

        private bool IsFloating
        {
            get { return DBType == "real" || DBType == "float" || ColumnType == "Latitude" || ColumnType == "Longitude"; }
        }

        public override object ParseText(string text)
        {
            if (string.IsNullOrWhiteSpace(text)) return null;
            string t = text.Trim();
            double d;
            if (!double.TryParse(t, NumberStyles.Any, CultureInfo.InvariantCulture, out d) &&
                !double.TryParse(t, NumberStyles.Any, CultureInfo.CurrentCulture, out d))
                throw new FormatException("Invalid number for " + Name + ": " + text);
            return Normalize(d);
        }

        public override object Normalize(object value)
        {
            if (value == null || value is DBNull) return null;
            if (value is string) return ParseText((string)value);
            if (IsFloating) return Convert.ToDouble(value, CultureInfo.InvariantCulture);
            double d = Convert.ToDouble(value, CultureInfo.InvariantCulture);
            if (d != Math.Floor(d)) throw new FormatException("Invalid whole number for " + Name + ": " + value);
            return Convert.ToInt64(d);
        }
    }

    public class CurrencyColumn : BaseColumn
    {
        public override object ParseText(string text)
        {
            if (string.IsNullOrWhiteSpace(text)) return null;
            decimal d;
            if (!decimal.TryParse(text.Trim(), NumberStyles.Any, CultureInfo.InvariantCulture, out d) &&
                !decimal.TryParse(text.Trim(), NumberStyles.Any, CultureInfo.CurrentCulture, out d))
                throw new FormatException("Invalid amount for " + Name + ": " + text);
            return d;
        }

        public override object Normalize(object value)
        {
            if (value == null || value is DBNull) return null;
            if (value is string) return ParseText((string)value);
            return Convert.ToDecimal(value, CultureInfo.InvariantCulture);
        }
    }

    public class DateColumn : BaseColumn
    {
        public override object ParseText(string text)
        {
            if (string.IsNullOrWhiteSpace(text)) return null;
            DateTime d;
            if (!DateTime.TryParse(text.Trim(), CultureInfo.InvariantCulture, DateTimeStyles.None, out d) &&
                !DateTime.TryParse(text.Trim(), CultureInfo.CurrentCulture, DateTimeStyles.None, out d))
                throw new FormatException("Invalid date for " + Name + ": " + text);
            return d;
        }

        public override object Normalize(object value)
        {
            if (value == null || value is DBNull) return null;
            if (value is string) return ParseText((string)value);
            return Convert.ToDateTime(value, CultureInfo.InvariantCulture);
        }

        public override string ToText(object value)
        {
            if (value == null) return "";
            return ((DateTime)value).ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
        }
    }

    public class BooleanColumn : BaseColumn
    {
        public ColumnValue ParseValue(string s)
        {
            return new ColumnValue(ParseText(s));
        }

        public override object ParseText(string text)
        {
            if (string.IsNullOrWhiteSpace(text)) return null;
            string t = text.Trim().ToLowerInvariant();
            if (t == "true" || t == "1" || t == "yes" || t == "on" || t == "y") return true;
            if (t == "false" || t == "0" || t == "no" || t == "off" || t == "n") return false;
            throw new FormatException("Invalid yes/no value for " + Name + ": " + text);
        }

        public override object Normalize(object value)
        {
            if (value == null || value is DBNull) return null;
            if (value is string) return ParseText((string)value);
            return Convert.ToBoolean(value, CultureInfo.InvariantCulture);
        }
    }

    public class ImageColumn : BaseColumn
    {
        /// <summary>Binary values travel as base64 text.</summary>
        public override object ParseText(string text)
        {
            if (string.IsNullOrWhiteSpace(text)) return null;
            return Convert.FromBase64String(text.Trim());
        }

        public override string FormatValue(object value, string fmt)
        {
            return value == null ? "" : ((byte[])value).Length + " bytes";
        }

        public override string ToText(object value)
        {
            return value == null ? "" : Convert.ToBase64String((byte[])value);
        }
    }

    /// <summary>The columns of a table, in definition order.</summary>
    public class ColumnList : ArrayList
    {
        public ColumnList()
        {
        }

        public BaseColumn GetByUniqueName(string s)
        {
            foreach (BaseColumn c in this)
                if (string.Equals(c.UniqueName, s, StringComparison.OrdinalIgnoreCase)) return c;
            return null;
        }

        public BaseColumn GetByInternalName(string s)
        {
            foreach (BaseColumn c in this)
                if (c.InternalName == s) return c;
            return null;
        }

        /// <summary>Finds a column by internal name, name or code name.</summary>
        internal BaseColumn Find(string s)
        {
            BaseColumn col = GetByInternalName(s) ?? GetByUniqueName(s);
            if (col != null) return col;
            foreach (BaseColumn c in this)
                if (string.Equals(c.CodeName, s, StringComparison.OrdinalIgnoreCase)) return c;
            return null;
        }
    }

    /// <summary>The value of one column of a record.</summary>
    public class ColumnValue
    {
        private readonly object _value;

        public ColumnValue(object value)
        {
            _value = value is DBNull ? null : value;
        }

        public object Value { get { return _value; } }

        public bool IsNull { get { return _value == null; } }

        public int ToInt32() { return IsNull ? 0 : Convert.ToInt32(_value, CultureInfo.InvariantCulture); }
        public short ToInt16() { return IsNull ? (short)0 : Convert.ToInt16(_value, CultureInfo.InvariantCulture); }
        public bool ToBoolean() { return !IsNull && Convert.ToBoolean(_value, CultureInfo.InvariantCulture); }
        public DateTime ToDateTime() { return IsNull ? DateTime.MinValue : Convert.ToDateTime(_value, CultureInfo.InvariantCulture); }
        public decimal ToDecimal() { return IsNull ? 0m : Convert.ToDecimal(_value, CultureInfo.InvariantCulture); }
        public double ToDouble() { return IsNull ? 0d : Convert.ToDouble(_value, CultureInfo.InvariantCulture); }
        public float ToSingle() { return IsNull ? 0f : Convert.ToSingle(_value, CultureInfo.InvariantCulture); }
        public byte[] ToBinary() { return _value as byte[]; }

        public override string ToString()
        {
            if (IsNull) return "";
            if (_value is DateTime) return ((DateTime)_value).ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
            if (_value is byte[]) return Convert.ToBase64String((byte[])_value);
            return Convert.ToString(_value, CultureInfo.InvariantCulture);
        }
    }

    /// <summary>The value of a primary key: one named element per key column, in key order.</summary>
    public class KeyValue
    {
        private readonly List<KeyValuePair<string, string>> _elements = new List<KeyValuePair<string, string>>();

        public KeyValue()
        {
        }

        public IList<KeyValuePair<string, string>> Elements { get { return _elements; } }

        public void AddElement(string name, string value)
        {
            _elements.Add(new KeyValuePair<string, string>(name, value));
        }

        public bool ContainsColumn(BaseColumn col)
        {
            return IndexOf(col) >= 0;
        }

        public object GetColumnValue(BaseColumn col)
        {
            int i = IndexOf(col);
            return i < 0 ? null : new ColumnValue(col.ParseText(_elements[i].Value));
        }

        public string GetColumnValueString(BaseColumn col)
        {
            int i = IndexOf(col);
            return i < 0 ? null : _elements[i].Value;
        }

        private int IndexOf(BaseColumn col)
        {
            for (int i = 0; i < _elements.Count; i++)
            {
                string n = _elements[i].Key;
                if (n == col.InternalName || string.Equals(n, col.Name, StringComparison.OrdinalIgnoreCase)
                    || string.Equals(n, col.CodeName, StringComparison.OrdinalIgnoreCase))
                    return i;
            }
            return -1;
        }

        public string ToXmlString()
        {
            XmlDocument doc = new XmlDocument();
            XmlElement root = doc.CreateElement("KeyValue");
            doc.AppendChild(root);
            foreach (KeyValuePair<string, string> e in _elements)
            {
                XmlElement el = doc.CreateElement("Element");
                el.SetAttribute("Name", e.Key);
                el.InnerText = e.Value ?? "";
                root.AppendChild(el);
            }
            return root.OuterXml;
        }

        public static bool IsXmlKey(string s)
        {
            return s != null && s.TrimStart().StartsWith("<KeyValue", StringComparison.Ordinal);
        }

        public static KeyValue XmlToKey(string s)
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(s);
            KeyValue kv = new KeyValue();
            foreach (XmlNode n in doc.DocumentElement.ChildNodes)
            {
                XmlElement el = n as XmlElement;
                if (el != null) kv.AddElement(el.GetAttribute("Name"), el.InnerText);
            }
            return kv;
        }

        /// <summary>A single-column key is its value; a composite key is its XML form.</summary>
        public override string ToString()
        {
            return _elements.Count == 1 ? _elements[0].Value : ToXmlString();
        }
    }

    /// <summary>The primary key of a table definition.</summary>
    public class BaseKey
    {
        private readonly ColumnList _columns = new ColumnList();

        public ColumnList Columns { get { return _columns; } }

        public bool IsCompositeKey { get { return _columns.Count > 1; } }

        /// <summary>Reads a key given as its XML form or, for a single-column key, as the plain value.</summary>
        public KeyValue ParseValue(string s)
        {
            if (KeyValue.IsXmlKey(s)) return KeyValue.XmlToKey(s);
            if (IsCompositeKey)
                throw new ArgumentException("A composite key must be given in its XML form: " + s);
            KeyValue kv = new KeyValue();
            kv.AddElement(((BaseColumn)_columns[0]).InternalName, s);
            return kv;
        }
    }

    /// <summary>A foreign key of one column to the primary key of another table.</summary>
    public class ForeignKey
    {
        public string Name { get; internal set; }
        public BaseColumn Column { get; internal set; }
        public string PrimaryKeyTableClassName { get; internal set; }
        public string PrimaryKeyColumnName { get; internal set; }
        public string PrimaryKeyDisplayColumns { get; internal set; }

        public PrimaryKeyTable PrimaryKeyTable
        {
            get { return PrimaryKeyTable.GetInstance(PrimaryKeyTableClassName); }
        }

        public TableDefinition PrimaryKeyTableDefinition
        {
            get { return PrimaryKeyTable.TableDefinition; }
        }
    }
}
