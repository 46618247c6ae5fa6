/*
 * Shows and edits one product row as a form, and carries the record key across postbacks in
 * ViewState. LoadData chooses the record in this order: the key kept in RecordUniqueId, then the
 * encrypted "Products" query-string key (through CreateWhereClause), then a new empty record.
 * DataBind copies that record into child controls found by id, and SaveData reloads the record,
 * reads the posted values back through the Get methods, saves, and then saves the page's
 * Order_DetailsTableControl. Control_PreRender runs the reload and rebind inside a DbUtils
 * transaction when a refresh, a change or a reset asks for it. FormatSuggestions builds type-ahead
 * text.
 */
using System;
using System.Collections;
using System.Web;
using System.Web.UI.WebControls;
using BaseClasses.Utils;


namespace RESTfulAPI.UI.Controls.Add_Products
{

  #region Section 1: Begin Class UI Record Control
  /// <summary>
  /// Its event handlers and most of its members are virtual, so a derived control can replace a
  /// single step and keep the load, bind and save sequence shown here.
  /// </summary>
  public class BaseProductsRecordControl : BaseApplicationRecordControl
  {
        #region Section 1.1: Begin Class Definition

        /// <summary>
        /// The constructor binds this to the EvaluateFormula overload whose signature matches the
        /// delegate type, so this control's formula evaluation can be passed around as a delegate.
        /// </summary>
        public BaseClasses.Data.DataSource.EvaluateFormulaDelegate EvaluateFormulaDelegate;

        /// <summary>
        /// Wires the three page-lifecycle handlers once per instance. Because the handlers are
        /// virtual, a derived class's overrides run through these same subscriptions.
        /// </summary>
        public BaseProductsRecordControl()
        {
            this.Init += new EventHandler(Control_Init);
            this.Load += new EventHandler(Control_Load);
            this.PreRender += new EventHandler(Control_PreRender);
            EvaluateFormulaDelegate = new BaseClasses.Data.DataSource.EvaluateFormulaDelegate(EvaluateFormula);
        }

    // To customize, override this method in ProductsRecordControl.
    protected virtual void Control_Init(object sender, System.EventArgs e)
    {
      // To customize, override this method in ProductsRecordControl.
      string temp = "";
      if (temp == null) temp = "";
    }

    // To customize, override this method in ProductsRecordControl.
    protected virtual void Control_Load(object sender, System.EventArgs e)
    {
      // Runs on every request, so the change handlers are attached before ASP.NET raises
      // posted-data change events, which happens after Load. The handlers here are empty hooks.
      this.CategoryID.SelectedIndexChanged += new EventHandler(this.CategoryID_SelectedIndexChanged);
      this.SupplierID.SelectedIndexChanged += new EventHandler(this.SupplierID_SelectedIndexChanged);
      this.Discontinued.CheckedChanged += new EventHandler(this.Discontinued_CheckedChanged);
      this.ProductName.TextChanged += new EventHandler(this.ProductName_TextChanged);
      this.QuantityPerUnit.TextChanged += new EventHandler(this.QuantityPerUnit_TextChanged);
      this.ReorderLevel.TextChanged += new EventHandler(this.ReorderLevel_TextChanged);
      this.UnitPrice.TextChanged += new EventHandler(this.UnitPrice_TextChanged);
      this.UnitsInStock.TextChanged += new EventHandler(this.UnitsInStock_TextChanged);
      this.UnitsOnOrder.TextChanged += new EventHandler(this.UnitsOnOrder_TextChanged);
    }

    #region Load Data Methods

    /// <summary>
    /// The order of checks sets which record the form shows. A stored RecordUniqueId always wins,
    /// so once a record has been bound and saved, later postbacks reload it by key and ignore the
    /// query string.
    /// </summary>
    public virtual void LoadData()
    {
      if (this.RecordUniqueId != null && this.RecordUniqueId.Length > 0) {
        this.DataSource = RESTfulAPI.Business.BaseProductsTable.GetRecord(this.RecordUniqueId, true);
        return;
      }

      // Returns null when the URL has no usable "Products" key. That null leads to the new-record
      // branch below.
      BaseClasses.Data.WhereClause wc = this.CreateWhereClause();

      if (wc == null || !wc.RunQuery) {
        // There is no user query
        this.DataSource = new RESTfulAPI.Business.ProductsRecord();
        return;
      }

      // Retrieve the record based upon the criteria
      RESTfulAPI.Business.ProductsRecord[] recList = RESTfulAPI.Business.BaseProductsTable.GetRecords(wc, null, 0, 2);
      if (recList.Length == 0) {
        // With no match, a new empty record is bound, and the clause is marked as not run.
        wc.RunQuery = false;
        this.DataSource = new RESTfulAPI.Business.ProductsRecord();
      }
      else this.DataSource = (RESTfulAPI.Business.ProductsRecord)(BaseClasses.Data.BaseRecord.Copy(recList[0], false));
    }

    // To customize, override this method in ProductsRecordControl.
    public override void DataBind()
    {
      // Base binding runs first, and any control values kept in session are cleared before the
      // fields are filled from the record.
      base.DataBind();

      this.ClearControlsFromSession();

      // With no record, every control keeps its current contents.
      if (this.DataSource == null) return; 
 
      
      // Each field setter is followed by its label setter. The field setters read DataSource, so
      // they must run after LoadData has assigned it.
      this.SetCategoryID();
      this.SetCategoryIDLabel();
      this.SetDiscontinued();
      this.SetDiscontinuedLabel();
      this.SetPhotoLabel();
      this.SetProductName();
      this.SetProductNameLabel();
      this.SetQuantityPerUnit();
      this.SetQuantityPerUnitLabel();
      this.SetReorderLevel();
      this.SetReorderLevelLabel();
      this.SetSupplierID();
      this.SetSupplierIDLabel();
      this.SetUnitPrice();
      this.SetUnitPriceLabel();
      this.SetUnitsInStock();
      this.SetUnitsInStockLabel();
      this.SetUnitsOnOrder();
      this.SetUnitsOnOrderLabel();

      // A record that does not exist in the database yet stays marked new. For a record that
      // exists, its key is stored as an XML string in RecordUniqueId, so the next LoadData fetches
      // it directly by key and Delete can rebuild the key from it.
      this.IsNewRecord = true;
      if (this.DataSource.IsCreated)
      {
        this.IsNewRecord = false;
        if(this.DataSource.GetID() != null)
            this.RecordUniqueId = this.DataSource.GetID().ToXmlString();
      }

      bool resetControl = false;

      // The order-details table control is looked up by id across the whole page, not only inside
      // this control.
      Order_DetailsTableControl ctlOrder_DetailsTableControl = (Order_DetailsTableControl)(MiscUtils.FindControlRecursively(Page, "Order_DetailsTableControl"));
      
      // resetControl is always false here, so the order lines control is reset only on a
      // page refresh.
      if (resetControl || this.Page.IsPageRefresh) {
        ctlOrder_DetailsTableControl.ResetControl();
      }

      this.Page.SetControl("Order_DetailsTableControl");
    }


