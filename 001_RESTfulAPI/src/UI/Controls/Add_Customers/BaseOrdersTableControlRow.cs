#region "Imports"

using System;
using System.Web.UI.WebControls;

using BaseClasses.Data;
using BaseClasses.Utils;
using BaseClasses.Web.UI.WebControls;

using RESTfulAPI.Business;

#endregion

namespace RESTfulAPI.UI.Controls.Add_Customers
{
/// <summary>
/// One row of the orders grid on the Add Customers form (written from the grid's table control and the products row
/// of the category forms). It binds an OrdersRecord to its controls and saves it under the customer of the page's
/// CustomersRecordControl; the sales representatives and the shipper are chosen with quick selectors.
/// </summary>
public class BaseOrdersTableControlRow : BaseApplicationRecordControl
{
  public BaseOrdersTableControlRow()
  {
    this.PreRender += new EventHandler(Control_PreRender);
  }

  /// <summary>Replaces DataSource: the stored record of RecordUniqueId, or a new record when the row has none.</summary>
  public virtual void LoadData()
  {
    if (RecordUniqueId != null && RecordUniqueId.Length > 0)
      DataSource = OrdersTable.GetRecord(RecordUniqueId, true);
    else
      DataSource = new OrdersRecord();
  }

  public override void DataBind()
  {
    base.DataBind();

    ClearControlsFromSession();

    if (DataSource == null)
      return;

    SetSelector(CreatedBy, OrdersTable.CreatedBy);
    SetText(CreatedOn, OrdersTable.CreatedOn, null);
    SetText(Freight, OrdersTable.Freight, "C");
    SetText(OrderDate, OrdersTable.OrderDate, null);
    SetText(RequiredDate, OrdersTable.RequiredDate, null);
    SetSelector(SalesRepID, OrdersTable.SalesRepID);
    SetText(ShipAddress, OrdersTable.ShipAddress, null);
    SetText(ShipCity, OrdersTable.ShipCity, null);
    SetText(ShipCountry, OrdersTable.ShipCountry, null);
    SetText(ShipName, OrdersTable.ShipName, null);
    SetText(ShippedDate, OrdersTable.ShippedDate, null);
    SetText(ShipPostalCode, OrdersTable.ShipPostalCode, null);
    SetText(ShipRegion, OrdersTable.ShipRegion, null);
    SetSelector(ShipVia, OrdersTable.ShipVia);
    SetSelector(UpdatedBy, OrdersTable.UpdatedBy);
    SetText(UpdatedOn, OrdersTable.UpdatedOn, null);

    // A row is new until its record exists in the database; then its key is kept for reloading and deleting.
    IsNewRecord = true;
    if (DataSource.IsCreated)
    {
      IsNewRecord = false;
      if (DataSource.GetID() != null)
        RecordUniqueId = DataSource.GetID().ToXmlString();
    }
  }

  /// <summary>
  /// The text of a field: what the user entered before the table reloaded, else the record's value formatted, else
  /// the column's default formatted.
  /// </summary>
  private void SetText(TextBox box, BaseColumn col, string format)
  {
    if (PreviousUIData.ContainsKey(box.ID))
      box.Text = Convert.ToString(PreviousUIData[box.ID]);
    else if (!DataSource.GetValue(col).IsNull)
      box.Text = format == null ? DataSource.Format(col) : DataSource.Format(col, format);
    else
      box.Text = format == null ? col.Format(col.DefaultValue) : col.Format(col.DefaultValue, format);
  }

