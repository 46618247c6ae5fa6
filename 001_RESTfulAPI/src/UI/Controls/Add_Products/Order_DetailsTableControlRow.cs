#region "Imports"

using System;
using System.Collections;
using System.Web.UI;
using System.Web.UI.WebControls;

using BaseClasses.Data;
using BaseClasses.Utils;
using BaseClasses.Web.UI.WebControls;

using RESTfulAPI.Business;

#endregion

namespace RESTfulAPI.UI.Controls.Add_Products
{
/// <summary>
/// One editable order line in the order lines grid of the Add Products form (written from the same row of the Add
/// Orders form, for the other parent): it binds an Order_DetailsRecord to its controls and saves it under the product
/// of the page's ProductsRecordControl; the user chooses the line's order.
/// </summary>
public class BaseOrder_DetailsTableControlRow : BaseApplicationRecordControl
{
  public BaseOrder_DetailsTableControlRow()
  {
    this.Load += new EventHandler(Control_Load);
    this.PreRender += new EventHandler(Control_PreRender);
  }

  protected virtual void Control_Load(object sender, EventArgs e)
  {
    // The click posts back only when the user confirms.
    DeleteRowButton.Attributes.Add("onClick", "return (confirm(\"" + Page.GetResourceValue("DeleteRecordConfirm", "RESTfulAPI") + "\"));");
    DeleteRowButton.Click += new ImageClickEventHandler(DeleteRowButton_Click);
  }

  /// <summary>Replaces DataSource: the stored record of RecordUniqueId, or a new record when the row has none.</summary>
  public virtual void LoadData()
  {
    if (RecordUniqueId != null && RecordUniqueId.Length > 0)
      DataSource = Order_DetailsTable.GetRecord(RecordUniqueId, true);
    else
      DataSource = new Order_DetailsRecord();
  }

  public override void DataBind()
  {
    base.DataBind();

    ClearControlsFromSession();

    if (DataSource == null)
      return;

    SetAmount();
    SetDiscount();
    SetOrderID();
    SetQuantity();
    SetUnitPrice();

    // A row is new until its record exists in the database; then its key is kept for reloading and deleting.
    IsNewRecord = true;
    if (DataSource.IsCreated)
    {
      IsNewRecord = false;
      if (DataSource.GetID() != null)
        RecordUniqueId = DataSource.GetID().ToXmlString();
    }
  }

  public virtual void SetAmount()
  {
    SetText(Amount, Order_DetailsTable.Amount, "C");
  }

  public virtual void SetDiscount()
  {
    SetText(Discount, Order_DetailsTable.Discount, null);
  }

  public virtual void SetQuantity()
  {
    SetText(Quantity, Order_DetailsTable.Quantity, null);
  }

