using System;
using BaseClasses.Data;

namespace RESTfulAPI.Business
{

	
// <summary>
// The generated superclass for the <see cref="OrdersTable"></see> class.
// Provides access to the schema information and record data of a database table or view named <c>Orders</c>.
// </summary>
// <remarks>
// The connection details (name, location, etc.) of the database and table (or view) accessed by this class 
// are listed below. 
// To customize, overriding the <see cref="OrdersTable"></see> class.
// 
// <table>
//		<tr>
//			<td><b>Name</b></td><td>NorthwindSqlServer</td>
//			<td><b>Connection Type</b></td><td>Microsoft.Data.SqlClient.SqlConnection, Microsoft.Data.SqlClient, Version=5.1.6.0, Culture=neutral, PublicKeyToken=23ec7fc2d6eaa4a5</td>
//			<td><b>Version</b></td><td>0.7.0</td>
//		</tr>
// </table>
// 
// The schema information encapsulated by this class is as follows:
// <table cellpadding=3 cellspacing=0 border=1 width=100% >
//		<tr>
//			<td width=1%><nobr><b>Column Name</b></nobr></td>
//			<td width=1%><nobr><b>Column Type</b></nobr></td>
//			<td width=1%><nobr><b>Size </b></nobr></td>
//			<td width=1%><nobr><b>Nulls?</b></nobr></td>
//			<td width=1%><nobr><b>Default</b></nobr></td>
//			<td width=1%><nobr><b>Primary<br> Key?</b></nobr></td>
//			<td width=1%><nobr><b>Identity?</b></nobr></td>
//			<td width=1%><nobr><b>Foreign Key</b></nobr></td>
//		</tr>
//		<tr>
//			<td><nobr><code>OrderID</code></nobr></td>
//			<td><nobr><code>INT</code></nobr></td>
//			<td></td>
//			<td><nobr><code>false</code></nobr></td>
//			<td><nobr><code></code></nobr></td>
//			<td><nobr><center><code>true</code><center></nobr></td>
//			<td><nobr><center><code>true</code></center></nobr></td>
//			<td></td>
//		</tr>
//		<tr>
//			<td><nobr><code>CustomerID</code></nobr></td>
//			<td><nobr><code>NCHAR</code></nobr></td>
//			<td><nobr><code>5</code></nobr></td>
//			<td><nobr><code>true</code></nobr></td>
//			<td><nobr><code></code></nobr></td>
//			<td><nobr><center><code>false</code><center></nobr></td>
//			<td><nobr><center><code>false</code></center></nobr></td>
//			<td></td>
//		</tr>
//		<tr>
//			<td><nobr><code>SalesRepID</code></nobr></td>
//			<td><nobr><code>INT</code></nobr></td>
//			<td></td>
//			<td><nobr><code>true</code></nobr></td>
//			<td><nobr><code></code></nobr></td>
//			<td><nobr><center><code>false</code><center></nobr></td>
//			<td><nobr><center><code>false</code></center></nobr></td>
//			<td></td>
//		</tr>
//		<tr>
//			<td><nobr><code>OrderDate</code></nobr></td>
//			<td><nobr><code>DATETIME</code></nobr></td>
//			<td></td>
//			<td><nobr><code>true</code></nobr></td>
//			<td><nobr><code></code></nobr></td>
//			<td><nobr><center><code>false</code><center></nobr></td>
//			<td><nobr><center><code>false</code></center></nobr></td>
//			<td></td>
//		</tr>
//		<tr>
//			<td><nobr><code>RequiredDate</code></nobr></td>
//			<td><nobr><code>DATETIME</code></nobr></td>
//			<td></td>
//			<td><nobr><code>true</code></nobr></td>
//			<td><nobr><code></code></nobr></td>
//			<td><nobr><center><code>false</code><center></nobr></td>
//			<td><nobr><center><code>false</code></center></nobr></td>
//			<td></td>
//		</tr>
//		<tr>
//			<td><nobr><code>ShippedDate</code></nobr></td>
//			<td><nobr><code>DATETIME</code></nobr></td>
//			<td></td>
//			<td><nobr><code>true</code></nobr></td>
//			<td><nobr><code></code></nobr></td>
//			<td><nobr><center><code>false</code><center></nobr></td>
//			<td><nobr><center><code>false</code></center></nobr></td>
//			<td></td>
//		</tr>
//		<tr>
//			<td><nobr><code>ShipVia</code></nobr></td>
//			<td><nobr><code>INT</code></nobr></td>
//			<td></td>
//			<td><nobr><code>true</code></nobr></td>
//			<td><nobr><code></code></nobr></td>
//			<td><nobr><center><code>false</code><center></nobr></td>
//			<td><nobr><center><code>false</code></center></nobr></td>
//			<td></td>
//		</tr>
//		<tr>
//			<td><nobr><code>Freight</code></nobr></td>
//			<td><nobr><code>MONEY</code></nobr></td>
//			<td></td>
//			<td><nobr><code>true</code></nobr></td>
//			<td><nobr><code></code></nobr></td>
//			<td><nobr><center><code>false</code><center></nobr></td>
//			<td><nobr><center><code>false</code></center></nobr></td>
//			<td></td>
//		</tr>
//		<tr>
//			<td><nobr><code>ShipName</code></nobr></td>
//			<td><nobr><code>NVARCHAR</code></nobr></td>
//			<td><nobr><code>40</code></nobr></td>
//			<td><nobr><code>true</code></nobr></td>
//			<td><nobr><code></code></nobr></td>
//			<td><nobr><center><code>false</code><center></nobr></td>
//			<td><nobr><center><code>false</code></center></nobr></td>
//			<td></td>
//		</tr>
//		<tr>
//			<td><nobr><code>ShipAddress</code></nobr></td>
//			<td><nobr><code>NVARCHAR</code></nobr></td>
//			<td><nobr><code>60</code></nobr></td>
//			<td><nobr><code>true</code></nobr></td>
//			<td><nobr><code></code></nobr></td>
//			<td><nobr><center><code>false</code><center></nobr></td>
//			<td><nobr><center><code>false</code></center></nobr></td>
//			<td></td>
//		</tr>
//		<tr>
//			<td><nobr><code>ShipCity</code></nobr></td>
//			<td><nobr><code>NVARCHAR</code></nobr></td>
//			<td><nobr><code>15</code></nobr></td>
//			<td><nobr><code>true</code></nobr></td>
//			<td><nobr><code></code></nobr></td>
//			<td><nobr><center><code>false</code><center></nobr></td>
//			<td><nobr><center><code>false</code></center></nobr></td>
//			<td></td>
//		</tr>
//		<tr>
//			<td><nobr><code>ShipRegion</code></nobr></td>
//			<td><nobr><code>NVARCHAR</code></nobr></td>
//			<td><nobr><code>15</code></nobr></td>
//			<td><nobr><code>true</code></nobr></td>
//			<td><nobr><code></code></nobr></td>
//			<td><nobr><center><code>false</code><center></nobr></td>
//			<td><nobr><center><code>false</code></center></nobr></td>
//			<td></td>
//		</tr>
//		<tr>
//			<td><nobr><code>ShipPostalCode</code></nobr></td>
//			<td><nobr><code>NVARCHAR</code></nobr></td>
//			<td><nobr><code>10</code></nobr></td>
//			<td><nobr><code>true</code></nobr></td>
//			<td><nobr><code></code></nobr></td>
//			<td><nobr><center><code>false</code><center></nobr></td>
//			<td><nobr><center><code>false</code></center></nobr></td>
//			<td></td>
//		</tr>
//		<tr>
//			<td><nobr><code>ShipCountry</code></nobr></td>
//			<td><nobr><code>NVARCHAR</code></nobr></td>
//			<td><nobr><code>50</code></nobr></td>
//			<td><nobr><code>true</code></nobr></td>
//			<td><nobr><code></code></nobr></td>
//			<td><nobr><center><code>false</code><center></nobr></td>
//			<td><nobr><center><code>false</code></center></nobr></td>
//			<td></td>
//		</tr>
//		<tr>
//			<td><nobr><code>CreatedBy</code></nobr></td>
//			<td><nobr><code>INT</code></nobr></td>
//			<td></td>
//			<td><nobr><code>false</code></nobr></td>
//			<td><nobr><code></code></nobr></td>
//			<td><nobr><center><code>false</code><center></nobr></td>
//			<td><nobr><center><code>false</code></center></nobr></td>
//			<td></td>
//		</tr>
//		<tr>
//			<td><nobr><code>CreatedOn</code></nobr></td>
//			<td><nobr><code>DATETIME</code></nobr></td>
//			<td></td>
//			<td><nobr><code>false</code></nobr></td>
//			<td><nobr><code></code></nobr></td>
//			<td><nobr><center><code>false</code><center></nobr></td>
//			<td><nobr><center><code>false</code></center></nobr></td>
//			<td></td>
//		</tr>
//		<tr>
//			<td><nobr><code>UpdatedBy</code></nobr></td>
//			<td><nobr><code>INT</code></nobr></td>
//			<td></td>
//			<td><nobr><code>false</code></nobr></td>
//			<td><nobr><code></code></nobr></td>
//			<td><nobr><center><code>false</code><center></nobr></td>
//			<td><nobr><center><code>false</code></center></nobr></td>
//			<td></td>
//		</tr>
//		<tr>
//			<td><nobr><code>UpdatedOn</code></nobr></td>
//			<td><nobr><code>DATETIME</code></nobr></td>
//			<td></td>
//			<td><nobr><code>false</code></nobr></td>
//			<td><nobr><code></code></nobr></td>
//			<td><nobr><center><code>false</code></center></nobr></td>
//			<td><nobr><center><code>false</code></center></nobr></td>
//			<td></td>
//		</tr>
// </table>
// </remarks>
// <seealso cref="OrdersRecord"></seealso>
// <seealso cref="RESTfulAPI.Business.OrdersTable"></seealso>
// <seealso cref="OrdersDefinition"></seealso>
[System.Serializable()]
public class BaseOrdersTable : PrimaryKeyTable
{

