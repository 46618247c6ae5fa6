/*
 * Builds an XML text describing the Orders table on first request, then keeps it in a static
 * string so later calls return the same text without rebuilding it. GetXMLString is the only entry
 * point. It checks the cached field and runs the long chain of appends only while that field still
 * holds the empty string. It then stores the result and returns it. The XML holds eighteen Column
 * elements, five of which carry a foreignKey block naming another table type, followed by table
 * name, alias, connection name, permission flags and navigation settings. No input is taken, and
 * nothing here parses or checks the text; it is produced exactly as written.
 */
using System;
using System.Text;

namespace RESTfulAPI.Business
{
	#region OrdersDefinition

	///	<summary>
	///	An XML Definition of the Orders table, held in memory.
	///	</summary>

	public class OrdersDefinition
	{
		#region GetXMLString

		/// <summary>
		///	This routine creates the definition of the table to include various information such as the columns, PK, and any FKs.
		/// </summary>

		/// <summary>
		/// The definition in a string variable to eliminate the need of having a physical file.
		/// If you are performing a multi-threaded process with multiple connections being created and destroyed
		/// having to read a file off the ide or network can sometimes cause problems. With the string loaded into
		/// memory, the instantiation of the object will be much faster.
		/// </summary>
		/// <returns>string</returns>

