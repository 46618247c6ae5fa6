/*
 * Builds a fixed XML document describing the Categories table: its six columns with their types,
 * lengths and key, identity and nullability flags, then the table's names, paths and create, edit,
 * delete and view flags. GetXMLString appends every element to a StringBuilder and keeps the
 * finished text in the static _DefinitionString. Later calls return that stored text instead of
 * building it again. An empty string in that field is the only sign that the text hasn't been
 * built, and the finished document is never empty, so once it is stored the build branch is
 * skipped.
 */
namespace RESTfulAPI.Business
{
  /// <summary>
  /// A strongly-typed class that returns the Xml definition for an Xslt transform
  /// </summary>
  public class CategoriesDefinition
  {
    /// <summary>
    /// Provides an Xml definition based on ISD codename for the given object.
    /// </summary>
    public static string GetXMLString()
    {
      // An empty field means nothing has been built yet. After the assignment below, the field
      // holds a non-empty document, so later calls skip straight to the return.
      if (_DefinitionString == "")
      {
        // Elements are appended with no whitespace or line breaks, so the result is one line of
        // XML. Tags are opened and closed by hand, so each added element needs its matching
        // closing Append for the text to stay well-formed.
        System.Text.StringBuilder _DefinitionStrBldr = new System.Text.StringBuilder();

        // Root element with fixed literal attributes; everything appended after it belongs inside
        // it until the closing tag appended last.
        _DefinitionStrBldr.Append("<XMLDefinition Generator=\"Iron Speed Designer\" Version=\"12.0\" Type=\"GENERIC\">");
        // Wraps the six Column blocks. In each block, InternalName and ColumnNum run from 0 to 5
        // in append order and Priority is one higher; for example, ArticlePath has 5, 5 and 6.
        _DefinitionStrBldr.Append("<ColumnDefinition>");
        _DefinitionStrBldr.Append("<Column InternalName=\"0\" Priority=\"1\" ColumnNum=\"0\">");
        // CategoryID is the key column: int, indexed and unique, not null yet not required, which
        // is consistent with an identity value that the database supplies.
        _DefinitionStrBldr.Append("<columnName>CategoryID</columnName>");
        _DefinitionStrBldr.Append("<columnUIName>Category</columnUIName>");
        _DefinitionStrBldr.Append("<columnType>Number</columnType>");
        _DefinitionStrBldr.Append("<columnDBType>int</columnDBType>");
        _DefinitionStrBldr.Append("<columnLengthSet>10.0</columnLengthSet>");
        _DefinitionStrBldr.Append("<columnDefault></columnDefault>");
        _DefinitionStrBldr.Append("<columnDBDefault></columnDBDefault>");
        _DefinitionStrBldr.Append("<columnIndex>Y</columnIndex>");
        _DefinitionStrBldr.Append("<columnUnique>Y</columnUnique>");
        // Only this column has a columnFunction value, notrim; the other five leave it empty.
        _DefinitionStrBldr.Append("<columnFunction>notrim</columnFunction>");
        _DefinitionStrBldr.Append("<columnDBFormat></columnDBFormat>");
        // Primary key, identity and computed are Y only for CategoryID; every later column sets
        // them to N.
        _DefinitionStrBldr.Append("<columnPK>Y</columnPK>");
        _DefinitionStrBldr.Append("<columnPermanent>N</columnPermanent>");
        _DefinitionStrBldr.Append("<columnComputed>Y</columnComputed>");
        _DefinitionStrBldr.Append("<columnIdentity>Y</columnIdentity>");
        // CategoryID is also the only read-only column; the other five are N.
        _DefinitionStrBldr.Append("<columnReadOnly>Y</columnReadOnly>");
        _DefinitionStrBldr.Append("<columnRequired>N</columnRequired>");
        _DefinitionStrBldr.Append("<columnNotNull>Y</columnNotNull>");
        _DefinitionStrBldr.Append("<columnCaseSensitive>N</columnCaseSensitive>");
        _DefinitionStrBldr.Append("<columnCollation></columnCollation>");
        _DefinitionStrBldr.Append("<columnFullText>N</columnFullText>");
        // The visible width holds a placeholder token instead of a number in all six columns, and
        // nothing in this method replaces it.
        _DefinitionStrBldr.Append("<columnVisibleWidth>%ISD_DEFAULT%</columnVisibleWidth>");
        _DefinitionStrBldr.Append("<columnTableAliasName></columnTableAliasName>");
        _DefinitionStrBldr.Append("<applyLabelText>Y</applyLabelText>");
        _DefinitionStrBldr.Append("</Column>");
        // CategoryName is an indexed but not unique nvarchar of up to 15 characters, so this
        // definition does not rule out duplicate names.
        _DefinitionStrBldr.Append("<Column InternalName=\"1\" Priority=\"2\" ColumnNum=\"1\">");
        _DefinitionStrBldr.Append("<columnName>CategoryName</columnName>");
        _DefinitionStrBldr.Append("<columnUIName>Category Name</columnUIName>");
        _DefinitionStrBldr.Append("<columnType>String</columnType>");
        _DefinitionStrBldr.Append("<columnDBType>nvarchar</columnDBType>");
        _DefinitionStrBldr.Append("<columnLengthSet>15</columnLengthSet>");
        _DefinitionStrBldr.Append("<columnDefault></columnDefault>");
        _DefinitionStrBldr.Append("<columnDBDefault></columnDBDefault>");
        _DefinitionStrBldr.Append("<columnIndex>Y</columnIndex>");
        _DefinitionStrBldr.Append("<columnUnique>N</columnUnique>");
        _DefinitionStrBldr.Append("<columnFunction></columnFunction>");
        _DefinitionStrBldr.Append("<columnDBFormat></columnDBFormat>");
        _DefinitionStrBldr.Append("<columnPK>N</columnPK>");
        _DefinitionStrBldr.Append("<columnPermanent>N</columnPermanent>");
        _DefinitionStrBldr.Append("<columnComputed>N</columnComputed>");
        _DefinitionStrBldr.Append("<columnIdentity>N</columnIdentity>");
        _DefinitionStrBldr.Append("<columnReadOnly>N</columnReadOnly>");
        // columnRequired is Y for this column alone among the six, and it is one of only two
        // not-null columns, with CategoryID.
        _DefinitionStrBldr.Append("<columnRequired>Y</columnRequired>");
        _DefinitionStrBldr.Append("<columnNotNull>Y</columnNotNull>");
        // CategoryName, Description and ArticlePath put Source="Database" on columnCaseSensitive,
        // while CategoryID, Picture and Article give the same N with no attribute.
        _DefinitionStrBldr.Append("<columnCaseSensitive Source=\"Database\">N</columnCaseSensitive>");
        _DefinitionStrBldr.Append("<columnCollation></columnCollation>");
        _DefinitionStrBldr.Append("<columnFullText>N</columnFullText>");
        _DefinitionStrBldr.Append("<columnVisibleWidth>%ISD_DEFAULT%</columnVisibleWidth>");
        _DefinitionStrBldr.Append("<columnTableAliasName></columnTableAliasName>");
        _DefinitionStrBldr.Append("<applyLabelText>Y</applyLabelText>");
        _DefinitionStrBldr.Append("</Column>");
        // Description is an optional, nullable ntext column with a very large length limit, and
        // unlike the first two columns it is not indexed.
        _DefinitionStrBldr.Append("<Column InternalName=\"2\" Priority=\"3\" ColumnNum=\"2\">");
        _DefinitionStrBldr.Append("<columnName>Description</columnName>");
        _DefinitionStrBldr.Append("<columnUIName>Description</columnUIName>");
        _DefinitionStrBldr.Append("<columnType>Very Large String</columnType>");
        _DefinitionStrBldr.Append("<columnDBType>ntext</columnDBType>");
        _DefinitionStrBldr.Append("<columnLengthSet>536870911</columnLengthSet>");
        _DefinitionStrBldr.Append("<columnDefault></columnDefault>");
        _DefinitionStrBldr.Append("<columnDBDefault></columnDBDefault>");
        _DefinitionStrBldr.Append("<columnIndex>N</columnIndex>");
        _DefinitionStrBldr.Append("<columnUnique>N</columnUnique>");
        _DefinitionStrBldr.Append("<columnFunction></columnFunction>");
        _DefinitionStrBldr.Append("<columnDBFormat></columnDBFormat>");
        _DefinitionStrBldr.Append("<columnPK>N</columnPK>");
        _DefinitionStrBldr.Append("<columnPermanent>N</columnPermanent>");
        _DefinitionStrBldr.Append("<columnComputed>N</columnComputed>");
        _DefinitionStrBldr.Append("<columnIdentity>N</columnIdentity>");
        _DefinitionStrBldr.Append("<columnReadOnly>N</columnReadOnly>");
        _DefinitionStrBldr.Append("<columnRequired>N</columnRequired>");
        _DefinitionStrBldr.Append("<columnNotNull>N</columnNotNull>");
        _DefinitionStrBldr.Append("<columnCaseSensitive Source=\"Database\">N</columnCaseSensitive>");
        _DefinitionStrBldr.Append("<columnCollation></columnCollation>");
        _DefinitionStrBldr.Append("<columnFullText>N</columnFullText>");
        _DefinitionStrBldr.Append("<columnVisibleWidth>%ISD_DEFAULT%</columnVisibleWidth>");
        _DefinitionStrBldr.Append("<columnTableAliasName></columnTableAliasName>");
        _DefinitionStrBldr.Append("<applyLabelText>Y</applyLabelText>");
        _DefinitionStrBldr.Append("</Column>");
        // Picture and Article are defined the same way apart from their names and numbering: image
        // type, the same length limit, optional, nullable and unindexed.
        _DefinitionStrBldr.Append("<Column InternalName=\"3\" Priority=\"4\" ColumnNum=\"3\">");
        _DefinitionStrBldr.Append("<columnName>Picture</columnName>");
        _DefinitionStrBldr.Append("<columnUIName>Picture</columnUIName>");
        _DefinitionStrBldr.Append("<columnType>Image</columnType>");
        _DefinitionStrBldr.Append("<columnDBType>image</columnDBType>");
        _DefinitionStrBldr.Append("<columnLengthSet>1073741823</columnLengthSet>");
        _DefinitionStrBldr.Append("<columnDefault></columnDefault>");
        _DefinitionStrBldr.Append("<columnDBDefault></columnDBDefault>");
        _DefinitionStrBldr.Append("<columnIndex>N</columnIndex>");
        _DefinitionStrBldr.Append("<columnUnique>N</columnUnique>");
        _DefinitionStrBldr.Append("<columnFunction></columnFunction>");
        _DefinitionStrBldr.Append("<columnDBFormat></columnDBFormat>");
        _DefinitionStrBldr.Append("<columnPK>N</columnPK>");
        _DefinitionStrBldr.Append("<columnPermanent>N</columnPermanent>");
        _DefinitionStrBldr.Append("<columnComputed>N</columnComputed>");
        _DefinitionStrBldr.Append("<columnIdentity>N</columnIdentity>");
        _DefinitionStrBldr.Append("<columnReadOnly>N</columnReadOnly>");
        _DefinitionStrBldr.Append("<columnRequired>N</columnRequired>");
        _DefinitionStrBldr.Append("<columnNotNull>N</columnNotNull>");
        _DefinitionStrBldr.Append("<columnCaseSensitive>N</columnCaseSensitive>");
        _DefinitionStrBldr.Append("<columnCollation></columnCollation>");
        _DefinitionStrBldr.Append("<columnFullText>N</columnFullText>");
        _DefinitionStrBldr.Append("<columnVisibleWidth>%ISD_DEFAULT%</columnVisibleWidth>");
        _DefinitionStrBldr.Append("<columnTableAliasName></columnTableAliasName>");
        _DefinitionStrBldr.Append("<applyLabelText>Y</applyLabelText>");
        _DefinitionStrBldr.Append("</Column>");
        // Article repeats Picture's settings with InternalName and ColumnNum 4 and Priority 5.
        _DefinitionStrBldr.Append("<Column InternalName=\"4\" Priority=\"5\" ColumnNum=\"4\">");
        _DefinitionStrBldr.Append("<columnName>Article</columnName>");
        _DefinitionStrBldr.Append("<columnUIName>Article</columnUIName>");
        _DefinitionStrBldr.Append("<columnType>Image</columnType>");
        _DefinitionStrBldr.Append("<columnDBType>image</columnDBType>");
        _DefinitionStrBldr.Append("<columnLengthSet>1073741823</columnLengthSet>");
        _DefinitionStrBldr.Append("<columnDefault></columnDefault>");
        _DefinitionStrBldr.Append("<columnDBDefault></columnDBDefault>");
        _DefinitionStrBldr.Append("<columnIndex>N</columnIndex>");
        _DefinitionStrBldr.Append("<columnUnique>N</columnUnique>");
        _DefinitionStrBldr.Append("<columnFunction></columnFunction>");
        _DefinitionStrBldr.Append("<columnDBFormat></columnDBFormat>");
        _DefinitionStrBldr.Append("<columnPK>N</columnPK>");
        _DefinitionStrBldr.Append("<columnPermanent>N</columnPermanent>");
        _DefinitionStrBldr.Append("<columnComputed>N</columnComputed>");
        _DefinitionStrBldr.Append("<columnIdentity>N</columnIdentity>");
        _DefinitionStrBldr.Append("<columnReadOnly>N</columnReadOnly>");
        _DefinitionStrBldr.Append("<columnRequired>N</columnRequired>");
        _DefinitionStrBldr.Append("<columnNotNull>N</columnNotNull>");
        _DefinitionStrBldr.Append("<columnCaseSensitive>N</columnCaseSensitive>");
        _DefinitionStrBldr.Append("<columnCollation></columnCollation>");
        _DefinitionStrBldr.Append("<columnFullText>N</columnFullText>");
        _DefinitionStrBldr.Append("<columnVisibleWidth>%ISD_DEFAULT%</columnVisibleWidth>");
        _DefinitionStrBldr.Append("<columnTableAliasName></columnTableAliasName>");
        _DefinitionStrBldr.Append("<applyLabelText>Y</applyLabelText>");
        _DefinitionStrBldr.Append("</Column>");
        // ArticlePath is an optional, nullable, unindexed nvarchar of up to 255 characters.
        _DefinitionStrBldr.Append("<Column InternalName=\"5\" Priority=\"6\" ColumnNum=\"5\">");
        _DefinitionStrBldr.Append("<columnName>ArticlePath</columnName>");
        _DefinitionStrBldr.Append("<columnUIName>Article Path</columnUIName>");
        _DefinitionStrBldr.Append("<columnType>String</columnType>");
        _DefinitionStrBldr.Append("<columnDBType>nvarchar</columnDBType>");
        _DefinitionStrBldr.Append("<columnLengthSet>255</columnLengthSet>");
        _DefinitionStrBldr.Append("<columnDefault></columnDefault>");
        _DefinitionStrBldr.Append("<columnDBDefault></columnDBDefault>");
        _DefinitionStrBldr.Append("<columnIndex>N</columnIndex>");
        _DefinitionStrBldr.Append("<columnUnique>N</columnUnique>");
        _DefinitionStrBldr.Append("<columnFunction></columnFunction>");
        _DefinitionStrBldr.Append("<columnDBFormat></columnDBFormat>");
        _DefinitionStrBldr.Append("<columnPK>N</columnPK>");
        _DefinitionStrBldr.Append("<columnPermanent>N</columnPermanent>");
        _DefinitionStrBldr.Append("<columnComputed>N</columnComputed>");
        _DefinitionStrBldr.Append("<columnIdentity>N</columnIdentity>");
        _DefinitionStrBldr.Append("<columnReadOnly>N</columnReadOnly>");
        _DefinitionStrBldr.Append("<columnRequired>N</columnRequired>");
        _DefinitionStrBldr.Append("<columnNotNull>N</columnNotNull>");
        _DefinitionStrBldr.Append("<columnCaseSensitive Source=\"Database\">N</columnCaseSensitive>");
        _DefinitionStrBldr.Append("<columnCollation></columnCollation>");
        _DefinitionStrBldr.Append("<columnFullText>N</columnFullText>");
        _DefinitionStrBldr.Append("<columnVisibleWidth>%ISD_DEFAULT%</columnVisibleWidth>");
        _DefinitionStrBldr.Append("<columnTableAliasName></columnTableAliasName>");
        _DefinitionStrBldr.Append("<applyLabelText>Y</applyLabelText>");
        _DefinitionStrBldr.Append("</Column>");
        // Closes the column list; the elements that follow describe the table as a whole and sit
        // directly under the root.
        _DefinitionStrBldr.Append("</ColumnDefinition>");

        // The table name, code name, folder name and menu name are all Categories, while the alias
        // below adds a trailing underscore.
        _DefinitionStrBldr.Append("<TableName>Categories</TableName>");
        // Version and Owner are written as empty elements rather than left out, as is the
        // stored-procedure prefix further down.
        _DefinitionStrBldr.Append("<Version></Version>");
        _DefinitionStrBldr.Append("<Owner></Owner>");
        _DefinitionStrBldr.Append("<TableAliasName>Categories_</TableAliasName>");
        // The connection name is a literal here, not read from any setting, so it changes only by
        // editing this line.
        _DefinitionStrBldr.Append("<ConnectionName>DatabaseSouthwind.sdf</ConnectionName>");
        // All four record permission flags, for create, edit, delete and view, are Y and marked
        // Source="Database".
        _DefinitionStrBldr.Append("<canCreateRecords Source=\"Database\">Y</canCreateRecords>");
        _DefinitionStrBldr.Append("<canEditRecords Source=\"Database\">Y</canEditRecords>");
        _DefinitionStrBldr.Append("<canDeleteRecords Source=\"Database\">Y</canDeleteRecords>");
        _DefinitionStrBldr.Append("<canViewRecords Source=\"Database\">Y</canViewRecords>");
        // AppShortName matches the RESTfulAPI namespace that this class belongs to.
        _DefinitionStrBldr.Append("<AppShortName>RESTfulAPI</AppShortName>");
        _DefinitionStrBldr.Append("<FolderName>Categories</FolderName>");
        _DefinitionStrBldr.Append("<MenuName>Categories</MenuName>");
        // A relative page path one folder up, into the same Categories folder named by FolderName.
        _DefinitionStrBldr.Append("<QSPath>../Categories/Categories-QuickSelector.aspx</QSPath>");
        _DefinitionStrBldr.Append("<TableCodeName>Categories</TableCodeName>");
        _DefinitionStrBldr.Append("<TableStoredProcPrefix></TableStoredProcPrefix>");
        // Closing the root comes last; anything appended after it would fall outside the root
        // element.
        _DefinitionStrBldr.Append("</XMLDefinition>");
        // The field is assigned only here, after the whole document is built, so it never holds
        // partial XML.
        _DefinitionString = _DefinitionStrBldr.ToString();
      }
      // Returns the cached text; after the first build, each call hands back the same string
      // instance without rebuilding it.
      return _DefinitionString;
    }

    /// <summary>
    /// Used to store the XML definition for the given database object.
    /// </summary>
    private static string _DefinitionString = "";
  }
}
