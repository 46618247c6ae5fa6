/*
 * A row control for a products grid on an order-editing page, showing one product's name, supplier
 * and unit price as read-only literals beside a selection checkbox. The row finds its record
 * through a key kept in view state. LoadData fetches that record, or a blank one when there is no
 * key, and DataBind fills the literals. DataBind also wires the checkbox's client click to hidden
 * inputs of the parent table control, sending the row key paired with the master order's key. On
 * PreRender the row reloads and rebinds inside a database transaction when the page was refreshed
 * or data changed, and every EvaluateFormula overload funnels into the six-argument one.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using BaseClasses;
using BaseClasses.Web.UI.WebControls;
using BaseClasses.Utils;
using BaseClasses.Data;
using BaseClasses.Data.SqlProvider;

using RESTfulAPI.Business;
using RESTfulAPI.Data;


namespace RESTfulAPI.UI.Controls.Edit_Orders
{
// Base class for the ProductsTableControlRow control on the Edit_Orders page.
// Do not modify this class. Instead override any method in ProductsTableControlRow.
public class BaseProductsTableControlRow  : BaseApplicationRecordControl
{
        /// <summary>
        /// Bound in the constructor to this row's EvaluateFormula, so formula evaluation through
        /// the delegate runs in this row's context.
        /// </summary>
        public BaseClasses.Data.DataSource.EvaluateFormulaDelegate EvaluateFormulaDelegate;

        public BaseProductsTableControlRow()
        {
            // Handlers are attached once per instance. Init does nothing by default, Load wires
            // the checkbox, and PreRender reloads and binds.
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
            // Subscribed on every Load because the control is rebuilt on each request. The handler
            // only sets a session flag.
            this.SelectRow1.CheckedChanged += new EventHandler(SelectRow1_CheckedChanged);
            
        }

        // To customize, override this method in ProductsTableControlRow.
        public virtual void LoadData()
        {
            // A non-empty key from view state means an existing record, which is fetched by that
            // key and returned early.
            if (this.RecordUniqueId != null && this.RecordUniqueId.Length > 0)
            {
                this.DataSource = RESTfulAPI.Business.BaseProductsTable.GetRecord(this.RecordUniqueId, true);
                return ;
            }
            
            // With no key, a blank ProductsRecord is used, so DataBind shows column defaults and
            // IsNewRecord stays true.
            this.DataSource = new RESTfulAPI.Business.ProductsRecord();
        }

        public override void DataBind()
        {
          // Base binding runs first, then any control values held in session are cleared before
          // the fields are set from DataSource. A null DataSource skips everything after this,
          // including the checkbox script registration.
          base.DataBind(); 
          this.ClearControlsFromSession();
          if (this.DataSource == null) return;
                
          // Each value setter is followed by its label setter, and the label setters are empty
          // hooks.
          this.SetProductName();
          this.SetProductNameLabel();
          this.SetSupplierID();
          this.SetSupplierIDLabel();
          this.SetUnitPrice();
          this.SetUnitPriceLabel();
           

          // Setup IsNewRecord.
          this.IsNewRecord = true;
          // IsNewRecord only becomes false when the record reports IsCreated. The key is then
          // refreshed from the record's ID in XML form, so a record created during this request
          // gets its key into view state.
          if (this.DataSource.IsCreated)
          {
            this.IsNewRecord = false;

            if (this.DataSource.GetID() != null)
                this.RecordUniqueId = this.DataSource.GetID().ToXmlString();
          }
          
          // This must run after RecordUniqueId is refreshed, because the onclick script embeds
          // that key.
          this.RegisterRowForHiddenVariableSelection();
        }

        public virtual void RegisterRowForHiddenVariableSelection()
        {
          // Searches the whole page for the master order control. masterRecordKey stays empty if
          // that control is absent or its record has not been created yet.
          OrdersRecordControl masterRec = (OrdersRecordControl)(MiscUtils.FindControlRecursively(Page, "OrdersRecordControl"));
          string masterRecordKey = "";
          if (masterRec != null && masterRec.GetRecord() != null && ((BaseClasses.Data.BaseRecord)masterRec.GetRecord()).IsCreated)
          {
              masterRecordKey = ((BaseClasses.Data.PrimaryKeyRecord)masterRec.GetRecord()).GetID().ToXmlString();
          }

          // This assumes the parent table control exists and holds both hidden inputs. If either
          // lookup returns null, reading ClientID below throws a NullReferenceException.
          ProductsTableControl tc = (ProductsTableControl)(MiscUtils.GetParentControlObject(this, "ProductsTableControl"));
          HtmlInputHidden addHiddenBox = (HtmlInputHidden)(tc.FindControl("_AddValuesProductsTableControl"));
          HtmlInputHidden remHiddenBox = (HtmlInputHidden)(tc.FindControl("_RemoveValuesProductsTableControl"));

          // Passes the checkbox id, both hidden input ids and "rowKey;masterKey" to the client
          // function. A null row key concatenates as empty, so a row with no key sends ";"
          // followed by the master key.
          this.SelectRow1.Attributes["onclick"] = "AddRemoveValuesForMTM('" + this.SelectRow1.ClientID + "','" + addHiddenBox.ClientID + "','" + remHiddenBox.ClientID + "', '" + this.RecordUniqueId + ";" + masterRecordKey + "');";

        }

        public virtual void SetProductName()
        {
              // A specified value is formatted by the record's column format and then
              // HTML-encoded, because a Literal writes its text unencoded. The default-value
              // branch below is assigned without encoding.
              if (this.DataSource != null && this.DataSource.ProductNameSpecified)
              {
                  String formattedValue = this.DataSource.Format(RESTfulAPI.Business.BaseProductsTable.ProductName);
                  formattedValue = System.Web.HttpUtility.HtmlEncode(formattedValue);
                  this.ProductName.Text = formattedValue;
              }
              else
              {
                   
                  this.ProductName.Text = RESTfulAPI.Business.BaseProductsTable.ProductName.Format(RESTfulAPI.Business.BaseProductsTable.ProductName.DefaultValue);
              }

              // Empty or whitespace-only text becomes a non-breaking space so the cell never
              // renders empty.
              if (this.ProductName.Text == null || this.ProductName.Text.Trim().Length == 0)
                  this.ProductName.Text = "&nbsp;";
     
        }
      
        public virtual void SetSupplierID()
        {
              // if this is a dynamic list, display the foreign key using the display as format
              
              if (this.DataSource != null && this.DataSource.SupplierIDSpecified)
              {
                  string formattedValue = "";

                  // When the table treats SupplierID as an expandable single-column foreign key
                  // and the column has display-as enabled, GetDFKA looks up a display value for
                  // the raw id.
                  bool isExpandableForeignKey = ProductsTable.Instance.TableDefinition.IsExpandableNonCompositeForeignKey(BaseProductsTable.SupplierID);
                  if (isExpandableForeignKey
                        && RESTfulAPI.Business.BaseProductsTable.SupplierID.IsApplyDisplayAs)
                      formattedValue = RESTfulAPI.Business.BaseProductsTable.GetDFKA(this.DataSource.SupplierID.ToString(), RESTfulAPI.Business.BaseProductsTable.SupplierID, null);

                  // Falls back to the plain formatted id when the key isn't expandable or the
                  // lookup returned nothing. For example, an empty lookup result shows the
                  // formatted id itself.
                  if (!isExpandableForeignKey || String.IsNullOrEmpty(formattedValue))
                      formattedValue = this.DataSource.Format(RESTfulAPI.Business.BaseProductsTable.SupplierID);

                  formattedValue = System.Web.HttpUtility.HtmlEncode(formattedValue);
                  this.SupplierID.Text = formattedValue;
              }
              else
              {
                   
                  this.SupplierID.Text = RESTfulAPI.Business.BaseProductsTable.SupplierID.Format(RESTfulAPI.Business.BaseProductsTable.SupplierID.DefaultValue);
              }

              if (this.SupplierID.Text == null || this.SupplierID.Text.Trim().Length == 0)
                  this.SupplierID.Text = "&nbsp;";
     
        }
      
        public virtual void SetUnitPrice()
        {
              if (this.DataSource != null && this.DataSource.UnitPriceSpecified)
              {
                  // The "C" format is passed in both branches, so the default value is formatted
                  // the same way as a stored price.
                  String formattedValue = this.DataSource.Format(RESTfulAPI.Business.BaseProductsTable.UnitPrice, "C");
                  formattedValue = System.Web.HttpUtility.HtmlEncode(formattedValue);
                  this.UnitPrice.Text = formattedValue;
              }
              else
              {
                   
                  this.UnitPrice.Text = RESTfulAPI.Business.BaseProductsTable.UnitPrice.Format(RESTfulAPI.Business.BaseProductsTable.UnitPrice.DefaultValue, "C");
              }

              if (this.UnitPrice.Text == null || this.UnitPrice.Text.Trim().Length == 0)
                  this.UnitPrice.Text = "&nbsp;";
     
        }
      
        /// <summary>
        /// The label hooks do nothing, so the labels keep the text from markup unless a subclass
        /// sets it.
        /// </summary>
        public virtual void SetProductNameLabel()
        {
        }
          
        public virtual void SetSupplierIDLabel()
        {
        }
          
        public virtual void SetUnitPriceLabel()
        {
        }
      
        /// <Summary>
        /// Evaluates the given formula in the current context.
        /// </Summary>
        public virtual string EvaluateFormula(string formula, BaseClasses.Data.BaseRecord dataSourceForEvaluate, String format, IDictionary<string, object> variables, bool includeDS, FormulaEvaluator e)
        {
            // A caller-supplied evaluator is reused, but its variables are cleared first so values
            // from an earlier evaluation don't carry over.
            if (e == null) e = new FormulaEvaluator();
            
            e.Variables.Clear();

            if (variables != null)
            {
                IEnumerator<KeyValuePair<string, object>> it = variables.GetEnumerator(); 
                while (it.MoveNext())
                {
                   // add variables 
                   e.Variables.Add(it.Current.Key, it.Current.Value);
                }
            }

            // A null record argument falls back to this row's DataSource, which may itself be
            // null.
            if (dataSourceForEvaluate == null)
                e.DataSource = (BaseRecord)DataSource;
            else
                e.DataSource = dataSourceForEvaluate;

            // Gives the evaluator a reference to this row as the calling control.
            e.CallingControl = this;

            object valueToFormat = e.Evaluate(formula);

            // A null result is returned as an empty string rather than formatted.
            if (valueToFormat == null)
                return "";

            // The format is applied only when the formula contains no "Format(" call, so results
            // are not formatted twice. A formula like "UnitPrice" with a format goes through
            // BaseFormulaUtilsGEN.Format, while one containing "Format(" returns the evaluator's
            // result via ToString.
            if (!String.IsNullOrEmpty(format) && (String.IsNullOrEmpty(formula) || formula.IndexOf("Format(") < 0))
                return BaseFormulaUtilsGEN.Format(valueToFormat, format);
            else
                return valueToFormat.ToString();
        }

        /// <summary>
        /// The shorter overloads fill in defaults: no format, no variables, includeDS true and a
        /// new evaluator.
        /// </summary>
        public virtual string EvaluateFormula(string formula, BaseClasses.Data.BaseRecord dataSourceForEvaluate, String format, IDictionary<string, object> variables, bool includeDS)
        {
            return this.EvaluateFormula(formula, dataSourceForEvaluate, format, variables, includeDS, null);
        }

        public virtual string EvaluateFormula(string formula, BaseClasses.Data.BaseRecord dataSourceForEvaluate, String format, IDictionary<string, object> variables)
        {
            return this.EvaluateFormula(formula, dataSourceForEvaluate, format, variables, true, null);
        }

        public virtual string EvaluateFormula(string formula, BaseClasses.Data.BaseRecord dataSourceForEvaluate, String format)
        {
            return this.EvaluateFormula(formula, dataSourceForEvaluate, format, null, true, null);
        }

        public virtual string EvaluateFormula(string formula, BaseClasses.Data.BaseRecord dataSourceForEvaluate, IDictionary<string, object> variables, FormulaEvaluator e)
        {
            return this.EvaluateFormula(formula, dataSourceForEvaluate, null, variables, true, e);
        }

        public virtual string EvaluateFormula(string formula, BaseClasses.Data.BaseRecord dataSourceForEvaluate)
        {
            return this.EvaluateFormula(formula, dataSourceForEvaluate, null, null, true, null);
        }

        public virtual string EvaluateFormula(string formula, bool includeDS)
        {
            return this.EvaluateFormula(formula, null, null, null, includeDS, null);
        }

        public virtual string EvaluateFormula(string formula)
        {
            return this.EvaluateFormula(formula, null, null, null, true, null);
        }
      
        /// <summary>
        /// Empty hook, called from PreRender on every request before any reload.
        /// </summary>
        public virtual void RegisterPostback()
        {
        }

        /// <summary>
        /// Runs in a fixed order: reload the record by key (or a blank one), validate (empty by
        /// default), then copy UI values in. The Get methods here are empty, so nothing changes
        /// unless a subclass overrides them.
        /// </summary>
        public virtual void SaveData()
        {
            this.LoadData();
            this.Validate();
            this.GetUIData();
            // Saves only when a value actually changed, and only then flags the parent table to
            // reload.
            if (this.DataSource.IsAnyValueChanged)
            {
                this.DataSource.Save();
                ((ProductsTableControl)(MiscUtils.GetParentControlObject(this, "ProductsTableControl"))).DataChanged = true;
                ((ProductsTableControl)(MiscUtils.GetParentControlObject(this, "ProductsTableControl"))).ResetData = true;
            }
            // The row itself is always flagged, so PreRender rebinds it even when nothing was
            // saved.
            this.DataChanged = true;
            this.ResetData = true;
        }

        public virtual void GetUIData()
        {
            this.GetProductName();
            this.GetSupplierID();
            this.GetUnitPrice();
        }   

        public virtual void GetProductName() 
        { 
           
        } 

        public virtual void GetSupplierID() 
        { 
           
        } 

        public virtual void GetUnitPrice() 
        { 
           
        } 
        /// <summary>
        /// Returns no filter, so this row adds no where clause of its own.
        /// </summary>
        public virtual BaseClasses.Data.WhereClause CreateWhereClause()
        {
            return null;
        }

        public virtual void Validate()
        {   
        }

        public virtual void Delete()
        {
            // A new row has no stored record, so there is nothing to delete.
            if (this.IsNewRecord) return;

            // Parses back the XML key form that DataBind wrote into RecordUniqueId.
            KeyValue pkValue = KeyValue.XmlToKey(this.RecordUniqueId);

            // After deleting, the parent table is flagged so it reloads without this record.
            RESTfulAPI.Business.BaseProductsTable.DeleteRecord(pkValue);
            ((ProductsTableControl)(MiscUtils.GetParentControlObject(this, "ProductsTableControl"))).DataChanged = true;
            ((ProductsTableControl)(MiscUtils.GetParentControlObject(this, "ProductsTableControl"))).ResetData = true;
        }

        protected virtual void Control_PreRender(object sender, System.EventArgs e)
        {
            try
            {  
               
                    // Opens a transaction before registration and reloading. The finally block
                    // ends it whether or not those steps throw.
                    DbUtils.StartTransaction();

                    this.RegisterPostback();

                    // Rebinding is skipped when the page reports an error. Otherwise it runs on a
                    // page refresh or when SaveData or Delete set DataChanged or ResetData.
                    if (!this.Page.ErrorOnPage && (this.Page.IsPageRefresh || this.DataChanged || this.ResetData))
                    {
                        this.LoadData();
                        this.DataBind();
                    }
               
            }
            catch (Exception ex)
            {
                // Any exception becomes a JavaScript alert with its message under the key
                // BUTTON_CLICK_MESSAGE instead of propagating.
                MiscUtils.RegisterJScriptAlert(this, "BUTTON_CLICK_MESSAGE", ex.Message);
            }
            finally
            {
                DbUtils.EndTransaction();
            }
        } 

        // Generate the event handling functions for pre-defined events.

        // event handler for CheckedChanged events to save in session user values in userFormulaValues
        protected virtual void SelectRow1_CheckedChanged(object sender, System.EventArgs args)
        {
            // Session Add replaces an existing entry, so repeated changes keep a single "true"
            // value. This handler never clears it.
            HttpContext.Current.Session.Add("SelectRow1DataChanged", "true");
        }
        

        ////////////////////////////////////////////////////////////////
        // Helper properties to get to any control
        ////////////////////////////////////////////////////////////////

        public virtual System.Collections.Hashtable PreviousUIData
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
        /// Starts as an empty Hashtable for each instance and is not read anywhere in this class.
        /// </summary>
        private System.Collections.Hashtable _PreviousUIData = new System.Collections.Hashtable();

        public string RecordUniqueId
        {
            get
            {
                // Held in view state so it survives postbacks. It holds the XML key form written
                // by DataBind and parsed by Delete.
                return (string)this.ViewState["BaseProductsTableControlRow_Rec"];
            }
            set
            {
                this.ViewState["BaseProductsTableControlRow_Rec"] = value;
            }
        }

        // Helper function to get to the DataSource
        public RESTfulAPI.Business.ProductsRecord DataSource
        {
            get
            {
                // Shares the base data source field, cast to ProductsRecord. Any other record type
                // stored there makes this getter throw InvalidCastException.
                return (RESTfulAPI.Business.ProductsRecord)this._DataSource;
            }
            set 
            {
                this._DataSource = value;
            }
        }
        
        
        /// <summary>
        /// CheckSum is carried across postbacks through SaveViewState and LoadViewState.
        /// </summary>
        string _checkSum = null;
        public virtual string CheckSum
        {
            get
            {
                return this._checkSum;
            }
            set 
            {
                this._checkSum = value;
            }
        }

      
        /// <summary>
        /// TotalPages, PageIndex, DisplayLastPage and SelectedParentKeyValue are plain fields. They
        /// are not saved to view state, so they reset on each request.
        /// </summary>
        int _TotalPages;
        public virtual int TotalPages
        {
            get
            {
                return this._TotalPages;
            }
            set 
            {
                this._TotalPages = value;
            } 
        }

        int _PageIndex;  
        public virtual int PageIndex
        {
            get
            {
                return this._PageIndex;
            }
            set 
            {
                this._PageIndex = value;
            }
        }
       
        
        bool _DisplayLastPage;
        public virtual bool DisplayLastPage
        {
            get
            {
                return this._DisplayLastPage;
            }
            set 
            {
                this._DisplayLastPage = value;
            }
        }

        KeyValue selectedParentKeyValue;

        public KeyValue SelectedParentKeyValue
        {
          get 
          {
            return selectedParentKeyValue;
          }
          set 
          {
            this.selectedParentKeyValue = value;
          }
        }
         
        // Get to the form controls via helper properties.
  
        public System.Web.UI.WebControls.Literal ProductName
        {
            get
            {
                // Each access searches the row's control tree again, with no caching. If the
                // control is missing, the result is null and the caller's member access throws.
                return ((System.Web.UI.WebControls.Literal)(MiscUtils.FindControlRecursively(this, "ProductName")));
            }
        }
      
        public System.Web.UI.WebControls.Literal ProductNameLabel
        {
            get
            {
                return ((System.Web.UI.WebControls.Literal)(MiscUtils.FindControlRecursively(this, "ProductNameLabel")));
            }
        }
      
        public System.Web.UI.WebControls.CheckBox SelectRow1
        {
            get
            {
                return ((System.Web.UI.WebControls.CheckBox)(MiscUtils.FindControlRecursively(this, "SelectRow1")));
            }
        }
      
        public System.Web.UI.WebControls.Literal SupplierID
        {
            get
            {
                return ((System.Web.UI.WebControls.Literal)(MiscUtils.FindControlRecursively(this, "SupplierID")));
            }
        }
      
        public System.Web.UI.WebControls.Literal SupplierIDLabel
        {
            get
            {
                return ((System.Web.UI.WebControls.Literal)(MiscUtils.FindControlRecursively(this, "SupplierIDLabel")));
            }
        }
      
        public System.Web.UI.WebControls.Literal UnitPrice
        {
            get
            {
                return ((System.Web.UI.WebControls.Literal)(MiscUtils.FindControlRecursively(this, "UnitPrice")));
            }
        }
      
        public System.Web.UI.WebControls.Literal UnitPriceLabel
        {
            get
            {
                return ((System.Web.UI.WebControls.Literal)(MiscUtils.FindControlRecursively(this, "UnitPriceLabel")));
            }
        }

        
        public override string ModifyRedirectUrl(string url, string arg, bool bEncrypt)	
        {
            // Delegates to the page, passing this row as the context for evaluation.
            return this.Page.EvaluateExpressions(url, arg, bEncrypt, this);
        }

        public override string ModifyRedirectUrl(string url, string arg, bool bEncrypt, bool includeSession)	
        {
            return this.Page.EvaluateExpressions(url, arg, bEncrypt, this, includeSession);
        }

        public override string EvaluateExpressions(string url, string arg, bool bEncrypt)
        {
            RESTfulAPI.Business.ProductsRecord rec = null;
        
            {
                try
                {
                    // A failure to get the record is swallowed, leaving rec null.
                    rec = this.GetRecord();
                }
                catch (Exception ignore)
                {
                }
            }

            // A null record only matters when the URL has a brace expression. A URL without braces
            // is evaluated with no record, while one containing "{" throws the resource-backed
            // error.
            if (rec == null && url.IndexOf("{") >= 0)
                // Navigation data source is not initialized. Unable to evaluate expression {0}.
                throw new Exception(Page.GetResourceValue("Err:RecDataSrcNotInitialized", "RESTfulAPI"));

            return this.EvaluateExpressions(url, arg, rec, bEncrypt);
        }
         
        public override string EvaluateExpressions(string url, string arg, bool bEncrypt, bool includeSession)
        {
            RESTfulAPI.Business.ProductsRecord rec = null;
        
            {
                try
                {
                    rec = this.GetRecord();
                }
                catch (Exception ignore)
                {
                }
            }

            if (rec == null && url.IndexOf("{") >= 0)
                // Navigation data source is not initialized. Unable to evaluate expression {0}.
                throw new Exception(Page.GetResourceValue("Err:RecDataSrcNotInitialized", "RESTfulAPI"));

            // With includeSession true the four-argument overload is called; otherwise the
            // five-argument one receives the flag.
            if (includeSession)
            {
                return this.EvaluateExpressions(url, arg, rec, bEncrypt);
            }
            else
            {
                return this.EvaluateExpressions(url, arg, rec, bEncrypt, includeSession);
            }

        }
         
        public virtual RESTfulAPI.Business.ProductsRecord GetRecord()
        {
            // Looks in order at the in-memory DataSource, then fetches by view-state key, and
            // otherwise throws.
            if (this.DataSource != null)
            {
                return this.DataSource;
            }

            if (this.RecordUniqueId != null)
            {
                return RESTfulAPI.Business.BaseProductsTable.GetRecord(this.RecordUniqueId, true);
            }

            // No live recordId or DataSource object is available
            throw new Exception(Page.GetResourceValue("Err:RetrieveRec", "RESTfulAPI"));
        }

        public BaseApplicationPage Page
        {
          get
          {
            // Hides base.Page with the application page type. The cast fails if the row is hosted
            // on any other page class.
            return ((BaseApplicationPage)base.Page);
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
 
        protected override void LoadViewState(object savedState)
        {
            base.LoadViewState(savedState);
            // The flag is stored as a string. An empty or missing value leaves IsNewRecord at its
            // default, and Boolean.Parse reads the "True" or "False" text that SaveViewState
            // writes.
            string isNewRecord = (string)this.ViewState["IsNewRecord"];
            if (isNewRecord != null && isNewRecord.Length > 0)
            {
                this.IsNewRecord = Boolean.Parse(isNewRecord);
            }
            // An empty stored checksum leaves the current CheckSum untouched.
            string myCheckSum = (string)this.ViewState["CheckSum"];
            if (myCheckSum != null  && myCheckSum.Length > 0)
            {
                this.CheckSum = myCheckSum;
            }
            
        } 

        protected override object SaveViewState()
        {
            // Written before calling base.SaveViewState so both values are included in the state
            // that method returns.
            this.ViewState["IsNewRecord"] = this.IsNewRecord.ToString();
            this.ViewState["CheckSum"] = this.CheckSum;
            return base.SaveViewState();
        }
}

  
/// <summary>
/// Derives from the base class and adds nothing, so it behaves exactly as the base row.
/// </summary>
public class ProductsTableControlRow : BaseProductsTableControlRow
{
}

}