	// (Utilized only in constructor.)
	private readonly string TableDefinitionString = OrdersDefinition.GetXMLString();

	// ---------- CONSTRUCTOR ----------------------------------------------
	protected BaseOrdersTable()
    {
        // Called from the constructor, so an override runs before any field of a derived class is
        // set.
        Initialize();
	}

	protected virtual void Initialize()
	{
		{
			// TableDefinitionString is a field initializer and is already set when the constructor
			// runs Initialize.
			XmlTableDefinition xmlDef = new XmlTableDefinition(TableDefinitionString);
			TableDefinition = new TableDefinition();
			this.TableDefinition.TableClassName = System.Reflection.Assembly.CreateQualifiedName("RESTfulAPI.Business", "RESTfulAPI.Business.OrdersTable");
		
			// Initialize columns, keys and relationships that belong to this table
			xmlDef.InitializeTableDefinition(this.TableDefinition);
			// The connection name has to be read from the XML before the adapter below is created,
			// because the adapter is given that name.
			this.ConnectionName = xmlDef.GetConnectionName();
			this.RecordClassName = System.Reflection.Assembly.CreateQualifiedName("RESTfulAPI.Business", "RESTfulAPI.Business.OrdersRecord");
			this.ApplicationName = "RESTfulAPI";

			this.DataAdapter = new RESTfulAPI.Data.OrdersSqlTable();
			((RESTfulAPI.Data.OrdersSqlTable)this.DataAdapter).ConnectionName = this.ConnectionName;
			// The adapter's metadata is copied into the definition, so the adapter must be created
			// first.
			this.TableDefinition.AdapterMetaData = this.DataAdapter.AdapterMetaData;



			this.OrderIDColumn.CodeName = "OrderID";

			this.CustomerIDColumn.CodeName = "CustomerID";

			this.SalesRepIDColumn.CodeName = "SalesRepID";

			this.OrderDateColumn.CodeName = "OrderDate";

			this.RequiredDateColumn.CodeName = "RequiredDate";

			this.ShippedDateColumn.CodeName = "ShippedDate";

			this.ShipViaColumn.CodeName = "ShipVia";

			this.FreightColumn.CodeName = "Freight";

			this.ShipNameColumn.CodeName = "ShipName";

			this.ShipAddressColumn.CodeName = "ShipAddress";

			this.ShipCityColumn.CodeName = "ShipCity";

			this.ShipRegionColumn.CodeName = "ShipRegion";

			this.ShipPostalCodeColumn.CodeName = "ShipPostalCode";

			this.ShipCountryColumn.CodeName = "ShipCountry";

			this.CreatedByColumn.CodeName = "CreatedBy";

			this.CreatedOnColumn.CodeName = "CreatedOn";

			this.UpdatedByColumn.CodeName = "UpdatedBy";

			this.UpdatedOnColumn.CodeName = "UpdatedOn";




		}
	}







	// ---------- COLUMN ACCESS --------------------------------------------
	
