#region "Imports"

using System;
using System.Web.UI.WebControls;

using BaseClasses.Data;
using BaseClasses.Utils;
using BaseClasses.Web.UI.WebControls;

using RESTfulAPI.Business;

#endregion

namespace RESTfulAPI.UI.Controls.Add_Categories
{
/// <summary>
/// One row of the products grid on the Add Categories form (written from the same row of the Edit Categories form).
/// It binds a ProductsRecord to its controls and saves it under the category of the page's CategoriesRecordControl.
/// </summary>
public class BaseProductsTableControlRow : BaseApplicationRecordControl
{
  public BaseProductsTableControlRow()
  {
    this.PreRender += new EventHandler(Control_PreRender);
  }

  /// <summary>
  /// Replaces DataSource: the stored record of RecordUniqueId, or a new record when the row has none.
  /// </summary>
  public virtual void LoadData()
  {
    if (RecordUniqueId != null && RecordUniqueId.Length > 0)
      DataSource = ProductsTable.GetRecord(RecordUniqueId, true);
    else
      DataSource = new ProductsRecord();
  }

  public override void DataBind()
  {
    base.DataBind();

    ClearControlsFromSession();

    if (DataSource == null)
      return;

    SetDiscontinued();
    SetProductName();
    SetQuantityPerUnit();
    SetReorderLevel();
    SetSupplierID();
    SetUnitPrice();
    SetUnitsInStock();
    SetUnitsOnOrder();

    // A row is new until its record exists in the database; then its key is kept for reloading and deleting.
    IsNewRecord = true;
    if (DataSource.IsCreated)
    {
      IsNewRecord = false;
      if (DataSource.GetID() != null)
        RecordUniqueId = DataSource.GetID().ToXmlString();
    }
  }

  public virtual void SetDiscontinued()
  {
    // A value the user entered before the table reloaded (PreviousUIData) wins over the record.
    if (PreviousUIData.ContainsKey(Discontinued.ID))
      Discontinued.Checked = Convert.ToBoolean(PreviousUIData[Discontinued.ID]);
    else if (DataSource.DiscontinuedSpecified)
      Discontinued.Checked = DataSource.Discontinued;
    else if (!DataSource.IsCreated)
      Discontinued.Checked = ProductsTable.Discontinued.ParseValue(ProductsTable.Discontinued.DefaultValue).ToBoolean();
  }

  public virtual void SetProductName()
  {
    SetText(ProductName, ProductsTable.ProductName, null);
  }

  public virtual void SetQuantityPerUnit()
  {
    SetText(QuantityPerUnit, ProductsTable.QuantityPerUnit, null);
  }

  public virtual void SetReorderLevel()
  {
    SetText(ReorderLevel, ProductsTable.ReorderLevel, null);
  }

  public virtual void SetUnitPrice()
  {
    SetText(UnitPrice, ProductsTable.UnitPrice, "C");
  }

  public virtual void SetUnitsInStock()
  {
    SetText(UnitsInStock, ProductsTable.UnitsInStock, null);
  }

