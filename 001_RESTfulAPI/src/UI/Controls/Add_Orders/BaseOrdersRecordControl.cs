/*
 * Builds a new order on the Add Orders page and saves it together with its lines. LoadData chooses
 * the record to show: the stored order whose key is kept in ViewState, a copy of the order named
 * by the encrypted "Orders" query value, or a blank record. DataBind fills the three lists and the
 * text boxes from that record, then the page binds the lines' table. SaveData reloads the record,
 * reads the form into it, saves it if a value changed, and then saves the lines. At PreRender the
 * control reloads and rebinds inside a database transaction whenever the data changed or the page
 * was refreshed.
 */
#region "Imports"

using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using BaseClasses.Data;
using BaseClasses.Utils;

using RESTfulAPI.Business;

#endregion

namespace RESTfulAPI.UI.Controls.Add_Orders
{
/// <summary>
/// The record control of the Add Orders page (written from its callers: the order lines find it by the id
/// "OrdersRecordControl" for their OrderID, and from the record controls of the other Add pages): a new order,
/// its customer, sales representative and shipper chosen from lists, its dates, freight and ship address. SaveData
/// saves the order, then its lines' table (Order_DetailsTableControl).
/// </summary>
public class BaseOrdersRecordControl : BaseApplicationRecordControl
{
  public BaseOrdersRecordControl()
  {
    // The handlers are attached in the constructor so that they are in place before Init fires;
    // Control_Init and Control_Load are empty hooks for subclasses.
    this.Init += new EventHandler(Control_Init);
    this.Load += new EventHandler(Control_Load);
    this.PreRender += new EventHandler(Control_PreRender);
  }

  protected virtual void Control_Init(object sender, EventArgs e)
  {
  }

  protected virtual void Control_Load(object sender, EventArgs e)
  {
  }

  /// <summary>The stored order while the page shows it, a copy of the order the address names ("Orders"), or a new one.</summary>
  public virtual void LoadData()
  {
    // A stored key takes priority, so once DataBind has recorded the key of a created record,
    // later reloads read that record instead of copying again.
    if (RecordUniqueId != null && RecordUniqueId.Length > 0)
    {
      DataSource = OrdersTable.GetRecord(RecordUniqueId, true);
      return;
    }
    WhereClause wc = CreateWhereClause();
    if (wc == null || !wc.RunQuery)
    {
      DataSource = new OrdersRecord();
      return;
    }
    // Reads page 0 with a page size of 2; only the first match is used.
    OrdersRecord[] recordList = OrdersTable.GetRecords(wc, null, 0, 2);
    if (recordList.Length == 0)
    {
      wc.RunQuery = false;
      DataSource = new OrdersRecord();
      return;
    }
    // The form starts from a copy of the first match, not from the fetched record object itself.
    DataSource = (OrdersRecord)OrdersRecord.Copy(recordList[0], false);
  }

  /// <summary>The order the address names (the key "Orders", encrypted), whose copy the page starts from; null for none.</summary>
  public virtual WhereClause CreateWhereClause()
  {
    // Clears any inner filter left on the shared table instance so it cannot narrow this lookup.
    OrdersTable.Instance.InnerFilter = null;
    string key = Page.Decrypt(Page.Request.QueryString["Orders"]);
    if (key == null || key.Length == 0)
      return null;
    // Keeps the decrypted key in the session under a name specific to this page.
    HttpContext.Current.Session["QueryString in Add-Orders"] = key;
    WhereClause wc = new WhereClause();
    // The key can be XML, like the RecordUniqueId values made by ToXmlString, or a plain OrderID;
    // for example, a plain "10248" filters on OrderID = 10248.
    if (KeyValue.IsXmlKey(key))
      wc.iAND(OrdersTable.OrderID, BaseFilter.ComparisonOperator.EqualsTo, KeyValue.XmlToKey(key).GetColumnValueString(OrdersTable.OrderID));
    else
      wc.iAND(OrdersTable.OrderID, BaseFilter.ComparisonOperator.EqualsTo, key);
    return wc;
  }