	/// <summary>
	/// Gets the <see cref="NumberColumn"></see>,<see cref="OrdersTable.OrderID"> OrderID</see> for this table.
	/// Database type: <c>Int,10:0</c>.
	/// </summary>
	public NumberColumn OrderIDColumn
	{
		get
		{
			// The column index comes from the order of columns in the XML definition; inserting or
			// reordering a column there shifts every index and breaks these casts.
			return (NumberColumn)this.TableDefinition.ColumnList[0];
		}

	}

	/// <summary>
	/// Gets the <see cref="NumberColumn"></see>,<see cref="OrdersTable.OrderID"> OrderID</see> for this table.
	/// Database type: <c>Int,10:0</c>.
	/// </summary>
	public static NumberColumn OrderID
	{
		get
		{
			// The static accessors go through the shared OrdersTable instance, so every caller
			// sees the same column objects.
			return OrdersTable.Instance.OrderIDColumn;
		}
	}




	/// <summary>
	/// Gets the <see cref="StringColumn"></see>,<see cref="OrdersTable.CustomerID"> CustomerID</see> for this table.
	/// Database type: <c>NChar,5:0</c>.
	/// </summary>
	public StringColumn CustomerIDColumn
	{
		get
		{
			return (StringColumn)this.TableDefinition.ColumnList[1];
		}

	}

	/// <summary>
	/// Gets the <see cref="StringColumn"></see>,<see cref="OrdersTable.CustomerID"> CustomerID</see> for this table.
	/// Database type: <c>NChar,5:0</c>.
	/// </summary>
	public static StringColumn CustomerID
	{
		get
		{
			return OrdersTable.Instance.CustomerIDColumn;
		}
	}




	/// <summary>
	/// Gets the <see cref="NumberColumn"></see>,<see cref="OrdersTable.SalesRepID"> SalesRepID</see> for this table.
	/// Database type: <c>Int,10:0</c>.
	/// </summary>
	public NumberColumn SalesRepIDColumn
	{
		get
		{
			return (NumberColumn)this.TableDefinition.ColumnList[2];
		}

	}

	/// <summary>
	/// Gets the <see cref="NumberColumn"></see>,<see cref="OrdersTable.SalesRepID"> SalesRepID</see> for this table.
	/// Database type: <c>Int,10:0</c>.
	/// </summary>
	public static NumberColumn SalesRepID
	{
		get
		{
			return OrdersTable.Instance.SalesRepIDColumn;
		}
	}




	/// <summary>
	/// Gets the <see cref="DateColumn"></see>,<see cref="OrdersTable.OrderDate"> OrderDate</see> for this table.
	/// Database type: <c>DateTime,16:0</c>.
	/// </summary>
	public DateColumn OrderDateColumn
	{
		get
		{
			return (DateColumn)this.TableDefinition.ColumnList[3];
		}

	}

	/// <summary>
	/// Gets the <see cref="DateColumn"></see>,<see cref="OrdersTable.OrderDate"> OrderDate</see> for this table.
	/// Database type: <c>DateTime,16:0</c>.
	/// </summary>
	public static DateColumn OrderDate
	{
		get
		{
			return OrdersTable.Instance.OrderDateColumn;
		}
	}




	/// <summary>
	/// Gets the <see cref="DateColumn"></see>,<see cref="OrdersTable.RequiredDate"> RequiredDate</see> for this table.
	/// Database type: <c>DateTime,16:0</c>.
	/// </summary>
	public DateColumn RequiredDateColumn
	{
		get
		{
			return (DateColumn)this.TableDefinition.ColumnList[4];
		}

	}

	/// <summary>
	/// Gets the <see cref="DateColumn"></see>,<see cref="OrdersTable.RequiredDate"> RequiredDate</see> for this table.
	/// Database type: <c>DateTime,16:0</c>.
	/// </summary>
	public static DateColumn RequiredDate
	{
		get
		{
			return OrdersTable.Instance.RequiredDateColumn;
		}
	}




	/// <summary>
	/// Gets the <see cref="DateColumn"></see>,<see cref="OrdersTable.ShippedDate"> ShippedDate</see> for this table.
	/// Database type: <c>DateTime,16:0</c>.
	/// </summary>
	public DateColumn ShippedDateColumn
	{
		get
		{
			return (DateColumn)this.TableDefinition.ColumnList[5];
		}

	}

	/// <summary>
	/// Gets the <see cref="DateColumn"></see>,<see cref="OrdersTable.ShippedDate"> ShippedDate</see> for this table.
	/// Database type: <c>DateTime,16:0</c>.
	/// </summary>
	public static DateColumn ShippedDate
	{
		get
		{
			return OrdersTable.Instance.ShippedDateColumn;
		}
	}




	/// <summary>
	/// Gets the <see cref="NumberColumn"></see>,<see cref="OrdersTable.ShipVia"> ShipVia</see> for this table.
	/// Database type: <c>Int,10:0</c>.
	/// </summary>
	public NumberColumn ShipViaColumn
	{
		get
		{
			return (NumberColumn)this.TableDefinition.ColumnList[6];
		}

	}

	/// <summary>
	/// Gets the <see cref="NumberColumn"></see>,<see cref="OrdersTable.ShipVia"> ShipVia</see> for this table.
	/// Database type: <c>Int,10:0</c>.
	/// </summary>
	public static NumberColumn ShipVia
	{
		get
		{
			return OrdersTable.Instance.ShipViaColumn;
		}
	}




	/// <summary>
	/// Gets the <see cref="CurrencyColumn"></see>,<see cref="OrdersTable.Freight"> Freight</see> for this table.
	/// Database type: <c>Money,21:0</c>.
	/// </summary>
	public CurrencyColumn FreightColumn
	{
		get
		{
			return (CurrencyColumn)this.TableDefinition.ColumnList[7];
		}

	}

	/// <summary>
	/// Gets the <see cref="CurrencyColumn"></see>,<see cref="OrdersTable.Freight"> Freight</see> for this table.
	/// Database type: <c>Money,21:0</c>.
	/// </summary>
	public static CurrencyColumn Freight
	{
		get
		{
			return OrdersTable.Instance.FreightColumn;
		}
	}




	/// <summary>
	/// Gets the <see cref="StringColumn"></see>,<see cref="OrdersTable.ShipName"> ShipName</see> for this table.
	/// Database type: <c>NVarChar,40:0</c>.
	/// </summary>
	public StringColumn ShipNameColumn
	{
		get
		{
			return (StringColumn)this.TableDefinition.ColumnList[8];
		}

	}

	/// <summary>
	/// Gets the <see cref="StringColumn"></see>,<see cref="OrdersTable.ShipName"> ShipName</see> for this table.
	/// Database type: <c>NVarChar,40:0</c>.
	/// </summary>
	public static StringColumn ShipName
	{
		get
		{
			return OrdersTable.Instance.ShipNameColumn;
		}
	}




