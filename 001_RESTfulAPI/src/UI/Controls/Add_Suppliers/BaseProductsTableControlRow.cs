/*
 * Binds one product row of the Add_Suppliers products table to a ProductsRecord and moves data
 * both ways. LoadData fetches the record named by RecordUniqueId, which is kept in ViewState, or
 * creates a blank record. DataBind pushes each field into the row's controls through the Set
 * methods, and SaveData pulls the values back through the Get methods and saves them under the
 * parent supplier's SupplierID. SaveData, Delete and the delete button raise the DataChanged and
 * ResetData flags on this row or on the parent ProductsTableControl. Control_PreRender then
 * reloads and rebinds the row inside a database transaction. Formula evaluation and URL expression
 * helpers resolve values against the same record.
 */
using System;
using System.Collections;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.OleDb;
using System.Collections.Generic;
using RESTfulAPI.Business;
using RESTfulAPI.Data;
using BaseClasses.Utils;
using BaseClasses.Web.UI.WebControls;
using BaseClasses.Data;



namespace RESTfulAPI.UI.Controls.Add_Suppliers
{
/// <summary>
/// Row control for a single ProductsRecord. Its child controls are looked up by ID on each property
/// access, so the markup must contain controls with exactly those IDs and types.
/// </summary>
public class BaseProductsTableControlRow : BaseApplicationRecordControl
{
        /// <summary>
        /// Public handle to EvaluateFormula so data-source code can evaluate formulas in the
        /// context of this row; the constructor assigns it.
        /// </summary>
        public BaseClasses.Data.DataSource.EvaluateFormulaDelegate EvaluateFormulaDelegate;

        /// <summary>
        /// Round-tripped through ViewState by SaveViewState and LoadViewState together with
        /// IsNewRecord.
        /// </summary>
        private string _checkSum;
        private int _TotalPages;
        private int _PageIndex;
        private bool _DisplayLastPage;
        private KeyValue selectedParentKeyValue;
        /// <summary>
        /// Values keyed by child control ID. When a key is present, the Set methods prefer it over
        /// the record. It starts empty, so until something fills it each setter falls through to
        /// the record or the column default.
        /// </summary>
        private Hashtable _PreviousUIData = new Hashtable();
  
  public BaseProductsTableControlRow()
  {
    // Wires the row into the page lifecycle: Load attaches the child control events, and PreRender
    // reloads and rebinds when needed.
    this.Init += new System.EventHandler(this.Control_Init);
    this.Load += new System.EventHandler(this.Control_Load);
    this.PreRender += new System.EventHandler(this.Control_PreRender);

    // attach the eventhandler for the formula delegate
    this.EvaluateFormulaDelegate = new BaseClasses.Data.DataSource.EvaluateFormulaDelegate(this.EvaluateFormula);
  }
  
  
  protected virtual void Control_Init(object sender, System.EventArgs e)
  {
  }
  
  protected virtual void Control_Load(object sender, System.EventArgs e)
  {
    // The confirm dialog text comes from the "DeleteRecordConfirm" resource. Returning the dialog
    // result from onClick lets the browser cancel the click, and so the postback, when the user
    // declines.
    this.DeleteRowButton.Attributes.Add("onClick", "return (confirm(\"" + Page.GetResourceValue("DeleteRecordConfirm", "RESTfulAPI")
     + "\"));");
    this.DeleteRowButton.Click += new ImageClickEventHandler(this.DeleteRowButton_Click);
    // The change handlers attached here have empty bodies in this class; subclasses can override
    // them to react to edits.
    this.CategoryID.SelectedIndexChanged += new System.EventHandler(this.CategoryID_SelectedIndexChanged);
    this.Discontinued.CheckedChanged += new System.EventHandler(this.Discontinued_CheckedChanged);
    this.ProductName.TextChanged += new System.EventHandler(this.ProductName_TextChanged);
    this.QuantityPerUnit.TextChanged += new System.EventHandler(this.QuantityPerUnit_TextChanged);
    this.ReorderLevel.TextChanged += new System.EventHandler(this.ReorderLevel_TextChanged);
    this.UnitPrice.TextChanged += new System.EventHandler(this.UnitPrice_TextChanged);
    this.UnitsInStock.TextChanged += new System.EventHandler(this.UnitsInStock_TextChanged);
    this.UnitsOnOrder.TextChanged += new System.EventHandler(this.UnitsOnOrder_TextChanged);
    
  }
  
  public virtual void LoadData()
  {
    // A non-empty RecordUniqueId fetches the stored product; a null or empty one gives a fresh
    // unsaved ProductsRecord, which DataBind later marks as a new record.
    if (this.RecordUniqueId != null && this.RecordUniqueId.Length > 0)
      this.DataSource = BaseProductsTable.GetRecord(this.RecordUniqueId, true);
    else
      this.DataSource = new ProductsRecord();
  }

  public override void DataBind()
  {
    // Base binding runs first and the session copy of the controls is cleared before the fields
    // are written.
    base.DataBind();

    this.ClearControlsFromSession();

    
    // For the new record row that is not allowed to have any data
    // we will display empty fields.
    
    if (this.DataSource == null)
    {
      return;
    }
    // Every field setter and its label setter is called in turn. The setters for Discontinued and
    // CategoryID read DataSource.IsCreated without their own null check, so they rely on the early
    // return above.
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

    // Set IsNewRecord to true if the dataSource is not loaded
    this.IsNewRecord = true;
    
    // IsNewRecord ends up false only for a record that exists in the database. For that case
    // RecordUniqueId is refreshed to the record's key as XML, which is the form LoadData and
    // Delete read back.
    if (this.DataSource.IsCreated)
    {
      this.IsNewRecord = false;
      if (this.DataSource.GetID() != null) this.RecordUniqueId = this.DataSource.GetID().ToXmlString();
    }
    
    bool isEmpty = false;
    
    
    if (isEmpty)
    {
    }
  }

  
      