  /// <summary>
  /// Shows the chosen record of the column's foreign key (or "Please Select") in the quick selector, by the key's
  /// display (a sales representative as "LastName, FirstName", a shipper by its company name); the selector's popup
  /// page of the table the key names lists the records to choose from.
  /// </summary>
  private void SetSelector(QuickSelector qs, BaseColumn col)
  {
    string value;
    if (PreviousUIData.ContainsKey(qs.ID))
      value = Convert.ToString(PreviousUIData[qs.ID]);
    else if (!DataSource.GetValue(col).IsNull)
      value = DataSource.GetValue(col).ToString();
    else
      value = DataSource.IsCreated ? null : col.DefaultValue;

    ForeignKey fk = OrdersTable.Instance.TableDefinition.GetExpandableNonCompositeForeignKey(col);
    string text = null;
    if (value != null && value.Trim() != "" && value != "--PLEASE_SELECT--")
    {
      try
      {
        // A display that is a formula is evaluated by the table; a display that names a column gives its value.
        text = OrdersTable.GetDFKA(value, col, null);
        if (text == null)
          text = fk.PrimaryKeyTable.GetRecordData(value, false).Format(fk.PrimaryKeyTableDefinition.ColumnList.GetByUniqueName(fk.PrimaryKeyDisplayColumns));
      }
      catch
      {
        // a key that names no record shows as it is
      }
    }
    if (value == null || value.Trim() == "" || value == "--PLEASE_SELECT--")
      MiscUtils.ResetSelectedItem(qs, new ListItem(Page.GetResourceValue("Txt:PleaseSelect", "RESTfulAPI"), "--PLEASE_SELECT--"));
    else
      MiscUtils.ResetSelectedItem(qs, new ListItem(string.IsNullOrEmpty(text) ? value : text, value));
    qs.SetFieldMaxLength(50);

    // Every parameter but Target (the selector's client id, which the popup fills) is encrypted.
    string table = fk.PrimaryKeyTableDefinition.TableCodeName;
    string url = "../" + table + "/" + table + "-QuickSelector.aspx?Target=" + qs.ClientID + "&DFKA=" + Page.Encrypt(fk.PrimaryKeyDisplayColumns) + "&IndexField=" + Page.Encrypt(fk.PrimaryKeyColumnName) + "&EmptyValue=" + Page.Encrypt("--PLEASE_SELECT--") + "&EmptyDisplayText=" + Page.Encrypt(Page.GetResourceValue("Txt:PleaseSelect")) + "&Mode=" + Page.Encrypt("FieldValueSingleSelection") + "&RedirectStyle=" + Page.Encrypt("Popup");
    qs.Attributes["onClick"] = "initializePopupPage(this, '" + url + "', " + qs.AutoPostBack.ToString().ToLower() + ", event); return false;";
  }

  /// <summary>
  /// Reloads the record, takes CustomerID from the page's customer, copies the fields into it and saves it when a
  /// value changed.
  /// </summary>
  public virtual void SaveData()
  {
    this.LoadData();

    CustomersRecordControl parentCtl = (CustomersRecordControl)(Page.FindControlRecursively("CustomersRecordControl"));
    if (parentCtl != null && parentCtl.DataSource == null)
      parentCtl.LoadData();
    if (parentCtl == null || parentCtl.DataSource == null)
      throw new Exception(Page.GetResourceValue("Err:NoParentRecId", "RESTfulAPI"));

    DataSource.CustomerID = parentCtl.DataSource.CustomerID;

    this.Validate();
    this.GetUIData();

    if (DataSource.IsAnyValueChanged)
    {
      DataSource.Save();
      OrdersTableControl table = (OrdersTableControl)MiscUtils.GetParentControlObject(this, "OrdersTableControl");
      table.DataChanged = true;
      table.ResetData = true;
    }
    DataChanged = true;
    ResetData = true;
  }

  public virtual void Validate()
  {
  }

  public virtual void GetUIData()
  {
    DataSource.Parse(MiscUtils.GetValueSelectedPageRequest(CreatedBy), OrdersTable.CreatedBy);
    DataSource.Parse(CreatedOn.Text, OrdersTable.CreatedOn);
    DataSource.Parse(Freight.Text, OrdersTable.Freight);
    DataSource.Parse(OrderDate.Text, OrdersTable.OrderDate);
    DataSource.Parse(RequiredDate.Text, OrdersTable.RequiredDate);
    DataSource.Parse(MiscUtils.GetValueSelectedPageRequest(SalesRepID), OrdersTable.SalesRepID);
    DataSource.Parse(ShipAddress.Text, OrdersTable.ShipAddress);
    DataSource.Parse(ShipCity.Text, OrdersTable.ShipCity);
    DataSource.Parse(ShipCountry.Text, OrdersTable.ShipCountry);
    DataSource.Parse(ShipName.Text, OrdersTable.ShipName);
    DataSource.Parse(ShippedDate.Text, OrdersTable.ShippedDate);
    DataSource.Parse(ShipPostalCode.Text, OrdersTable.ShipPostalCode);
    DataSource.Parse(ShipRegion.Text, OrdersTable.ShipRegion);
    DataSource.Parse(MiscUtils.GetValueSelectedPageRequest(ShipVia), OrdersTable.ShipVia);
    DataSource.Parse(MiscUtils.GetValueSelectedPageRequest(UpdatedBy), OrdersTable.UpdatedBy);
    DataSource.Parse(UpdatedOn.Text, OrdersTable.UpdatedOn);
  }

