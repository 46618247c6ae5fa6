#pragma warning disable 1591

namespace RESTfulAPI.Business
{
	
	
	/// <summary>
	/// Holds no instance state. Its one member of substance is static, so callers read the
	/// definition through the class name, and creating an instance adds nothing.
	/// </summary>
	public class CustomersDefinition
	{
		
		/// <summary>
		/// Returns the complete definition document. Every call after the first returns the same
		/// cached string without rebuilding it, because the text is fixed and depends on no input.
		/// </summary>
		public static string GetXMLString()
		{
			// _DefinitionString starts empty and is assigned only below, after the whole document
			// is built. That means this branch runs on the first call and is skipped from then on,
			// for as long as the static field lives.
			if ((_DefinitionString == ""))
			{
				// About 330 separate fragments are appended. A StringBuilder grows one buffer
				// instead of creating a new string for every concatenation.
				System.Text.StringBuilder definition = new System.Text.StringBuilder();
				// Opens the root element, which is closed by the last Append before the
				// assignment. Everything appended between them must stay properly nested, because
				// the result is a single XML document.
				definition.Append("<XMLDefinition Generator=\"Iron Speed Designer\" Version=\"12.0\" Type=\"GENERIC\">");
				// Wraps the twelve Column entries. Table-level elements come only after this
				// wrapper is closed.
				definition.Append("<ColumnDefinition>");
				// In every entry, InternalName and ColumnNum equal the column's zero-based
				// position and Priority is one higher. Here that is 0/1/0, and for the fourth
				// entry, EmailAddress, it is 3/4/3. A new entry should continue the sequence.
				definition.Append("<Column InternalName=\"0\" Priority=\"1\" ColumnNum=\"0\">");
				definition.Append("<columnName>CustomerID</columnName>");
				definition.Append("<columnUIName>Customer</columnUIName>");
				definition.Append("<columnType>String</columnType>");
				definition.Append("<columnDBType>nvarchar</columnDBType>");
				// Sets this column's length to 5, the shortest in the list. The other columns use
				// 10 to 255.
				definition.Append("<columnLengthSet>5</columnLengthSet>");
				definition.Append("<columnDefault></columnDefault>");
				definition.Append("<columnDBDefault></columnDBDefault>");
				// CustomerID is the only column whose entry marks it unique, primary key and
				// no-trim. The other eleven carry N for unique and primary key and an empty
				// columnFunction.
				definition.Append("<columnIndex>Y</columnIndex>");
				definition.Append("<columnUnique>Y</columnUnique>");
				definition.Append("<columnFunction>notrim</columnFunction>");
				definition.Append("<columnDBFormat></columnDBFormat>");
				definition.Append("<columnPK>Y</columnPK>");
				definition.Append("<columnPermanent>N</columnPermanent>");
				definition.Append("<columnComputed>N</columnComputed>");
				definition.Append("<columnIdentity>N</columnIdentity>");
				definition.Append("<columnReadOnly>N</columnReadOnly>");
				// CustomerID and CompanyName are the only two entries with columnRequired and
				// columnNotNull set to Y. The other ten set both to N.
				definition.Append("<columnRequired>Y</columnRequired>");
				definition.Append("<columnNotNull>Y</columnNotNull>");
				// Every entry writes columnCaseSensitive with the same Source attribute and the
				// value N. The backslash-escaped quotes put literal double quotes into the XML
				// attribute.
				definition.Append("<columnCaseSensitive Source=\"Database\">N</columnCaseSensitive>");
				definition.Append("<columnCollation></columnCollation>");
				definition.Append("<columnFullText>N</columnFullText>");
				// The percent-delimited token is plain text. Neither C# nor StringBuilder
				// interprets it, so it reaches the output exactly as written in every entry.
				definition.Append("<columnVisibleWidth>%ISD_DEFAULT%</columnVisibleWidth>");
				definition.Append("<columnTableAliasName></columnTableAliasName>");
				definition.Append("<applyLabelText>Y</applyLabelText>");
				definition.Append("</Column>");
				// CompanyName is required and indexed like CustomerID, but it is not unique and
				// not part of the primary key. Its length is 40.
				definition.Append("<Column InternalName=\"1\" Priority=\"2\" ColumnNum=\"1\">");
				definition.Append("<columnName>CompanyName</columnName>");
				definition.Append("<columnUIName>Company Name</columnUIName>");
				definition.Append("<columnType>String</columnType>");
				definition.Append("<columnDBType>nvarchar</columnDBType>");
				definition.Append("<columnLengthSet>40</columnLengthSet>");
				definition.Append("<columnDefault></columnDefault>");
				definition.Append("<columnDBDefault></columnDBDefault>");
				definition.Append("<columnIndex>Y</columnIndex>");
				definition.Append("<columnUnique>N</columnUnique>");
				definition.Append("<columnFunction></columnFunction>");
				definition.Append("<columnDBFormat></columnDBFormat>");
				definition.Append("<columnPK>N</columnPK>");
				definition.Append("<columnPermanent>N</columnPermanent>");
				definition.Append("<columnComputed>N</columnComputed>");
				definition.Append("<columnIdentity>N</columnIdentity>");
				definition.Append("<columnReadOnly>N</columnReadOnly>");
				definition.Append("<columnRequired>Y</columnRequired>");
				definition.Append("<columnNotNull>Y</columnNotNull>");
				definition.Append("<columnCaseSensitive Source=\"Database\">N</columnCaseSensitive>");
				definition.Append("<columnCollation></columnCollation>");
				definition.Append("<columnFullText>N</columnFullText>");
				definition.Append("<columnVisibleWidth>%ISD_DEFAULT%</columnVisibleWidth>");
				definition.Append("<columnTableAliasName></columnTableAliasName>");
				definition.Append("<applyLabelText>Y</applyLabelText>");
				definition.Append("</Column>");
				// ContactName is the first optional column: not indexed, not required and
				// nullable, with length 30.
				definition.Append("<Column InternalName=\"2\" Priority=\"3\" ColumnNum=\"2\">");
				definition.Append("<columnName>ContactName</columnName>");
				definition.Append("<columnUIName>Contact Name</columnUIName>");
				definition.Append("<columnType>String</columnType>");
				definition.Append("<columnDBType>nvarchar</columnDBType>");
				definition.Append("<columnLengthSet>30</columnLengthSet>");
				definition.Append("<columnDefault></columnDefault>");
				definition.Append("<columnDBDefault></columnDBDefault>");
				definition.Append("<columnIndex>N</columnIndex>");
				definition.Append("<columnUnique>N</columnUnique>");
				definition.Append("<columnFunction></columnFunction>");
				definition.Append("<columnDBFormat></columnDBFormat>");
				definition.Append("<columnPK>N</columnPK>");
				definition.Append("<columnPermanent>N</columnPermanent>");
				definition.Append("<columnComputed>N</columnComputed>");
				definition.Append("<columnIdentity>N</columnIdentity>");
				definition.Append("<columnReadOnly>N</columnReadOnly>");
				definition.Append("<columnRequired>N</columnRequired>");
				definition.Append("<columnNotNull>N</columnNotNull>");
				definition.Append("<columnCaseSensitive Source=\"Database\">N</columnCaseSensitive>");
				definition.Append("<columnCollation></columnCollation>");
				definition.Append("<columnFullText>N</columnFullText>");
				definition.Append("<columnVisibleWidth>%ISD_DEFAULT%</columnVisibleWidth>");
				definition.Append("<columnTableAliasName></columnTableAliasName>");
				definition.Append("<applyLabelText>Y</applyLabelText>");
				definition.Append("</Column>");
				// EmailAddress is the only entry whose columnType is Email rather than String. Its
				// database type is still nvarchar.
				definition.Append("<Column InternalName=\"3\" Priority=\"4\" ColumnNum=\"3\">");
				definition.Append("<columnName>EmailAddress</columnName>");
				definition.Append("<columnUIName>Email Address</columnUIName>");
				definition.Append("<columnType>Email</columnType>");
				definition.Append("<columnDBType>nvarchar</columnDBType>");
				// At 255, this is the longest length set for any column. The other columns range
				// from 5 to 60.
				definition.Append("<columnLengthSet>255</columnLengthSet>");
				definition.Append("<columnDefault></columnDefault>");
				definition.Append("<columnDBDefault></columnDBDefault>");
				// This is one of six indexed columns. The others are CustomerID, CompanyName,
				// City, Region and PostalCode.
				definition.Append("<columnIndex>Y</columnIndex>");
				definition.Append("<columnUnique>N</columnUnique>");
				definition.Append("<columnFunction></columnFunction>");
				definition.Append("<columnDBFormat></columnDBFormat>");
				definition.Append("<columnPK>N</columnPK>");
				definition.Append("<columnPermanent>N</columnPermanent>");
				definition.Append("<columnComputed>N</columnComputed>");
				definition.Append("<columnIdentity>N</columnIdentity>");
				definition.Append("<columnReadOnly>N</columnReadOnly>");
				definition.Append("<columnRequired>N</columnRequired>");
				definition.Append("<columnNotNull>N</columnNotNull>");
				definition.Append("<columnCaseSensitive Source=\"Database\">N</columnCaseSensitive>");
				definition.Append("<columnCollation></columnCollation>");
				definition.Append("<columnFullText>N</columnFullText>");
				definition.Append("<columnVisibleWidth>%ISD_DEFAULT%</columnVisibleWidth>");
				definition.Append("<columnTableAliasName></columnTableAliasName>");
				definition.Append("<applyLabelText>Y</applyLabelText>");
				definition.Append("</Column>");
				// ContactTitle repeats ContactName's settings: length 30, not indexed, optional
				// and nullable.
				definition.Append("<Column InternalName=\"4\" Priority=\"5\" ColumnNum=\"4\">");
				definition.Append("<columnName>ContactTitle</columnName>");
				definition.Append("<columnUIName>Contact Title</columnUIName>");
				definition.Append("<columnType>String</columnType>");
				definition.Append("<columnDBType>nvarchar</columnDBType>");
				definition.Append("<columnLengthSet>30</columnLengthSet>");
				definition.Append("<columnDefault></columnDefault>");
				definition.Append("<columnDBDefault></columnDBDefault>");
				definition.Append("<columnIndex>N</columnIndex>");
				definition.Append("<columnUnique>N</columnUnique>");
				definition.Append("<columnFunction></columnFunction>");
				definition.Append("<columnDBFormat></columnDBFormat>");
				definition.Append("<columnPK>N</columnPK>");
				definition.Append("<columnPermanent>N</columnPermanent>");
				definition.Append("<columnComputed>N</columnComputed>");
				definition.Append("<columnIdentity>N</columnIdentity>");
				definition.Append("<columnReadOnly>N</columnReadOnly>");
				definition.Append("<columnRequired>N</columnRequired>");
				definition.Append("<columnNotNull>N</columnNotNull>");
				definition.Append("<columnCaseSensitive Source=\"Database\">N</columnCaseSensitive>");
				definition.Append("<columnCollation></columnCollation>");
				definition.Append("<columnFullText>N</columnFullText>");
				definition.Append("<columnVisibleWidth>%ISD_DEFAULT%</columnVisibleWidth>");
				definition.Append("<columnTableAliasName></columnTableAliasName>");
				definition.Append("<applyLabelText>Y</applyLabelText>");
				definition.Append("</Column>");
				// Address has length 60, the longest among the plain String columns, and is not
				// indexed.
				definition.Append("<Column InternalName=\"5\" Priority=\"6\" ColumnNum=\"5\">");
				definition.Append("<columnName>Address</columnName>");
				definition.Append("<columnUIName>Address</columnUIName>");
				definition.Append("<columnType>String</columnType>");
				definition.Append("<columnDBType>nvarchar</columnDBType>");
				definition.Append("<columnLengthSet>60</columnLengthSet>");
				definition.Append("<columnDefault></columnDefault>");
				definition.Append("<columnDBDefault></columnDBDefault>");
				definition.Append("<columnIndex>N</columnIndex>");
				definition.Append("<columnUnique>N</columnUnique>");
				definition.Append("<columnFunction></columnFunction>");
				definition.Append("<columnDBFormat></columnDBFormat>");
				definition.Append("<columnPK>N</columnPK>");
				definition.Append("<columnPermanent>N</columnPermanent>");
				definition.Append("<columnComputed>N</columnComputed>");
				definition.Append("<columnIdentity>N</columnIdentity>");
				definition.Append("<columnReadOnly>N</columnReadOnly>");
				definition.Append("<columnRequired>N</columnRequired>");
				definition.Append("<columnNotNull>N</columnNotNull>");
				definition.Append("<columnCaseSensitive Source=\"Database\">N</columnCaseSensitive>");
				definition.Append("<columnCollation></columnCollation>");
				definition.Append("<columnFullText>N</columnFullText>");
				definition.Append("<columnVisibleWidth>%ISD_DEFAULT%</columnVisibleWidth>");
				definition.Append("<columnTableAliasName></columnTableAliasName>");
				definition.Append("<applyLabelText>Y</applyLabelText>");
				definition.Append("</Column>");
				// City is indexed with length 15. Region and Country below also use 15, but
				// Country is not indexed.
				definition.Append("<Column InternalName=\"6\" Priority=\"7\" ColumnNum=\"6\">");
				definition.Append("<columnName>City</columnName>");
				definition.Append("<columnUIName>City</columnUIName>");
				definition.Append("<columnType>String</columnType>");
				definition.Append("<columnDBType>nvarchar</columnDBType>");
				definition.Append("<columnLengthSet>15</columnLengthSet>");
				definition.Append("<columnDefault></columnDefault>");
				definition.Append("<columnDBDefault></columnDBDefault>");
				definition.Append("<columnIndex>Y</columnIndex>");
				definition.Append("<columnUnique>N</columnUnique>");
				definition.Append("<columnFunction></columnFunction>");
				definition.Append("<columnDBFormat></columnDBFormat>");
				definition.Append("<columnPK>N</columnPK>");
				definition.Append("<columnPermanent>N</columnPermanent>");
				definition.Append("<columnComputed>N</columnComputed>");
				definition.Append("<columnIdentity>N</columnIdentity>");
				definition.Append("<columnReadOnly>N</columnReadOnly>");
				definition.Append("<columnRequired>N</columnRequired>");
				definition.Append("<columnNotNull>N</columnNotNull>");
				definition.Append("<columnCaseSensitive Source=\"Database\">N</columnCaseSensitive>");
				definition.Append("<columnCollation></columnCollation>");
				definition.Append("<columnFullText>N</columnFullText>");
				definition.Append("<columnVisibleWidth>%ISD_DEFAULT%</columnVisibleWidth>");
				definition.Append("<columnTableAliasName></columnTableAliasName>");
				definition.Append("<applyLabelText>Y</applyLabelText>");
				definition.Append("</Column>");
				// Region has the same flag pattern as City: indexed, optional and nullable.
				definition.Append("<Column InternalName=\"7\" Priority=\"8\" ColumnNum=\"7\">");
				definition.Append("<columnName>Region</columnName>");
				definition.Append("<columnUIName>Region</columnUIName>");
				definition.Append("<columnType>String</columnType>");
				definition.Append("<columnDBType>nvarchar</columnDBType>");
				definition.Append("<columnLengthSet>15</columnLengthSet>");
				definition.Append("<columnDefault></columnDefault>");
				definition.Append("<columnDBDefault></columnDBDefault>");
				definition.Append("<columnIndex>Y</columnIndex>");
				definition.Append("<columnUnique>N</columnUnique>");
				definition.Append("<columnFunction></columnFunction>");
				definition.Append("<columnDBFormat></columnDBFormat>");
				definition.Append("<columnPK>N</columnPK>");
				definition.Append("<columnPermanent>N</columnPermanent>");
				definition.Append("<columnComputed>N</columnComputed>");
				definition.Append("<columnIdentity>N</columnIdentity>");
				definition.Append("<columnReadOnly>N</columnReadOnly>");
				definition.Append("<columnRequired>N</columnRequired>");
				definition.Append("<columnNotNull>N</columnNotNull>");
				definition.Append("<columnCaseSensitive Source=\"Database\">N</columnCaseSensitive>");
				definition.Append("<columnCollation></columnCollation>");
				definition.Append("<columnFullText>N</columnFullText>");
				definition.Append("<columnVisibleWidth>%ISD_DEFAULT%</columnVisibleWidth>");
				definition.Append("<columnTableAliasName></columnTableAliasName>");
				definition.Append("<applyLabelText>Y</applyLabelText>");
				definition.Append("</Column>");
				// PostalCode is indexed with length 10. It is the last indexed column in the list.
				definition.Append("<Column InternalName=\"8\" Priority=\"9\" ColumnNum=\"8\">");
				definition.Append("<columnName>PostalCode</columnName>");
				definition.Append("<columnUIName>Postal Code</columnUIName>");
				definition.Append("<columnType>String</columnType>");
				definition.Append("<columnDBType>nvarchar</columnDBType>");
				definition.Append("<columnLengthSet>10</columnLengthSet>");
				definition.Append("<columnDefault></columnDefault>");
				definition.Append("<columnDBDefault></columnDBDefault>");
				definition.Append("<columnIndex>Y</columnIndex>");
				definition.Append("<columnUnique>N</columnUnique>");
				definition.Append("<columnFunction></columnFunction>");
				definition.Append("<columnDBFormat></columnDBFormat>");
				definition.Append("<columnPK>N</columnPK>");
				definition.Append("<columnPermanent>N</columnPermanent>");
				definition.Append("<columnComputed>N</columnComputed>");
				definition.Append("<columnIdentity>N</columnIdentity>");
				definition.Append("<columnReadOnly>N</columnReadOnly>");
				definition.Append("<columnRequired>N</columnRequired>");
				definition.Append("<columnNotNull>N</columnNotNull>");
				definition.Append("<columnCaseSensitive Source=\"Database\">N</columnCaseSensitive>");
				definition.Append("<columnCollation></columnCollation>");
				definition.Append("<columnFullText>N</columnFullText>");
				definition.Append("<columnVisibleWidth>%ISD_DEFAULT%</columnVisibleWidth>");
				definition.Append("<columnTableAliasName></columnTableAliasName>");
				definition.Append("<applyLabelText>Y</applyLabelText>");
				definition.Append("</Column>");
				// Country is the tenth entry, so its InternalName and ColumnNum are 9 and its
				// Priority is 10.
				definition.Append("<Column InternalName=\"9\" Priority=\"10\" ColumnNum=\"9\">");
				definition.Append("<columnName>Country</columnName>");
				definition.Append("<columnUIName>Country</columnUIName>");
				definition.Append("<columnType>String</columnType>");
				definition.Append("<columnDBType>nvarchar</columnDBType>");
				definition.Append("<columnLengthSet>15</columnLengthSet>");
				definition.Append("<columnDefault></columnDefault>");
				definition.Append("<columnDBDefault></columnDBDefault>");
				definition.Append("<columnIndex>N</columnIndex>");
				definition.Append("<columnUnique>N</columnUnique>");
				definition.Append("<columnFunction></columnFunction>");
				definition.Append("<columnDBFormat></columnDBFormat>");
				definition.Append("<columnPK>N</columnPK>");
				definition.Append("<columnPermanent>N</columnPermanent>");
				definition.Append("<columnComputed>N</columnComputed>");
				definition.Append("<columnIdentity>N</columnIdentity>");
				definition.Append("<columnReadOnly>N</columnReadOnly>");
				definition.Append("<columnRequired>N</columnRequired>");
				definition.Append("<columnNotNull>N</columnNotNull>");
				definition.Append("<columnCaseSensitive Source=\"Database\">N</columnCaseSensitive>");
				definition.Append("<columnCollation></columnCollation>");
				definition.Append("<columnFullText>N</columnFullText>");
				definition.Append("<columnVisibleWidth>%ISD_DEFAULT%</columnVisibleWidth>");
				definition.Append("<columnTableAliasName></columnTableAliasName>");
				definition.Append("<applyLabelText>Y</applyLabelText>");
				definition.Append("</Column>");
				// Phone and the following Fax entry share identical settings: length 24, not
				// indexed, optional and nullable.
				definition.Append("<Column InternalName=\"10\" Priority=\"11\" ColumnNum=\"10\">");
				definition.Append("<columnName>Phone</columnName>");
				definition.Append("<columnUIName>Phone</columnUIName>");
				definition.Append("<columnType>String</columnType>");
				definition.Append("<columnDBType>nvarchar</columnDBType>");
				definition.Append("<columnLengthSet>24</columnLengthSet>");
				definition.Append("<columnDefault></columnDefault>");
				definition.Append("<columnDBDefault></columnDBDefault>");
				definition.Append("<columnIndex>N</columnIndex>");
				definition.Append("<columnUnique>N</columnUnique>");
				definition.Append("<columnFunction></columnFunction>");
				definition.Append("<columnDBFormat></columnDBFormat>");
				definition.Append("<columnPK>N</columnPK>");
				definition.Append("<columnPermanent>N</columnPermanent>");
				definition.Append("<columnComputed>N</columnComputed>");
				definition.Append("<columnIdentity>N</columnIdentity>");
				definition.Append("<columnReadOnly>N</columnReadOnly>");
				definition.Append("<columnRequired>N</columnRequired>");
				definition.Append("<columnNotNull>N</columnNotNull>");
				definition.Append("<columnCaseSensitive Source=\"Database\">N</columnCaseSensitive>");
				definition.Append("<columnCollation></columnCollation>");
				definition.Append("<columnFullText>N</columnFullText>");
				definition.Append("<columnVisibleWidth>%ISD_DEFAULT%</columnVisibleWidth>");
				definition.Append("<columnTableAliasName></columnTableAliasName>");
				definition.Append("<applyLabelText>Y</applyLabelText>");
				definition.Append("</Column>");
				// Fax is the last column, position 11 with Priority 12. A column appended after it
				// would take 12/13/12 and must be placed before the closing ColumnDefinition tag.
				definition.Append("<Column InternalName=\"11\" Priority=\"12\" ColumnNum=\"11\">");
				definition.Append("<columnName>Fax</columnName>");
				definition.Append("<columnUIName>Fax</columnUIName>");
				definition.Append("<columnType>String</columnType>");
				definition.Append("<columnDBType>nvarchar</columnDBType>");
				definition.Append("<columnLengthSet>24</columnLengthSet>");
				definition.Append("<columnDefault></columnDefault>");
				definition.Append("<columnDBDefault></columnDBDefault>");
				definition.Append("<columnIndex>N</columnIndex>");
				definition.Append("<columnUnique>N</columnUnique>");
				definition.Append("<columnFunction></columnFunction>");
				definition.Append("<columnDBFormat></columnDBFormat>");
				definition.Append("<columnPK>N</columnPK>");
				definition.Append("<columnPermanent>N</columnPermanent>");
				definition.Append("<columnComputed>N</columnComputed>");
				definition.Append("<columnIdentity>N</columnIdentity>");
				definition.Append("<columnReadOnly>N</columnReadOnly>");
				definition.Append("<columnRequired>N</columnRequired>");
				definition.Append("<columnNotNull>N</columnNotNull>");
				definition.Append("<columnCaseSensitive Source=\"Database\">N</columnCaseSensitive>");
				definition.Append("<columnCollation></columnCollation>");
				definition.Append("<columnFullText>N</columnFullText>");
				definition.Append("<columnVisibleWidth>%ISD_DEFAULT%</columnVisibleWidth>");
				definition.Append("<columnTableAliasName></columnTableAliasName>");
				definition.Append("<applyLabelText>Y</applyLabelText>");
				definition.Append("</Column>");
				// Closes the column list. Everything after this describes the table as a whole
				// rather than one column.
				definition.Append("</ColumnDefinition>");
				// The table name stays separate from the alias further down: the alias adds a
				// trailing underscore, while TableCodeName repeats the plain name.
				definition.Append("<TableName>Customers</TableName>");
				// Version and Owner are written as empty elements. They still appear in the
				// output, so the document structure is the same whatever they hold.
				definition.Append("<Version></Version>");
				definition.Append("<Owner></Owner>");
				definition.Append("<TableAliasName>Customers_</TableAliasName>");
				// The connection is named by a literal string. Changing it here changes only the
				// text of this definition.
				definition.Append("<ConnectionName>DatabaseSouthwind.sdf</ConnectionName>");
				// All four record permission flags are written as Y. Each carries the same Source
				// attribute as the per-column case-sensitivity flags.
				definition.Append("<canCreateRecords Source=\"Database\">Y</canCreateRecords>");
				definition.Append("<canEditRecords Source=\"Database\">Y</canEditRecords>");
				definition.Append("<canDeleteRecords Source=\"Database\">Y</canDeleteRecords>");
				definition.Append("<canViewRecords Source=\"Database\">Y</canViewRecords>");
				// The application, folder and menu names are fixed strings. The folder and menu
				// names match the table name.
				definition.Append("<AppShortName>RESTfulAPI</AppShortName>");
				definition.Append("<FolderName>Customers</FolderName>");
				definition.Append("<MenuName>Customers</MenuName>");
				// The relative path starts with ../, so it goes up one folder and then into the
				// Customers folder. It points to a page named after the table.
				definition.Append("<QSPath>../Customers/Customers-QuickSelector.aspx</QSPath>");
				definition.Append("<TableCodeName>Customers</TableCodeName>");
				// The stored procedure prefix is written as an empty element. The closing root tag
				// follows, which ends the document.
				definition.Append("<TableStoredProcPrefix></TableStoredProcPrefix>");
				definition.Append("</XMLDefinition>");
				// The field is assigned only after the root element is closed. Callers reading the
				// field therefore see either the initial empty value or the complete document,
				// never a partly appended one.
				_DefinitionString = definition.ToString();
			}
			// On the first call this returns the string just built. On later calls it returns the
			// same stored instance.
			return _DefinitionString;
		}
		
		/// <summary>
		/// The empty public constructor allows instances to be created. No member uses instance
		/// data.
		/// </summary>
		public CustomersDefinition()
		{
		}
		
		/// <summary>
		/// Starting at empty is what makes the first call of GetXMLString enter the build branch.
		/// The field is assigned nowhere else in the shown code.
		/// </summary>
		private static string _DefinitionString = "";
	}
}
