// Stand-in for the missing runtime library "BaseClasses": the table definition and its reader of the XML that
// each 003_RESTfulAPI/src/Business/*Definition.cs returns. Written from the project's calls.
using System;
using System.Collections.Generic;
using System.Xml;

namespace BaseClasses.Data
{
    /// <summary>The schema of one table: its columns, primary key and foreign keys.</summary>
    public class TableDefinition
    {
        /// <summary>
        /// Real tables, and tables reached through a virtual (keyless) definition. The project compares with several
        /// spellings of the virtual kind; they share one value.
        /// </summary>
        public enum TableTypes
        {
            Table = 0,
            VIRTUAL = 1,
            Virtual = 1,
            VIEW = 1,
            View = 1,
            Svw = 1,
            DSV_Table = 1,
            OpenAccess = 1,
            QUERY = 1,
            UpdatableView = 1
        }

        private readonly ColumnList _columnList = new ColumnList();
        private readonly BaseKey _primaryKey = new BaseKey();
        private readonly List<ForeignKey> _foreignKeys = new List<ForeignKey>();

        public TableDefinition()
        {
            TableType = TableTypes.Table;
        }

        public string TableClassName { get; set; }
        public string TableName { get; internal set; }
        public string TableCodeName { get; internal set; }
        public string TableAliasName { get; internal set; }
        public string FolderName { get; internal set; }
        public string MenuName { get; internal set; }
        public TableTypes TableType { get; internal set; }
        public object AdapterMetaData { get; set; }
        public ColumnList ColumnList { get { return _columnList; } }
        public BaseKey PrimaryKey { get { return _primaryKey; } }
        public IList<ForeignKey> ForeignKeys { get { return _foreignKeys; } }

        public BaseColumn[] Columns
        {
            get { return (BaseColumn[])_columnList.ToArray(typeof(BaseColumn)); }
        }

        public ForeignKey GetExpandableNonCompositeForeignKey(BaseColumn col)
        {
            foreach (ForeignKey fk in _foreignKeys)
                if (fk.Column == col && !fk.PrimaryKeyTableDefinition.PrimaryKey.IsCompositeKey)
                    return fk;
            return null;
        }

        public bool IsExpandableNonCompositeForeignKey(BaseColumn col)
        {
            return GetExpandableNonCompositeForeignKey(col) != null;
        }
    }

    /// <summary>Reads the XML form of a table definition.</summary>
    public class XmlTableDefinition
    {
        private readonly XmlDocument _doc = new XmlDocument();

        public XmlTableDefinition(string xml)
        {
            _doc.LoadXml(xml);
        }

        private string Text(XmlNode parent, string name)
        {
            XmlNode n = parent.SelectSingleNode(name);
            return n == null ? "" : n.InnerText;
        }

        private bool Flag(XmlNode parent, string name)
        {
            return Text(parent, name) == "Y";
        }

        public string GetConnectionName()
        {
            return Text(_doc.DocumentElement, "ConnectionName");
        }

        public void InitializeTableDefinition(TableDefinition td)
        {
            XmlElement root = _doc.DocumentElement;
            td.TableName = Text(root, "TableName");
            td.TableCodeName = Text(root, "TableCodeName");
            td.TableAliasName = Text(root, "TableAliasName");
            td.FolderName = Text(root, "FolderName");
            td.MenuName = Text(root, "MenuName");
            foreach (XmlElement c in root.SelectNodes("ColumnDefinition/Column"))
            {
                BaseColumn col = NewColumn(Text(c, "columnType"));
                col.TableDefinition = td;
                col.InternalName = c.GetAttribute("InternalName");
                col.Name = Text(c, "columnName");
                col.ColumnType = Text(c, "columnType");
                col.DBType = Text(c, "columnDBType");
                col.DefaultValue = Text(c, "columnDefault");
                col.DisplayFormat = Text(c, "columnFormat");
                col.IsPrimaryKey = Flag(c, "columnPK");
                col.IsIdentity = Flag(c, "columnIdentity");
                col.IsComputed = Flag(c, "columnComputed");
                col.IsReadOnly = Flag(c, "columnReadOnly");
                col.IsRequired = Flag(c, "columnRequired");
                col.ApplyDFKA = Flag(c, "applyDFKA");
                td.ColumnList.Add(col);
                if (col.IsPrimaryKey) td.PrimaryKey.Columns.Add(col);
                XmlNode fk = c.SelectSingleNode("foreignKey");
                if (fk != null)
                {
                    td.ForeignKeys.Add(new ForeignKey
                    {
                        Name = Text(fk, "columnFKName"),
                        Column = col,
                        PrimaryKeyTableClassName = Text(fk, "columnFKTable"),
                        PrimaryKeyColumnName = Text(fk, "columnFKColumn"),
                        PrimaryKeyDisplayColumns = Text(fk, "columnFKColumnDisplay")
                    });
                }
            }
        }

        private static BaseColumn NewColumn(string columnType)
        {
            switch (columnType)
            {
                case "Number":
                case "Latitude":
                case "Longitude":
                    return new NumberColumn();
                case "Currency": return new CurrencyColumn();
                case "Date": return new DateColumn();
                case "Boolean": return new BooleanColumn();
                case "Image": return new ImageColumn();
                case "Very Large String": return new ClobColumn();
                case "Email": return new EmailColumn();
                case "Password": return new PasswordColumn();
                default: return new StringColumn();
            }
        }
    }
}