      /// <summary>
      /// Fills the CategoryID quick selector and builds the popup that lets the user pick a
      /// category.
      /// </summary>
      public virtual void SetCategoryID()
      {
        
        
        String value = null;
        
        if (this.PreviousUIData.ContainsKey(this.CategoryID.ID))
        {
          if (this.PreviousUIData[this.CategoryID.ID] == null)
            value = null;
          else
            value = this.PreviousUIData[this.CategoryID.ID].ToString();
        }
        // A record with a category uses its id. A saved record without one gets null, and an
        // unsaved record takes the column default.
        if (this.DataSource != null && this.DataSource.CategoryIDSpecified)
        {
          value = this.DataSource.CategoryID.ToString();
        }
        else
        {
          if (this.DataSource != null && this.DataSource.IsCreated)
            value = null;
          else
            value = (string)RESTfulAPI.Business.BaseProductsTable.CategoryID.DefaultValue;
        }
  
        // An empty value resets the selector to the localized "please select" item whose value is
        // "--PLEASE_SELECT--", the same empty marker passed to the popup below.
        if (value == null || value == "")
            MiscUtils.ResetSelectedItem(this.CategoryID, new ListItem(Page.GetResourceValue("Txt:PleaseSelect", "RESTfulAPI"), "--PLEASE_SELECT--"));
        
        this.CategoryID.SetFieldMaxLength(50);
         

        // Populate the QuickSelector connected to the data provider.
        {
            
          IDictionary<string, Object> formulaVariables = new Dictionary<string, Object>();
          FormulaEvaluator formulaEvaluator = new FormulaEvaluator();
          
          // Call the Select on the data provider if the user has entered a value that needs to be validated.
          if (value != null &&
              value.Trim() != "" &&
              !MiscUtils.SetSelectedValue(this.CategoryID, value) &&
              !MiscUtils.SetSelectedDisplayText(this.CategoryID, value))
          {
            CompoundFilter categoryIDFilter2 = new CompoundFilter(CompoundFilter.CompoundingOperators.And, null);
            WhereClause categoryIDWhere2 = new WhereClause();
            categoryIDFilter2.AddFilter(new ColumnValueFilter(RESTfulAPI.Business.BaseCategoriesTable.CategoryID, value, BaseClasses.Data.BaseFilter.ComparisonOperator.EqualsTo, false));
            categoryIDWhere2.AddFilter(categoryIDFilter2, CompoundFilter.CompoundingOperators.And);
          
            try
            {
              // A result is used only when exactly one category row comes back. Any exception from
              // the lookup is caught here, so binding continues with the selector as it was.
              CategoriesRecord[] recs = RESTfulAPI.Business.BaseCategoriesTable.GetRecords(categoryIDWhere2, new OrderBy(false, false), 0, 1);
              Dictionary<string, Object> variables = new Dictionary<string, Object>();
              if (recs != null && recs.Length == 1)
              {
                CategoriesRecord rec = recs[0];
                string fieldValue = null;
                string fieldDisplayValue = null;
                
                if (rec.CategoryIDSpecified)
                  fieldValue = Convert.ToString(rec.CategoryID);
                
                // The display text is chosen in order: the DFKA text when the foreign key is
                // expandable and display-as applies, then the formatted CategoryName, then the raw
                // id. For example, category 3 with a blank name shows "3".
                bool useDFKA = RESTfulAPI.Business.ProductsTable.Instance.TableDefinition.IsExpandableNonCompositeForeignKey(RESTfulAPI.Business.BaseProductsTable.CategoryID);
                if (useDFKA == true && RESTfulAPI.Business.BaseProductsTable.CategoryID.IsApplyDisplayAs)
                  fieldDisplayValue = BaseProductsTable.GetDFKA(rec, RESTfulAPI.Business.BaseProductsTable.CategoryID);
                
                if (useDFKA == false || string.IsNullOrEmpty(fieldDisplayValue))
                  fieldDisplayValue = rec.Format(RESTfulAPI.Business.BaseCategoriesTable.CategoryName);
                
                if (fieldDisplayValue == null || fieldDisplayValue.Trim() == "")
                  fieldDisplayValue = fieldValue;
                
                // The selector is reset to the found category alone, with its display text and its
                // id as value.
                MiscUtils.ResetSelectedItem(this.CategoryID, new ListItem(fieldDisplayValue, fieldValue));
              }
            }
            catch (Exception ex)
            { }
          }
   
          // The quick-selector URL first goes through this row's expression evaluation and then
          // the page's. It then gets query arguments naming the target control and the display
          // field, the index field, the empty value and text, and the mode and style, each
          // encrypted by the page.
          string url2 = this.ModifyRedirectUrl("../Categories/Categories-QuickSelector.aspx", "", true);
          url2 = this.Page.ModifyRedirectUrl(url2, "", true);
          url2 = url2 + "?" + "Target=" + this.CategoryID.ClientID + "&" + "DFKA=" + Page.Encrypt("CategoryName") + "&" + "IndexField=" + Page.Encrypt("CategoryID") + "&" + "EmptyValue=" + Page.Encrypt("--PLEASE_SELECT--") + "&" + "EmptyDisplayText=" + Page.Encrypt(Page.GetResourceValue("Txt:PleaseSelect")) + "&" + "Mode=" + Page.Encrypt("FieldValueSingleSelection") + "&" + "RedirectStyle=" + Page.Encrypt("Popup");
          // Clicking the selector opens the popup instead of the native dropdown; "return false"
          // stops the default action. The AutoPostBack flag is passed as lowercase "true" or
          // "false" so it reads as a script literal.
          this.CategoryID.Attributes["onClick"] = "initializePopupPage(this, '" + url2 + "', " + Convert.ToString(this.CategoryID.AutoPostBack).ToLower() + ", event); return false;";
        }
      
}
                  /// <summary>
                  /// Precedence: a value in PreviousUIData, then the record's Discontinued field,
                  /// then the column default. A saved record without the field leaves the checkbox
                  /// as it was.
                  /// </summary>
                  public virtual void SetDiscontinued()
            {
              if (this.PreviousUIData.ContainsKey(this.Discontinued.ID))
              {
                Discontinued.Checked = Convert.ToBoolean(this.PreviousUIData[this.Discontinued.ID]);
              }
              else if (this.DataSource != null && this.DataSource.DiscontinuedSpecified)
              {
                Discontinued.Checked = this.DataSource.Discontinued;
              }
              else {
                  if (!this.DataSource.IsCreated)
                    Discontinued.Checked = RESTfulAPI.Business.BaseProductsTable.Discontinued.ParseValue(RESTfulAPI.Business.BaseProductsTable.Discontinued.DefaultValue).ToBoolean();
              }
            }
        /// <summary>
        /// The image is shown only when the record holds a photo; otherwise it is hidden.
        /// </summary>
        public virtual void SetPhotoImage()
            {
              if (this.DataSource != null && this.DataSource.PhotoSpecified)
              {
                  string nullImagePath = HttpUtility.HtmlEncode(RESTfulAPI.Business.BaseProductsTable.Photo.Name);
                      if (!HttpUtility.HtmlEncode("%ISD_DEFAULT%").Equals("%ISD_DEFAULT%"))
                      {
                          nullImagePath = HttpUtility.HtmlEncode(Page.GetResourceValue("%ISD_DEFAULT%"));
                      }
                  // Clicking keeps the rollover popup open, leaving the image closes it, and
                  // hovering schedules a delayed popup that fetches the image through a page
                  // method. The table, record key and column are encrypted in the script
                  // arguments.
                  PhotoImage.Attributes.Add("onclick", "gPersist=true;");
                  PhotoImage.Attributes.Add("onmouseout", "detailRolloverPopupClose();");
                  PhotoImage.Attributes.Add("onmouseover", "SaveMousePosition(event);delayRolloverPopup(\"PageMethods.GetImage(\\\"" + "NULL" + "\\\", \\\"" + Page.Encrypt("Products") +"\\\", \\\"" + Page.Encrypt(System.Web.HttpUtility.UrlEncode(this.DataSource.GetID().ToString())) +"\\\", \\\"" + Page.Encrypt("Photo") +"\\\", \\\"" + BaseClasses.Utils.NetUtils.EncodeStringForHtmlDisplay(nullImagePath.Substring(0, nullImagePath.Length)) +"\\\",\\\"" + Page.GetResourceValue("Btn:Close", "RESTfulAPI") +"\\\", " + "false" + ", " + 200 +", " + 300 +", " + "true" + ", " + "PopupDisplayWindowCallBackWith20" +");\", 500);");
                  // The thumbnail URL carries the encrypted table name, column name and record key
                  // as XML, so the image is served from the stored record and not from this
                  // control.
                  PhotoImage.ImageUrl = DataSource.FormatImageUrl(RESTfulAPI.Business.BaseProductsTable.Photo, Page.Encrypt("Products"), Page.Encrypt("Photo"), Page.Encrypt(this.DataSource.GetID().ToXmlString()), 100 );
                  PhotoImage.Visible = true;
              } else {
                  PhotoImage.Visible = false;
              }
            }
                    /// <summary>
                    /// Same precedence as the other text setters: a value in PreviousUIData wins;
                    /// otherwise the record's formatted value, or the column default formatted the
                    /// same way when the record lacks the field.
                    /// </summary>
                    public virtual void SetProductName()
            {
              if (this.PreviousUIData.ContainsKey(this.ProductName.ID))
              {
                ProductName.Text = this.PreviousUIData[this.ProductName.ID].ToString();
              }
              else
              {
                if (this.DataSource != null && this.DataSource.ProductNameSpecified)
                {
                  string formattedValue = this.DataSource.Format(RESTfulAPI.Business.BaseProductsTable.ProductName);
                  this.ProductName.Text = formattedValue;
                }
                else
                {
                  this.ProductName.Text = RESTfulAPI.Business.BaseProductsTable.ProductName.Format(RESTfulAPI.Business.BaseProductsTable.ProductName.DefaultValue);
                }
                this.ProductName.TextChanged += new System.EventHandler(this.ProductName_TextChanged);
              }
            }
                    public virtual void SetQuantityPerUnit()
            {
              if (this.PreviousUIData.ContainsKey(this.QuantityPerUnit.ID))
              {
                QuantityPerUnit.Text = this.PreviousUIData[this.QuantityPerUnit.ID].ToString();
              }
              else
              {
                if (this.DataSource != null && this.DataSource.QuantityPerUnitSpecified)
                {
                  string formattedValue = this.DataSource.Format(RESTfulAPI.Business.BaseProductsTable.QuantityPerUnit);
                  this.QuantityPerUnit.Text = formattedValue;
                }
                else
                {
                  this.QuantityPerUnit.Text = RESTfulAPI.Business.BaseProductsTable.QuantityPerUnit.Format(RESTfulAPI.Business.BaseProductsTable.QuantityPerUnit.DefaultValue);
                }
                this.QuantityPerUnit.TextChanged += new System.EventHandler(this.QuantityPerUnit_TextChanged);
              }
            }
                    public virtual void SetReorderLevel()
            {
              if (this.PreviousUIData.ContainsKey(this.ReorderLevel.ID))
              {
                ReorderLevel.Text = this.PreviousUIData[this.ReorderLevel.ID].ToString();
              }
              else
              {
                if (this.DataSource != null && this.DataSource.ReorderLevelSpecified)
                {
                  string formattedValue = this.DataSource.Format(RESTfulAPI.Business.BaseProductsTable.ReorderLevel);
                  this.ReorderLevel.Text = formattedValue;
                }
                else
                {
                  this.ReorderLevel.Text = RESTfulAPI.Business.BaseProductsTable.ReorderLevel.Format(RESTfulAPI.Business.BaseProductsTable.ReorderLevel.DefaultValue);
                }
                this.ReorderLevel.TextChanged += new System.EventHandler(this.ReorderLevel_TextChanged);
              }
            }
                    /// <summary>
                    /// Unlike the other text fields, the price is shown with the "C" format. Both
                    /// the record value and the default use it, and GetUnitPrice parses this
                    /// currency text back through DataSource.Parse.
                    /// </summary>
                    public virtual void SetUnitPrice()
            {
              if (this.PreviousUIData.ContainsKey(this.UnitPrice.ID))
              {
                UnitPrice.Text = this.PreviousUIData[this.UnitPrice.ID].ToString();
              }
              else
              {
                if (this.DataSource != null && this.DataSource.UnitPriceSpecified)
                {
                  string formattedValue = this.DataSource.Format(RESTfulAPI.Business.BaseProductsTable.UnitPrice, "C");
                  this.UnitPrice.Text = formattedValue;
                }
                else
                {
                  this.UnitPrice.Text = RESTfulAPI.Business.BaseProductsTable.UnitPrice.Format(RESTfulAPI.Business.BaseProductsTable.UnitPrice.DefaultValue, "C");
                }
                this.UnitPrice.TextChanged += new System.EventHandler(this.UnitPrice_TextChanged);
              }
            }
                    public virtual void SetUnitsInStock()
            {
              if (this.PreviousUIData.ContainsKey(this.UnitsInStock.ID))
              {
                UnitsInStock.Text = this.PreviousUIData[this.UnitsInStock.ID].ToString();
              }
              else
              {
                if (this.DataSource != null && this.DataSource.UnitsInStockSpecified)
                {
                  string formattedValue = this.DataSource.Format(RESTfulAPI.Business.BaseProductsTable.UnitsInStock);
                  this.UnitsInStock.Text = formattedValue;
                }
                else
                {
                  this.UnitsInStock.Text = RESTfulAPI.Business.BaseProductsTable.UnitsInStock.Format(RESTfulAPI.Business.BaseProductsTable.UnitsInStock.DefaultValue);
                }
                this.UnitsInStock.TextChanged += new System.EventHandler(this.UnitsInStock_TextChanged);
              }
            }
                    public virtual void SetUnitsOnOrder()
            {
              if (this.PreviousUIData.ContainsKey(this.UnitsOnOrder.ID))
              {
                UnitsOnOrder.Text = this.PreviousUIData[this.UnitsOnOrder.ID].ToString();
              }
              else
              {
                if (this.DataSource != null && this.DataSource.UnitsOnOrderSpecified)
                {
                  string formattedValue = this.DataSource.Format(RESTfulAPI.Business.BaseProductsTable.UnitsOnOrder);
                  this.UnitsOnOrder.Text = formattedValue;
                }
                else
                {
                  this.UnitsOnOrder.Text = RESTfulAPI.Business.BaseProductsTable.UnitsOnOrder.Format(RESTfulAPI.Business.BaseProductsTable.UnitsOnOrder.DefaultValue);
                }
                this.UnitsOnOrder.TextChanged += new System.EventHandler(this.UnitsOnOrder_TextChanged);
              }
            }
                    /// <summary>
                    /// The label setters have empty bodies. DataBind still calls each one, so a
                    /// subclass can override any of them to set its label text.
                    /// </summary>
                    public virtual void SetCategoryIDLabel()
            {
              
              
            }
        public virtual void SetDiscontinuedLabel()
            {
              
              
            }
        public virtual void SetPhotoLabel()
            {
              
              
            }
        public virtual void SetProductNameLabel()
            {
              
              
            }
        public virtual void SetQuantityPerUnitLabel()
            {
              
              
            }
        public virtual void SetReorderLevelLabel()
            {
              
              
            }
        public virtual void SetUnitPriceLabel()
            {
              
              
            }
        public virtual void SetUnitsInStockLabel()
            {
              
              
            }
        public virtual void SetUnitsOnOrderLabel()
            {
              
              
            }

		

