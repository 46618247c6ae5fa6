#region "Imports"

using System;
using System.Web.UI.WebControls;

using BaseClasses.Data;
using BaseClasses.Utils;
using BaseClasses.Web.UI.WebControls;

using RESTfulAPI.Business;

#endregion

namespace RESTfulAPI.UI.Controls.Edit_SalesRep
{
/// <summary>
/// One row of the grid of the orders of the rep on the Edit SalesRep form (written from the fields its table reads and
/// from Add_Categories' product row). It binds an OrdersRecord to its text boxes and to the quick selectors of its
/// customer, shipper and the reps who created and updated it, and saves it under the rep of the page's
/// SalesRepRecordControl.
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

  /// <summary>The row's text boxes and the columns they show and save.</summary>
  protected virtual object[] Fields()
  {
    return new object[] {
      OrderDate, OrdersTable.OrderDate, RequiredDate, OrdersTable.RequiredDate, ShippedDate, OrdersTable.ShippedDate,
      Freight, OrdersTable.Freight, ShipName, OrdersTable.ShipName, ShipAddress, OrdersTable.ShipAddress,
      ShipCity, OrdersTable.ShipCity, ShipRegion, OrdersTable.ShipRegion, ShipPostalCode, OrdersTable.ShipPostalCode,
      ShipCountry, OrdersTable.ShipCountry, CreatedOn, OrdersTable.CreatedOn, UpdatedOn, OrdersTable.UpdatedOn };
  }

  /// <summary>
  /// The row's quick selectors: each with its column, the popup page that lists the records it chooses from, and the
  /// column that popup shows and the one it gives as the value.
  /// </summary>
  protected virtual object[] Selectors()
  {
    // a sales representative shows as the foreign key's display formula gives it ("LastName, FirstName")
    string salesRep = OrdersTable.Instance.TableDefinition.GetExpandableNonCompositeForeignKey(OrdersTable.CreatedBy).PrimaryKeyDisplayColumns;
    return new object[] {
      CustomerID, OrdersTable.CustomerID, "../Customers/Customers-QuickSelector.aspx", "CompanyName", "CustomerID",
      ShipVia, OrdersTable.ShipVia, "../Shippers/Shippers-QuickSelector.aspx", "CompanyName", "ShipperID",
      CreatedBy, OrdersTable.CreatedBy, "../SalesRep/SalesRep-QuickSelector.aspx", salesRep, "SalesRepID",
      UpdatedBy, OrdersTable.UpdatedBy, "../SalesRep/SalesRep-QuickSelector.aspx", salesRep, "SalesRepID" };
  }

