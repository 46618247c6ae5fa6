/*
 * Base code-behind for a paged, sortable grid of products limited to the category shown by a
 * CategoriesRecordControl elsewhere on the page. Init restores sort order, page size and page
 * index from session. Load wires the pagination, add, delete and sort handlers, and each of those
 * only sets state such as DataChanged, PageIndex or AddNewRecord. PreRender then opens a
 * transaction and calls LoadData, which queries ProductsTable through CreateWhereClause and
 * CreateOrderBy, and then DataBind, which pushes each record into a ProductsTableControlRow inside
 * the repeater. Deletions wait as bracketed ids in DeletedRecordIds until SaveData runs, and view
 * state and session carry the sort order, paging and those ids across postbacks.
 */
#region "Imports"

using System;
using System.Collections;
using System.Web.UI;
using System.Web.UI.WebControls;
using Microsoft.VisualBasic;
using System.Collections.Generic;

    using BaseClasses;
using BaseClasses.Data;
using BaseClasses.Utils;
using BaseClasses.Web.UI.WebControls;

using BaseClasses.Data.SqlProvider;

using RESTfulAPI.Business;
using RESTfulAPI.Data;
#endregion


namespace RESTfulAPI.UI.Controls.Add_Categories
{
#region "Class BaseProductsTableControl"

  
//
// Base class for ProductsTableControl
//

public class BaseProductsTableControl
        : BaseApplicationTableControl
{
        /// <summary>
        /// Delegate handed out for formula evaluation. The constructor binds it to the virtual
        /// EvaluateFormula, so callers going through the delegate reach an override in
        /// ProductsTableControl if one exists.
        /// </summary>
        public BaseClasses.Data.DataSource.EvaluateFormulaDelegate EvaluateFormulaDelegate;

        public BaseProductsTableControl()
        {
           // The three lifecycle handlers are attached once per instance, in the constructor.
           // Because they are virtual, a subclass changes their behaviour by overriding them, not
           // by subscribing again.
           this.Init += new EventHandler(Control_Init);
           this.Load += new EventHandler(Control_Load);
           this.PreRender += new EventHandler(Control_PreRender);
                       EvaluateFormulaDelegate = EvaluateFormula;
        }

        // To customize, override this method in ProductsTableControl.
        protected virtual void Control_Init(object sender, System.EventArgs e)
        {
                          // On the first request only, a sort value already held in session is
                          // added to the dropdown as an extra item and selected. This shows the
                          // earlier choice before DataBind rebuilds the full list in
                          // PopulateOrderSort1.
                          if (!Page.IsPostBack) {
          string searchForText = String.Empty;
          if (StringUtils.InvariantEquals(searchForText, "Search for", true) || StringUtils.InvariantEquals(searchForText, BaseClasses.Resources.AppResources.GetResourceValue("Txt:SearchForEllipsis", null), true))
            searchForText = "";
        if (this.InSession(this.OrderSort1))
        searchForText = this.GetFromSession(this.OrderSort1);
          if (searchForText != null && searchForText != "") {
            this.OrderSort1.Items.Add(new System.Web.UI.WebControls.ListItem(searchForText, searchForText));
            this.OrderSort1.SelectedValue = searchForText;
          }

                  }
                  // The ordering comes from the Order_By session entry, stored as XML, when one
                  // exists; otherwise a default OrderBy(true, false) is used. This runs on every
                  // request, and on postbacks LoadViewState runs after Init and replaces it with
                  // the view-state copy.
                  if (this.InSession(this, "Order_By"))
        this.CurrentSortOrder = OrderBy.FromXmlString(this.GetFromSession(this, "Order_By", null));
      else
        this.CurrentSortOrder =  new OrderBy(true, false);
            // Page size and page index default to 10 and 0 when session holds no value. A stored
            // value that is not a number makes Convert.ToInt32 throw here.
            PageSize = System.Convert.ToInt32(this.GetFromSession(this, "Page_Size", "10"));
            PageIndex = System.Convert.ToInt32(this.GetFromSession(this, "Page_Index", "0"));
       }
              
        // To customize, override this method in ProductsTableControl.
        protected virtual void Control_Load(object sender, System.EventArgs e)
        {
                        // On every load, the current sort dropdown value and the page's
                        // app-relative path are written to session. Unlike SaveControlsToSession,
                        // this does not touch the ordering, paging or deletion entries.
                        this.SaveControlsToSession_Ajax();
				
                     
      // Adds a browser confirm dialog built from the DeleteConfirm resource. Returning false from
      // onClick cancels the postback, so DeleteButton_Click never runs when the user declines.
      this.DeleteButton.Attributes.Add("onClick", "return (confirm(\"" + this.Page.GetResourceValue("DeleteConfirm", "RESTfulAPI") + "\"));");

          // Dynamically attached event handlers are not kept between requests, so they are wired
          // again on every Load. The pagination handlers only adjust PageIndex, PageSize or
          // DisplayLastPage and set DataChanged; the actual reload is left to Control_PreRender.
          this.Pagination.FirstPage.Click += new System.Web.UI.ImageClickEventHandler(this.Pagination_FirstPage_Click);
        this.Pagination.LastPage.Click += new System.Web.UI.ImageClickEventHandler(this.Pagination_LastPage_Click);
    
        this.Pagination.NextPage.Click += new System.Web.UI.ImageClickEventHandler(this.Pagination_NextPage_Click);
        this.Pagination.PageSizeButton.Click += new EventHandler(Pagination_PageSizeButton_Click);
        this.Pagination.PreviousPage.Click += new System.Web.UI.ImageClickEventHandler(this.Pagination_PreviousPage_Click);
string buttonclicked = "";
            
            if (buttonclicked == null) buttonclicked = "";
                      // Add and Delete are image buttons. Actions1Button and Filters1Button are
                      // themed wrappers, and the Click that gets wired is the one on their inner
                      // Button.
                      this.AddButton.Click += new System.Web.UI.ImageClickEventHandler(this.AddButton_Click);
          this.DeleteButton.Click += new System.Web.UI.ImageClickEventHandler(this.DeleteButton_Click);
                    this.Actions1Button.Button.Click += new System.EventHandler(this.Actions1Button_Click);
              this.Filters1Button.Button.Click += new System.EventHandler(this.Filters1Button_Click);

                  this.OrderSort1.SelectedIndexChanged += new System.EventHandler(this.OrderSort1_SelectedIndexChanged);

            
        }
        
        // 'Where' clause processing
        public virtual void LoadData()
        {
                        // Builds the join filter and where clause, works out which page to show,
                        // and fetches that page. When a row is being added, it rebuilds the
                        // existing rows from their controls instead of fetching. It then prepends
                        // blank rows through AddNewRecords. Any exception is rethrown with the
                        // inner exception's message appended to the outer one.
                        try {
CompoundFilter joinFilter = this.CreateCompoundJoinFilter();
        WhereClause wc = this.CreateWhereClause();
                          // RunQuery is false when CreateWhereClause finds no created parent
                          // category. The grid is then bound to an empty ProductsRecord array with
                          // both totals set to zero, and the database is not queried.
                          if (wc != null && !wc.RunQuery) {
            // Detected an invalid 'where' clause.
            // Instead of calling the database, simply set the DataSource to
            // an empty array.
              ArrayList arraylist = new ArrayList(0);
              Type typ = typeof(ProductsRecord);
              DataSource = ((ProductsRecord[])(arraylist.ToArray(typ)));
              this.AddNewRecords();
              _TotalRecords = 0;
              _TotalPages = 0;
              return ;
          }
                              OrderBy orderBy = CreateOrderBy();
                    GetPageSize();
                    // For a last-page request, the count is queried only while _TotalRecords still
                    // holds the -1 sentinel. Example: 23 records with PageSize 10 gives
                    // Ceiling(2.3) = 3 pages, so PageIndex becomes 2. Zero records would give
                    // PageIndex -1, which the next check clamps to 0.
                    if (this.DisplayLastPage) {
                      int recordCount = this._TotalRecords < 0 ? GetRecordCount(CreateCompoundJoinFilter(), CreateWhereClause()) : _TotalRecords;
                      int total_pages  = System.Convert.ToInt32(Math.Ceiling(System.Convert.ToDouble(recordCount) / System.Convert.ToDouble(this.PageSize)));
                      this.PageIndex = total_pages - 1;
                    }

                    // Check to make sure that PageIndex and PageSize are valid
                    if (this.PageIndex < 0)
                      this.PageIndex = 0;
                    // A PageSize below 1 is forced to 1. This keeps every later division by
                    // PageSize, such as the one in TotalPages, away from zero.
                    if (this.PageSize < 1)
                      this.PageSize = 1;

                    // 
                    // Load the data
                    //
                    if (this.AddNewRecord > 0) {
                        // In case of postback with new record, 
                        // only load the existing records (i.e. ignore the new ones).
                        // The new records will be loaded by AddNewRecords() method.
                        ArrayList recList = new ArrayList(0);
                        // While a row is being added, existing rows are rebuilt from their
                        // controls rather than from the database, so unsaved edits survive. Each
                        // row's record is fetched and overlaid with its on-screen input by
                        // GetUIData. Its preserved UI state is then appended to UIData in the same
                        // order as DataSource.
                        ProductsTableControlRow[] recControls = this.GetRecordControls();
                        foreach (ProductsTableControlRow recControl in recControls) {
                            if (recControl.IsNewRecord == false) {
                              recControl.DataSource = recControl.GetRecord();
                              recControl.GetUIData();
                              recList.Add(recControl.DataSource);
                              UIData.Add(recControl.PreservedUIData());
                            }
                        }
            Type objType = typeof(ProductsRecord);
            DataSource = recList.ToArray(objType) as ProductsRecord[];
                    }
                    else {
                        // Normal path: one page of records from the database, using the where
                        // clause, the ordering and the clamped PageIndex and PageSize.
                        DataSource =  this.GetRecords(joinFilter, wc, orderBy, PageIndex, PageSize);
                    }
                    // If no created (persisted) records came back, for example because PageIndex
                    // points past the end after deletions or a page-size change, LoadData runs
                    // once more with DisplayLastPage set. That flag stops a second recursion, and
                    // the rerun falls through to AddNewRecords. When records were found, new blank
                    // rows are prepended directly.
                    if (BaseClasses.Utils.DbUtils.GetCreatedRecords(this.DataSource).Length == 0 && !this.DisplayLastPage) {
                        this.DisplayLastPage = true;
                        this.LoadData();
                    } else 
            this.AddNewRecords();
            } catch (Exception ex) {
             // The outer and inner messages are joined into one exception, and the original inner
             // exception is kept as its cause.
             string msg = ex.Message;
            if (ex.InnerException != null) msg += " InnerException: " + ex.InnerException.Message;
              throw new Exception(msg, ex.InnerException);
            }
        }

        /// <summary>
        /// Returns one page of product records that match the join filter, the where clause and the
        /// ordering. LoadData calls it with the PageIndex and PageSize it has already clamped.
        /// </summary>
        public virtual ProductsRecord[] GetRecords(BaseFilter join, WhereClause where, OrderBy orderBy, int pageIndex, int pageSize)
        {
            ColumnList selCols = new ColumnList();
            if (selCols.Count == 0)
                return ProductsTable.GetRecords(join, where, orderBy, this.PageIndex, this.PageSize);
            else {
                ProductsTable databaseTable = new ProductsTable();
                databaseTable.SelectedColumns.Clear();
                databaseTable.SelectedColumns.AddRange(selCols);
                orderBy.ExpandForeignKeyColums = false;
                ArrayList recList = databaseTable.GetRecordList(join, where.GetFilter(), null, orderBy, pageIndex, pageSize);
                return recList.ToArray(typeof(ProductsRecord)) as ProductsRecord[];
            }
        }

        /// <summary>
        /// Counts the products that match the same filters used by GetRecords. Within this class,
        /// LoadData calls it only to work out the last page when no total is cached yet.
        /// </summary>
        public virtual int GetRecordCount(BaseFilter join, WhereClause where)
        {
            ColumnList selCols = new ColumnList();
            if (selCols.Count == 0)
                return ProductsTable.GetRecordCount(join, where);
            else {
                ProductsTable databaseTable = new ProductsTable();
                databaseTable.SelectedColumns.Clear();
                databaseTable.SelectedColumns.AddRange(selCols);
                return (int)databaseTable.GetRecordListCount(join, where.GetFilter(), null, null);
            }
        }

        // Populate the UI controls.
        
      // DataSource is expected to be an array of Business.ProductsRecord objects.
    public override void DataBind()
    {
            // Call the DataBinding event.
            base.DataBind();

      // Reset the client-side JSON form array that will be used in postback to save the UI state to the database
      this.ClearControlsFromSession();

      // The session copies of sort, paging and deleted ids have just been cleared. A null
      // DataSource therefore stops here, and no rows or toolbar controls are rebound.
      if (this.DataSource == null)
        return;

            // The SupplierID foreign-key lookups are requested for the whole DataSource in one
            // call, before any row binds.
            this.PreFetchForeignKeyValues();

            // Pagination is bound before the rows, from PageIndex, PageSize and the cached totals.
            this.BindPaginationControls();

                        // The repeater is found by id anywhere under this control. If it is
                        // absent, the sort list and button setup below are skipped as well.
                        Repeater rep = (Repeater)BaseClasses.Utils.MiscUtils.FindControlRecursively(this, "ProductsTableControlRepeater");
            if (rep == null) {
              return;
            }
        
        // The repeater creates one item per record. The loop then pairs item i with DataSource[i]
        // and UIData[i], so it relies on all three being in the same order. LoadData and
        // AddNewRecords keep that order by putting new rows at the front of both lists.
        rep.DataSource = this.DataSource;
        rep.DataBind();
        int index = 0;
        foreach(RepeaterItem __item in rep.Items)
        {
          ProductsTableControlRow recCtl = (ProductsTableControlRow)__item.FindControl("ProductsTableControlRow");
          recCtl.DataSource = this.DataSource[index];
          // UIData can be shorter than DataSource, for example after a plain database load, so
          // preserved state is applied only where an entry exists.
          if (this.UIData.Count > index)
            recCtl.PreviousUIData = this.UIData[index];
                recCtl.DataBind();
          // Rows whose unique id is in DeletedRecordIds stay hidden after every rebind, until
          // SaveData actually deletes them.
          recCtl.Visible = !InDeletedRecordIds(recCtl);
          index += 1;
        }
        // Load data for each record and table UI control.
        // Ordering is important because child controls get 
        // their parent ids from their parent UI controls.
      
            this.SetOrderSort1();
            this.SetSortByLabel1();
            this.SetAddButton();
            this.SetDeleteButton();
            this.SetActions1Button();
            this.SetFilters1Button();
                  this.SetFormulaControls();
      this.SetFilters1Button();
      

    }
    
      /// <summary>
      /// Hook for computed or summary controls. It is empty here and is called both at the end of
      /// DataBind and after a delete.
      /// </summary>
      public virtual void SetFormulaControls() {
      }
    
        
    /// <summary>
    /// Returns at once on a null DataSource. Otherwise it asks the page to load the SupplierID
    /// foreign-key records for all current rows in one call.
    /// </summary>
    public void PreFetchForeignKeyValues() {
          if (this.DataSource == null)
          return;

      this.Page.PregetDfkaRecords(ProductsTable.SupplierID, this.DataSource);

    }
      // To customize, override this method in ProductsTableControl.
        public virtual void RegisterPostback()
        {
        }
        
      /// <summary>
      /// Full overload that all shorter ones forward to. A supplied evaluator is reused, but its
      /// variables are cleared first, so values from an earlier call cannot carry over. The record
      /// and this control become the evaluation context. A null result gives an empty string. A
      /// non-empty format is applied through BaseFormulaUtilsGEN.Format only when the formula does
      /// not contain "Format("; a formula that formats itself is returned through ToString.
      /// </summary>
      public virtual string EvaluateFormula(string formula, BaseClasses.Data.BaseRecord dataSourceForEvaluate, string format, IDictionary<string, object> variables, bool includeDS, FormulaEvaluator _evaluator) {
        if(_evaluator == null)
          _evaluator = new FormulaEvaluator();
        _evaluator.Variables.Clear();
        if (variables != null) {
          IEnumerator<KeyValuePair<string, object>> en = variables.GetEnumerator();
          while (en.MoveNext()) {
            _evaluator.Variables.Add(en.Current.Key, en.Current.Value);
          }
        }
        if (includeDS) {
        }
                _evaluator.DataSource = dataSourceForEvaluate;
        _evaluator.CallingControl = this;
        object ret = _evaluator.Evaluate(formula);
        if (ret == null) return "";
        if (!string.IsNullOrEmpty(format) && (string.IsNullOrEmpty(formula) || formula.IndexOf("Format(") < 0))
          return RESTfulAPI.Data.BaseFormulaUtilsGEN.Format(ret, format);
        else
          return ret.ToString();
      }

      /// <summary>
      /// The shorter overloads fill in defaults: includeDS true, format and variables null, and a
      /// new evaluator. The data record is null when none is passed.
      /// </summary>
      public virtual string EvaluateFormula(string formula, BaseClasses.Data.BaseRecord dataSourceForEvaluate, string format, IDictionary<string, object> variables, bool includeDS) {
          return EvaluateFormula(formula, dataSourceForEvaluate, format, variables, includeDS, null);
      }

      public virtual string EvaluateFormula(string formula, BaseClasses.Data.BaseRecord dataSourceForEvaluate, string format, IDictionary<string, object> variables) {
        return EvaluateFormula(formula, dataSourceForEvaluate, format, variables, true, null);
      }

      public virtual string EvaluateFormula(string formula, BaseClasses.Data.BaseRecord dataSourceForEvaluate, string format) {
        return EvaluateFormula(formula, dataSourceForEvaluate, format, null, true, null);
      }

      public virtual string EvaluateFormula(string formula, BaseClasses.Data.BaseRecord dataSourceForEvaluate, IDictionary<string, object> variables, FormulaEvaluator _evaluator) {
        return EvaluateFormula(formula, dataSourceForEvaluate, null, variables, true, _evaluator);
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

      /// <summary>
      /// Clears the dropdown selection and the current ordering, then reloads the ordering from the
      /// Order_By session entry or the default, and returns to the first page. It does not reload
      /// data itself; a caller must set DataChanged or ResetData for PreRender to rebind.
      /// </summary>
      public virtual void ResetControl() {
        this.OrderSort1.ClearSelection();
        this.CurrentSortOrder.Reset();
      if (this.InSession(this, "Order_By"))
        this.CurrentSortOrder = OrderBy.FromXmlString(this.GetFromSession(this, "Order_By", null));
      else
        this.CurrentSortOrder =  new OrderBy(true, false);
        this.PageIndex = 0;
            }

      /// <summary>
      /// Returns to the first page only, leaving the sort order and filters unchanged.
      /// </summary>
      public virtual void ResetPageControl() {
        this.PageIndex = 0;
      }
      
      /// <summary>
      /// Shows the page number 1-based, or 0 when no created records are bound. While _TotalPages
      /// is -1 (not yet computed), Next and Last stay enabled; when it is 0 they are disabled;
      /// otherwise they are disabled on the final page. Example: TotalPages 3 with PageIndex 2
      /// disables Next and Last, and PageIndex 0 disables First and Previous.
      /// </summary>
      protected virtual void BindPaginationControls()
      {
        // Set number of pages
        if (BaseClasses.Utils.DbUtils.GetCreatedRecords(this.DataSource).Length > 0) {
          this.Pagination.CurrentPage.Text = (this.PageIndex + 1).ToString();
        } else {
          this.Pagination.CurrentPage.Text = "0";
        }
        
        this.Pagination.PageSize.Text = this.PageSize.ToString();

          
        this.Pagination.FirstPage.Enabled = !(PageIndex == 0);      
        
        
        if (_TotalPages < 0)
          this.Pagination.LastPage.Enabled = true;
        else if (_TotalPages == 0)
          this.Pagination.LastPage.Enabled = false;
        else
          this.Pagination.LastPage.Enabled = !(PageIndex == (TotalPages - 1));

        if (_TotalPages < 0)
          this.Pagination.NextPage.Enabled = true;
        else if (_TotalPages == 0)
          this.Pagination.NextPage.Enabled = false;
        else  
          this.Pagination.NextPage.Enabled = !(PageIndex == (TotalPages - 1));
        
        this.Pagination.PreviousPage.Enabled = !(PageIndex == 0);
        
      }                                                                                                                                             
        
        /// To customize, override this method in ProductsTableControl.
        public virtual void SaveData()
        {
        // Applies pending work row by row. Rows whose id is in DeletedRecordIds are deleted, and
        // every other visible row saves its own edits. Hidden rows that are not marked for
        // deletion are skipped, such as new rows removed before they were ever saved.
        ProductsTableControlRow recCtl;
          
            // 1. Load the existing record from the database. Since we save the entire record, this ensures 
            // that fields that are not displayed also properly initialized.
              ProductsTableControlRow[] recordControls = this.GetRecordControls();
              for(int i=0; i< recordControls.Length; i++) {
            recCtl = recordControls[i];
            if (InDeletedRecordIds(recCtl)) {
              recCtl.Delete();
            } else {
            if (recCtl.Visible) {
              recCtl.SaveData();
            }
              }
          }

            // 5. Refresh the data because some calculated fields in the 
            // grid might need to be refreshed.
            this.DataChanged = true;
            // DataChanged and ResetData make Control_PreRender reload and rebind. ResetData also
            // stops AddNewRecords from carrying forward the new rows that were just saved.
            this.ResetData = true;
                    
                 
                  
                   

                     

                     

                    

                   

                    


          // After saving, every row is marked as no longer new and the pending deletion list is
          // emptied, so a later save does not repeat these inserts or deletes.
          recordControls = this.GetRecordControls();
          for(int i=0; i<recordControls.Length; i++) {
            recCtl = recordControls[i];
            recCtl.IsNewRecord = false;
          }
            this.DeletedRecordIds = null;
        }
    
      /// <summary>
      /// Returns an empty compound filter because the product list uses no joins. TotalRecords,
      /// LoadData and the last-page count all go through this virtual method, so an override
      /// applies to all of them.
      /// </summary>
      public virtual CompoundFilter CreateCompoundJoinFilter()
      {
        CompoundFilter joinFilter = new CompoundFilter();
      return joinFilter;
        }
    
      /// <summary>
      /// Returns the live CurrentSortOrder object rather than a copy, so changes made by the sort
      /// dropdown handler apply directly to the next query.
      /// </summary>
      public virtual OrderBy CreateOrderBy()
      {
              return this.CurrentSortOrder;
        
      }
      
      private string parentSelectedKeyValue;

      public string ParentSelectedKeyValue {
        get {
          return this.parentSelectedKeyValue;
        }

        set {
          this.parentSelectedKeyValue = value;
        }
      }


    /// <summary>
    /// Limits products to the category of the CategoriesRecordControl found anywhere on the page,
    /// using its record's CategoryID. If that control is missing or its record is not yet created,
    /// RunQuery is set to false and LoadData shows an empty grid. The inner filter on the shared
    /// ProductsTable instance is cleared first, so a filter left from an earlier use does not
    /// combine with this one.
    /// </summary>
    public virtual WhereClause CreateWhereClause()
    {
                    ProductsTable.Instance.InnerFilter = null;
            WhereClause wc = new WhereClause();
                    KeyValue kv;
          kv = new KeyValue();

                              CategoriesRecordControl parentRecordControl = BaseClasses.Utils.MiscUtils.FindControlRecursively(Page, "CategoriesRecordControl") as CategoriesRecordControl;
      if (parentRecordControl != null && parentRecordControl.GetRecord() != null && parentRecordControl.GetRecord().IsCreated) {
        wc.iAND(ProductsTable.CategoryID, BaseFilter.ComparisonOperator.EqualsTo, parentRecordControl.GetRecord().CategoryID.ToString());
        kv.AddElement(ProductsTable.CategoryID.InternalName, parentRecordControl.GetRecord().CategoryID.ToString());
      }
                    else {
        wc.RunQuery = false;
        return wc;
      }

          // The category key is stored in session as XML under ProductsTableControlWhereClause.
          // The search overload below rebuilds the same CategoryID condition from it without
          // looking up the parent control.
          System.Web.HttpContext.Current.Session["ProductsTableControlWhereClause"] = kv.ToXmlString();
          
        return wc;
    }
                                          // Create a where clause for the search filter user control and all of the Record Filters control.
      // It runs for each Record Filters control, but only once for the filter user control.
      // So here we simply return null Where if none of the Record Filters controls are enabled.
      //
    public virtual WhereClause CreateWhereClause(String searchText, String fromSearchControl, String AutoTypeAheadSearch, String AutoTypeAheadWordSeparators)
    {
                    ProductsTable.Instance.InnerFilter = null;
            WhereClause wc = new WhereClause();
                    
      String AppRelativeVirtualPath = (string)System.Web.HttpContext.Current.Session["AppRelativeVirtualPath"];
      String s = System.Web.HttpContext.Current.Session["ProductsTableControlWhereClause"] as string;
      // IsXmlKey checks the session value before it is parsed. The column check prevents a key
      // that lacks CategoryID from adding any condition.
      if (s != null && KeyValue.IsXmlKey(s)) {
        KeyValue kV = KeyValue.XmlToKey(s);
        if (kV != null && kV.ContainsColumn(ProductsTable.CategoryID)) {
          wc.iAND(ProductsTable.CategoryID, BaseFilter.ComparisonOperator.EqualsTo, kV.GetColumnValue(ProductsTable.CategoryID).ToString());
        }
      }
      
        return wc;

    }
     
      /// <summary>
      /// Forwards with stripHTML set to false, so markup in the item is matched exactly as written.
      /// </summary>
      public virtual bool FormatSuggestions(String prefixText, String resultItem, int columnLength, String AutoTypeAheadDisplayFoundText, String autoTypeAheadSearch, String AutoTypeAheadWordSeparators, System.Collections.ArrayList resultList) {
        return FormatSuggestions(prefixText, resultItem, columnLength, AutoTypeAheadDisplayFoundText, autoTypeAheadSearch, AutoTypeAheadWordSeparators, resultList, false);
      }
      
      /// <summary>
      /// Decides whether resultItem matches prefixText under the autoTypeAheadSearch mode. If it
      /// does, the item is trimmed to a window of about columnLength characters, placed according
      /// to AutoTypeAheadDisplayFoundText, and then cut to the single line that holds the match.
      /// The result is added to resultList unless it is empty or already present. Returns true only
      /// when an entry was added. Mode names are compared in lower case, so their letter case does
      /// not matter.
      /// </summary>
      public virtual bool FormatSuggestions(String prefixText, String resultItem, int columnLength, String AutoTypeAheadDisplayFoundText, String autoTypeAheadSearch, String AutoTypeAheadWordSeparators, System.Collections.ArrayList resultList, bool stripHTML) {
        if (stripHTML) {
          prefixText = StringUtils.ConvertHTMLToPlainText(prefixText);
          resultItem = StringUtils.ConvertHTMLToPlainText(resultItem);
        }
        // Finds the prefix case-insensitively using the current culture. The result is -1 when the
        // prefix is absent and 0 when the item starts with it.
        int startIndex = resultItem.ToUpper(System.Threading.Thread.CurrentThread.CurrentCulture).IndexOf(prefixText.ToUpper(System.Threading.Thread.CurrentThread.CurrentCulture));
        string moddedResultItem = null;
        bool MatchPrefixTextFound = false;
        bool ResultAdded = false;
        // Words-starting mode, used when the item does not already start with the prefix.
        // AutoTypeAheadWordSeparators is inserted raw as a regex fragment in front of the escaped
        // prefix, so it must be valid regex syntax, such as a character class. The match index
        // points at the separator, not at the prefix.
        if (StringUtils.InvariantLCase(autoTypeAheadSearch).Equals("wordsstartingwithsearchstring") && startIndex != 0) {
          System.Text.RegularExpressions.Regex wordsStartRegex = new System.Text.RegularExpressions.Regex(AutoTypeAheadWordSeparators + System.Text.RegularExpressions.Regex.Escape(prefixText),System.Text.RegularExpressions.RegexOptions.IgnoreCase);
          if (wordsStartRegex.IsMatch(resultItem)) {
            startIndex = wordsStartRegex.Match(resultItem).Index;
            MatchPrefixTextFound = true;
          }
          // If the found position is not a space, a second pattern with a leading \S* moves
          // startIndex back to the start of the non-space run before the separator. Example: item
          // "ab-cd", separator "-", prefix "cd": the first match is at 2 ('-'), and the second
          // pattern matches "ab-cd" at 0. The startIndex >= 0 check keeps the character lookup
          // from indexing at -1.
          if (startIndex >= 0 && resultItem[startIndex].ToString() != " ") {
            System.Text.RegularExpressions.Regex wordsStartRegex2 = new System.Text.RegularExpressions.Regex(@"\S*" + AutoTypeAheadWordSeparators + System.Text.RegularExpressions.Regex.Escape(prefixText), System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            if (wordsStartRegex2.IsMatch(resultItem)) {
              startIndex = wordsStartRegex2.Match(resultItem).Index;
              MatchPrefixTextFound = true;
            }
          }
        }
        // Work continues when the item starts with the prefix, a word-start match was found, or
        // the mode is anywhereinstring. Otherwise nothing is added and false is returned.
        if (startIndex == 0 || MatchPrefixTextFound || StringUtils.InvariantLCase(autoTypeAheadSearch).Equals("anywhereinstring")) {
          if (StringUtils.InvariantLCase(AutoTypeAheadDisplayFoundText).Equals("atbeginningofmatchedstring")) {
            // atbeginningofmatchedstring: in anywhere mode, startIndex moves back to the start of
            // the word that holds the prefix. The tail from there is kept if it fits columnLength;
            // otherwise it is cut at whole words going right. Example: "Blue Widget" with prefix
            // "dg" and columnLength 20: \S*dg matches at 5, the remaining 6 characters fit, and
            // the result is "Widget".
            System.Text.RegularExpressions.Regex anywhereRegex = new System.Text.RegularExpressions.Regex(@"\S*" + System.Text.RegularExpressions.Regex.Escape(prefixText), System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            if (StringUtils.InvariantLCase(autoTypeAheadSearch).Equals("anywhereinstring") && anywhereRegex.IsMatch(resultItem)) {
              startIndex = anywhereRegex.Match(resultItem).Index;
              MatchPrefixTextFound = true;
            }
      if (resultItem.Length - startIndex <= columnLength) {
        if (startIndex == 0)
          moddedResultItem = resultItem;
        else
          moddedResultItem = resultItem.Substring(startIndex);
      } else
        moddedResultItem = StringUtils.GetSubstringWithWholeWords(resultItem, startIndex, (startIndex + columnLength), StringUtils.Direction.Right);
          } else if (StringUtils.InvariantLCase(AutoTypeAheadDisplayFoundText).Equals("inmiddleofmatchedstring")) {
            // inmiddleofmatchedstring: items no longer than columnLength are kept whole. A match
            // near the end keeps the last columnLength characters, a match within the first
            // half-window keeps the first columnLength characters, and any other match gets a
            // window centred on it. Example: length 100, columnLength 20, match at 50 gives a
            // window from 40 to 60.
            int halfColumnLength = columnLength / 2;
            if (resultItem.Length <= columnLength) {
              moddedResultItem = resultItem;
            } else {
              if ((startIndex + prefixText.Length) >= (resultItem.Length - 1) || resultItem.Length - startIndex < halfColumnLength) {
                moddedResultItem = StringUtils.GetSubstringWithWholeWords(resultItem, resultItem.Length - 1 - columnLength, resultItem.Length - 1, StringUtils.Direction.Left);
              } else if (startIndex <= halfColumnLength) {
                moddedResultItem = StringUtils.GetSubstringWithWholeWords(resultItem, 0, columnLength, StringUtils.Direction.Right);
              } else {
                moddedResultItem = StringUtils.GetSubstringWithWholeWords(resultItem, startIndex - halfColumnLength, startIndex - halfColumnLength + columnLength, StringUtils.Direction.Center);
              }
            }
          } else if (StringUtils.InvariantLCase(AutoTypeAheadDisplayFoundText).Equals("atendofmatchedstring")) {
            // atendofmatchedstring: startIndex moves to the first whitespace after the match
            // start, or to the end of the item. The text that ends there is kept, limited to
            // columnLength characters cut at whole words going left. Example: "Red Blue Green"
            // with prefix "Blu": the whitespace is at 8, so the result is "Red Blue".
            System.Text.RegularExpressions.Regex whiteSpaceRegex = new System.Text.RegularExpressions.Regex(@"\s", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            if (whiteSpaceRegex.IsMatch(resultItem, startIndex + 1)) {
              startIndex = whiteSpaceRegex.Match(resultItem, startIndex + 1).Index;
            } else {
              startIndex = resultItem.Length;
            }
            if (startIndex > resultItem.Length) {
              startIndex = resultItem.Length;
            }
            if (startIndex <= columnLength) {
              moddedResultItem = resultItem.Substring(0, startIndex);
            } else {
              moddedResultItem = StringUtils.GetSubstringWithWholeWords(resultItem, startIndex - columnLength, startIndex, StringUtils.Direction.Left);
            }
          }
          
          // The prefix must still appear in the trimmed text. If the window cut it off, no result
          // is added.
          int locPrefixText = moddedResultItem.IndexOf(prefixText, System.StringComparison.CurrentCultureIgnoreCase);
          if (locPrefixText < 0)
            return ResultAdded;
          // The text is cut to the one line that holds the match. Everything from the first line
          // break at or after the match is dropped, and a right-to-left search drops everything up
          // to the last line break before it. Multi-line values therefore show only the matching
          // line.
          System.Text.RegularExpressions.Regex newLineFirstMatch = new System.Text.RegularExpressions.Regex("(\r\n|\n)", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
          int newLineFirstHalfMatchIndex = -1;
          if (newLineFirstMatch.IsMatch(moddedResultItem, locPrefixText)) {
            newLineFirstHalfMatchIndex = newLineFirstMatch.Match(moddedResultItem, locPrefixText).Index;
          }
          if (newLineFirstHalfMatchIndex > -1) {
            moddedResultItem = moddedResultItem.Substring(0, newLineFirstHalfMatchIndex);
          }
          System.Text.RegularExpressions.Regex newLineLastMatch = new System.Text.RegularExpressions.Regex("(\r\n|\n)", System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.RightToLeft);
          int newLineLastHalfMatchIndex = -1;
          if (newLineLastMatch.IsMatch(moddedResultItem, locPrefixText)) {
            newLineLastHalfMatchIndex = newLineLastMatch.Match(moddedResultItem, locPrefixText).Index;
          }
          if (newLineLastHalfMatchIndex > -1) {
            moddedResultItem = moddedResultItem.Substring(newLineLastHalfMatchIndex + newLineLastMatch.Match(moddedResultItem, locPrefixText).Length);
          }
          // Empty strings and exact duplicates already in resultList are not added, so several
          // items that trim to the same text produce only one suggestion.
          if (!String.IsNullOrEmpty(moddedResultItem) && !resultList.Contains(moddedResultItem)) {
            resultList.Add(moddedResultItem);
            ResultAdded = true;
          }
        }
        return ResultAdded;
      }
        
      protected virtual void GetPageSize() {
    if (this.Pagination.PageSize.Text.Length > 0) {
      try {
      } catch (Exception) {
      }
        }
      }

      
      /// <summary>
      /// Prepends the rows being added to DataSource, and their preserved UI state to UIData,
      /// keeping both lists aligned by index for DataBind. Unsaved new rows already on screen are
      /// rebuilt from their input fields, unless ResetData is set after a save. Then AddNewRecord
      /// blank records are inserted ahead of them, and the counter is reset to 0 so those blank
      /// rows are added only once.
      /// </summary>
      protected virtual void AddNewRecords() {
            System.Collections.ArrayList newRecordList = new System.Collections.ArrayList();
            List<System.Collections.Hashtable> newRecordListUIData = new System.Collections.Generic.List<System.Collections.Hashtable>();

            // Loop through all the record controls and if the record control
            // does not have a record set, then create a new record and set
            // it into the record control.
            if (!ResetData) {
                        Repeater rep = (Repeater)BaseClasses.Utils.MiscUtils.FindControlRecursively(this, "ProductsTableControlRepeater");
            if (rep == null) {
              return;
            }
                      
            foreach(RepeaterItem repItem in rep.Items)
            {
              ProductsTableControlRow recControl = (ProductsTableControlRow)repItem.FindControl("ProductsTableControlRow");

              // Only visible new rows are kept, so a new row hidden by a deferred delete
              // disappears on rebuild. Each field is parsed from the row's text only when the text
              // is non-empty, leaving blank inputs unset on the record. The checkbox value is
              // copied as it is.
              if (recControl.Visible && recControl.IsNewRecord) {
                    // Create a new record and add it to the list
                    ProductsRecord rec = new ProductsRecord();
                                                            rec.Discontinued = recControl.Discontinued.Checked;
                        if (recControl.ProductName.Text != "") {
                            rec.Parse(recControl.ProductName.Text, ProductsTable.ProductName);
                        }
                        if (recControl.QuantityPerUnit.Text != "") {
                            rec.Parse(recControl.QuantityPerUnit.Text, ProductsTable.QuantityPerUnit);
                        }
                        if (recControl.ReorderLevel.Text != "") {
                            rec.Parse(recControl.ReorderLevel.Text, ProductsTable.ReorderLevel);
                        }
                        if (MiscUtils.IsValueSelected(recControl.SupplierID)) {
                            rec.Parse(recControl.SupplierID.SelectedItem.Value, ProductsTable.SupplierID);
                        }
                        if (recControl.UnitPrice.Text != "") {
                            rec.Parse(recControl.UnitPrice.Text, ProductsTable.UnitPrice);
                        }
                        if (recControl.UnitsInStock.Text != "") {
                            rec.Parse(recControl.UnitsInStock.Text, ProductsTable.UnitsInStock);
                        }
                        if (recControl.UnitsOnOrder.Text != "") {
                            rec.Parse(recControl.UnitsOnOrder.Text, ProductsTable.UnitsOnOrder);
                        }
                    newRecordList.Add(rec);
                    newRecordListUIData.Add(recControl.PreservedUIData());
              }
            }
            }
            

            // Add any new record created in the list.
            int newRecordIndex;
            // Example: AddNewRecord 1 with two unsaved rows on screen gives [blank, new1, new2],
            // followed by the records already in DataSource.
            for(newRecordIndex =1; newRecordIndex <= AddNewRecord; newRecordIndex++) {
              newRecordList.Insert(0, new ProductsRecord());
              newRecordListUIData.Insert(0, new System.Collections.Hashtable());
            }
            AddNewRecord = 0;

            // Finally, put the combined list into the DataSource
            if (newRecordList.Count > 0) {
                // LoadData assigns DataSource before each call to this method. That matters
                // because the ArrayList constructor needs a non-null collection.
                var objList = new System.Collections.ArrayList(DataSource);
                objList.InsertRange(0, newRecordList);
                Type objType = typeof(ProductsRecord);
                DataSource = (ProductsRecord[])objList.ToArray(objType);

            }
            if (newRecordListUIData.Count > 0)
              this.UIData.InsertRange(0, newRecordListUIData);
        }
    

    /// <summary>
    /// New rows have no database id and are skipped. Ids are kept as a comma-separated list of
    /// bracketed values; for example, adding 7 then 12 gives "[7],[12]". The brackets let
    /// InDeletedRecordIds look for an exact id, so "[1]" does not match inside "[12]". Adding the
    /// same id twice only repeats it in the list.
    /// </summary>
    public void AddToDeletedRecordIds(ProductsTableControlRow rec) {
                              if (rec.IsNewRecord) {
        return ;
        }
                   if (DeletedRecordIds != null && DeletedRecordIds.Length > 0) {
          DeletedRecordIds += ",";
        }

              DeletedRecordIds += "[" + rec.RecordUniqueId + "]";
            }


            /// <summary>
            /// A null or empty list means no deletions are pending. Otherwise the row's bracketed
            /// unique id is searched for as a substring.
            /// </summary>
            protected virtual bool InDeletedRecordIds(ProductsTableControlRow rec) {
              if (DeletedRecordIds == null || DeletedRecordIds.Length == 0) {
          return false;
        }

              return DeletedRecordIds.IndexOf("[" + rec.RecordUniqueId + "]") >= 0;
            }


    private string _DeletedRecordIds;

    /// <summary>
    /// Travels across postbacks in view state and is also written to session by
    /// SaveControlsToSession. SaveData sets it back to null once the deletes are done.
    /// </summary>
    public string DeletedRecordIds {
      get {
        return this._DeletedRecordIds;
      }

      set {
        this._DeletedRecordIds = value;
      }
    }

    



    
            
      
      // Events
  
      
      public virtual void SetSortByLabel1()
      {
        
      }
    
      /// <summary>
      /// Rebuilds the sort dropdown, passing the dropdown's current selection and its session value
      /// to MiscUtils.GetSelectedValue to choose which value to reselect.
      /// </summary>
      public virtual void SetOrderSort1()
      {
        PopulateOrderSort1(MiscUtils.GetSelectedValue(this.OrderSort1, this.GetFromSession(this.OrderSort1)), 500);
      
      }

      /// <summary>
      /// Item values take the form "&lt;column name&gt; Asc" or "&lt;column name&gt; Desc".
      /// OrderSort1_SelectedIndexChanged splits them on spaces to find the column and the
      /// direction. The first item holds the --PLEASE_SELECT-- placeholder. Tokens in braces in the
      /// display text are expanded by the page from resources.
      /// </summary>
      protected virtual void PopulateOrderSort1(string selectedValue, int maxItems) {
        this.OrderSort1.Items.Clear();
        this.OrderSort1.Items.Add(new System.Web.UI.WebControls.ListItem(Page.ExpandResourceValue("{Txt:PleaseSelect}"), "--PLEASE_SELECT--"));
        this.OrderSort1.Items.Add(new System.Web.UI.WebControls.ListItem(Page.ExpandResourceValue("Discontinued {Txt:Ascending}"), "Discontinued Asc"));
        this.OrderSort1.Items.Add(new System.Web.UI.WebControls.ListItem(Page.ExpandResourceValue("Discontinued {Txt:Descending}"), "Discontinued Desc"));
        this.OrderSort1.Items.Add(new System.Web.UI.WebControls.ListItem(Page.ExpandResourceValue("Product Name {Txt:Ascending}"), "ProductName Asc"));
        this.OrderSort1.Items.Add(new System.Web.UI.WebControls.ListItem(Page.ExpandResourceValue("Product Name {Txt:Descending}"), "ProductName Desc"));
        this.OrderSort1.Items.Add(new System.Web.UI.WebControls.ListItem(Page.ExpandResourceValue("Quantity Per Unit {Txt:Ascending}"), "QuantityPerUnit Asc"));
        this.OrderSort1.Items.Add(new System.Web.UI.WebControls.ListItem(Page.ExpandResourceValue("Quantity Per Unit {Txt:Descending}"), "QuantityPerUnit Desc"));
        this.OrderSort1.Items.Add(new System.Web.UI.WebControls.ListItem(Page.ExpandResourceValue("Reorder Level {Txt:Ascending}"), "ReorderLevel Asc"));
        this.OrderSort1.Items.Add(new System.Web.UI.WebControls.ListItem(Page.ExpandResourceValue("Reorder Level {Txt:Descending}"), "ReorderLevel Desc"));
        this.OrderSort1.Items.Add(new System.Web.UI.WebControls.ListItem(Page.ExpandResourceValue("Supplier {Txt:Ascending}"), "SupplierID Asc"));
        this.OrderSort1.Items.Add(new System.Web.UI.WebControls.ListItem(Page.ExpandResourceValue("Supplier {Txt:Descending}"), "SupplierID Desc"));
        this.OrderSort1.Items.Add(new System.Web.UI.WebControls.ListItem(Page.ExpandResourceValue("Unit Price {Txt:Ascending}"), "UnitPrice Asc"));
        this.OrderSort1.Items.Add(new System.Web.UI.WebControls.ListItem(Page.ExpandResourceValue("Unit Price {Txt:Descending}"), "UnitPrice Desc"));
        this.OrderSort1.Items.Add(new System.Web.UI.WebControls.ListItem(Page.ExpandResourceValue("Units In Stock {Txt:Ascending}"), "UnitsInStock Asc"));
        this.OrderSort1.Items.Add(new System.Web.UI.WebControls.ListItem(Page.ExpandResourceValue("Units In Stock {Txt:Descending}"), "UnitsInStock Desc"));
        this.OrderSort1.Items.Add(new System.Web.UI.WebControls.ListItem(Page.ExpandResourceValue("Units On Order {Txt:Ascending}"), "UnitsOnOrder Asc"));
        this.OrderSort1.Items.Add(new System.Web.UI.WebControls.ListItem(Page.ExpandResourceValue("Units On Order {Txt:Descending}"), "UnitsOnOrder Desc"));
        // A value that cannot be selected is ignored rather than failing the render. A selection
        // that is not among the items is then cleared.
        try {
          MiscUtils.SetSelectedValue(this.OrderSort1, selectedValue);
        } catch {}

        if (this.OrderSort1.SelectedValue != null && this.OrderSort1.Items.FindByValue(this.OrderSort1.SelectedValue) == null)
          this.OrderSort1.SelectedValue = null;
      }
      
      /// <summary>
      /// The one place where the grid reloads during a request. Earlier handlers only set
      /// DataChanged, ResetData or AddNewRecord. The reload runs inside a transaction, only when no
      /// error was flagged and the page was refreshed or one of those flags is set. Any exception
      /// is shown as a script alert instead of failing the page.
      /// </summary>
      protected virtual void Control_PreRender(object sender, System.EventArgs e)
      {
        try {
          DbUtils.StartTransaction();
          
          
          this.RegisterPostback();
          
          if (!this.Page.ErrorOnPage && (this.Page.IsPageRefresh || this.DataChanged || this.ResetData)) {
            // AddNewRecord is read before LoadData because AddNewRecords resets it to 0, and the
            // saved value decides whether focus moves to the new row.
            bool isAdded = this.AddNewRecord > 0;
            this.LoadData();
            this.DataBind();
            if (isAdded) this.SetFocusToAddedRow();
          }
	    } catch (Exception ex) {
        BaseClasses.Utils.MiscUtils.RegisterJScriptAlert(this, "BUTTON_CLICK_MESSAGE", ex.Message);
      } finally {
        // The transaction is ended whether the reload succeeded or threw.
        DbUtils.EndTransaction();
      }
            }

            /// <summary>
            /// Focuses the first visible, editable direct child of the first new row in the
            /// repeater, and asks UpdatePanel1 to update if the page has one. Only the first new
            /// row is examined, and the repeater is looked up among this control's direct naming
            /// children, not recursively.
            /// </summary>
            protected virtual void SetFocusToAddedRow() {
                Repeater rep = (Repeater)this.FindControl("ProductsTableControlRepeater");
                if (rep == null || rep.Items.Count == 0)
                  return;
      foreach (RepeaterItem repItem in rep.Items) {
        ProductsTableControlRow recControl = (ProductsTableControlRow)repItem.FindControl("ProductsTableControlRow");
        if (recControl.IsNewRecord) {
          foreach (System.Web.UI.Control ctrl in recControl.Controls) {
            if(ctrl.Visible && this.Page.IsControlEditable(ctrl, false)) {
              ctrl.Focus();
              System.Web.UI.UpdatePanel up1 = (System.Web.UI.UpdatePanel)this.Page.FindControlRecursively("UpdatePanel1");
              if (up1 != null)
                up1.Update();
              return;
            }
          }
          return;
        }
      }
            }

      
      /// <summary>
      /// Writes the sort selection, the ordering as XML, the page index, the page size and the
      /// deletion list to session. Control_Init reads back the ordering, the page size and the page
      /// index.
      /// </summary>
      protected override void SaveControlsToSession()
      {
        // Let the base class save common properties such as Visible and Expanded.
        base.SaveControlsToSession();

        // Save filter controls to values to session.
        SaveToSession(this.OrderSort1, this.OrderSort1.SelectedValue);
            if (CurrentSortOrder != null) {
          this.SaveToSession(this, "Order_By", this.CurrentSortOrder.ToXmlString());
            }
            SaveToSession(this, "Page_Index", this.PageIndex.ToString());
            SaveToSession(this, "Page_Size", this.PageSize.ToString());
            SaveToSession(this, "DeletedRecordIds", this.DeletedRecordIds);
          
      }
      
      /// <summary>
      /// Lighter save done on every Load. It writes only the sort selection and the page's
      /// app-relative path to session.
      /// </summary>
      protected void SaveControlsToSession_Ajax()
      {
        // Save filter controls to values to session.
        SaveToSession(this.OrderSort1, this.OrderSort1.SelectedValue);
        System.Web.HttpContext.Current.Session["AppRelativeVirtualPath"] = this.Page.AppRelativeVirtualPath;
      }

      /// <summary>
      /// Removes the same entries that SaveControlsToSession writes. DataBind calls this at the
      /// start of every bind.
      /// </summary>
      protected override void ClearControlsFromSession()
      {
        // Let the base class clear common properties such as Visible and Expanded.
        base.ClearControlsFromSession();

        // Clear filter controls values from session.
        RemoveFromSession(this.OrderSort1);
        RemoveFromSession(this, "Order_By");
        RemoveFromSession(this, "Page_Index");
        RemoveFromSession(this, "Page_Size");
        RemoveFromSession(this, "DeletedRecordIds");
              
      }
      
      /// <summary>
      /// Restores the ordering, paging and pending deletions saved by SaveViewState. On postbacks
      /// this runs after Control_Init, so these values override the session ones. A missing
      /// ordering falls back to the default OrderBy.
      /// </summary>
      protected override void LoadViewState(object savedState)
      {
        base.LoadViewState(savedState);

        string orderByStr = (string)ViewState["ProductsTableControl_OrderBy"];
        if (orderByStr != null && orderByStr.Length > 0) {
          this.CurrentSortOrder = BaseClasses.Data.OrderBy.FromXmlString(orderByStr);
        }  else{
            this.CurrentSortOrder = new OrderBy(true, false);

        }

// When the pagination's _Summary textbox reads "Infinite Pagination", the saved page index is not
// restored, and PageIndex keeps the value set in Control_Init.
String _pageinateType = "";
                System.Web.UI.Control  _pageContainer = 
this.FindControl("Pagination");
                if(_pageContainer != null) {
                   System.Web.UI.Control _Summary = 
_pageContainer.FindControl("_Summary");
                   if (_Summary != null) {
                      if (((System.Web.UI.WebControls.TextBox)_Summary).Text =="Infinite Pagination") {
                         _pageinateType = "Infinite Pagination";
                       }
                   }
                }

        if(!_pageinateType.Equals("Infinite Pagination")) {
                string pageIndex = System.Convert.ToString(ViewState["Page_Index"]);
                if (pageIndex != null) {
                    this.PageIndex = System.Convert.ToInt32(pageIndex);
                }
        }
                string pageSize = System.Convert.ToString(ViewState["Page_Size"]);
                if (pageSize != null) {
                    this.PageSize = System.Convert.ToInt32(pageSize);
                }
            DeletedRecordIds = (string)ViewState["DeletedRecordIds"];

      }

      /// <summary>
      /// Stores the ordering as XML, plus the page index, page size and deletion list, under the
      /// keys LoadViewState reads, before the base state is saved.
      /// </summary>
      protected override object SaveViewState()
      {
        if (this.CurrentSortOrder != null) {
          ViewState["ProductsTableControl_OrderBy"] = this.CurrentSortOrder.ToXmlString();
        }
        ViewState["Page_Index"] = this.PageIndex;
        ViewState["Page_Size"] = this.PageSize;
        ViewState["DeletedRecordIds"] = this.DeletedRecordIds;
        return base.SaveViewState();
      }
      

      // User action requests ----------------------------------------------------------------

      public virtual void SetAddButton()
      {
      }

      /// <summary>
      /// Empty hooks called from DataBind. Override them to change how these buttons look or
      /// whether they are enabled.
      /// </summary>
      public virtual void SetDeleteButton()
      {
      }

      public virtual void SetActions1Button()
      {
      }

      /// <summary>
      /// Sets the expand-arrow image on the filters button. The cast requires the control with id
      /// Filters1Button to implement IThemeButtonWithArrow.
      /// </summary>
      public virtual void SetFilters1Button()
      {
        IThemeButtonWithArrow FiltersButton = (IThemeButtonWithArrow)BaseClasses.Utils.MiscUtils.FindControlRecursively(this, "Filters1Button");
                       FiltersButton.ArrowImage.ImageUrl = "../Images/ButtonExpandArrow.png";

      }

      /// <summary>
      /// Each pagination handler only changes paging state and sets DataChanged; Control_PreRender
      /// does the reload. On failure a handler sets ErrorOnPage, which also stops that reload, and
      /// shows the message as a script alert.
      /// </summary>
      public virtual void Pagination_FirstPage_Click(object sender, System.Web.UI.ImageClickEventArgs args)
      {
        try {
                                PageIndex = 0;
                    DataChanged = true;

      } catch (Exception ex) {
        this.Page.ErrorOnPage = true;
      
          BaseClasses.Utils.MiscUtils.RegisterJScriptAlert(this, "BUTTON_CLICK_MESSAGE", ex.Message);
      } finally {
      
      }

      }
      
      public virtual void Pagination_LastPage_Click(object sender, System.Web.UI.ImageClickEventArgs args)
      {
        try {
                                // The last page is worked out later in LoadData from the record
                                // count, because the total may not be known when the click is
                                // handled.
                                DisplayLastPage = true;
                    DataChanged = true;

      } catch (Exception ex) {
        this.Page.ErrorOnPage = true;
      
          BaseClasses.Utils.MiscUtils.RegisterJScriptAlert(this, "BUTTON_CLICK_MESSAGE", ex.Message);
      } finally {
      
      }

      }
      
      public virtual void Pagination_NextPage_Click(object sender, System.Web.UI.ImageClickEventArgs args)
      {
        try {
                                // No upper bound is checked here. An index past the end returns no
                                // records, and LoadData then switches to the last page.
                                PageIndex += 1;
                    DataChanged = true;

      } catch (Exception ex) {
        this.Page.ErrorOnPage = true;
      
          BaseClasses.Utils.MiscUtils.RegisterJScriptAlert(this, "BUTTON_CLICK_MESSAGE", ex.Message);
      } finally {
      
      }

      }
      public virtual void Pagination_PageSizeButton_Click(object sender, System.EventArgs args)
      {
        try {
                     
              DataChanged = true;
                      // Takes the new size from the pagination control and the page number typed
                      // into its CurrentPage box, converted from 1-based to 0-based. Non-numeric
                      // text throws and is reported as an alert. An index below 0 is clamped later
                      // by LoadData.
                      this.PageSize = this.Pagination.GetCurrentPageSize();

              int actPageIndex = System.Convert.ToInt32(this.Pagination.CurrentPage.Text) - 1;
              this.PageIndex = actPageIndex;

      } catch (Exception ex) {
        this.Page.ErrorOnPage = true;
      
          BaseClasses.Utils.MiscUtils.RegisterJScriptAlert(this, "BUTTON_CLICK_MESSAGE", ex.Message);
      } finally {
      
      }

      }
      
      public virtual void Pagination_PreviousPage_Click(object sender, System.Web.UI.ImageClickEventArgs args)
      {
        try {
                                // The page moves back and the grid reloads only when it is not
                                // already on the first page.
                                if (PageIndex > 0) {
                        PageIndex -= 1;
                        DataChanged = true;
                    }

      } catch (Exception ex) {
        this.Page.ErrorOnPage = true;
      
          BaseClasses.Utils.MiscUtils.RegisterJScriptAlert(this, "BUTTON_CLICK_MESSAGE", ex.Message);
      } finally {
      
      }

      }

      
    public virtual void AddButton_Click(object sender, System.Web.UI.ImageClickEventArgs args)
    {
      try {
                      DbUtils.StartTransaction();

                                // Requests one blank row. AddNewRecords inserts it at the top
                                // during the PreRender reload, and PreRender then moves focus to
                                // it. A failure rolls back through the page and shows an alert.
                                AddNewRecord = 1;
                    DataChanged = true;

      } catch (Exception ex) {
        this.Page.RollBackTransaction(sender);
        this.Page.ErrorOnPage = true;
      
          BaseClasses.Utils.MiscUtils.RegisterJScriptAlert(this, "BUTTON_CLICK_MESSAGE", ex.Message);
      } finally {
        DbUtils.EndTransaction();
      }

    }
    
    public virtual void DeleteButton_Click(object sender, System.Web.UI.ImageClickEventArgs args)
    {
      try {
                      DbUtils.StartTransaction();

                      // A page refresh that re-sends the click is ignored. Deletion is deferred:
                      // the selected rows are hidden and their ids queued until SaveData. If no
                      // row is selected, DeleteSelectedRecords throws and its message appears as
                      // an alert.
                      if (!this.Page.IsPageRefresh) {
              this.DeleteSelectedRecords(true);
                          this.SetFormulaControls();
            }

      } catch (Exception ex) {
        this.Page.RollBackTransaction(sender);
        this.Page.ErrorOnPage = true;
      
          BaseClasses.Utils.MiscUtils.RegisterJScriptAlert(this, "BUTTON_CLICK_MESSAGE", ex.Message);
      } finally {
        DbUtils.EndTransaction();
      }

    }
    
    public virtual void Actions1Button_Click(object sender, System.EventArgs args)
    {
      try {
                      
      } catch (Exception ex) {
        this.Page.ErrorOnPage = true;
      
          BaseClasses.Utils.MiscUtils.RegisterJScriptAlert(this, "BUTTON_CLICK_MESSAGE", ex.Message);
      } finally {
      
      }

    }
    
    public virtual void Filters1Button_Click(object sender, System.EventArgs args)
    {
      try {
                      
      } catch (Exception ex) {
        this.Page.ErrorOnPage = true;
      
          BaseClasses.Utils.MiscUtils.RegisterJScriptAlert(this, "BUTTON_CLICK_MESSAGE", ex.Message);
      } finally {
      
      }

    }
    
    /// <summary>
    /// Turns the selected dropdown value into a one-column ordering. Example: "UnitPrice Desc"
    /// becomes "UNITPRICE DESC". The last word, DESC, is the direction; the rest, "UNITPRICE", is
    /// matched case-insensitively against each column's Name and replaced by that column's
    /// InternalName. The ordering is then reset and the column added descending. The placeholder or
    /// an unknown name adds no column.
    /// </summary>
    protected virtual void OrderSort1_SelectedIndexChanged(object sender, System.EventArgs args) {
            string selValue = this.OrderSort1.SelectedValue.ToUpper();
            string[] arr = selValue.Split(' ');
            if(selValue != ""){
              // Removes the direction word and the trailing space, leaving only the column part of
              // the value.
              selValue = selValue.Replace(arr[arr.Length -1], "").TrimEnd();  
              foreach (BaseClasses.Data.BaseColumn tmpColumn in ProductsTable.GetColumns()) {
                if (tmpColumn.Name.ToUpper().Equals(selValue)){
                  selValue = tmpColumn.InternalName;
                }
              }
            }
            
            OrderByItem itm = CurrentSortOrder.Find(ProductsTable.GetColumnByName(selValue));
            if (itm == null || CurrentSortOrder.Items != null) {
              if (ProductsTable.GetColumnByName(selValue) != null) {
                CurrentSortOrder.Reset();
              }
              // A geographic ordering is replaced with a plain OrderBy before the chosen column is
              // added.
              if (CurrentSortOrder.GetType() == typeof(GeoOrderBy))
                this.CurrentSortOrder = new OrderBy(true, false);
              if (selValue != "--PLEASE_SELECT--" && ProductsTable.GetColumnByName(selValue) != null){
                if (arr[arr.Length -1].Contains("ASC")) {
                  CurrentSortOrder.Add(ProductsTable.GetColumnByName(selValue), OrderByItem.OrderDir.Asc);
                } else {
                  if (arr[arr.Length -1].Contains("DESC")) {
                    CurrentSortOrder.Add(ProductsTable.GetColumnByName(selValue), OrderByItem.OrderDir.Desc);
                  }
                }
              }
            }
        
                    // Set even when no column was added, so PreRender reloads with the reset or
                    // unchanged ordering.
                    DataChanged = true;
            
		}
          /// <summary>
          /// Counted lazily from the database on first read, with -1 as the not-yet-known sentinel.
          /// Setting the value also sets TotalPages from PageSize; for example, 25 records at
          /// PageSize 10 gives Ceiling(2.5) = 3 pages.
          /// </summary>
          public int TotalRecords {
            get {
              if (_TotalRecords < 0) {
                _TotalRecords = ProductsTable.GetRecordCount(CreateCompoundJoinFilter(), CreateWhereClause());
              }
              return _TotalRecords;
            }

            set {
              if (this.PageSize > 0) {
                this.TotalPages = System.Convert.ToInt32(Math.Ceiling(System.Convert.ToDouble(value) / System.Convert.ToDouble(this.PageSize)));
              }
              _TotalRecords = value;
            }
          }

          
          /// <summary>
          /// Computed from TotalRecords on first read while it is still -1, so reading it can
          /// trigger a count query.
          /// </summary>
          public int TotalPages {
            get {
              if (_TotalPages < 0)
                this.TotalPages = System.Convert.ToInt32(Math.Ceiling(System.Convert.ToDouble(this.TotalRecords) / System.Convert.ToDouble(this.PageSize)));
              return _TotalPages;
            }

            set {
              _TotalPages = value;
            }
          }

          /// <summary>
          /// -1 marks a total that is not yet known. BindPaginationControls keeps Next and Last
          /// enabled in that state, and LoadData sets both to 0 when it skips the query.
          /// </summary>
          protected int _TotalRecords = -1;
          protected int _TotalPages = -1;
    
          
          // Display the last page
          protected bool _DisplayLastPage = false;

          /// <summary>
          /// Set by the last-page button, and by LoadData when a page comes back with no created
          /// records. LoadData then takes PageIndex from the record count.
          /// </summary>
          public bool DisplayLastPage {
            get {
              return _DisplayLastPage;
            }

            set {
              _DisplayLastPage = value;
            }
          }

              /// <summary>
              /// Shared by CreateOrderBy, the sort dropdown handler, session and view state. It is
              /// first set in Control_Init and may be replaced by LoadViewState on postbacks.
              /// </summary>
              private BaseClasses.Data.OrderBy _CurrentSortOrder = null;
              public BaseClasses.Data.OrderBy CurrentSortOrder {
                get {
                  return _CurrentSortOrder;
                }
                set {
                  _CurrentSortOrder = value;
                }
              }
      //Get and Set DataSource
            public RESTfulAPI.Business.ProductsRecord[] DataSource
      {
        get
        {
          // Typed view over the base _DataSource. The cast throws if something other than a
          // ProductsRecord array was stored there.
          return (RESTfulAPI.Business.ProductsRecord[])_DataSource;
        }

        set
        {
          _DataSource = value;
        }

      }


      
        /// <summary>
        /// Each accessor searches this control's tree by id on every access, without caching. The
        /// casts expect the markup to contain controls of these types.
        /// </summary>
        public IThemeButtonWithArrow Actions1Button
        {
          get {
            return (IThemeButtonWithArrow)BaseClasses.Utils.MiscUtils.FindControlRecursively(this, "Actions1Button");
          }
        }
      
        public System.Web.UI.WebControls.ImageButton AddButton
        {
          get {
            return (System.Web.UI.WebControls.ImageButton)BaseClasses.Utils.MiscUtils.FindControlRecursively(this, "AddButton");
          }
        }
      
        public System.Web.UI.WebControls.ImageButton DeleteButton
        {
          get {
            return (System.Web.UI.WebControls.ImageButton)BaseClasses.Utils.MiscUtils.FindControlRecursively(this, "DeleteButton");
          }
        }
      
        public IThemeButtonWithArrow Filters1Button
        {
          get {
            return (IThemeButtonWithArrow)BaseClasses.Utils.MiscUtils.FindControlRecursively(this, "Filters1Button");
          }
        }
      
        public System.Web.UI.WebControls.DropDownList OrderSort1
        {
          get {
            return (System.Web.UI.WebControls.DropDownList)BaseClasses.Utils.MiscUtils.FindControlRecursively(this, "OrderSort1");
          }
        }
      
        public IPaginationModern Pagination
        {
          get {
            return (IPaginationModern)BaseClasses.Utils.MiscUtils.FindControlRecursively(this, "Pagination");
          }
        }
      
        public System.Web.UI.WebControls.Label SortByLabel1
        {
          get {
            return (System.Web.UI.WebControls.Label)BaseClasses.Utils.MiscUtils.FindControlRecursively(this, "SortByLabel1");
          }
        }
      
        public System.Web.UI.WebControls.CheckBox ToggleAll1
        {
          get {
            return (System.Web.UI.WebControls.CheckBox)BaseClasses.Utils.MiscUtils.FindControlRecursively(this, "ToggleAll1");
          }
        }
      
      /// <summary>
      /// Redirect URLs are expanded by the page, which passes this control along so that
      /// EvaluateExpressions below can supply the selected row.
      /// </summary>
      public override String ModifyRedirectUrl(String url, String arg, bool bEncrypt)
      {
          return Page.EvaluateExpressions(url, arg, bEncrypt, this);
      }

      public override String ModifyRedirectUrl(String url, String arg, bool bEncrypt, bool includeSession)
      {
          return Page.EvaluateExpressions(url, arg, bEncrypt, this, includeSession);
      }

      public override string EvaluateExpressions(string url, string arg, bool bEncrypt)
      {
          // Expands URL placeholders from the first selected row when AreAnyUrlParametersForMe
          // reports that the argument targets this control. A URL containing "{" with no row
          // selected throws the NoRecSelected error. A URL without braces and no selection is
          // expanded with a null record. URLs not meant for this control are returned unchanged.
          bool useArg = AreAnyUrlParametersForMe(url, arg);
          if (useArg) {
            ProductsTableControlRow recCtl = this.GetSelectedRecordControl();
            
            if(recCtl == null && url.IndexOf("{") >= 0) {
              throw new Exception(Page.GetResourceValue("Err:NoRecSelected", "RESTfulAPI"));
            }
    
            RESTfulAPI.Business.ProductsRecord rec = null;
                        if(recCtl != null) {
              rec = recCtl.GetRecord();
            }
            
            
            return this.EvaluateExpressions(url, arg, rec, bEncrypt);
          } else
            return url;
        }

      public override string EvaluateExpressions(string url, string arg, bool bEncrypt, bool includeSession)
      {
          bool useArg = AreAnyUrlParametersForMe(url, arg);
          if (useArg) {
            ProductsTableControlRow recCtl = this.GetSelectedRecordControl();
            
            if(recCtl == null && url.IndexOf("{") >= 0) {
              throw new Exception(Page.GetResourceValue("Err:NoRecSelected", "RESTfulAPI"));
            }
    
            RESTfulAPI.Business.ProductsRecord rec = null;
                        if(recCtl != null) {
              rec = recCtl.GetRecord();
            }
            
            // Same as the three-argument form, except that includeSession false routes to the
            // overload that takes false as its last argument.
            if (includeSession)
              return this.EvaluateExpressions(url, arg, rec, bEncrypt);
            else
              return this.EvaluateExpressions(url, arg, rec, bEncrypt, false);
          } else
            return url;
        }
        
      // Get the index of the selected item from the SELECTED RECORDS list
      public virtual int GetSelectedRecordIndex()
      {
        // Returns the position, counting hidden rows too, of the first row whose SelectRow1 box is
        // checked, or -1 when no box is checked.
        int counter = 0;
        
        foreach (ProductsTableControlRow recControl in this.GetRecordControls())
        {
          if (recControl.SelectRow1.Checked)
            return counter;
          counter += 1;
        }
        
        // No item was found so return -1 to indicate nothing is selected
        return -1;
      }

    

      // Get the currently selected record control
      public virtual ProductsTableControlRow GetSelectedRecordControl()
      {

          // Returns the first selected row in the order GetRecordControls gives, or null when
          // nothing is selected.
          ProductsTableControlRow[] selectedRecordControls = this.GetSelectedRecordControls();
        
          if (selectedRecordControls.Length == 0)
              return null;
          else 
              return selectedRecordControls[0];
      }
    
    // Get the currently selected record controls
      public virtual ProductsTableControlRow[] GetSelectedRecordControls()
      {
        
        // Rows without a SelectRow1 checkbox are skipped. The array element type is looked up by
        // its full name, so renaming the row class or its namespace means this string must change
        // as well.
        System.Collections.ArrayList selectedList = new System.Collections.ArrayList(25);
        foreach (ProductsTableControlRow recControl in this.GetRecordControls())
        {
          if (recControl.SelectRow1 != null && recControl.SelectRow1.Checked)
            {
                  selectedList.Add(recControl);
            }
        }
        return (ProductsTableControlRow[])selectedList.ToArray(System.Type.GetType("RESTfulAPI.UI.Controls.Add_Categories.ProductsTableControlRow"));
      }
    
      
      // Delete the currently selected records(s)
      public virtual void DeleteSelectedRecords(bool deferDeletion)
      {
        // With deferDeletion, selected rows that are already saved are added to DeletedRecordIds,
        // and every selected row, new ones included, is hidden and unchecked; nothing reaches the
        // database until SaveData. Without deferDeletion, each row is deleted at once and the grid
        // is flagged for a full reload.
        ProductsTableControlRow[] selectedList = this.GetSelectedRecordControls();

        // if no record is selected then throw an Exception
        if (selectedList.Length == 0)
          throw new Exception(Page.GetResourceValue("Err:NoRecSelected", "RESTfulAPI"));
          
        foreach (ProductsTableControlRow recControl in selectedList)
        {
          if (deferDeletion)
          {
            if (!recControl.IsNewRecord)
            {
              this.AddToDeletedRecordIds(recControl);
            }
            recControl.Visible = false;
            
            recControl.SelectRow1.Checked = false;
          }
          else
          {
            
                        recControl.Delete();
            this.DataChanged = true;
            this.ResetData = true;
          }
        }
      }

      // Returns an array of record controls for all the records on the page.
      // Use this method to perform an action on each record control.
      public virtual ProductsTableControlRow[] GetRecordControls()
      {

          // Collects every control with id ProductsTableControlRow under this one. The cast in the
          // foreach throws if a control with that id is of another type.
          Control[] ctrlArr = MiscUtils.FindControlsRecursively(this, "ProductsTableControlRow");

          List<ProductsTableControlRow> recCtrlList = new System.Collections.Generic.List<ProductsTableControlRow>(); ;
          foreach (ProductsTableControlRow recCtrl in ctrlArr)
          {
            recCtrlList.Add(recCtrl);
          }
          return recCtrlList.ToArray(); 
      }

      /// <summary>
      /// Hides Control.Page with the application page type, so calls such as GetResourceValue,
      /// ErrorOnPage and EvaluateExpressions work without casts. The cast throws if the control is
      /// hosted on a different page type.
      /// </summary>
      public new BaseApplicationPage Page
      {
         get
         {
            return (BaseApplicationPage)base.Page;
         }
      }
      
}

#endregion

}