  public virtual void SetUnitPrice()
  {
    SetText(UnitPrice, Order_DetailsTable.UnitPrice, "C");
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
  /// Shows the line's order (by its ship name, or its id) or "Please Select" in the quick selector, whose popup page
  /// lists the orders.
  /// </summary>
  public virtual void SetOrderID()
  {
    string selectedValue;
    if (PreviousUIData.ContainsKey(OrderID.ID))
      selectedValue = PreviousUIData[OrderID.ID] == null ? null : PreviousUIData[OrderID.ID].ToString();
    else if (DataSource.OrderIDSpecified)
      selectedValue = DataSource.OrderID.ToString();
    else
      selectedValue = DataSource.IsCreated ? null : Order_DetailsTable.OrderID.DefaultValue;

    OrdersRecord order = null;
    if (selectedValue != null && selectedValue.Trim() != "" && selectedValue != "--PLEASE_SELECT--")
    {
      WhereClause wc = new WhereClause();
      wc.iAND(OrdersTable.OrderID, BaseFilter.ComparisonOperator.EqualsTo, selectedValue);
      OrdersRecord[] found = OrdersTable.GetRecords(wc, new OrderBy(false, false), 0, 1);
      if (found != null && found.Length == 1)
        order = found[0];
    }
    if (order == null)
    {
      MiscUtils.ResetSelectedItem(OrderID, new ListItem(Page.GetResourceValue("Txt:PleaseSelect", "RESTfulAPI"), "--PLEASE_SELECT--"));
    }
    else
    {
      string displayText = order.Format(OrdersTable.ShipName);
      if (displayText == null || displayText.Trim() == "")
        displayText = order.OrderID.ToString();
      MiscUtils.ResetSelectedItem(OrderID, new ListItem(displayText, order.OrderID.ToString()));
    }
    OrderID.SetFieldMaxLength(50);

    // Every parameter but Target (the selector's client id, which the popup fills) is encrypted.
    string url = "../Orders/Orders-QuickSelector.aspx?Target=" + OrderID.ClientID + "&DFKA=" + Page.Encrypt("ShipName") + "&IndexField=" + Page.Encrypt("OrderID") + "&EmptyValue=" + Page.Encrypt("--PLEASE_SELECT--") + "&EmptyDisplayText=" + Page.Encrypt(Page.GetResourceValue("Txt:PleaseSelect")) + "&Mode=" + Page.Encrypt("FieldValueSingleSelection") + "&RedirectStyle=" + Page.Encrypt("Popup");
    OrderID.Attributes["onClick"] = "initializePopupPage(this, '" + url + "', " + OrderID.AutoPostBack.ToString().ToLower() + ", event); return false;";
  }

  /// <summary>
  /// Reloads the record, takes ProductID from the page's product, copies the fields into it and saves it when a
  /// value changed.
  /// </summary>
  public virtual void SaveData()
  {
    this.LoadData();

    ProductsRecordControl parentCtl = (ProductsRecordControl)(Page.FindControlRecursively("ProductsRecordControl"));
    if (parentCtl != null && parentCtl.DataSource == null)
      parentCtl.LoadData();
    if (parentCtl == null || parentCtl.DataSource == null)
      throw new Exception(Page.GetResourceValue("Err:NoParentRecId", "RESTfulAPI"));

    DataSource.ProductID = parentCtl.DataSource.ProductID;

    this.Validate();
    this.GetUIData();

    if (DataSource.IsAnyValueChanged)
    {
      DataSource.Save();
      Order_DetailsTableControl table = (Order_DetailsTableControl)MiscUtils.GetParentControlObject(this, "Order_DetailsTableControl");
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
    DataSource.Parse(Amount.Text, Order_DetailsTable.Amount);
    DataSource.Parse(Discount.Text, Order_DetailsTable.Discount);
    DataSource.Parse(MiscUtils.GetValueSelectedPageRequest(OrderID), Order_DetailsTable.OrderID);
    DataSource.Parse(Quantity.Text, Order_DetailsTable.Quantity);
    DataSource.Parse(UnitPrice.Text, Order_DetailsTable.UnitPrice);
  }

  /// <summary>Deletes the row's stored record; a row never saved has none.</summary>
  public virtual void Delete()
  {
    if (IsNewRecord)
      return;

    Order_DetailsTable.DeleteRecord(KeyValue.XmlToKey(RecordUniqueId));

    Order_DetailsTableControl table = (Order_DetailsTableControl)MiscUtils.GetParentControlObject(this, "Order_DetailsTableControl");
    table.DataChanged = true;
    table.ResetData = true;
  }

  /// <summary>Hides the row; a stored line is deleted when the page is saved.</summary>
  public virtual void DeleteRowButton_Click(object sender, ImageClickEventArgs args)
  {
    try
    {
      if (!Page.IsPageRefresh)
      {
        Order_DetailsTableControl table = (Order_DetailsTableControl)MiscUtils.GetParentControlObject(this, "Order_DetailsTableControl");
        if (!IsNewRecord)
          table.AddToDeletedRecordIds((Order_DetailsTableControlRow)this);
        Visible = false;
        table.SetFormulaControls();
      }
    }
    catch (Exception ex)
    {
      Page.ErrorOnPage = true;
      MiscUtils.RegisterJScriptAlert(this, "BUTTON_CLICK_MESSAGE", ex.Message);
    }
  }

  public virtual Order_DetailsRecord GetRecord()
  {
    if (DataSource != null)
      return DataSource;
    if (RecordUniqueId != null)
      return Order_DetailsTable.GetRecord(RecordUniqueId, true);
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

  private Hashtable _PreviousUIData = new Hashtable();

  /// <summary>What the user entered in the row before the table reloaded, by control id; it wins over the record.</summary>
  public virtual Hashtable PreviousUIData
  {
    get { return _PreviousUIData; }
    set { _PreviousUIData = value; }
  }

  /// <summary>The key (XML) of the row's stored record, kept in ViewState across postbacks.</summary>
  public string RecordUniqueId
  {
    get { return (string)ViewState["BaseOrder_DetailsTableControlRow_Rec"]; }
    set { ViewState["BaseOrder_DetailsTableControlRow_Rec"] = value; }
  }

  public Order_DetailsRecord DataSource
  {
    get { return (Order_DetailsRecord)this._DataSource; }
    set { this._DataSource = value; }
  }

  public TextBox Amount
  {
    get { return (TextBox)MiscUtils.FindControlRecursively(this, "Amount"); }
  }

  public ImageButton DeleteRowButton
  {
    get { return (ImageButton)MiscUtils.FindControlRecursively(this, "DeleteRowButton"); }
  }

  public TextBox Discount
  {
    get { return (TextBox)MiscUtils.FindControlRecursively(this, "Discount"); }
  }

  public QuickSelector OrderID
  {
    get { return (QuickSelector)MiscUtils.FindControlRecursively(this, "OrderID"); }
  }

  public TextBox Quantity
  {
    get { return (TextBox)MiscUtils.FindControlRecursively(this, "Quantity"); }
  }

  public CheckBox SelectRow1
  {
    get { return (CheckBox)MiscUtils.FindControlRecursively(this, "SelectRow1"); }
  }

  public TextBox UnitPrice
  {
    get { return (TextBox)MiscUtils.FindControlRecursively(this, "UnitPrice"); }
  }
}

/// <summary>The concrete row type that the table and DeleteRowButton_Click cast to.</summary>
public class Order_DetailsTableControlRow : BaseOrder_DetailsTableControlRow
{
}
}