	/// <summary>
	/// Gets the <see cref="StringColumn"></see>,<see cref="OrdersTable.ShipAddress"> ShipAddress</see> for this table.
	/// Database type: <c>NVarChar,60:0</c>.
	/// </summary>
	public StringColumn ShipAddressColumn
	{
		get
		{
			return (StringColumn)this.TableDefinition.ColumnList[9];
		}

	}

	/// <summary>
	/// Gets the <see cref="StringColumn"></see>,<see cref="OrdersTable.ShipAddress"> ShipAddress</see> for this table.
	/// Database type: <c>NVarChar,60:0</c>.
	/// </summary>
	public static StringColumn ShipAddress
	{
		get
		{
			return OrdersTable.Instance.ShipAddressColumn;
		}
	}




	/// <summary>
	/// Gets the <see cref="StringColumn"></see>,<see cref="OrdersTable.ShipCity"> ShipCity</see> for this table.
	/// Database type: <c>NVarChar,15:0</c>.
	/// </summary>
	public StringColumn ShipCityColumn
	{
		get
		{
			return (StringColumn)this.TableDefinition.ColumnList[10];
		}

	}

	/// <summary>
	/// Gets the <see cref="StringColumn"></see>,<see cref="OrdersTable.ShipCity"> ShipCity</see> for this table.
	/// Database type: <c>NVarChar,15:0</c>.
	/// </summary>
	public static StringColumn ShipCity
	{
		get
		{
			return OrdersTable.Instance.ShipCityColumn;
		}
	}




	/// <summary>
	/// Gets the <see cref="StringColumn"></see>,<see cref="OrdersTable.ShipRegion"> ShipRegion</see> for this table.
	/// Database type: <c>NVarChar,15:0</c>.
	/// </summary>
	public StringColumn ShipRegionColumn
	{
		get
		{
			return (StringColumn)this.TableDefinition.ColumnList[11];
		}

	}

	/// <summary>
	/// Gets the <see cref="StringColumn"></see>,<see cref="OrdersTable.ShipRegion"> ShipRegion</see> for this table.
	/// Database type: <c>NVarChar,15:0</c>.
	/// </summary>
	public static StringColumn ShipRegion
	{
		get
		{
			return OrdersTable.Instance.ShipRegionColumn;
		}
	}




	/// <summary>
	/// Gets the <see cref="StringColumn"></see>,<see cref="OrdersTable.ShipPostalCode"> ShipPostalCode</see> for this table.
	/// Database type: <c>NVarChar,10:0</c>.
	/// </summary>
	public StringColumn ShipPostalCodeColumn
	{
		get
		{
			return (StringColumn)this.TableDefinition.ColumnList[12];
		}

	}

	/// <summary>
	/// Gets the <see cref="StringColumn"></see>,<see cref="OrdersTable.ShipPostalCode"> ShipPostalCode</see> for this table.
	/// Database type: <c>NVarChar,10:0</c>.
	/// </summary>
	public static StringColumn ShipPostalCode
	{
		get
		{
			return OrdersTable.Instance.ShipPostalCodeColumn;
		}
	}




	/// <summary>
	/// Gets the <see cref="StringColumn"></see>,<see cref="OrdersTable.ShipCountry"> ShipCountry</see> for this table.
	/// Database type: <c>NVarChar,50:0</c>.
	/// </summary>
	public StringColumn ShipCountryColumn
	{
		get
		{
			return (StringColumn)this.TableDefinition.ColumnList[13];
		}

	}

	/// <summary>
	/// Gets the <see cref="StringColumn"></see>,<see cref="OrdersTable.ShipCountry"> ShipCountry</see> for this table.
	/// Database type: <c>NVarChar,50:0</c>.
	/// </summary>
	public static StringColumn ShipCountry
	{
		get
		{
			return OrdersTable.Instance.ShipCountryColumn;
		}
	}




	/// <summary>
	/// Gets the <see cref="NumberColumn"></see>,<see cref="OrdersTable.CreatedBy"> CreatedBy</see> for this table.
	/// Database type: <c>Int,10:0</c>.
	/// </summary>
	public NumberColumn CreatedByColumn
	{
		get
		{
			return (NumberColumn)this.TableDefinition.ColumnList[14];
		}

	}

	/// <summary>
	/// Gets the <see cref="NumberColumn"></see>,<see cref="OrdersTable.CreatedBy"> CreatedBy</see> for this table.
	/// Database type: <c>Int,10:0</c>.
	/// </summary>
	public static NumberColumn CreatedBy
	{
		get
		{
			return OrdersTable.Instance.CreatedByColumn;
		}
	}




	/// <summary>
	/// Gets the <see cref="DateColumn"></see>,<see cref="OrdersTable.CreatedOn"> CreatedOn</see> for this table.
	/// Database type: <c>DateTime,16:0</c>.
	/// </summary>
	public DateColumn CreatedOnColumn
	{
		get
		{
			return (DateColumn)this.TableDefinition.ColumnList[15];
		}

	}

	/// <summary>
	/// Gets the <see cref="DateColumn"></see>,<see cref="OrdersTable.CreatedOn"> CreatedOn</see> for this table.
	/// Database type: <c>DateTime,16:0</c>.
	/// </summary>
	public static DateColumn CreatedOn
	{
		get
		{
			return OrdersTable.Instance.CreatedOnColumn;
		}
	}




	/// <summary>
	/// Gets the <see cref="NumberColumn"></see>,<see cref="OrdersTable.UpdatedBy"> UpdatedBy</see> for this table.
	/// Database type: <c>Int,10:0</c>.
	/// </summary>
	public NumberColumn UpdatedByColumn
	{
		get
		{
			return (NumberColumn)this.TableDefinition.ColumnList[16];
		}

	}

	/// <summary>
	/// Gets the <see cref="NumberColumn"></see>,<see cref="OrdersTable.UpdatedBy"> UpdatedBy</see> for this table.
	/// Database type: <c>Int,10:0</c>.
	/// </summary>
	public static NumberColumn UpdatedBy
	{
		get
		{
			return OrdersTable.Instance.UpdatedByColumn;
		}
	}




	/// <summary>
	/// Gets the <see cref="DateColumn"></see>,<see cref="OrdersTable.UpdatedOn"> UpdatedOn</see> for this table.
	/// Database type: <c>DateTime,16:0</c>.
	/// </summary>
	public DateColumn UpdatedOnColumn
	{
		get
		{
			return (DateColumn)this.TableDefinition.ColumnList[17];
		}

	}

