#region "Imports"

using System;
using System.Web;
using System.Web.UI.WebControls;

using BaseClasses.Data;
using BaseClasses.Utils;

using RESTfulAPI.Business;

#endregion

namespace RESTfulAPI.UI.Controls.Edit_Products
{
/// <summary>
/// One order of the Edit Products page's orders grid (the orders that include the product): its customer, dates and
/// shipping, shown as text.
/// </summary>
public class BaseOrdersTableControlRow : BaseApplicationRecordControl
{
  public override void DataBind()
  {
    base.DataBind();

    if (DataSource == null)
      return;

    // The customer shows by its display-as text (its company name), or by its id when it has none.
    string customer = DataSource.CustomerIDSpecified ? OrdersTable.GetDFKA(DataSource.CustomerID, OrdersTable.CustomerID, null) : null;
    CustomerID.Text = HttpUtility.HtmlEncode(string.IsNullOrEmpty(customer) ? DataSource.Format(OrdersTable.CustomerID) : customer);
    SetText(Freight, OrdersTable.Freight, "C");
    SetText(OrderDate, OrdersTable.OrderDate, null);
    SetText(ShipCity, OrdersTable.ShipCity, null);
    SetText(ShipCountry, OrdersTable.ShipCountry, null);
    SetText(ShipName, OrdersTable.ShipName, null);
    SetText(ShippedDate, OrdersTable.ShippedDate, null);
  }

  /// <summary>The record's value formatted and HTML-encoded; nothing for no value.</summary>
  private void SetText(Literal text, BaseColumn col, string format)
  {
    string value = DataSource.GetValue(col).IsNull ? "" : format == null ? DataSource.Format(col) : DataSource.Format(col, format);
    text.Text = HttpUtility.HtmlEncode(value);
  }

  public OrdersRecord DataSource
  {
    get { return (OrdersRecord)this._DataSource; }
    set { this._DataSource = value; }
  }

  public Literal CustomerID
  {
    get { return (Literal)MiscUtils.FindControlRecursively(this, "CustomerID"); }
  }

  public Literal Freight
  {
    get { return (Literal)MiscUtils.FindControlRecursively(this, "Freight"); }
  }

  public Literal OrderDate
  {
    get { return (Literal)MiscUtils.FindControlRecursively(this, "OrderDate"); }
  }

  public Literal ShipCity
  {
    get { return (Literal)MiscUtils.FindControlRecursively(this, "ShipCity"); }
  }

  public Literal ShipCountry
  {
    get { return (Literal)MiscUtils.FindControlRecursively(this, "ShipCountry"); }
  }

  public Literal ShipName
  {
    get { return (Literal)MiscUtils.FindControlRecursively(this, "ShipName"); }
  }

  public Literal ShippedDate
  {
    get { return (Literal)MiscUtils.FindControlRecursively(this, "ShippedDate"); }
  }
}
}