    /// <summary>
    /// Fills the category selector. A stored record supplies its own CategoryID. A record that is
    /// not yet created gets whatever EvaluateFormula returns for the URL CategoryID formula, and
    /// that is "" when the formula evaluates to null.
    /// </summary>
    public virtual void SetCategoryID()
    {
      string currentValue = null;
      if (this.DataSource != null && this.DataSource.IsCreated)
      {
        
          currentValue = this.DataSource.CategoryID.ToString();
      }
      else
      {
        currentValue = EvaluateFormula(
                      "URL(\"CategoryID\")");
      }

      // An empty value resets the selector to the localized "please select" item. Its value
      // "--PLEASE_SELECT--" is the same sentinel passed as EmptyValue to the popup below.
      if (currentValue == null || currentValue == ""){ 
        MiscUtils.ResetSelectedItem(this.CategoryID, new ListItem(Page.GetResourceValue("Txt:PleaseSelect", "RESTfulAPI"), "--PLEASE_SELECT--"));
      }


      this.CategoryID.SetFieldMaxLength(50);
        System.Collections.Generic.IDictionary<string, object> vars = new System.Collections.Generic.Dictionary<string, object>();
        FormulaEvaluator evaluator = new FormulaEvaluator();
        // A lookup happens only when the value matches neither an item's value nor its display
        // text. Example: currentValue "7" with no such item queries Categories for CategoryID = 7
        // and inserts a single item for that row.
        if (currentValue != null && currentValue.Trim() != "" && 
          !MiscUtils.SetSelectedValue(this.CategoryID, currentValue) &&
          !MiscUtils.SetSelectedDisplayText(this.CategoryID, currentValue)) {
          
            BaseClasses.Data.CompoundFilter vCompoundFilter = new BaseClasses.Data.CompoundFilter(BaseClasses.Data.CompoundFilter.CompoundingOperators.And_Operator, null);
            BaseClasses.Data.WhereClause whereClause = new BaseClasses.Data.WhereClause();
            vCompoundFilter.AddFilter(new BaseClasses.Data.ColumnValueFilter(RESTfulAPI.Business.BaseCategoriesTable.CategoryID, currentValue, BaseClasses.Data.BaseFilter.ComparisonOperator.EqualsTo, false));
            whereClause.AddFilter(vCompoundFilter, BaseClasses.Data.CompoundFilter.CompoundingOperators.And_Operator);

            try
            {
              // The query asks for one row, and the item is added only when exactly one comes
              // back.
              RESTfulAPI.Business.CategoriesRecord[] recs = RESTfulAPI.Business.BaseCategoriesTable.GetRecords(whereClause, new BaseClasses.Data.OrderBy(false, false), 0, 1);
            
               System.Collections.Generic.IDictionary<string, object> variables = new System.Collections.Generic.Dictionary<string, object>();

              if (recs != null && recs.Length == 1)
              {
                RESTfulAPI.Business.CategoriesRecord rec = recs[0];
                String selectedValue = null, selectedText = null;
                if (rec.CategoryIDSpecified)
                {
                  selectedValue = rec.CategoryID.ToString();
                }
                // Display text is chosen in order: the foreign-key display-as text when the column
                // is an expandable non-composite key and has display-as switched on, then the
                // formatted CategoryName, then the raw id.
                bool bApplyDisplayAs=Business.ProductsTable.Instance.TableDefinition.IsExpandableNonCompositeForeignKey(Business.BaseProductsTable.CategoryID);
                
                if (bApplyDisplayAs && Business.BaseProductsTable.CategoryID.IsApplyDisplayAs)
                  selectedText = Business.BaseProductsTable.GetDFKA(rec, Business.BaseProductsTable.CategoryID);
                if (!bApplyDisplayAs || string.IsNullOrEmpty(selectedText))
                  selectedText = rec.Format(RESTfulAPI.Business.BaseCategoriesTable.CategoryName);
                // Falling back to the id keeps the inserted item from having blank text. Example:
                // a row with an empty CategoryName is shown as "7".
                if (selectedText == null || selectedText.Trim() == "")
                    selectedText = selectedValue;
                MiscUtils.ResetSelectedItem(this.CategoryID, new ListItem(selectedText, selectedValue));
              }
            }
            catch {
            
              // Ignore exceptions arising from query on security variables
            }
        }
      
      // The selector's click opens a quick-selector popup. The URL first goes through this
      // control's expression evaluation and then the page's.
      string url = "../Categories/Categories-QuickSelector.aspx";
      url = this.ModifyRedirectUrl(url, "", true);
      url = Page.ModifyRedirectUrl(url, "", true);
      // Each popup parameter is encrypted with Page.Encrypt. AutoPostBack is written in lower case
      // so it is a JavaScript boolean, and "return false" stops the control's default click
      // behaviour.
      this.CategoryID.Attributes["onClick"] = "" + "initializePopupPage(this, '" + url + "?Target=" +
       this.CategoryID.ClientID + "&DFKA=" + this.Page.Encrypt("CategoryName") + "&IndexField=" + this.Page.Encrypt("CategoryID") + 
        "&EmptyValue=" + this.Page.Encrypt("--PLEASE_SELECT--") + "&EmptyDisplayText=" + this.Page.Encrypt(this.Page.GetResourceValue("Txt:PleaseSelect")) + 
        "&Mode=" + this.Page.Encrypt("FieldValueSingleSelection") + "&RedirectStyle=" + this.Page.Encrypt("Popup") + "', " +
        Convert.ToString(this.CategoryID.AutoPostBack).ToLower() + ", event); return false;";
    }

    /// <summary>
    /// A stored Discontinued value wins. Otherwise, for a record not yet created, the column's
    /// default value is parsed to a bool. A created record with no value leaves the checkbox as it
    /// is.
    /// </summary>
    public virtual void SetDiscontinued()
    {
      if (this.DataSource != null && this.DataSource.DiscontinuedSpecified)
      {
        this.Discontinued.Checked = this.DataSource.Discontinued;
        return;
      }

      if (!this.DataSource.IsCreated)
        this.Discontinued.Checked = RESTfulAPI.Business.BaseProductsTable.Discontinued.ParseValue(RESTfulAPI.Business.BaseProductsTable.Discontinued.DefaultValue).ToBoolean();
    }

    /// <summary>
    /// Shows the stored value formatted by the column. When the record has no value it shows the
    /// column default formatted the same way, so a new record opens with its defaults filled in.
    /// </summary>
    public virtual void SetProductName()
    {
      if (this.DataSource != null && this.DataSource.ProductNameSpecified)
      {
        string formattedValue = this.DataSource.Format(RESTfulAPI.Business.BaseProductsTable.ProductName);
        this.ProductName.Text = formattedValue;
        this.ProductName.TextChanged += new EventHandler(this.ProductName_TextChanged);
        return;
      }

      this.ProductName.Text = RESTfulAPI.Business.BaseProductsTable.ProductName.Format(RESTfulAPI.Business.BaseProductsTable.ProductName.DefaultValue);
      this.ProductName.TextChanged += new EventHandler(this.ProductName_TextChanged);
    }

    /// <summary>
    /// Uses the same stored-or-default pattern as SetProductName, for QuantityPerUnit.
    /// </summary>
    public virtual void SetQuantityPerUnit()
    {
      if (this.DataSource != null && this.DataSource.QuantityPerUnitSpecified)
      {
        string formattedValue = this.DataSource.Format(RESTfulAPI.Business.BaseProductsTable.QuantityPerUnit);
        this.QuantityPerUnit.Text = formattedValue;
        this.QuantityPerUnit.TextChanged += new EventHandler(this.QuantityPerUnit_TextChanged);
        return;
      }

      this.QuantityPerUnit.Text = RESTfulAPI.Business.BaseProductsTable.QuantityPerUnit.Format(RESTfulAPI.Business.BaseProductsTable.QuantityPerUnit.DefaultValue);
      this.QuantityPerUnit.TextChanged += new EventHandler(this.QuantityPerUnit_TextChanged);
    }

