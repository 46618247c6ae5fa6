/*
 * Builds an XML description of the Shippers table, which has an integer key ShipperID and the text
 * columns CompanyName and Phone. GetXMLString keeps the text in a static field. It appends every
 * element to a StringBuilder only while that field is still empty, then returns the stored string
 * on every later call. The table declares no foreign keys, and its key column is an identity, so
 * the database supplies its value rather than the caller.
 */
using System;
using System.Security.Cryptography;
using System.Text;

using BaseClasses;
using BaseClasses.Data;

using BaseClasses.Utils;
using RESTfulAPI.Data;

namespace RESTfulAPI.Business
{
public class ShippersDefinition
{
	// define the table definition XML as a static string
	private static string _DefinitionString = "";
	public static string GetXMLString()
	{
		// Once _DefinitionString is assigned at the end of this block, the test fails and later
		// calls return the cached text directly.
		if(_DefinitionString == "")
		{ 
		StringBuilder str = new StringBuilder();
		str.Append(@"<XMLDefinition Generator=""Iron Speed Designer"" Version=""12.0"" Type=""GENERIC"">");
		str.Append(@"<ColumnDefinition>");
		// ShipperID is marked identity, computed and read-only, and it is not required. A new row
		// therefore needs no value for it, yet the column stays not null because the database
		// fills it in.
		str.Append(@"<Column InternalName=""0"" Priority=""1"" ColumnNum=""0"">");
		str.Append(@"<columnName>ShipperID</columnName>");
		str.Append(@"<columnUIName>Shipper</columnUIName>");
		str.Append(@"<columnType>Number</columnType>");
		str.Append(@"<columnDBType>int</columnDBType>");
		str.Append(@"<columnLengthSet>10.0</columnLengthSet>");
		str.Append(@"<columnDefault></columnDefault>");
		str.Append(@"<columnDBDefault></columnDBDefault>");
		str.Append(@"<columnIndex>Y</columnIndex>");
		str.Append(@"<columnUnique>Y</columnUnique>");
		str.Append(@"<columnFunction>notrim</columnFunction>");
		str.Append(@"<columnDBFormat></columnDBFormat>");
		str.Append(@"<columnPK>Y</columnPK>");
		str.Append(@"<columnPermanent>N</columnPermanent>");
		str.Append(@"<columnComputed>Y</columnComputed>");
		str.Append(@"<columnIdentity>Y</columnIdentity>");
		str.Append(@"<columnReadOnly>Y</columnReadOnly>");
		str.Append(@"<columnRequired>N</columnRequired>");
		str.Append(@"<columnNotNull>Y</columnNotNull>");
		str.Append(@"<columnCaseSensitive>N</columnCaseSensitive>");
		str.Append(@"<columnCollation></columnCollation>");
		str.Append(@"<columnFullText>N</columnFullText>");
		str.Append(@"<columnVisibleWidth>%ISD_DEFAULT%</columnVisibleWidth>");
		str.Append(@"<columnTableAliasName></columnTableAliasName>");
		str.Append(@"<applyLabelText>Y</applyLabelText>");
		str.Append(@"</Column>");
		str.Append(@"<Column InternalName=""1"" Priority=""2"" ColumnNum=""1"">");
		str.Append(@"<columnName>CompanyName</columnName>");
		str.Append(@"<columnUIName>Company Name</columnUIName>");
		str.Append(@"<columnType>String</columnType>");
		str.Append(@"<columnDBType>nvarchar</columnDBType>");
		// CompanyName is an nvarchar of length 40. It is required and not null, and it is indexed
		// but not unique, so two shippers may share the same name.
		str.Append(@"<columnLengthSet>40</columnLengthSet>");
		str.Append(@"<columnDefault></columnDefault>");
		str.Append(@"<columnDBDefault></columnDBDefault>");
		str.Append(@"<columnIndex>Y</columnIndex>");
		str.Append(@"<columnUnique>N</columnUnique>");
		str.Append(@"<columnFunction></columnFunction>");
		str.Append(@"<columnDBFormat></columnDBFormat>");
		str.Append(@"<columnPK>N</columnPK>");
		str.Append(@"<columnPermanent>N</columnPermanent>");
		str.Append(@"<columnComputed>N</columnComputed>");
		str.Append(@"<columnIdentity>N</columnIdentity>");
		str.Append(@"<columnReadOnly>N</columnReadOnly>");
		str.Append(@"<columnRequired>Y</columnRequired>");
		str.Append(@"<columnNotNull>Y</columnNotNull>");
		// This case-sensitivity flag carries a Source attribute of Database, which the same flag
		// on ShipperID does not have.
		str.Append(@"<columnCaseSensitive Source=""Database"">N</columnCaseSensitive>");
		str.Append(@"<columnCollation></columnCollation>");
		str.Append(@"<columnFullText>N</columnFullText>");
		str.Append(@"<columnVisibleWidth>%ISD_DEFAULT%</columnVisibleWidth>");
		str.Append(@"<columnTableAliasName></columnTableAliasName>");
		str.Append(@"<applyLabelText>Y</applyLabelText>");
		str.Append(@"</Column>");
		str.Append(@"<Column InternalName=""2"" Priority=""3"" ColumnNum=""2"">");
		str.Append(@"<columnName>Phone</columnName>");
		str.Append(@"<columnUIName>Phone</columnUIName>");
		str.Append(@"<columnType>String</columnType>");
		str.Append(@"<columnDBType>nvarchar</columnDBType>");
		// Phone is the only optional column: an nvarchar of length 24, not required, nullable and
		// not indexed.
		str.Append(@"<columnLengthSet>24</columnLengthSet>");
		str.Append(@"<columnDefault></columnDefault>");
		str.Append(@"<columnDBDefault></columnDBDefault>");
		str.Append(@"<columnIndex>N</columnIndex>");
		str.Append(@"<columnUnique>N</columnUnique>");
		str.Append(@"<columnFunction></columnFunction>");
		str.Append(@"<columnDBFormat></columnDBFormat>");
		str.Append(@"<columnPK>N</columnPK>");
		str.Append(@"<columnPermanent>N</columnPermanent>");
		str.Append(@"<columnComputed>N</columnComputed>");
		str.Append(@"<columnIdentity>N</columnIdentity>");
		str.Append(@"<columnReadOnly>N</columnReadOnly>");
		str.Append(@"<columnRequired>N</columnRequired>");
		str.Append(@"<columnNotNull>N</columnNotNull>");
		str.Append(@"<columnCaseSensitive Source=""Database"">N</columnCaseSensitive>");
		str.Append(@"<columnCollation></columnCollation>");
		str.Append(@"<columnFullText>N</columnFullText>");
		str.Append(@"<columnVisibleWidth>%ISD_DEFAULT%</columnVisibleWidth>");
		str.Append(@"<columnTableAliasName></columnTableAliasName>");
		str.Append(@"<applyLabelText>Y</applyLabelText>");
		str.Append(@"</Column>");
		str.Append(@"</ColumnDefinition>");
		str.Append(@"<TableName>Shippers</TableName>");
		str.Append(@"<Version></Version>");
		str.Append(@"<Owner></Owner>");
		// Table-wide settings follow the columns: an alias, the connection name, and Y flags
		// allowing records to be created, edited, deleted and viewed.
		str.Append(@"<TableAliasName>Shippers_</TableAliasName>");
		str.Append(@"<ConnectionName>DatabaseSouthwind.sdf</ConnectionName>");
		str.Append(@"<canCreateRecords Source=""Database"">Y</canCreateRecords>");
		str.Append(@"<canEditRecords Source=""Database"">Y</canEditRecords>");
		str.Append(@"<canDeleteRecords Source=""Database"">Y</canDeleteRecords>");
		str.Append(@"<canViewRecords Source=""Database"">Y</canViewRecords>");
		str.Append(@"<AppShortName>RESTfulAPI</AppShortName>");
		str.Append(@"<FolderName>Shippers</FolderName>");
		str.Append(@"<MenuName>Shippers</MenuName>");
		str.Append(@"<QSPath>../Shippers/Shippers-QuickSelector.aspx</QSPath>");
		str.Append(@"<TableCodeName>Shippers</TableCodeName>");
		str.Append(@"<TableStoredProcPrefix></TableStoredProcPrefix>");
		str.Append(@"</XMLDefinition>");
		// Storing the result is what makes the cache work; without this assignment every call
		// would rebuild the whole string.
		_DefinitionString = str.ToString();
		}
		return _DefinitionString;
	}

}

}
