/*
 * Binds one product row in a table shown on the supplier editing screen. LoadData fetches the
 * products record named by RecordUniqueId, or starts a new one. DataBind copies the record into
 * the row's inputs; GetUIData parses them back before SaveData stores the record under the parent
 * supplier. The text and checkbox setters take a value held in PreviousUIData first, then the
 * record, then the column default. PreRender reloads and rebinds when the page is refreshed or the
 * row is flagged as changed or reset. RecordUniqueId, IsNewRecord and CheckSum are kept in
 * ViewState so the row keeps its identity across postbacks.
 */
using System;
using System.Web.UI.WebControls;
using BaseClasses.Utils;
using BaseClasses.Data;
using RESTfulAPI.Business;
using BaseClasses.Web.UI.WebControls;

namespace RESTfulAPI.UI.Controls.Edit_Suppliers
{

  
// Code for the Row Control

public class BaseProductsTableControlRow : BaseApplicationRecordControl
{
        /// <summary>
        /// Delegate bound to this row's EvaluateFormula in the constructor, so code holding only
        /// the delegate evaluates formulas against this row's record and control.
        /// </summary>
        public BaseClasses.Data.DataSource.EvaluateFormulaDelegate EvaluateFormulaDelegate;

        /// <summary>
        /// Attaches the Init, Load and PreRender handlers; each is virtual, so a subclass can
        /// change lifecycle behavior without rewiring events.
        /// </summary>
        public BaseProductsTableControlRow()
        {
            this.Init += new EventHandler(Control_Init);
            this.Load += new EventHandler(Control_Load);
            this.PreRender += new EventHandler(Control_PreRender);
            this.EvaluateFormulaDelegate = new BaseClasses.Data.DataSource.EvaluateFormulaDelegate(EvaluateFormula);
        }

        protected virtual void Control_Init(object sender, System.EventArgs e)
        {
    }