    /// <summary>
    /// Uses the same stored-or-default pattern, for ReorderLevel.
    /// </summary>
    public virtual void SetReorderLevel()
    {
      if (this.DataSource != null && this.DataSource.ReorderLevelSpecified)
      {
        string formattedValue = this.DataSource.Format(RESTfulAPI.Business.BaseProductsTable.ReorderLevel);
        this.ReorderLevel.Text = formattedValue;
        this.ReorderLevel.TextChanged += new EventHandler(this.ReorderLevel_TextChanged);
        return;
      }

      this.ReorderLevel.Text = RESTfulAPI.Business.BaseProductsTable.ReorderLevel.Format(RESTfulAPI.Business.BaseProductsTable.ReorderLevel.DefaultValue);
      this.ReorderLevel.TextChanged += new EventHandler(this.ReorderLevel_TextChanged);
    }

    /// <summary>
    /// Mirrors SetCategoryID for suppliers. The lookup goes to the Suppliers table, the display
    /// text falls back to the formatted CompanyName, and the popup is the suppliers quick selector.
    /// </summary>
    public virtual void SetSupplierID()
    {
      string currentValue = null;
      if (this.DataSource != null && this.DataSource.IsCreated)
      {
        
          currentValue = this.DataSource.SupplierID.ToString();
      }
      else
      {
        currentValue = EvaluateFormula(
                      "URL(\"SupplierID\")");
      }

      if (currentValue == null || currentValue == ""){ 
        MiscUtils.ResetSelectedItem(this.SupplierID, new ListItem(Page.GetResourceValue("Txt:PleaseSelect", "RESTfulAPI"), "--PLEASE_SELECT--"));
      }


      this.SupplierID.SetFieldMaxLength(50);
        System.Collections.Generic.IDictionary<string, object> vars = new System.Collections.Generic.Dictionary<string, object>();
        FormulaEvaluator evaluator = new FormulaEvaluator();
        if (currentValue != null && currentValue.Trim() != "" && 
          !MiscUtils.SetSelectedValue(this.SupplierID, currentValue) &&
          !MiscUtils.SetSelectedDisplayText(this.SupplierID, currentValue)) {
          
            // The filter is CompoundFilter AND SupplierID = currentValue, wrapped in a new
            // WhereClause. Example: "3" finds the supplier with id 3.
            BaseClasses.Data.CompoundFilter vCompoundFilter = new BaseClasses.Data.CompoundFilter(BaseClasses.Data.CompoundFilter.CompoundingOperators.And_Operator, null);
            BaseClasses.Data.WhereClause whereClause = new BaseClasses.Data.WhereClause();
            vCompoundFilter.AddFilter(new BaseClasses.Data.ColumnValueFilter(RESTfulAPI.Business.BaseSuppliersTable.SupplierID, currentValue, BaseClasses.Data.BaseFilter.ComparisonOperator.EqualsTo, false));
            whereClause.AddFilter(vCompoundFilter, BaseClasses.Data.CompoundFilter.CompoundingOperators.And_Operator);

            try
            {
              RESTfulAPI.Business.SuppliersRecord[] recs = RESTfulAPI.Business.BaseSuppliersTable.GetRecords(whereClause, new BaseClasses.Data.OrderBy(false, false), 0, 1);
            
               System.Collections.Generic.IDictionary<string, object> variables = new System.Collections.Generic.Dictionary<string, object>();

              if (recs != null && recs.Length == 1)
              {
                RESTfulAPI.Business.SuppliersRecord rec = recs[0];
                String selectedValue = null, selectedText = null;
                if (rec.SupplierIDSpecified)
                {
                  selectedValue = rec.SupplierID.ToString();
                }
                // Display text is chosen in order: display-as text, then CompanyName, then the raw
                // id. Display-as applies only when the column is an expandable non-composite
                // foreign key.
                bool bApplyDisplayAs=Business.ProductsTable.Instance.TableDefinition.IsExpandableNonCompositeForeignKey(Business.BaseProductsTable.SupplierID);
                
                if (bApplyDisplayAs && Business.BaseProductsTable.SupplierID.IsApplyDisplayAs)
                  selectedText = Business.BaseProductsTable.GetDFKA(rec, Business.BaseProductsTable.SupplierID);
                if (!bApplyDisplayAs || string.IsNullOrEmpty(selectedText))
                  selectedText = rec.Format(RESTfulAPI.Business.BaseSuppliersTable.CompanyName);
                if (selectedText == null || selectedText.Trim() == "")
                    selectedText = selectedValue;
                MiscUtils.ResetSelectedItem(this.SupplierID, new ListItem(selectedText, selectedValue));
              }
            }
            catch {
            
              // Ignore exceptions arising from query on security variables
            }
        }
      
      // Builds the same kind of popup call as the category selector, with CompanyName as the
      // display field and SupplierID as the index field.
      string url = "../Suppliers/Suppliers-QuickSelector.aspx";
      url = this.ModifyRedirectUrl(url, "", true);
      url = Page.ModifyRedirectUrl(url, "", true);
      this.SupplierID.Attributes["onClick"] = "" + "initializePopupPage(this, '" + url + "?Target=" +
       this.SupplierID.ClientID + "&DFKA=" + this.Page.Encrypt("CompanyName") + "&IndexField=" + this.Page.Encrypt("SupplierID") + 
        "&EmptyValue=" + this.Page.Encrypt("--PLEASE_SELECT--") + "&EmptyDisplayText=" + this.Page.Encrypt(this.Page.GetResourceValue("Txt:PleaseSelect")) + 
        "&Mode=" + this.Page.Encrypt("FieldValueSingleSelection") + "&RedirectStyle=" + this.Page.Encrypt("Popup") + "', " +
        Convert.ToString(this.SupplierID.AutoPostBack).ToLower() + ", event); return false;";
    }

    /// <summary>
    /// Both the stored value and the default are formatted with "C", the currency format.
    /// GetUnitPrice parses this text back through the same column.
    /// </summary>
    public virtual void SetUnitPrice()
    {
      if (this.DataSource != null && this.DataSource.UnitPriceSpecified)
      {
        string formattedValue = this.DataSource.Format(RESTfulAPI.Business.BaseProductsTable.UnitPrice, "C");
        this.UnitPrice.Text = formattedValue;
        this.UnitPrice.TextChanged += new EventHandler(this.UnitPrice_TextChanged);
        return;
      }

      this.UnitPrice.Text = RESTfulAPI.Business.BaseProductsTable.UnitPrice.Format(RESTfulAPI.Business.BaseProductsTable.UnitPrice.DefaultValue, "C");
      this.UnitPrice.TextChanged += new EventHandler(this.UnitPrice_TextChanged);
    }

    /// <summary>
    /// Uses the same stored-or-default pattern, for UnitsInStock.
    /// </summary>
    public virtual void SetUnitsInStock()
    {
      if (this.DataSource != null && this.DataSource.UnitsInStockSpecified)
      {
        string formattedValue = this.DataSource.Format(RESTfulAPI.Business.BaseProductsTable.UnitsInStock);
        this.UnitsInStock.Text = formattedValue;
        this.UnitsInStock.TextChanged += new EventHandler(this.UnitsInStock_TextChanged);
        return;
      }

      this.UnitsInStock.Text = RESTfulAPI.Business.BaseProductsTable.UnitsInStock.Format(RESTfulAPI.Business.BaseProductsTable.UnitsInStock.DefaultValue);
      this.UnitsInStock.TextChanged += new EventHandler(this.UnitsInStock_TextChanged);
    }

