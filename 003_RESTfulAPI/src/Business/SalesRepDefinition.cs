/*
 * Builds an XML description of the SalesRep table on the first request, then hands the same stored
 * text back on later calls. GetXMLString checks the private static _DefinitionString field. While
 * that field is still the empty string, the method appends the whole document piece by piece to a
 * StringBuilder, stores the result in the field and returns it; after that it returns the stored
 * text directly. The XML has one Column element for each of twenty table columns, then table-level
 * settings such as the table name, alias, connection name and record permissions. Nothing here
 * parses or validates the text, so callers receive it as a plain string.
 */
namespace RESTfulAPI.Business
{

/// <summary>
/// Holds no instance state, because every member that does work is static, so callers use
/// SalesRepDefinition.GetXMLString() without creating an object. The XML it serves describes the
/// table named SalesRep, and its one foreign-key entry points back at a class named SalesRepTable
/// in this same namespace.
/// </summary>
public class SalesRepDefinition
{
    /// <summary>
    /// Returns the XML definition and builds it lazily. The first call finds _DefinitionString
    /// empty, runs the long sequence of Append calls and caches the result of sb.ToString(). Later
    /// calls skip straight to the return, so the build cost is paid once. The text is entirely
    /// literal, so the result never depends on arguments, configuration or the database. Changing
    /// the definition means editing the Append calls below.
    /// </summary>
    public static string GetXMLString()
    {
        // The empty string serves as the marker for "not built yet". The field is initialized to
        // it and is assigned only the finished document, which cannot be empty because it begins
        // with the root element. This test is therefore true only until the first build completes.
        if (_DefinitionString == "")
        {
            // The builder starts with default capacity and grows as fragments are appended. Each
            // Append adds a fragment with no separator, so the finished document is one continuous
            // line with no whitespace between elements. Its element order is exactly the order of
            // the calls below.
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
    		
            // Opens the root element. The backslash-escaped quotes are C# escapes, so the XML
            // receives ordinary double quotes around its attribute values. Everything else nests
            // inside this element until the closing tag appended last, so any fragment inserted
            // after that final Append would fall outside the root.
            sb.Append("<XMLDefinition Generator=\"Iron Speed Designer\" Version=\"12.0\" Type=\"GENERIC\">"); 
            // Starts the list of column descriptions, which holds twenty Column elements numbered
            // 0 through 19. The list is closed just before the table-level settings, so a new
            // column has to be appended between here and the closing ColumnDefinition tag.
            sb.Append("<ColumnDefinition>"); 
            // Each Column tag follows a fixed pattern: InternalName and ColumnNum equal the
            // zero-based position, and Priority is one more. For this first column that gives 0, 1
            // and 0; for the last column, Notes, it gives 19, 20 and 19. Nothing computes these
            // values, so inserting or reordering columns means renumbering them by hand.
            sb.Append("<Column InternalName=\"0\" Priority=\"1\" ColumnNum=\"0\">"); 
            // columnName holds the stored column name, while the next line's columnUIName holds
            // the label text; here SalesRepID is labelled Sales Representative. The same label
            // text appears again as MenuName near the end of the document.
            sb.Append("<columnName>SalesRepID</columnName>"); 
            sb.Append("<columnUIName>Sales Representative</columnUIName>"); 
            // columnType gives the application-level kind and columnDBType gives the storage type,
            // here Number over int. Other pairings in this document are String, Email and Password
            // over nvarchar, Date over datetime, Latitude and Longitude over float, Image over
            // image, and Very Large String over ntext.
            sb.Append("<columnType>Number</columnType>"); 
            sb.Append("<columnDBType>int</columnDBType>"); 
            // The two int columns, SalesRepID and ReportsTo, write their length as 10.0 rather
            // than as a whole number. String columns give a character length, the datetime columns
            // leave the element empty, and the float columns give 53.
            sb.Append("<columnLengthSet>10.0</columnLengthSet>"); 
            sb.Append("<columnDefault></columnDefault>"); 
            sb.Append("<columnDBDefault></columnDBDefault>"); 
            sb.Append("<columnIndex>Y</columnIndex>"); 
            // SalesRepID is the only column with Unique set to Y, and it is also indexed.
            sb.Append("<columnUnique>Y</columnUnique>"); 
            // notrim appears as the column function only on SalesRepID, BirthDate, HireDate and
            // ReportsTo, which are the int and datetime columns. Every string, float and image
            // column leaves this element empty.
            sb.Append("<columnFunction>notrim</columnFunction>"); 
            sb.Append("<columnDBFormat></columnDBFormat>"); 
            // SalesRepID is the only column flagged as the primary key. It is also the only column
            // whose Computed, Identity and ReadOnly flags are Y, which marks a key whose value the
            // database assigns rather than one a user enters.
            sb.Append("<columnPK>Y</columnPK>"); 
            sb.Append("<columnPermanent>N</columnPermanent>"); 
            sb.Append("<columnComputed>Y</columnComputed>"); 
            sb.Append("<columnIdentity>Y</columnIdentity>"); 
            sb.Append("<columnReadOnly>Y</columnReadOnly>"); 
            // Required is N while NotNull is Y: the column can never hold null, yet no value is
            // demanded as input, which matches the identity flag two lines up.
            sb.Append("<columnRequired>N</columnRequired>"); 
            // NotNull is Y only for the first three columns, SalesRepID, LastName and FirstName;
            // every later column allows null.
            sb.Append("<columnNotNull>Y</columnNotNull>"); 
            // This element has no Source attribute here. The element carries Source="Database"
            // exactly on the nvarchar and ntext columns and leaves it off the int, datetime, float
            // and image columns.
            sb.Append("<columnCaseSensitive>N</columnCaseSensitive>"); 
            sb.Append("<columnCollation></columnCollation>"); 
            sb.Append("<columnFullText>N</columnFullText>"); 
            // Every column writes the literal token %ISD_DEFAULT% as its visible width instead of
            // a number. This method performs no substitution on it, so the token reaches the
            // caller unchanged.
            sb.Append("<columnVisibleWidth>%ISD_DEFAULT%</columnVisibleWidth>"); 
            sb.Append("<columnTableAliasName></columnTableAliasName>"); 
            // applyLabelText is Y for all twenty columns.
            sb.Append("<applyLabelText>Y</applyLabelText>"); 
            // Closes the first Column. The appends build nesting purely by text order, so each
            // opening Column tag must be matched by a closing one before the next column opens.
            sb.Append("</Column>"); 
            // LastName and FirstName, the next two columns, are the only ones with Required set to
            // Y. They are also the two names used by the display expression on the foreign key
            // further down, so changing either one affects that expression too.
            sb.Append("<Column InternalName=\"1\" Priority=\"2\" ColumnNum=\"1\">"); 
            sb.Append("<columnName>LastName</columnName>"); 
            sb.Append("<columnUIName>Last Name</columnUIName>"); 
            sb.Append("<columnType>String</columnType>"); 
            sb.Append("<columnDBType>nvarchar</columnDBType>"); 
            // For nvarchar columns the length is a character count: LastName allows 20 characters
            // and FirstName allows 10. The nvarchar lengths in this document range from 4 for
            // Extension up to 255 for EmailAddress.
            sb.Append("<columnLengthSet>20</columnLengthSet>"); 
            sb.Append("<columnDefault></columnDefault>"); 
            sb.Append("<columnDBDefault></columnDBDefault>"); 
            // LastName is indexed but not unique, so duplicate surnames are allowed. Six columns
            // in all are marked as indexed: SalesRepID, LastName, EmailAddress, PostalCode,
            // Latitude and Longitude.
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
            // The flag stays N whether or not the attribute is present, and no column in this
            // document is marked case-sensitive.
            sb.Append("<columnCaseSensitive Source=\"Database\">N</columnCaseSensitive>"); 
            sb.Append("<columnCollation></columnCollation>"); 
            sb.Append("<columnFullText>N</columnFullText>"); 
            sb.Append("<columnVisibleWidth>%ISD_DEFAULT%</columnVisibleWidth>"); 
            sb.Append("<columnTableAliasName></columnTableAliasName>"); 
            sb.Append("<applyLabelText>Y</applyLabelText>"); 
            sb.Append("</Column>"); 
            // FirstName repeats LastName's settings except for its length of 10 and its index flag
            // of N.
            sb.Append("<Column InternalName=\"2\" Priority=\"3\" ColumnNum=\"2\">"); 
            sb.Append("<columnName>FirstName</columnName>"); 
            sb.Append("<columnUIName>First Name</columnUIName>"); 
            sb.Append("<columnType>String</columnType>"); 
            sb.Append("<columnDBType>nvarchar</columnDBType>"); 
            sb.Append("<columnLengthSet>10</columnLengthSet>"); 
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
            sb.Append("<columnRequired>Y</columnRequired>"); 
            sb.Append("<columnNotNull>Y</columnNotNull>"); 
            sb.Append("<columnCaseSensitive Source=\"Database\">N</columnCaseSensitive>"); 
            sb.Append("<columnCollation></columnCollation>"); 
            sb.Append("<columnFullText>N</columnFullText>"); 
            sb.Append("<columnVisibleWidth>%ISD_DEFAULT%</columnVisibleWidth>"); 
            sb.Append("<columnTableAliasName></columnTableAliasName>"); 
            sb.Append("<applyLabelText>Y</applyLabelText>"); 
            sb.Append("</Column>"); 
            // Title is the first column with both Required and NotNull set to N. Every column
            // after it follows the same pattern, so only the first three columns forbid nulls.
            sb.Append("<Column InternalName=\"3\" Priority=\"4\" ColumnNum=\"3\">"); 
            sb.Append("<columnName>Title</columnName>"); 
            sb.Append("<columnUIName>Title</columnUIName>"); 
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
            // EmailAddress differs from the plain string columns in its columnType, Email instead
            // of String, and in its length of 255, the largest among the nvarchar columns. It is
            // also one of the six indexed columns.
            sb.Append("<Column InternalName=\"4\" Priority=\"5\" ColumnNum=\"4\">"); 
            sb.Append("<columnName>EmailAddress</columnName>"); 
            sb.Append("<columnUIName>Email Address</columnUIName>"); 
            sb.Append("<columnType>Email</columnType>"); 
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
            // BirthDate and HireDate, the two Date columns, are the only ones that include a
            // columnFormat element. Both that element and columnDBFormat are set to d, and their
            // length element is left empty.
            sb.Append("<Column InternalName=\"5\" Priority=\"6\" ColumnNum=\"5\">"); 
            sb.Append("<columnName>BirthDate</columnName>"); 
            sb.Append("<columnUIName>Birth Date</columnUIName>"); 
            sb.Append("<columnType>Date</columnType>"); 
            sb.Append("<columnDBType>datetime</columnDBType>"); 
            // Datetime columns have no character length, so this element is written empty rather
            // than left out.
            sb.Append("<columnLengthSet></columnLengthSet>"); 
            sb.Append("<columnDefault></columnDefault>"); 
            sb.Append("<columnDBDefault></columnDBDefault>"); 
            sb.Append("<columnIndex>N</columnIndex>"); 
            sb.Append("<columnUnique>N</columnUnique>"); 
            sb.Append("<columnFunction>notrim</columnFunction>"); 
            // columnFormat comes before columnDBFormat. Columns without a display format leave
            // this element out entirely, whereas every column writes columnDBFormat, even if
            // empty.
            sb.Append("<columnFormat>d</columnFormat>"); 
            sb.Append("<columnDBFormat>d</columnDBFormat>"); 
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
            // HireDate repeats BirthDate's settings field for field, including notrim and the d
            // formats; only the name, the label and the numbering differ.
            sb.Append("<Column InternalName=\"6\" Priority=\"7\" ColumnNum=\"6\">"); 
            sb.Append("<columnName>HireDate</columnName>"); 
            sb.Append("<columnUIName>Hire Date</columnUIName>"); 
            sb.Append("<columnType>Date</columnType>"); 
            sb.Append("<columnDBType>datetime</columnDBType>"); 
            sb.Append("<columnLengthSet></columnLengthSet>"); 
            sb.Append("<columnDefault></columnDefault>"); 
            sb.Append("<columnDBDefault></columnDBDefault>"); 
            sb.Append("<columnIndex>N</columnIndex>"); 
            sb.Append("<columnUnique>N</columnUnique>"); 
            sb.Append("<columnFunction>notrim</columnFunction>"); 
            sb.Append("<columnFormat>d</columnFormat>"); 
            sb.Append("<columnDBFormat>d</columnDBFormat>"); 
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
            // Address through Country, columns 7 to 11, are optional nvarchar columns. They differ
            // only in name, label and length, plus the index flag, which is set for PostalCode
            // alone.
            sb.Append("<Column InternalName=\"7\" Priority=\"8\" ColumnNum=\"7\">"); 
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
            // City, Region and Country each allow 15 characters.
            sb.Append("<Column InternalName=\"8\" Priority=\"9\" ColumnNum=\"8\">"); 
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
            sb.Append("<Column InternalName=\"9\" Priority=\"10\" ColumnNum=\"9\">"); 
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
            // PostalCode is stored as a string of up to 10 characters rather than as a number. It
            // is the only column in the Address-to-Country group marked as indexed.
            sb.Append("<Column InternalName=\"10\" Priority=\"11\" ColumnNum=\"10\">"); 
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
            sb.Append("<Column InternalName=\"11\" Priority=\"12\" ColumnNum=\"11\">"); 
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
            // Latitude and Longitude have columnTypes named after themselves over float storage.
            // Both have a length of 53, both are indexed and both are optional.
            sb.Append("<Column InternalName=\"12\" Priority=\"13\" ColumnNum=\"12\">"); 
            sb.Append("<columnName>Latitude</columnName>"); 
            sb.Append("<columnUIName>Latitude</columnUIName>"); 
            sb.Append("<columnType>Latitude</columnType>"); 
            sb.Append("<columnDBType>float</columnDBType>"); 
            // 53 is the length written for both float columns; it is copied into the XML as given.
            sb.Append("<columnLengthSet>53</columnLengthSet>"); 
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
            sb.Append("<columnCaseSensitive>N</columnCaseSensitive>"); 
            sb.Append("<columnCollation></columnCollation>"); 
            sb.Append("<columnFullText>N</columnFullText>"); 
            sb.Append("<columnVisibleWidth>%ISD_DEFAULT%</columnVisibleWidth>"); 
            sb.Append("<columnTableAliasName></columnTableAliasName>"); 
            sb.Append("<applyLabelText>Y</applyLabelText>"); 
            sb.Append("</Column>"); 
            // Longitude matches Latitude in every flag; only its name, label, type name and
            // numbering differ.
            sb.Append("<Column InternalName=\"13\" Priority=\"14\" ColumnNum=\"13\">"); 
            sb.Append("<columnName>Longitude</columnName>"); 
            sb.Append("<columnUIName>Longitude</columnUIName>"); 
            sb.Append("<columnType>Longitude</columnType>"); 
            sb.Append("<columnDBType>float</columnDBType>"); 
            sb.Append("<columnLengthSet>53</columnLengthSet>"); 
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
            sb.Append("<columnCaseSensitive>N</columnCaseSensitive>"); 
            sb.Append("<columnCollation></columnCollation>"); 
            sb.Append("<columnFullText>N</columnFullText>"); 
            sb.Append("<columnVisibleWidth>%ISD_DEFAULT%</columnVisibleWidth>"); 
            sb.Append("<columnTableAliasName></columnTableAliasName>"); 
            sb.Append("<applyLabelText>Y</applyLabelText>"); 
            sb.Append("</Column>"); 
            // HomePhone allows 24 characters and is kept as a string, like the other contact and
            // address fields.
            sb.Append("<Column InternalName=\"14\" Priority=\"15\" ColumnNum=\"14\">"); 
            sb.Append("<columnName>HomePhone</columnName>"); 
            sb.Append("<columnUIName>Home Phone</columnUIName>"); 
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
            // Extension has the shortest length in the document, 4 characters, and is optional
            // like the rest.
            sb.Append("<Column InternalName=\"15\" Priority=\"16\" ColumnNum=\"15\">"); 
            sb.Append("<columnName>Extension</columnName>"); 
            sb.Append("<columnUIName>Extension</columnUIName>"); 
            sb.Append("<columnType>String</columnType>"); 
            sb.Append("<columnDBType>nvarchar</columnDBType>"); 
            sb.Append("<columnLengthSet>4</columnLengthSet>"); 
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
            // ReportsTo is the only column with a foreign key. Its foreignKey block points at
            // SalesRepID in the SalesRepTable class, the table this definition describes, so each
            // row can refer to another row of the same table. Required and NotNull are both N, so
            // a row may leave this value empty.
            sb.Append("<Column InternalName=\"16\" Priority=\"17\" ColumnNum=\"16\">"); 
            sb.Append("<columnName>ReportsTo</columnName>"); 
            sb.Append("<columnUIName>Reports To</columnUIName>"); 
            sb.Append("<columnType>Number</columnType>"); 
            sb.Append("<columnDBType>int</columnDBType>"); 
            // The 10.0 length matches SalesRepID, the column this one refers to, and both are
            // declared as int.
            sb.Append("<columnLengthSet>10.0</columnLengthSet>"); 
            sb.Append("<columnDefault></columnDefault>"); 
            sb.Append("<columnDBDefault></columnDBDefault>"); 
            sb.Append("<columnIndex>N</columnIndex>"); 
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
            // This foreignKey element sits inside the Column, after applyLabelText and before
            // applyDFKA. It is the only nested block in any Column and must be closed before the
            // Column itself closes.
            sb.Append("<foreignKey>"); 
            // The relationship name is a literal written as given; nothing in this method derives
            // it from the table or column names.
            sb.Append("<columnFKName>EmployeesEmployees</columnFKName>"); 
            // The referenced table is written in the .NET assembly-qualified form: the full type
            // name, a comma, then the assembly name. Because this is a literal, renaming
            // SalesRepTable, its namespace or its assembly leaves this text stale.
            sb.Append("<columnFKTable>RESTfulAPI.Business.SalesRepTable, RESTfulAPI.Business</columnFKTable>"); 
            sb.Append("<columnFKOwner></columnFKOwner>"); 
            // The referenced column is SalesRepID, the primary key defined as column 0 above.
            sb.Append("<columnFKColumn>SalesRepID</columnFKColumn>"); 
            // The display expression is stored in XML, so its double quotes are written as &quot;
            // entities, and the C# literal escapes nothing else here. Once the XML is parsed the
            // expression reads = LastName + ", " + FirstName, so a referenced row shows as "Last,
            // First". The expression names LastName and FirstName, so renaming either column means
            // changing this text too.
            sb.Append("<columnFKColumnDisplay>= LastName + &quot;, &quot; + FirstName</columnFKColumnDisplay>"); 
            // Explicit is the only foreignKeyType value in this document.
            sb.Append("<foreignKeyType>Explicit</foreignKeyType>"); 
            sb.Append("</foreignKey>"); 
            // applyDFKA appears only on this column, after its foreignKey block and as the last
            // child before the closing Column tag.
            sb.Append("<applyDFKA>Y</applyDFKA>"); 
            sb.Append("</Column>"); 
            // Password is typed Password over nvarchar, with a limit of 32 characters, and is
            // optional.
            sb.Append("<Column InternalName=\"17\" Priority=\"18\" ColumnNum=\"17\">"); 
            sb.Append("<columnName>Password</columnName>"); 
            sb.Append("<columnUIName>Password</columnUIName>"); 
            sb.Append("<columnType>Password</columnType>"); 
            sb.Append("<columnDBType>nvarchar</columnDBType>"); 
            sb.Append("<columnLengthSet>32</columnLengthSet>"); 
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
            // Photo is the only image column. Its declared length is the largest in the document,
            // and like all values here it is copied into the XML unchanged.
            sb.Append("<Column InternalName=\"18\" Priority=\"19\" ColumnNum=\"18\">"); 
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
            // Notes is the last column, number 19, typed Very Large String over ntext. Its
            // declared length is second only to Photo's. A column added after it would take
            // InternalName 20, Priority 21 and ColumnNum 20.
            sb.Append("<Column InternalName=\"19\" Priority=\"20\" ColumnNum=\"19\">"); 
            sb.Append("<columnName>Notes</columnName>"); 
            sb.Append("<columnUIName>Notes</columnUIName>"); 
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
            // Closes the final Column. The closing ColumnDefinition tag must come immediately
            // after, because the table-level settings that follow are not children of
            // ColumnDefinition.
            sb.Append("</Column>"); 
            sb.Append("</ColumnDefinition>"); 
            // The table-level elements start here as siblings of ColumnDefinition under the root.
            // TableName, FolderName and TableCodeName all read SalesRep.
            sb.Append("<TableName>SalesRep</TableName>"); 
            sb.Append("<Version></Version>"); 
            sb.Append("<Owner></Owner>"); 
            // The alias is the table name with a trailing underscore added, whereas each column's
            // own columnTableAliasName is empty.
            sb.Append("<TableAliasName>SalesRep_</TableAliasName>"); 
            // ConnectionName names the connection as a literal file name. This method does not
            // open or check it.
            sb.Append("<ConnectionName>DatabaseSouthwind.sdf</ConnectionName>"); 
            // The four record permissions for create, edit, delete and view are all Y. Each
            // carries Source="Database", the same attribute form used on the string columns'
            // case-sensitivity flags.
            sb.Append("<canCreateRecords Source=\"Database\">Y</canCreateRecords>"); 
            sb.Append("<canEditRecords Source=\"Database\">Y</canEditRecords>"); 
            sb.Append("<canDeleteRecords Source=\"Database\">Y</canDeleteRecords>"); 
            sb.Append("<canViewRecords Source=\"Database\">Y</canViewRecords>"); 
            // AppShortName matches the first segment of this class's namespace, RESTfulAPI.
            sb.Append("<AppShortName>RESTfulAPI</AppShortName>"); 
            sb.Append("<FolderName>SalesRep</FolderName>"); 
            sb.Append("<MenuName>Sales Representative</MenuName>"); 
            // QSPath is a relative path made from the folder name and a page named after the
            // table. It is stored as text and not resolved here.
            sb.Append("<QSPath>../SalesRep/SalesRep-QuickSelector.aspx</QSPath>"); 
            // TableCodeName repeats the table name, and the stored-procedure prefix on the next
            // line is written as an empty element.
            sb.Append("<TableCodeName>SalesRep</TableCodeName>"); 
            sb.Append("<TableStoredProcPrefix></TableStoredProcPrefix>"); 
            // Closes the root element. This must remain the final Append so that the cached text
            // forms one complete document.
            sb.Append("</XMLDefinition>");
            // Caches the finished text. ToString produces a new string from the builder, which
            // goes out of scope when the method returns. From this point the field is non-empty,
            // so later calls skip the build entirely.
            _DefinitionString = sb.ToString();
        }

        // Both paths end here and return the field's current value: the freshly built text on the
        // first call and the cached text afterward.
        return _DefinitionString;
    }

    /// <summary>
    /// An empty public constructor. Creating an instance is allowed but adds nothing, because
    /// GetXMLString and its cache are static and use no instance state.
    /// </summary>
    public SalesRepDefinition() {
    }

    /// <summary>
    /// Cache for the built document, shared by all callers in the application domain because it is
    /// static. Its initializer sets the empty string before the class is first used, and
    /// GetXMLString treats that value as "not yet built". The field is private and is assigned only
    /// inside GetXMLString.
    /// </summary>
    private static string _DefinitionString = "";
}
}