  /// <summary>
  /// Central formula evaluator; every shorter overload forwards here with defaults. A missing
  /// evaluator is created, its variables are replaced by the ones passed in, and it evaluates
  /// against the given record or, if none is given, this row's DataSource.
  /// </summary>
  public virtual string EvaluateFormula(string formula, BaseClasses.Data.BaseRecord dataSourceForEvaluate, string format, System.Collections.Generic.IDictionary<string, object> variables, bool includeDS, FormulaEvaluator e)
  {
    if (e == null)
      e = new FormulaEvaluator();

    // Clearing first means a reused evaluator never keeps variables from an earlier call.
    e.Variables.Clear();
    if (variables != null)
    {
        foreach (KeyValuePair<string, object> entry in variables)
        {
          e.Variables.Add(entry.Key, entry.Value);
        }
    }
    
    if (includeDS)
    {
          }

    if (dataSourceForEvaluate == null)
        e.DataSource = this.DataSource;
    else
        e.DataSource = dataSourceForEvaluate;

    e.CallingControl = this;
      
    object objValue = e.Evaluate(formula);

    // A null result becomes an empty string, never null.
    if (objValue == null) return "";

    // objvalue does not contain a Format function
    if (!String.IsNullOrEmpty(format) && (String.IsNullOrEmpty(formula) || formula.IndexOf("Format(") < 0))
      return RESTfulAPI.Data.BaseFormulaUtilsGEN.Format(objValue, format);
    else
      return objValue.ToString();
  }