    /// <summary>
    /// Uses the same stored-or-default pattern, for UnitsOnOrder.
    /// </summary>
    public virtual void SetUnitsOnOrder()
    {
      if (this.DataSource != null && this.DataSource.UnitsOnOrderSpecified)
      {
        string formattedValue = this.DataSource.Format(RESTfulAPI.Business.BaseProductsTable.UnitsOnOrder);
        this.UnitsOnOrder.Text = formattedValue;
        this.UnitsOnOrder.TextChanged += new EventHandler(this.UnitsOnOrder_TextChanged);
        return;
      }

      this.UnitsOnOrder.Text = RESTfulAPI.Business.BaseProductsTable.UnitsOnOrder.Format(RESTfulAPI.Business.BaseProductsTable.UnitsOnOrder.DefaultValue);
      this.UnitsOnOrder.TextChanged += new EventHandler(this.UnitsOnOrder_TextChanged);
    }


    /// <summary>
    /// DataBind calls this label setter and the ones below. Each is empty here, so the labels keep
    /// the text from the page markup unless a derived class overrides them.
    /// </summary>
    public virtual void SetCategoryIDLabel() {
      
      
    }

    public virtual void SetDiscontinuedLabel() {
      
      
    }

    public virtual void SetPhotoLabel() {
      
      
    }

    public virtual void SetProductNameLabel() {
      
      
    }

    public virtual void SetQuantityPerUnitLabel() {
      
      
    }

    public virtual void SetReorderLevelLabel() {
      
      
    }

    public virtual void SetSupplierIDLabel() {
      
      
    }

    public virtual void SetUnitPriceLabel() {
      
      
    }

    public virtual void SetUnitsInStockLabel() {
      
      
    }

    public virtual void SetUnitsOnOrderLabel() {
      
      
    }
    #endregion

    #region Evaluate Formulas Methods

    /// <summary>
    /// Evaluates a formula against a record and returns text. A passed-in evaluator has its
    /// variables cleared first, so it keeps only the variables given in this call. With no record
    /// given, this control's DataSource is used.
    /// </summary>
    public virtual string EvaluateFormula(string formula, BaseClasses.Data.BaseRecord dataSourceForEvaluate, string format, System.Collections.Generic.IDictionary<string, object> variables, bool includeDS, FormulaEvaluator e)
    {
      if (e == null) 
        e = new FormulaEvaluator();
        
      e.Variables.Clear();
      if (variables != null)
      {
        System.Collections.Generic.IEnumerator<System.Collections.Generic.KeyValuePair<string, object>> enumer = variables.GetEnumerator();
        while (enumer.MoveNext())
        {
          e.Variables.Add(enumer.Current.Key, enumer.Current.Value);
        }
      }
      if (includeDS) {
        
      }
      if (dataSourceForEvaluate == null)
        e.DataSource = (BaseClasses.Data.BaseRecord)this.DataSource;
      else e.DataSource = dataSourceForEvaluate;

      e.CallingControl = this;
      object value = e.Evaluate(formula);

      // A null result becomes "". The format is applied only when the formula has no "Format("
      // call of its own. Example: value 12.5 with format "C" from "[UnitPrice]" is formatted, but
      // from "Format([UnitPrice], \"C\")" it is returned with ToString unchanged.
      if (value == null)
        return "";
      else if (!string.IsNullOrEmpty(format) && (string.IsNullOrEmpty(formula) || formula.IndexOf("Format(") < 0) )
        return RESTfulAPI.Data.BaseFormulaUtilsGEN.Format(value, format);
      else
        return value.ToString();

    }

    /// <summary>
    /// These overloads all forward to the six-argument version. Those without includeDS pass true,
    /// and those without an evaluator pass null so a new one is created.
    /// </summary>
    public virtual string EvaluateFormula(string formula, BaseClasses.Data.BaseRecord dataSourceForEvaluate, string format, System.Collections.Generic.IDictionary<string, object> variables, bool includeDS) {
      return EvaluateFormula(formula, dataSourceForEvaluate, format, variables, includeDS, null);
    }

    public virtual string EvaluateFormula(string formula, BaseClasses.Data.BaseRecord dataSourceForEvaluate, string format, System.Collections.Generic.IDictionary<string, object> variables) {
      return EvaluateFormula(formula, dataSourceForEvaluate, format, variables, true, null);
    }
    
    public virtual string EvaluateFormula(string formula, BaseClasses.Data.BaseRecord dataSourceForEvaluate, string format) {
      return EvaluateFormula(formula, dataSourceForEvaluate, format, null, true, null);
    }

    public virtual string EvaluateFormula(string formula, BaseClasses.Data.BaseRecord dataSourceForEvaluate, System.Collections.Generic.IDictionary<string, object> variables, FormulaEvaluator e) {
      return EvaluateFormula(formula, dataSourceForEvaluate, null, variables, true, e);
    }

    public virtual string EvaluateFormula(string formula, BaseClasses.Data.BaseRecord dataSourceForEvaluate) {
      return EvaluateFormula(formula, dataSourceForEvaluate, null, null, true, null);
    }

    public virtual string EvaluateFormula(string formula, bool includeDS) {
      return EvaluateFormula(formula, null, null, null, includeDS, null);
    }

    public virtual string EvaluateFormula(string formula) {
      return EvaluateFormula(formula, null, null, null, true, null);
    }
    #endregion

    /// <summary>
    /// Does nothing here. Other controls' ResetControl is called from DataBind on a page refresh.
    /// </summary>
    public virtual void ResetControl()
    {

    }

    /// <summary>
    /// Called at the start of each PreRender, before any reload. It does nothing here.
    /// </summary>
    public virtual void RegisterPostback()
    {

    }

    /// <summary>
    /// LoadData runs first, so the posted values are laid over the stored row, or over a new
    /// record, and never over a stale DataSource. The save happens only when a parsed value
    /// actually changed the record.
    /// </summary>
    public virtual void SaveData()
    {

      this.LoadData();

      this.Validate();
      
      // Collect information from UI
      this.GetUIData();

      // Save UI data to database
      if (this.DataSource.IsAnyValueChanged) {
        this.DataSource.Save();
      }

      // These flags make the next Control_PreRender reload and rebind, so the form shows what was
      // saved.
      this.DataChanged = true;
      this.ResetData = true;

      
      // The child order-details table is saved after the product record, within the same SaveData
      // call.
      Order_DetailsTableControl ctlOrder_DetailsTable = (Order_DetailsTableControl)(MiscUtils.FindControlRecursively(Page, "Order_DetailsTableControl"));
      ctlOrder_DetailsTable.SaveData();
    }

    /// <summary>
    /// Copies each editable control into DataSource, in field order. The Photo field changes the
    /// record only when a file is uploaded.
    /// </summary>
    public virtual void GetUIData()
    {
      this.GetCategoryID();
      this.GetDiscontinued();
      this.GetPhoto();
      this.GetProductName();
      this.GetQuantityPerUnit();
      this.GetReorderLevel();
      this.GetSupplierID();
      this.GetUnitPrice();
      this.GetUnitsInStock();
      this.GetUnitsOnOrder();
    }