  /// <summary>Deletes the row's stored record; a row never saved has none.</summary>
  public virtual void Delete()
  {
    if (IsNewRecord)
      return;

    OrdersTable.DeleteRecord(KeyValue.XmlToKey(RecordUniqueId));

    OrdersTableControl table = (OrdersTableControl)MiscUtils.GetParentControlObject(this, "OrdersTableControl");
    table.DataChanged = true;
    table.ResetData = true;
  }

  public virtual OrdersRecord GetRecord()
  {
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
      DbUtils.StartTransaction();
      // Reloads only when no error is on the page, so what the user entered and the error stay.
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
    string isNewRecord = (string)ViewState["IsNewRecord"];
    if (isNewRecord != null && isNewRecord.Length > 0)
      IsNewRecord = Boolean.Parse(isNewRecord);
  }

  protected override object SaveViewState()
  {
    ViewState["IsNewRecord"] = IsNewRecord.ToString();
    return base.SaveViewState();
  }

  private System.Collections.Hashtable _PreviousUIData = new System.Collections.Hashtable();

  /// <summary>What the user entered in the row before the table reloaded, by control id; it wins over the record.</summary>
  public virtual System.Collections.Hashtable PreviousUIData
  {
    get { return _PreviousUIData; }
    set { _PreviousUIData = value; }
  }

  /// <summary>The key (XML) of the row's stored record, kept in ViewState across postbacks.</summary>
  public string RecordUniqueId
  {
    get { return (string)ViewState["BaseOrdersTableControlRow_Rec"]; }
    set { ViewState["BaseOrdersTableControlRow_Rec"] = value; }
  }

  public OrdersRecord DataSource
  {
    get { return (OrdersRecord)this._DataSource; }
    set { this._DataSource = value; }
  }

  private TextBox Text(string id)
  {
    return (TextBox)MiscUtils.FindControlRecursively(this, id);
  }

  private QuickSelector Selector(string id)
  {
    return (QuickSelector)MiscUtils.FindControlRecursively(this, id);
  }

  public QuickSelector CreatedBy { get { return Selector("CreatedBy"); } }
  public TextBox CreatedOn { get { return Text("CreatedOn"); } }
  public TextBox Freight { get { return Text("Freight"); } }
  public TextBox OrderDate { get { return Text("OrderDate"); } }
  public TextBox RequiredDate { get { return Text("RequiredDate"); } }
  public QuickSelector SalesRepID { get { return Selector("SalesRepID"); } }
  public CheckBox SelectRow1 { get { return (CheckBox)MiscUtils.FindControlRecursively(this, "SelectRow1"); } }
  public TextBox ShipAddress { get { return Text("ShipAddress"); } }
  public TextBox ShipCity { get { return Text("ShipCity"); } }
  public TextBox ShipCountry { get { return Text("ShipCountry"); } }
  public TextBox ShipName { get { return Text("ShipName"); } }
  public TextBox ShippedDate { get { return Text("ShippedDate"); } }
  public TextBox ShipPostalCode { get { return Text("ShipPostalCode"); } }
  public TextBox ShipRegion { get { return Text("ShipRegion"); } }
  public QuickSelector ShipVia { get { return Selector("ShipVia"); } }
  public QuickSelector UpdatedBy { get { return Selector("UpdatedBy"); } }
  public TextBox UpdatedOn { get { return Text("UpdatedOn"); } }
}
}
