/*
 * Builds an XML description of the SalesRepRoles table: two integer columns, SalesRepId and
 * RoleId, which together form the primary key and each point to another table through an explicit
 * foreign key. GetXMLString keeps the text in a static field. The first call appends every element
 * to a StringBuilder and stores the result. Later calls find the field filled and return that
 * stored string without rebuilding it. Nothing has to be set up before the call.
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
public class SalesRepRolesDefinition
{
	// define the table definition XML as a static string
	private static string _DefinitionString = "";
	public static string GetXMLString()
	{
		// After the block below assigns _DefinitionString, this test fails, so every later call
		// skips straight to the return.
		if(_DefinitionString == "")
		{ 
		StringBuilder str = new StringBuilder();
		str.Append(@"<XMLDefinition Generator=""Iron Speed Designer"" Version=""12.0"" Type=""GENERIC"">");
		str.Append(@"<ColumnDefinition>");
		// InternalName and ColumnNum count from 0 and Priority counts from 1, all in the order the
		// columns appear. Here that gives 0, 1, 0, and the RoleId column gets 1, 2, 1.
		str.Append(@"<Column InternalName=""0"" Priority=""1"" ColumnNum=""0"">");
		str.Append(@"<columnName>SalesRepId</columnName>");
		str.Append(@"<columnUIName>Sales Representative</columnUIName>");
		str.Append(@"<columnType>Number</columnType>");
		str.Append(@"<columnDBType>int</columnDBType>");
		str.Append(@"<columnLengthSet>10.0</columnLengthSet>");
		str.Append(@"<columnDefault></columnDefault>");
		str.Append(@"<columnDBDefault></columnDBDefault>");
		str.Append(@"<columnIndex>Y</columnIndex>");
		str.Append(@"<columnUnique>Y</columnUnique>");
		str.Append(@"<columnFunction>notrim</columnFunction>");
		str.Append(@"<columnDBFormat></columnDBFormat>");
		// Both columns are marked as primary key, required and not null, so a row is identified by
		// the pair, such as sales rep 5 with role 2.
		str.Append(@"<columnPK>Y</columnPK>");
		str.Append(@"<columnPermanent>N</columnPermanent>");
		str.Append(@"<columnComputed>N</columnComputed>");
		str.Append(@"<columnIdentity>N</columnIdentity>");
		str.Append(@"<columnReadOnly>N</columnReadOnly>");
		str.Append(@"<columnRequired>Y</columnRequired>");
		str.Append(@"<columnNotNull>Y</columnNotNull>");
		str.Append(@"<columnCaseSensitive>N</columnCaseSensitive>");
		str.Append(@"<columnCollation></columnCollation>");
		str.Append(@"<columnFullText>N</columnFullText>");
		str.Append(@"<columnVisibleWidth>%ISD_DEFAULT%</columnVisibleWidth>");
		str.Append(@"<columnTableAliasName></columnTableAliasName>");
		str.Append(@"<applyLabelText>Y</applyLabelText>");
		// Links SalesRepId to the SalesRepID column of the table type named in columnFKTable,
		// which is written as a type name followed by its assembly name.
		str.Append(@"<foreignKey>");
		str.Append(@"<columnFKName>EmployeesEmployeeRoles</columnFKName>");
		str.Append(@"<columnFKTable>RESTfulAPI.Business.SalesRepTable, RESTfulAPI.Business</columnFKTable>");
		str.Append(@"<columnFKOwner></columnFKOwner>");
		str.Append(@"<columnFKColumn>SalesRepID</columnFKColumn>");
		// The display formula is XML-escaped: &quot; stands for a double quote, giving LastName, a
		// comma and space, then FirstName, such as "Smith, Ann".
		str.Append(@"<columnFKColumnDisplay>= LastName + &quot;, &quot; + FirstName</columnFKColumnDisplay>");
		str.Append(@"<foreignKeyType>Explicit</foreignKeyType>");
		str.Append(@"</foreignKey>");
		str.Append(@"<applyDFKA>Y</applyDFKA>");
		str.Append(@"</Column>");
		str.Append(@"<Column InternalName=""1"" Priority=""2"" ColumnNum=""1"">");
		str.Append(@"<columnName>RoleId</columnName>");
		str.Append(@"<columnUIName>Role</columnUIName>");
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
		str.Append(@"<columnComputed>N</columnComputed>");
		str.Append(@"<columnIdentity>N</columnIdentity>");
		str.Append(@"<columnReadOnly>N</columnReadOnly>");
		str.Append(@"<columnRequired>Y</columnRequired>");
		str.Append(@"<columnNotNull>Y</columnNotNull>");
		str.Append(@"<columnCaseSensitive>N</columnCaseSensitive>");
		str.Append(@"<columnCollation></columnCollation>");
		str.Append(@"<columnFullText>N</columnFullText>");
		str.Append(@"<columnVisibleWidth>%ISD_DEFAULT%</columnVisibleWidth>");
		str.Append(@"<columnTableAliasName></columnTableAliasName>");
		str.Append(@"<applyLabelText>Y</applyLabelText>");
		str.Append(@"<foreignKey>");
		// RoleId refers to RoleId in Roles1Table and is displayed by that table's RoleName column
		// alone, not by a formula like the one used for SalesRepId.
		str.Append(@"<columnFKName>RolesUserRoles</columnFKName>");
		str.Append(@"<columnFKTable>RESTfulAPI.Business.Roles1Table, RESTfulAPI.Business</columnFKTable>");
		str.Append(@"<columnFKOwner></columnFKOwner>");
		str.Append(@"<columnFKColumn>RoleId</columnFKColumn>");
		str.Append(@"<columnFKColumnDisplay>RoleName</columnFKColumnDisplay>");
		str.Append(@"<foreignKeyType>Explicit</foreignKeyType>");
		str.Append(@"</foreignKey>");
		str.Append(@"<applyDFKA>Y</applyDFKA>");
		str.Append(@"</Column>");
		str.Append(@"</ColumnDefinition>");
		// Table-wide settings follow the columns: the table name, an alias, the connection name,
		// and Y flags allowing records to be created, edited, deleted and viewed, each flag
		// carrying a Database source.
		str.Append(@"<TableName>SalesRepRoles</TableName>");
		str.Append(@"<Version></Version>");
		str.Append(@"<Owner></Owner>");
		str.Append(@"<TableAliasName>SalesRepRoles_</TableAliasName>");
		str.Append(@"<ConnectionName>DatabaseSouthwind.sdf</ConnectionName>");
		str.Append(@"<canCreateRecords Source=""Database"">Y</canCreateRecords>");
		str.Append(@"<canEditRecords Source=""Database"">Y</canEditRecords>");
		str.Append(@"<canDeleteRecords Source=""Database"">Y</canDeleteRecords>");
		str.Append(@"<canViewRecords Source=""Database"">Y</canViewRecords>");
		str.Append(@"<AppShortName>RESTfulAPI</AppShortName>");
		str.Append(@"<FolderName>SalesRepRoles</FolderName>");
		str.Append(@"<MenuName>Sales Representative Roles</MenuName>");
		str.Append(@"<QSPath>../SalesRepRoles/SalesRepRoles-QuickSelector.aspx</QSPath>");
		str.Append(@"<TableCodeName>SalesRepRoles</TableCodeName>");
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
