#region "Imports"

using System;
using System.Web.UI.WebControls;

using BaseClasses.Data;
using BaseClasses.Utils;
using BaseClasses.Web.UI.WebControls;

using RESTfulAPI.Business;

#endregion

namespace RESTfulAPI.UI.Controls.Edit_Shippers
{
/// <summary>
/// One row of the orders grid on the Edit Shippers form (written from its table and the product rows of the category
/// pages). It binds an OrdersRecord to its controls and saves it as shipped by the page's ShippersRecordControl.
/// </summary>
public class BaseOrdersTableControlRow : BaseApplicationRecordControl
{
  public BaseOrdersTableControlRow()
  {
    this.PreRender += new EventHandler(Control_PreRender);
  }

  /// <summary>
  /// Replaces DataSource: the stored record of RecordUniqueId, or a new record when the row has none.
  /// </summary>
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

    SetCreatedBy();
    SetCreatedOn();
    SetCustomerID();
    SetFreight();
    SetOrderDate();
    SetRequiredDate();
    SetSalesRepID();
    SetShipAddress();
    SetShipCity();
    SetShipCountry();
    SetShipName();
    SetShippedDate();
    SetShipPostalCode();
    SetShipRegion();
    SetUpdatedBy();
    SetUpdatedOn();

    // A row is new until its record exists in the database; then its key is kept for reloading and deleting.
    IsNewRecord = true;
    if (DataSource.IsCreated)
    {
      IsNewRecord = false;
      if (DataSource.GetID() != null)
        RecordUniqueId = DataSource.GetID().ToXmlString();
    }
  }

  public virtual void SetCreatedBy()
  {
    SetSalesRep(CreatedBy, OrdersTable.CreatedBy);
  }

  public virtual void SetCreatedOn()
  {
    SetText(CreatedOn, OrdersTable.CreatedOn);
  }

  /// <summary>Shows the order's customer by its company name in the quick selector, whose popup lists the customers.</summary>
  public virtual void SetCustomerID()
  {
    string value = SelectedValue(CustomerID, OrdersTable.CustomerID);
    string text = null;
    if (value != null)
    {
      WhereClause wc = new WhereClause();
      wc.iAND(CustomersTable.CustomerID, BaseFilter.ComparisonOperator.EqualsTo, value);
      CustomersRecord[] found = CustomersTable.GetRecords(wc, new OrderBy(false, false), 0, 1);
      if (found != null && found.Length == 1)
        text = found[0].Format(CustomersTable.CompanyName);
    }
    SetSelector(CustomerID, value, text, "../Customers/Customers-QuickSelector.aspx", "CompanyName", "CustomerID");
  }

  public virtual void SetFreight()
  {
    SetText(Freight, OrdersTable.Freight);
  }

  public virtual void SetOrderDate()
  {
    SetText(OrderDate, OrdersTable.OrderDate);
  }

  public virtual void SetRequiredDate()
  {
    SetText(RequiredDate, OrdersTable.RequiredDate);
  }

  public virtual void SetSalesRepID()
  {
    SetSalesRep(SalesRepID, OrdersTable.SalesRepID);
  }

  public virtual void SetShipAddress()
  {
    SetText(ShipAddress, OrdersTable.ShipAddress);
  }

  public virtual void SetShipCity()
  {
    SetText(ShipCity, OrdersTable.ShipCity);
  }

  public virtual void SetShipCountry()
  {
    SetText(ShipCountry, OrdersTable.ShipCountry);
  }

  public virtual void SetShipName()
  {
    SetText(ShipName, OrdersTable.ShipName);
  }

  public virtual void SetShippedDate()
  {
    SetText(ShippedDate, OrdersTable.ShippedDate);
  }

  public virtual void SetShipPostalCode()
  {
    SetText(ShipPostalCode, OrdersTable.ShipPostalCode);
  }

  public virtual void SetShipRegion()
  {
    SetText(ShipRegion, OrdersTable.ShipRegion);
  }

  public virtual void SetUpdatedBy()
  {
    SetSalesRep(UpdatedBy, OrdersTable.UpdatedBy);
  }

  public virtual void SetUpdatedOn()
  {
    SetText(UpdatedOn, OrdersTable.UpdatedOn);
  }

  /// <summary>
  /// The text of a field: what the user entered before the table reloaded, else the record's value formatted, else
  /// the column's default formatted.
  /// </summary>
  private void SetText(TextBox box, BaseColumn col)
  {
    if (PreviousUIData.ContainsKey(box.ID))
      box.Text = Convert.ToString(PreviousUIData[box.ID]);
    else if (!DataSource.GetValue(col).IsNull)
      box.Text = DataSource.Format(col);
    else
      box.Text = col.Format(col.DefaultValue);
  }

  /// <summary>
  /// The value a selector shows: what the user chose before the table reloaded, else the record's, else (for a new
  /// record) the column's default; null for none.
  /// </summary>
  private string SelectedValue(QuickSelector qs, BaseColumn col)
  {
    string value;
    if (PreviousUIData.ContainsKey(qs.ID))
      value = PreviousUIData[qs.ID] == null ? null : PreviousUIData[qs.ID].ToString();
    else if (!DataSource.GetValue(col).IsNull)
      value = col.ToText(DataSource.GetValue(col).Value);
    else
      value = DataSource.IsCreated ? null : col.DefaultValue;
    return value == null || value.Trim() == "" || value == "--PLEASE_SELECT--" ? null : value;
  }