    /// <summary>
    /// The selector's value is read from the page request through MiscUtils and then parsed into
    /// the CategoryID column.
    /// </summary>
    public virtual void GetCategoryID()
    {
      
      this.DataSource.Parse(MiscUtils.GetValueSelectedPageRequest(this.CategoryID), RESTfulAPI.Business.BaseProductsTable.CategoryID);
    }

    public virtual void GetDiscontinued()
    {
      
      this.DataSource.Discontinued = this.Discontinued.Checked;
    }

    /// <summary>
    /// The Photo column is parsed only when a file with a non-empty name and non-zero length was
    /// posted. Example: editing a product without picking a file leaves the photo that was loaded.
    /// </summary>
    public virtual void GetPhoto()
    {
      if (this.Photo.PostedFile != null) {
        if (this.Photo.PostedFile.FileName.Length > 0 &&
            this.Photo.PostedFile.ContentLength > 0) {
          this.DataSource.Parse(MiscUtils.GetFileContent(this.Photo.PostedFile), RESTfulAPI.Business.BaseProductsTable.Photo);
        }
      }
    }

    /// <summary>
    /// The text boxes are parsed through their own columns, so the column definition governs the
    /// conversion.
    /// </summary>
    public virtual void GetProductName()
    {
      
      this.DataSource.Parse(this.ProductName.Text, RESTfulAPI.Business.BaseProductsTable.ProductName);
    }

    public virtual void GetQuantityPerUnit()
    {
      
      this.DataSource.Parse(this.QuantityPerUnit.Text, RESTfulAPI.Business.BaseProductsTable.QuantityPerUnit);
    }

    public virtual void GetReorderLevel()
    {
      
      this.DataSource.Parse(this.ReorderLevel.Text, RESTfulAPI.Business.BaseProductsTable.ReorderLevel);
    }

    /// <summary>
    /// Reads the supplier selector from the page request, in the same way as GetCategoryID.
    /// </summary>
    public virtual void GetSupplierID()
    {
      
      this.DataSource.Parse(MiscUtils.GetValueSelectedPageRequest(this.SupplierID), RESTfulAPI.Business.BaseProductsTable.SupplierID);
    }

    public virtual void GetUnitPrice()
    {
      
      this.DataSource.Parse(this.UnitPrice.Text, RESTfulAPI.Business.BaseProductsTable.UnitPrice);
    }

    public virtual void GetUnitsInStock()
    {
      
      this.DataSource.Parse(this.UnitsInStock.Text, RESTfulAPI.Business.BaseProductsTable.UnitsInStock);
    }

    public virtual void GetUnitsOnOrder()
    {
      
      this.DataSource.Parse(this.UnitsOnOrder.Text, RESTfulAPI.Business.BaseProductsTable.UnitsOnOrder);
    }

    /// <summary>
    /// Builds the clause that finds the product named by the URL. Example: a "Products" value that
    /// decrypts to "17", which is not an XML key, gives the filter ProductID = 17.
    /// </summary>
    public virtual BaseClasses.Data.WhereClause CreateWhereClause()
    {
      // Clears the inner filter on the table instance before the clause is built.
      RESTfulAPI.Business.ProductsTable.Instance.InnerFilter = null;
      BaseClasses.Data.WhereClause wc = new BaseClasses.Data.WhereClause();

      // Retrieve the record id from the URL parameter.
      string recId = Page.Request.QueryString["Products"];

      // No parameter means no query. LoadData then binds an empty new record.
      if (recId == null || recId.Length == 0) {
        return null;
      }

      // The parameter is encrypted in the URL, and a value that decrypts to nothing is treated as
      // absent.
      recId = Page.Decrypt(recId);

      if (recId == null || recId.Length == 0) {
        return null;
      }

      // The decrypted id is kept in session under a fixed key before the filter is built.
      HttpContext.Current.Session["QueryString in Add-Products"] = recId;

      // Copy primary key value to wc
      if (BaseClasses.Data.KeyValue.IsXmlKey(recId)) {
        BaseClasses.Data.KeyValue pk = BaseClasses.Data.KeyValue.XmlToKey(recId);
        wc.iAND(RESTfulAPI.Business.BaseProductsTable.ProductID, BaseClasses.Data.BaseFilter.ComparisonOperator.EqualsTo, pk.GetColumnValueString(RESTfulAPI.Business.BaseProductsTable.ProductID));
      } else  {
        wc.iAND(RESTfulAPI.Business.BaseProductsTable.ProductID, BaseClasses.Data.BaseFilter.ComparisonOperator.EqualsTo, recId);
      }

      return (wc);
    }

    /// <summary>
    /// Clears the table instance's inner filter and returns a clause with no filters, whatever the
    /// search arguments are.
    /// </summary>
    public virtual BaseClasses.Data.WhereClause CreateWhereClause(string searchText, string fromSearchControl, string AutoTypeAheadSearch, string AutoTypeAheadWordSeparators)
    {
      RESTfulAPI.Business.ProductsTable.Instance.InnerFilter = null;
      BaseClasses.Data.WhereClause wc = new BaseClasses.Data.WhereClause();
      
      return wc;
 
    }
    
    
      
    /// <summary>
    /// Forwards with stripHTML set to false.
    /// </summary>
    public virtual bool FormatSuggestions(string prefixText, string resultItem, int columnLength, string AutoTypeAheadDisplayFoundText, string autoTypeAheadSearch, string AutoTypeAheadWordSeparators, ArrayList resultList) {
      return FormatSuggestions(prefixText, resultItem, columnLength, AutoTypeAheadDisplayFoundText, autoTypeAheadSearch, AutoTypeAheadWordSeparators, resultList, false);
    }
    
