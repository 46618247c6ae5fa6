/*
 * Builds an XML description of the Suppliers table: twelve column entries, each giving a column's
 * name, display label, logical and database type, length and Y/N flags, then table-level settings
 * such as table name, alias, connection name and record permissions. GetXMLString is the only
 * entry point. Its first call appends every fragment to a StringBuilder in a fixed order and
 * stores the result in the static _DefinitionString field. Later calls return that stored string
 * without rebuilding it. The method takes no input and reads no other state, so every call returns
 * the same text.
 */
using System;

namespace RESTfulAPI.Business
{
  /// <summary>
  /// Static holder for the table description; it has no instance members, so callers use only
  /// GetXMLString and the cached field behind it.
  /// </summary>
  public class SuppliersDefinition 
  {
    /// <summary>
    /// Returns the full XML text; callers that parse it get one root element holding a
    /// ColumnDefinition block followed by table-level elements.
    /// </summary>
    public static string GetXMLString()
    {
      
      // The field starts empty and is only assigned after the whole document is built, so a
      // non-empty value means the cache is ready and the build is skipped.
      if (_DefinitionString == "")
      {
        // Fragments are appended in document order, and the closing tags must stay matched to
        // their opening ones; removing or reordering an Append can leave the XML malformed.
        System.Text.StringBuilder sb = new System.Text.StringBuilder();
        
        // The root element's attributes are written in the opening tag here, and its closing tag
        // is the last Append before the cache is filled.
        sb.Append("<XMLDefinition Generator=\"Iron Speed Designer\" Version=\"12.0\" Type=\"GENERIC\">");
// Every column entry sits inside this block, which is closed only after the twelfth column.
sb.Append("<ColumnDefinition>");
// SupplierID is the key column, flagged primary key, identity, computed, read-only, unique,
// indexed and not null but not required, an int with the notrim function. It is the only column
// without a Source attribute on columnCaseSensitive.
sb.Append("<Column InternalName=\"0\" Priority=\"1\" ColumnNum=\"0\">");
sb.Append("<columnName>SupplierID</columnName>");
sb.Append("<columnUIName>Supplier</columnUIName>");
sb.Append("<columnType>Number</columnType>");
sb.Append("<columnDBType>int</columnDBType>");
// Unlike every other column, the length here is written with a decimal part.
sb.Append("<columnLengthSet>10.0</columnLengthSet>");
sb.Append("<columnDefault></columnDefault>");
sb.Append("<columnDBDefault></columnDBDefault>");
sb.Append("<columnIndex>Y</columnIndex>");
sb.Append("<columnUnique>Y</columnUnique>");
sb.Append("<columnFunction>notrim</columnFunction>");
sb.Append("<columnDBFormat></columnDBFormat>");
sb.Append("<columnPK>Y</columnPK>");
sb.Append("<columnPermanent>N</columnPermanent>");
sb.Append("<columnComputed>Y</columnComputed>");
sb.Append("<columnIdentity>Y</columnIdentity>");
sb.Append("<columnReadOnly>Y</columnReadOnly>");
sb.Append("<columnRequired>N</columnRequired>");
sb.Append("<columnNotNull>Y</columnNotNull>");
sb.Append("<columnCaseSensitive>N</columnCaseSensitive>");
sb.Append("<columnCollation></columnCollation>");
sb.Append("<columnFullText>N</columnFullText>");
sb.Append("<columnVisibleWidth>%ISD_DEFAULT%</columnVisibleWidth>");
sb.Append("<columnTableAliasName></columnTableAliasName>");
sb.Append("<applyLabelText>Y</applyLabelText>");
sb.Append("</Column>");

// InternalName and ColumnNum run from 0 to 11 in append order, while Priority is always one
// higher, so CompanyName has number 1 and priority 2, and Fax has number 10 and priority 11.
sb.Append("<Column InternalName=\"1\" Priority=\"2\" ColumnNum=\"1\">");
sb.Append("<columnName>CompanyName</columnName>");
sb.Append("<columnUIName>Company Name</columnUIName>");
sb.Append("<columnType>String</columnType>");
sb.Append("<columnDBType>nvarchar</columnDBType>");
sb.Append("<columnLengthSet>40</columnLengthSet>");
sb.Append("<columnDefault></columnDefault>");
sb.Append("<columnDBDefault></columnDBDefault>");
sb.Append("<columnIndex>Y</columnIndex>");
sb.Append("<columnUnique>N</columnUnique>");
sb.Append("<columnFunction></columnFunction>");
sb.Append("<columnDBFormat></columnDBFormat>");
sb.Append("<columnPK>N</columnPK>");
sb.Append("<columnPermanent>N</columnPermanent>");
sb.Append("<columnComputed>N</columnComputed>");
sb.Append("<columnIdentity>N</columnIdentity>");
sb.Append("<columnReadOnly>N</columnReadOnly>");
// CompanyName is the only column flagged required, and it is also not null, so it is the one
// string field a new record must supply.
sb.Append("<columnRequired>Y</columnRequired>");
sb.Append("<columnNotNull>Y</columnNotNull>");
// From this column on, columnCaseSensitive carries a Source attribute with the value Database, and
// every such entry is N.
sb.Append("<columnCaseSensitive Source=\"Database\">N</columnCaseSensitive>");
sb.Append("<columnCollation></columnCollation>");
sb.Append("<columnFullText>N</columnFullText>");
sb.Append("<columnVisibleWidth>%ISD_DEFAULT%</columnVisibleWidth>");
sb.Append("<columnTableAliasName></columnTableAliasName>");
sb.Append("<applyLabelText>Y</applyLabelText>");
sb.Append("</Column>");

// The ContactName, ContactTitle, Address, City, Region, Country, Phone and Fax entries that follow
// differ only in name, label and length. All are nvarchar, unindexed, optional and nullable.
sb.Append("<Column InternalName=\"2\" Priority=\"3\" ColumnNum=\"2\">");
sb.Append("<columnName>ContactName</columnName>");
sb.Append("<columnUIName>Contact Name</columnUIName>");
sb.Append("<columnType>String</columnType>");
sb.Append("<columnDBType>nvarchar</columnDBType>");
sb.Append("<columnLengthSet>30</columnLengthSet>");
sb.Append("<columnDefault></columnDefault>");
sb.Append("<columnDBDefault></columnDBDefault>");
// ContactName is not indexed. Besides the key, only CompanyName and PostalCode are indexed, and
// none of them except SupplierID is unique.
sb.Append("<columnIndex>N</columnIndex>");
sb.Append("<columnUnique>N</columnUnique>");
sb.Append("<columnFunction></columnFunction>");
sb.Append("<columnDBFormat></columnDBFormat>");
sb.Append("<columnPK>N</columnPK>");
sb.Append("<columnPermanent>N</columnPermanent>");
sb.Append("<columnComputed>N</columnComputed>");
sb.Append("<columnIdentity>N</columnIdentity>");
sb.Append("<columnReadOnly>N</columnReadOnly>");
sb.Append("<columnRequired>N</columnRequired>");
sb.Append("<columnNotNull>N</columnNotNull>");
sb.Append("<columnCaseSensitive Source=\"Database\">N</columnCaseSensitive>");
sb.Append("<columnCollation></columnCollation>");
sb.Append("<columnFullText>N</columnFullText>");
sb.Append("<columnVisibleWidth>%ISD_DEFAULT%</columnVisibleWidth>");
sb.Append("<columnTableAliasName></columnTableAliasName>");
sb.Append("<applyLabelText>Y</applyLabelText>");
sb.Append("</Column>");

// ContactTitle has the same length, 30, as ContactName.
sb.Append("<Column InternalName=\"3\" Priority=\"4\" ColumnNum=\"3\">");
sb.Append("<columnName>ContactTitle</columnName>");
sb.Append("<columnUIName>Contact Title</columnUIName>");
sb.Append("<columnType>String</columnType>");
sb.Append("<columnDBType>nvarchar</columnDBType>");
sb.Append("<columnLengthSet>30</columnLengthSet>");
sb.Append("<columnDefault></columnDefault>");
sb.Append("<columnDBDefault></columnDBDefault>");
sb.Append("<columnIndex>N</columnIndex>");
sb.Append("<columnUnique>N</columnUnique>");
sb.Append("<columnFunction></columnFunction>");
sb.Append("<columnDBFormat></columnDBFormat>");
sb.Append("<columnPK>N</columnPK>");
sb.Append("<columnPermanent>N</columnPermanent>");
sb.Append("<columnComputed>N</columnComputed>");
sb.Append("<columnIdentity>N</columnIdentity>");
sb.Append("<columnReadOnly>N</columnReadOnly>");
sb.Append("<columnRequired>N</columnRequired>");
sb.Append("<columnNotNull>N</columnNotNull>");
sb.Append("<columnCaseSensitive Source=\"Database\">N</columnCaseSensitive>");
sb.Append("<columnCollation></columnCollation>");
sb.Append("<columnFullText>N</columnFullText>");
sb.Append("<columnVisibleWidth>%ISD_DEFAULT%</columnVisibleWidth>");
sb.Append("<columnTableAliasName></columnTableAliasName>");
sb.Append("<applyLabelText>Y</applyLabelText>");
sb.Append("</Column>");

// At 60, Address has the longest nvarchar length in this list.
sb.Append("<Column InternalName=\"4\" Priority=\"5\" ColumnNum=\"4\">");
sb.Append("<columnName>Address</columnName>");
sb.Append("<columnUIName>Address</columnUIName>");
sb.Append("<columnType>String</columnType>");
sb.Append("<columnDBType>nvarchar</columnDBType>");
sb.Append("<columnLengthSet>60</columnLengthSet>");
sb.Append("<columnDefault></columnDefault>");
sb.Append("<columnDBDefault></columnDBDefault>");
sb.Append("<columnIndex>N</columnIndex>");
sb.Append("<columnUnique>N</columnUnique>");
sb.Append("<columnFunction></columnFunction>");
sb.Append("<columnDBFormat></columnDBFormat>");
sb.Append("<columnPK>N</columnPK>");
sb.Append("<columnPermanent>N</columnPermanent>");
sb.Append("<columnComputed>N</columnComputed>");
sb.Append("<columnIdentity>N</columnIdentity>");
sb.Append("<columnReadOnly>N</columnReadOnly>");
sb.Append("<columnRequired>N</columnRequired>");
sb.Append("<columnNotNull>N</columnNotNull>");
sb.Append("<columnCaseSensitive Source=\"Database\">N</columnCaseSensitive>");
sb.Append("<columnCollation></columnCollation>");
sb.Append("<columnFullText>N</columnFullText>");
sb.Append("<columnVisibleWidth>%ISD_DEFAULT%</columnVisibleWidth>");
sb.Append("<columnTableAliasName></columnTableAliasName>");
sb.Append("<applyLabelText>Y</applyLabelText>");
sb.Append("</Column>");

// City, Region and Country all use length 15.
sb.Append("<Column InternalName=\"5\" Priority=\"6\" ColumnNum=\"5\">");
sb.Append("<columnName>City</columnName>");
sb.Append("<columnUIName>City</columnUIName>");
sb.Append("<columnType>String</columnType>");
sb.Append("<columnDBType>nvarchar</columnDBType>");
sb.Append("<columnLengthSet>15</columnLengthSet>");
sb.Append("<columnDefault></columnDefault>");
sb.Append("<columnDBDefault></columnDBDefault>");
sb.Append("<columnIndex>N</columnIndex>");
sb.Append("<columnUnique>N</columnUnique>");
sb.Append("<columnFunction></columnFunction>");
sb.Append("<columnDBFormat></columnDBFormat>");
sb.Append("<columnPK>N</columnPK>");
sb.Append("<columnPermanent>N</columnPermanent>");
sb.Append("<columnComputed>N</columnComputed>");
sb.Append("<columnIdentity>N</columnIdentity>");
sb.Append("<columnReadOnly>N</columnReadOnly>");
sb.Append("<columnRequired>N</columnRequired>");
sb.Append("<columnNotNull>N</columnNotNull>");
sb.Append("<columnCaseSensitive Source=\"Database\">N</columnCaseSensitive>");
sb.Append("<columnCollation></columnCollation>");
sb.Append("<columnFullText>N</columnFullText>");
sb.Append("<columnVisibleWidth>%ISD_DEFAULT%</columnVisibleWidth>");
sb.Append("<columnTableAliasName></columnTableAliasName>");
sb.Append("<applyLabelText>Y</applyLabelText>");
sb.Append("</Column>");

sb.Append("<Column InternalName=\"6\" Priority=\"7\" ColumnNum=\"6\">");
sb.Append("<columnName>Region</columnName>");
sb.Append("<columnUIName>Region</columnUIName>");
sb.Append("<columnType>String</columnType>");
sb.Append("<columnDBType>nvarchar</columnDBType>");
sb.Append("<columnLengthSet>15</columnLengthSet>");
sb.Append("<columnDefault></columnDefault>");
sb.Append("<columnDBDefault></columnDBDefault>");
sb.Append("<columnIndex>N</columnIndex>");
sb.Append("<columnUnique>N</columnUnique>");
sb.Append("<columnFunction></columnFunction>");
sb.Append("<columnDBFormat></columnDBFormat>");
sb.Append("<columnPK>N</columnPK>");
sb.Append("<columnPermanent>N</columnPermanent>");
sb.Append("<columnComputed>N</columnComputed>");
sb.Append("<columnIdentity>N</columnIdentity>");
sb.Append("<columnReadOnly>N</columnReadOnly>");
sb.Append("<columnRequired>N</columnRequired>");
sb.Append("<columnNotNull>N</columnNotNull>");
sb.Append("<columnCaseSensitive Source=\"Database\">N</columnCaseSensitive>");
sb.Append("<columnCollation></columnCollation>");
sb.Append("<columnFullText>N</columnFullText>");
sb.Append("<columnVisibleWidth>%ISD_DEFAULT%</columnVisibleWidth>");
sb.Append("<columnTableAliasName></columnTableAliasName>");
sb.Append("<applyLabelText>Y</applyLabelText>");
sb.Append("</Column>");

// PostalCode is a nullable, optional nvarchar of length 10, yet it is flagged indexed like the key
// and CompanyName.
sb.Append("<Column InternalName=\"7\" Priority=\"8\" ColumnNum=\"7\">");
sb.Append("<columnName>PostalCode</columnName>");
sb.Append("<columnUIName>Postal Code</columnUIName>");
sb.Append("<columnType>String</columnType>");
sb.Append("<columnDBType>nvarchar</columnDBType>");
sb.Append("<columnLengthSet>10</columnLengthSet>");
sb.Append("<columnDefault></columnDefault>");
sb.Append("<columnDBDefault></columnDBDefault>");
sb.Append("<columnIndex>Y</columnIndex>");
sb.Append("<columnUnique>N</columnUnique>");
sb.Append("<columnFunction></columnFunction>");
sb.Append("<columnDBFormat></columnDBFormat>");
sb.Append("<columnPK>N</columnPK>");
sb.Append("<columnPermanent>N</columnPermanent>");
sb.Append("<columnComputed>N</columnComputed>");
sb.Append("<columnIdentity>N</columnIdentity>");
sb.Append("<columnReadOnly>N</columnReadOnly>");
sb.Append("<columnRequired>N</columnRequired>");
sb.Append("<columnNotNull>N</columnNotNull>");
sb.Append("<columnCaseSensitive Source=\"Database\">N</columnCaseSensitive>");
sb.Append("<columnCollation></columnCollation>");
sb.Append("<columnFullText>N</columnFullText>");
sb.Append("<columnVisibleWidth>%ISD_DEFAULT%</columnVisibleWidth>");
sb.Append("<columnTableAliasName></columnTableAliasName>");
sb.Append("<applyLabelText>Y</applyLabelText>");
sb.Append("</Column>");

sb.Append("<Column InternalName=\"8\" Priority=\"9\" ColumnNum=\"8\">");
sb.Append("<columnName>Country</columnName>");
sb.Append("<columnUIName>Country</columnUIName>");
sb.Append("<columnType>String</columnType>");
sb.Append("<columnDBType>nvarchar</columnDBType>");
sb.Append("<columnLengthSet>15</columnLengthSet>");
sb.Append("<columnDefault></columnDefault>");
sb.Append("<columnDBDefault></columnDBDefault>");
sb.Append("<columnIndex>N</columnIndex>");
sb.Append("<columnUnique>N</columnUnique>");
sb.Append("<columnFunction></columnFunction>");
sb.Append("<columnDBFormat></columnDBFormat>");
sb.Append("<columnPK>N</columnPK>");
sb.Append("<columnPermanent>N</columnPermanent>");
sb.Append("<columnComputed>N</columnComputed>");
sb.Append("<columnIdentity>N</columnIdentity>");
sb.Append("<columnReadOnly>N</columnReadOnly>");
sb.Append("<columnRequired>N</columnRequired>");
sb.Append("<columnNotNull>N</columnNotNull>");
sb.Append("<columnCaseSensitive Source=\"Database\">N</columnCaseSensitive>");
sb.Append("<columnCollation></columnCollation>");
sb.Append("<columnFullText>N</columnFullText>");
sb.Append("<columnVisibleWidth>%ISD_DEFAULT%</columnVisibleWidth>");
sb.Append("<columnTableAliasName></columnTableAliasName>");
sb.Append("<applyLabelText>Y</applyLabelText>");
sb.Append("</Column>");

// Phone and Fax both use length 24.
sb.Append("<Column InternalName=\"9\" Priority=\"10\" ColumnNum=\"9\">");
sb.Append("<columnName>Phone</columnName>");
sb.Append("<columnUIName>Phone</columnUIName>");
sb.Append("<columnType>String</columnType>");
sb.Append("<columnDBType>nvarchar</columnDBType>");
sb.Append("<columnLengthSet>24</columnLengthSet>");
sb.Append("<columnDefault></columnDefault>");
sb.Append("<columnDBDefault></columnDBDefault>");
sb.Append("<columnIndex>N</columnIndex>");
sb.Append("<columnUnique>N</columnUnique>");
sb.Append("<columnFunction></columnFunction>");
sb.Append("<columnDBFormat></columnDBFormat>");
sb.Append("<columnPK>N</columnPK>");
sb.Append("<columnPermanent>N</columnPermanent>");
sb.Append("<columnComputed>N</columnComputed>");
sb.Append("<columnIdentity>N</columnIdentity>");
sb.Append("<columnReadOnly>N</columnReadOnly>");
sb.Append("<columnRequired>N</columnRequired>");
sb.Append("<columnNotNull>N</columnNotNull>");
sb.Append("<columnCaseSensitive Source=\"Database\">N</columnCaseSensitive>");
sb.Append("<columnCollation></columnCollation>");
sb.Append("<columnFullText>N</columnFullText>");
sb.Append("<columnVisibleWidth>%ISD_DEFAULT%</columnVisibleWidth>");
sb.Append("<columnTableAliasName></columnTableAliasName>");
sb.Append("<applyLabelText>Y</applyLabelText>");
sb.Append("</Column>");

sb.Append("<Column InternalName=\"10\" Priority=\"11\" ColumnNum=\"10\">");
sb.Append("<columnName>Fax</columnName>");
sb.Append("<columnUIName>Fax</columnUIName>");
sb.Append("<columnType>String</columnType>");
sb.Append("<columnDBType>nvarchar</columnDBType>");
sb.Append("<columnLengthSet>24</columnLengthSet>");
sb.Append("<columnDefault></columnDefault>");
sb.Append("<columnDBDefault></columnDBDefault>");
sb.Append("<columnIndex>N</columnIndex>");
sb.Append("<columnUnique>N</columnUnique>");
sb.Append("<columnFunction></columnFunction>");
sb.Append("<columnDBFormat></columnDBFormat>");
sb.Append("<columnPK>N</columnPK>");
sb.Append("<columnPermanent>N</columnPermanent>");
sb.Append("<columnComputed>N</columnComputed>");
sb.Append("<columnIdentity>N</columnIdentity>");
sb.Append("<columnReadOnly>N</columnReadOnly>");
sb.Append("<columnRequired>N</columnRequired>");
sb.Append("<columnNotNull>N</columnNotNull>");
sb.Append("<columnCaseSensitive Source=\"Database\">N</columnCaseSensitive>");
sb.Append("<columnCollation></columnCollation>");
sb.Append("<columnFullText>N</columnFullText>");
sb.Append("<columnVisibleWidth>%ISD_DEFAULT%</columnVisibleWidth>");
sb.Append("<columnTableAliasName></columnTableAliasName>");
sb.Append("<applyLabelText>Y</applyLabelText>");
sb.Append("</Column>");

// HomePage is the only column typed Very Large String, stored as ntext, and its length set is far
// larger than any other column's.
sb.Append("<Column InternalName=\"11\" Priority=\"12\" ColumnNum=\"11\">");
sb.Append("<columnName>HomePage</columnName>");
sb.Append("<columnUIName>Home Page</columnUIName>");
sb.Append("<columnType>Very Large String</columnType>");
sb.Append("<columnDBType>ntext</columnDBType>");
sb.Append("<columnLengthSet>536870911</columnLengthSet>");
sb.Append("<columnDefault></columnDefault>");
sb.Append("<columnDBDefault></columnDBDefault>");
sb.Append("<columnIndex>N</columnIndex>");
sb.Append("<columnUnique>N</columnUnique>");
sb.Append("<columnFunction></columnFunction>");
sb.Append("<columnDBFormat></columnDBFormat>");
sb.Append("<columnPK>N</columnPK>");
sb.Append("<columnPermanent>N</columnPermanent>");
sb.Append("<columnComputed>N</columnComputed>");
sb.Append("<columnIdentity>N</columnIdentity>");
sb.Append("<columnReadOnly>N</columnReadOnly>");
sb.Append("<columnRequired>N</columnRequired>");
sb.Append("<columnNotNull>N</columnNotNull>");
sb.Append("<columnCaseSensitive Source=\"Database\">N</columnCaseSensitive>");
sb.Append("<columnCollation></columnCollation>");
sb.Append("<columnFullText>N</columnFullText>");
sb.Append("<columnVisibleWidth>%ISD_DEFAULT%</columnVisibleWidth>");
sb.Append("<columnTableAliasName></columnTableAliasName>");
sb.Append("<applyLabelText>Y</applyLabelText>");
sb.Append("</Column>");

// The column list closes here, and the table-level elements that follow apply to the whole table,
// not to any single column.
sb.Append("</ColumnDefinition>");
// The table name and the code name are both Suppliers, while the alias adds a trailing underscore.
// Code that matches on one of these names must use the exact form given here.
sb.Append("<TableName>Suppliers</TableName>");
sb.Append("<Version></Version>");
sb.Append("<Owner></Owner>");
sb.Append("<TableAliasName>Suppliers_</TableAliasName>");
// Names the connection the table is bound to. Changing it here changes only the described
// definition, not any adapter constructed elsewhere.
sb.Append("<ConnectionName>DatabaseSouthwind.sdf</ConnectionName>");
// All four record permissions are Y and each is marked with Source Database, like the per-column
// case-sensitivity entries.
sb.Append("<canCreateRecords Source=\"Database\">Y</canCreateRecords>");
sb.Append("<canEditRecords Source=\"Database\">Y</canEditRecords>");
sb.Append("<canDeleteRecords Source=\"Database\">Y</canDeleteRecords>");
sb.Append("<canViewRecords Source=\"Database\">Y</canViewRecords>");
// Application short name, folder and menu name are fixed strings, and the folder and menu share
// the table's name.
sb.Append("<AppShortName>RESTfulAPI</AppShortName>");
sb.Append("<FolderName>Suppliers</FolderName>");
sb.Append("<MenuName>Suppliers</MenuName>");
// The quick-selector path is relative, so it resolves against whatever location the consumer uses
// as its base.
sb.Append("<QSPath>../Suppliers/Suppliers-QuickSelector.aspx</QSPath>");
sb.Append("<TableCodeName>Suppliers</TableCodeName>");
// The stored-procedure prefix is left empty, the last table-level setting before the root closes.
sb.Append("<TableStoredProcPrefix></TableStoredProcPrefix>");
sb.Append("</XMLDefinition>");
        // The string is cached only after all appends succeed, so an exception part-way leaves the
        // field empty and the next call rebuilds from scratch.
        _DefinitionString = sb.ToString();
      }
      // Both branches reach this return, so the first call and every later call hand back the same
      // cached string.
      return _DefinitionString;
    }
    
    /// <summary>
    /// Shared by all callers for the process's lifetime and written only inside GetXMLString.
    /// </summary>
    private static String _DefinitionString = "";
  }
}