  /// <summary>Shows a sales representative (created by, sales rep, updated by) as "LastName, FirstName".</summary>
  private void SetSalesRep(QuickSelector qs, BaseColumn col)
  {
    string value = SelectedValue(qs, col);
    string text = null;
    if (value != null)
    {
      WhereClause wc = new WhereClause();
      wc.iAND(SalesRepTable.SalesRepID, BaseFilter.ComparisonOperator.EqualsTo, value);
      SalesRepRecord[] found = SalesRepTable.GetRecords(wc, new OrderBy(false, false), 0, 1);
      if (found != null && found.Length == 1)
        text = found[0].Format(SalesRepTable.LastName) + ", " + found[0].Format(SalesRepTable.FirstName);
    }
    SetSelector(qs, value, text, "../SalesRep/SalesRep-QuickSelector.aspx", OrdersTable.Instance.TableDefinition.GetExpandableNonCompositeForeignKey(col).PrimaryKeyDisplayColumns, "SalesRepID");
  }

  /// <summary>
  /// Makes the value (shown by text, or by itself when text is empty) or "Please Select" the selector's item, and
  /// opens the popup page that chooses another on a click.
  /// </summary>
  private void SetSelector(QuickSelector qs, string value, string text, string popup, string dfka, string indexField)
  {
    if (value == null)
      MiscUtils.ResetSelectedItem(qs, new ListItem(Page.GetResourceValue("Txt:PleaseSelect", "RESTfulAPI"), "--PLEASE_SELECT--"));
    else
      MiscUtils.ResetSelectedItem(qs, new ListItem(text == null || text.Trim() == "" ? value : text, value));
    qs.SetFieldMaxLength(50);

    // Every parameter but Target (the selector's client id, which the popup fills) is encrypted.
    string url = popup + "?Target=" + qs.ClientID + "&DFKA=" + Page.Encrypt(dfka) + "&IndexField=" + Page.Encrypt(indexField) + "&EmptyValue=" + Page.Encrypt("--PLEASE_SELECT--") + "&EmptyDisplayText=" + Page.Encrypt(Page.GetResourceValue("Txt:PleaseSelect")) + "&Mode=" + Page.Encrypt("FieldValueSingleSelection") + "&RedirectStyle=" + Page.Encrypt("Popup");
    qs.Attributes["onClick"] = "initializePopupPage(this, '" + url + "', " + qs.AutoPostBack.ToString().ToLower() + ", event); return false;";
  }

  /// <summary>
  /// Reloads the record, takes ShipVia from the page's shipper, copies the fields into it and saves it when a value
  /// changed.
  /// </summary>
  public virtual void SaveData()
  {
    this.LoadData();

    ShippersRecordControl parentCtl = (ShippersRecordControl)(Page.FindControlRecursively("ShippersRecordControl"));
    if (parentCtl != null && parentCtl.DataSource == null)
      parentCtl.LoadData();
    if (parentCtl == null || parentCtl.DataSource == null)
      throw new Exception(Page.GetResourceValue("Err:NoParentRecId", "RESTfulAPI"));

    DataSource.ShipVia = parentCtl.DataSource.ShipperID;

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
    DataSource.Parse(MiscUtils.GetValueSelectedPageRequest(CustomerID), OrdersTable.CustomerID);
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

  public QuickSelector CreatedBy
  {
    get { return (QuickSelector)MiscUtils.FindControlRecursively(this, "CreatedBy"); }
  }

  public TextBox CreatedOn
  {
    get { return (TextBox)MiscUtils.FindControlRecursively(this, "CreatedOn"); }
  }

  public QuickSelector CustomerID
  {
    get { return (QuickSelector)MiscUtils.FindControlRecursively(this, "CustomerID"); }
  }

  public TextBox Freight
  {
    get { return (TextBox)MiscUtils.FindControlRecursively(this, "Freight"); }
  }

  public TextBox OrderDate
  {
    get { return (TextBox)MiscUtils.FindControlRecursively(this, "OrderDate"); }
  }

  public TextBox RequiredDate
  {
    get { return (TextBox)MiscUtils.FindControlRecursively(this, "RequiredDate"); }
  }

  public QuickSelector SalesRepID
  {
    get { return (QuickSelector)MiscUtils.FindControlRecursively(this, "SalesRepID"); }
  }

  public CheckBox SelectRow1
  {
    get { return (CheckBox)MiscUtils.FindControlRecursively(this, "SelectRow1"); }
  }

  public TextBox ShipAddress
  {
    get { return (TextBox)MiscUtils.FindControlRecursively(this, "ShipAddress"); }
  }

  public TextBox ShipCity
  {
    get { return (TextBox)MiscUtils.FindControlRecursively(this, "ShipCity"); }
  }

  public TextBox ShipCountry
  {
    get { return (TextBox)MiscUtils.FindControlRecursively(this, "ShipCountry"); }
  }

  public TextBox ShipName
  {
    get { return (TextBox)MiscUtils.FindControlRecursively(this, "ShipName"); }
  }

  public TextBox ShippedDate
  {
    get { return (TextBox)MiscUtils.FindControlRecursively(this, "ShippedDate"); }
  }

  public TextBox ShipPostalCode
  {
    get { return (TextBox)MiscUtils.FindControlRecursively(this, "ShipPostalCode"); }
  }

  public TextBox ShipRegion
  {
    get { return (TextBox)MiscUtils.FindControlRecursively(this, "ShipRegion"); }
  }

  public QuickSelector UpdatedBy
  {
    get { return (QuickSelector)MiscUtils.FindControlRecursively(this, "UpdatedBy"); }
  }

  public TextBox UpdatedOn
  {
    get { return (TextBox)MiscUtils.FindControlRecursively(this, "UpdatedOn"); }
  }
}
}