	/// <summary>
	/// Gets the <see cref="DateColumn"></see>,<see cref="OrdersTable.UpdatedOn"> UpdatedOn</see> for this table.
	/// Database type: <c>DateTime,16:0</c>.
	/// </summary>
	public static DateColumn UpdatedOn
	{
		get
		{
			return OrdersTable.Instance.UpdatedOnColumn;
		}
	}







	// ---------- FETCHER METHODS -----------------------------------------

	public static OrdersRecord[] GetRecords(string where)
	{
		// 1073741824 is 2^30, used as a page size large enough to return every row in one page at
		// index 0.
		return GetRecords(where, null, 0, 1073741824);
	}
	
	public static OrdersRecord[] GetRecords(BaseFilter join, string where)
	{
		return GetRecords(join, where, null, 0, 1073741824);
	}
	
	public static OrdersRecord[] GetRecords(string where, OrderBy orderBy)
	{
		return GetRecords(where, orderBy, 0, 1073741824);
	}
	
	public static OrdersRecord[] GetRecords(BaseFilter join, string where, OrderBy orderBy)
	{
		return GetRecords(join, where, orderBy, 0, 1073741824);
	}
	
	public static OrdersRecord[] GetRecords(string where, OrderBy orderBy, int pageIndex, int pageSize)
	{
		SqlFilter sqlFilter = null;
		// A null or whitespace-only condition becomes a null filter, which returns all rows rather
		// than failing on an empty SQL condition.
		if (where != null && where.Trim() != "")
		{
			sqlFilter = new SqlFilter(where);
		}

		BaseFilter join = null;
		System.Collections.ArrayList __recordList = OrdersTable.Instance.GetRecordList(join, sqlFilter, null, orderBy, pageIndex, pageSize);
		// The ArrayList is converted to a typed array through the record type's name; renaming or
		// moving OrdersRecord makes Type.GetType return null here.
		return (OrdersRecord[])(__recordList.ToArray(Type.GetType("RESTfulAPI.Business.OrdersRecord")));
	}

	public static OrdersRecord[] GetRecords(BaseFilter join, string where, OrderBy orderBy, int pageIndex, int pageSize)
	{

		SqlFilter sqlFilter = null;
		if (where != null && where.Trim() != "")
		{
			sqlFilter = new SqlFilter(where);
		}
		System.Collections.ArrayList __recordList = OrdersTable.Instance.GetRecordList(join, sqlFilter, null, orderBy, pageIndex, pageSize);
		return (OrdersRecord[])(__recordList.ToArray(Type.GetType("RESTfulAPI.Business.OrdersRecord")));		
	}

	public static OrdersRecord[] GetRecords(WhereClause where, OrderBy orderBy, int pageIndex, int pageSize)
	{
		BaseFilter join = null;
		// The WhereClause overloads call GetFilter without a null check, so a null WhereClause
		// throws; pass an empty clause for no filter.
		System.Collections.ArrayList __recordList = OrdersTable.Instance.GetRecordList(join, where.GetFilter(), null, orderBy, pageIndex, pageSize);
		return (OrdersRecord[])(__recordList.ToArray(Type.GetType("RESTfulAPI.Business.OrdersRecord")));		
	}
	
	public static OrdersRecord[] GetRecords(BaseFilter join, WhereClause where, OrderBy orderBy, int pageIndex, int pageSize)
	{
		System.Collections.ArrayList __recordList= OrdersTable.Instance.GetRecordList(join, where.GetFilter(), null, orderBy, pageIndex, pageSize);
		return (OrdersRecord[])(__recordList.ToArray(Type.GetType("RESTfulAPI.Business.OrdersRecord")));
	}

	public static OrdersRecord[] GetRecords(WhereClause where, OrderBy orderBy, int pageIndex, int pageSize, ref int totalRecords)
	{
		BaseFilter join = null;
		// totalRecords is filled with the unpaged match count so callers can compute page numbers;
		// for example 45 matches at a page size of 20 gives 3 pages.
		System.Collections.ArrayList __recordList = OrdersTable.Instance.GetRecordList(join, where.GetFilter(), null, orderBy, pageIndex, pageSize, ref totalRecords);
		return (OrdersRecord[])(__recordList.ToArray(Type.GetType("RESTfulAPI.Business.OrdersRecord")));		
	}
	
	public static OrdersRecord[] GetRecords(BaseFilter join, WhereClause where, OrderBy orderBy, int pageIndex, int pageSize, ref int totalRecords)
	{
		System.Collections.ArrayList __recordList= OrdersTable.Instance.GetRecordList(join, where.GetFilter(), null, orderBy, pageIndex, pageSize, ref totalRecords);
		return (OrdersRecord[])(__recordList.ToArray(Type.GetType("RESTfulAPI.Business.OrdersRecord")));
	}

	public static int PostGetRecordCount(SqlBuilderColumnSelection selectCols, BaseFilter join, BaseFilter finalFilter)
	{
		
		return (int)OrdersTable.Instance.GetCountResponseForPost( OrdersTable.Instance.TableDefinition, selectCols, join,finalFilter);
	}

	public static System.Collections.ArrayList PostGetRecordList(SqlBuilderColumnSelection requestedSelection, SqlBuilderColumnSelection workingSelection, SqlBuilderColumnSelection distinctSelection, BaseFilter join, BaseFilter filter, GroupBy groupBy, OrderBy sortOrder, int startIndex, int count, ref int totalCount, bool fromDataSource, KeylessVirtualTable table = null, bool isGetColumnValues = false)
	{

		System.Collections.ArrayList __recordList = null;
		// A null table queries this table's own definition; a supplied keyless virtual table is
		// used as the data source instead.
		if (table == null)
		{
			__recordList = OrdersTable.Instance.GetRecordListResponseForPost(OrdersTable.Instance.TableDefinition, requestedSelection,  workingSelection, distinctSelection, join, filter, groupBy, sortOrder, startIndex, count, ref totalCount, fromDataSource, isGetColumnValues);

		}
		else if (table != null)
		{
			__recordList = table.GetDataSourceResponseForPost(requestedSelection,  workingSelection, distinctSelection, join, filter, groupBy, sortOrder, startIndex, count, ref totalCount, true);
		}
		return __recordList;
		
	}




	public static int GetRecordCount(string where) 
	{
		SqlFilter sqlFilter = null;
		if (where != null && where.Trim() != "")
		{
			sqlFilter = new SqlFilter(where);
		}
		return (int)OrdersTable.Instance.GetRecordListCount(null, sqlFilter, null, null);
	}
	
