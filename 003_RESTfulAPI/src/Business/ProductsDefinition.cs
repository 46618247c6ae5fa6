/*
 * Builds an XML description of the Products table and returns it from the static GetXMLString. The
 * description covers eleven columns (database type, length, key, index, nullability, defaults,
 * foreign keys) and table-level settings such as alias, connection name, folder, menu and the
 * create, edit, delete and view flags. On the first call the text is assembled by appending fixed
 * fragments to a StringBuilder and stored in the static _DefinitionString. Later calls return that
 * stored string without rebuilding it. The class holds no instance state, and its constructor does
 * nothing.
 */
using System;
using System.Text;
using System.Web;

using BaseClasses;
using BaseClasses.Data;
using BaseClasses.Data.SqlProvider;
using BaseClasses.Utils;

using BaseClasses.Data.Validator;
using RESTfulAPI.Business;


namespace RESTfulAPI.Business
{
/// <summary>
/// Represents the metadata properties of a public table.
/// </summary>
public class ProductsDefinition
{
	/// <summary>
	/// 
	/// This is from the the XML configuration file (AppName.Xml.Config file).
	/// The information is used internally by the framework to construct the form.
	/// (In future versions of this software)
	/// This is useful if you were to construct an automated test on this table
	/// to determine whether or not your site works properly.
	/// 
	/// </summary>
	public static string GetXMLString()
	{
		// The empty string marks "not built yet". The text built below is never empty, so once it
		// is stored this branch is skipped and every later call returns the same cached string.
		if(_DefinitionString == "") {
			
			// One StringBuilder collects all the fragments, which avoids creating a new
			// intermediate string for each of the several hundred appends.
			StringBuilder sb = new StringBuilder();
			
			// Opens the root element that the final append closes. Every fragment between them
			// must keep the elements balanced, or the cached result stops being one well-formed
			// XML document.
			sb.Append("<XMLDefinition Generator=\"Iron Speed Designer\" Version=\"12.0\" Type=\"GENERIC\">");
			// Each table column gets one Column element, eleven in all. InternalName and ColumnNum
			// run from 0 to 10 in step, and Priority is always one higher: ProductID is 0/1/0 and
			// Photo is 10/11/10.
			sb.Append("<ColumnDefinition>");
				// ProductID is the primary key and is unique, identity, computed and read-only. It
				// is marked NotNull but not Required, because an identity column gets its value
				// from the database rather than from input.
				sb.Append("<Column InternalName=\"0\" Priority=\"1\" ColumnNum=\"0\">");
				sb.Append("<columnName>ProductID</columnName>");
				sb.Append("<columnUIName>Product</columnUIName>");
				sb.Append("<columnType>Number</columnType>");
				sb.Append("<columnDBType>int</columnDBType>");
				// Numeric lengths are written as precision.scale: 10.0 for int, 5.0 for smallint,
				// 19.4 for money. String columns give a plain maximum length, such as 40 for
				// ProductName.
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
				// ProductName is the only column in this table that is both Required and NotNull.
				// Every column after it has both flags set to N.
				sb.Append("<Column InternalName=\"1\" Priority=\"2\" ColumnNum=\"1\">");
				sb.Append("<columnName>ProductName</columnName>");
				sb.Append("<columnUIName>Product Name</columnUIName>");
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
				sb.Append("<columnRequired>Y</columnRequired>");
				sb.Append("<columnNotNull>Y</columnNotNull>");
				// Only the two nvarchar columns, ProductName and QuantityPerUnit, attach
				// Source="Database" to their case-sensitivity entry. Every other column writes the
				// bare element.
				sb.Append("<columnCaseSensitive Source=\"Database\">N</columnCaseSensitive>");
				sb.Append("<columnCollation></columnCollation>");
				sb.Append("<columnFullText>N</columnFullText>");
				sb.Append("<columnVisibleWidth>%ISD_DEFAULT%</columnVisibleWidth>");
				sb.Append("<columnTableAliasName></columnTableAliasName>");
				sb.Append("<applyLabelText>Y</applyLabelText>");
				sb.Append("</Column>");
				sb.Append("<Column InternalName=\"2\" Priority=\"3\" ColumnNum=\"2\">");
				sb.Append("<columnName>SupplierID</columnName>");
				sb.Append("<columnUIName>Supplier</columnUIName>");
				sb.Append("<columnType>Number</columnType>");
				sb.Append("<columnDBType>int</columnDBType>");
				sb.Append("<columnLengthSet>10.0</columnLengthSet>");
				sb.Append("<columnDefault></columnDefault>");
				sb.Append("<columnDBDefault></columnDBDefault>");
				sb.Append("<columnIndex>Y</columnIndex>");
				sb.Append("<columnUnique>N</columnUnique>");
				sb.Append("<columnFunction>notrim</columnFunction>");
				sb.Append("<columnDBFormat></columnDBFormat>");
				sb.Append("<columnPK>N</columnPK>");
				sb.Append("<columnPermanent>N</columnPermanent>");
				sb.Append("<columnComputed>N</columnComputed>");
				sb.Append("<columnIdentity>N</columnIdentity>");
				sb.Append("<columnReadOnly>N</columnReadOnly>");
				sb.Append("<columnRequired>N</columnRequired>");
				sb.Append("<columnNotNull>N</columnNotNull>");
				sb.Append("<columnCaseSensitive>N</columnCaseSensitive>");
				sb.Append("<columnCollation></columnCollation>");
				sb.Append("<columnFullText>N</columnFullText>");
				sb.Append("<columnVisibleWidth>%ISD_DEFAULT%</columnVisibleWidth>");
				sb.Append("<columnTableAliasName></columnTableAliasName>");
				sb.Append("<applyLabelText>Y</applyLabelText>");
				// The foreignKey block ties SupplierID to the SupplierID column of the table type
				// named in columnFKTable and names CompanyName as the display column. The relation
				// is named SuppliersProducts and typed Explicit.
				sb.Append("<foreignKey>");
				sb.Append("<columnFKName>SuppliersProducts</columnFKName>");
				// The referenced table is written as a namespace-qualified type name, followed by
				// a comma and the assembly name. The owner element after it is left empty.
				sb.Append("<columnFKTable>RESTfulAPI.Business.SuppliersTable, RESTfulAPI.Business</columnFKTable>");
				sb.Append("<columnFKOwner></columnFKOwner>");
				sb.Append("<columnFKColumn>SupplierID</columnFKColumn>");
				sb.Append("<columnFKColumnDisplay>CompanyName</columnFKColumnDisplay>");
				sb.Append("<foreignKeyType>Explicit</foreignKeyType>");
				sb.Append("</foreignKey>");
				// applyDFKA appears only on the two foreign-key columns, SupplierID and
				// CategoryID, each time directly after the foreignKey block.
				sb.Append("<applyDFKA>Y</applyDFKA>");
				sb.Append("</Column>");
				// CategoryID has the same shape as SupplierID: a nullable, indexed int that is a
				// foreign key to CategoriesTable's CategoryID, with CategoryName as its display
				// column.
				sb.Append("<Column InternalName=\"3\" Priority=\"4\" ColumnNum=\"3\">");
				sb.Append("<columnName>CategoryID</columnName>");
				sb.Append("<columnUIName>Category</columnUIName>");
				sb.Append("<columnType>Number</columnType>");
				sb.Append("<columnDBType>int</columnDBType>");
				sb.Append("<columnLengthSet>10.0</columnLengthSet>");
				sb.Append("<columnDefault></columnDefault>");
				sb.Append("<columnDBDefault></columnDBDefault>");
				sb.Append("<columnIndex>Y</columnIndex>");
				sb.Append("<columnUnique>N</columnUnique>");
				sb.Append("<columnFunction>notrim</columnFunction>");
				sb.Append("<columnDBFormat></columnDBFormat>");
				sb.Append("<columnPK>N</columnPK>");
				sb.Append("<columnPermanent>N</columnPermanent>");
				sb.Append("<columnComputed>N</columnComputed>");
				sb.Append("<columnIdentity>N</columnIdentity>");
				sb.Append("<columnReadOnly>N</columnReadOnly>");
				sb.Append("<columnRequired>N</columnRequired>");
				sb.Append("<columnNotNull>N</columnNotNull>");
				sb.Append("<columnCaseSensitive>N</columnCaseSensitive>");
				sb.Append("<columnCollation></columnCollation>");
				sb.Append("<columnFullText>N</columnFullText>");
				sb.Append("<columnVisibleWidth>%ISD_DEFAULT%</columnVisibleWidth>");
				sb.Append("<columnTableAliasName></columnTableAliasName>");
				sb.Append("<applyLabelText>Y</applyLabelText>");
				sb.Append("<foreignKey>");
				sb.Append("<columnFKName>CategoriesProducts</columnFKName>");
				sb.Append("<columnFKTable>RESTfulAPI.Business.CategoriesTable, RESTfulAPI.Business</columnFKTable>");
				sb.Append("<columnFKOwner></columnFKOwner>");
				sb.Append("<columnFKColumn>CategoryID</columnFKColumn>");
				sb.Append("<columnFKColumnDisplay>CategoryName</columnFKColumnDisplay>");
				sb.Append("<foreignKeyType>Explicit</foreignKeyType>");
				sb.Append("</foreignKey>");
				sb.Append("<applyDFKA>Y</applyDFKA>");
				sb.Append("</Column>");
				// QuantityPerUnit is an optional nvarchar of length 20. It is neither indexed nor
				// unique, and it has no default.
				sb.Append("<Column InternalName=\"4\" Priority=\"5\" ColumnNum=\"4\">");
				sb.Append("<columnName>QuantityPerUnit</columnName>");
				sb.Append("<columnUIName>Quantity Per Unit</columnUIName>");
				sb.Append("<columnType>String</columnType>");
				sb.Append("<columnDBType>nvarchar</columnDBType>");
				sb.Append("<columnLengthSet>20</columnLengthSet>");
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
				// UnitPrice is typed Currency on a money column, with length 19.4 and database
				// default 0. It is the only column here that sets a format, C, for both the
				// display and the database entries.
				sb.Append("<Column InternalName=\"5\" Priority=\"6\" ColumnNum=\"5\">");
				sb.Append("<columnName>UnitPrice</columnName>");
				sb.Append("<columnUIName>Unit Price</columnUIName>");
				sb.Append("<columnType>Currency</columnType>");
				sb.Append("<columnDBType>money</columnDBType>");
				sb.Append("<columnLengthSet>19.4</columnLengthSet>");
				sb.Append("<columnDefault></columnDefault>");
				sb.Append("<columnDBDefault>0</columnDBDefault>");
				sb.Append("<columnIndex>N</columnIndex>");
				sb.Append("<columnUnique>N</columnUnique>");
				sb.Append("<columnFunction></columnFunction>");
				// columnFormat appears in this column alone. All the other columns emit only an
				// empty columnDBFormat.
				sb.Append("<columnFormat>C</columnFormat>");
				sb.Append("<columnDBFormat>C</columnDBFormat>");
				sb.Append("<columnPK>N</columnPK>");
				sb.Append("<columnPermanent>N</columnPermanent>");
				sb.Append("<columnComputed>N</columnComputed>");
				sb.Append("<columnIdentity>N</columnIdentity>");
				sb.Append("<columnReadOnly>N</columnReadOnly>");
				sb.Append("<columnRequired>N</columnRequired>");
				sb.Append("<columnNotNull>N</columnNotNull>");
				sb.Append("<columnCaseSensitive>N</columnCaseSensitive>");
				sb.Append("<columnCollation></columnCollation>");
				sb.Append("<columnFullText>N</columnFullText>");
				sb.Append("<columnVisibleWidth>%ISD_DEFAULT%</columnVisibleWidth>");
				sb.Append("<columnTableAliasName></columnTableAliasName>");
				sb.Append("<applyLabelText>Y</applyLabelText>");
				sb.Append("</Column>");
				// UnitsInStock, UnitsOnOrder and ReorderLevel share one layout: nullable smallint,
				// length 5.0, database default 0, not indexed. They differ only in name and
				// numbering (6/7/6, 7/8/7, 8/9/8).
				sb.Append("<Column InternalName=\"6\" Priority=\"7\" ColumnNum=\"6\">");
				sb.Append("<columnName>UnitsInStock</columnName>");
				sb.Append("<columnUIName>Units In Stock</columnUIName>");
				sb.Append("<columnType>Number</columnType>");
				sb.Append("<columnDBType>smallint</columnDBType>");
				sb.Append("<columnLengthSet>5.0</columnLengthSet>");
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
				sb.Append("<columnNotNull>N</columnNotNull>");
				sb.Append("<columnCaseSensitive>N</columnCaseSensitive>");
				sb.Append("<columnCollation></columnCollation>");
				sb.Append("<columnFullText>N</columnFullText>");
				sb.Append("<columnVisibleWidth>%ISD_DEFAULT%</columnVisibleWidth>");
				sb.Append("<columnTableAliasName></columnTableAliasName>");
				sb.Append("<applyLabelText>Y</applyLabelText>");
				sb.Append("</Column>");
				sb.Append("<Column InternalName=\"7\" Priority=\"8\" ColumnNum=\"7\">");
				sb.Append("<columnName>UnitsOnOrder</columnName>");
				sb.Append("<columnUIName>Units On Order</columnUIName>");
				sb.Append("<columnType>Number</columnType>");
				sb.Append("<columnDBType>smallint</columnDBType>");
				sb.Append("<columnLengthSet>5.0</columnLengthSet>");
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
				sb.Append("<columnNotNull>N</columnNotNull>");
				sb.Append("<columnCaseSensitive>N</columnCaseSensitive>");
				sb.Append("<columnCollation></columnCollation>");
				sb.Append("<columnFullText>N</columnFullText>");
				sb.Append("<columnVisibleWidth>%ISD_DEFAULT%</columnVisibleWidth>");
				sb.Append("<columnTableAliasName></columnTableAliasName>");
				sb.Append("<applyLabelText>Y</applyLabelText>");
				sb.Append("</Column>");
				sb.Append("<Column InternalName=\"8\" Priority=\"9\" ColumnNum=\"8\">");
				sb.Append("<columnName>ReorderLevel</columnName>");
				sb.Append("<columnUIName>Reorder Level</columnUIName>");
				sb.Append("<columnType>Number</columnType>");
				sb.Append("<columnDBType>smallint</columnDBType>");
				sb.Append("<columnLengthSet>5.0</columnLengthSet>");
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
				sb.Append("<columnNotNull>N</columnNotNull>");
				sb.Append("<columnCaseSensitive>N</columnCaseSensitive>");
				sb.Append("<columnCollation></columnCollation>");
				sb.Append("<columnFullText>N</columnFullText>");
				sb.Append("<columnVisibleWidth>%ISD_DEFAULT%</columnVisibleWidth>");
				sb.Append("<columnTableAliasName></columnTableAliasName>");
				sb.Append("<applyLabelText>Y</applyLabelText>");
				sb.Append("</Column>");
				// Discontinued maps a Boolean onto a bit column with length 1.0 and database
				// default 0, so a row inserted without it is stored as false.
				sb.Append("<Column InternalName=\"9\" Priority=\"10\" ColumnNum=\"9\">");
				sb.Append("<columnName>Discontinued</columnName>");
				sb.Append("<columnUIName>Discontinued</columnUIName>");
				sb.Append("<columnType>Boolean</columnType>");
				sb.Append("<columnDBType>bit</columnDBType>");
				sb.Append("<columnLengthSet>1.0</columnLengthSet>");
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
				sb.Append("<columnNotNull>N</columnNotNull>");
				sb.Append("<columnCaseSensitive>N</columnCaseSensitive>");
				sb.Append("<columnCollation></columnCollation>");
				sb.Append("<columnFullText>N</columnFullText>");
				sb.Append("<columnVisibleWidth>%ISD_DEFAULT%</columnVisibleWidth>");
				sb.Append("<columnTableAliasName></columnTableAliasName>");
				sb.Append("<applyLabelText>Y</applyLabelText>");
				sb.Append("</Column>");
				// Photo is the last column and is typed Image on an image column. Its length
				// figure is carried as written.
				sb.Append("<Column InternalName=\"10\" Priority=\"11\" ColumnNum=\"10\">");
				sb.Append("<columnName>Photo</columnName>");
				sb.Append("<columnUIName>Photo</columnUIName>");
				sb.Append("<columnType>Image</columnType>");
				sb.Append("<columnDBType>image</columnDBType>");
				sb.Append("<columnLengthSet>1073741823</columnLengthSet>");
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
				sb.Append("<columnCaseSensitive>N</columnCaseSensitive>");
				sb.Append("<columnCollation></columnCollation>");
				sb.Append("<columnFullText>N</columnFullText>");
				sb.Append("<columnVisibleWidth>%ISD_DEFAULT%</columnVisibleWidth>");
				sb.Append("<columnTableAliasName></columnTableAliasName>");
				sb.Append("<applyLabelText>Y</applyLabelText>");
				sb.Append("</Column>");
			// Closes the column list. From here on the elements describe the table as a whole
			// rather than any single column.
			sb.Append("</ColumnDefinition>");
			// TableName gives the database table. TableAliasName adds a trailing underscore to it,
			// and TableCodeName further down matches it here, unlike Roles, whose code name is
			// Roles1.
			sb.Append("<TableName>Products</TableName>");
			sb.Append("<Version></Version>");
			sb.Append("<Owner></Owner>");
			sb.Append("<TableAliasName>Products_</TableAliasName>");
			// Names the connection that the table's records are read from and written to.
			sb.Append("<ConnectionName>DatabaseSouthwind.sdf</ConnectionName>");
			// All four record permissions are set to Y, each tagged with Source="Database".
			sb.Append("<canCreateRecords Source=\"Database\">Y</canCreateRecords>");
			sb.Append("<canEditRecords Source=\"Database\">Y</canEditRecords>");
			sb.Append("<canDeleteRecords Source=\"Database\">Y</canDeleteRecords>");
			sb.Append("<canViewRecords Source=\"Database\">Y</canViewRecords>");
			sb.Append("<AppShortName>RESTfulAPI</AppShortName>");
			sb.Append("<FolderName>Products</FolderName>");
			sb.Append("<MenuName>Products</MenuName>");
			// A relative path one folder up, into the Products folder named by FolderName just
			// above.
			sb.Append("<QSPath>../Products/Products-QuickSelector.aspx</QSPath>");
			sb.Append("<TableCodeName>Products</TableCodeName>");
			// The stored-procedure prefix is empty, and it is the last table-level element before
			// the root closes.
			sb.Append("<TableStoredProcPrefix></TableStoredProcPrefix>");
			// Closes the root element. It must stay the final append so that the cached text ends
			// as a complete document.
			sb.Append("</XMLDefinition>");
		
			// Stores the finished text so that later calls skip the build entirely.
			_DefinitionString = sb.ToString();
		}
		
		// Every call returns the same cached string. Strings are immutable, so no caller can alter
		// the text another caller receives.
		return _DefinitionString;
	}

	/// <summary>
	/// Starts as the empty string, which GetXMLString reads as "not built yet". It then holds the
	/// full definition for the rest of the process.
	/// </summary>
	private static string _DefinitionString = "";
	
	#region Constructors

  /// <summary>
  /// There are no instance fields, and GetXMLString is static, so no instance is needed to get the
  /// definition.
  /// </summary>
  public ProductsDefinition() {}
  #endregion

} // End of class

} // End of namespace
