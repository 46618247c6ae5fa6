/*
 * Builds an XML description of the Order Details table, covering its six columns and its
 * table-level settings, and keeps the finished text in a static field so later requests reuse it.
 * GetXMLString is the one public method: the first call that finds _DefinitionString empty appends
 * every element in order to a StringBuilder, stores the result and returns it. Later calls return
 * the stored string without rebuilding. The text declares OrderID and ProductID together as the
 * key and links each to another table. It then lists the price, quantity, discount and amount
 * columns, followed by the table's names, connection and permissions.
 */
namespace RESTfulAPI.Business
{
	
  
// Code generation tag used to check for changes [2639d760-1e4e-4fed-b1d6-9d4ff9ee1e13]
//  WARNING! All changes made in this file will be lost! 

// IMPORTANT NOTES -------------------------------------------------------------
// 
// This file contains definitions of the table columns.  
// 
//  
// -----------------------------------------------------------------------------  
  
  public class Order_DetailsDefinition{
    
    /// <summary>
    /// Returns the whole definition as one string. After the first build every caller gets the
    /// stored instance, so edits to the appended text are seen only once the static field starts
    /// out empty again.
    /// </summary>
    public static string GetXMLString() {
      // An empty field means the text has not been built yet. The builder always appends content,
      // so a completed build never leaves the field empty and the next call takes the cached path.
      if (_DefinitionString == "") {
        // The builder collects the many appends without creating a new string for each one, and
        // ToString is called once at the end.
        System.Text.StringBuilder sb = new System.Text.StringBuilder();
        // Root element. Its attributes and all nested values are written as literal text with no
        // escaping, so a new value containing an ampersand or an angle bracket must be escaped by
        // hand to keep the XML well formed.
        sb.Append("<XMLDefinition Generator=\"Iron Speed Designer\" Version=\"12.0\" Type=\"GENERIC\">");
        sb.Append("<ColumnDefinition>");
        // Each Column carries InternalName, Priority and ColumnNum. In all six, InternalName
        // equals ColumnNum and Priority is one higher: the first column is 0, 1, 0 and the last is
        // 5, 6, 5.
        sb.Append("<Column InternalName=\"0\" Priority=\"1\" ColumnNum=\"0\">");
        sb.Append("<columnName>OrderID</columnName>");
        sb.Append("<columnUIName>Order</columnUIName>");
        sb.Append("<columnType>Number</columnType>");
        sb.Append("<columnDBType>int</columnDBType>");
        sb.Append("<columnLengthSet>10.0</columnLengthSet>");
        sb.Append("<columnDefault></columnDefault>");
        sb.Append("<columnDBDefault></columnDBDefault>");
        sb.Append("<columnIndex>Y</columnIndex>");
        sb.Append("<columnUnique>Y</columnUnique>");
        sb.Append("<columnFunction>notrim</columnFunction>");
        sb.Append("<columnDBFormat></columnDBFormat>");
        // OrderID and ProductID both have columnPK set to Y, so the key spans two columns and a
        // detail row is identified by the pair rather than by either id alone.
        sb.Append("<columnPK>Y</columnPK>");
        sb.Append("<columnPermanent>N</columnPermanent>");
        sb.Append("<columnComputed>N</columnComputed>");
        sb.Append("<columnIdentity>N</columnIdentity>");
        sb.Append("<columnReadOnly>N</columnReadOnly>");
        sb.Append("<columnRequired>Y</columnRequired>");
        sb.Append("<columnNotNull>Y</columnNotNull>");
        sb.Append("<columnCaseSensitive>N</columnCaseSensitive>");
        sb.Append("<columnCollation></columnCollation>");
        sb.Append("<columnFullText>N</columnFullText>");
        // The placeholder token is appended as literal text and this method does not replace it,
        // so whatever reads the XML has to handle it.
        sb.Append("<columnVisibleWidth>%ISD_DEFAULT%</columnVisibleWidth>");
        sb.Append("<columnTableAliasName></columnTableAliasName>");
        sb.Append("<applyLabelText>Y</applyLabelText>");
        // The empty literal joined with "<foreignKey>" is a compile-time constant equal to
        // "<foreignKey>" alone, so the output matches a single-string append.
        sb.Append("" +
"<foreignKey>");
        sb.Append("<columnFKName>OrdersOrder Details</columnFKName>");
        // The referenced table is given in the "Type, Assembly" form of a .NET type name, so
        // renaming that class or its assembly means changing this text too.
        sb.Append("<columnFKTable>RESTfulAPI.Business.OrdersTable, RESTfulAPI.Business</columnFKTable>");
        sb.Append("<columnFKOwner></columnFKOwner>");
        sb.Append("<columnFKColumn>OrderID</columnFKColumn>");
        // OrderID links to the orders table's OrderID, and ShipName is named as the column to show
        // in place of the raw id.
        sb.Append("<columnFKColumnDisplay>ShipName</columnFKColumnDisplay>");
        sb.Append("<foreignKeyType>Explicit</foreignKeyType>");
        sb.Append("</foreignKey>");
        sb.Append("<applyDFKA>Y</applyDFKA>");
        sb.Append("</Column>");
        // The second key column, with the same flags as OrderID but linked to the products table.
        sb.Append("<Column InternalName=\"1\" Priority=\"2\" ColumnNum=\"1\">");
        sb.Append("<columnName>ProductID</columnName>");
        sb.Append("<columnUIName>Product</columnUIName>");
        sb.Append("<columnType>Number</columnType>");
        sb.Append("<columnDBType>int</columnDBType>");
        sb.Append("<columnLengthSet>10.0</columnLengthSet>");
        sb.Append("<columnDefault></columnDefault>");
        sb.Append("<columnDBDefault></columnDBDefault>");
        sb.Append("<columnIndex>Y</columnIndex>");
        sb.Append("<columnUnique>Y</columnUnique>");
        sb.Append("<columnFunction>notrim</columnFunction>");
        sb.Append("<columnDBFormat></columnDBFormat>");
        sb.Append("<columnPK>Y</columnPK>");
        sb.Append("<columnPermanent>N</columnPermanent>");
        sb.Append("<columnComputed>N</columnComputed>");
        sb.Append("<columnIdentity>N</columnIdentity>");
        sb.Append("<columnReadOnly>N</columnReadOnly>");
        sb.Append("<columnRequired>Y</columnRequired>");
        sb.Append("<columnNotNull>Y</columnNotNull>");
        sb.Append("<columnCaseSensitive>N</columnCaseSensitive>");
        sb.Append("<columnCollation></columnCollation>");
        sb.Append("<columnFullText>N</columnFullText>");
        sb.Append("<columnVisibleWidth>%ISD_DEFAULT%</columnVisibleWidth>");
        sb.Append("<columnTableAliasName></columnTableAliasName>");
        sb.Append("<applyLabelText>Y</applyLabelText>");
        sb.Append("" +
"<foreignKey>");
        sb.Append("<columnFKName>ProductsOrder Details</columnFKName>");
        sb.Append("<columnFKTable>RESTfulAPI.Business.ProductsTable, RESTfulAPI.Business</columnFKTable>");
        sb.Append("<columnFKOwner></columnFKOwner>");
        sb.Append("<columnFKColumn>ProductID</columnFKColumn>");
        // ProductName is named as the display column for this link.
        sb.Append("<columnFKColumnDisplay>ProductName</columnFKColumnDisplay>");
        sb.Append("<foreignKeyType>Explicit</foreignKeyType>");
        sb.Append("</foreignKey>");
        sb.Append("<applyDFKA>Y</applyDFKA>");
        sb.Append("</Column>");
        // UnitPrice is the first non-key column: it has no index, is not unique, and has neither a
        // foreignKey nor an applyDFKA element; applyDFKA appears only in the two linked columns.
        sb.Append("<Column InternalName=\"2\" Priority=\"3\" ColumnNum=\"2\">");
        sb.Append("<columnName>UnitPrice</columnName>");
        sb.Append("<columnUIName>Unit Price</columnUIName>");
        sb.Append("<columnType>Currency</columnType>");
        sb.Append("<columnDBType>money</columnDBType>");
        // Both money columns use 19.4, while the int keys use 10.0, smallint uses 5.0 and real
        // uses 24, so the length text differs by database type.
        sb.Append("<columnLengthSet>19.4</columnLengthSet>");
        sb.Append("<columnDefault></columnDefault>");
        // NotNull is Y but Required is N, with a database default of 0 recorded alongside.
        // Quantity and Discount follow the same pattern, with defaults of 1 and 0.
        sb.Append("<columnDBDefault>0</columnDBDefault>");
        sb.Append("<columnIndex>N</columnIndex>");
        sb.Append("<columnUnique>N</columnUnique>");
        sb.Append("<columnFunction></columnFunction>");
        // Only the two money columns carry columnFormat as well as columnDBFormat, both set to C.
        sb.Append("<columnFormat>C</columnFormat>");
        sb.Append("<columnDBFormat>C</columnDBFormat>");
        sb.Append("<columnPK>N</columnPK>");
        sb.Append("<columnPermanent>N</columnPermanent>");
        sb.Append("<columnComputed>N</columnComputed>");
        sb.Append("<columnIdentity>N</columnIdentity>");
        sb.Append("<columnReadOnly>N</columnReadOnly>");
        sb.Append("<columnRequired>N</columnRequired>");
        sb.Append("<columnNotNull>Y</columnNotNull>");
        sb.Append("<columnCaseSensitive>N</columnCaseSensitive>");
        sb.Append("<columnCollation></columnCollation>");
        sb.Append("<columnFullText>N</columnFullText>");
        sb.Append("<columnVisibleWidth>%ISD_DEFAULT%</columnVisibleWidth>");
        sb.Append("<columnTableAliasName></columnTableAliasName>");
        sb.Append("<applyLabelText>Y</applyLabelText>");
        sb.Append("</Column>");
        // Quantity is stored as smallint, unlike the int key columns.
        sb.Append("<Column InternalName=\"3\" Priority=\"4\" ColumnNum=\"3\">");
        sb.Append("<columnName>Quantity</columnName>");
        sb.Append("<columnUIName>Quantity</columnUIName>");
        sb.Append("<columnType>Number</columnType>");
        sb.Append("<columnDBType>smallint</columnDBType>");
        sb.Append("<columnLengthSet>5.0</columnLengthSet>");
        sb.Append("<columnDefault></columnDefault>");
        sb.Append("<columnDBDefault>1</columnDBDefault>");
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
        sb.Append("<columnNotNull>Y</columnNotNull>");
        sb.Append("<columnCaseSensitive>N</columnCaseSensitive>");
        sb.Append("<columnCollation></columnCollation>");
        sb.Append("<columnFullText>N</columnFullText>");
        sb.Append("<columnVisibleWidth>%ISD_DEFAULT%</columnVisibleWidth>");
        sb.Append("<columnTableAliasName></columnTableAliasName>");
        sb.Append("<applyLabelText>Y</applyLabelText>");
        sb.Append("</Column>");
        sb.Append("<Column InternalName=\"4\" Priority=\"5\" ColumnNum=\"4\">");
        sb.Append("<columnName>Discount</columnName>");
        sb.Append("<columnUIName>Discount</columnUIName>");
        sb.Append("<columnType>Number</columnType>");
        sb.Append("<columnDBType>real</columnDBType>");
        // Discount is the only column stored as real, and its length has no decimal part.
        sb.Append("<columnLengthSet>24</columnLengthSet>");
        sb.Append("<columnDefault></columnDefault>");
        sb.Append("<columnDBDefault>0</columnDBDefault>");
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
        sb.Append("<columnNotNull>Y</columnNotNull>");
        sb.Append("<columnCaseSensitive>N</columnCaseSensitive>");
        sb.Append("<columnCollation></columnCollation>");
        sb.Append("<columnFullText>N</columnFullText>");
        sb.Append("<columnVisibleWidth>%ISD_DEFAULT%</columnVisibleWidth>");
        sb.Append("<columnTableAliasName></columnTableAliasName>");
        sb.Append("<applyLabelText>Y</applyLabelText>");
        sb.Append("</Column>");
        sb.Append("<Column InternalName=\"5\" Priority=\"6\" ColumnNum=\"5\">");
        sb.Append("<columnName>Amount</columnName>");
        sb.Append("<columnUIName>Amount</columnUIName>");
        sb.Append("<columnType>Currency</columnType>");
        sb.Append("<columnDBType>money</columnDBType>");
        sb.Append("<columnLengthSet>19.4</columnLengthSet>");
        sb.Append("<columnDefault></columnDefault>");
        // Amount is the only money column with no database default.
        sb.Append("<columnDBDefault></columnDBDefault>");
        sb.Append("<columnIndex>N</columnIndex>");
        sb.Append("<columnUnique>N</columnUnique>");
        sb.Append("<columnFunction></columnFunction>");
        sb.Append("<columnFormat>C</columnFormat>");
        sb.Append("<columnDBFormat>C</columnDBFormat>");
        sb.Append("<columnPK>N</columnPK>");
        sb.Append("<columnPermanent>N</columnPermanent>");
        sb.Append("<columnComputed>N</columnComputed>");
        sb.Append("<columnIdentity>N</columnIdentity>");
        sb.Append("<columnReadOnly>N</columnReadOnly>");
        sb.Append("<columnRequired>N</columnRequired>");
        // NotNull is N here and Y in the other five columns, so Amount is the only column that may
        // be left null.
        sb.Append("<columnNotNull>N</columnNotNull>");
        sb.Append("<columnCaseSensitive>N</columnCaseSensitive>");
        sb.Append("<columnCollation></columnCollation>");
        sb.Append("<columnFullText>N</columnFullText>");
        sb.Append("<columnVisibleWidth>%ISD_DEFAULT%</columnVisibleWidth>");
        sb.Append("<columnTableAliasName></columnTableAliasName>");
        sb.Append("<applyLabelText>Y</applyLabelText>");
        sb.Append("</Column>");
        // Closes the column list; everything after this describes the table as a whole.
        sb.Append("</ColumnDefinition>");
        // The table name contains a space. The alias Order_Details_, the code name Order_Details
        // and the folder name Order-Details each replace it differently, so a rename has to update
        // each one separately.
        sb.Append("<TableName>Order Details</TableName>");
        sb.Append("<Version></Version>");
        sb.Append("<Owner></Owner>");
        sb.Append("<TableAliasName>Order_Details_</TableAliasName>");
        // Names the connection this definition refers to.
        sb.Append("<ConnectionName>DatabaseSouthwind.sdf</ConnectionName>");
        // All four record permissions are Y and take Database as their Source.
        sb.Append("<canCreateRecords Source=\"Database\">Y</canCreateRecords>");
        sb.Append("<canEditRecords Source=\"Database\">Y</canEditRecords>");
        sb.Append("<canDeleteRecords Source=\"Database\">Y</canDeleteRecords>");
        sb.Append("<canViewRecords Source=\"Database\">Y</canViewRecords>");
        sb.Append("<AppShortName>RESTfulAPI</AppShortName>");
        sb.Append("<FolderName>Order-Details</FolderName>");
        sb.Append("<MenuName>Order Details</MenuName>");
        // The quick-selector path is relative and points into the same Order-Details folder named
        // above.
        sb.Append("<QSPath>../Order-Details/Order-Details-QuickSelector.aspx</QSPath>");
        sb.Append("<TableCodeName>Order_Details</TableCodeName>");
        sb.Append("<TableStoredProcPrefix></TableStoredProcPrefix>");
        sb.Append("</XMLDefinition>");
        // Storing the result before returning is what lets later calls skip the whole build.
        _DefinitionString = sb.ToString();
      }
      // Reached both after a fresh build and on every cached call.
      return _DefinitionString;
    }
	/// <summary>
	/// Cache for the built XML. It is static, so one copy is shared by all callers, and it starts
	/// empty so the first GetXMLString call builds it.
	/// </summary>
	static private string _DefinitionString = "";
}

}