	public static int GetRecordCount(BaseFilter join, string where) 
	{
		SqlFilter sqlFilter = null;
		if (where != null && where.Trim() != "")
		{
			sqlFilter = new SqlFilter(where);
		}
		return (int)OrdersTable.Instance.GetRecordListCount(join, sqlFilter, null, null);
	}
	
	public static int GetRecordCount(WhereClause where)
	{
		return (int)OrdersTable.Instance.GetRecordListCount(null, where.GetFilter(), null, null);
	}
	
	public static int GetRecordCount(BaseFilter join, WhereClause where)
	{
		return (int)OrdersTable.Instance.GetRecordListCount(join, where.GetFilter(), null, null);
	}



	public static OrdersRecord GetRecord(string where)
	{
		OrderBy orderBy = null;
		return GetRecord(where, orderBy);
	}
	
	public static OrdersRecord GetRecord(BaseFilter join, string where)
	{
		OrderBy orderBy = null;
		return GetRecord(join, where, orderBy);
	}
	
	public static OrdersRecord GetRecord(string where, OrderBy orderBy)
	{
		SqlFilter sqlFilter = null;
		if (where != null && where.Trim() != "")
		{
			sqlFilter = new SqlFilter(where);
		}

		BaseFilter join = null;
		// Only the first row of page 0 with page size 1 is fetched; with no orderBy, which
		// matching row comes back is not fixed. Null means no match.
		System.Collections.ArrayList __recordList = OrdersTable.Instance.GetRecordList(join, sqlFilter, null, orderBy, 0, 1);
		OrdersRecord record = null;
		if (__recordList.Count>0)
		{
			record = (OrdersRecord)(__recordList[0]);
		}
		return record;
	}
	
	public static OrdersRecord GetRecord(BaseFilter join, string where, OrderBy orderBy)
	{
		SqlFilter sqlFilter = null;
		if (where != null && where.Trim() != "")
		{
			sqlFilter = new SqlFilter(where);
		}
		System.Collections.ArrayList __recordList = OrdersTable.Instance.GetRecordList(join, sqlFilter, null, orderBy, 0, 1);
		OrdersRecord record = null;
		if (__recordList.Count>0)
		{
			record = (OrdersRecord)(__recordList[0]);
		}
		return record;
	}

	public static string[] GetValues(BaseColumn col, WhereClause where, OrderBy orderBy, int maxItems)
	{
		// The flag values differ from the statistics selections below, which use (false, false);
		// keep them as they are when copying these calls.
		SqlBuilderColumnSelection sbcs = new SqlBuilderColumnSelection(false, true);
		sbcs.AddColumn(col);
		return OrdersTable.Instance.GetColumnValues(sbcs, null, where.GetFilter() , null,orderBy, 0, maxItems);
	}
	
	public static string[] GetValues(BaseColumn col, BaseFilter join, WhereClause where, OrderBy orderBy, int maxItems)
	{
		SqlBuilderColumnSelection sbcs = new SqlBuilderColumnSelection(false, true);
		sbcs.AddColumn(col);
		return OrdersTable.Instance.GetColumnValues(sbcs, join, where.GetFilter() , null,orderBy, 0, maxItems);
	}

	public static System.Data.DataTable GetDataTable(string where)
	{
		OrdersRecord[] recs = GetRecords(where);
		// This loads every matching record into memory before building the DataTable, with no
		// paging unless an overload passes one.
		return OrdersTable.Instance.CreateDataTable(recs, null);
	}

	public static System.Data.DataTable GetDataTable(BaseFilter join, string where)
	{
		OrdersRecord[] recs = GetRecords(join, where);
		return OrdersTable.Instance.CreateDataTable(recs, null);
	}

	public static System.Data.DataTable GetDataTable(string where, OrderBy orderBy)
	{
		OrdersRecord[] recs = GetRecords(where, orderBy);
		return OrdersTable.Instance.CreateDataTable(recs, null);
	}

	public static System.Data.DataTable GetDataTable(BaseFilter join, string where, OrderBy orderBy)
	{
		OrdersRecord[] recs = GetRecords(join, where, orderBy);
		return OrdersTable.Instance.CreateDataTable(recs, null);
	}

	public static System.Data.DataTable GetDataTable(string where, OrderBy orderBy, int pageIndex, int pageSize)
	{
		OrdersRecord[] recs = GetRecords(where, orderBy, pageIndex, pageSize);
		return OrdersTable.Instance.CreateDataTable(recs, null);
	}


	public static System.Data.DataTable GetDataTable(BaseFilter join, string where, OrderBy orderBy, int pageIndex, int pageSize)
	{
		OrdersRecord[] recs = GetRecords(join, where, orderBy, pageIndex, pageSize);
		return OrdersTable.Instance.CreateDataTable(recs, null);
	}

	public static void DeleteRecords(string where)
	{
		// A null or blank condition deletes nothing rather than everything; this is the opposite
		// of the fetch methods, where blank means no filter.
		if (where == null || where.Trim() == "")
		{
			return;
		}
		SqlFilter sqlFilter = new SqlFilter(where);
		OrdersTable.Instance.DeleteRecordList(sqlFilter);
	}



	public static string Export(string where)
	{
		// construct where based on parameter
		SqlFilter sqlFilter = null;
		if (where != null && where.Trim() != "")
		{
			sqlFilter = new SqlFilter(where);
		}

		return OrdersTable.Instance.ExportRecordData(sqlFilter);
	}

	public static string Export(WhereClause where)
	{
		BaseFilter whereFilter = null;
		// A null WhereClause exports all records; the string overload does the same for a blank
		// condition.
		if (where != null)
			whereFilter = where.GetFilter();

		return OrdersTable.Instance.ExportRecordData(whereFilter);
	}



	public static string GetSum(BaseColumn col, WhereClause where, OrderBy orderBy, int pageIndex, int pageSize)
	{
		SqlBuilderColumnSelection sbcs = new SqlBuilderColumnSelection(false, false);
		// The sum is returned as a string computed over the given page only, not over every match.
		sbcs.AddColumn(col, SqlBuilderColumnOperation.OperationType.Sum);
		return OrdersTable.Instance.GetColumnStatistics(sbcs, null, where.GetFilter() , null, orderBy, pageIndex, pageSize);
	}
	
	public static string GetSum(BaseColumn col, BaseFilter join, WhereClause where, OrderBy orderBy, int pageIndex, int pageSize)
	{
		SqlBuilderColumnSelection sbcs = new SqlBuilderColumnSelection(false, false);
		sbcs.AddColumn(col, SqlBuilderColumnOperation.OperationType.Sum);
		return OrdersTable.Instance.GetColumnStatistics(sbcs, join, where.GetFilter(), null, orderBy, pageIndex, pageSize);
	}



