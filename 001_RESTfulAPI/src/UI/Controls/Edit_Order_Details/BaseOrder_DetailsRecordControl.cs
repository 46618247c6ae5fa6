/*
 * Edits a single Order_Details row in an ASP.NET Web Forms page. LoadData finds the record by the
 * key kept in ViewState or by the encrypted "Order_Details" query-string parameter. DataBind
 * copies its six fields into four text boxes and two quick selectors found by ID, and SaveData
 * reloads the record, parses the controls back into it and saves it when something changed.
 * RecordUniqueId, IsNewRecord and CheckSum round-trip through ViewState between requests. After a
 * save, the PreRender handler reloads and rebinds inside a database transaction, and most methods
 * are virtual so a derived control can replace them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using BaseClasses;
using BaseClasses.Web.UI.WebControls;
using BaseClasses.Data;
using BaseClasses.Data.SqlProvider;
using BaseClasses.Utils;
using RESTfulAPI.Data;

using RESTfulAPI.UI;
using RESTfulAPI.Business;


namespace RESTfulAPI.UI.Controls.Edit_Order_Details
{
/// <summary>
/// Holds the loaded record in DataSource and reads every child control by ID on demand. It
/// therefore needs the matching markup (Amount, Discount, OrderID, ProductID, Quantity, UnitPrice
/// and the panel "Order_DetailsRecordControlPanel") to be present inside it.
/// </summary>
public class BaseOrder_DetailsRecordControl : BaseApplicationRecordControl
{
        /// <summary>
        /// Created in the constructor from this.EvaluateFormula, choosing the overload whose
        /// signature matches the delegate type. A delegate to a virtual method dispatches to the
        /// override, so a derived control's EvaluateFormula is what callers of this field reach.
        /// </summary>
        public BaseClasses.Data.DataSource.EvaluateFormulaDelegate EvaluateFormulaDelegate;

        /// <summary>
        /// Wires the page lifecycle to the virtual handlers below. Derived controls customize
        /// behaviour by overriding Control_Init, Control_Load or Control_PreRender rather than
        /// subscribing again.
        /// </summary>
        public BaseOrder_DetailsRecordControl()
        {
            this.Init += new EventHandler(Control_Init);
            this.Load += new EventHandler(Control_Load);
            this.PreRender += new EventHandler(Control_PreRender);
            this.EvaluateFormulaDelegate = new BaseClasses.Data.DataSource.EvaluateFormulaDelegate(this.EvaluateFormula);
        }

        // To customize, override this method in Edit_Order_DetailsRecordControl.
        protected virtual void Control_Init(object sender, System.EventArgs e)
        {
        }

        // To customize, override this method in Edit_Order_DetailsRecordControl.
        protected virtual void Control_Load(object sender, System.EventArgs e)
        {
            // Attaches the change handlers on every Load. All six handlers are empty virtual hooks
            // here, so nothing happens on a change until a derived control overrides them.
            OrderID.SelectedIndexChanged += OrderID_SelectedIndexChanged;
            ProductID.SelectedIndexChanged += ProductID_SelectedIndexChanged;
            Amount.TextChanged += Amount_TextChanged;
            Discount.TextChanged += Discount_TextChanged;
            Quantity.TextChanged += Quantity_TextChanged;
            UnitPrice.TextChanged += UnitPrice_TextChanged;
            
        }

        /// <summary>
        /// Chooses the record in one of three ways: by RecordUniqueId when a previous DataBind
        /// stored one, by the query-string where clause when it finds a row, or by a blank new
        /// record when no query should run. When the query runs but finds nothing, DataSource is
        /// left as it was.
        /// </summary>
        public virtual void LoadData()
        {
            // RecordUniqueId lives in ViewState, so after the first bind later postbacks take this
            // branch and never re-read the query string.
            if (this.RecordUniqueId != null && this.RecordUniqueId.Length > 0)
            {
                this.DataSource = RESTfulAPI.Business.BaseOrder_DetailsTable.GetRecord(this.RecordUniqueId, true);
                return;
            }

                BaseClasses.Data.WhereClause wc = this.CreateWhereClause();
                // The panel is made visible first so that a hide from an earlier request does not
                // stick. It is hidden again below when there is nothing to show, and SaveData
                // reads this visibility to decide whether to save.
                Panel recContainer = (Panel)BaseClasses.Utils.MiscUtils.FindControlRecursively(this, "Order_DetailsRecordControlPanel");
                if (recContainer != null) {
                    recContainer.Visible = true;
                }

                // CreateWhereClause throws when the query-string key is missing, so this
                // null/RunQuery check only covers clauses that a derived override chooses to
                // disable.
                if (wc == null || !wc.RunQuery)
                {
                    // A blank record rather than null, so DataBind still runs the Set methods and
                    // the fields show their column defaults.
                    this.DataSource = new RESTfulAPI.Business.Order_DetailsRecord();
                    if (recContainer != null) {
                        recContainer.Visible = false;
                    }
                    return;
                }

                BaseClasses.Data.OrderBy orderBy = null;

                // Retrieve the record from the database
                RESTfulAPI.Business.Order_DetailsRecord[] recList = RESTfulAPI.Business.BaseOrder_DetailsTable.GetRecords(wc, orderBy, 0, 2);
                // GetRecords was asked for rows starting at 0, at most 2, with no ordering. Only
                // the first row is used below. With zero rows the query is switched off, the panel
                // is hidden and DataSource is not assigned.
                if (recList.Length == 0)
                {
                    wc.RunQuery = false;
                    if (recContainer != null) {
                        recContainer.Visible = false;
                    }
                return;
                }
                
                // Re-reads the first match through the same key-based GetRecord call used when
                // RecordUniqueId is known. The loaded record then comes from the same lookup in
                // both paths.
                this.DataSource = RESTfulAPI.Business.BaseOrder_DetailsTable.GetRecord(recList[0].GetID().ToXmlString(), true);
                
        }
  
        /// <summary>
        /// Order matters: base binding and session cleanup first, then an early exit when there is
        /// no record, then one Set call per field. IsNewRecord and RecordUniqueId are derived last
        /// from the bound record.
        /// </summary>
        public override void DataBind() {
             
            
            
            base.DataBind();
            
            // Calls the overridden ClearControlsFromSession, which here only forwards to the base
            // class.
            ClearControlsFromSession();
               
                // Make sure that the DataSource is initialized.
                if (this.DataSource == null) {
                    // Leaves the controls and IsNewRecord untouched, which is what happens when
                    // LoadData found no row on a fresh control.
                    return;
                }
                // Each field setter is followed by its label hook. The label hooks are empty here
                // and exist for derived overrides.
                SetAmount();
          SetAmountLabel();
          SetDiscount();
          SetDiscountLabel();
          SetOrderID();
          SetOrderIDLabel();
          SetProductID();
          SetProductIDLabel();
          SetQuantity();
          SetQuantityLabel();
          SetUnitPrice();
          SetUnitPriceLabel();
          
                // A record counts as new unless DataSource.IsCreated is true. SaveViewState
                // persists this flag, and Delete returns early while it is true.
                this.IsNewRecord = true;
                if(this.DataSource.IsCreated) {
                    this.IsNewRecord = false;
                    if (this.DataSource.GetID() != null) this.RecordUniqueId = this.DataSource.GetID().ToXmlString();
                }
               
        }

  
        /// <summary>
        /// Shows the stored Amount when the record has one and otherwise the column's default
        /// value. Both paths pass the format string "C", the same one SetUnitPrice uses, whereas
        /// Discount and Quantity use the column's own default format.
        /// </summary>
        public virtual void SetAmount()
        {
          if (
              this.DataSource != null && this.DataSource.AmountSpecified) {
                    // Set their display text.
                    string formattedValue = this.DataSource.Format(BaseOrder_DetailsTable.Amount, @"C");
          this.Amount.Text = formattedValue;
          
              } else {
                 // Set default values because there's no record or value assigned
                 this.Amount.Text = BaseOrder_DetailsTable.Amount.Format(BaseOrder_DetailsTable.Amount.DefaultValue, @"C");
          
              }

          
          // event handler if using QuickSelector, EnhancedClientScriptTextBox or any other control with AutoPostBack
          this.Amount.TextChanged += Amount_TextChanged;
        }
      
        /// <summary>
        /// Same pattern as SetAmount but without a format argument, so the column's default
        /// formatting is used for both the record value and the default.
        /// </summary>
        public virtual void SetDiscount()
        {
          if (
              this.DataSource != null && this.DataSource.DiscountSpecified) {
                    // Set their display text.
                    string formattedValue = this.DataSource.Format(BaseOrder_DetailsTable.Discount);
          this.Discount.Text = formattedValue;
          
              } else {
                 // Set default values because there's no record or value assigned
                 this.Discount.Text = BaseOrder_DetailsTable.Discount.Format(BaseOrder_DetailsTable.Discount.DefaultValue);
          
              }

          
          // event handler if using QuickSelector, EnhancedClientScriptTextBox or any other control with AutoPostBack
          this.Discount.TextChanged += Discount_TextChanged;
        }
      
        /// <summary>
        /// Sets the selector's value, makes sure a list item exists for it, and then builds the
        /// popup link that lets the user pick an order.
        /// </summary>
        public virtual void SetOrderID()
        {
            // Set their display text.
            string value = null;
            // The value comes from the record when the field is set. A saved record with no
            // OrderID gets null, so it shows the placeholder instead of the column default. Only
            // an unsaved record falls back to BaseOrder_DetailsTable.OrderID.DefaultValue.
            if (this.DataSource != null && this.DataSource.OrderIDSpecified) {
                value = this.DataSource.OrderID.ToString();
            } else 
            {
                if (this.DataSource != null && this.DataSource.IsCreated)
                    value = null;
                else
                    value = BaseOrder_DetailsTable.OrderID.DefaultValue;
            }

            // A null or empty value replaces the selection with a localized "please select" item
            // whose value is "--PLEASE_SELECT--". The quick-selector popup below is told to use
            // that same empty value.
            if (value == null || value.Equals(""))
                MiscUtils.ResetSelectedItem(this.OrderID, new ListItem(Page.GetResourceValue("Txt:PleaseSelect", "RESTfulAPI"), "--PLEASE_SELECT--"));

            // Caps the selector's field length at 50 characters.
            this.OrderID.SetFieldMaxLength(50);
            // The && chain stops at the first success. For value "10248", an item whose value is
            // "10248" is selected and no database lookup happens. Only when neither value nor
            // display text matches is the Orders table queried to build a new item.
            if (value != null && value.Trim() != "" && !MiscUtils.SetSelectedValue(this.OrderID, value) && !MiscUtils.SetSelectedDisplayText(this.OrderID, value)) {
                CompoundFilter joinFilter = null;
                joinFilter = new CompoundFilter(CompoundFilter.CompoundingOperators.And, null);
                WhereClause wc = new WhereClause();
                // adding where clause
                joinFilter.AddFilter(new ColumnValueFilter(RESTfulAPI.Business.BaseOrdersTable.OrderID, value, BaseClasses.Data.BaseFilter.ComparisonOperator.EqualsTo, false));
                wc.AddFilter(joinFilter, CompoundFilter.CompoundingOperators.And);

                // Any exception from the lookup or formatting is swallowed, so the selector keeps
                // whatever state the earlier calls gave it.
                try {
                // Fetches at most one Orders row whose OrderID equals the value, with a default
                // OrderBy.
                RESTfulAPI.Business.OrdersRecord[] recList = RESTfulAPI.Business.BaseOrdersTable.GetRecords(wc, new OrderBy(false, false), 0, 1);
                  
                    // Zero rows leave the list unchanged. With one row, the item text comes from
                    // GetDFKA when OrderID is an expandable non-composite foreign key with
                    // IsApplyDisplayAs set. Otherwise it comes from the formatted ShipName.
                    if (recList != null && recList.Length == 1) {
                    RESTfulAPI.Business.OrdersRecord rec = recList[0];
                    string selectedValue = null;
                    string selectedText = null;
                    if (rec.OrderIDSpecified)
                        selectedValue = rec.OrderID.ToString();
                    

                    // Begin DFKA code
                    bool isExpandableNonCompositeFK = RESTfulAPI.Business.Order_DetailsTable.Instance.TableDefinition.IsExpandableNonCompositeForeignKey(RESTfulAPI.Business.BaseOrder_DetailsTable.OrderID); 
                    // Apply DisplayAs only when configured foreign key (not composite) and DFKA(s) specified 
                    if (isExpandableNonCompositeFK && RESTfulAPI.Business.BaseOrder_DetailsTable.OrderID.IsApplyDisplayAs)
                        selectedText = RESTfulAPI.Business.BaseOrder_DetailsTable.GetDFKA(rec, RESTfulAPI.Business.BaseOrder_DetailsTable.OrderID);
                    // If field is not configured as configured foreign key OR if DFKA(s) is blank then show formatted field
                    if (!isExpandableNonCompositeFK || string.IsNullOrEmpty(selectedText))
                        selectedText = rec.Format(RESTfulAPI.Business.BaseOrdersTable.ShipName);
                    // End DFKA code
                    if (selectedText == null || selectedText.Trim() == "")
                        selectedText = selectedValue;
                    // If both text sources were blank, the text was set to the key itself just
                    // above, so an item with a value never gets empty text.
                    MiscUtils.ResetSelectedItem(this.OrderID, new ListItem(selectedText, selectedValue));
                
          }
                } catch (Exception) {
             // ignore any exception;
                }
            }

            
            // Link properties
    
          String url = this.ModifyRedirectUrl("../Orders/Orders-QuickSelector.aspx", "", true);
          // Passes the quick-selector URL through the control's and then the page's expression
          // evaluation. Each parameter except Target is encrypted and appended after "?". The
          // onClick script then opens the popup with that URL and returns false, which cancels the
          // control's normal click.
          url = Page.ModifyRedirectUrl(url, "", true);
          // Add additional parameters
          url = url +  "?Target=" + this.OrderID.ClientID +
                  "&" + "DFKA=" + Page.Encrypt(@"ShipName") +
                  "&" + "IndexField=" + Page.Encrypt(@"OrderID") +
                  "&" + "EmptyValue=" + Page.Encrypt(@"--PLEASE_SELECT--") +
                  "&" + "EmptyDisplayText=" + Page.Encrypt(Page.GetResourceValue("Txt:PleaseSelect")) +
                  "&" + "Mode=" + Page.Encrypt(@"FieldValueSingleSelection") +
                  // Begin Redirect style
                  "&" + "RedirectStyle=" + Page.Encrypt(@"Popup");
                  // End Redirect style
          
          
          // Begin target client side onclick script
          
            this.OrderID.Attributes["onClick"] = "initializePopupPage(this, '" + url + "', " + System.Convert.ToString(this.OrderID.AutoPostBack).ToLower() + ", event); return false;";
          // End target client side onclick script
          
          
        }
      
        /// <summary>
        /// Mirrors SetOrderID for the product: same value selection and placeholder rules. The
        /// lookup goes against the Products table, the item text falls back to ProductName, and the
        /// popup points at the products quick selector.
        /// </summary>
        public virtual void SetProductID()
        {
            // Set their display text.
            string value = null;
            // Saved record without ProductID → null → placeholder. Unsaved record →
            // BaseOrder_DetailsTable.ProductID.DefaultValue.
            if (this.DataSource != null && this.DataSource.ProductIDSpecified) {
                value = this.DataSource.ProductID.ToString();
            } else 
            {
                if (this.DataSource != null && this.DataSource.IsCreated)
                    value = null;
                else
                    value = BaseOrder_DetailsTable.ProductID.DefaultValue;
            }

            if (value == null || value.Equals(""))
                MiscUtils.ResetSelectedItem(this.ProductID, new ListItem(Page.GetResourceValue("Txt:PleaseSelect", "RESTfulAPI"), "--PLEASE_SELECT--"));

            this.ProductID.SetFieldMaxLength(50);
            // As for OrderID, the Products table is queried only when the value is non-blank and
            // matches no existing item by value or display text.
            if (value != null && value.Trim() != "" && !MiscUtils.SetSelectedValue(this.ProductID, value) && !MiscUtils.SetSelectedDisplayText(this.ProductID, value)) {
                CompoundFilter joinFilter = null;
                joinFilter = new CompoundFilter(CompoundFilter.CompoundingOperators.And, null);
                WhereClause wc = new WhereClause();
                // adding where clause
                joinFilter.AddFilter(new ColumnValueFilter(RESTfulAPI.Business.BaseProductsTable.ProductID, value, BaseClasses.Data.BaseFilter.ComparisonOperator.EqualsTo, false));
                wc.AddFilter(joinFilter, CompoundFilter.CompoundingOperators.And);

                try {
                RESTfulAPI.Business.ProductsRecord[] recList = RESTfulAPI.Business.BaseProductsTable.GetRecords(wc, new OrderBy(false, false), 0, 1);
                  
                    if (recList != null && recList.Length == 1) {
                    RESTfulAPI.Business.ProductsRecord rec = recList[0];
                    string selectedValue = null;
                    string selectedText = null;
                    if (rec.ProductIDSpecified)
                        selectedValue = rec.ProductID.ToString();
                    

                    // Begin DFKA code
                    bool isExpandableNonCompositeFK = RESTfulAPI.Business.Order_DetailsTable.Instance.TableDefinition.IsExpandableNonCompositeForeignKey(RESTfulAPI.Business.BaseOrder_DetailsTable.ProductID); 
                    // Apply DisplayAs only when configured foreign key (not composite) and DFKA(s) specified 
                    if (isExpandableNonCompositeFK && RESTfulAPI.Business.BaseOrder_DetailsTable.ProductID.IsApplyDisplayAs)
                        selectedText = RESTfulAPI.Business.BaseOrder_DetailsTable.GetDFKA(rec, RESTfulAPI.Business.BaseOrder_DetailsTable.ProductID);
                    // If field is not configured as configured foreign key OR if DFKA(s) is blank then show formatted field
                    if (!isExpandableNonCompositeFK || string.IsNullOrEmpty(selectedText))
                        selectedText = rec.Format(RESTfulAPI.Business.BaseProductsTable.ProductName);
                    // End DFKA code
                    if (selectedText == null || selectedText.Trim() == "")
                        selectedText = selectedValue;
                    // Replaces the selection with an item built from the fetched product, using
                    // the key as text when no display text was found.
                    MiscUtils.ResetSelectedItem(this.ProductID, new ListItem(selectedText, selectedValue));
                
          }
                } catch (Exception) {
             // ignore any exception;
                }
            }

            
            // Link properties
    
          String url = this.ModifyRedirectUrl("../Products/Products-QuickSelector.aspx", "", true);
          url = Page.ModifyRedirectUrl(url, "", true);
          // Add additional parameters
          url = url +  "?Target=" + this.ProductID.ClientID +
                  "&" + "DFKA=" + Page.Encrypt(@"ProductName") +
                  "&" + "IndexField=" + Page.Encrypt(@"ProductID") +
                  "&" + "EmptyValue=" + Page.Encrypt(@"--PLEASE_SELECT--") +
                  "&" + "EmptyDisplayText=" + Page.Encrypt(Page.GetResourceValue("Txt:PleaseSelect")) +
                  "&" + "Mode=" + Page.Encrypt(@"FieldValueSingleSelection") +
                  // Begin Redirect style
                  "&" + "RedirectStyle=" + Page.Encrypt(@"Popup");
                  // End Redirect style
          
          
          // Begin target client side onclick script
          
            this.ProductID.Attributes["onClick"] = "initializePopupPage(this, '" + url + "', " + System.Convert.ToString(this.ProductID.AutoPostBack).ToLower() + ", event); return false;";
          // End target client side onclick script
          
          
        }
      
        /// <summary>
        /// Same pattern as SetDiscount: the record's Quantity or the column default, in the
        /// column's default format.
        /// </summary>
        public virtual void SetQuantity()
        {
          if (
              this.DataSource != null && this.DataSource.QuantitySpecified) {
                    // Set their display text.
                    string formattedValue = this.DataSource.Format(BaseOrder_DetailsTable.Quantity);
          this.Quantity.Text = formattedValue;
          
              } else {
                 // Set default values because there's no record or value assigned
                 this.Quantity.Text = BaseOrder_DetailsTable.Quantity.Format(BaseOrder_DetailsTable.Quantity.DefaultValue);
          
              }

          
          // event handler if using QuickSelector, EnhancedClientScriptTextBox or any other control with AutoPostBack
          this.Quantity.TextChanged += Quantity_TextChanged;
        }
      
        /// <summary>
        /// Currency-formatted like SetAmount, so the text GetUnitPrice later parses back is in the
        /// "C" format unless the user retyped it.
        /// </summary>
        public virtual void SetUnitPrice()
        {
          if (
              this.DataSource != null && this.DataSource.UnitPriceSpecified) {
                    // Set their display text.
                    string formattedValue = this.DataSource.Format(BaseOrder_DetailsTable.UnitPrice, @"C");
          this.UnitPrice.Text = formattedValue;
          
              } else {
                 // Set default values because there's no record or value assigned
                 this.UnitPrice.Text = BaseOrder_DetailsTable.UnitPrice.Format(BaseOrder_DetailsTable.UnitPrice.DefaultValue, @"C");
          
              }

          
          // event handler if using QuickSelector, EnhancedClientScriptTextBox or any other control with AutoPostBack
          this.UnitPrice.TextChanged += UnitPrice_TextChanged;
        }
      
        /// <summary>
        /// The six label setters are empty hooks that DataBind calls after each field. Override
        /// them to change label text.
        /// </summary>
        public virtual void SetAmountLabel()
        {
        }
      
        public virtual void SetDiscountLabel()
        {
        }
      
        public virtual void SetOrderIDLabel()
        {
        }
      
        public virtual void SetProductIDLabel()
        {
        }
      
        public virtual void SetQuantityLabel()
        {
        }
      
        public virtual void SetUnitPriceLabel()
        {
        }
      



        /// <summary>
        /// Central overload that the others forward to. It fills the evaluator's variables, chooses
        /// the record to evaluate against, runs the formula and formats the result. A null result
        /// becomes "".
        /// </summary>
        public virtual string EvaluateFormula(string formula, BaseClasses.Data.BaseRecord dataSourceForEvaluate, string format, IDictionary<string, object> variables, bool includeDS, FormulaEvaluator e)
        {
            // With no evaluator passed, a new one is created per call. A supplied evaluator is
            // reused, and its Variables, DataSource and CallingControl are overwritten below.
            if (e == null) e = new FormulaEvaluator();
            // Clears the variables before copying so that values from an earlier call on a reused
            // evaluator do not leak into this one.
            e.Variables.Clear();
            if ( variables != null) {
                    IEnumerator<KeyValuePair<string, object>> varEnum = variables.GetEnumerator();
                    while (varEnum.MoveNext()) {
                        e.Variables.Add(varEnum.Current.Key, varEnum.Current.Value);
                    }
            }

            // When no record is given, the formula runs against this control's own DataSource,
            // which may be null before LoadData.
            if (dataSourceForEvaluate == null) 
                e.DataSource = (BaseClasses.Data.BaseRecord)this.DataSource;
            else
                e.DataSource = dataSourceForEvaluate;
            e.CallingControl = this;
            Object result = e.Evaluate(formula);
            // The format is applied only when one is given and the formula is empty or contains no
            // "Format(" text. For example, format "C" with a formula that already calls Format(
            // returns result.ToString(), so the value is not formatted twice.
            if(result == null ) return "";
            else if (!string.IsNullOrEmpty(format) && (string.IsNullOrEmpty(formula) || formula.IndexOf("Format(") < 0))
                    return @RESTfulAPI.Data.BaseFormulaUtilsGEN.Format(result, format);
            else
                return result.ToString();

        }

        /// <summary>
        /// Convenience overloads that fill the missing arguments with null or true and forward to
        /// the six-argument version, which creates its own evaluator when none is passed.
        /// </summary>
        public virtual string EvaluateFormula(string formula, BaseClasses.Data.BaseRecord dataSourceForEvaluate, 
                string format, IDictionary<string, object> variables, bool includeDS)
        {
                  return this.EvaluateFormula(formula, dataSourceForEvaluate, format, variables, includeDS, null);
        }


        public virtual string EvaluateFormula(string formula, BaseClasses.Data.BaseRecord dataSourceForEvaluate, string format, IDictionary<string, object> variables)
        {
        return this.EvaluateFormula(formula, dataSourceForEvaluate, format, variables, true, null);

        }

        public virtual string EvaluateFormula(string formula, BaseClasses.Data.BaseRecord dataSourceForEvaluate, string format)
        {
        return this.EvaluateFormula(formula, dataSourceForEvaluate, format, null, true, null);
        }

        /// <summary>
        /// Passes a null format, so the result comes back as plain ToString() text.
        /// </summary>
        public virtual string EvaluateFormula(string formula, BaseClasses.Data.BaseRecord dataSourceForEvaluate, IDictionary<string, object> variables, FormulaEvaluator e)
        {
            return this.EvaluateFormula(formula, dataSourceForEvaluate, null, variables, true, e);
        }

        public virtual string EvaluateFormula(string formula, BaseClasses.Data.BaseRecord dataSourceForEvaluate)
        {
            return this.EvaluateFormula(formula, dataSourceForEvaluate, null, null, true, null);
        }
    
        /// <summary>
        /// Uses this control's DataSource and passes includeDS through unchanged.
        /// </summary>
        public virtual string EvaluateFormula(string formula, bool includeDS)
        {
                  return this.EvaluateFormula(formula, null, null, null, includeDS, null);
        }

        public virtual string EvaluateFormula(string formula)
        {
                  return this.EvaluateFormula(formula, null, null, null, true, null);
        }
          

        
        // To customize, override this method in Edit_Order_DetailsRecordControl.
        public virtual void ResetControl() 
        {
        }
        
        
        // Register JavaScript functions
        public virtual void RegisterPostback()
        {
    
        }
        
        
        // Save data
        public virtual void SaveData()
        {
            // get data again in case there was a concurrent update
            LoadData();
            // LoadData runs first so that the parsed UI values are written onto a freshly read
            // copy of the record rather than the one bound earlier.
            Panel recContainer = (Panel)BaseClasses.Utils.MiscUtils.FindControlRecursively(this, "Order_DetailsRecordControlPanel");
            
            
            // Nothing is saved when LoadData hid the panel (no matching row or no query) or left
            // no record.
            if ((recContainer != null && !recContainer.Visible) || this.DataSource == null)
                return;

            // Validate is an empty hook. An override that throws here stops the save before any
            // field is parsed.
            this.Validate();

            // Copies every control's text or selection into DataSource, which is non-null here
            // because of the guard above.
            this.GetUIData();

              // save the record if anything changed
              if (this.DataSource.IsAnyValueChanged) {
                  // Skips the database write when parsing left every field unchanged.
                  this.DataSource.Save();
              }
            
                // Both flags are set even when nothing was saved. Control_PreRender checks them
                // and then reloads and rebinds the control.
                DataChanged = true;
                ResetData = true;
        }
        
        // Retrieve data from the UI controls.
        public virtual void GetUIData()
        {
            // Parses the fields in a fixed order into DataSource. Each Get method assumes
            // DataSource is not null.
            this.GetAmount();
            this.GetDiscount();
            this.GetOrderID();
            this.GetProductID();
            this.GetQuantity();
            this.GetUnitPrice();
            
        }

        // To customize, override this method in Edit_Order_DetailsRecordControl.
        public virtual void GetAmount()
        {
            // Use the method below for setting the record field.
            this.DataSource.Parse(this.Amount.Text, RESTfulAPI.Business.BaseOrder_DetailsTable.Amount);
            
        }
      
        // To customize, override this method in Edit_Order_DetailsRecordControl.
        public virtual void GetDiscount()
        {
            // Use the method below for setting the record field.
            this.DataSource.Parse(this.Discount.Text, RESTfulAPI.Business.BaseOrder_DetailsTable.Discount);
            
        }
      
        // To customize, override this method in Edit_Order_DetailsRecordControl.
        public virtual void GetOrderID()
        {
            // The selected value of the OrderID quick selector is taken through MiscUtils and
            // parsed into the OrderID column of the record.
            this.DataSource.Parse(MiscUtils.GetValueSelectedPageRequest(this.OrderID), RESTfulAPI.Business.BaseOrder_DetailsTable.OrderID);
        }
      
        // To customize, override this method in Edit_Order_DetailsRecordControl.
        public virtual void GetProductID()
        {
            // Same as GetOrderID for the ProductID selector and column.
            this.DataSource.Parse(MiscUtils.GetValueSelectedPageRequest(this.ProductID), RESTfulAPI.Business.BaseOrder_DetailsTable.ProductID);
        }
      
        // To customize, override this method in Edit_Order_DetailsRecordControl.
        public virtual void GetQuantity()
        {
            // Use the method below for setting the record field.
            this.DataSource.Parse(this.Quantity.Text, RESTfulAPI.Business.BaseOrder_DetailsTable.Quantity);
            
        }
      
        // To customize, override this method in Edit_Order_DetailsRecordControl.
        public virtual void GetUnitPrice()
        {
            // Use the method below for setting the record field.
            this.DataSource.Parse(this.UnitPrice.Text, RESTfulAPI.Business.BaseOrder_DetailsTable.UnitPrice);
            
        }
      
        // Create a where clause for the primary key of this record control.
        public virtual BaseClasses.Data.WhereClause CreateWhereClause()
        {
            // To customize, modify this code in the derived class.
            // When initialized, the UniqueId member must be set to the primary key of 
            // the bound record.
  
                RESTfulAPI.Business.Order_DetailsTable.Instance.InnerFilter = null;
                // Clears the InnerFilter on Order_DetailsTable.Instance before building a fresh
                // clause, so an earlier filter on that object does not narrow this lookup.
                WhereClause wc = new WhereClause();
            

            // Get primary key value from the Query String.
            string pkValueStr = Page.Decrypt(this.Page.Request.QueryString["Order_Details"]);
            // A missing or empty decrypted "Order_Details" parameter throws a localized error with
            // {URL} replaced by the parameter name. During PreRender this ends up as a client-side
            // alert.
            if (pkValueStr == null || pkValueStr.Length == 0){
              throw new Exception(Page.GetResourceValue("Err:UrlParamMissing", "RESTfulAPI").Replace("{URL}", "Order_Details"));
            }
            
            
            // -------------------------------
            // Code used to Cache pages that have a parameter passed in the URL
            System.Web.HttpContext.Current.Session["QueryString in Edit-Order-Details"] = pkValueStr;
            // End Page Caching that has parameters passed in the URL
            // -------------------------------
            
            // Initialize the page's current record.
                                    
            if (BaseClasses.Data.KeyValue.IsXmlKey(pkValueStr)) {
                // An XML key string carries both key columns, and the clause matches OrderID and
                // ProductID each against its own value from the key.
                KeyValue pkValue = KeyValue.XmlToKey(pkValueStr);
                wc.iAND(RESTfulAPI.Business.BaseOrder_DetailsTable.OrderID, BaseClasses.Data.BaseFilter.ComparisonOperator.EqualsTo, pkValue.GetColumnValueString(RESTfulAPI.Business.BaseOrder_DetailsTable.OrderID));
                wc.iAND(RESTfulAPI.Business.BaseOrder_DetailsTable.ProductID, BaseClasses.Data.BaseFilter.ComparisonOperator.EqualsTo, pkValue.GetColumnValueString(RESTfulAPI.Business.BaseOrder_DetailsTable.ProductID));
            }
			else
			{// Backward compatibility code
				wc.iAND(RESTfulAPI.Business.BaseOrder_DetailsTable.OrderID, BaseClasses.Data.BaseFilter.ComparisonOperator.EqualsTo, pkValueStr);
				wc.iAND(RESTfulAPI.Business.BaseOrder_DetailsTable.ProductID, BaseClasses.Data.BaseFilter.ComparisonOperator.EqualsTo, pkValueStr);
			}
            // The clause is returned with RunQuery at its default value. LoadData skips the query
            // only when RunQuery is false or the clause is null.
            return wc;
            
        }

        /// <summary>
        /// Search overload: clears the table's InnerFilter and returns a clause with no filters.
        /// </summary>
        public virtual BaseClasses.Data.WhereClause CreateWhereClause(string searchText, string fromSearchControl, string AutoTypeAheadSearch, string AutoTypeAheadWordSeparators)
        {
                RESTfulAPI.Business.Order_DetailsTable.Instance.InnerFilter = null;
                WhereClause wc = new WhereClause();
            
            // To customize, modify this code in the derived class  

            return wc;
        }


        /// <summary>
        /// Forwards with stripHTML set to false, so the HTML in the prefix and the item is compared
        /// as is.
        /// </summary>
        public virtual bool FormatSuggestions(string prefixText, string resultItem, int columnLength, string AutoTypeAheadDisplayFoundText, string autoTypeAheadSearch, string AutoTypeAheadWordSeparators, ArrayList resultList) 
        {
            return FormatSuggestions(prefixText, resultItem,  columnLength, AutoTypeAheadDisplayFoundText, autoTypeAheadSearch, AutoTypeAheadWordSeparators, resultList, false);
        }

        /// <summary>
        /// Decides whether resultItem matches prefixText under the search mode and, if so, cuts a
        /// display snippet of about columnLength characters. The snippet is added to resultList,
        /// and the method returns true only when something new was added. Example: prefix "ch",
        /// item "Chai tea", display mode "atbeginningofmatchedstring", columnLength 20 gives
        /// foundIndex 0, 8 − 0 ≤ 20, so "Chai tea" is added.
        /// </summary>
        public virtual bool FormatSuggestions(string prefixText, string resultItem, int columnLength, string AutoTypeAheadDisplayFoundText, string autoTypeAheadSearch, string AutoTypeAheadWordSeparators, ArrayList resultList, bool stripHTML)
        {

            // Converts both strings to plain text before matching, so markup in an item cannot
            // hide or fake a match.
            if(stripHTML) {
                prefixText = BaseClasses.Utils.StringUtils.ConvertHTMLToPlainText(prefixText);
                resultItem = BaseClasses.Utils.StringUtils.ConvertHTMLToPlainText(resultItem);
            }
            
            // Finds the prefix in the item case-insensitively, upper-casing both with the current
            // thread culture. The result is −1 when the prefix is absent.
            int foundIndex = resultItem.ToUpper(System.Threading.Thread.CurrentThread.CurrentCulture).IndexOf(prefixText.ToUpper(System.Threading.Thread.CurrentThread.CurrentCulture));
            string suggestion = null;
            bool foundWordMatch = false;
            bool retVal = false;

            // In word-start mode a match that is not at position 0 must follow a word separator.
            // AutoTypeAheadWordSeparators is pasted in as regex syntax ahead of the escaped
            // prefix, so it must be a valid pattern, for example a character class.
            if (BaseClasses.Utils.StringUtils.InvariantLCase(autoTypeAheadSearch).Equals("wordsstartingwithsearchstring") && foundIndex != 0 ) {
                // With separators "[-]" and prefix "gr", "Earl-Grey" matches at index 4, the
                // hyphen itself, and marks a word match.
                System.Text.RegularExpressions.Regex regex1 = new System.Text.RegularExpressions.Regex(AutoTypeAheadWordSeparators + System.Text.RegularExpressions.Regex.Escape(prefixText), System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                if (regex1.IsMatch(resultItem)) {
                    foundIndex = regex1.Match(resultItem).Index;
                    foundWordMatch = true;
                }

                // If the matched character is not a space, "\S*" extends the match back to the
                // start of the run without whitespace. In "Earl-Grey" foundIndex becomes 0, so the
                // whole hyphenated word is shown.
                if (foundIndex >= 0 && resultItem[foundIndex].ToString() != " ") {
                    System.Text.RegularExpressions.Regex regex2 = new System.Text.RegularExpressions.Regex("\\S*" + AutoTypeAheadWordSeparators + System.Text.RegularExpressions.Regex.Escape(prefixText), System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                    if (regex2.IsMatch(resultItem)) {
                        foundIndex = regex2.Match(resultItem).Index;
                        foundWordMatch = true;
                    }
                }
            }

            // A suggestion is built only for a match at position 0, a word match, or when the mode
            // is "anywhereinstring". Anything else returns false.
            if(foundIndex == 0 || foundWordMatch || BaseClasses.Utils.StringUtils.InvariantLCase(autoTypeAheadSearch).Equals("anywhereinstring")) {
                if(BaseClasses.Utils.StringUtils.InvariantLCase(AutoTypeAheadDisplayFoundText).Equals("atbeginningofmatchedstring")) {
                  // In "anywhereinstring" mode the start moves back to the beginning of the run
                  // without whitespace that contains the prefix, so the snippet starts at a word
                  // boundary.
                  System.Text.RegularExpressions.Regex regex3 = new System.Text.RegularExpressions.Regex("\\S*" + System.Text.RegularExpressions.Regex.Escape(prefixText), System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                    if (BaseClasses.Utils.StringUtils.InvariantLCase(autoTypeAheadSearch).Equals("anywhereinstring") && regex3.IsMatch(resultItem)) {
                        foundIndex = regex3.Match(resultItem).Index;
                        foundWordMatch = true;
                    }


                    // The snippet starts at foundIndex and is cut forward at whole words when the
                    // rest of the item is longer than columnLength.
                    if ( ( (resultItem.Length - foundIndex) <= columnLength)) {
                        if(foundIndex == 0) {
                            suggestion = resultItem;
                        } else {
                            suggestion = resultItem.Substring(foundIndex);
                        }
                    } else {
                        suggestion = BaseClasses.Utils.StringUtils.GetSubstringWithWholeWords(resultItem, foundIndex, foundIndex + columnLength, BaseClasses.Utils.StringUtils.Direction.Forward);
                    }
                } else if ( BaseClasses.Utils.StringUtils.InvariantLCase(AutoTypeAheadDisplayFoundText).Equals("inmiddleofmatchedstring")) {
                    // Centers the snippet on the match. Example: length 40, columnLength 10 (half
                    // 5), foundIndex 20 and a two-letter prefix pass neither the end test (22 ≥
                    // 39, 20 < 5) nor the start test (20 ≤ 5). They take the window 15 to 25,
                    // trimmed to whole words in both directions.
                    int halfColumnLength = columnLength/2;
                    if (resultItem.Length <= columnLength) {
                        suggestion = resultItem;
                    } else {
                        //TopRight
                        if (foundIndex + prefixText.Length >= resultItem.Length - 1 || resultItem.Length - foundIndex < halfColumnLength) {
                            // A match at or near the end shows the last columnLength characters,
                            // trimmed backward to whole words.
                            suggestion = BaseClasses.Utils.StringUtils.GetSubstringWithWholeWords(resultItem, resultItem.Length - 1 - columnLength, resultItem.Length - 1, BaseClasses.Utils.StringUtils.Direction.Backward);
                        } else if (foundIndex <= halfColumnLength) {
                            suggestion = BaseClasses.Utils.StringUtils.GetSubstringWithWholeWords(resultItem, 0, columnLength, BaseClasses.Utils.StringUtils.Direction.Forward);
                        } else {
                            suggestion = BaseClasses.Utils.StringUtils.GetSubstringWithWholeWords(resultItem, foundIndex - halfColumnLength , foundIndex - halfColumnLength + columnLength, BaseClasses.Utils.StringUtils.Direction.Both);
                        }
                    }
                } else if (BaseClasses.Utils.StringUtils.InvariantLCase(AutoTypeAheadDisplayFoundText).Equals("atendofmatchedstring")) {
                  // Moves foundIndex to the first whitespace after the match, the end of the
                  // matched word. It uses the item length when none follows. For "Chai tea" with
                  // prefix "ch" this gives 4.
                  System.Text.RegularExpressions.Regex regex4 = new System.Text.RegularExpressions.Regex(@"\s", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                  if (regex4.IsMatch(resultItem, foundIndex+1)) {
                          foundIndex = regex4.Match(resultItem, foundIndex+1).Index;
                  } else {
                          foundIndex = resultItem.Length;
                  }

                  // Clamps foundIndex so the substring calls below stay within the item.
                  if (foundIndex > resultItem.Length) {
                      foundIndex = resultItem.Length ;
                  }

                  // Shows everything up to the end of the matched word when that fits ("Chai" for
                  // the example above). Otherwise it shows the last columnLength characters before
                  // it, trimmed backward.
                  if (foundIndex <= columnLength) {
                      suggestion = resultItem.Substring(0, foundIndex);
                  } else {
                      suggestion = BaseClasses.Utils.StringUtils.GetSubstringWithWholeWords(resultItem, foundIndex - columnLength, foundIndex, BaseClasses.Utils.StringUtils.Direction.Backward);
                  }
                }


                // If the trimming cut the prefix out of the snippet, the item is rejected.
                int startingIdx = suggestion.IndexOf(prefixText, System.StringComparison.CurrentCultureIgnoreCase);
                if ( startingIdx < 0 ) return false;

                // Cuts the snippet at the first line break at or after the prefix.
                System.Text.RegularExpressions.Regex regexSubString = new System.Text.RegularExpressions.Regex("(\r\n|\n)", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                int posValue = -1;
                if (regexSubString.IsMatch(suggestion, startingIdx)) {
                    posValue = regexSubString.Match(suggestion, startingIdx).Index;
                }

                if(posValue > -1) {
                    suggestion = suggestion.Substring(0,posValue);
                }

                // RightToLeft searching from startingIdx finds the last line break before the
                // prefix. For "Line one\nchai" with prefix "ch", startingIdx is 9, the break is at
                // 8, and the snippet becomes "chai".
                System.Text.RegularExpressions.Regex regexLastIdx = new System.Text.RegularExpressions.Regex("(\r\n|\n)", System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.RightToLeft);
                int lastPosValue = -1;
                if (regexLastIdx.IsMatch(suggestion, startingIdx)) {
                    lastPosValue = regexLastIdx.Match(suggestion, startingIdx).Index;
                }

                if(lastPosValue > -1) {
                    // Skips the break itself using the matched length, which is 2 for "\r\n" and 1
                    // for "\n".
                    suggestion = suggestion.Substring(lastPosValue + regexLastIdx.Match(suggestion, startingIdx).Length);
                }

                // Duplicates already in resultList are not added again, and in that case the
                // method returns false.
                if(!string.IsNullOrEmpty(suggestion) && !resultList.Contains(suggestion)) {
                    resultList.Add(suggestion);
                    retVal = true;
                }            
            }
            // Stays false when there was no match, the prefix was trimmed away, the snippet was
            // empty or it was a duplicate.
            return retVal;
        }
        
              
        // To customize, override this method in Edit_Order_DetailsRecordControl.
        public virtual void Validate()
        {
            // To validate the record, add code here. Eg. if the field's value is too large, 
            // create an error message. 
            
        }
        
        // Delete record
        public virtual void Delete()
        {
          // An unsaved record has nothing to delete, so the method returns without touching the
          // database.
          if (this.IsNewRecord) {
              return;
          }

            // Rebuilds the primary key from the XML string stored in RecordUniqueId by DataBind.
            BaseClasses.Data.KeyValue pk = BaseClasses.Data.KeyValue.XmlToKey(this.RecordUniqueId);
            RESTfulAPI.Business.BaseOrder_DetailsTable.DeleteRecord(pk);
        }
        
        
        /// <summary>
        /// Runs postback registration and any needed reload and rebind as a single transaction
        /// unit.
        /// </summary>
        protected virtual void Control_PreRender(object sender, System.EventArgs e) 
        {
            try
            {
              // The finally block below always ends the transaction, including when LoadData or
              // DataBind throws.
              DbUtils.StartTransaction();
              this.RegisterPostback();
              // Rebinds only when the page has no error and it is a refresh or SaveData raised
              // DataChanged or ResetData. The check for page errors keeps the user's input when it
              // failed validation.
              if (!this.Page.ErrorOnPage && (this.Page.IsPageRefresh || this.DataChanged || this.ResetData)) {
                this.LoadData();
                this.DataBind();
              }
            } catch (Exception ex) {
                // The error is not rethrown but shown to the user as a script alert carrying the
                // exception message.
                MiscUtils.RegisterJScriptAlert(this, "BUTTON_CLICK_MESSAGE", ex.Message);
            } finally {
              DbUtils.EndTransaction();
            }
        }
 
    
        /// <summary>
        /// The two session overrides only call the base class. They are kept as override points for
        /// derived controls.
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
        /// Restores the two values SaveViewState stored. A missing or empty entry leaves the
        /// current value.
        /// </summary>
        protected override void LoadViewState(object savedState)
        {
            base.LoadViewState(savedState);
            // The flag was stored with bool.ToString(), giving "True" or "False", which
            // Boolean.Parse reads back.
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
        /// Writes IsNewRecord and CheckSum before calling the base method, so they are part of the
        /// state it returns.
        /// </summary>
        protected override object SaveViewState()
        {
            ViewState["IsNewRecord"] = this.IsNewRecord.ToString();
            ViewState["CheckSum"] = this.CheckSum;

            return base.SaveViewState();

        }
        
        /// <summary>
        /// Six empty change handlers attached in Control_Load and by the text-box setters. A
        /// derived control overrides them to react to edits.
        /// </summary>
        protected virtual void OrderID_SelectedIndexChanged(object sender, System.EventArgs args)
        {

        } 
        
        protected virtual void ProductID_SelectedIndexChanged(object sender, System.EventArgs args)
        {

        } 
        
        protected virtual void Amount_TextChanged(object sender, System.EventArgs args)
        {

        } 
        
        protected virtual void Discount_TextChanged(object sender, System.EventArgs args)
        {

        } 
        
        protected virtual void Quantity_TextChanged(object sender, System.EventArgs args)
        {

        } 
        
        protected virtual void UnitPrice_TextChanged(object sender, System.EventArgs args)
        {

        } 

        /// <summary>
        /// Starts as an empty Hashtable for each control instance.
        /// </summary>
        private Hashtable _PreviousUIData = new Hashtable();
        public virtual Hashtable PreviousUIData
        {
            get
            {
                return this._PreviousUIData ;
            }
            set
            {
                this._PreviousUIData  = value;
            }
        }
  

        #region "Properties"
        
        /// <summary>
        /// Holds the record key as an XML key string in ViewState, so it survives postbacks.
        /// DataBind sets it, and LoadData, GetRecord and Delete read it.
        /// </summary>
        public string RecordUniqueId
        {
            get
            {
                return (string)this.ViewState["BaseOrder_DetailsRecordControl_Rec"];
            }
            set
            {
                this.ViewState["BaseOrder_DetailsRecordControl_Rec"] = value;
            }
        }
        
        
        /// <summary>
        /// Typed view over the base class's _DataSource. The explicit cast throws if a record of
        /// another type was stored there.
        /// </summary>
        public RESTfulAPI.Business.Order_DetailsRecord DataSource
        {
            get
            {
                return (RESTfulAPI.Business.Order_DetailsRecord)this._DataSource;
            }
            set
            {
                this._DataSource = value;
            }
        }
  
    #endregion

    



    #region "Helper Properties"

    /// <summary>
    /// Kept across postbacks through SaveViewState and LoadViewState.
    /// </summary>
    private string _checkSum = null;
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
          /// Set either directly or by the TotalRecords setter.
          /// </summary>
          private int _TotalPages = 0;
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
          
    
        
        private int _PageIndex = 0;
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
        
        private int _PageSize = 0;
        public int PageSize
        {
            get
            {
              return _PageSize;
            }
            set
            {
                _PageSize = value;
            }
        }
        /// <summary>
        /// Derives TotalPages when it is set, so PageSize has to be assigned first.
        /// </summary>
        private int _TotalRecords = 0;
          public int TotalRecords
          {
              get
              {
                  return _TotalRecords;
              }
              set
              {
                  // With PageSize 0, TotalPages keeps its old value. This avoids a division by
                  // zero.
                  if (this.PageSize > 0)
                  {
                      // Rounds up: 45 records with PageSize 10 give 4.5, which becomes 5 pages.
                      this.TotalPages = System.Convert.ToInt32(Math.Ceiling(System.Convert.ToDouble(value) / System.Convert.ToDouble(this.PageSize)));
                  }
                  _TotalRecords = value;
              }
          }
          
        private bool _DisplayLastPage;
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
                    
    /// <summary>
    /// A plain stored key with no other use in this control's shown code.
    /// </summary>
    private BaseClasses.Data.KeyValue selectedParentKeyValue = null;
    public BaseClasses.Data.KeyValue SelectedParentKeyValue
    {
        get { return selectedParentKeyValue; }
        set { selectedParentKeyValue = value; }
    }
    
    #endregion
    
    

    #region "Helper Functions"
    
    // Controls 
    public System.Web.UI.WebControls.TextBox Amount
    {
        get
        {
            // Each control property runs a fresh recursive search by ID on every access and casts
            // the result to the expected control type. The Set methods read these properties many
            // times per bind.
            return (System.Web.UI.WebControls.TextBox) BaseClasses.Utils.MiscUtils.FindControlRecursively(this, "Amount");
        }
    }

    public System.Web.UI.WebControls.Literal AmountLabel
    {
        get
        {
            return (System.Web.UI.WebControls.Literal) BaseClasses.Utils.MiscUtils.FindControlRecursively(this, "AmountLabel");
        }
    }

    public System.Web.UI.WebControls.TextBox Discount
    {
        get
        {
            return (System.Web.UI.WebControls.TextBox) BaseClasses.Utils.MiscUtils.FindControlRecursively(this, "Discount");
        }
    }

    public System.Web.UI.WebControls.Literal DiscountLabel
    {
        get
        {
            return (System.Web.UI.WebControls.Literal) BaseClasses.Utils.MiscUtils.FindControlRecursively(this, "DiscountLabel");
        }
    }

    /// <summary>
    /// The two key fields are quick selectors rather than text boxes, which is why their setters
    /// and getters use MiscUtils selection helpers.
    /// </summary>
    public BaseClasses.Web.UI.WebControls.QuickSelector OrderID
    {
        get
        {
            return (BaseClasses.Web.UI.WebControls.QuickSelector) BaseClasses.Utils.MiscUtils.FindControlRecursively(this, "OrderID");
        }
    }

    public System.Web.UI.WebControls.Literal OrderIDLabel
    {
        get
        {
            return (System.Web.UI.WebControls.Literal) BaseClasses.Utils.MiscUtils.FindControlRecursively(this, "OrderIDLabel");
        }
    }

    public BaseClasses.Web.UI.WebControls.QuickSelector ProductID
    {
        get
        {
            return (BaseClasses.Web.UI.WebControls.QuickSelector) BaseClasses.Utils.MiscUtils.FindControlRecursively(this, "ProductID");
        }
    }

    public System.Web.UI.WebControls.Literal ProductIDLabel
    {
        get
        {
            return (System.Web.UI.WebControls.Literal) BaseClasses.Utils.MiscUtils.FindControlRecursively(this, "ProductIDLabel");
        }
    }

    public System.Web.UI.WebControls.TextBox Quantity
    {
        get
        {
            return (System.Web.UI.WebControls.TextBox) BaseClasses.Utils.MiscUtils.FindControlRecursively(this, "Quantity");
        }
    }

    public System.Web.UI.WebControls.Literal QuantityLabel
    {
        get
        {
            return (System.Web.UI.WebControls.Literal) BaseClasses.Utils.MiscUtils.FindControlRecursively(this, "QuantityLabel");
        }
    }

    public System.Web.UI.WebControls.Literal Title0
    {
        get
        {
            return (System.Web.UI.WebControls.Literal) BaseClasses.Utils.MiscUtils.FindControlRecursively(this, "Title0");
        }
    }

    public System.Web.UI.WebControls.TextBox UnitPrice
    {
        get
        {
            return (System.Web.UI.WebControls.TextBox) BaseClasses.Utils.MiscUtils.FindControlRecursively(this, "UnitPrice");
        }
    }

    public System.Web.UI.WebControls.Literal UnitPriceLabel
    {
        get
        {
            return (System.Web.UI.WebControls.Literal) BaseClasses.Utils.MiscUtils.FindControlRecursively(this, "UnitPriceLabel");
        }
    }

  // Functions 
  
  
      // Modify redirect url with dynamic expressions.
      public override string ModifyRedirectUrl(string url, string arg, bool bEncrypt)
      {
          // Expressions in the URL are evaluated by the page with this control passed as context,
          // which lets the page call back into EvaluateExpressions below.
          return this.Page.EvaluateExpressions(url, arg, bEncrypt, this);
      }

      public override string ModifyRedirectUrl(string url, string arg, bool bEncrypt, bool includeSession)
      {
          return this.Page.EvaluateExpressions(url, arg, bEncrypt, this, includeSession);
      }
      
      // Evaluate expressions in redirect url.
      public override string EvaluateExpressions(string url, string arg, bool bEncrypt)
      {            
          // GetRecord throws when there is neither a DataSource nor a RecordUniqueId. That
          // exception is swallowed here and leaves rec null.
          RESTfulAPI.Business.Order_DetailsRecord rec = null;
          
          try {
            rec = this.GetRecord();
          } catch (Exception) {
          }

          // A missing record is an error only when the URL contains "{", meaning it has
          // expressions that need record data. Plain URLs such as the quick-selector paths
          // evaluate with a null record.
          if (rec == null && url.IndexOf("{") >= 0) {
              // Localization.
              throw new Exception(Page.GetResourceValue("Err:RecDataSrcNotInitialized", "RESTfulAPI"));
          }

          return this.EvaluateExpressions(url, arg, rec, bEncrypt);
      }
      
      public override string EvaluateExpressions(string url, string arg, bool bEncrypt, bool includeSession)
      {
          RESTfulAPI.Business.Order_DetailsRecord rec = null;
          
          try {
            rec = this.GetRecord();
          } catch (Exception) {
          }

          if (rec == null && url.IndexOf("{") >= 0) {
              // Localization.
              throw new Exception(Page.GetResourceValue("Err:RecDataSrcNotInitialized", "RESTfulAPI"));
          }

          // When includeSession is true the four-argument overload is used. Otherwise false is
          // passed on explicitly.
          if (includeSession) {
            return this.EvaluateExpressions(url, arg, rec, bEncrypt);
          } else {
            return this.EvaluateExpressions(url, arg, rec, bEncrypt, includeSession);
          }
      }
      
      // Returns the data record associated with this record control, tab, or panel. 
      public virtual RESTfulAPI.Business.Order_DetailsRecord GetRecord() 
      {
          // Prefers the record already loaded. Otherwise it refetches by the stored key and throws
          // a localized error when there is neither.
          if (this.DataSource != null) {
              return this.DataSource;
          } else if (this.RecordUniqueId != null) {
              // This fetch is not stored in DataSource, so repeated calls without a bound record
              // query the database each time.
              return RESTfulAPI.Business.BaseOrder_DetailsTable.GetRecord(this.RecordUniqueId, true);
          }
          
          // Localization.
          throw new Exception(Page.GetResourceValue("Err:RetrieveRec", "RESTfulAPI"));
      }
      
      #endregion

    
        /// <summary>
        /// Hides the base Page property with the application page type, which provides
        /// GetResourceValue, Encrypt, Decrypt and EvaluateExpressions. The cast throws if the
        /// control is placed on another page type.
        /// </summary>
        public new RESTfulAPI.UI.BaseApplicationPage Page
        {
          get
          {
            return ((RESTfulAPI.UI.BaseApplicationPage)base.Page);
          }
        }
}

  
}