		 public static string GetXMLString()
		 {
			// The empty string marks "not built yet". The field starts as "", and once it is
			// assigned the full XML it never becomes empty again, so the builder body runs only on
			// a call that finds it unset. Nothing in the class clears the field, so edits to the
			// appended text take effect only when the type is loaded fresh.
			if (_DefinitionString == "")
			{
				// The builder collects the pieces in order, so element order in the result is
				// exactly append order. No separators, line breaks or indentation are added
				// between pieces, so the finished XML is a single line of text.
				System.Text.StringBuilder newString = new System.Text.StringBuilder();

				// This opens the root element; its attributes are plain text here and are not read
				// by this class. Every element opened after this must be closed before the root
				// close tag appended at the end, or the text stops being well-formed XML.
				newString.Append("<XMLDefinition Generator=\"Iron Speed Designer\" Version=\"12.0\" Type=\"GENERIC\">");
				// ColumnDefinition holds the per-column entries and is closed just before the
				// table-level elements begin, so a new column must be appended before that closing
				// tag.
				newString.Append("<ColumnDefinition>");
				// In all eighteen entries, InternalName and ColumnNum both equal the zero-based
				// position (0 to 17), and Priority is that position plus one; for example, the
				// CustomerID entry below has 1, 2, 1. Inserting a column in the middle therefore
				// means renumbering every later entry to keep that pattern.
				newString.Append("<Column InternalName=\"0\" Priority=\"1\" ColumnNum=\"0\">");
				// OrderID is the only column marked as primary key, unique, identity, computed and
				// read-only, and the only one with columnNotNull set to Y. Every other column
				// below has N for all of these flags.
				newString.Append("<columnName>OrderID</columnName>");
				newString.Append("<columnUIName>Order</columnUIName>");
				// columnType gives a broad kind and columnDBType a database type, and in this
				// table each kind pairs with exactly one DB type: Number with int, String with
				// nvarchar, Date with datetime, Currency with money.
				newString.Append("<columnType>Number</columnType>");
				newString.Append("<columnDBType>int</columnDBType>");
				// Number columns write this as "10.0", the money column uses "19.4", nvarchar
				// columns use a bare integer, and datetime columns leave it empty. The values are
				// literal text and are not computed anywhere in this class.
				newString.Append("<columnLengthSet>10.0</columnLengthSet>");
				// columnDefault is empty in every column. columnDBDefault is empty everywhere
				// except Freight, which sets it to 0.
				newString.Append("<columnDefault></columnDefault>");
				newString.Append("<columnDBDefault></columnDBDefault>");
				newString.Append("<columnIndex>Y</columnIndex>");
				newString.Append("<columnUnique>Y</columnUnique>");
				// "notrim" appears on OrderID, CustomerID, SalesRepID, the three order dates,
				// ShipVia, CreatedBy, CreatedOn, UpdatedBy and UpdatedOn. Freight and the six
				// Ship* text columns write an empty columnFunction element instead.
				newString.Append("<columnFunction>notrim</columnFunction>");
				newString.Append("<columnDBFormat></columnDBFormat>");
				newString.Append("<columnPK>Y</columnPK>");
				newString.Append("<columnPermanent>N</columnPermanent>");
				newString.Append("<columnComputed>Y</columnComputed>");
				newString.Append("<columnIdentity>Y</columnIdentity>");
				newString.Append("<columnReadOnly>Y</columnReadOnly>");
				newString.Append("<columnRequired>N</columnRequired>");
				newString.Append("<columnNotNull>Y</columnNotNull>");
				newString.Append("<columnCaseSensitive>N</columnCaseSensitive>");
				newString.Append("<columnCollation></columnCollation>");
				newString.Append("<columnFullText>N</columnFullText>");
				// The %ISD_DEFAULT% token is written literally into all eighteen columns, and
				// nothing in this class replaces it.
				newString.Append("<columnVisibleWidth>%ISD_DEFAULT%</columnVisibleWidth>");
				newString.Append("<columnTableAliasName></columnTableAliasName>");
				// Every column sets applyLabelText to Y. Columns without a foreign key close
				// straight after this element, while the five foreign-key columns first append a
				// foreignKey block and an applyDFKA flag.
				newString.Append("<applyLabelText>Y</applyLabelText>");
				newString.Append("</Column>");
				// CustomerID is stored as text (String, nvarchar), unlike the other key-like
				// columns, which are int. Its foreign key matches a column of the same name in the
				// customers table type.
				newString.Append("<Column InternalName=\"1\" Priority=\"2\" ColumnNum=\"1\">");
				newString.Append("<columnName>CustomerID</columnName>");
				newString.Append("<columnUIName>Customer</columnUIName>");
				newString.Append("<columnType>String</columnType>");
				newString.Append("<columnDBType>nvarchar</columnDBType>");
				newString.Append("<columnLengthSet>5</columnLengthSet>");
				newString.Append("<columnDefault></columnDefault>");
				newString.Append("<columnDBDefault></columnDBDefault>");
				newString.Append("<columnIndex>Y</columnIndex>");
				newString.Append("<columnUnique>N</columnUnique>");
				newString.Append("<columnFunction>notrim</columnFunction>");
				newString.Append("<columnDBFormat></columnDBFormat>");
				newString.Append("<columnPK>N</columnPK>");
				newString.Append("<columnPermanent>N</columnPermanent>");
				newString.Append("<columnComputed>N</columnComputed>");
				newString.Append("<columnIdentity>N</columnIdentity>");
				newString.Append("<columnReadOnly>N</columnReadOnly>");
				newString.Append("<columnRequired>N</columnRequired>");
				newString.Append("<columnNotNull>N</columnNotNull>");
				// String-typed columns carry Source="Database" on columnCaseSensitive, while
				// number, date and currency columns write the element with no attribute. The value
				// is N in every column either way.
				newString.Append("<columnCaseSensitive Source=\"Database\">N</columnCaseSensitive>");
				newString.Append("<columnCollation></columnCollation>");
				newString.Append("<columnFullText>N</columnFullText>");
				newString.Append("<columnVisibleWidth>%ISD_DEFAULT%</columnVisibleWidth>");
				newString.Append("<columnTableAliasName></columnTableAliasName>");
				newString.Append("<applyLabelText>Y</applyLabelText>");
				// A foreignKey block ties this column to another table. columnFKTable names that
				// table's class, columnFKColumn is the column matched there, and
				// columnFKColumnDisplay is what to show in place of the raw key; here it is simply
				// the CompanyName column.
				newString.Append("<foreignKey>");
				newString.Append("<columnFKName>CustomersOrders</columnFKName>");
				// The type is written in assembly-qualified form, with the full type name before
				// the comma and the assembly name after it. Because this is a string the compiler
				// does not check, renaming or moving the CustomersTable class means editing this
				// text by hand.
				newString.Append("<columnFKTable>RESTfulAPI.Business.CustomersTable, RESTfulAPI.Business</columnFKTable>");
				newString.Append("<columnFKOwner></columnFKOwner>");
				newString.Append("<columnFKColumn>CustomerID</columnFKColumn>");
				newString.Append("<columnFKColumnDisplay>CompanyName</columnFKColumnDisplay>");
				// All five foreign keys in this definition are marked Explicit and leave
				// columnFKOwner empty.
				newString.Append("<foreignKeyType>Explicit</foreignKeyType>");
				newString.Append("</foreignKey>");
				// applyDFKA appears only on the five columns that have a foreignKey block, always
				// directly after it and always with Y.
				newString.Append("<applyDFKA>Y</applyDFKA>");
				newString.Append("</Column>");
				// SalesRepID points at the SalesRepTable type and its SalesRepID column. CreatedBy
				// and UpdatedBy further down point at the same type and column, each under its own
				// key name.
				newString.Append("<Column InternalName=\"2\" Priority=\"3\" ColumnNum=\"2\">");
				newString.Append("<columnName>SalesRepID</columnName>");
				newString.Append("<columnUIName>Sales Representative</columnUIName>");
				newString.Append("<columnType>Number</columnType>");
				newString.Append("<columnDBType>int</columnDBType>");
				newString.Append("<columnLengthSet>10.0</columnLengthSet>");
				newString.Append("<columnDefault></columnDefault>");
				newString.Append("<columnDBDefault></columnDBDefault>");
				newString.Append("<columnIndex>Y</columnIndex>");
				newString.Append("<columnUnique>N</columnUnique>");
				newString.Append("<columnFunction>notrim</columnFunction>");
				newString.Append("<columnDBFormat></columnDBFormat>");
				newString.Append("<columnPK>N</columnPK>");
				newString.Append("<columnPermanent>N</columnPermanent>");
				newString.Append("<columnComputed>N</columnComputed>");
				newString.Append("<columnIdentity>N</columnIdentity>");
				newString.Append("<columnReadOnly>N</columnReadOnly>");
				newString.Append("<columnRequired>N</columnRequired>");
				newString.Append("<columnNotNull>N</columnNotNull>");
				newString.Append("<columnCaseSensitive>N</columnCaseSensitive>");
				newString.Append("<columnCollation></columnCollation>");
				newString.Append("<columnFullText>N</columnFullText>");
				newString.Append("<columnVisibleWidth>%ISD_DEFAULT%</columnVisibleWidth>");
				newString.Append("<columnTableAliasName></columnTableAliasName>");
				newString.Append("<applyLabelText>Y</applyLabelText>");
				newString.Append("<foreignKey>");
				// The key names EmployeesOrders, EmployeesOrders1 and EmployeesOrders2 are
				// distinct strings even though all three keys target the same table and column.
				// This lets the three referencing columns be told apart by key name.
				newString.Append("<columnFKName>EmployeesOrders</columnFKName>");
				newString.Append("<columnFKTable>RESTfulAPI.Business.SalesRepTable, RESTfulAPI.Business</columnFKTable>");
				newString.Append("<columnFKOwner></columnFKOwner>");
				newString.Append("<columnFKColumn>SalesRepID</columnFKColumn>");
				// The display value is an expression, not a column name: it starts with "=" and
				// joins LastName, a comma and a space, and FirstName. The quotes are written as
				// &quot; because they sit inside XML element text, and a reader that unescapes
				// entities will see them as plain double quotes.
				newString.Append("<columnFKColumnDisplay>= LastName + &quot;, &quot; + FirstName</columnFKColumnDisplay>");
				newString.Append("<foreignKeyType>Explicit</foreignKeyType>");
				newString.Append("</foreignKey>");
				newString.Append("<applyDFKA>Y</applyDFKA>");
				newString.Append("</Column>");
				// OrderDate is the first datetime column. Date columns add a columnFormat element
				// that number and string columns do not have, and set both columnFormat and
				// columnDBFormat to "d", the letter .NET uses for its short-date standard format.
				newString.Append("<Column InternalName=\"3\" Priority=\"4\" ColumnNum=\"3\">");
				newString.Append("<columnName>OrderDate</columnName>");
				newString.Append("<columnUIName>Order Date</columnUIName>");
				newString.Append("<columnType>Date</columnType>");
				newString.Append("<columnDBType>datetime</columnDBType>");
				// Date columns write columnLengthSet as an empty element rather than omitting it,
				// so the element is present in every column entry.
				newString.Append("<columnLengthSet></columnLengthSet>");
				newString.Append("<columnDefault></columnDefault>");
				newString.Append("<columnDBDefault></columnDBDefault>");
				// columnIndex is Y only for OrderID, CustomerID, SalesRepID, OrderDate,
				// ShippedDate and ShipPostalCode; every other column has N.
				newString.Append("<columnIndex>Y</columnIndex>");
				newString.Append("<columnUnique>N</columnUnique>");
				newString.Append("<columnFunction>notrim</columnFunction>");
				newString.Append("<columnFormat>d</columnFormat>");
				newString.Append("<columnDBFormat>d</columnDBFormat>");
				newString.Append("<columnPK>N</columnPK>");
				newString.Append("<columnPermanent>N</columnPermanent>");
				newString.Append("<columnComputed>N</columnComputed>");
				newString.Append("<columnIdentity>N</columnIdentity>");
				newString.Append("<columnReadOnly>N</columnReadOnly>");
				newString.Append("<columnRequired>N</columnRequired>");
				newString.Append("<columnNotNull>N</columnNotNull>");
				newString.Append("<columnCaseSensitive>N</columnCaseSensitive>");
				newString.Append("<columnCollation></columnCollation>");
				newString.Append("<columnFullText>N</columnFullText>");
				newString.Append("<columnVisibleWidth>%ISD_DEFAULT%</columnVisibleWidth>");
				newString.Append("<columnTableAliasName></columnTableAliasName>");
				newString.Append("<applyLabelText>Y</applyLabelText>");
				newString.Append("</Column>");
				// RequiredDate differs from OrderDate only in name, UI label, position and its N
				// in columnIndex.
				newString.Append("<Column InternalName=\"4\" Priority=\"5\" ColumnNum=\"4\">");
				newString.Append("<columnName>RequiredDate</columnName>");
				newString.Append("<columnUIName>Required Date</columnUIName>");
				newString.Append("<columnType>Date</columnType>");
				newString.Append("<columnDBType>datetime</columnDBType>");
				newString.Append("<columnLengthSet></columnLengthSet>");
				newString.Append("<columnDefault></columnDefault>");
				newString.Append("<columnDBDefault></columnDBDefault>");
				newString.Append("<columnIndex>N</columnIndex>");
				newString.Append("<columnUnique>N</columnUnique>");
				newString.Append("<columnFunction>notrim</columnFunction>");
				newString.Append("<columnFormat>d</columnFormat>");
				newString.Append("<columnDBFormat>d</columnDBFormat>");
				newString.Append("<columnPK>N</columnPK>");
				newString.Append("<columnPermanent>N</columnPermanent>");
				newString.Append("<columnComputed>N</columnComputed>");
				newString.Append("<columnIdentity>N</columnIdentity>");
				newString.Append("<columnReadOnly>N</columnReadOnly>");
				newString.Append("<columnRequired>N</columnRequired>");
				newString.Append("<columnNotNull>N</columnNotNull>");
				newString.Append("<columnCaseSensitive>N</columnCaseSensitive>");
				newString.Append("<columnCollation></columnCollation>");
				newString.Append("<columnFullText>N</columnFullText>");
				newString.Append("<columnVisibleWidth>%ISD_DEFAULT%</columnVisibleWidth>");
				newString.Append("<columnTableAliasName></columnTableAliasName>");
				newString.Append("<applyLabelText>Y</applyLabelText>");
				newString.Append("</Column>");
				// ShippedDate matches OrderDate in every setting, including the Y index flag,
				// apart from name, label and position.
				newString.Append("<Column InternalName=\"5\" Priority=\"6\" ColumnNum=\"5\">");
				newString.Append("<columnName>ShippedDate</columnName>");
				newString.Append("<columnUIName>Shipped Date</columnUIName>");
				newString.Append("<columnType>Date</columnType>");
				newString.Append("<columnDBType>datetime</columnDBType>");
				newString.Append("<columnLengthSet></columnLengthSet>");
				newString.Append("<columnDefault></columnDefault>");
				newString.Append("<columnDBDefault></columnDBDefault>");
				newString.Append("<columnIndex>Y</columnIndex>");
				newString.Append("<columnUnique>N</columnUnique>");
				newString.Append("<columnFunction>notrim</columnFunction>");
				newString.Append("<columnFormat>d</columnFormat>");
				newString.Append("<columnDBFormat>d</columnDBFormat>");
				newString.Append("<columnPK>N</columnPK>");
				newString.Append("<columnPermanent>N</columnPermanent>");
				newString.Append("<columnComputed>N</columnComputed>");
				newString.Append("<columnIdentity>N</columnIdentity>");
				newString.Append("<columnReadOnly>N</columnReadOnly>");
				newString.Append("<columnRequired>N</columnRequired>");
				newString.Append("<columnNotNull>N</columnNotNull>");
				newString.Append("<columnCaseSensitive>N</columnCaseSensitive>");
				newString.Append("<columnCollation></columnCollation>");
				newString.Append("<columnFullText>N</columnFullText>");
				newString.Append("<columnVisibleWidth>%ISD_DEFAULT%</columnVisibleWidth>");
				newString.Append("<columnTableAliasName></columnTableAliasName>");
				newString.Append("<applyLabelText>Y</applyLabelText>");
				newString.Append("</Column>");
				// ShipVia stores an int that is matched against ShipperID in the ShippersTable
				// type and displayed by that table's CompanyName. The local and referenced column
				// names differ here, as they also do for CreatedBy and UpdatedBy.
				newString.Append("<Column InternalName=\"6\" Priority=\"7\" ColumnNum=\"6\">");
				newString.Append("<columnName>ShipVia</columnName>");
				newString.Append("<columnUIName>Ship Via</columnUIName>");
				newString.Append("<columnType>Number</columnType>");
				newString.Append("<columnDBType>int</columnDBType>");
				newString.Append("<columnLengthSet>10.0</columnLengthSet>");
				newString.Append("<columnDefault></columnDefault>");
				newString.Append("<columnDBDefault></columnDBDefault>");
				newString.Append("<columnIndex>N</columnIndex>");
				newString.Append("<columnUnique>N</columnUnique>");
				newString.Append("<columnFunction>notrim</columnFunction>");
				newString.Append("<columnDBFormat></columnDBFormat>");
				newString.Append("<columnPK>N</columnPK>");
				newString.Append("<columnPermanent>N</columnPermanent>");
				newString.Append("<columnComputed>N</columnComputed>");
				newString.Append("<columnIdentity>N</columnIdentity>");
				newString.Append("<columnReadOnly>N</columnReadOnly>");
				newString.Append("<columnRequired>N</columnRequired>");
				newString.Append("<columnNotNull>N</columnNotNull>");
				newString.Append("<columnCaseSensitive>N</columnCaseSensitive>");
				newString.Append("<columnCollation></columnCollation>");
				newString.Append("<columnFullText>N</columnFullText>");
				newString.Append("<columnVisibleWidth>%ISD_DEFAULT%</columnVisibleWidth>");
				newString.Append("<columnTableAliasName></columnTableAliasName>");
				newString.Append("<applyLabelText>Y</applyLabelText>");
				newString.Append("<foreignKey>");
				newString.Append("<columnFKName>ShippersOrders</columnFKName>");
				newString.Append("<columnFKTable>RESTfulAPI.Business.ShippersTable, RESTfulAPI.Business</columnFKTable>");
				newString.Append("<columnFKOwner></columnFKOwner>");
				newString.Append("<columnFKColumn>ShipperID</columnFKColumn>");
				newString.Append("<columnFKColumnDisplay>CompanyName</columnFKColumnDisplay>");
				newString.Append("<foreignKeyType>Explicit</foreignKeyType>");
				newString.Append("</foreignKey>");
				newString.Append("<applyDFKA>Y</applyDFKA>");
				newString.Append("</Column>");
				// Freight is the only Currency/money column and the only one with a non-empty
				// columnDBDefault. Like the Ship* text columns, its columnFunction is empty rather
				// than "notrim".
				newString.Append("<Column InternalName=\"7\" Priority=\"8\" ColumnNum=\"7\">");
				newString.Append("<columnName>Freight</columnName>");
				newString.Append("<columnUIName>Freight</columnUIName>");
				newString.Append("<columnType>Currency</columnType>");
				newString.Append("<columnDBType>money</columnDBType>");
				newString.Append("<columnLengthSet>19.4</columnLengthSet>");
				newString.Append("<columnDefault></columnDefault>");
				newString.Append("<columnDBDefault>0</columnDBDefault>");
				newString.Append("<columnIndex>N</columnIndex>");
				newString.Append("<columnUnique>N</columnUnique>");
				newString.Append("<columnFunction></columnFunction>");
				// "C" matches the .NET standard currency format letter and is the counterpart of
				// the "d" used by the date columns. Freight is the only column with a format other
				// than "d".
				newString.Append("<columnFormat>C</columnFormat>");
				newString.Append("<columnDBFormat>C</columnDBFormat>");
				newString.Append("<columnPK>N</columnPK>");
				newString.Append("<columnPermanent>N</columnPermanent>");
				newString.Append("<columnComputed>N</columnComputed>");
				newString.Append("<columnIdentity>N</columnIdentity>");
				newString.Append("<columnReadOnly>N</columnReadOnly>");
				newString.Append("<columnRequired>N</columnRequired>");
				newString.Append("<columnNotNull>N</columnNotNull>");
				newString.Append("<columnCaseSensitive>N</columnCaseSensitive>");
				newString.Append("<columnCollation></columnCollation>");
				newString.Append("<columnFullText>N</columnFullText>");
				newString.Append("<columnVisibleWidth>%ISD_DEFAULT%</columnVisibleWidth>");
				newString.Append("<columnTableAliasName></columnTableAliasName>");
				newString.Append("<applyLabelText>Y</applyLabelText>");
				newString.Append("</Column>");
				// ShipName through ShipCountry (positions 8 to 13) are nvarchar columns sharing
				// one layout: empty columnFunction, Source="Database" on the case flag and no
				// foreign key. They differ only in name, label, columnLengthSet and
				// ShipPostalCode's index flag.
				newString.Append("<Column InternalName=\"8\" Priority=\"9\" ColumnNum=\"8\">");
				newString.Append("<columnName>ShipName</columnName>");
				newString.Append("<columnUIName>Ship Name</columnUIName>");
				newString.Append("<columnType>String</columnType>");
				newString.Append("<columnDBType>nvarchar</columnDBType>");
				newString.Append("<columnLengthSet>40</columnLengthSet>");
				newString.Append("<columnDefault></columnDefault>");
				newString.Append("<columnDBDefault></columnDBDefault>");
				newString.Append("<columnIndex>N</columnIndex>");
				newString.Append("<columnUnique>N</columnUnique>");
				newString.Append("<columnFunction></columnFunction>");
				newString.Append("<columnDBFormat></columnDBFormat>");
				newString.Append("<columnPK>N</columnPK>");
				newString.Append("<columnPermanent>N</columnPermanent>");
				newString.Append("<columnComputed>N</columnComputed>");
				newString.Append("<columnIdentity>N</columnIdentity>");
				newString.Append("<columnReadOnly>N</columnReadOnly>");
				newString.Append("<columnRequired>N</columnRequired>");
				newString.Append("<columnNotNull>N</columnNotNull>");
				newString.Append("<columnCaseSensitive Source=\"Database\">N</columnCaseSensitive>");
				newString.Append("<columnCollation></columnCollation>");
				newString.Append("<columnFullText>N</columnFullText>");
				newString.Append("<columnVisibleWidth>%ISD_DEFAULT%</columnVisibleWidth>");
				newString.Append("<columnTableAliasName></columnTableAliasName>");
				newString.Append("<applyLabelText>Y</applyLabelText>");
				newString.Append("</Column>");
				newString.Append("<Column InternalName=\"9\" Priority=\"10\" ColumnNum=\"9\">");
				newString.Append("<columnName>ShipAddress</columnName>");
				newString.Append("<columnUIName>Ship Address</columnUIName>");
				newString.Append("<columnType>String</columnType>");
				newString.Append("<columnDBType>nvarchar</columnDBType>");
				newString.Append("<columnLengthSet>60</columnLengthSet>");
				newString.Append("<columnDefault></columnDefault>");
				newString.Append("<columnDBDefault></columnDBDefault>");
				newString.Append("<columnIndex>N</columnIndex>");
				newString.Append("<columnUnique>N</columnUnique>");
				newString.Append("<columnFunction></columnFunction>");
				newString.Append("<columnDBFormat></columnDBFormat>");
				newString.Append("<columnPK>N</columnPK>");
				newString.Append("<columnPermanent>N</columnPermanent>");
				newString.Append("<columnComputed>N</columnComputed>");
				newString.Append("<columnIdentity>N</columnIdentity>");
				newString.Append("<columnReadOnly>N</columnReadOnly>");
				newString.Append("<columnRequired>N</columnRequired>");
				newString.Append("<columnNotNull>N</columnNotNull>");
				newString.Append("<columnCaseSensitive Source=\"Database\">N</columnCaseSensitive>");
				newString.Append("<columnCollation></columnCollation>");
				newString.Append("<columnFullText>N</columnFullText>");
				newString.Append("<columnVisibleWidth>%ISD_DEFAULT%</columnVisibleWidth>");
				newString.Append("<columnTableAliasName></columnTableAliasName>");
				newString.Append("<applyLabelText>Y</applyLabelText>");
				newString.Append("</Column>");
				newString.Append("<Column InternalName=\"10\" Priority=\"11\" ColumnNum=\"10\">");
				newString.Append("<columnName>ShipCity</columnName>");
				newString.Append("<columnUIName>Ship City</columnUIName>");
				newString.Append("<columnType>String</columnType>");
				newString.Append("<columnDBType>nvarchar</columnDBType>");
				newString.Append("<columnLengthSet>15</columnLengthSet>");
				newString.Append("<columnDefault></columnDefault>");
				newString.Append("<columnDBDefault></columnDBDefault>");
				newString.Append("<columnIndex>N</columnIndex>");
				newString.Append("<columnUnique>N</columnUnique>");
				newString.Append("<columnFunction></columnFunction>");
				newString.Append("<columnDBFormat></columnDBFormat>");
				newString.Append("<columnPK>N</columnPK>");
				newString.Append("<columnPermanent>N</columnPermanent>");
				newString.Append("<columnComputed>N</columnComputed>");
				newString.Append("<columnIdentity>N</columnIdentity>");
				newString.Append("<columnReadOnly>N</columnReadOnly>");
				newString.Append("<columnRequired>N</columnRequired>");
				newString.Append("<columnNotNull>N</columnNotNull>");
				newString.Append("<columnCaseSensitive Source=\"Database\">N</columnCaseSensitive>");
				newString.Append("<columnCollation></columnCollation>");
				newString.Append("<columnFullText>N</columnFullText>");
				newString.Append("<columnVisibleWidth>%ISD_DEFAULT%</columnVisibleWidth>");
				newString.Append("<columnTableAliasName></columnTableAliasName>");
				newString.Append("<applyLabelText>Y</applyLabelText>");
				newString.Append("</Column>");
				newString.Append("<Column InternalName=\"11\" Priority=\"12\" ColumnNum=\"11\">");
				newString.Append("<columnName>ShipRegion</columnName>");
				newString.Append("<columnUIName>Ship Region</columnUIName>");
				newString.Append("<columnType>String</columnType>");
				newString.Append("<columnDBType>nvarchar</columnDBType>");
				newString.Append("<columnLengthSet>15</columnLengthSet>");
				newString.Append("<columnDefault></columnDefault>");
				newString.Append("<columnDBDefault></columnDBDefault>");
				newString.Append("<columnIndex>N</columnIndex>");
				newString.Append("<columnUnique>N</columnUnique>");
				newString.Append("<columnFunction></columnFunction>");
				newString.Append("<columnDBFormat></columnDBFormat>");
				newString.Append("<columnPK>N</columnPK>");
				newString.Append("<columnPermanent>N</columnPermanent>");
				newString.Append("<columnComputed>N</columnComputed>");
				newString.Append("<columnIdentity>N</columnIdentity>");
				newString.Append("<columnReadOnly>N</columnReadOnly>");
				newString.Append("<columnRequired>N</columnRequired>");
				newString.Append("<columnNotNull>N</columnNotNull>");
				newString.Append("<columnCaseSensitive Source=\"Database\">N</columnCaseSensitive>");
				newString.Append("<columnCollation></columnCollation>");
				newString.Append("<columnFullText>N</columnFullText>");
				newString.Append("<columnVisibleWidth>%ISD_DEFAULT%</columnVisibleWidth>");
				newString.Append("<columnTableAliasName></columnTableAliasName>");
				newString.Append("<applyLabelText>Y</applyLabelText>");
				newString.Append("</Column>");
				// ShipPostalCode is the only Ship* column with columnIndex set to Y.
				newString.Append("<Column InternalName=\"12\" Priority=\"13\" ColumnNum=\"12\">");
				newString.Append("<columnName>ShipPostalCode</columnName>");
				newString.Append("<columnUIName>Ship Postal Code</columnUIName>");
				newString.Append("<columnType>String</columnType>");
				newString.Append("<columnDBType>nvarchar</columnDBType>");
				newString.Append("<columnLengthSet>10</columnLengthSet>");
				newString.Append("<columnDefault></columnDefault>");
				newString.Append("<columnDBDefault></columnDBDefault>");
				newString.Append("<columnIndex>Y</columnIndex>");
				newString.Append("<columnUnique>N</columnUnique>");
				newString.Append("<columnFunction></columnFunction>");
				newString.Append("<columnDBFormat></columnDBFormat>");
				newString.Append("<columnPK>N</columnPK>");
				newString.Append("<columnPermanent>N</columnPermanent>");
				newString.Append("<columnComputed>N</columnComputed>");
				newString.Append("<columnIdentity>N</columnIdentity>");
				newString.Append("<columnReadOnly>N</columnReadOnly>");
				newString.Append("<columnRequired>N</columnRequired>");
				newString.Append("<columnNotNull>N</columnNotNull>");
				newString.Append("<columnCaseSensitive Source=\"Database\">N</columnCaseSensitive>");
				newString.Append("<columnCollation></columnCollation>");
				newString.Append("<columnFullText>N</columnFullText>");
				newString.Append("<columnVisibleWidth>%ISD_DEFAULT%</columnVisibleWidth>");
				newString.Append("<columnTableAliasName></columnTableAliasName>");
				newString.Append("<applyLabelText>Y</applyLabelText>");
				newString.Append("</Column>");
				newString.Append("<Column InternalName=\"13\" Priority=\"14\" ColumnNum=\"13\">");
				newString.Append("<columnName>ShipCountry</columnName>");
				newString.Append("<columnUIName>Ship Country</columnUIName>");
				newString.Append("<columnType>String</columnType>");
				newString.Append("<columnDBType>nvarchar</columnDBType>");
				newString.Append("<columnLengthSet>15</columnLengthSet>");
				newString.Append("<columnDefault></columnDefault>");
				newString.Append("<columnDBDefault></columnDBDefault>");
				newString.Append("<columnIndex>N</columnIndex>");
				newString.Append("<columnUnique>N</columnUnique>");
				newString.Append("<columnFunction></columnFunction>");
				newString.Append("<columnDBFormat></columnDBFormat>");
				newString.Append("<columnPK>N</columnPK>");
				newString.Append("<columnPermanent>N</columnPermanent>");
				newString.Append("<columnComputed>N</columnComputed>");
				newString.Append("<columnIdentity>N</columnIdentity>");
				newString.Append("<columnReadOnly>N</columnReadOnly>");
				newString.Append("<columnRequired>N</columnRequired>");
				newString.Append("<columnNotNull>N</columnNotNull>");
				newString.Append("<columnCaseSensitive Source=\"Database\">N</columnCaseSensitive>");
				newString.Append("<columnCollation></columnCollation>");
				newString.Append("<columnFullText>N</columnFullText>");
				newString.Append("<columnVisibleWidth>%ISD_DEFAULT%</columnVisibleWidth>");
				newString.Append("<columnTableAliasName></columnTableAliasName>");
				newString.Append("<applyLabelText>Y</applyLabelText>");
				newString.Append("</Column>");
				// CreatedBy holds an int that refers to SalesRepID in the SalesRepTable type, just
				// as SalesRepID does, and it repeats the same LastName/FirstName display
				// expression in its foreign key.
				newString.Append("<Column InternalName=\"14\" Priority=\"15\" ColumnNum=\"14\">");
				newString.Append("<columnName>CreatedBy</columnName>");
				newString.Append("<columnUIName>Created By</columnUIName>");
				newString.Append("<columnType>Number</columnType>");
				newString.Append("<columnDBType>int</columnDBType>");
				newString.Append("<columnLengthSet>10.0</columnLengthSet>");
				newString.Append("<columnDefault></columnDefault>");
				newString.Append("<columnDBDefault></columnDBDefault>");
				newString.Append("<columnIndex>N</columnIndex>");
				newString.Append("<columnUnique>N</columnUnique>");
				newString.Append("<columnFunction>notrim</columnFunction>");
				newString.Append("<columnDBFormat></columnDBFormat>");
				newString.Append("<columnPK>N</columnPK>");
				newString.Append("<columnPermanent>N</columnPermanent>");
				newString.Append("<columnComputed>N</columnComputed>");
				newString.Append("<columnIdentity>N</columnIdentity>");
				newString.Append("<columnReadOnly>N</columnReadOnly>");
				newString.Append("<columnRequired>N</columnRequired>");
				newString.Append("<columnNotNull>N</columnNotNull>");
				newString.Append("<columnCaseSensitive>N</columnCaseSensitive>");
				newString.Append("<columnCollation></columnCollation>");
				newString.Append("<columnFullText>N</columnFullText>");
				newString.Append("<columnVisibleWidth>%ISD_DEFAULT%</columnVisibleWidth>");
				newString.Append("<columnTableAliasName></columnTableAliasName>");
				newString.Append("<applyLabelText>Y</applyLabelText>");
				newString.Append("<foreignKey>");
				newString.Append("<columnFKName>EmployeesOrders1</columnFKName>");
				newString.Append("<columnFKTable>RESTfulAPI.Business.SalesRepTable, RESTfulAPI.Business</columnFKTable>");
				newString.Append("<columnFKOwner></columnFKOwner>");
				newString.Append("<columnFKColumn>SalesRepID</columnFKColumn>");
				// This repeats the display expression from the SalesRepID key, with the same
				// &quot; escaping. Changing how sales reps are shown means editing all three
				// copies, since each is a separate literal.
				newString.Append("<columnFKColumnDisplay>= LastName + &quot;, &quot; + FirstName</columnFKColumnDisplay>");
				newString.Append("<foreignKeyType>Explicit</foreignKeyType>");
				newString.Append("</foreignKey>");
				newString.Append("<applyDFKA>Y</applyDFKA>");
				newString.Append("</Column>");
				// CreatedOn follows the date-column layout: "d" in both format elements, an empty
				// columnLengthSet and columnIndex set to N.
				newString.Append("<Column InternalName=\"15\" Priority=\"16\" ColumnNum=\"15\">");
				newString.Append("<columnName>CreatedOn</columnName>");
				newString.Append("<columnUIName>Created On</columnUIName>");
				newString.Append("<columnType>Date</columnType>");
				newString.Append("<columnDBType>datetime</columnDBType>");
				newString.Append("<columnLengthSet></columnLengthSet>");
				newString.Append("<columnDefault></columnDefault>");
				newString.Append("<columnDBDefault></columnDBDefault>");
				newString.Append("<columnIndex>N</columnIndex>");
				newString.Append("<columnUnique>N</columnUnique>");
				newString.Append("<columnFunction>notrim</columnFunction>");
				newString.Append("<columnFormat>d</columnFormat>");
				newString.Append("<columnDBFormat>d</columnDBFormat>");
				newString.Append("<columnPK>N</columnPK>");
				newString.Append("<columnPermanent>N</columnPermanent>");
				newString.Append("<columnComputed>N</columnComputed>");
				newString.Append("<columnIdentity>N</columnIdentity>");
				newString.Append("<columnReadOnly>N</columnReadOnly>");
				newString.Append("<columnRequired>N</columnRequired>");
				newString.Append("<columnNotNull>N</columnNotNull>");
				newString.Append("<columnCaseSensitive>N</columnCaseSensitive>");
				newString.Append("<columnCollation></columnCollation>");
				newString.Append("<columnFullText>N</columnFullText>");
				newString.Append("<columnVisibleWidth>%ISD_DEFAULT%</columnVisibleWidth>");
				newString.Append("<columnTableAliasName></columnTableAliasName>");
				newString.Append("<applyLabelText>Y</applyLabelText>");
				newString.Append("</Column>");
				// UpdatedBy mirrors CreatedBy, with the same target type, column and display
				// expression, but under its own key name, EmployeesOrders2.
				newString.Append("<Column InternalName=\"16\" Priority=\"17\" ColumnNum=\"16\">");
				newString.Append("<columnName>UpdatedBy</columnName>");
				newString.Append("<columnUIName>Updated By</columnUIName>");
				newString.Append("<columnType>Number</columnType>");
				newString.Append("<columnDBType>int</columnDBType>");
				newString.Append("<columnLengthSet>10.0</columnLengthSet>");
				newString.Append("<columnDefault></columnDefault>");
				newString.Append("<columnDBDefault></columnDBDefault>");
				newString.Append("<columnIndex>N</columnIndex>");
				newString.Append("<columnUnique>N</columnUnique>");
				newString.Append("<columnFunction>notrim</columnFunction>");
				newString.Append("<columnDBFormat></columnDBFormat>");
				newString.Append("<columnPK>N</columnPK>");
				newString.Append("<columnPermanent>N</columnPermanent>");
				newString.Append("<columnComputed>N</columnComputed>");
				newString.Append("<columnIdentity>N</columnIdentity>");
				newString.Append("<columnReadOnly>N</columnReadOnly>");
				newString.Append("<columnRequired>N</columnRequired>");
				newString.Append("<columnNotNull>N</columnNotNull>");
				newString.Append("<columnCaseSensitive>N</columnCaseSensitive>");
				newString.Append("<columnCollation></columnCollation>");
				newString.Append("<columnFullText>N</columnFullText>");
				newString.Append("<columnVisibleWidth>%ISD_DEFAULT%</columnVisibleWidth>");
				newString.Append("<columnTableAliasName></columnTableAliasName>");
				newString.Append("<applyLabelText>Y</applyLabelText>");
				newString.Append("<foreignKey>");
				newString.Append("<columnFKName>EmployeesOrders2</columnFKName>");
				newString.Append("<columnFKTable>RESTfulAPI.Business.SalesRepTable, RESTfulAPI.Business</columnFKTable>");
				newString.Append("<columnFKOwner></columnFKOwner>");
				newString.Append("<columnFKColumn>SalesRepID</columnFKColumn>");
				newString.Append("<columnFKColumnDisplay>= LastName + &quot;, &quot; + FirstName</columnFKColumnDisplay>");
				newString.Append("<foreignKeyType>Explicit</foreignKeyType>");
				newString.Append("</foreignKey>");
				newString.Append("<applyDFKA>Y</applyDFKA>");
				newString.Append("</Column>");
				// UpdatedOn is the last column entry, at position 17. A column appended after it
				// would take InternalName and ColumnNum 18 and Priority 19.
				newString.Append("<Column InternalName=\"17\" Priority=\"18\" ColumnNum=\"17\">");
				newString.Append("<columnName>UpdatedOn</columnName>");
				newString.Append("<columnUIName>Updated On</columnUIName>");
				newString.Append("<columnType>Date</columnType>");
				newString.Append("<columnDBType>datetime</columnDBType>");
				newString.Append("<columnLengthSet></columnLengthSet>");
				newString.Append("<columnDefault></columnDefault>");
				newString.Append("<columnDBDefault></columnDBDefault>");
				newString.Append("<columnIndex>N</columnIndex>");
				newString.Append("<columnUnique>N</columnUnique>");
				newString.Append("<columnFunction>notrim</columnFunction>");
				newString.Append("<columnFormat>d</columnFormat>");
				newString.Append("<columnDBFormat>d</columnDBFormat>");
				newString.Append("<columnPK>N</columnPK>");
				newString.Append("<columnPermanent>N</columnPermanent>");
				newString.Append("<columnComputed>N</columnComputed>");
				newString.Append("<columnIdentity>N</columnIdentity>");
				newString.Append("<columnReadOnly>N</columnReadOnly>");
				newString.Append("<columnRequired>N</columnRequired>");
				newString.Append("<columnNotNull>N</columnNotNull>");
				newString.Append("<columnCaseSensitive>N</columnCaseSensitive>");
				newString.Append("<columnCollation></columnCollation>");
				newString.Append("<columnFullText>N</columnFullText>");
				newString.Append("<columnVisibleWidth>%ISD_DEFAULT%</columnVisibleWidth>");
				newString.Append("<columnTableAliasName></columnTableAliasName>");
				newString.Append("<applyLabelText>Y</applyLabelText>");
				newString.Append("</Column>");
				// This closes the column list; everything appended after it describes the table as
				// a whole rather than any single column.
				newString.Append("</ColumnDefinition>");
				// TableName, TableAliasName and TableCodeName are separate elements. The name is
				// Orders, the alias adds a trailing underscore (Orders_), and the code name is
				// Orders again.
				newString.Append("<TableName>Orders</TableName>");
				newString.Append("<Version></Version>");
				// Version and Owner are written as empty elements, like the empty columnFKOwner
				// values in the foreign-key blocks.
				newString.Append("<Owner></Owner>");
				newString.Append("<TableAliasName>Orders_</TableAliasName>");
				// The connection is named only by a file name ending in .sdf. It is just text
				// inside this string, and no connection is opened here.
				newString.Append("<ConnectionName>DatabaseSouthwind.sdf</ConnectionName>");
				// All four permission flags (create, edit, delete, view) are Y, and each carries
				// Source="Database", like the case-sensitivity flags on the text columns.
				newString.Append("<canCreateRecords Source=\"Database\">Y</canCreateRecords>");
				newString.Append("<canEditRecords Source=\"Database\">Y</canEditRecords>");
				newString.Append("<canDeleteRecords Source=\"Database\">Y</canDeleteRecords>");
				newString.Append("<canViewRecords Source=\"Database\">Y</canViewRecords>");
				newString.Append("<AppShortName>RESTfulAPI</AppShortName>");
				newString.Append("<FolderName>Orders</FolderName>");
				newString.Append("<MenuName>Orders</MenuName>");
				// QSPath is a relative page path under an Orders folder, matching FolderName and
				// MenuName. It is stored as text and not resolved or checked here.
				newString.Append("<QSPath>../Orders/Orders-QuickSelector.aspx</QSPath>");
				newString.Append("<TableCodeName>Orders</TableCodeName>");
				// The stored-procedure prefix is written as an empty element.
				newString.Append("<TableStoredProcPrefix></TableStoredProcPrefix>");
				// This closes the root element opened at the start, and it must stay the last
				// append. Anything appended after it would sit outside the root and the text would
				// no longer be a single well-formed XML document.
				newString.Append("</XMLDefinition>");

				// The builder's contents are turned into one string and stored in the static
				// field. After this assignment the empty-string check fails on every later call,
				// so those calls return this same string straight away.
				_DefinitionString = newString.ToString();

			}
			// Returns the cached text whether it was built on this call or an earlier one. Callers
			// never get null or an empty string back, because the build branch always assigns the
			// non-empty XML before reaching this line.
			return _DefinitionString;

		 } // GetXMLString()

		#endregion GetXMLString

		//	Statics

		static private string _DefinitionString = "";


	} // class OrdersDefinition

	#endregion OrdersDefinition
} // namespace RESTfulAPI.Business