    /// <summary>
    /// Adds one suggestion line to resultList and returns true when the item is accepted, is
    /// non-empty and is not already in the list. autoTypeAheadSearch picks where a match may occur,
    /// and AutoTypeAheadDisplayFoundText picks which part of the item is shown.
    /// </summary>
    public virtual bool FormatSuggestions(string prefixText, string resultItem, int columnLength, string AutoTypeAheadDisplayFoundText, string autoTypeAheadSearch, string AutoTypeAheadWordSeparators, ArrayList resultList, bool stripHTML)
    {

      if (stripHTML) {
        prefixText = StringUtils.ConvertHTMLToPlainText(prefixText);
        resultItem = StringUtils.ConvertHTMLToPlainText(resultItem);
      }
      
      // The first match position is found by comparing both strings upper-cased in the current
      // culture, and is -1 when there is no match.
      int foundSearchMatch =  resultItem.ToUpper(System.Threading.Thread.CurrentThread.CurrentCulture).IndexOf(prefixText.ToUpper(System.Threading.Thread.CurrentThread.CurrentCulture));
      string result = null; 
      bool foundSearchMatchAtWordBeginning = false, returnVal=false;
      
      // In word mode a match that is not at position 0 is searched again with the separator
      // pattern placed in front of the escaped prefix. Example: separators \s, item "Big Apple"
      // and prefix "app" give a regex match at 3, the space.
      if (StringUtils.InvariantLCase(autoTypeAheadSearch).Equals("wordsstartingwithsearchstring") && foundSearchMatch != 0) {
        System.Text.RegularExpressions.Regex re = new System.Text.RegularExpressions.Regex(AutoTypeAheadWordSeparators + System.Text.RegularExpressions.Regex.Escape(prefixText), System.Text.RegularExpressions.RegexOptions.IgnoreCase);
        if ( re.IsMatch(resultItem) ) {
          foundSearchMatch = re.Match(resultItem).Index;
          foundSearchMatchAtWordBeginning = true;
        }
        // Treat camel-case words as one word i.e. salesComm
        if (foundSearchMatch >= 0 && resultItem[foundSearchMatch].ToString() != " " ) {
          
          re = new System.Text.RegularExpressions.Regex(@"\S*" + AutoTypeAheadWordSeparators + System.Text.RegularExpressions.Regex.Escape(prefixText), System.Text.RegularExpressions.RegexOptions.IgnoreCase);
          if (re.IsMatch(resultItem)) {
            foundSearchMatch = re.Match(resultItem).Index;
            foundSearchMatchAtWordBeginning = true;
          }
        }
      } 
    

      // The item is accepted when the match is at the start, at a word beginning, or anywhere when
      // the mode is "anywhereinstring".
      if (foundSearchMatch == 0 || foundSearchMatchAtWordBeginning || 
         StringUtils.InvariantLCase(autoTypeAheadSearch).Equals("anywhereinstring") )  {
        // Display right side of the string from the word that contains the match to the
        // end of the string if it fits.
        if (StringUtils.InvariantLCase(AutoTypeAheadDisplayFoundText).Equals("atbeginningofmatchedstring")) {
          // In anywhere mode the start moves back to the beginning of the containing word.
          // Example: "Big Apple" with prefix "app" starts at 4, the remaining 5 characters fit in
          // a columnLength of 20, and the result is "Apple".
          System.Text.RegularExpressions.Regex searchTerm = new System.Text.RegularExpressions.Regex(@"\S*" + System.Text.RegularExpressions.Regex.Escape(prefixText), System.Text.RegularExpressions.RegexOptions.IgnoreCase);
          if (StringUtils.InvariantLCase(autoTypeAheadSearch).Equals("anywhereinstring") && searchTerm.IsMatch(resultItem) ) {
            foundSearchMatch = searchTerm.Match(resultItem).Index;
            foundSearchMatchAtWordBeginning = true;
          }
          if (resultItem.Length - foundSearchMatch <= columnLength) {
            if (foundSearchMatch == 0) {
                result = resultItem;
            } else {
              result = resultItem.Substring(foundSearchMatch);
            }
          } else {
            // When the tail is longer than columnLength, a window of columnLength characters to
            // the right of the match is taken, kept to whole words.
            result = StringUtils.GetSubstringWithWholeWords(resultItem, foundSearchMatch,
                                           foundSearchMatch + columnLength, StringUtils.Direction.Right); 
          }
        } else if (StringUtils.InvariantLCase(AutoTypeAheadDisplayFoundText).Equals("inmiddleofmatchedstring")) {
          // Centers the match in a window of columnLength characters. Example: columnLength 20
          // gives pad 10, and a 60-character item with the match at 30 takes characters 20 to 40.
          // A match near the end takes the last window, and a match within the first pad
          // characters takes the first window.
          int pad = columnLength/2;
          if (resultItem.Length <= columnLength) {
            result = resultItem;
          } else  {
            if (foundSearchMatch + prefixText.Length >= resultItem.Length - 1 ||  
                resultItem.Length - foundSearchMatch < pad) {
                result = StringUtils.GetSubstringWithWholeWords(resultItem, resultItem.Length-1 - columnLength, 
                                                resultItem.Length-1, StringUtils.Direction.Left); 
            } else if (foundSearchMatch <= pad)  {
                result = StringUtils.GetSubstringWithWholeWords(resultItem, 0, columnLength, StringUtils.Direction.Right);  
            } else {
                result = StringUtils.GetSubstringWithWholeWords(resultItem, foundSearchMatch - pad, 
                                                foundSearchMatch - pad + columnLength, StringUtils.Direction.Center);  
              
            }
          }
        } else if (StringUtils.InvariantLCase(AutoTypeAheadDisplayFoundText).Equals("atendofmatchedstring")) {
          // Moves the end to the first whitespace after the match start, or to the end of the
          // item. Example: "Big Apple Pie" with the match at 4 finds whitespace at 9, and 9 is
          // within columnLength 20, so the result is "Big Apple".
          System.Text.RegularExpressions.Regex whiteSpaceRegex = new System.Text.RegularExpressions.Regex(@"\s", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
          if (whiteSpaceRegex.IsMatch(resultItem, foundSearchMatch+1) ) {
              foundSearchMatch = whiteSpaceRegex.Match(resultItem, foundSearchMatch+1).Index;
          } else {
              foundSearchMatch = resultItem.Length;
          }
          if (foundSearchMatch > resultItem.Length) {
            foundSearchMatch = resultItem.Length;
          }
          if (foundSearchMatch <= columnLength) {
            result = resultItem.Substring(0, foundSearchMatch);
          } else  {
            result = StringUtils.GetSubstringWithWholeWords(resultItem, foundSearchMatch - columnLength, foundSearchMatch, StringUtils.Direction.Left);  
          }
        }
        // This needs AutoTypeAheadDisplayFoundText to be one of the three values above, because
        // result is set only by those branches. A window that cut off the prefix is rejected.
        int foundSearchMatchIndex = result.IndexOf(prefixText, StringComparison.CurrentCultureIgnoreCase); 
        if (foundSearchMatchIndex < 0) return false;  

        // ensure that we strip resultItem at first newline after equal-point
        System.Text.RegularExpressions.Regex reNl = new System.Text.RegularExpressions.Regex("(\r\n|\n)", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
        int matchIndex = -1;
        // Cuts the result at the first line break at or after the match. foundSearchMatchIndex
        // stays valid because the cut falls after it.
        if (reNl.IsMatch(result, foundSearchMatchIndex )) {
            matchIndex = reNl.Match(result, foundSearchMatchIndex ).Index; 
        }
        if (matchIndex > -1) {
            result = result.Substring(0, matchIndex); 
        }

        // strip from match until the previous newline
        System.Text.RegularExpressions.Regex reNl_RightToLeft = new System.Text.RegularExpressions.Regex("(\r\n|\n)", 
           System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.RightToLeft);
        int matchIndex_RightToLeft = -1;
        // The right-to-left search from the match finds the nearest earlier line break. Text
        // through that break, one or two characters long, is dropped, which leaves only the line
        // that holds the match.
        if (reNl_RightToLeft.IsMatch(result, foundSearchMatchIndex ))  {
             matchIndex_RightToLeft = reNl_RightToLeft.Match(result, foundSearchMatchIndex).Index;
        }
        if (matchIndex_RightToLeft > -1)  {
            result = result.Substring(matchIndex_RightToLeft+reNl_RightToLeft.Match(result, foundSearchMatchIndex ).Length);
        }
        // Empty results and duplicates already in the list are not added and leave the return
        // value false.
        if (!string.IsNullOrEmpty(result) && !resultList.Contains(result)) {
           resultList.Add(result);
           returnVal = true;
        }
      }
      return returnVal;   
    }

    /// <summary>
    /// SaveData calls this after loading and before reading the posted values. It does nothing
    /// here.
    /// </summary>
    public virtual void Validate()
    {
   }

    /// <summary>
    /// A record never saved has nothing to delete. Otherwise the key is rebuilt from the XML string
    /// that DataBind stored in RecordUniqueId.
    /// </summary>
    public virtual void Delete()
    {
      if (this.IsNewRecord) {
        
        return;
      }

      // Delete the data
      BaseClasses.Data.KeyValue pk = BaseClasses.Data.KeyValue.XmlToKey(this.RecordUniqueId);
      
      RESTfulAPI.Business.BaseProductsTable.DeleteRecord(pk);
    }



    // Event Handler for Events

    // -------------------------------------------------------------
    //  This section contains the event handlers
    // -------------------------------------------------------------

    // This event handler binds the controls in the control to the underlying datasource

    // To customize, override this method in ProductsRecordControl.

    protected virtual void Control_PreRender(object sender, System.EventArgs e)
    {
      // The reload and rebind run inside a DbUtils transaction. The finally block ends that
      // transaction on success and on error alike.
      try {
        DbUtils.StartTransaction();
        
        this.RegisterPostback();
        
        // The form is rebound only when the page has no error and a refresh, a save or a reset
        // asks for it. After an error the controls keep what the user posted.
        if (!this.Page.ErrorOnPage && (this.Page.IsPageRefresh || this.DataChanged || this.ResetData)) {
          this.LoadData();
          this.DataBind();
        }
      }
      catch (Exception ex)
      {
        // Any failure is shown to the user as a script alert with the exception message and is not
        // rethrown.
        MiscUtils.RegisterJScriptAlert(this, "BUTTON_CLICK_MESSAGE", ex.Message);
      }
      finally {
        DbUtils.EndTransaction();
      }
    }

    protected override void SaveControlsToSession()
    {
      base.SaveControlsToSession();
    }

    protected override void ClearControlsFromSession()
    {
      base.ClearControlsFromSession();
    }

    /// <summary>
    /// Restores IsNewRecord and CheckSum from the strings SaveViewState wrote. Boolean.Parse reads
    /// the "True" or "False" that bool.ToString produced. Missing or empty entries leave the
    /// current values.
    /// </summary>
    protected override void LoadViewState(object savedState)
    {
      base.LoadViewState(savedState);
      string isNewRecord = (string)this.ViewState["IsNewRecord"];
      if (isNewRecord != null && isNewRecord.Length > 0) {
        this.IsNewRecord = Boolean.Parse(isNewRecord);
      }

      string myCheckSum = (string)this.ViewState["CheckSum"];
      if (myCheckSum != null && myCheckSum.Length > 0) {
        this.CheckSum = myCheckSum;
      }
    }

    /// <summary>
    /// The entries are written before base.SaveViewState runs, so they are part of the state saved
    /// for this round trip.
    /// </summary>
    protected override object SaveViewState()
    {
      this.ViewState["IsNewRecord"] = this.IsNewRecord.ToString();
      this.ViewState["CheckSum"] = this.CheckSum;
      return base.SaveViewState();
    }

    /// <summary>
    /// The change handlers below are attached in Control_Load and are empty hooks for derived
    /// classes.
    /// </summary>
    protected virtual void CategoryID_SelectedIndexChanged(object sender, System.EventArgs args)
    {
    }

    protected virtual void SupplierID_SelectedIndexChanged(object sender, System.EventArgs args)
    {
    }

    protected virtual void Discontinued_CheckedChanged(object sender, System.EventArgs args)
    {
    }

    protected virtual void ProductName_TextChanged(object sender, System.EventArgs args)
    {
    }

    protected virtual void QuantityPerUnit_TextChanged(object sender, System.EventArgs args)
    {
    }

    protected virtual void ReorderLevel_TextChanged(object sender, System.EventArgs args)
    {
    }

    protected virtual void UnitPrice_TextChanged(object sender, System.EventArgs args)
    {
    }

    protected virtual void UnitsInStock_TextChanged(object sender, System.EventArgs args)
    {
    }

    protected virtual void UnitsOnOrder_TextChanged(object sender, System.EventArgs args)
    {
    }
    #endregion

  #region Section 2: Begin Class Properties

    /// <summary>
    /// The record key is kept as an XML key string in ViewState, so it survives postbacks. LoadData
    /// treats null or empty as no stored record.
    /// </summary>
    public string RecordUniqueId
    {
      get
      {
        return (string)this.ViewState["BaseProductsRecordControl_Rec"];
      }

      set
      {
        this.ViewState["BaseProductsRecordControl_Rec"] = value;
      }
    }

    /// <summary>
    /// Hides the base DataSource with a typed view of the same stored field. The getter casts that
    /// field to ProductsRecord.
    /// </summary>
    public new RESTfulAPI.Business.ProductsRecord DataSource
    {
      get
      {
        return (RESTfulAPI.Business.ProductsRecord)this._DataSource;
      }

       set
       {
         this._DataSource = value;
       }
    }
    /// <summary>
    /// This backing field is lost between requests unless LoadViewState restores it from the value
    /// SaveViewState wrote.
    /// </summary>
    private  string _checkSum;
                                

    public virtual string CheckSum {
      get
      {
        return this._checkSum;
      }
      set
      {
        this._checkSum = value;
      }
    }

    private  int _TotalPages;
                                

    public virtual int TotalPages {
      get
      {
        return this._TotalPages;
      }

      set
      {
        this._TotalPages = value;
      }
    }

    private  int _PageIndex;
                                

    public virtual int PageIndex {
      get
      {
        return this._PageIndex;
      }
      set
      {
        this._PageIndex = value;
      }
    }

    private int _PageSize;

    public int PageSize {
      get
      {
        return this._PageSize;
      }

      set
      {
        this._PageSize = value;
      }
    }


    private int _TotalRecords;


    /// <summary>
    /// Setting the total also recomputes TotalPages by rounding up whenever PageSize is positive.
    /// Example: 45 records with PageSize 20 gives 3 pages. With PageSize 0, TotalPages is left
    /// unchanged, so PageSize must be set first.
    /// </summary>
    public int TotalRecords {
      get
      {
        return this._TotalRecords;
      }

      set
      {
        if (this.PageSize > 0)
            this.TotalPages = Convert.ToInt32(Math.Ceiling(Convert.ToDouble(value) / Convert.ToDouble(this.PageSize)));
        this._TotalRecords = value;
      }
    }

    private  bool _DisplayLastPage;
                              

    public virtual bool DisplayLastPage {
      get
      {
        return this._DisplayLastPage;
      }

      set
      {
        this._DisplayLastPage = value;
      }
    }

#region "Previous Properties"

    public virtual Hashtable PreviousUIData {
      get
      {
        return this._PreviousUIData;
      }

      set
      {
        this._PreviousUIData = value;
      }
    }
    /// <summary>
    /// Starts as an empty table, so readers never get null unless it is set to null.
    /// </summary>
    private  Hashtable _PreviousUIData = new Hashtable();
                                
#endregion "Previous Properties"

    private BaseClasses.Data.KeyValue selectedParentKeyValue;

    public BaseClasses.Data.KeyValue SelectedParentKeyValue
    {
      get { return selectedParentKeyValue; }
      set { selectedParentKeyValue = value; }
    }

#region "Helper Properties"
    
    /// <summary>
    /// This property and the ones below search this control's subtree by id on every access and
    /// cast the result to the expected control type.
    /// </summary>
    public BaseClasses.Web.UI.WebControls.QuickSelector CategoryID {
      get {
        return ((BaseClasses.Web.UI.WebControls.QuickSelector)(MiscUtils.FindControlRecursively(this, "CategoryID")));
      }
    }
    
    public System.Web.UI.WebControls.Literal CategoryIDLabel {
      get {
        return ((System.Web.UI.WebControls.Literal)(MiscUtils.FindControlRecursively(this, "CategoryIDLabel")));
      }
    }
    
    public System.Web.UI.WebControls.CheckBox Discontinued {
      get {
        return ((System.Web.UI.WebControls.CheckBox)(MiscUtils.FindControlRecursively(this, "Discontinued")));
      }
    }
    
    public System.Web.UI.WebControls.Literal DiscontinuedLabel {
      get {
        return ((System.Web.UI.WebControls.Literal)(MiscUtils.FindControlRecursively(this, "DiscontinuedLabel")));
      }
    }
    
    public System.Web.UI.WebControls.FileUpload Photo {
      get {
        return ((System.Web.UI.WebControls.FileUpload)(MiscUtils.FindControlRecursively(this, "Photo")));
      }
    }
    
    public System.Web.UI.WebControls.Literal PhotoLabel {
      get {
        return ((System.Web.UI.WebControls.Literal)(MiscUtils.FindControlRecursively(this, "PhotoLabel")));
      }
    }
    
    public System.Web.UI.WebControls.TextBox ProductName {
      get {
        return ((System.Web.UI.WebControls.TextBox)(MiscUtils.FindControlRecursively(this, "ProductName")));
      }
    }
    
    public System.Web.UI.WebControls.Literal ProductNameLabel {
      get {
        return ((System.Web.UI.WebControls.Literal)(MiscUtils.FindControlRecursively(this, "ProductNameLabel")));
      }
    }
    
    public System.Web.UI.WebControls.TextBox QuantityPerUnit {
      get {
        return ((System.Web.UI.WebControls.TextBox)(MiscUtils.FindControlRecursively(this, "QuantityPerUnit")));
      }
    }
    
    public System.Web.UI.WebControls.Literal QuantityPerUnitLabel {
      get {
        return ((System.Web.UI.WebControls.Literal)(MiscUtils.FindControlRecursively(this, "QuantityPerUnitLabel")));
      }
    }
    
    public System.Web.UI.WebControls.TextBox ReorderLevel {
      get {
        return ((System.Web.UI.WebControls.TextBox)(MiscUtils.FindControlRecursively(this, "ReorderLevel")));
      }
    }
    
    public System.Web.UI.WebControls.Literal ReorderLevelLabel {
      get {
        return ((System.Web.UI.WebControls.Literal)(MiscUtils.FindControlRecursively(this, "ReorderLevelLabel")));
      }
    }
    
    public BaseClasses.Web.UI.WebControls.QuickSelector SupplierID {
      get {
        return ((BaseClasses.Web.UI.WebControls.QuickSelector)(MiscUtils.FindControlRecursively(this, "SupplierID")));
      }
    }
    
    public System.Web.UI.WebControls.Literal SupplierIDLabel {
      get {
        return ((System.Web.UI.WebControls.Literal)(MiscUtils.FindControlRecursively(this, "SupplierIDLabel")));
      }
    }
    
    public System.Web.UI.WebControls.Literal Title0 {
      get {
        return ((System.Web.UI.WebControls.Literal)(MiscUtils.FindControlRecursively(this, "Title0")));
      }
    }
    
    public System.Web.UI.WebControls.TextBox UnitPrice {
      get {
        return ((System.Web.UI.WebControls.TextBox)(MiscUtils.FindControlRecursively(this, "UnitPrice")));
      }
    }
    
    public System.Web.UI.WebControls.Literal UnitPriceLabel {
      get {
        return ((System.Web.UI.WebControls.Literal)(MiscUtils.FindControlRecursively(this, "UnitPriceLabel")));
      }
    }
    
    public System.Web.UI.WebControls.TextBox UnitsInStock {
      get {
        return ((System.Web.UI.WebControls.TextBox)(MiscUtils.FindControlRecursively(this, "UnitsInStock")));
      }
    }
    
    public System.Web.UI.WebControls.Literal UnitsInStockLabel {
      get {
        return ((System.Web.UI.WebControls.Literal)(MiscUtils.FindControlRecursively(this, "UnitsInStockLabel")));
      }
    }
    
    public System.Web.UI.WebControls.TextBox UnitsOnOrder {
      get {
        return ((System.Web.UI.WebControls.TextBox)(MiscUtils.FindControlRecursively(this, "UnitsOnOrder")));
      }
    }
    
    public System.Web.UI.WebControls.Literal UnitsOnOrderLabel {
      get {
        return ((System.Web.UI.WebControls.Literal)(MiscUtils.FindControlRecursively(this, "UnitsOnOrderLabel")));
      }
    }

#endregion

#region "Helper Functions"

    /// <summary>
    /// Hands URL expression evaluation to the page and passes this control along, so expressions
    /// can draw on this control's record.
    /// </summary>
    public override string ModifyRedirectUrl(string url, string arg, bool bEncrypt) 
    {
      return this.Page.EvaluateExpressions(url, arg, bEncrypt, this);
    }

    public override string ModifyRedirectUrl(string url, string arg, bool bEncrypt, bool includeSession)
    {
      return this.Page.EvaluateExpressions(url, arg, bEncrypt, this, includeSession);
    }

    /// <summary>
    /// A failing GetRecord is ignored, so rec stays null only when GetRecord throws or an override
    /// returns null. A URL with "{" placeholders needs a record, so that case throws a localized
    /// error.
    /// </summary>
    public override string EvaluateExpressions(string url, string arg, bool bEncrypt) 
    {
      RESTfulAPI.Business.ProductsRecord rec = null;
      
      try {
        rec = this.GetRecord();
      }
      catch (Exception) {
      }
      if (rec == null && url.IndexOf("{") >= 0) {
        // Localization.
        throw new Exception(Page.GetResourceValue("Err:RecDataSrcNotInitialized", "RESTfulAPI"));
      }
      
      return EvaluateExpressions(url, arg, rec, bEncrypt);
    }

    /// <summary>
    /// Uses the same record lookup and "{" check as the three-argument version, then chooses the
    /// overload by includeSession.
    /// </summary>
    public override string EvaluateExpressions(string url, string arg, bool bEncrypt, bool includeSession) 
    {
      RESTfulAPI.Business.ProductsRecord rec = null;
      
      try {
        rec = this.GetRecord();
      }
      catch (Exception) {
      }
      if (rec == null && url.IndexOf("{") >= 0) {
        // Localization.
        throw new Exception(Page.GetResourceValue("Err:RecDataSrcNotInitialized", "RESTfulAPI"));
      }
      
      if (includeSession) {
        return EvaluateExpressions(url, arg, rec, bEncrypt);
      } else {
        return EvaluateExpressions(url, arg, rec, bEncrypt, includeSession);
      }
    }

    /// <summary>
    /// Never returns null here. Without a bound record it returns a new empty ProductsRecord.
    /// </summary>
    public virtual RESTfulAPI.Business.ProductsRecord GetRecord()
    {

      if (this.DataSource != null) {
        return this.DataSource;
      }
      
      return new RESTfulAPI.Business.ProductsRecord();
    }

    /// <summary>
    /// Retypes the hosting page as BaseApplicationPage, which supplies Encrypt, Decrypt,
    /// GetResourceValue, IsPageRefresh and ErrorOnPage used throughout this control.
    /// </summary>
    public new BaseApplicationPage Page
    {
      get
      {
        return ((BaseApplicationPage)base.Page);
      }
    }


#endregion

  #endregion

  }

  #endregion

}