  public override void DataBind()
  {
    base.DataBind();

    ClearControlsFromSession();

    if (DataSource == null)
      return;

    object[] fields = Fields();
    for (int i = 0; i < fields.Length; i += 2)
      SetText((TextBox)fields[i], (BaseColumn)fields[i + 1]);
    object[] selectors = Selectors();
    for (int i = 0; i < selectors.Length; i += 5)
      SetSelector((QuickSelector)selectors[i], (BaseColumn)selectors[i + 1], (string)selectors[i + 2], (string)selectors[i + 3], (string)selectors[i + 4]);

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
  /// The text of a field: what the user entered before the table reloaded (PreviousUIData), else the record's value
  /// formatted, else the column's default formatted.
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
  /// Shows the selected record (as the foreign key displays it) or "Please Select" in the quick selector, whose popup
  /// page lists the records to choose from.
  /// </summary>
  private void SetSelector(QuickSelector selector, BaseColumn col, string popup, string dfka, string indexField)
  {
    string value;
    if (PreviousUIData.ContainsKey(selector.ID))
      value = PreviousUIData[selector.ID] == null ? null : PreviousUIData[selector.ID].ToString();
    else if (!DataSource.GetValue(col).IsNull)
      value = DataSource.GetValue(col).ToString();
    else
      value = DataSource.IsCreated ? null : col.DefaultValue;

    if (value == null || value.Trim() == "" || value == "--PLEASE_SELECT--")
    {
      MiscUtils.ResetSelectedItem(selector, new ListItem(Page.GetResourceValue("Txt:PleaseSelect", "RESTfulAPI"), "--PLEASE_SELECT--"));
    }
    else
    {
      string text = null;
      try
      {
        // a display that is a formula is evaluated by the table; a display that names a column gives its value
        text = OrdersTable.GetDFKA(value, col, null);
        if (text == null)
        {
          ForeignKey fk = OrdersTable.Instance.TableDefinition.GetExpandableNonCompositeForeignKey(col);
          text = fk.PrimaryKeyTable.GetRecordData(value, false).Format(fk.PrimaryKeyTableDefinition.ColumnList.GetByUniqueName(fk.PrimaryKeyDisplayColumns));
        }
      }
      catch
      {
        // a key that names no record shows as it is
      }
      MiscUtils.ResetSelectedItem(selector, new ListItem(string.IsNullOrEmpty(text) ? value : text, value));
    }
    selector.SetFieldMaxLength(50);

    // Every parameter but Target (the selector's client id, which the popup fills) is encrypted.
    string url = popup + "?Target=" + selector.ClientID + "&DFKA=" + Page.Encrypt(dfka) + "&IndexField=" + Page.Encrypt(indexField) + "&EmptyValue=" + Page.Encrypt("--PLEASE_SELECT--") + "&EmptyDisplayText=" + Page.Encrypt(Page.GetResourceValue("Txt:PleaseSelect")) + "&Mode=" + Page.Encrypt("FieldValueSingleSelection") + "&RedirectStyle=" + Page.Encrypt("Popup");
    selector.Attributes["onClick"] = "initializePopupPage(this, '" + url + "', " + selector.AutoPostBack.ToString().ToLower() + ", event); return false;";
  }

  /// <summary>
  /// Reloads the record, takes SalesRepID from the page's rep, copies the fields into it and saves it when a value
  /// changed.
  /// </summary>
  public virtual void SaveData()
  {
    this.LoadData();

    SalesRepRecordControl parentCtl = (SalesRepRecordControl)(Page.FindControlRecursively("SalesRepRecordControl"));
    if (parentCtl != null && parentCtl.DataSource == null)
      parentCtl.LoadData();
    if (parentCtl == null || parentCtl.DataSource == null)
      throw new Exception(Page.GetResourceValue("Err:NoParentRecId", "RESTfulAPI"));

    DataSource.SalesRepID = parentCtl.DataSource.SalesRepID;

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
    object[] fields = Fields();
    for (int i = 0; i < fields.Length; i += 2)
      DataSource.Parse(((TextBox)fields[i]).Text, (BaseColumn)fields[i + 1]);
    object[] selectors = Selectors();
    for (int i = 0; i < selectors.Length; i += 5)
      DataSource.Parse(MiscUtils.GetValueSelectedPageRequest((QuickSelector)selectors[i]), (BaseColumn)selectors[i + 1]);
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

  private TextBox Box(string id)
  {
    return (TextBox)MiscUtils.FindControlRecursively(this, id);
  }

  private QuickSelector Selector(string id)
  {
    return (QuickSelector)MiscUtils.FindControlRecursively(this, id);
  }

  public QuickSelector CreatedBy { get { return Selector("CreatedBy"); } }
  public TextBox CreatedOn { get { return Box("CreatedOn"); } }
  public QuickSelector CustomerID { get { return Selector("CustomerID"); } }
  public TextBox Freight { get { return Box("Freight"); } }
  public TextBox OrderDate { get { return Box("OrderDate"); } }
  public TextBox RequiredDate { get { return Box("RequiredDate"); } }
  public TextBox ShipAddress { get { return Box("ShipAddress"); } }
  public TextBox ShipCity { get { return Box("ShipCity"); } }
  public TextBox ShipCountry { get { return Box("ShipCountry"); } }
  public TextBox ShipName { get { return Box("ShipName"); } }
  public TextBox ShippedDate { get { return Box("ShippedDate"); } }
  public TextBox ShipPostalCode { get { return Box("ShipPostalCode"); } }
  public TextBox ShipRegion { get { return Box("ShipRegion"); } }
  public QuickSelector ShipVia { get { return Selector("ShipVia"); } }
  public QuickSelector UpdatedBy { get { return Selector("UpdatedBy"); } }
  public TextBox UpdatedOn { get { return Box("UpdatedOn"); } }

  public CheckBox SelectRow2
  {
    get { return (CheckBox)MiscUtils.FindControlRecursively(this, "SelectRow2"); }
  }
}
}