  /// <summary>Shows the order's fields; then its lines' table is loaded and bound through the page's SetControl.</summary>
  public override void DataBind()
  {
    base.DataBind();
    ClearControlsFromSession();
    if (DataSource == null)
      return;

    // Each list offers page 0 of at most 500 records, so later records are not listed. SalesRepID
    // has no display column, so its items fall back to the DFKA text or the key.
    SetSelection(CustomerID, OrdersTable.CustomerID, CustomersTable.GetRecords(new WhereClause(), new OrderBy(false, false), 0, 500), CustomersTable.CustomerID, CustomersTable.CompanyName);
    SetSelection(SalesRepID, OrdersTable.SalesRepID, SalesRepTable.GetRecords(new WhereClause(), new OrderBy(false, false), 0, 500), SalesRepTable.SalesRepID, null);
    SetSelection(ShipVia, OrdersTable.ShipVia, ShippersTable.GetRecords(new WhereClause(), new OrderBy(false, false), 0, 500), ShippersTable.ShipperID, ShippersTable.CompanyName);
    SetText(OrderDate, OrdersTable.OrderDate, null);
    SetText(RequiredDate, OrdersTable.RequiredDate, null);
    SetText(ShippedDate, OrdersTable.ShippedDate, null);
    // "C" formats the freight as currency.
    SetText(Freight, OrdersTable.Freight, "C");
    SetText(ShipName, OrdersTable.ShipName, null);
    SetText(ShipAddress, OrdersTable.ShipAddress, null);
    SetText(ShipCity, OrdersTable.ShipCity, null);
    SetText(ShipRegion, OrdersTable.ShipRegion, null);
    SetText(ShipPostalCode, OrdersTable.ShipPostalCode, null);
    SetText(ShipCountry, OrdersTable.ShipCountry, null);

    // The record counts as new until it exists in the database; after that its key goes into
    // ViewState for later reloads.
    IsNewRecord = true;
    if (DataSource.IsCreated)
    {
      IsNewRecord = false;
      if (DataSource.GetID() != null)
        RecordUniqueId = DataSource.GetID().ToXmlString();
    }

    // On a page refresh the lines' sort and page are reset before the page binds the lines' table.
    Order_DetailsTableControl lines = (Order_DetailsTableControl)MiscUtils.FindControlRecursively(Page, "Order_DetailsTableControl");
    if (Page.IsPageRefresh)
      lines.ResetControl();
    Page.SetControl("Order_DetailsTableControl");
  }

  /// <summary>The column's value of the order (the column's default for none), formatted.</summary>
  protected virtual void SetText(TextBox box, BaseColumn col, string format)
  {
    // An unset value shows the column's default, formatted the same way as a real value.
    if (DataSource.GetValue(col).IsNull)
      box.Text = format == null ? col.Format(col.DefaultValue) : col.Format(col.DefaultValue, format);
    else
      box.Text = format == null ? DataSource.Format(col) : DataSource.Format(col, format);
  }

  /// <summary>Fills the list with "Please Select" and the records the column refers to (by their display value) and selects the order's.</summary>
  protected virtual void SetSelection(DropDownList list, BaseColumn col, PrimaryKeyRecord[] records, BaseColumn keyCol, BaseColumn displayCol)
  {
    list.Items.Clear();
    // "--PLEASE_SELECT--" marks "no choice"; GetUIData turns it into an empty string before
    // parsing.
    list.Items.Add(new ListItem(Page.GetResourceValue("Txt:PleaseSelect", "RESTfulAPI"), "--PLEASE_SELECT--"));
    foreach (PrimaryKeyRecord rec in records)
    {
      string value = rec.GetValue(keyCol).ToString();
      // The item text is the DFKA text if there is one, otherwise the display column, otherwise
      // the key value itself.
      string text = OrdersTable.GetDFKA(rec, col);
      if (string.IsNullOrEmpty(text) && displayCol != null)
        text = rec.Format(displayCol);
      list.Items.Add(new ListItem(string.IsNullOrEmpty(text) ? value : text, value));
    }
    // Selects the order's stored value, or the column's default when the value is unset.
    MiscUtils.SetSelectedValue(list, DataSource.GetValue(col).IsNull ? col.DefaultValue : DataSource.GetValue(col).ToString());
  }

  public virtual void SaveData()
  {
    // Reloads first so that the form values are parsed onto a fresh record; Validate is an empty
    // hook that runs before the parse.
    LoadData();
    Validate();
    GetUIData();
    // The record is saved only when a value changed, but the flags are set in every case so that
    // PreRender reloads and rebinds.
    if (DataSource.IsAnyValueChanged)
      DataSource.Save();
    DataChanged = true;
    ResetData = true;
    ((Order_DetailsTableControl)MiscUtils.FindControlRecursively(Page, "Order_DetailsTableControl")).SaveData();
  }

  public virtual void GetUIData()
  {
    // With nothing chosen the sentinel becomes an empty string, which is what gets parsed into the
    // column.
    DataSource.Parse(MiscUtils.GetSelectedValue(CustomerID, "--PLEASE_SELECT--").Replace("--PLEASE_SELECT--", ""), OrdersTable.CustomerID);
    DataSource.Parse(MiscUtils.GetSelectedValue(SalesRepID, "--PLEASE_SELECT--").Replace("--PLEASE_SELECT--", ""), OrdersTable.SalesRepID);
    DataSource.Parse(MiscUtils.GetSelectedValue(ShipVia, "--PLEASE_SELECT--").Replace("--PLEASE_SELECT--", ""), OrdersTable.ShipVia);
    DataSource.Parse(OrderDate.Text, OrdersTable.OrderDate);
    DataSource.Parse(RequiredDate.Text, OrdersTable.RequiredDate);
    DataSource.Parse(ShippedDate.Text, OrdersTable.ShippedDate);
    DataSource.Parse(Freight.Text, OrdersTable.Freight);
    DataSource.Parse(ShipName.Text, OrdersTable.ShipName);
    DataSource.Parse(ShipAddress.Text, OrdersTable.ShipAddress);
    DataSource.Parse(ShipCity.Text, OrdersTable.ShipCity);
    DataSource.Parse(ShipRegion.Text, OrdersTable.ShipRegion);
    DataSource.Parse(ShipPostalCode.Text, OrdersTable.ShipPostalCode);
    DataSource.Parse(ShipCountry.Text, OrdersTable.ShipCountry);
  }