  public virtual string EvaluateFormula(string formula, BaseClasses.Data.BaseRecord dataSourceForEvaluate, string format, System.Collections.Generic.IDictionary<string, object> variables, bool includeDS)
  {
      // Defaults: the shorter overloads pass null for missing arguments and true for includeDS,
      // and all of them create a new evaluator except the one that takes it.
      return EvaluateFormula(formula, dataSourceForEvaluate, format, variables, includeDS, null);
  }

  public virtual string EvaluateFormula(string formula, BaseClasses.Data.BaseRecord dataSourceForEvaluate, string format, System.Collections.Generic.IDictionary<string, object> variables)
  {
      return EvaluateFormula(formula, dataSourceForEvaluate, format, variables, true, null);
  }

  public virtual string EvaluateFormula(string formula, BaseClasses.Data.BaseRecord dataSourceForEvaluate, string format)
  {
      return EvaluateFormula(formula, dataSourceForEvaluate, format, null, true, null);
  }

  public virtual string EvaluateFormula(string formula, BaseClasses.Data.BaseRecord dataSourceForEvaluate, System.Collections.Generic.IDictionary<string, object> variables, FormulaEvaluator e)
  {
      return EvaluateFormula(formula, dataSourceForEvaluate, null, variables, true, e);
  }

