/*
 * Builds an XML description of the Roles table on the first call to the static GetXMLString,
 * caches it in _DefinitionString, and returns that cached string on every later call. The
 * description has two columns, the identity key RoleId and the optional RoleName, followed by
 * table-level settings. Its TableCodeName is Roles1, although its table, folder and menu names are
 * Roles.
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
public class Roles1Definition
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
		// An empty cache means the text has not been built. Once the non-empty result is stored,
		// this branch never runs again.
		if(_DefinitionString == "") {
			
			StringBuilder sb = new StringBuilder();
			
			sb.Append("<XMLDefinition Generator=\"Iron Speed Designer\" Version=\"12.0\" Type=\"GENERIC\">");
			sb.Append("<ColumnDefinition>");
				// RoleId is the primary key: identity, computed, read-only and NotNull, but not
				// Required, because the database supplies its value.
				sb.Append("<Column InternalName=\"0\" Priority=\"1\" ColumnNum=\"0\">");
				sb.Append("<columnName>RoleId</columnName>");
				sb.Append("<columnUIName>Role</columnUIName>");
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
				// RoleName is an nvarchar of length 255 that is indexed but neither unique nor
				// required, and it may be null.
				sb.Append("<Column InternalName=\"1\" Priority=\"2\" ColumnNum=\"1\">");
				sb.Append("<columnName>RoleName</columnName>");
				sb.Append("<columnUIName>Role Name</columnUIName>");
				sb.Append("<columnType>String</columnType>");
				sb.Append("<columnDBType>nvarchar</columnDBType>");
				sb.Append("<columnLengthSet>255</columnLengthSet>");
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
			sb.Append("</ColumnDefinition>");
			sb.Append("<TableName>Roles</TableName>");
			sb.Append("<Version></Version>");
			sb.Append("<Owner></Owner>");
			sb.Append("<TableAliasName>Roles_</TableAliasName>");
			sb.Append("<ConnectionName>DatabaseSouthwind.sdf</ConnectionName>");
			sb.Append("<canCreateRecords Source=\"Database\">Y</canCreateRecords>");
			sb.Append("<canEditRecords Source=\"Database\">Y</canEditRecords>");
			sb.Append("<canDeleteRecords Source=\"Database\">Y</canDeleteRecords>");
			sb.Append("<canViewRecords Source=\"Database\">Y</canViewRecords>");
			sb.Append("<AppShortName>RESTfulAPI</AppShortName>");
			sb.Append("<FolderName>Roles</FolderName>");
			sb.Append("<MenuName>Roles</MenuName>");
			sb.Append("<QSPath>../Roles/Roles-QuickSelector.aspx</QSPath>");
			sb.Append("<TableCodeName>Roles1</TableCodeName>");
			sb.Append("<TableStoredProcPrefix></TableStoredProcPrefix>");
			sb.Append("</XMLDefinition>");
		
			// Caches the finished text so the fragments are appended only on the first call.
			_DefinitionString = sb.ToString();
		}
		
		return _DefinitionString;
	}

	/// <summary>
	/// Starts empty, which GetXMLString treats as "not built yet".
	/// </summary>
	private static string _DefinitionString = "";
	
	#region Constructors

  /// <summary>
  /// There is no state to set up. GetXMLString is static and needs no instance.
  /// </summary>
  public Roles1Definition() {}
  #endregion

} // End of class

} // End of namespace