        protected virtual void Control_Load(object sender, System.EventArgs e)
        {
            // The localized confirm runs in the browser; when the user cancels, the handler
            // returns false and no postback happens, so DeleteRowButton_Click never runs for that
            // click.
            this.DeleteRowButton.Attributes.Add("onClick", "return (confirm(\"" + Page.GetResourceValue("DeleteRecordConfirm", "RESTfulAPI") + "\"));");
            this.DeleteRowButton.Click += DeleteRowButton_Click;
            this.EditRowButton.Click += EditRowButton_Click;
            
            
            
            // Wires the change events of the input controls to the empty virtual handlers further
            // down, which subclasses can override to react to edits.
            CategoryID.SelectedIndexChanged += CategoryID_SelectedIndexChanged;
            Discontinued.CheckedChanged += Discontinued_CheckedChanged;
              ProductName.TextChanged += ProductName_TextChanged;
              QuantityPerUnit.TextChanged += QuantityPerUnit_TextChanged;
              ReorderLevel.TextChanged += ReorderLevel_TextChanged;
              UnitPrice.TextChanged += UnitPrice_TextChanged;
              UnitsInStock.TextChanged += UnitsInStock_TextChanged;
              UnitsOnOrder.TextChanged += UnitsOnOrder_TextChanged;
            }
        

/// <summary>
/// Chooses the record the row shows: an existing record when RecordUniqueId holds a non-empty key
/// string, otherwise a new ProductsRecord that has not been stored yet. SaveData and PreRender both
/// call this before working with DataSource.
/// </summary>
public virtual void LoadData()
{
  if (this.RecordUniqueId != null && this.RecordUniqueId.Length > 0) {
    this.DataSource = BaseProductsTable.GetRecord(this.RecordUniqueId, true);
    return;
  }
  this.DataSource = new ProductsRecord();
}
        
/// <summary>
/// Binding order matters: base binding runs first, then session-held control values are cleared,
/// then every field and button setter runs, and only at the end is the row's identity read from the
/// record.
/// </summary>
public override void DataBind()
{
  base.DataBind();

  this.ClearControlsFromSession();

  // Make sure that the DataSource is initialized.
  if (this.DataSource == null) {
    return;
  }

  this.SetCategoryID();
  this.SetCategoryIDLabel();
  this.SetDiscontinued();
  this.SetDiscontinuedLabel();
  this.SetPhotoImage();
  this.SetPhotoLabel();
  this.SetProductName();
  this.SetProductNameLabel();
  this.SetQuantityPerUnit();
  this.SetQuantityPerUnitLabel();
  this.SetReorderLevel();
  this.SetReorderLevelLabel();
  this.SetUnitPrice();
  this.SetUnitPriceLabel();
  this.SetUnitsInStock();
  this.SetUnitsInStockLabel();
  this.SetUnitsOnOrder();
  this.SetUnitsOnOrderLabel();
  this.SetDeleteRowButton();
  this.SetEditRowButton();

  // Create the Unique ID for the current record represented by the control.
  // This will be used by child controls when they need to find or save their data.
  this.IsNewRecord = true;
  // A record counts as existing only if IsCreated is set; its key is stored in XML form in
  // RecordUniqueId, which is the form LoadData, GetRecord and Delete read it back in.
  if (this.DataSource.IsCreated) {
    this.IsNewRecord = false;
    if (this.DataSource.GetID() != null) {
      this.RecordUniqueId = this.DataSource.GetID().ToXmlString();
    }
  }
}

/// <summary>
/// Picks the category to select. A value from PreviousUIData is overwritten by the record's
/// CategoryID when that is specified. A created record with no category yields null, and a new
/// record yields the column default. The selector is then matched to that value, and the click
/// script for the quick-select popup is attached.
/// </summary>
public virtual void SetCategoryID()
{
  string fieldValue = null;
  if (this.PreviousUIData.ContainsKey(this.CategoryID.ID)) {
    fieldValue = (this.PreviousUIData[this.CategoryID.ID] == null ? null : this.PreviousUIData[this.CategoryID.ID].ToString());
  }
  if (this.DataSource != null && ((RESTfulAPI.Business.BaseProductsRecord)this.DataSource).CategoryIDSpecified) {
    fieldValue = ((RESTfulAPI.Business.BaseProductsRecord)this.DataSource).CategoryID.ToString();
  } else if (this.DataSource != null && this.DataSource.IsCreated) {
    fieldValue = null;
  } else {
    fieldValue = BaseProductsTable.CategoryID.DefaultValue;
  }
  // A null or empty value resets the selector to the localized "please select" item whose value is
  // "--PLEASE_SELECT--"; the popup script below passes the same marker as its empty value.
  if (fieldValue == null || fieldValue.ToString() == "") {   
    BaseClasses.Utils.MiscUtils.ResetSelectedItem(this.CategoryID, new ListItem(Page.GetResourceValue("Txt:PleaseSelect", "RESTfulAPI"), "--PLEASE_SELECT--"));
      } 
  this.CategoryID.SetFieldMaxLength(50);

  System.Collections.Generic.IDictionary<string, object> variables = new System.Collections.Generic.Dictionary<string, object>();
  FormulaEvaluator feval = new FormulaEvaluator();

  // The database lookup runs only when the value matches no list item by value and none by display
  // text, so values already in the list cost no query.
  if (fieldValue != null && fieldValue.Trim() != "" && !BaseClasses.Utils.MiscUtils.SetSelectedValue(this.CategoryID, fieldValue) && !BaseClasses.Utils.MiscUtils.SetSelectedDisplayText(this.CategoryID, fieldValue))
  {
    CompoundFilter loadFilter1 = new CompoundFilter(CompoundFilter.CompoundingOperators.And_Op, null);
    WhereClause wc = new WhereClause();
    loadFilter1.AddFilter(new ColumnValueFilter(BaseCategoriesTable.CategoryID, fieldValue, BaseClasses.Data.BaseFilter.ComparisonOperator.EqualsTo, false));
    wc.AddFilter(loadFilter1, BaseClasses.Data.CompoundFilter.CompoundingOperators.And_Op);

    // Any exception raised during the lookup is ignored, and the selector keeps the state set
    // above.
    try
    {

      // Fetches page 0 with a page size of 1, so at most one category comes back; the item is
      // added only when exactly one is found.
      CategoriesRecord[] related = BaseCategoriesTable.GetRecords(wc, new OrderBy(false, false), 0, 1);
      System.Collections.Generic.IDictionary<string, object> fkValues = new System.Collections.Generic.Dictionary<string, object>();

      if (related != null && related.Length == 1) {
        RESTfulAPI.Business.CategoriesRecord rec = related[0];
        string value = null;
        string text = null;

        if (((RESTfulAPI.Business.BaseCategoriesRecord)rec).CategoryIDSpecified)
          value = ((RESTfulAPI.Business.BaseCategoriesRecord)rec).CategoryID.ToString();
        
        // Display text is chosen in order: the foreign key's display-as text when that applies,
        // else the formatted CategoryName, else the raw id. For example, id 3 named "Seafood"
        // gives the item text "Seafood" with value "3", and a blank name gives text "3".
        bool isExpandableNonCompositeFK = ProductsTable.Instance.TableDefinition.IsExpandableNonCompositeForeignKey(BaseProductsTable.CategoryID);
        if (isExpandableNonCompositeFK && BaseProductsTable.CategoryID.IsApplyDisplayAs)
          text = BaseProductsTable.GetDFKA(rec, BaseProductsTable.CategoryID);
        
        if (!isExpandableNonCompositeFK || (string.IsNullOrEmpty(text)))
          text = rec.Format(RESTfulAPI.Business.BaseCategoriesTable.CategoryName);

        if (text == null || text.Trim() == "")
          text = value;
       BaseClasses.Utils.MiscUtils.ResetSelectedItem(this.CategoryID, new ListItem(text, value));
    }
  }
  catch (Exception ex) {}
    
}
  
          
// The relative popup address is resolved first by this row's ModifyRedirectUrl and then by the
// page's, so any expressions in it are filled in before it is embedded in script.
string popup_urlCategoryID = "../Categories/Categories-QuickSelector.aspx";
  
popup_urlCategoryID = ModifyRedirectUrl(popup_urlCategoryID, "", true);
popup_urlCategoryID = Page.ModifyRedirectUrl(popup_urlCategoryID, "", true);
              // Builds the inline script that opens the quick-select page for this selector's
              // client id. Each query parameter is passed through Page.Encrypt. AutoPostBack is
              // lower-cased into a script literal ("true" or "false"), and the trailing "return
              // false" stops the click's default action.
              string jsShowCategoryIDPopupFunctionCall = @"initializePopupPage(this, '" + popup_urlCategoryID + @"?Target=" + this.CategoryID.ClientID + @"&DFKA=" + Page.Encrypt("CategoryName") + @"&IndexField=" + Page.Encrypt("CategoryID") + @"&EmptyValue=" + Page.Encrypt("--PLEASE_SELECT--") + @"&EmptyDisplayText=" + Page.Encrypt(Page.GetResourceValue("Txt:PleaseSelect")) + @"&Mode=" + Page.Encrypt("FieldValueSingleSelection") + @"&RedirectStyle=" + Page.Encrypt("Popup") + @"', " + System.Convert.ToString(this.CategoryID.AutoPostBack).ToLower() +  @", event); return false;";
              this.CategoryID.Attributes["onClick"] = jsShowCategoryIDPopupFunctionCall;
        }
/// <summary>
/// Sets the checkbox from a retained UI value first, using Convert.ToBoolean; a null entry gives
/// false. Next it uses the record's value. The column default is applied only to records not yet
/// created, so a created record with no value leaves the checkbox unchanged. DataSource is
/// dereferenced here, which DataBind allows only after its null check.
/// </summary>
public virtual void SetDiscontinued()
{
  if (this.PreviousUIData.ContainsKey(this.Discontinued.ID)) {
    this.Discontinued.Checked = Convert.ToBoolean(this.PreviousUIData[this.Discontinued.ID]);  
  }
  else if (this.DataSource != null && ((RESTfulAPI.Business.BaseProductsRecord)this.DataSource).DiscontinuedSpecified) {
    this.Discontinued.Checked = ((RESTfulAPI.Business.BaseProductsRecord)this.DataSource).Discontinued;
  } else {
    if (!this.DataSource.IsCreated)
      this.Discontinued.Checked = BaseProductsTable.Discontinued.ParseValue(BaseProductsTable.Discontinued.DefaultValue).ToBoolean();
  }
}
/// <summary>
/// Shows the thumbnail only when the record has a photo, and hides it otherwise. Hovering starts a
/// delayed rollover that fetches the image through PageMethods.GetImage, using the record key
/// URL-encoded and then encrypted. The image URL is built from the encrypted table name, column
/// name and XML key.
/// </summary>
public virtual void SetPhotoImage()
{  
  if (this.DataSource != null && ((RESTfulAPI.Business.BaseProductsRecord)this.DataSource).PhotoSpecified) {
   string colName = System.Web.HttpUtility.HtmlEncode(BaseProductsTable.Photo.Name);
if (!System.Web.HttpUtility.HtmlEncode("%ISD_DEFAULT%").Equals("%ISD_DEFAULT%")) {
	colName = System.Web.HttpUtility.HtmlEncode(Page.GetResourceValue("%ISD_DEFAULT%"));
	}
  this.PhotoImage.Attributes.Add("onclick", "gPersist=true;");
  this.PhotoImage.Attributes.Add("onmouseout", "detailRolloverPopupClose();");
  this.PhotoImage.Attributes.Add("onmouseover", "SaveMousePosition(event);delayRolloverPopup(\"PageMethods.GetImage(\\\"NULL\\\", \\\"" + Page.Encrypt("Products") + "\\\", \\\"" + Page.Encrypt(System.Web.HttpUtility.UrlEncode(((RESTfulAPI.Business.BaseProductsRecord)this.DataSource).GetID().ToString()))+ "\\\", \\\"" + Page.Encrypt("Photo") + "\\\", \\\"" + BaseClasses.Utils.NetUtils.EncodeStringForHtmlDisplay(colName.Substring(0, colName.Length)) + "\\\",\\\"" + Page.GetResourceValue("Btn:Close", "RESTfulAPI") + "\\\", false, 200, 300, true, PopupDisplayWindowCallBackWith20);\", 500);");
  this.PhotoImage.ImageUrl = ((RESTfulAPI.Business.BaseProductsRecord)this.DataSource).FormatImageUrl(RESTfulAPI.Business.BaseProductsTable.Photo, Page.Encrypt("Products"), Page.Encrypt("Photo"), Page.Encrypt(((RESTfulAPI.Business.BaseProductsRecord)this.DataSource).GetID().ToXmlString()), 100);
  this.PhotoImage.Visible = true;
    } else {
  this.PhotoImage.Visible = false;
  }
}
/// <summary>
/// Text is taken from PreviousUIData when the control's ID is a key there; that entry must be
/// non-null, since ToString is called on it. Otherwise the record's formatted value is used, or the
/// formatted column default when the record has none.
/// </summary>
public virtual void SetProductName()
{
  if (this.PreviousUIData.ContainsKey(this.ProductName.ID)) {
    this.ProductName.Text = this.PreviousUIData[this.ProductName.ID].ToString(); 
  } else {
    if (this.DataSource != null && ((RESTfulAPI.Business.BaseProductsRecord)this.DataSource).ProductNameSpecified) {
      string value = ((RESTfulAPI.Business.BaseProductsRecord)this.DataSource).Format(RESTfulAPI.Business.BaseProductsTable.ProductName);
      this.ProductName.Text = value;
    } else {
      this.ProductName.Text = RESTfulAPI.Business.BaseProductsTable.ProductName.Format(RESTfulAPI.Business.BaseProductsTable.ProductName.DefaultValue);
    }
    this.ProductName.TextChanged += ProductName_TextChanged;
  }
  }
/// <summary>
/// Same precedence as SetProductName: retained UI text, then the record's formatted
/// QuantityPerUnit, then the formatted column default.
/// </summary>
public virtual void SetQuantityPerUnit()
{
  if (this.PreviousUIData.ContainsKey(this.QuantityPerUnit.ID)) {
    this.QuantityPerUnit.Text = this.PreviousUIData[this.QuantityPerUnit.ID].ToString(); 
  } else {
    if (this.DataSource != null && ((RESTfulAPI.Business.BaseProductsRecord)this.DataSource).QuantityPerUnitSpecified) {
      string value = ((RESTfulAPI.Business.BaseProductsRecord)this.DataSource).Format(RESTfulAPI.Business.BaseProductsTable.QuantityPerUnit);
      this.QuantityPerUnit.Text = value;
    } else {
      this.QuantityPerUnit.Text = RESTfulAPI.Business.BaseProductsTable.QuantityPerUnit.Format(RESTfulAPI.Business.BaseProductsTable.QuantityPerUnit.DefaultValue);
    }
    this.QuantityPerUnit.TextChanged += QuantityPerUnit_TextChanged;
  }
  }
/// <summary>
/// Same precedence as SetProductName, applied to the ReorderLevel column.
/// </summary>
public virtual void SetReorderLevel()
{
  if (this.PreviousUIData.ContainsKey(this.ReorderLevel.ID)) {
    this.ReorderLevel.Text = this.PreviousUIData[this.ReorderLevel.ID].ToString(); 
  } else {
    if (this.DataSource != null && ((RESTfulAPI.Business.BaseProductsRecord)this.DataSource).ReorderLevelSpecified) {
      string value = ((RESTfulAPI.Business.BaseProductsRecord)this.DataSource).Format(RESTfulAPI.Business.BaseProductsTable.ReorderLevel);
      this.ReorderLevel.Text = value;
    } else {
      this.ReorderLevel.Text = RESTfulAPI.Business.BaseProductsTable.ReorderLevel.Format(RESTfulAPI.Business.BaseProductsTable.ReorderLevel.DefaultValue);
    }
    this.ReorderLevel.TextChanged += ReorderLevel_TextChanged;
  }
  }
/// <summary>
/// Same precedence as the other text setters, but both the record value and the default are
/// formatted with the standard .NET "C" currency format string.
/// </summary>
public virtual void SetUnitPrice()
{
  if (this.PreviousUIData.ContainsKey(this.UnitPrice.ID)) {
    this.UnitPrice.Text = this.PreviousUIData[this.UnitPrice.ID].ToString(); 
  } else {
    if (this.DataSource != null && ((RESTfulAPI.Business.BaseProductsRecord)this.DataSource).UnitPriceSpecified) {
      string value = ((RESTfulAPI.Business.BaseProductsRecord)this.DataSource).Format(RESTfulAPI.Business.BaseProductsTable.UnitPrice, "C");
      this.UnitPrice.Text = value;
    } else {
      this.UnitPrice.Text = RESTfulAPI.Business.BaseProductsTable.UnitPrice.Format(RESTfulAPI.Business.BaseProductsTable.UnitPrice.DefaultValue, "C");
    }
    this.UnitPrice.TextChanged += UnitPrice_TextChanged;
  }
  }
/// <summary>
/// Same precedence as SetProductName, applied to UnitsInStock.
/// </summary>
public virtual void SetUnitsInStock()
{
  if (this.PreviousUIData.ContainsKey(this.UnitsInStock.ID)) {
    this.UnitsInStock.Text = this.PreviousUIData[this.UnitsInStock.ID].ToString(); 
  } else {
    if (this.DataSource != null && ((RESTfulAPI.Business.BaseProductsRecord)this.DataSource).UnitsInStockSpecified) {
      string value = ((RESTfulAPI.Business.BaseProductsRecord)this.DataSource).Format(RESTfulAPI.Business.BaseProductsTable.UnitsInStock);
      this.UnitsInStock.Text = value;
    } else {
      this.UnitsInStock.Text = RESTfulAPI.Business.BaseProductsTable.UnitsInStock.Format(RESTfulAPI.Business.BaseProductsTable.UnitsInStock.DefaultValue);
    }
    this.UnitsInStock.TextChanged += UnitsInStock_TextChanged;
  }
  }
/// <summary>
/// Same precedence as SetProductName, applied to UnitsOnOrder.
/// </summary>
public virtual void SetUnitsOnOrder()
{
  if (this.PreviousUIData.ContainsKey(this.UnitsOnOrder.ID)) {
    this.UnitsOnOrder.Text = this.PreviousUIData[this.UnitsOnOrder.ID].ToString(); 
  } else {
    if (this.DataSource != null && ((RESTfulAPI.Business.BaseProductsRecord)this.DataSource).UnitsOnOrderSpecified) {
      string value = ((RESTfulAPI.Business.BaseProductsRecord)this.DataSource).Format(RESTfulAPI.Business.BaseProductsTable.UnitsOnOrder);
      this.UnitsOnOrder.Text = value;
    } else {
      this.UnitsOnOrder.Text = RESTfulAPI.Business.BaseProductsTable.UnitsOnOrder.Format(RESTfulAPI.Business.BaseProductsTable.UnitsOnOrder.DefaultValue);
    }
    this.UnitsOnOrder.TextChanged += UnitsOnOrder_TextChanged;
  }
  }
/// <summary>
/// Label setters have empty bodies; DataBind still calls each one, so a subclass can override any
/// of them to fill the matching Literal.
/// </summary>
public virtual void SetCategoryIDLabel() {} 
public virtual void SetDiscontinuedLabel() {} 
public virtual void SetPhotoLabel() {} 
public virtual void SetProductNameLabel() {} 
public virtual void SetQuantityPerUnitLabel() {} 
public virtual void SetReorderLevelLabel() {} 
public virtual void SetUnitPriceLabel() {} 
public virtual void SetUnitsInStockLabel() {} 
public virtual void SetUnitsOnOrderLabel() {} 
      
/// <summary>
/// Core overload that the shorter ones call. A null evaluator is replaced by a new one. With no
/// record given, the row's own DataSource is used. A null result becomes "". The format argument is
/// applied only when the formula does not already contain "Format(", so a formula like
/// Format(UnitPrice, "C") is not formatted twice.
/// </summary>
public virtual string EvaluateFormula(string formula, BaseClasses.Data.BaseRecord dataSourceForEvaluate, string format, System.Collections.Generic.IDictionary<string, object> variables, bool includeDS, FormulaEvaluator e)
{
			
            if (e == null)
                e = new FormulaEvaluator();
            // Clearing first means only the supplied variables are visible, even when the caller
            // reuses an evaluator from an earlier call.
            e.Variables.Clear();
            if (variables != null) {
                foreach (System.Collections.Generic.KeyValuePair<string, object> kvp in variables) {
                    e.Variables.Add(kvp.Key, kvp.Value);
                }
            }
            if (includeDS)
                {}
            
            if (dataSourceForEvaluate == null)
                e.DataSource = (BaseClasses.Data.BaseRecord)DataSource;
            else
                e.DataSource = dataSourceForEvaluate;
            
            
            
            e.CallingControl = this;

            object value = e.Evaluate(formula);
            if (value == null)
                return "";
            if (!string.IsNullOrEmpty(format) && (string.IsNullOrEmpty(formula) || formula.IndexOf("Format(") < 0))
                return global::RESTfulAPI.Data.BaseFormulaUtilsGEN.Format(value, format);
            return value.ToString();
        }
/// <summary>
/// The shorter overloads fill in defaults: includeDS is true unless given, and the evaluator is
/// null, so a new one is created for each call.
/// </summary>
public virtual string EvaluateFormula(string formula, BaseClasses.Data.BaseRecord dataSourceForEvaluate, string format, System.Collections.Generic.IDictionary<string, object> variables, bool includeDS)
{
            return EvaluateFormula(formula, dataSourceForEvaluate, format, variables, includeDS, null);
        }
public virtual string EvaluateFormula(string formula, BaseClasses.Data.BaseRecord dataSourceForEvaluate, string format, System.Collections.Generic.IDictionary<string, object> variables)
{
            return EvaluateFormula(formula, dataSourceForEvaluate, format, variables, true, null);
        }
public virtual string EvaluateFormula(string formula, BaseClasses.Data.BaseRecord dataSourceForEvaluate, string format)
{
            return EvaluateFormula(formula, dataSourceForEvaluate, format, null, true);
        }
public virtual string EvaluateFormula(string formula, BaseClasses.Data.BaseRecord dataSourceForEvaluate, System.Collections.Generic.IDictionary<string, object> variables, FormulaEvaluator e)
{
            return EvaluateFormula(formula, dataSourceForEvaluate, null, variables, true, e);
        }
public virtual string EvaluateFormula(string formula, BaseClasses.Data.BaseRecord dataSourceForEvaluate)
{
            return EvaluateFormula(formula, dataSourceForEvaluate, null);
        }
public virtual string EvaluateFormula(string formula, bool includeDS)
{
            return EvaluateFormula(formula, null, null, null, includeDS);
        }
public virtual string EvaluateFormula(string formula)
{
            return EvaluateFormula(formula, null, null);
        }

/// <summary>
/// Empty hook called on every PreRender, where a subclass can register controls that must cause
/// full postbacks.
/// </summary>
public virtual void RegisterPostback() { }

/// <summary>
/// Reloads the record, attaches it to the parent supplier, then runs Validate before GetUIData
/// copies the inputs. The record is saved only if a value changed, which also marks the parent
/// table for reload. This row is always flagged, so PreRender rebinds it from the stored data.
/// </summary>
public virtual void SaveData()
{
  LoadData();
  
  // Set the foreign keys of this record from parent controls
  SuppliersRecordControl parentRecControl1 = (SuppliersRecordControl)Page.FindControlRecursively("SuppliersRecordControl");
  // The parent supplier control is searched for across the whole page; if it has no record yet, it
  // is asked to load one before its key is read.
  if (parentRecControl1 != null && parentRecControl1.DataSource == null) {
    parentRecControl1.LoadData();
  }
  // Without a parent record the product cannot get a SupplierID, so a localized error is thrown
  // before anything is parsed or saved.
  if (parentRecControl1 == null || parentRecControl1.DataSource == null) {
    throw new Exception(Page.GetResourceValue("Err:NoParentRecId", "RESTfulAPI"));
  }
  ((RESTfulAPI.Business.BaseProductsRecord)DataSource).SupplierID = ((RESTfulAPI.Business.BaseSuppliersRecord)parentRecControl1.DataSource).SupplierID;

  Validate();
  GetUIData();
  
  // Skipping unchanged records avoids a needless write. Setting DataChanged and ResetData on the
  // parent table makes it rebind with the saved data.
  if (((RESTfulAPI.Business.BaseProductsRecord)DataSource).IsAnyValueChanged) {
    ((RESTfulAPI.Business.BaseProductsRecord)DataSource).Save();
    ((ProductsTableControl)MiscUtils.GetParentControlObject(this, "ProductsTableControl")).DataChanged = true;
    ((ProductsTableControl)MiscUtils.GetParentControlObject(this, "ProductsTableControl")).ResetData = true;
  }
  
  // Both flags are set even when nothing was saved; Control_PreRender checks them to decide
  // whether to reload and rebind this row.
  this.DataChanged = true;
  this.ResetData = true;
}

/// <summary>
/// Copies every input into DataSource in a fixed order. DataSource must already be loaded, which
/// SaveData ensures by calling LoadData first.
/// </summary>
public virtual void GetUIData()
{
        GetCategoryID();
        GetDiscontinued();
        GetPhoto();
        GetProductName();
        GetQuantityPerUnit();
        GetReorderLevel();
        GetUnitPrice();
        GetUnitsInStock();
        GetUnitsOnOrder();
}
/// <summary>
/// Reads the selected value from the posted request rather than from the control, and parses it
/// into the CategoryID column.
/// </summary>
public virtual void GetCategoryID()
{  
  ((RESTfulAPI.Business.BaseProductsRecord)DataSource).Parse(MiscUtils.GetValueSelectedPageRequest(this.CategoryID), RESTfulAPI.Business.BaseProductsTable.CategoryID);
}
/// <summary>
/// The checkbox state is assigned straight to the record as a boolean, with no parsing.
/// </summary>
public virtual void GetDiscontinued()
{  
   ((RESTfulAPI.Business.BaseProductsRecord)DataSource).Discontinued = Discontinued.Checked;
}
/// <summary>
/// The photo column changes only when a file with a name and non-zero length was posted; otherwise
/// the stored photo is left as it is.
/// </summary>
public virtual void GetPhoto()
{  
  if (Photo.PostedFile != null) {
    if (Photo.PostedFile.FileName.Length > 0 && Photo.PostedFile.ContentLength > 0) {
      ((RESTfulAPI.Business.BaseProductsRecord)DataSource).Parse(MiscUtils.GetFileContent(Photo.PostedFile), RESTfulAPI.Business.BaseProductsTable.Photo);
    }
  }
}
/// <summary>
/// Each text getter hands the raw control text to the record's Parse for its column, so converting
/// the text to the column's type happens in the record layer.
/// </summary>
public virtual void GetProductName()
{  
  ((RESTfulAPI.Business.BaseProductsRecord)DataSource).Parse(ProductName.Text, RESTfulAPI.Business.BaseProductsTable.ProductName);
}
public virtual void GetQuantityPerUnit()
{  
  ((RESTfulAPI.Business.BaseProductsRecord)DataSource).Parse(QuantityPerUnit.Text, RESTfulAPI.Business.BaseProductsTable.QuantityPerUnit);
}
public virtual void GetReorderLevel()
{  
  ((RESTfulAPI.Business.BaseProductsRecord)DataSource).Parse(ReorderLevel.Text, RESTfulAPI.Business.BaseProductsTable.ReorderLevel);
}
/// <summary>
/// The text here may carry the currency formatting applied by SetUnitPrice; converting it back is
/// left to the record's Parse.
/// </summary>
public virtual void GetUnitPrice()
{  
  ((RESTfulAPI.Business.BaseProductsRecord)DataSource).Parse(UnitPrice.Text, RESTfulAPI.Business.BaseProductsTable.UnitPrice);
}
public virtual void GetUnitsInStock()
{  
  ((RESTfulAPI.Business.BaseProductsRecord)DataSource).Parse(UnitsInStock.Text, RESTfulAPI.Business.BaseProductsTable.UnitsInStock);
}
public virtual void GetUnitsOnOrder()
{  
  ((RESTfulAPI.Business.BaseProductsRecord)DataSource).Parse(UnitsOnOrder.Text, RESTfulAPI.Business.BaseProductsTable.UnitsOnOrder);
}

/// <summary>
/// The row adds no filter of its own and returns null.
/// </summary>
public virtual WhereClause CreateWhereClause()
{
  return null;
}

/// <summary>
/// Empty validation hook. SaveData calls it before GetUIData, so an override sees the control
/// values before they reach the record.
/// </summary>
public virtual void Validate()
{
}






/// <summary>
/// Stored in ViewState under a name unique to this class, so the record key set in DataBind
/// survives postbacks and lets LoadData find the same record again.
/// </summary>
public string RecordUniqueId
{
            get {
                return (string)this.ViewState["BaseProductsTableControlRow_Rec"];
            }
            set {
                this.ViewState["BaseProductsTableControlRow_Rec"] = value;
            }
}

/// <summary>
/// Typed view over the base class's _DataSource; reading it casts, so a record of another type
/// stored there makes the getter throw InvalidCastException.
/// </summary>
public RESTfulAPI.Business.ProductsRecord DataSource
{
            get {
                return (RESTfulAPI.Business.ProductsRecord)_DataSource;
            }
            set {
                _DataSource = value;
            }
  }

/// <summary>
/// Overrides that only defer to the base class, left as points where a subclass can save or clear
/// extra control state.
/// </summary>
protected override void SaveControlsToSession()
{
  base.SaveControlsToSession();
}
  
protected override void ClearControlsFromSession()
{
  base.ClearControlsFromSession();
}
  
/// <summary>
/// Restores the flags written by SaveViewState after the base state loads. A missing or empty entry
/// leaves the current value in place, and Boolean.Parse expects the "True" or "False" text that
/// bool.ToString produces.
/// </summary>
protected override void LoadViewState(object savedState)
{
  base.LoadViewState(savedState);

  string isNewRecord = (string)ViewState["IsNewRecord"];
  if (isNewRecord != null && isNewRecord.Length > 0) {
    this.IsNewRecord = Boolean.Parse(isNewRecord);
  }

  string myCheckSum = (string)ViewState["CheckSum"];
  if (myCheckSum != null && myCheckSum.Length > 0) {
    this.CheckSum = myCheckSum;
  }
}

/// <summary>
/// The flags are written into ViewState before base.SaveViewState runs, so they are part of the
/// state it returns.
/// </summary>
protected override object SaveViewState()
{
  this.ViewState["IsNewRecord"] = this.IsNewRecord.ToString();
  this.ViewState["CheckSum"] = this.CheckSum;
  return base.SaveViewState();
}

/// <summary>
/// Empty button setters, called from DataBind so a subclass can adjust the buttons on each bind.
/// </summary>
public virtual void SetDeleteRowButton()
{
}

public virtual void SetEditRowButton()
{
}

/// <summary>
/// Removes the row from view instead of deleting it from the database at once. An existing record
/// is registered with the parent table's deleted-record ids, while a new row is only hidden.
/// Nothing happens on a page refresh or when no parent table is found. On error the transaction is
/// rolled back and the message is shown as a script alert.
/// </summary>
public virtual void DeleteRowButton_Click(object sender, System.Web.UI.ImageClickEventArgs args)
{
  try
  {
    DbUtils.StartTransaction();

    if(!this.Page.IsPageRefresh)
    {
      ProductsTableControl parentControl = (ProductsTableControl)MiscUtils.GetParentControlObject(this, "ProductsTableControl");

      if (parentControl != null) {
        if (!this.IsNewRecord) {
          // The cast requires this object to be a ProductsTableControlRow at runtime, because that
          // is the type the parent table records.
          parentControl.AddToDeletedRecordIds((ProductsTableControlRow)this);
        }
        this.Visible = false;
        // Asks the parent table to refresh its formula controls once the row is hidden.
        parentControl.SetFormulaControls();
      }
    }
  }
  catch(Exception ex)
  {
    this.Page.RollBackTransaction(sender);
    this.Page.ErrorOnPage = true;
    MiscUtils.RegisterJScriptAlert(this, "BUTTON_CLICK_MESSAGE", ex.Message);
  }
  finally
  {
    DbUtils.EndTransaction();
  }
}

/// <summary>
/// Redirects to the product edit page. The {PK} placeholder is filled from this row's record by the
/// two ModifyRedirectUrl calls, and the current RedirectStyle request value is carried over. If
/// resolving the URL throws, an alert is shown and no redirect happens.
/// </summary>
public virtual void EditRowButton_Click(object sender, System.Web.UI.ImageClickEventArgs args)
{
  string nextUrl = "../Products/Edit-Products.aspx?Products={PK}";
  if (!string.IsNullOrEmpty(Page.Request["RedirectStyle"]))
    nextUrl += "&RedirectStyle=" + Page.Request["RedirectStyle"];
  
  bool okToRedirect = true;
  string arg = null;





    
  // arg is always empty here, so ModifyRedirectUrl resolves only placeholders that come from the
  // record and the page.
  if (arg == null)
    arg = "";
  try
  {
    DbUtils.StartTransaction();
    nextUrl = ModifyRedirectUrl(nextUrl, arg, true);
    nextUrl = Page.ModifyRedirectUrl(nextUrl, arg, true);
  }
  catch(Exception ex)
  {
    this.Page.RollBackTransaction(sender);
    okToRedirect = false;
    this.Page.ErrorOnPage = true;
    MiscUtils.RegisterJScriptAlert(this, "BUTTON_CLICK_MESSAGE", ex.Message);
  }
  finally
  {
    DbUtils.EndTransaction();
  }
  if(okToRedirect)
  {
    // Flagging the page to save control values to the session before redirecting keeps the current
    // inputs available when the user returns.
    this.Page.ShouldSaveControlsToSession = true;
    this.Page.Response.Redirect(nextUrl);
  }
}
  



  
/// <summary>
/// The change handlers have empty bodies; override them in a subclass to react when a field changes
/// during a postback.
/// </summary>
protected virtual void CategoryID_SelectedIndexChanged(object sender, System.EventArgs args)
{
  // handle the event here.
}
protected virtual void Discontinued_CheckedChanged(object sender, System.EventArgs args)
{
  // handle the event here.
}
protected virtual void ProductName_TextChanged(object sender, System.EventArgs args)
{
  // handle the event here.
}
protected virtual void QuantityPerUnit_TextChanged(object sender, System.EventArgs args)
{
  // handle the event here.
}
protected virtual void ReorderLevel_TextChanged(object sender, System.EventArgs args)
{
  // handle the event here.
}
protected virtual void UnitPrice_TextChanged(object sender, System.EventArgs args)
{
  // handle the event here.
}
protected virtual void UnitsInStock_TextChanged(object sender, System.EventArgs args)
{
  // handle the event here.
}
protected virtual void UnitsOnOrder_TextChanged(object sender, System.EventArgs args)
{
  // handle the event here.
}
  
// To customize, override this method in ProductsTableControlRow.
public virtual void Delete()
{
  // New records were never stored, so nothing is deleted for them. For an existing row the key is
  // rebuilt from the XML in RecordUniqueId, the record is deleted, and the parent table is flagged
  // to reload.
  if (this.IsNewRecord) {
  } else {
    KeyValue pk = KeyValue.XmlToKey(this.RecordUniqueId);
    BaseProductsTable.DeleteRecord(pk);
    ((ProductsTableControl)MiscUtils.GetParentControlObject(this, "ProductsTableControl")).DataChanged = true;
    ((ProductsTableControl)MiscUtils.GetParentControlObject(this, "ProductsTableControl")).ResetData = true;
  }
}

/// <summary>
/// Runs inside a transaction that is always ended. Reloading and rebinding happen only when the
/// page has no error and the page was refreshed or the row was flagged. This way a failed save
/// keeps the user's posted values on screen. Exceptions are shown as an alert and not rethrown.
/// </summary>
protected virtual void Control_PreRender(object sender, System.EventArgs e)
{
  try {
    DbUtils.StartTransaction();

  
              
 //register postback.
    this.RegisterPostback();


    if (!this.Page.ErrorOnPage && (this.Page.IsPageRefresh || this.DataChanged || this.ResetData)) {
      this.LoadData();
      this.DataBind();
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
        // Read Properties
        public virtual string CheckSum
        {
        	// Plain accessor over _checkSum; the value travels in ViewState through SaveViewState
        	// and LoadViewState.
        	get {
            return this._checkSum;
          }
          set {
            this._checkSum = value;
          }
        }
        
        /// <summary>
        /// TotalPages, PageIndex and DisplayLastPage are simple accessors over private fields, with
        /// no logic of their own.
        /// </summary>
        public virtual int TotalPages
        {
          get {
            return _TotalPages;
          }
          set {
          	_TotalPages = value;
          }
        }
      
        public virtual int PageIndex
        {
          get {
            return _PageIndex;
          }
          set {
            _PageIndex = value;
          }
        }
        
        public virtual bool DisplayLastPage
        {
          get {
            return _DisplayLastPage;
          }
          set {
            _DisplayLastPage = value;
          } 
        }  
      

        private BaseClasses.Data.KeyValue selectedParentKeyValue;
        /// <summary>
        /// Holds a parent key value; this class stores and returns it without reading it.
        /// </summary>
        public BaseClasses.Data.KeyValue SelectedParentKeyValue
        {
        	get { return this.selectedParentKeyValue; }
        	set { this.selectedParentKeyValue = value; }
        }
  



private string _checkSum;

          
private int _TotalPages;


private int _PageIndex;


private bool _DisplayLastPage;
  
            /// <summary>
            /// Retained control values keyed by control ID. The field and checkbox setters read
            /// them before the record, and the list starts empty, so a new row binds from the
            /// record and defaults.
            /// </summary>
            private System.Collections.Hashtable _PreviousUIData = new System.Collections.Hashtable();
            public virtual System.Collections.Hashtable PreviousUIData
            {
                get {
                    return _PreviousUIData;
                }
                set {
                    _PreviousUIData = value;
                }
            }

  



/// <summary>
/// Each control property searches this row's control tree by ID on every access, with no cached
/// reference, and casts the result to the expected control type.
/// </summary>
public BaseClasses.Web.UI.WebControls.QuickSelector CategoryID {
  get {
    return (BaseClasses.Web.UI.WebControls.QuickSelector)(MiscUtils.FindControlRecursively(this, "CategoryID"));
  }
}
  
public System.Web.UI.WebControls.Literal CategoryIDLabel {
  get {
    return (Literal)(MiscUtils.FindControlRecursively(this, "CategoryIDLabel"));
  }
}
  

public System.Web.UI.WebControls.ImageButton DeleteRowButton {
  get {
    return (System.Web.UI.WebControls.ImageButton)(MiscUtils.FindControlRecursively(this, "DeleteRowButton"));
  }
}
  

public System.Web.UI.WebControls.CheckBox Discontinued {
  get {
    return (System.Web.UI.WebControls.CheckBox)(MiscUtils.FindControlRecursively(this, "Discontinued"));
  }
}
  
public System.Web.UI.WebControls.Literal DiscontinuedLabel {
  get {
    return (Literal)(MiscUtils.FindControlRecursively(this, "DiscontinuedLabel"));
  }
}
  

public System.Web.UI.WebControls.ImageButton EditRowButton {
  get {
    return (System.Web.UI.WebControls.ImageButton)(MiscUtils.FindControlRecursively(this, "EditRowButton"));
  }
}
  
public System.Web.UI.WebControls.FileUpload Photo {
  get {
    return (FileUpload)(MiscUtils.FindControlRecursively(this, "Photo"));
  }
}

public System.Web.UI.WebControls.Image PhotoImage{
  get {
    return (System.Web.UI.WebControls.Image)(MiscUtils.FindControlRecursively(this, "PhotoImage"));
  }
}

  
public System.Web.UI.WebControls.Literal PhotoLabel {
  get {
    return (Literal)(MiscUtils.FindControlRecursively(this, "PhotoLabel"));
  }
}
  

public System.Web.UI.WebControls.TextBox ProductName {
  get {
    return (System.Web.UI.WebControls.TextBox)(MiscUtils.FindControlRecursively(this, "ProductName"));
  }
}
  
public System.Web.UI.WebControls.Literal ProductNameLabel {
  get {
    return (Literal)(MiscUtils.FindControlRecursively(this, "ProductNameLabel"));
  }
}
  

public System.Web.UI.WebControls.TextBox QuantityPerUnit {
  get {
    return (System.Web.UI.WebControls.TextBox)(MiscUtils.FindControlRecursively(this, "QuantityPerUnit"));
  }
}
  
public System.Web.UI.WebControls.Literal QuantityPerUnitLabel {
  get {
    return (Literal)(MiscUtils.FindControlRecursively(this, "QuantityPerUnitLabel"));
  }
}
  

public System.Web.UI.WebControls.TextBox ReorderLevel {
  get {
    return (System.Web.UI.WebControls.TextBox)(MiscUtils.FindControlRecursively(this, "ReorderLevel"));
  }
}
  
public System.Web.UI.WebControls.Literal ReorderLevelLabel {
  get {
    return (Literal)(MiscUtils.FindControlRecursively(this, "ReorderLevelLabel"));
  }
}
  

/// <summary>
/// Selection checkbox for the row, found by ID like the other controls.
/// </summary>
public System.Web.UI.WebControls.CheckBox SelectRow1 {
  get {
    return (System.Web.UI.WebControls.CheckBox)(MiscUtils.FindControlRecursively(this, "SelectRow1"));
  }
}
  

public System.Web.UI.WebControls.TextBox UnitPrice {
  get {
    return (System.Web.UI.WebControls.TextBox)(MiscUtils.FindControlRecursively(this, "UnitPrice"));
  }
}
  
public System.Web.UI.WebControls.Literal UnitPriceLabel {
  get {
    return (Literal)(MiscUtils.FindControlRecursively(this, "UnitPriceLabel"));
  }
}
  

public System.Web.UI.WebControls.TextBox UnitsInStock {
  get {
    return (System.Web.UI.WebControls.TextBox)(MiscUtils.FindControlRecursively(this, "UnitsInStock"));
  }
}
  
public System.Web.UI.WebControls.Literal UnitsInStockLabel {
  get {
    return (Literal)(MiscUtils.FindControlRecursively(this, "UnitsInStockLabel"));
  }
}
  

public System.Web.UI.WebControls.TextBox UnitsOnOrder {
  get {
    return (System.Web.UI.WebControls.TextBox)(MiscUtils.FindControlRecursively(this, "UnitsOnOrder"));
  }
}
  
public System.Web.UI.WebControls.Literal UnitsOnOrderLabel {
  get {
    return (Literal)(MiscUtils.FindControlRecursively(this, "UnitsOnOrderLabel"));
  }
}
  



        
        // substitutes $properly in the url.
        public override string ModifyRedirectUrl(string url, string arg, bool bEncrypt)
        {
          // Resolves expressions in the URL through the page, passing this row as context so
          // placeholders can be read from its record.
          return this.Page.EvaluateExpressions(url, arg, bEncrypt, this);
        }


        public override string ModifyRedirectUrl(string url, string arg, bool bEncrypt, bool includeSession)
        {
          // Same as the overload above, with includeSession also passed to the page.
          return this.Page.EvaluateExpressions(url, arg, bEncrypt, this, includeSession);
        }

        /// <summary>
        /// Gets the row's record, ignoring any error while fetching it. A URL containing "{" needs
        /// a record, so a localized error is thrown when none is available. Otherwise the URL is
        /// resolved, with a null record when it has no placeholders.
        /// </summary>
        public override string EvaluateExpressions(string url, string arg, bool bEncrypt)
        {
          ProductsRecord rec = null;
          
          try {
            rec = this.GetRecord();
          } catch (Exception ex) {} // ignore exception
          
          if (rec == null && url.IndexOf("{") >= 0) {
            // Localization.
            throw new Exception(Page.GetResourceValue("Err:RecDataSrcNotInitialized", "RESTfulAPI"));
          }


          return this.EvaluateExpressions(url, arg, rec, bEncrypt);
        }

        /// <summary>
        /// Same record rule as the overload above. When includeSession is true it calls the
        /// four-argument form; when false it passes includeSession through to the five-argument
        /// form.
        /// </summary>
        public override string EvaluateExpressions(string url, string arg, bool bEncrypt, bool includeSession)
        {
          ProductsRecord rec = null;
          
          try {
            rec = this.GetRecord();
          } catch (Exception ex) {} // ignore exception

          if (rec == null && url.IndexOf("{") >= 0) {
            // Localization.
            throw new Exception(Page.GetResourceValue("Err:RecDataSrcNotInitialized", "RESTfulAPI"));
          }

          if (includeSession)
          {
            return this.EvaluateExpressions(url, arg, rec, bEncrypt);
          }
          else
          {
            return this.EvaluateExpressions(url, arg, rec, bEncrypt, includeSession);
          }
        }

        /// <summary>
        /// Returns the loaded record if there is one, or fetches it by RecordUniqueId, or returns
        /// null. Unlike LoadData, an empty RecordUniqueId string still triggers a fetch, since only
        /// null is checked.
        /// </summary>
        public virtual ProductsRecord GetRecord()
        {

          if (this.DataSource != null) {
            return this.DataSource;
          }

          if (this.RecordUniqueId != null) {
            return BaseProductsTable.GetRecord(this.RecordUniqueId, true);
          }

          return null;
        }
/// <summary>
/// Hides the base Page property with a cast to BaseApplicationPage; hosting the row on any other
/// page type makes every Page access throw InvalidCastException.
/// </summary>
public BaseApplicationPage Page
{
	get {
		return ((BaseApplicationPage)base.Page);
	}
}

}
  

}