  public virtual string EvaluateFormula(string formula, BaseClasses.Data.BaseRecord dataSourceForEvaluate)
  {
      return EvaluateFormula(formula, dataSourceForEvaluate, null, null, true, null);
  }
  
  public virtual string EvaluateFormula(string formula, bool includeDS)
  {
      return EvaluateFormula(formula, null, null, null, includeDS, null);
  }

  public virtual string EvaluateFormula(string formula)
  {
      return EvaluateFormula(formula, null, null, null, true, null);
  }

   
  
  //// <summary>
  //// This function registers the postback.
  //// </summary>
  
  public virtual void RegisterPostback()
  {
                    
			
  }  

  //// <summary>
  //// This function fetches the record from the database
  //// and applies the UI changes to the record.
  //// </summary>
  
  public virtual void SaveData()
  {
    // The record is reloaded first, so the UI values are applied to a fresh copy and not to a
    // record kept from earlier binding.
    this.LoadData();
    // The parent supplier control is searched for anywhere on the page by its ID and is loaded on
    // demand when it has no record yet.
    SuppliersRecordControl parentCtrl = ((SuppliersRecordControl)(this.Page.FindControlRecursively("SuppliersRecordControl")));
    if (parentCtrl != null && parentCtrl.DataSource == null)
    {
       // If the parent record control exists then make sure it is properly loaded.
       parentCtrl.LoadData();
    }

    // A product cannot be saved without a supplier, so a missing parent or parent record raises
    // the localized "Err:NoParentRecId" error.
    if (parentCtrl == null || parentCtrl.DataSource == null)
    {
       throw new Exception(Page.GetResourceValue("Err:NoParentRecId", "RESTfulAPI"));
    }

    // Links the product to its supplier before the UI values are copied in.
    this.DataSource.SupplierID = parentCtrl.DataSource.SupplierID;
  
    
    // Validate runs before the UI values are read, and it is empty here, so any checks belong in
    // an override.
    this.Validate();

    this.GetUIData();
    
    // The database write happens only when some field actually changed. The parent table is then
    // flagged to reload.
    if (this.DataSource.IsAnyValueChanged)
    {
          this.DataSource.Save();
      ((RESTfulAPI.UI.Controls.Add_Suppliers.ProductsTableControl)MiscUtils.GetParentControlObject(this, "ProductsTableControl")).DataChanged = true;
      ((RESTfulAPI.UI.Controls.Add_Suppliers.ProductsTableControl)MiscUtils.GetParentControlObject(this, "ProductsTableControl")).ResetData = true;
    }
    // The row flags itself whether or not anything was saved, so Control_PreRender rebinds it from
    // the database.
    this.DataChanged = true;
    this.ResetData = true;
          }
  
    //// <summary>
    //// Gets the data from the UI.
    //// </summary>

    public virtual void GetUIData()
    {
          // Copies each editable control into the record. Every getter writes straight into
          // DataSource, so LoadData must have run first.
          this.GetCategoryID();
      this.GetDiscontinued();
      this.GetPhoto();
      this.GetProductName();
      this.GetQuantityPerUnit();
      this.GetReorderLevel();
      this.GetUnitPrice();
      this.GetUnitsInStock();
      this.GetUnitsOnOrder();
      
      
      
    }
    
      public virtual void GetCategoryID()
    {
      // The category is read from the posted request value of the selector and not from its
      // server-side list, then parsed as the CategoryID column.
      this.DataSource.Parse((object)MiscUtils.GetValueSelectedPageRequest(this.CategoryID), RESTfulAPI.Business.BaseProductsTable.CategoryID);
}

        public virtual void GetDiscontinued()
    {
      this.DataSource.Discontinued = this.Discontinued.Checked;
    }
  
        public virtual void GetPhoto()
    {
      // A new photo is parsed into the record only when a file was posted with a non-empty name
      // and non-zero length; otherwise the stored photo is left untouched.
      if (this.Photo.PostedFile != null)
          if (this.Photo.PostedFile.FileName.Length > 0 && this.Photo.PostedFile.ContentLength > 0)
      {
        this.DataSource.Parse( MiscUtils.GetFileContent(this.Photo.PostedFile), RESTfulAPI.Business.BaseProductsTable.Photo);
      };
    }

