#region "Imports"

using System;
using System.Web;
using System.Web.UI.WebControls;

using BaseClasses.Data;
using BaseClasses.Utils;
using BaseClasses.Web.UI.WebControls;

using RESTfulAPI.Business;

#endregion

namespace RESTfulAPI.UI.Controls.Edit_Products
{
/// <summary>
/// The product form of the Edit Products page (written from the product form of the Add Products page and the
/// category form of the Edit Categories page): the product that the "Products" URL parameter names, with the orders
/// that include it in the page's OrdersTableControl.
/// </summary>
public class BaseProductsRecordControl : BaseApplicationRecordControl
{
  public BaseProductsRecordControl()
  {
    this.PreRender += new EventHandler(Control_PreRender);
  }

  /// <summary>
  /// The record kept in ViewState wins over the address; otherwise the product the address names. None found hides
  /// the ProductsRecordControlPanel.
  /// </summary>
  public virtual void LoadData()
  {
    if (RecordUniqueId != null && RecordUniqueId.Length > 0)
    {
      DataSource = ProductsTable.GetRecord(RecordUniqueId, true);
      return;
    }

    WhereClause wc = CreateWhereClause();
    Panel panel = (Panel)MiscUtils.FindControlRecursively(this, "ProductsRecordControlPanel");
    ProductsRecord[] recList = ProductsTable.GetRecords(wc, null, 0, 2);
    if (recList.Length == 0)
    {
      DataSource = new ProductsRecord();
      panel.Visible = false;
      return;
    }
    panel.Visible = true;
    DataSource = ProductsTable.GetRecord(recList[0].GetID().ToXmlString(), true);
  }

  /// <summary>The product of the "Products" URL parameter (its key as XML, or its id), encrypted; missing is an error.</summary>
  public virtual WhereClause CreateWhereClause()
  {
    ProductsTable.Instance.InnerFilter = null;
    WhereClause wc = new WhereClause();
    string recId = Page.Decrypt(Page.Request.QueryString["Products"]);
    if (recId == null || recId.Length == 0)
      throw new Exception(Page.GetResourceValue("Err:UrlParamMissing", "RESTfulAPI").Replace("{URL}", "Products"));

    HttpContext.Current.Session["QueryString in Edit-Products"] = recId;

    if (KeyValue.IsXmlKey(recId))
      wc.iAND(ProductsTable.ProductID, BaseFilter.ComparisonOperator.EqualsTo, KeyValue.XmlToKey(recId).GetColumnValueString(ProductsTable.ProductID));
    else
      wc.iAND(ProductsTable.ProductID, BaseFilter.ComparisonOperator.EqualsTo, recId);
    return wc;
  }

  public override void DataBind()
  {
    base.DataBind();

    ClearControlsFromSession();

    if (DataSource == null)
      return;

    SetCategoryID();
    SetDiscontinued();
    SetPhotoImage();
    SetProductName();
    SetQuantityPerUnit();
    SetReorderLevel();
    SetSupplierID();
    SetUnitPrice();
    SetUnitsInStock();
    SetUnitsOnOrder();

    IsNewRecord = true;
    if (DataSource.IsCreated)
    {
      IsNewRecord = false;
      if (DataSource.GetID() != null)
        RecordUniqueId = DataSource.GetID().ToXmlString();
    }

    // The orders that include the product are bound after it; a page refresh takes them back to their first page.
    OrdersTableControl orders = (OrdersTableControl)MiscUtils.FindControlRecursively(Page, "OrdersTableControl");
    if (Page.IsPageRefresh)
      orders.ResetControl();
    Page.SetControl("OrdersTableControl");
  }