	public static string GetCount(BaseColumn col, WhereClause where, OrderBy orderBy, int pageIndex, int pageSize)
	{
		SqlBuilderColumnSelection sbcs = new SqlBuilderColumnSelection(false, false);
		// The count here covers the given page and column; GetRecordCount counts all matching
		// rows.
		sbcs.AddColumn(col, SqlBuilderColumnOperation.OperationType.Count);
		return OrdersTable.Instance.GetColumnStatistics(sbcs, null, where.GetFilter(), null, orderBy, pageIndex, pageSize);
	}
	
	public static string GetCount(BaseColumn col, BaseFilter join, WhereClause where, OrderBy orderBy, int pageIndex, int pageSize)
	{
		SqlBuilderColumnSelection sbcs = new SqlBuilderColumnSelection(false, false);
		sbcs.AddColumn(col, SqlBuilderColumnOperation.OperationType.Count);
		return OrdersTable.Instance.GetColumnStatistics(sbcs, join, where.GetFilter(), null, orderBy, pageIndex, pageSize);
	}

		


	public static BaseClasses.Data.BaseColumn[] GetColumns()
	{
		// This is the definition's own column array, so changes made by callers affect every user
		// of the table.
		return OrdersTable.Instance.TableDefinition.Columns;
	}

	public static BaseClasses.Data.ColumnList GetColumnList()
	{
		return OrdersTable.Instance.TableDefinition.ColumnList;
	}

	// -------------------------------------------- Add By Template --------------------------------------------


	
	public static BaseClasses.IRecord CreateNewRecord()
	{
		return OrdersTable.Instance.CreateRecord();
	}

	public static BaseClasses.IRecord CreateNewRecord(string tempId)
	{
		return OrdersTable.Instance.CreateRecord(tempId);
	}

	public static bool isReadOnlyColumn(string columnName)
	{
		BaseColumn col = GetColumn(columnName);
		if (col != null)
		{
			return col.IsValuesReadOnly;
		}

		// An unknown column name is treated as read-only so callers never write to a column they
		// cannot resolve.
		return true;
	}

	public static BaseClasses.Data.BaseColumn GetColumn(string uniqueColumnName)
	{
		return OrdersTable.Instance.TableDefinition.ColumnList.GetByUniqueName(uniqueColumnName);
	}

	public static BaseClasses.Data.BaseColumn GetColumnByName(string name)
	{
		return OrdersTable.Instance.TableDefinition.ColumnList.GetByInternalName(name);
	}



	// -------------------------------------------- Add new key By Template --------------------------------------------

	public static OrdersRecord GetRecord(string id,bool bMutable)
	{
		// bMutable is passed through to the base fetch; false is the read-only form used for
		// existence checks.
		return (OrdersRecord)OrdersTable.Instance.GetRecordData(id, bMutable);
	}

	public static OrdersRecord GetRecord(KeyValue id,bool bMutable) 
	{
		return (OrdersRecord)OrdersTable.Instance.GetRecordData(id, bMutable);
	}

	public KeyValue NewRecord(string CustomerIDValue, string SalesRepIDValue, string OrderDateValue, string RequiredDateValue, string ShippedDateValue, string ShipViaValue, string FreightValue, string ShipNameValue, string ShipAddressValue, string ShipCityValue, string ShipRegionValue, string ShipPostalCodeValue, string ShipCountryValue, string CreatedByValue, string CreatedOnValue, string UpdatedByValue, string UpdatedOnValue)
	{
		// CreateRecord is called on this instance, not the static Instance; values are set as
		// strings and converted by each column, so a text that will not parse fails when the
		// record is set or created.
		BaseClasses.IPrimaryKeyRecord rec = (BaseClasses.IPrimaryKeyRecord)this.CreateRecord();

		rec.SetString(CustomerIDValue, CustomerIDColumn);
		rec.SetString(SalesRepIDValue, SalesRepIDColumn);
		rec.SetString(OrderDateValue, OrderDateColumn);
		rec.SetString(RequiredDateValue, RequiredDateColumn);
		rec.SetString(ShippedDateValue, ShippedDateColumn);
		rec.SetString(ShipViaValue, ShipViaColumn);
		rec.SetString(FreightValue, FreightColumn);
		rec.SetString(ShipNameValue, ShipNameColumn);
		rec.SetString(ShipAddressValue, ShipAddressColumn);
		rec.SetString(ShipCityValue, ShipCityColumn);
		rec.SetString(ShipRegionValue, ShipRegionColumn);
		rec.SetString(ShipPostalCodeValue, ShipPostalCodeColumn);
		rec.SetString(ShipCountryValue, ShipCountryColumn);
		rec.SetString(CreatedByValue, CreatedByColumn);
		rec.SetString(CreatedOnValue, CreatedOnColumn);
		rec.SetString(UpdatedByValue, UpdatedByColumn);
		rec.SetString(UpdatedOnValue, UpdatedOnColumn);

		rec.Create();

		// The key is read after Create, so the identity OrderID assigned by the database is
		// included.
		return rec.GetID();
	}
	
	// DeleteRecord(kv) is the base class method for deleting the record identified by
	// KeyValue kv.

	public static void DeleteRecord(KeyValue kv)
	{
		OrdersTable.Instance.DeleteOneRecord(kv);
	}

	// DoesRecordExist(kv) is the base class method for seeing if the record identified by
	// KeyValue kv exists.

	public static bool DoesRecordExist(KeyValue kv)
	{
		// Existence is inferred from GetRecord not throwing; any exception, including a connection
		// failure, is reported as "does not exist".
		bool exists = true;
		try
		{ 
			GetRecord(kv,false);
		}
		catch
		{
			exists = false;
		}
		return exists;
	}

	public static ColumnList GetPrimaryKeyColumns()
	{
		if (OrdersTable.Instance.TableDefinition.PrimaryKey != null)
		{
			return OrdersTable.Instance.TableDefinition.PrimaryKey.Columns;
		}
		// Null signals a table with no primary key; callers must check for it.
		return null;

	}