        public virtual void GetProductName()
    {
      // Text fields go through DataSource.Parse with their column, so the conversion from text to
      // the column's type happens inside the record.
      this.DataSource.Parse((object)this.ProductName.Text, RESTfulAPI.Business.BaseProductsTable.ProductName);
}

        public virtual void GetQuantityPerUnit()
    {
      this.DataSource.Parse((object)this.QuantityPerUnit.Text, RESTfulAPI.Business.BaseProductsTable.QuantityPerUnit);
}

        public virtual void GetReorderLevel()
    {
      this.DataSource.Parse((object)this.ReorderLevel.Text, RESTfulAPI.Business.BaseProductsTable.ReorderLevel);
}

        public virtual void GetUnitPrice()
    {
      this.DataSource.Parse((object)this.UnitPrice.Text, RESTfulAPI.Business.BaseProductsTable.UnitPrice);
}

        public virtual void GetUnitsInStock()
    {
      this.DataSource.Parse((object)this.UnitsInStock.Text, RESTfulAPI.Business.BaseProductsTable.UnitsInStock);
}

        public virtual void GetUnitsOnOrder()
    {
      this.DataSource.Parse((object)this.UnitsOnOrder.Text, RESTfulAPI.Business.BaseProductsTable.UnitsOnOrder);
}

      
      /// <summary>
      /// Always returns null, so this row adds no filter of its own.
      /// </summary>
      public virtual WhereClause CreateWhereClause()
      {
        
      bool hasFilter = false; // to detect if any column filter are specified
      hasFilter = false;
            
            
        bool hasParameter = false; // to detect if any session parameter 
      hasParameter = false;
          
      return null;
    
  }
  
  //// <summary>
  //// Here you can add your own code to validate the UI data.
    //// </summary>
    
    public virtual void Validate()
    {
    }
  
  //// <summary>
  //// This method deletes the current record and refreshes control properties.
    //// </summary>
  
  public virtual void Delete()
  {
    // A row that was never saved has nothing to delete in the database.
    if (this.IsNewRecord == true)
    {
      // The current record was not stored in the database and only exists on the web page.
      return;
    }

    // The primary key is rebuilt from the XML form stored in RecordUniqueId by DataBind.
    KeyValue pkValue = KeyValue.XmlToKey(this.RecordUniqueId);
    
    // After the delete the parent table is flagged to reload so the removed row disappears on the
    // next render.
    RESTfulAPI.Business.BaseProductsTable.DeleteRecord(pkValue);

    ((RESTfulAPI.UI.Controls.Add_Suppliers.ProductsTableControl)MiscUtils.GetParentControlObject(this, "ProductsTableControl")).DataChanged = true;
    ((RESTfulAPI.UI.Controls.Add_Suppliers.ProductsTableControl)MiscUtils.GetParentControlObject(this, "ProductsTableControl")).ResetData = true;
  }

  /// <summary>
  /// Runs late in the page cycle inside one transaction. It rebinds only when the page has no error
  /// and the page was refreshed or a flag asks for new data. Any exception is shown to the user as
  /// a script alert, and the transaction is always ended.
  /// </summary>
  protected virtual void Control_PreRender(object sender, System.EventArgs e)
  {
    try
    {
      DbUtils.StartTransaction();

        this.RegisterPostback();
        
      // The ErrorOnPage check keeps the user's rejected input on screen; for example, a failed
      // delete click sets it and so prevents this reload.
      if (!this.Page.ErrorOnPage && (this.Page.IsPageRefresh || this.DataChanged || this.ResetData))
      { 
        this.LoadData();
        this.DataBind();
      }
    }
    catch(Exception ex)
    {
      MiscUtils.RegisterJScriptAlert(this, "BUTTON_CLICK_MESSAGE", ex.Message);
    }
    finally
    {
      DbUtils.EndTransaction();
    }
  }
  
  /// <summary>
  /// Both session overrides only defer to the base class; they exist as override points.
  /// </summary>
  protected override void SaveControlsToSession()
  {
    base.SaveControlsToSession();
  }
  
  protected override void ClearControlsFromSession()
  {
    base.ClearControlsFromSession();
  }

  
  protected override void LoadViewState(object savedState)
      {
          base.LoadViewState(savedState);
          // Restores the flag from its string form. "True" or "False" as written by SaveViewState
          // parse back, and a missing or empty entry leaves the current value.
          string isNewRecord = (string)ViewState["IsNewRecord"];
          if (isNewRecord != null && isNewRecord.Length > 0)
          {
            this.IsNewRecord = Boolean.Parse(isNewRecord);
          }
          // A null or empty checksum in ViewState keeps the field as it is.
          string checkSum = (string)this.ViewState["CheckSum"];
          if (checkSum != null && checkSum.Length > 0)
          {
            this.CheckSum = checkSum;
          }
      }

      protected override object SaveViewState()
      {
          // IsNewRecord is stored as text, which is the form LoadViewState parses back.
          ViewState["IsNewRecord"] = this.IsNewRecord.ToString();
          ViewState["CheckSum"] = this.CheckSum;

          return base.SaveViewState();
      }