  public virtual void SetDiscontinued()
  {
    if (DataSource.DiscontinuedSpecified)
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

  /// <summary>The record's value formatted, else the column's default formatted.</summary>
  private void SetText(TextBox box, BaseColumn col, string format)
  {
    if (!DataSource.GetValue(col).IsNull)
      box.Text = format == null ? DataSource.Format(col) : DataSource.Format(col, format);
    else
      box.Text = format == null ? col.Format(col.DefaultValue) : col.Format(col.DefaultValue, format);
  }

  /// <summary>The stored photo (none for a product without one); the Photo upload replaces it.</summary>
  public virtual void SetPhotoImage()
  {
    if (DataSource.PhotoSpecified)
    {
      PhotoImage.ImageUrl = DataSource.FormatImageUrl(ProductsTable.Photo, Page.Encrypt("Products"), Page.Encrypt("Photo"), Page.Encrypt(DataSource.GetID().ToXmlString()), 100);
      PhotoImage.Visible = true;
    }
    else
      PhotoImage.Visible = false;
  }

  /// <summary>Shows the product's category by its name, or "Please Select"; the popup page lists the categories.</summary>
  public virtual void SetCategoryID()
  {
    string text = null, value = DataSource.CategoryIDSpecified ? DataSource.CategoryID.ToString() : null;
    if (value != null)
    {
      WhereClause wc = new WhereClause();
      wc.iAND(CategoriesTable.CategoryID, BaseFilter.ComparisonOperator.EqualsTo, value);
      CategoriesRecord[] found = CategoriesTable.GetRecords(wc, new OrderBy(false, false), 0, 1);
      if (found.Length == 1)
        text = found[0].Format(CategoriesTable.CategoryName);
    }
    SetSelector(CategoryID, value, text, "../Categories/Categories-QuickSelector.aspx", "CategoryName", "CategoryID");
  }

  /// <summary>Shows the product's supplier by its company name, or "Please Select"; the popup page lists the suppliers.</summary>
  public virtual void SetSupplierID()
  {
    string text = null, value = DataSource.SupplierIDSpecified ? DataSource.SupplierID.ToString() : null;
    if (value != null)
    {
      WhereClause wc = new WhereClause();
      wc.iAND(SuppliersTable.SupplierID, BaseFilter.ComparisonOperator.EqualsTo, value);
      SuppliersRecord[] found = SuppliersTable.GetRecords(wc, new OrderBy(false, false), 0, 1);
      if (found.Length == 1)
        text = found[0].Format(SuppliersTable.CompanyName);
    }
    SetSelector(SupplierID, value, text, "../Suppliers/Suppliers-QuickSelector.aspx", "CompanyName", "SupplierID");
  }

  /// <summary>
  /// Selects the value in the quick selector, shown by its text (or the value itself when it has none), and sets
  /// the popup that chooses another; every popup parameter but Target (the selector's client id) is encrypted.
  /// </summary>
  private void SetSelector(QuickSelector selector, string value, string text, string url, string dfka, string indexField)
  {
    if (value == null)
      MiscUtils.ResetSelectedItem(selector, new ListItem(Page.GetResourceValue("Txt:PleaseSelect", "RESTfulAPI"), "--PLEASE_SELECT--"));
    else
      MiscUtils.ResetSelectedItem(selector, new ListItem(string.IsNullOrEmpty(text) ? value : text, value));
    selector.SetFieldMaxLength(50);

    url += "?Target=" + selector.ClientID + "&DFKA=" + Page.Encrypt(dfka) + "&IndexField=" + Page.Encrypt(indexField) + "&EmptyValue=" + Page.Encrypt("--PLEASE_SELECT--") + "&EmptyDisplayText=" + Page.Encrypt(Page.GetResourceValue("Txt:PleaseSelect")) + "&Mode=" + Page.Encrypt("FieldValueSingleSelection") + "&RedirectStyle=" + Page.Encrypt("Popup");
    selector.Attributes["onClick"] = "initializePopupPage(this, '" + url + "', " + selector.AutoPostBack.ToString().ToLower() + ", event); return false;";
  }

  /// <summary>Reloads the product and saves what the user changed; nothing when the address named no product.</summary>
  public virtual void SaveData()
  {
    LoadData();

    Panel panel = (Panel)MiscUtils.FindControlRecursively(this, "ProductsRecordControlPanel");
    if (!panel.Visible || DataSource == null)
      return;

    Validate();
    GetUIData();
    if (DataSource.IsAnyValueChanged)
      DataSource.Save();

    DataChanged = true;
    ResetData = true;
  }

  public virtual void Validate()
  {
  }

  public virtual void GetUIData()
  {
    DataSource.Parse(MiscUtils.GetValueSelectedPageRequest(CategoryID), ProductsTable.CategoryID);
    DataSource.Discontinued = Discontinued.Checked;
    // Only a named, non-empty upload replaces the photo.
    if (Photo.PostedFile != null && Photo.PostedFile.FileName.Length > 0 && Photo.PostedFile.ContentLength > 0)
      DataSource.Parse(MiscUtils.GetFileContent(Photo.PostedFile), ProductsTable.Photo);
    DataSource.Parse(ProductName.Text, ProductsTable.ProductName);
    DataSource.Parse(QuantityPerUnit.Text, ProductsTable.QuantityPerUnit);
    DataSource.Parse(ReorderLevel.Text, ProductsTable.ReorderLevel);
    DataSource.Parse(MiscUtils.GetValueSelectedPageRequest(SupplierID), ProductsTable.SupplierID);
    DataSource.Parse(UnitPrice.Text, ProductsTable.UnitPrice);
    DataSource.Parse(UnitsInStock.Text, ProductsTable.UnitsInStock);
    DataSource.Parse(UnitsOnOrder.Text, ProductsTable.UnitsOnOrder);
  }

  /// <summary>The bound product, else the stored one of RecordUniqueId; neither is an error.</summary>
  public virtual ProductsRecord GetRecord()
  {
    if (DataSource != null)
      return DataSource;
    if (RecordUniqueId != null)
      return ProductsTable.GetRecord(RecordUniqueId, true);
    throw new Exception(Page.GetResourceValue("Err:RetrieveRec", "RESTfulAPI"));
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

  /// <summary>The key (XML) of the product, kept in ViewState across postbacks.</summary>
  public string RecordUniqueId
  {
    get { return (string)ViewState["BaseProductsRecordControl_Rec"]; }
    set { ViewState["BaseProductsRecordControl_Rec"] = value; }
  }

  public ProductsRecord DataSource
  {
    get { return (ProductsRecord)this._DataSource; }
    set { this._DataSource = value; }
  }

  public QuickSelector CategoryID
  {
    get { return (QuickSelector)MiscUtils.FindControlRecursively(this, "CategoryID"); }
  }

  public CheckBox Discontinued
  {
    get { return (CheckBox)MiscUtils.FindControlRecursively(this, "Discontinued"); }
  }

  public FileUpload Photo
  {
    get { return (FileUpload)MiscUtils.FindControlRecursively(this, "Photo"); }
  }

  public Image PhotoImage
  {
    get { return (Image)MiscUtils.FindControlRecursively(this, "PhotoImage"); }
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