	public static KeyValue GetKeyValue(object key)
	{
		KeyValue pKey = null;
		if (OrdersTable.Instance.TableDefinition.PrimaryKey != null)
		{
			bool isCompKey = false;
			isCompKey = OrdersTable.Instance.TableDefinition.PrimaryKey.IsCompositeKey;
			// An array is split into key parts only when the primary key is composite; for a
			// single-column key an array falls to the else branch and is parsed from its ToString
			// text.
			if (isCompKey && key.GetType().IsArray)
			{
				pKey = new KeyValue();
				Array keysValues = (Array)key;
				if (keysValues != null)
				{
					int indx = keysValues.Length;
					ColumnList pkColumns = OrdersTable.Instance.TableDefinition.PrimaryKey.Columns;
					int i = 0;
					foreach (BaseColumn col in pkColumns)
					{
						// Key parts are taken by position in primary key column order, so the
						// array must list values in that order and have at least as many elements
						// as there are key columns, or GetValue throws.
						String value = keysValues.GetValue(i).ToString();
						// Data source view tables key their elements by unique column name, other
						// tables by internal name; using the wrong one yields a key that matches
						// nothing.
						if (OrdersTable.Instance.TableDefinition.TableType == TableDefinition.TableTypes.DSV_Table)
						{
							pKey.AddElement(col.UniqueName, value);
						}
						else
						{
							pKey.AddElement(col.InternalName, value);
						}
						i++;
					}
				}
			}
			else
			{
				// this is the 1 column key
				pKey = OrdersTable.Instance.TableDefinition.PrimaryKey.ParseValue(key.ToString());

			}
		}

		return pKey;
	}

	
	// This handles the DFKA for this column in this table
	public static string GetDFKA(BaseRecord rec, BaseColumn col)
	{
		// Unlike the overload below, the formula is applied to the record passed in, not to a
		// record fetched from the referenced table.
		ForeignKey fKey = OrdersTable.Instance.TableDefinition.GetExpandableNonCompositeForeignKey(col);
		// Columns without an expandable single-column foreign key have no display text, so null is
		// returned.
		if (fKey == null) return null;
				
		String formula = fKey.PrimaryKeyDisplayColumns;

		// check for Special Formula
		if (formula.Trim().StartsWith("="))
		{
			string tableName = fKey.PrimaryKeyTableDefinition.TableCodeName;
			// Trim('=') strips every leading and trailing '=' character, not just the first, so
			// "==Name" and "Name=" both reduce to "Name" before the column match.
			String s = formula.Trim().Trim('=').Trim();
			//remove tableName and following dot if present
			if (s.StartsWith(tableName + ".", StringComparison.InvariantCultureIgnoreCase))
			{
				// Only a prefix equal to this table's code name plus a dot is removed, compared
				// case-insensitively; a reference to any other table keeps its prefix and so never
				// matches a bare column name below.
				s = s.Substring(tableName.Length + 1);
			}
			//find out if it is a simple Column reference, in that case we do not need to parse the formula
			// match simple names like Column
			foreach (BaseColumn column in fKey.PrimaryKeyTableDefinition.Columns)
			{
				// The match is exact and case-sensitive against CodeName, so a formula that
				// differs only in case falls through to full evaluation instead of a direct
				// Format.
				if (s == column.CodeName)
				{
					return rec.Format(column);
				}
			}

			// evaluate the formula
			return EvaluateFormula(formula, rec, null, tableName);
		}

		// Display text that is not a formula starting with '=' is not handled here and yields
		// null.
		return null;
	}

	public static string GetDFKA(String keyValue, BaseColumn col, String formatPattern)
	{
		// A null key yields null before any lookup; an empty string still goes on to the record
		// fetch.
		if (keyValue == null) return null;
		ForeignKey fKey = OrdersTable.Instance.TableDefinition.GetExpandableNonCompositeForeignKey(col);
		if (fKey == null) return null;
				
		String formula = fKey.PrimaryKeyDisplayColumns;

		// check for Special Formula
		if (formula.Trim().StartsWith("="))
		{
			string tableName = fKey.PrimaryKeyTableDefinition.TableCodeName;
			// The referenced table is looked up by its code name, so the formula's table prefix
			// and this lookup must use the same name.
			BaseClasses.Data.PrimaryKeyTable pTable = (BaseClasses.Data.PrimaryKeyTable)DatabaseObjects.GetTableObject(tableName);
			BaseClasses.Data.BaseRecord pRec=null;
			if (pTable != null)
			{
				try
				{
					// Any failure while loading the referenced record is swallowed and treated as
					// a missing record.
					pRec = pTable.GetRecordData(keyValue, false);
				}
				catch
				{
					pRec = null;
				}
			}
			// An empty string, not null, is returned when the referenced record cannot be loaded,
			// so callers can tell "formula exists but no row" apart from "no display formula"
			// (null).
			if (pRec == null) return "";

			//find out if we have a simple Column reference, in that case we do not need to parse
			// remove table name like OrderDetail. from the formula, if present
			String s = formula.Trim().Trim('=').Trim();
			//remove tableName and following dot if present
			if (s.StartsWith(tableName + ".", StringComparison.InvariantCultureIgnoreCase))
			{
				s = s.Substring(tableName.Length + 1);
			}
			//find out if it is a simple Column reference, in that case we do not need to parse the formula
			// match simple names like Column
			foreach (BaseColumn column in fKey.PrimaryKeyTableDefinition.Columns)
			{
				if (s == column.CodeName)
				{
					//found the referenced Column
					return pRec.Format(column);
				}
			}
			
			// evaluate the formula
			return EvaluateFormula(formula, pRec, null, tableName);

		}

		return null;
	}

	public static string EvaluateFormula(string formula, BaseClasses.Data.BaseRecord dataSourceForEvaluate, string format, string name)
	{
		// A new evaluator is created per call, so variables added here never leak between
		// evaluations.
		RESTfulAPI.Data.BaseFormulaEvaluator formulaEvaluator = new RESTfulAPI.Data.BaseFormulaEvaluator();

		// The record is registered as a variable under the given name so a formula can refer to it
		// as Name.Column; with a null record no variable is added and only record-free formulas
		// can resolve.
		if (dataSourceForEvaluate != null)
			formulaEvaluator.Evaluator.Variables.Add(name, dataSourceForEvaluate);

		formulaEvaluator.DataSource = dataSourceForEvaluate;

		object result = formulaEvaluator.Evaluate(formula);

		// if result is null, obviously nothing to format or convert  to string
		if (result == null)
			return "";

		// format if necessary
		if (!String.IsNullOrEmpty(format))
		{
			// A non-empty format pattern takes precedence over ToString, so the same result can
			// render differently depending on the caller's pattern.
			return RESTfulAPI.Data.BaseFormulaUtilsGEN.Format(result, format);
		}
		
		// convert to string
		return result.ToString();
	}

	public static string EvaluateFormula(string formula)
	{
		// With no record, format or variable name, only formulas that need no data source can be
		// evaluated.
		return EvaluateFormula(formula, null, null, null);
	}
	
}

}