    public virtual void SetDeleteRowButton()
    {
    }
  
  
  /// <summary>
  /// Deletion is deferred: a saved row's id is handed to the parent table and the row is only
  /// hidden. An unsaved row is simply hidden. The parent's formula controls are then recalculated
  /// so totals leave out the hidden row.
  /// </summary>
  public virtual void DeleteRowButton_Click(object sender, ImageClickEventArgs args)
  {
    
    try
    {
      DbUtils.StartTransaction();
      // A page refresh skips the whole action, so resubmitting the same click does not queue the
      // row twice.
      if (!this.Page.IsPageRefresh)
      {
      ProductsTableControl parentCtrl = (ProductsTableControl)MiscUtils.GetParentControlObject(this, "ProductsTableControl");
      if (parentCtrl != null)
      {
        if (!this.IsNewRecord)
        {
        parentCtrl.AddToDeletedRecordIds((ProductsTableControlRow)this);
        }
        this.Visible = false;
        parentCtrl.SetFormulaControls();
      }
        }
    }
    catch(Exception ex)
    {
      // On failure the transaction is rolled back and ErrorOnPage is set, which stops
      // Control_PreRender from rebinding; the message is shown in an alert.
      Page.RollBackTransaction(sender);
      Page.ErrorOnPage = true;
      
      MiscUtils.RegisterJScriptAlert(this, "BUTTON_CLICK_MESSAGE", ex.Message);
    }
    finally
    {
      DbUtils.EndTransaction();
    }
  }
      protected virtual void CategoryID_SelectedIndexChanged(object sender, EventArgs args)
        {
        }
        protected virtual void Discontinued_CheckedChanged(object sender, EventArgs args)
        {
        }
        protected virtual void ProductName_TextChanged(object sender, EventArgs args)
        {
        }
        protected virtual void QuantityPerUnit_TextChanged(object sender, EventArgs args)
        {
        }
        protected virtual void ReorderLevel_TextChanged(object sender, EventArgs args)
        {
        }
        protected virtual void UnitPrice_TextChanged(object sender, EventArgs args)
        {
        }
        protected virtual void UnitsInStock_TextChanged(object sender, EventArgs args)
        {
        }
        protected virtual void UnitsOnOrder_TextChanged(object sender, EventArgs args)
        {
        }
  
  #region Properties
  
    
    /// <summary>
    /// Holds the values that the Set methods prefer over the record. Keys are child control IDs.
    /// </summary>
    public virtual Hashtable PreviousUIData
    {
        get
        {
            return _PreviousUIData;
            
        }
        set
        {
            _PreviousUIData = value;
        }
    }

    
    /// <summary>
    /// Stored in ViewState so the row keeps track of its record across postbacks; DataBind writes
    /// it and LoadData, GetRecord and Delete read it.
    /// </summary>
    public String RecordUniqueId
    {
      get
      {
        return (string)ViewState["BaseProductsTableControlRow_Rec"];
      }
      set
      {
        ViewState["BaseProductsTableControlRow_Rec"] = value;
      }
    }
  
    /// <summary>
    /// Typed view of the base data source field. Reading it casts to ProductsRecord, so anything
    /// else stored there fails on access.
    /// </summary>
    public new RESTfulAPI.Business.ProductsRecord DataSource
    {
      get
      {
        return (RESTfulAPI.Business.ProductsRecord)base._DataSource;
      }
      set
      {
        base._DataSource = value;
      }
    }


    public virtual string CheckSum
    {
      get
      {
        return _checkSum;
      }
      set
      {
        _checkSum = value;
      }
    }

    /// <summary>
    /// TotalPages, PageIndex and DisplayLastPage are plain stored values that nothing in this class
    /// reads.
    /// </summary>
    public virtual int TotalPages
    {
      get
      {
        return _TotalPages;
      }
      set
      {
        _TotalPages = value;
      }
    }

    public virtual int PageIndex
    {
      get
      {
        return _PageIndex;
      }
      set
      {
        _PageIndex = value;
      }
    }

    public virtual bool DisplayLastPage
    {
      get
      {
        return _DisplayLastPage;
      }
      set
      {
        _DisplayLastPage = value;
      }
    }

  public BaseClasses.Data.KeyValue SelectedParentKeyValue
  {
    get
    {
      return this.selectedParentKeyValue;
    }
    set
    {
      this.selectedParentKeyValue = value;
    }
  }

        /// <summary>
        /// Each control property searches the row's control tree by ID on every access, so repeated
        /// calls repeat the search.
        /// </summary>
        public BaseClasses.Web.UI.WebControls.QuickSelector CategoryID {
            get {
                return ((BaseClasses.Web.UI.WebControls.QuickSelector)(this.FindControlRecursively("CategoryID")));
            }
        }
        
        public System.Web.UI.WebControls.Literal CategoryIDLabel {
            get {
                return ((System.Web.UI.WebControls.Literal)(this.FindControlRecursively("CategoryIDLabel")));
            }
        }
        
        public System.Web.UI.WebControls.ImageButton DeleteRowButton {
            get {
                return ((System.Web.UI.WebControls.ImageButton)(this.FindControlRecursively("DeleteRowButton")));
            }
        }
        
        public System.Web.UI.WebControls.CheckBox Discontinued {
            get {
                return ((System.Web.UI.WebControls.CheckBox)(this.FindControlRecursively("Discontinued")));
            }
        }
        
        public System.Web.UI.WebControls.Literal DiscontinuedLabel {
            get {
                return ((System.Web.UI.WebControls.Literal)(this.FindControlRecursively("DiscontinuedLabel")));
            }
        }
        
        public System.Web.UI.WebControls.FileUpload Photo {
            get {
                return ((System.Web.UI.WebControls.FileUpload)(this.FindControlRecursively("Photo")));
            }
        }
        
        public System.Web.UI.WebControls.Image PhotoImage {
            get {
                return ((System.Web.UI.WebControls.Image)(this.FindControlRecursively("PhotoImage")));
            }
        }
        
        public System.Web.UI.WebControls.Literal PhotoLabel {
            get {
                return ((System.Web.UI.WebControls.Literal)(this.FindControlRecursively("PhotoLabel")));
            }
        }
        