  public virtual void Validate()
  {
  }

  /// <summary>The order shown: the bound record, else the stored one by its key; null before the page loaded one.</summary>
  public virtual OrdersRecord GetRecord()
  {
    // Prefers the bound record; without one it fetches by the ViewState key, and without a key it
    // returns null.
    if (DataSource != null)
      return DataSource;
    if (RecordUniqueId != null)
      return OrdersTable.GetRecord(RecordUniqueId, true);
    return null;
  }

  protected virtual void Control_PreRender(object sender, EventArgs e)
  {
    try
    {
      // The reload runs in a transaction that is always ended in finally; any exception becomes a
      // browser alert instead of failing the request.
      DbUtils.StartTransaction();
      // Skips the reload when an error is on the page, so the user's entries and the error message
      // stay visible.
      if (!Page.ErrorOnPage && (Page.IsPageRefresh || DataChanged || ResetData))
      {
        LoadData();
        DataBind();
      }
    }
    catch (Exception ex)
    {
      MiscUtils.RegisterJScriptAlert(this, "BUTTON_CLICK_MESSAGE", ex.Message);
    }
    finally
    {
      DbUtils.EndTransaction();
    }
  }

  protected override void LoadViewState(object savedState)
  {
    base.LoadViewState(savedState);
    // IsNewRecord is kept as a string; a missing or empty value leaves the current flag unchanged.
    string isNewRecord = (string)ViewState["IsNewRecord"];
    if (isNewRecord != null && isNewRecord.Length > 0)
      IsNewRecord = Boolean.Parse(isNewRecord);
  }

  protected override object SaveViewState()
  {
    // Written before base.SaveViewState so that it is part of the saved state.
    ViewState["IsNewRecord"] = IsNewRecord.ToString();
    return base.SaveViewState();
  }

  public string RecordUniqueId
  {
    // The key lives in ViewState, so it survives postbacks of the same page.
    get { return (string)ViewState["BaseOrdersRecordControl_Rec"]; }
    set { ViewState["BaseOrdersRecordControl_Rec"] = value; }
  }

  public OrdersRecord DataSource
  {
    get { return (OrdersRecord)_DataSource; }
    set { _DataSource = value; }
  }

  /// <summary>
  /// Each property looks its control up by id on every access, so each use performs a new search.
  /// </summary>
  public DropDownList CustomerID { get { return (DropDownList)MiscUtils.FindControlRecursively(this, "CustomerID"); } }
  public DropDownList SalesRepID { get { return (DropDownList)MiscUtils.FindControlRecursively(this, "SalesRepID"); } }
  public DropDownList ShipVia { get { return (DropDownList)MiscUtils.FindControlRecursively(this, "ShipVia"); } }
  public TextBox OrderDate { get { return (TextBox)MiscUtils.FindControlRecursively(this, "OrderDate"); } }
  public TextBox RequiredDate { get { return (TextBox)MiscUtils.FindControlRecursively(this, "RequiredDate"); } }
  public TextBox ShippedDate { get { return (TextBox)MiscUtils.FindControlRecursively(this, "ShippedDate"); } }
  public TextBox Freight { get { return (TextBox)MiscUtils.FindControlRecursively(this, "Freight"); } }
  public TextBox ShipName { get { return (TextBox)MiscUtils.FindControlRecursively(this, "ShipName"); } }
  public TextBox ShipAddress { get { return (TextBox)MiscUtils.FindControlRecursively(this, "ShipAddress"); } }
  public TextBox ShipCity { get { return (TextBox)MiscUtils.FindControlRecursively(this, "ShipCity"); } }
  public TextBox ShipRegion { get { return (TextBox)MiscUtils.FindControlRecursively(this, "ShipRegion"); } }
  public TextBox ShipPostalCode { get { return (TextBox)MiscUtils.FindControlRecursively(this, "ShipPostalCode"); } }
  public TextBox ShipCountry { get { return (TextBox)MiscUtils.FindControlRecursively(this, "ShipCountry"); } }
}

/// <summary>The concrete record control that the page declares and the order lines cast to.</summary>
public class OrdersRecordControl : BaseOrdersRecordControl
{
}
}