  public virtual void SetUnitsOnOrder()
  {
    SetText(UnitsOnOrder, ProductsTable.UnitsOnOrder, null);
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
  /// Shows the selected supplier (or "Please Select") in the quick selector, whose popup page lists the suppliers.
  /// </summary>
  public virtual void SetSupplierID()
  {
    string selectedValue;
    if (PreviousUIData.ContainsKey(SupplierID.ID))
      selectedValue = PreviousUIData[SupplierID.ID] == null ? null : PreviousUIData[SupplierID.ID].ToString();
    else if (DataSource.SupplierIDSpecified)
      selectedValue = DataSource.SupplierID.ToString();
    else
      selectedValue = DataSource.IsCreated ? null : ProductsTable.SupplierID.DefaultValue;

    SuppliersRecord supplier = null;
    if (selectedValue != null && selectedValue.Trim() != "" && selectedValue != "--PLEASE_SELECT--")
    {
      WhereClause wc = new WhereClause();
      wc.iAND(SuppliersTable.SupplierID, BaseFilter.ComparisonOperator.EqualsTo, selectedValue);
      SuppliersRecord[] found = SuppliersTable.GetRecords(wc, new OrderBy(false, false), 0, 1);
      if (found != null && found.Length == 1)
        supplier = found[0];
    }
    if (supplier == null)
    {
      MiscUtils.ResetSelectedItem(SupplierID, new ListItem(Page.GetResourceValue("Txt:PleaseSelect", "RESTfulAPI"), "--PLEASE_SELECT--"));
    }
    else
    {
      // The supplier shows by its company name, or by its id when it has none.
      string displayText = supplier.Format(SuppliersTable.CompanyName);
      if (displayText == null || displayText.Trim() == "")
        displayText = supplier.SupplierID.ToString();
      MiscUtils.ResetSelectedItem(SupplierID, new ListItem(displayText, supplier.SupplierID.ToString()));
    }
    SupplierID.SetFieldMaxLength(50);

    // Every parameter but Target (the selector's client id, which the popup fills) is encrypted.
    string url = "../Suppliers/Suppliers-QuickSelector.aspx?Target=" + SupplierID.ClientID + "&DFKA=" + Page.Encrypt("CompanyName") + "&IndexField=" + Page.Encrypt("SupplierID") + "&EmptyValue=" + Page.Encrypt("--PLEASE_SELECT--") + "&EmptyDisplayText=" + Page.Encrypt(Page.GetResourceValue("Txt:PleaseSelect")) + "&Mode=" + Page.Encrypt("FieldValueSingleSelection") + "&RedirectStyle=" + Page.Encrypt("Popup");
    SupplierID.Attributes["onClick"] = "initializePopupPage(this, '" + url + "', " + SupplierID.AutoPostBack.ToString().ToLower() + ", event); return false;";
  }

  /// <summary>
  /// Reloads the record, takes CategoryID from the page's category, copies the fields into it and saves it when a
  /// value changed.
  /// </summary>
  public virtual void SaveData()
  {
    this.LoadData();

    CategoriesRecordControl parentCtl = (CategoriesRecordControl)(Page.FindControlRecursively("CategoriesRecordControl"));
    if (parentCtl != null && parentCtl.DataSource == null)
      parentCtl.LoadData();
    if (parentCtl == null || parentCtl.DataSource == null)
      throw new Exception(Page.GetResourceValue("Err:NoParentRecId", "RESTfulAPI"));

    DataSource.CategoryID = parentCtl.DataSource.CategoryID;

    this.Validate();
    this.GetUIData();

    if (DataSource.IsAnyValueChanged)
    {
      DataSource.Save();
      ProductsTableControl table = (ProductsTableControl)MiscUtils.GetParentControlObject(this, "ProductsTableControl");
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
    DataSource.Discontinued = Discontinued.Checked;
    DataSource.Parse(ProductName.Text, ProductsTable.ProductName);
    DataSource.Parse(QuantityPerUnit.Text, ProductsTable.QuantityPerUnit);
    DataSource.Parse(ReorderLevel.Text, ProductsTable.ReorderLevel);
    DataSource.Parse(MiscUtils.GetValueSelectedPageRequest(SupplierID), ProductsTable.SupplierID);
    DataSource.Parse(UnitPrice.Text, ProductsTable.UnitPrice);
    DataSource.Parse(UnitsInStock.Text, ProductsTable.UnitsInStock);
    DataSource.Parse(UnitsOnOrder.Text, ProductsTable.UnitsOnOrder);
  }

  /// <summary>Deletes the row's stored record; a row never saved has none.</summary>
  public virtual void Delete()
  {
    if (IsNewRecord)
      return;

    ProductsTable.DeleteRecord(KeyValue.XmlToKey(RecordUniqueId));

    ProductsTableControl table = (ProductsTableControl)MiscUtils.GetParentControlObject(this, "ProductsTableControl");
    table.DataChanged = true;
    table.ResetData = true;
  }

  public virtual ProductsRecord GetRecord()
  {
    if (DataSource != null)
      return DataSource;
    if (RecordUniqueId != null)
      return ProductsTable.GetRecord(RecordUniqueId, true);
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
    get { return (string)ViewState["BaseProductsTableControlRow_Rec"]; }
    set { ViewState["BaseProductsTableControlRow_Rec"] = value; }
  }

  public ProductsRecord DataSource
  {
    get { return (ProductsRecord)this._DataSource; }
    set { this._DataSource = value; }
  }

  public CheckBox Discontinued
  {
    get { return (CheckBox)MiscUtils.FindControlRecursively(this, "Discontinued"); }
  }

  public TextBox ProductName
  {
    get { return (TextBox)MiscUtils.FindControlRecursively(this, "ProductName"); }
  }

  public TextBox QuantityPerUnit
  {
    get { return (TextBox)MiscUtils.FindControlRecursively(this, "QuantityPerUnit"); }
  }

  public TextBox ReorderLevel
  {
    get { return (TextBox)MiscUtils.FindControlRecursively(this, "ReorderLevel"); }
  }

  public CheckBox SelectRow1
  {
    get { return (CheckBox)MiscUtils.FindControlRecursively(this, "SelectRow1"); }
  }

  public QuickSelector SupplierID
  {
    get { return (QuickSelector)MiscUtils.FindControlRecursively(this, "SupplierID"); }
  }

  public TextBox UnitPrice
  {
    get { return (TextBox)MiscUtils.FindControlRecursively(this, "UnitPrice"); }
  }

  public TextBox UnitsInStock
  {
    get { return (TextBox)MiscUtils.FindControlRecursively(this, "UnitsInStock"); }
  }

  public TextBox UnitsOnOrder
  {
    get { return (TextBox)MiscUtils.FindControlRecursively(this, "UnitsOnOrder"); }
  }
}
}