        public System.Web.UI.WebControls.TextBox ProductName {
            get {
                return ((System.Web.UI.WebControls.TextBox)(this.FindControlRecursively("ProductName")));
            }
        }
        
        public System.Web.UI.WebControls.Literal ProductNameLabel {
            get {
                return ((System.Web.UI.WebControls.Literal)(this.FindControlRecursively("ProductNameLabel")));
            }
        }
        
        public System.Web.UI.WebControls.TextBox QuantityPerUnit {
            get {
                return ((System.Web.UI.WebControls.TextBox)(this.FindControlRecursively("QuantityPerUnit")));
            }
        }
        
        public System.Web.UI.WebControls.Literal QuantityPerUnitLabel {
            get {
                return ((System.Web.UI.WebControls.Literal)(this.FindControlRecursively("QuantityPerUnitLabel")));
            }
        }
        
        public System.Web.UI.WebControls.TextBox ReorderLevel {
            get {
                return ((System.Web.UI.WebControls.TextBox)(this.FindControlRecursively("ReorderLevel")));
            }
        }
        
        public System.Web.UI.WebControls.Literal ReorderLevelLabel {
            get {
                return ((System.Web.UI.WebControls.Literal)(this.FindControlRecursively("ReorderLevelLabel")));
            }
        }
        
        public System.Web.UI.WebControls.CheckBox SelectRow1 {
            get {
                return ((System.Web.UI.WebControls.CheckBox)(this.FindControlRecursively("SelectRow1")));
            }
        }
        
        public System.Web.UI.WebControls.TextBox UnitPrice {
            get {
                return ((System.Web.UI.WebControls.TextBox)(this.FindControlRecursively("UnitPrice")));
            }
        }
        
        public System.Web.UI.WebControls.Literal UnitPriceLabel {
            get {
                return ((System.Web.UI.WebControls.Literal)(this.FindControlRecursively("UnitPriceLabel")));
            }
        }
        
        public System.Web.UI.WebControls.TextBox UnitsInStock {
            get {
                return ((System.Web.UI.WebControls.TextBox)(this.FindControlRecursively("UnitsInStock")));
            }
        }
        
        public System.Web.UI.WebControls.Literal UnitsInStockLabel {
            get {
                return ((System.Web.UI.WebControls.Literal)(this.FindControlRecursively("UnitsInStockLabel")));
            }
        }
        
        public System.Web.UI.WebControls.TextBox UnitsOnOrder {
            get {
                return ((System.Web.UI.WebControls.TextBox)(this.FindControlRecursively("UnitsOnOrder")));
            }
        }
        
        public System.Web.UI.WebControls.Literal UnitsOnOrderLabel {
            get {
                return ((System.Web.UI.WebControls.Literal)(this.FindControlRecursively("UnitsOnOrderLabel")));
            }
        }
      #endregion
  
  #region Helper Properties
  
  /// <summary>
  /// Narrows the hosting page to BaseApplicationPage; the cast throws if the row sits on any other
  /// page type.
  /// </summary>
  public new BaseApplicationPage Page
  {
    get
    {
      return ((BaseApplicationPage)base.Page);
    }
  }

  #endregion
  
  #region Helper Functions
  
    
    /// <summary>
    /// Both redirect overloads hand the URL to the page's expression evaluator with this row as the
    /// context.
    /// </summary>
    public override string ModifyRedirectUrl(string url, string arg, bool bEncrypt)
    {
      return Page.EvaluateExpressions(url, arg, bEncrypt, this);
    }
    
    public override string ModifyRedirectUrl(string url, string arg, bool bEncrypt, bool includeSession)
    {
      return Page.EvaluateExpressions(url, arg, bEncrypt, this, includeSession);
    }

    /// <summary>
    /// Resolves expressions in a URL against this row's record. A failure in GetRecord leaves the
    /// record null, which is acceptable unless the URL contains "{".
    /// </summary>
    public override string EvaluateExpressions(string url, string arg, bool bEncrypt)
    {
      // First get the DataSource Record
      ProductsRecord rec = null;
      
      try
      {
        rec = this.GetRecord();
      }
      catch (Exception ex)
      {
      }
      
      // Braces mark expressions that need a record, so a URL with one and no record raises the
      // localized "Err:RecDataSrcNotInitialized" error. A URL without braces, such as the category
      // quick-selector path, goes through with a null record.
      if (rec == null && url.IndexOf("{") >= 0)
      {
        // Localization.
        throw new Exception(Page.GetResourceValue("Err:RecDataSrcNotInitialized", "RESTfulAPI"));
      }
      
      return this.EvaluateExpressions(url, arg, rec, bEncrypt);
    }

    public override string EvaluateExpressions(string url, string arg, bool bEncrypt, bool includeSession)
    {
      // First get the DataSource Record
      ProductsRecord rec = null;

      try
      {
        rec = this.GetRecord();
      }
      catch (Exception ex)
      {
      }

      if (rec == null && url.IndexOf("{") >= 0)
      {
        // Localization.
        throw new Exception(Page.GetResourceValue("Err:RecDataSrcNotInitialized", "RESTfulAPI"));
      }
      // With includeSession true the shorter overload is used; with false the flag is passed on
      // explicitly.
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
    /// Returns the bound record if there is one. Otherwise it fetches the record by RecordUniqueId,
    /// or returns null when no id is stored.
    /// </summary>
    public virtual ProductsRecord GetRecord()
    {
      if (this.DataSource != null)
        return this.DataSource;

      // Load Record based on RecordUniqueId
      if (this.RecordUniqueId != null)
      {
        return RESTfulAPI.Business.BaseProductsTable.GetRecord(this.RecordUniqueId, true);
      }

      return null;

    }
  #endregion

  }
  
}
