/*
 * Shows a paged, sortable list of Orders records limited to the sales rep whose record the page's
 * SalesRepRecordControl shows, and supports adding blank rows and deferred deletion of selected
 * rows. Init restores the sort order, page size and page index from session. Load attaches the
 * button and dropdown handlers. The handlers only change state such as PageIndex, DisplayLastPage,
 * AddNewRecord, CurrentSortOrder and DataChanged. The reload happens in PreRender, which calls
 * LoadData and then DataBind inside a transaction. Sort order, paging and the deleted-row id list
 * are kept across postbacks in view state and session, and rows marked for deletion stay hidden
 * until SaveData deletes them.
 */
#region "Imports"
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using BaseClasses;
using BaseClasses.Data;
using BaseClasses.Data.SqlProvider;
using BaseClasses.Utils;
using RESTfulAPI.Business;
using RESTfulAPI.Data;
using RESTfulAPI.UI;
#endregion

namespace RESTfulAPI.UI.Controls.Edit_SalesRep
{
#region "Class BaseOrdersTableControl"

/// <summary>
/// Its row controls are OrdersTableControlRow instances, each inside an item of the repeater named
/// OrdersTableControlRepeater and found by id at run time.
/// </summary>
public class BaseOrdersTableControl
        : BaseApplicationTableControl
{
        /// <summary>
        /// Hooks the page lifecycle handlers, so a derived class can override the protected virtual
        /// handlers without rewiring events.
        /// </summary>
        public BaseOrdersTableControl()
        {
          this.Init += new EventHandler(Control_Init);
          this.Load += new EventHandler(Control_Load);
          this.PreRender += new EventHandler(Control_PreRender);
          this.EvaluateFormulaDelegate = new BaseClasses.Data.DataSource.EvaluateFormulaDelegate(EvaluateFormula); // Point the delegate to the local version of the method.
        }

        /// <summary>
        /// Public so data sources can call back into this control's EvaluateFormula; the
        /// constructor assigns it before any event runs.
        /// </summary>
        public BaseClasses.Data.DataSource.EvaluateFormulaDelegate EvaluateFormulaDelegate;

        /// <summary>
        /// Backing store for ParentSelectedKeyValue; it holds whatever a caller assigns and is only
        /// read through that property.
        /// </summary>
        private string parentSelectedKeyValue;

        /// <summary>
        /// Comma-separated list of bracketed row ids, e.g. "[7],[9]". AddToDeletedRecordIds builds
        /// it, InDeletedRecordIds reads it, and it is carried in view state and session until
        /// SaveData clears it.
        /// </summary>
        private string _DeletedRecordIds;

        protected virtual void Control_Init(object sender, System.EventArgs e) {
          // Runs only on the first request. It seeds the sort dropdown, while later requests keep
          // the dropdown's own posted state.
          if(!Page.IsPostBack) {
            // Control Initializations
            // Initialize the table's current sort order

            // Set default sorting 
            
            string defaultSortOrder = "";

            // A default equal to the search placeholder text, whether literal or localized, counts
            // as no default and is cleared.
            if (BaseClasses.Utils.StringUtils.InvariantEquals(defaultSortOrder, "Search for", true) ||
              BaseClasses.Utils.StringUtils.InvariantEquals(defaultSortOrder, BaseClasses.Resources.AppResources.GetResourceValue("Txt:SearchForEllipsis", null), true))
            {
              defaultSortOrder = "";
            }

            // A dropdown value saved in session takes precedence over the design-time default.
            if (InSession(this.OrderSort2))
              defaultSortOrder = GetFromSession(this.OrderSort2); 
           // The item is added before it is selected because a DropDownList throws when
           // SelectedValue names a value that is not among its items.
           if (defaultSortOrder != null && defaultSortOrder != "")
            {
              // add the default sortbox values even if they aren't in our list already.
              OrderSort2.Items.Add(new ListItem(defaultSortOrder, defaultSortOrder));
              OrderSort2.SelectedValue = defaultSortOrder;
            }
          }

          // Runs on every request. On postbacks, LoadViewState can later replace this sort order
          // with the one kept in view state. With nothing saved, the sort is a fresh OrderBy(true,
          // false).
          if (InSession(this, "Order_By"))
            CurrentSortOrder = OrderBy.FromXmlString(GetFromSession(this, "Order_By", null));
          else
          {
            CurrentSortOrder = new OrderBy(true, false);}
          
          // The defaults apply when session has no value: page size 10 and first page 0. A
          // non-numeric session string makes Convert.ToInt32 throw.
          PageSize = Convert.ToInt32(GetFromSession(this, "Page_Size", "10"));
          PageIndex = Convert.ToInt32(GetFromSession(this, "Page_Index", "0"));
        }
        
        protected virtual void Control_Load(object sender, System.EventArgs e) {
          // Keeps the dropdown selection and the page path in session on every load, including
          // partial postbacks.
          SaveControlsToSession_Ajax(); 
          // The client-side confirm returns false when the user cancels, which stops the delete
          // postback from being sent.
          DeleteButton1.Attributes.Add("onClick", "return (confirm(\"" + this.Page.GetResourceValue("DeleteConfirm", "RESTfulAPI") + "\"));");
          // Handlers are attached during Load. ASP.NET raises postback click and change events
          // after Load, so these handlers still receive the current request's events.
          Pagination1.FirstPage.Click += new System.Web.UI.ImageClickEventHandler(Pagination1_FirstPage_Click);
          Pagination1.LastPage.Click += new System.Web.UI.ImageClickEventHandler(Pagination1_LastPage_Click);
          Pagination1.NextPage.Click += new System.Web.UI.ImageClickEventHandler(Pagination1_NextPage_Click);
          Pagination1.PageSizeButton.Click += new System.EventHandler(Pagination1_PageSizeButton_Click);
          Pagination1.PreviousPage.Click += new System.Web.UI.ImageClickEventHandler(Pagination1_PreviousPage_Click);
          this.AddButton1.Click += new ImageClickEventHandler(AddButton1_Click);
          this.DeleteButton1.Click += new ImageClickEventHandler(DeleteButton1_Click);
          this.Actions2Button.Button.Click += new EventHandler(Actions2Button_Click);
          this.Filters2Button.Button.Click += new EventHandler(Filters2Button_Click);
          this.OrderSort2.SelectedIndexChanged += new EventHandler(OrderSort2_SelectedIndexChanged);
        
        }
        
        /// <summary>
        /// Fills DataSource for the current page. It builds the join and where clauses, resolves
        /// the page index, and then either queries the database or rebuilds the rows already on
        /// screen when a row is being added. It falls back to the last page when the page is empty
        /// and finally prepends any new-record rows. PreRender calls it just before DataBind.
        /// </summary>
        public virtual void LoadData()
        {
          try { 
            CompoundFilter joinFilter = CreateCompoundJoinFilter(); 
          
            WhereClause wc = CreateWhereClause(); 
            // A where clause with RunQuery false, set when no saved sales rep is on the page,
            // means no database call is made at all.
            if(wc!= null && !wc.RunQuery) { 
              // The code to process search clause created a SQL where clause that 
              // will return no records. So we set DataSource to an empty array and
              // return without going to the database. 
              ArrayList recList = new ArrayList(0);
              this.DataSource = (OrdersRecord[])(recList.ToArray(typeof(OrdersRecord)));
              // New-record rows still get added, so a blank row requested by the add button
              // appears even in an empty list.
              AddNewRecords(); 
              // Totals of zero make BindPaginationControls disable the Next and Last buttons.
              this._TotalRecords = 0; 
              this._TotalPages = 0; 
              return;
            }
              
            OrderBy orderBy = CreateOrderBy(); 

          
            GetPageSize();
            // Computes the last page index from the record count. For example, 23 records at page
            // size 10 gives ceiling(2.3) = 3 pages, so PageIndex becomes 2. A count of 0 gives -1,
            // which the clamp below turns into 0.
            if (this.DisplayLastPage) {
              // A negative _TotalRecords means no count has been taken yet, so a count query runs
              // now.
              int count = _TotalRecords < 0 ? 
                          GetRecordCount(this.CreateCompoundJoinFilter(), CreateWhereClause()) : 
                          _TotalRecords;
              int pageCount = Convert.ToInt32(Math.Ceiling(Convert.ToDouble(count) / Convert.ToDouble(this.PageSize)));
              this.PageIndex = pageCount - 1;
            }
        
            // Clamps the index and size so that a negative index, e.g. from a blank current-page
            // box, and a zero size never reach the query.
            if(this.PageIndex < 0) this.PageIndex = 0;
            if(this.PageSize < 1) this.PageSize = 1;

            // If adding new records (applies to popup only), remove the existing records from data source and add to UI Data
            if (AddNewRecord > 0) {
            
              // While adding a row, no query runs. Each saved row re-reads its record and its
              // on-screen input, so the user's unsaved edits survive the rebuild. New rows are
              // skipped here because AddNewRecords re-creates them from their inputs.
              ArrayList recList = new ArrayList(0);
              foreach (OrdersTableControlRow recControl in this.GetRecordControls())
              {
                if (!recControl.IsNewRecord)  {
                  recControl.DataSource = recControl.GetRecord();
                  recControl.GetUIData();
                  recList.Add(recControl.DataSource);
                  // UIData is kept in the same order as DataSource, so DataBind can pair entry i
                  // with record i.
                  this.UIData.Add(recControl.PreservedUIData());
                }
              }
              Type recType = typeof(OrdersRecord);
              this.DataSource = (OrdersRecord[])(recList.ToArray(recType));
            } else {

            // The normal path fetches one page from the database using the current filter and sort
            // order.
            this.DataSource = GetRecords(joinFilter, wc, orderBy, this.PageIndex, this.PageSize);

            }
            // An empty page, such as after Next past the end or after deleting the last rows of a
            // page, triggers one reload with DisplayLastPage set. The DisplayLastPage check stops
            // a second recursion.
            if(BaseClasses.Utils.DbUtils.GetCreatedRecords(this.DataSource).Length == 0 && !DisplayLastPage) {
              DisplayLastPage = true;
               LoadData();         
            } else {
            AddNewRecords();
          }

          } 
          catch (Exception ex) {
            // The new exception's message adds the inner exception's message, and the inner
            // exception, which may be null, becomes its InnerException. PreRender catches it and
            // shows the message as an alert.
            string msg = ex.Message;   // to avoid .NET name shadowing warning.
            if (ex.InnerException != null)       
              msg += " InnerException: " + ex.InnerException.Message;
            throw new Exception(msg, ex.InnerException);
          }
        }

        /// <summary>
        /// With no extra columns listed, the query goes to OrdersTable.GetRecords. Otherwise a
        /// temporary OrdersTable instance is limited to the listed columns and queried directly.
        /// </summary>
        public virtual OrdersRecord[] GetRecords(BaseFilter join, WhereClause where, OrderBy orderBy, int pageIndex, int pageSize)
        {

            ColumnList columnList = new ColumnList();

            
            if (columnList.Count == 0)
            {
            return OrdersTable.GetRecords(join, where, orderBy, PageIndex, PageSize);
            }
            else
            {
                OrdersTable tempInstance = new OrdersTable();
                tempInstance.SelectedColumns.Clear();
                tempInstance.SelectedColumns.AddRange((System.Collections.ICollection)columnList);

                // remove the ORDER BY statement since the Sort columns are needed by the query.
                orderBy.ExpandForeignKeyColums = false;

                // The @ prefix lets the parameter named where be used as an identifier.
                System.Collections.ArrayList recordList = tempInstance.GetRecordList(join, @where.GetFilter(), (GroupBy)null, orderBy, pageIndex, pageSize);
                return recordList.ToArray(typeof(OrdersRecord)) as OrdersRecord[];
            }
        }

        /// <summary>
        /// Counts the rows that the same join and where clause would return, using the same
        /// column-list choice as GetRecords.
        /// </summary>
        public virtual int GetRecordCount(BaseFilter join, WhereClause where)
        {
            ColumnList columnList = new ColumnList();
            if (columnList.Count == 0)
      return OrdersTable.GetRecordCount(join, where);
            else
            {
                OrdersTable tempInstance = new OrdersTable();
                tempInstance.SelectedColumns.Clear();
                tempInstance.SelectedColumns.AddRange((System.Collections.ICollection)columnList);
                return (int)tempInstance.GetRecordListCount(join, where.GetFilter(), (GroupBy)null, (OrderBy)null);
            }
        }

        
        /// <summary>
        /// Binds the fetched records to the repeater and then to each row control, and refreshes
        /// the pagination and buttons. The session entries for sort, paging and deleted ids are
        /// removed on every bind, and from then on those values travel in view state.
        /// </summary>
        public override void DataBind() {
          base.DataBind();

          // Clear controls from the session.
          this.ClearControlsFromSession();

          // A null DataSource leaves the rows and pagination as they were.
          if (this.DataSource == null) return;
          
          // Fetches the foreign-key records for the whole page at once, before any row binds and
          // displays them.
          this.PreFetchForeignKeyValues();
        
        
          this.BindPaginationControls(); 

          // The repeater is found by id. If it is missing, the method returns before the sort
          // dropdown and buttons are set.
          Repeater rep = (Repeater)BaseClasses.Utils.MiscUtils.FindControlRecursively(this, "OrdersTableControlRepeater");
          if (rep == null) {
            return;
          }
          rep.DataSource = this.DataSource;
          rep.DataBind();
          // Repeater items are created from DataSource in the same order, so counter i pairs each
          // row control with DataSource[i] and UIData[i].
          int i = 0;
          OrdersTableControlRow recControl;
          foreach(RepeaterItem repItem in rep.Items)
          {
            recControl = (OrdersTableControlRow)(repItem.FindControl("OrdersTableControlRow"));
            recControl.DataSource = this.DataSource[i];
            // UIData can be shorter than DataSource, e.g. for freshly fetched pages. Those rows
            // get no previous UI data.
            if (this.UIData.Count > i) 
              recControl.PreviousUIData = this.UIData[i];
        
            recControl.DataBind();
            // Rows listed in DeletedRecordIds are bound but hidden, so a deferred deletion stays
            // out of view until SaveData runs.
            recControl.Visible = ! InDeletedRecordIds(recControl);
            i++;
        
          }

          this.SetOrderSort2();
          this.SetSortByLabel2();
          this.SetAddButton1();
          this.SetDeleteButton1();
          this.SetActions2Button();
          this.SetFilters2Button();

          this.SetFormulaControls();

          this.SetFilters2Button();
        
        }

        /// <summary>
        /// Empty hook that DataBind and the delete handler call so a derived class can refresh
        /// computed totals.
        /// </summary>
        public virtual void SetFormulaControls() {
        }
        
        /// <summary>
        /// Preloads the foreign-key records for four columns: CreatedBy, CustomerID, ShipVia and
        /// UpdatedBy.
        /// </summary>
        public void PreFetchForeignKeyValues() {
          if (this.DataSource == null) return;
          this.Page.PregetDfkaRecords(OrdersTable.CreatedBy, this.DataSource);
          this.Page.PregetDfkaRecords(OrdersTable.CustomerID, this.DataSource);
          this.Page.PregetDfkaRecords(OrdersTable.ShipVia, this.DataSource);
          this.Page.PregetDfkaRecords(OrdersTable.UpdatedBy, this.DataSource);
        }

                // To customize, override this method in RESTfulAPI.UI.Controls.Edit_SalesRep.BaseOrdersTableControl.
                public virtual void RegisterPostback() {
        }
        ///<summary>
        /// Evaluates a passed in formula applying the record as a context
        ///</summary>
        ///<param name="formula">A passed in formula in string format</param>
        ///<param name="dataSourceForEvaluate">The datasource (context) under which the formula will be evaluated.</param>
        ///<returns>The result from evaluating the passed in formula</returns>
        public virtual string EvaluateFormula(string formula, BaseClasses.Data.BaseRecord dataSourceForEvaluate, string format, System.Collections.Generic.IDictionary<string, object> variables, bool includeDS, FormulaEvaluator e)
        {
          // Evaluates formula against the given record. A supplied evaluator is reused, but its
          // variables are cleared first, so values from an earlier call never leak into this one.
          // The evaluator's CallingControl is this table control.
          if (e == null)
            e = new FormulaEvaluator();

          e.Variables.Clear();
          if (variables != null)
          {
            IEnumerator<KeyValuePair<string, object>> enumerator = variables.GetEnumerator();

            while (enumerator.MoveNext())
            {
              e.Variables.Add(enumerator.Current.Key, enumerator.Current.Value);
            }
          }

          e.DataSource = dataSourceForEvaluate;

          e.CallingControl = this;

          object o = e.Evaluate(formula);

          // A null result becomes an empty string. The format is applied only when the formula
          // does not already call Format(. For example, formula "Freight" with a format goes
          // through BaseFormulaUtilsGEN.Format, while "Format(Freight, ...)" returns the result's
          // ToString unchanged.
          if (o == null)
            return "";
          else if (!string.IsNullOrEmpty(format) && (string.IsNullOrEmpty(formula) || formula.IndexOf("Format(") < 0))
            return RESTfulAPI.Data.BaseFormulaUtilsGEN.Format(o, format);
          else
            return o.ToString();
      }

      /// <summary>
      /// Overload for Evaluatefunction that takes dataSourceForEvalute and formula as arguments.
      /// </summary>
      public virtual string EvaluateFormula(string formula, BaseClasses.Data.BaseRecord dataSourceForEvaluate, string format, IDictionary<string, object> variables, bool includeDS)
      {
        // The shorter overloads fill in the missing arguments: no format, no variables, includeDS
        // true and a new evaluator.
        return EvaluateFormula(formula, dataSourceForEvaluate, format, variables, includeDS, null);
      }

      public virtual string EvaluateFormula(string formula, BaseClasses.Data.BaseRecord dataSourceForEvaluate, string format, IDictionary<string, object> variables)
      {
        return EvaluateFormula(formula, dataSourceForEvaluate, format, variables, true, null);
      }

      public virtual string EvaluateFormula(string formula, BaseClasses.Data.BaseRecord dataSourceForEvaluate, string format)
      {
        return EvaluateFormula(formula, dataSourceForEvaluate, format, null, true, null);
      }

      public virtual string EvaluateFormula(string formula, BaseClasses.Data.BaseRecord dataSourceForEvaluate, IDictionary<string, object> variables, FormulaEvaluator e)
      {
        return EvaluateFormula(formula, dataSourceForEvaluate, null, variables, true, e);
      }

      public virtual string EvaluateFormula(string formula, BaseClasses.Data.BaseRecord dataSourceForEvaluate)
      {
        return EvaluateFormula(formula, dataSourceForEvaluate, null, null, true, null);
      }

      /// <summary>
      /// Evaluates with no record, so only variables and the calling control are available to the
      /// formula.
      /// </summary>
      public virtual string EvaluateFormula(string formula, bool includeDS)
      {
        return EvaluateFormula(formula, null, null, null, includeDS, null);
      }

      public virtual string EvaluateFormula(string formula)
      {
        return EvaluateFormula(formula, null, null, null, true, null);
      }
    
        /// <summary>
        /// Clears the sort dropdown, restores the sort order from session or falls back to a fresh
        /// OrderBy(true, false), and returns to the first page.
        /// </summary>
        public virtual void ResetControl() {
          this.OrderSort2.ClearSelection();

          // Initialize the table's current sort order
          this.CurrentSortOrder.Reset(); 
          
          if (InSession(this, "Order_By"))
            CurrentSortOrder = OrderBy.FromXmlString(GetFromSession(this, "Order_By", null));
          else
          {
            CurrentSortOrder = new OrderBy(true, false);}
          
          this.PageIndex = 0;
        
        }

        public virtual void ResetPageControl() {
          this.PageIndex = 0;
        }
        
        /// <summary>
        /// Sets the pagination display and enables or disables its buttons. It reads state that
        /// LoadData leaves behind, so it runs after LoadData, from DataBind.
        /// </summary>
        protected virtual void BindPaginationControls() {
          // Bind the buttons for RESTfulAPI.UI.Controls.Edit_SalesRep.OrdersTableControl pagination.
          if (BaseClasses.Utils.DbUtils.GetCreatedRecords(this.DataSource).Length > 0)
          {
             // The page number is shown 1-based. It reads 0 when the page holds no created
             // records.
             this.Pagination1.CurrentPage.Text = (this.PageIndex + 1).ToString();
          }
          else
          {
             this.Pagination1.CurrentPage.Text = "0"; 
          }
          this.Pagination1.PageSize.Text = this.PageSize.ToString();

          if (this.PageIndex == 0)
          {
            this.Pagination1.FirstPage.Enabled = false;
          }
          else
          {
            this.Pagination1.FirstPage.Enabled = true;
          }
          
          // A _TotalPages of -1 means no count has been taken, so Last and Next stay enabled
          // without running a count. Zero pages disables them. Otherwise they are disabled on the
          // final page, e.g. with TotalPages 3 and PageIndex 2.
          if (_TotalPages < 0)
            this.Pagination1.LastPage.Enabled = true;
          else if ( _TotalPages == 0)
            this.Pagination1.LastPage.Enabled = false;
          else
            this.Pagination1.LastPage.Enabled = !(this.PageIndex == (this.TotalPages - 1 ));
            
          if (_TotalPages < 0)
            this.Pagination1.NextPage.Enabled = true;
          else if (_TotalPages == 0)
            this.Pagination1.NextPage.Enabled = false;
          else
            this.Pagination1.NextPage.Enabled = !(this.PageIndex == (this.TotalPages-1 ));
            
          if (this.PageIndex == 0)
          {
            this.Pagination1.PreviousPage.Enabled = false;
          }
          else
          {
            this.Pagination1.PreviousPage.Enabled = true;
          }
        }

        /// <summary>
        /// Deletes the rows marked in DeletedRecordIds and saves every visible row. Hidden rows
        /// that are not marked for deletion are skipped.
        /// </summary>
        public virtual void SaveData() {
          // Iterate through all the controls. Deleted rows are removed, visible rows save their data.
          foreach(OrdersTableControlRow recCtl in this.GetRecordControls())
          {
            if(this.InDeletedRecordIds(recCtl))
            {
              recCtl.Delete();
            }
            else
            {
              if (recCtl.Visible)
              {
                recCtl.SaveData();
              }
            }
          }
          // make sure to set save data on true the next time the data is called
          DataChanged = true;
          ResetData = true;
          foreach(OrdersTableControlRow recCtl in this.GetRecordControls())
          {
            recCtl.IsNewRecord = false;
          }
          // Clearing the list makes previously hidden rows eligible to show again once they are
          // reloaded.
          this.DeletedRecordIds = null;
        }

        
        /// <summary>
        /// Returns an empty filter, so the query has no joins.
        /// </summary>
        public virtual CompoundFilter CreateCompoundJoinFilter() {
          CompoundFilter compoundTableJoin = new CompoundFilter();
          return compoundTableJoin;
        }
        
        /// <summary>
        /// Returns the same object the sort dropdown and view state update, not a copy.
        /// </summary>
        public virtual OrderBy CreateOrderBy() {
          // Initialize the table's current sort order
          return CurrentSortOrder;
        }
        public string ParentSelectedKeyValue
        {
          get
          {
            return parentSelectedKeyValue;
          }
          set
          {
            parentSelectedKeyValue = value;
          }
        }

        /// <summary>
        /// Limits the orders to the sales rep shown by the SalesRepRecordControl on the page. The
        /// InnerFilter of the shared OrdersTable.Instance is reset first so that no earlier filter
        /// stays applied.
        /// </summary>
        public virtual WhereClause CreateWhereClause()
        {
          // Create a where clause for the main object filter and perform the search, if search is enabled.
          OrdersTable.Instance.InnerFilter = null;
          WhereClause wc = new WhereClause();
          // CreateWhereClause() Compose the WHERE clause consiting of:
          // 1. Static clause defined at design time.
          // 2. User selected search criteria.
          // 3. User selected filter criteria.

      KeyValue SalesRepkeys = new KeyValue();
      // The search starts at the Page, so the parent record control can sit anywhere in the page's
      // control tree.
      RESTfulAPI.UI.Controls.Edit_SalesRep.SalesRepRecordControl SalesRepRecordControl = MiscUtils.FindControlRecursively(this.Page, "SalesRepRecordControl") as RESTfulAPI.UI.Controls.Edit_SalesRep.SalesRepRecordControl;
      // A parent that is missing or not yet saved (not IsCreated) has no usable SalesRepID, so the
      // clause is marked not to run and LoadData shows an empty list.
      if (SalesRepRecordControl != null && SalesRepRecordControl.GetRecord() != null && SalesRepRecordControl.GetRecord().IsCreated)
      {
        wc.iAND(OrdersTable.SalesRepID, BaseFilter.ComparisonOperator.EqualsTo, SalesRepRecordControl.GetRecord().SalesRepID.ToString());
        SalesRepkeys.AddElement( OrdersTable.SalesRepID.InternalName, SalesRepRecordControl.GetRecord().SalesRepID.ToString());
      }
      else
      {
        // no parent record selected, return no records
        wc.RunQuery = false; 
        return wc;
      }
          // Saves the sales rep key as XML in session for the search overload below. This runs
          // only on the filtered path, because the other path has already returned.
          HttpContext.Current.Session["OrdersTableControlWhereClause"] = SalesRepkeys.ToXmlString();

          return wc;
        
        }
        /// <summary>
        /// Rebuilds the sales rep filter from the key that the parameterless overload stored in
        /// session. If that entry is missing or is not a valid key XML, the clause has no
        /// condition.
        /// </summary>
        public virtual WhereClause CreateWhereClause(string searchText, string fromSearchControl, string AutoTypeAheadSearch, string AutoTypeAheadWordSeparators)
        {
          // Create a where clause for the main object filter and perform the search, if search is enabled.
          OrdersTable.Instance.InnerFilter = null;
          WhereClause wc = new WhereClause();
          // CreateWhereClause() Compose the WHERE clause consiting of:
          // 1. Static clause defined at design time.
          // 2. User selected search criteria.
          // 3. User selected filter criteria.
          string AppRelativeVirtualPath = (string)HttpContext.Current.Session["AppRelativeVirtualPath"];
          // Restore control level wide search values from the session

          string whereClause = HttpContext.Current.Session["OrdersTableControlWhereClause"] as string;

          if (whereClause != null && KeyValue.IsXmlKey(whereClause))
          {
            KeyValue keys = KeyValue.XmlToKey(whereClause);
            if (keys != null && keys.ContainsColumn(OrdersTable.SalesRepID))
            {
              wc.iAND(OrdersTable.SalesRepID, BaseFilter.ComparisonOperator.EqualsTo, keys.GetColumnValue(OrdersTable.SalesRepID).ToString());
            }

          }
          return wc;

        }


        /// <summary>
        /// Calls the full overload with stripHTML false.
        /// </summary>
        public virtual bool FormatSuggestions(string prefixText, string resultItem, int columnLength, string AutoTypeAheadDisplayFoundText, string autoTypeAheadSearch, string AutoTypeAheadWordSeparators, ArrayList resultList)
        {
          return FormatSuggestions(prefixText, resultItem, columnLength, AutoTypeAheadDisplayFoundText, autoTypeAheadSearch, AutoTypeAheadWordSeparators, resultList, false);
        }
        /// <summary>
        /// Builds a short display snippet of resultItem around prefixText, at most about
        /// columnLength characters and cut at whole words, according to the search mode and display
        /// mode. It adds the snippet to resultList unless it is empty or already present, and
        /// returns whether it was added.
        /// </summary>
        public virtual bool FormatSuggestions(string prefixText, string resultItem, int columnLength, string AutoTypeAheadDisplayFoundText, string autoTypeAheadSearch, string AutoTypeAheadWordSeparators, ArrayList resultList, bool stripHTML)
        {
          if (stripHTML)
          {
            prefixText = StringUtils.ConvertHTMLToPlainText(prefixText);
            resultItem = StringUtils.ConvertHTMLToPlainText(resultItem);
          }

          // Case-insensitive position of the prefix using current-culture upper-casing. It is -1
          // when the prefix is absent.
          int index = resultItem.ToUpper(System.Threading.Thread.CurrentThread.CurrentCulture).IndexOf(prefixText.ToUpper(System.Threading.Thread.CurrentThread.CurrentCulture));
          string substring = null;
          bool searchStringFound = false; // if a matching post-space substring is found.
          bool addToSuggestList = false; // if a result item has to be added to suggestions or not.
          //Is Only Beginning word reqd.
          if (StringUtils.InvariantLCase(autoTypeAheadSearch).Equals("wordsstartingwithsearchstring") && index != 0)
          {
            // Example: with separators "[ ]", prefix "ab" and item "xx abc", the match starts at
            // the space, at index 2.
            Regex wordsStartingWithSearchString = new Regex(AutoTypeAheadWordSeparators + Regex.Escape(prefixText), RegexOptions.IgnoreCase);
            if (wordsStartingWithSearchString.IsMatch(resultItem))
            {
              index = wordsStartingWithSearchString.Match(resultItem).Index;
              searchStringFound = true;
            }
            // When the match did not start on a space, a separator other than a space was matched.
            // The \S* pattern then moves index back to the start of the word that contains it.
            if (index >= 0 && resultItem[index].ToString() != " ") // reqd to bypass space char that may have been included in Regex pattern
            {
              Regex wordsThatEndWithSearchString = new Regex(@"\S*" + AutoTypeAheadWordSeparators + Regex.Escape(prefixText), RegexOptions.IgnoreCase);
              if (wordsThatEndWithSearchString.IsMatch(resultItem))
              {
                index = wordsThatEndWithSearchString.Match(resultItem).Index;
                searchStringFound = true;
              }
            }
          }//Is Only Beginning end

          // Continues only if the prefix is at the start, was found by a word match, or the mode
          // is anywhere-in-string. In that last mode an absent prefix is later rejected by the
          // check on the snippet.
          if (index == 0 || searchStringFound || StringUtils.InvariantLCase(autoTypeAheadSearch).Equals("anywhereinstring")) //Check if search string is found in any substring
          {
            if (StringUtils.InvariantLCase(AutoTypeAheadDisplayFoundText).Equals("atbeginningofmatchedstring"))
            {
              // In anywhere mode, index moves back to the start of the word containing the match.
              // For "xab" with prefix "ab", \S*ab matches from 0.
              Regex pattern = new Regex(@"\S*" + Regex.Escape(prefixText), RegexOptions.IgnoreCase);
              if (StringUtils.InvariantLCase(autoTypeAheadSearch).Equals("anywhereinstring") && pattern.IsMatch(resultItem))
              { // reqd bcoz index will reset to 0 even though the anywhereinstring condition demands not to
                index = pattern.Match(resultItem).Index;
                searchStringFound = true;
              }
              // If the text from index fits, it is all kept, e.g. length 30, index 5 and
              // columnLength 40 keeps Substring(5). Otherwise a forward window of columnLength
              // characters is cut at whole words.
              if (resultItem.Length - index <= columnLength) //if reqd string has no space after
              {
                if (index == 0) {
                  substring = resultItem;
                }
                else {
                  substring = resultItem.Substring(index); //prop reqd lengthyness done for this case.
                }
              }
              else
              {
                substring = StringUtils.GetSubstringWithWholeWords(resultItem, index, index + columnLength, StringUtils.Direction.Forward);
              }
            }
            else if (StringUtils.InvariantLCase(AutoTypeAheadDisplayFoundText).Equals("inmiddleofmatchedstring"))
            {
              // The window is centred on the match using half of columnLength on each side. For
              // example, columnLength 20 gives 10.
              int remainingLengthForAfterPostTags = columnLength / 2; // we retain only half of the chars on each side
              if (resultItem.Length <= columnLength) // if really small length has matched, then we return entire actual word,
              {
                substring = resultItem;
              }
              else
              {
                // A match near the end takes the last columnLength characters. A match within the
                // first half-window takes the first columnLength characters. Otherwise, e.g.
                // length 100 with index 50 and columnLength 20, the window runs from 40 to 60,
                // widened to whole words.
                if (index + prefixText.Length >= resultItem.Length - 1 || resultItem.Length - index < remainingLengthForAfterPostTags ) // search tag at the last part of string
                {
                  // we reqd the last columnLength number chars
                  substring = StringUtils.GetSubstringWithWholeWords(resultItem, resultItem.Length - 1 - columnLength, resultItem.Length - 1, StringUtils.Direction.Backward);
                }
                else if (index <= remainingLengthForAfterPostTags ) // search tag at the first part of string
                {
                  // we reqd the first columnLength number chars
                  substring = StringUtils.GetSubstringWithWholeWords(resultItem, 0, columnLength, StringUtils.Direction.Forward);
                }
                else // in the middle accomodating whole words
                {
                  // we reqd (columnLength / 2) number of only characters from both lides of search tag
                  substring = StringUtils.GetSubstringWithWholeWords(resultItem, index - remainingLengthForAfterPostTags, index - remainingLengthForAfterPostTags + columnLength, StringUtils.Direction.Both);
                }
              }
            }
            else if (StringUtils.InvariantLCase(AutoTypeAheadDisplayFoundText).Equals("atendofmatchedstring"))
            {
              // Moves index to the first whitespace after the match start, or to the end of the
              // text, so the snippet ends on a word boundary. For example, "alpha beta gamma" with
              // prefix "be" at 6 gives index 10, and with columnLength 20 the snippet is "alpha
              // beta".
              Regex whiteSpaceSeparator = new Regex(@"\s", RegexOptions.IgnoreCase);
              if (whiteSpaceSeparator.IsMatch(resultItem, index + 1))
              {
                index = whiteSpaceSeparator.Match(resultItem, index + 1).Index;
              }
              else
              { // no whitespace found, its the end.
                index = resultItem.Length;
              }
              if (index > resultItem.Length) index = resultItem.Length; // ensures no overflow
              if (index <= columnLength)
              {
                substring = resultItem.Substring(0, index); //prop reqd lengthyness done for this case.
              }
              else
              {
                // we reqd the columnLength chars before index
                substring = StringUtils.GetSubstringWithWholeWords(resultItem, index - columnLength, index, StringUtils.Direction.Backward);
              }
            }

            // if the searched string is not really found on the above given substring!!! Then move to next result. (ignore case is - I know)
            int tempIndex = substring.IndexOf(prefixText, StringComparison.CurrentCultureIgnoreCase);
            if (tempIndex < 0)
              return false;

            // Exclude Line Feed that may be present before the PostTag in resultText (reqd bcoz we r using RegExpValidator)

            Regex lineFeed = new Regex(@"(\r\n|\n)", RegexOptions.IgnoreCase);
            int lineFeedIndex = -1;
            if (lineFeed.IsMatch(substring, tempIndex))
            {
              lineFeedIndex = lineFeed.Match(substring, tempIndex).Index;
            }
            if (lineFeedIndex > -1)
            {
              substring = substring.Substring(0, lineFeedIndex);
            }
            //searching for Line Feeds from LHS
            Regex lineFeedFromLeft = new Regex(@"(\r\n|\n)", RegexOptions.IgnoreCase | RegexOptions.RightToLeft);
            int lineFeedIndexFromLeft = -1;
            if (lineFeedFromLeft.IsMatch(substring, tempIndex))
            {
              lineFeedIndexFromLeft = lineFeedFromLeft.Match(substring, tempIndex).Index;
            }
            if (lineFeedIndexFromLeft > -1)
            {
              substring = substring.Substring(lineFeedIndexFromLeft + lineFeedFromLeft.Match(substring, tempIndex).Length);
            }

            // Duplicates are skipped, so two items that give the same snippet add only one
            // suggestion.
            if (!string.IsNullOrEmpty(substring) && !resultList.Contains(substring))
            {
              resultList.Add(substring);
              addToSuggestList = true;
            }
          }
          return addToSuggestList;

        }

        
        /// <summary>
        /// Leaves PageSize unchanged. The page size is read from the pagination control only in the
        /// page-size button handler.
        /// </summary>
        protected virtual void GetPageSize() {
          if(Pagination1.PageSize.Text.Length > 0) {
            try {
            } catch (Exception) { 
            }
          }
        }

        /// <summary>
        /// Prepends rows for unsaved new records to DataSource and their UI state to UIData,
        /// keeping the two lists aligned. Unless ResetData is set, each visible new row is rebuilt
        /// into a fresh OrdersRecord from its inputs, with blank text and unselected lists left
        /// unset. Then AddNewRecord blank records are inserted at the top.
        /// </summary>
        protected virtual void AddNewRecords() {
          ArrayList newRecordList = new ArrayList();
          List<Hashtable> newUIData = new List<Hashtable>();
          
          // Add any new record rows
          if (!this.ResetData)
          {
            Repeater rep = (Repeater)MiscUtils.FindControlRecursively(this, "OrdersTableControlRepeater");
            if (rep == null)
            {
              return;
            }
            OrdersTableControlRow ctl;
            OrdersRecord rec;
            foreach (RepeaterItem repItem in rep.Items)
            {
              ctl = (OrdersTableControlRow)(repItem.FindControl("OrdersTableControlRow"));
              if (ctl.Visible && ctl.IsNewRecord) {
                rec = new OrdersRecord();
                if (MiscUtils.IsValueSelected(ctl.CreatedBy)) {
                  rec.Parse(ctl.CreatedBy.SelectedItem.Value, OrdersTable.CreatedBy);
                }
                if (ctl.CreatedOn.Text != "") {
                  rec.Parse(ctl.CreatedOn.Text, OrdersTable.CreatedOn);
                }
                if (MiscUtils.IsValueSelected(ctl.CustomerID)) {
                  rec.Parse(ctl.CustomerID.SelectedItem.Value, OrdersTable.CustomerID);
                }
                if (ctl.Freight.Text != "") {
                  rec.Parse(ctl.Freight.Text, OrdersTable.Freight);
                }
                if (ctl.OrderDate.Text != "") {
                  rec.Parse(ctl.OrderDate.Text, OrdersTable.OrderDate);
                }
                if (ctl.RequiredDate.Text != "") {
                  rec.Parse(ctl.RequiredDate.Text, OrdersTable.RequiredDate);
                }
                if (ctl.ShipAddress.Text != "") {
                  rec.Parse(ctl.ShipAddress.Text, OrdersTable.ShipAddress);
                }
                if (ctl.ShipCity.Text != "") {
                  rec.Parse(ctl.ShipCity.Text, OrdersTable.ShipCity);
                }
                if (ctl.ShipCountry.Text != "") {
                  rec.Parse(ctl.ShipCountry.Text, OrdersTable.ShipCountry);
                }
                if (ctl.ShipName.Text != "") {
                  rec.Parse(ctl.ShipName.Text, OrdersTable.ShipName);
                }
                if (ctl.ShippedDate.Text != "") {
                  rec.Parse(ctl.ShippedDate.Text, OrdersTable.ShippedDate);
                }
                if (ctl.ShipPostalCode.Text != "") {
                  rec.Parse(ctl.ShipPostalCode.Text, OrdersTable.ShipPostalCode);
                }
                if (ctl.ShipRegion.Text != "") {
                  rec.Parse(ctl.ShipRegion.Text, OrdersTable.ShipRegion);
                }
                if (MiscUtils.IsValueSelected(ctl.ShipVia)) {
                  rec.Parse(ctl.ShipVia.SelectedItem.Value, OrdersTable.ShipVia);
                }
                if (MiscUtils.IsValueSelected(ctl.UpdatedBy)) {
                  rec.Parse(ctl.UpdatedBy.SelectedItem.Value, OrdersTable.UpdatedBy);
                }
                if (ctl.UpdatedOn.Text != "") {
                  rec.Parse(ctl.UpdatedOn.Text, OrdersTable.UpdatedOn);
                }

                newUIData.Add(ctl.PreservedUIData());
                newRecordList.Add(rec);
              }
            }
          }
          // Add the requested blank new records
          for (int index = 1; index <= this.AddNewRecord; index++) {
              // Blank rows go before the rebuilt ones. For example, one rebuilt row, AddNewRecord
              // 1 and 10 fetched records give [blank, rebuilt, 10 fetched], 12 rows in all.
              newRecordList.Insert(0, new OrdersRecord());
              newUIData.Insert(0, new Hashtable());
          }
          // Reset so the blank row is added once. PreRender reads AddNewRecord before LoadData for
          // the same reason.
          this.AddNewRecord = 0;

          // Add new rows to the Data Source
          if (newRecordList.Count > 0) {
            // DataSource is always assigned by LoadData before this method is called, so it can
            // seed the list.
            ArrayList finalRecordList = new ArrayList(this.DataSource);
            finalRecordList.InsertRange(0, newRecordList);
            Type recType = typeof(OrdersRecord);
            this.DataSource = (OrdersRecord[])(finalRecordList.ToArray(recType));
          }
          // Add new rows to the UIData
          if (newUIData.Count > 0)    
            this.UIData.InsertRange(0, newUIData);
        }

        /// <summary>
        /// Marks a saved row for deferred deletion by appending its bracketed unique id. For
        /// example, ids 7 and then 9 give "[7],[9]".
        /// </summary>
        public void AddToDeletedRecordIds(OrdersTableControlRow rec)
        {
          if (rec.IsNewRecord)
            // If a new record has been marked for deletion, we can simply take it out
            // of the list of added records rather than marking it for deletion.
            // Since these situations are mutually exclusive, there is no  need to call
            // rec.Remove();
            return;

          if (this.DeletedRecordIds != null && this.DeletedRecordIds.Length > 0) {
            this.DeletedRecordIds += ",";
          }
          this.DeletedRecordIds += "[" + rec.RecordUniqueId + "]";

        }       

        /// <summary>
        /// The brackets keep the match exact, so id 1 does not match inside "[12]". An empty or
        /// null list marks nothing.
        /// </summary>
        protected virtual bool InDeletedRecordIds(OrdersTableControlRow rec) 
        {  
          if (this.DeletedRecordIds == null || this.DeletedRecordIds.Length == 0) {
            return(false);
          }
          return (this.DeletedRecordIds.IndexOf("[" + rec.RecordUniqueId + "]") >= 0);

        }
        
        public string DeletedRecordIds
        {
          get
          {
            return this._DeletedRecordIds;
          }
          set
          {
            this._DeletedRecordIds = value;
          }
        }

                // To customize, override this method in RESTfulAPI.UI.Controls.Edit_SalesRep.BaseOrdersTableControl.
                public virtual void SetSortByLabel2()
        {
        }
        /// <summary>
        /// Rebuilds the sort dropdown, keeping the currently selected value or else the one saved
        /// in session.
        /// </summary>
        public virtual void SetOrderSort2()
        {
              PopulateOrderSort2(MiscUtils.GetSelectedValue(OrderSort2, GetFromSession(OrderSort2)), 500);
        }

        /// <summary>
        /// The item values have the form "ColumnName Asc" or "ColumnName Desc", the format that
        /// OrderSort2_SelectedIndexChanged splits on the last space. The list is rebuilt in full on
        /// each call.
        /// </summary>
        protected virtual void PopulateOrderSort2(string selectedValue, int maxItems)
        {
            
          OrderSort2.Items.Clear();

          // Add the 'Please select' item since this is a dropdown
          OrderSort2.Items.Add(new ListItem(Page.ExpandResourceValue("{Txt:PleaseSelect}"), "--PLEASE_SELECT--"));
          // Add the ascending/descending items for this column
          OrderSort2.Items.Add(new ListItem(Page.ExpandResourceValue("Created By {Txt:Ascending}"), "CreatedBy Asc"));
          OrderSort2.Items.Add(new ListItem(Page.ExpandResourceValue("Created By {Txt:Descending}"), "CreatedBy Desc"));
          OrderSort2.Items.Add(new ListItem(Page.ExpandResourceValue("Customer {Txt:Ascending}"), "CustomerID Asc"));
          OrderSort2.Items.Add(new ListItem(Page.ExpandResourceValue("Customer {Txt:Descending}"), "CustomerID Desc"));
          OrderSort2.Items.Add(new ListItem(Page.ExpandResourceValue("Ship Address {Txt:Ascending}"), "ShipAddress Asc"));
          OrderSort2.Items.Add(new ListItem(Page.ExpandResourceValue("Ship Address {Txt:Descending}"), "ShipAddress Desc"));
          OrderSort2.Items.Add(new ListItem(Page.ExpandResourceValue("Ship City {Txt:Ascending}"), "ShipCity Asc"));
          OrderSort2.Items.Add(new ListItem(Page.ExpandResourceValue("Ship City {Txt:Descending}"), "ShipCity Desc"));
          OrderSort2.Items.Add(new ListItem(Page.ExpandResourceValue("Ship Country {Txt:Ascending}"), "ShipCountry Asc"));
          OrderSort2.Items.Add(new ListItem(Page.ExpandResourceValue("Ship Country {Txt:Descending}"), "ShipCountry Desc"));
          OrderSort2.Items.Add(new ListItem(Page.ExpandResourceValue("Ship Name {Txt:Ascending}"), "ShipName Asc"));
          OrderSort2.Items.Add(new ListItem(Page.ExpandResourceValue("Ship Name {Txt:Descending}"), "ShipName Desc"));
          OrderSort2.Items.Add(new ListItem(Page.ExpandResourceValue("Ship Postal Code {Txt:Ascending}"), "ShipPostalCode Asc"));
          OrderSort2.Items.Add(new ListItem(Page.ExpandResourceValue("Ship Postal Code {Txt:Descending}"), "ShipPostalCode Desc"));
          OrderSort2.Items.Add(new ListItem(Page.ExpandResourceValue("Ship Region {Txt:Ascending}"), "ShipRegion Asc"));
          OrderSort2.Items.Add(new ListItem(Page.ExpandResourceValue("Ship Region {Txt:Descending}"), "ShipRegion Desc"));
          OrderSort2.Items.Add(new ListItem(Page.ExpandResourceValue("Ship Via {Txt:Ascending}"), "ShipVia Asc"));
          OrderSort2.Items.Add(new ListItem(Page.ExpandResourceValue("Ship Via {Txt:Descending}"), "ShipVia Desc"));
          OrderSort2.Items.Add(new ListItem(Page.ExpandResourceValue("Updated By {Txt:Ascending}"), "UpdatedBy Asc"));
          OrderSort2.Items.Add(new ListItem(Page.ExpandResourceValue("Updated By {Txt:Descending}"), "UpdatedBy Desc"));
          try
          {
            // A value that cannot be selected is ignored instead of failing the bind.
            MiscUtils.SetSelectedValue(OrderSort2, selectedValue);
          }
          catch {}
          // A selected value that is not among the items is cleared.
          if (OrderSort2.SelectedValue != null && OrderSort2.Items.FindByValue(OrderSort2.SelectedValue) == null) OrderSort2.SelectedValue = null;

        }
        

        /// <summary>
        /// Reloads and rebinds just before rendering, and only when no error was flagged and the
        /// page was refreshed, changed or reset. Any exception is shown as a client alert, and the
        /// transaction is ended in all cases.
        /// </summary>
        protected virtual void Control_PreRender(object sender, EventArgs e) {
          try {

          DbUtils.StartTransaction();
          this.RegisterPostback();
          
          if (!this.Page.ErrorOnPage && (this.Page.IsPageRefresh || this.DataChanged || this.ResetData)) {
            // Read before LoadData, because AddNewRecords resets AddNewRecord to 0.
            bool wasNewRecord = this.AddNewRecord > 0;
              this.LoadData();
            this.DataBind();


              if (wasNewRecord) this.SetFocusToAddedRow();
          }

          } catch (Exception ex) {
            MiscUtils.RegisterJScriptAlert(this, "BUTTON_CLICK_MESSAGE", ex.Message);
          } finally {
            DbUtils.EndTransaction();
          }
        
        }

        // Focuses on the first editable control of a new row
        protected virtual void SetFocusToAddedRow() {
          // New rows come first in the repeater, so the first new row found is the newest one.
          // Focus goes to its first visible editable direct child, and UpdatePanel1 is refreshed
          // so the focus takes effect on a partial postback.
          Repeater repeater = (Repeater)this.FindControl("OrdersTableControlRepeater");
          if (repeater == null || repeater.Items.Count == 0) return;

          foreach (RepeaterItem repItem in repeater.Items)
          {
            OrdersTableControlRow ctl = (OrdersTableControlRow)(repItem.FindControl("OrdersTableControlRow"));
            if (ctl.IsNewRecord) {
              foreach (Control c in ctl.Controls) {
                if (c.Visible && this.Page.IsControlEditable(c, false))
                {
                  c.Focus();
                  UpdatePanel panel = (UpdatePanel)this.Page.FindControlRecursively("UpdatePanel1");
                  if (panel != null) panel.Update();
                  return;
                }
              }
              // Stops after the first new row even if it has no editable control.
              return;
            }
          }

        }

        /// <summary>
        /// The session keys written here are the ones Init reads and ClearControlsFromSession
        /// removes, so all three places must stay in step.
        /// </summary>
        protected override void SaveControlsToSession() {
          // Save filter controls to values to session.
          base.SaveControlsToSession();
          
          this.SaveToSession(this.OrderSort2, this.OrderSort2.SelectedValue);
          
        
          if (this.CurrentSortOrder != null) {
            this.SaveToSession(this, "Order_By", this.CurrentSortOrder.ToXmlString());
          }
              
          this.SaveToSession(this, "Page_Index", this.PageIndex.ToString());
          this.SaveToSession(this, "Page_Size", this.PageSize.ToString());
          
          this.SaveToSession(this, "DeletedRecordIds", this.DeletedRecordIds);
        }

        /// <summary>
        /// Lighter save used on every Load. It stores only the dropdown value and the page's
        /// virtual path.
        /// </summary>
        protected void SaveControlsToSession_Ajax() {
          this.SaveToSession(this.OrderSort2, this.OrderSort2.SelectedValue);
          HttpContext.Current.Session["AppRelativeVirtualPath"] = this.Page.AppRelativeVirtualPath;
        }

 
        
        /// <summary>
        /// Called from DataBind. After it runs, Init falls back to the defaults unless
        /// SaveControlsToSession writes the values again.
        /// </summary>
        protected override void ClearControlsFromSession() {
          // Clear filter controls values from the session.
          base.ClearControlsFromSession();
          
          RemoveFromSession(this.OrderSort2);
          
          RemoveFromSession(this, "Order_By");
          RemoveFromSession(this, "Page_Index");
          RemoveFromSession(this, "Page_Size");
          
          RemoveFromSession(this, "DeletedRecordIds");
        }
    
        /// <summary>
        /// Restores the sort order, page index, page size and deleted ids from the keys written by
        /// SaveViewState. Without a saved sort order it uses a fresh OrderBy(true, false).
        /// </summary>
        protected override void LoadViewState(object savedState) {
          base.LoadViewState(savedState);

          string orderByStr = (string)ViewState["OrdersTableControl_OrderBy"];
          if (orderByStr != null && orderByStr.Length > 0) {
            CurrentSortOrder = OrderBy.FromXmlString(orderByStr);
          }
          else {
            CurrentSortOrder = new OrderBy(true, false);}

          // A pagination summary box reading "Infinite Pagination" means the page index is not
          // restored from view state.
          Control ctl=this.FindControl("Pagination1");
          string pageViewMode="";
          if (ctl!=null) {
            Control lbl=ctl.FindControl("_Summary");
            if (lbl!=null) {
              if (((TextBox)(lbl)).Text=="Infinite Pagination") {
                pageViewMode="Infinite Pagination";
              }
            }
          }

          if (!pageViewMode.Equals("Infinite Pagination")) {
            string pageIndex = Convert.ToString(ViewState["Page_Index"]);
            if (pageIndex != null) {
              PageIndex = Convert.ToInt32(pageIndex);
            }
          }

          string pageSize = Convert.ToString(ViewState["Page_Size"]);
          if (pageSize != null) {
            PageSize = Convert.ToInt32(pageSize);
          }        
                    
          // Restoring the list keeps rows marked for deferred deletion hidden across postbacks
          // until SaveData.
          DeletedRecordIds = (string)ViewState["DeletedRecordIds"];
          
        }

        /// <summary>
        /// The values are stored before base.SaveViewState runs, so they are included in the state
        /// it returns.
        /// </summary>
        protected override object SaveViewState() {
          // Save pagination state.
          if (this.CurrentSortOrder != null) {
            ViewState["OrdersTableControl_OrderBy"] = this.CurrentSortOrder.ToXmlString();
          }

          ViewState["Page_Index"] = PageIndex;
          ViewState["Page_Size"] = PageSize;
            
          ViewState["DeletedRecordIds"] = this.DeletedRecordIds;
          
          return(base.SaveViewState());
        }
      /// <summary>
      /// Empty hooks that DataBind calls so a derived class can show, hide or enable each button.
      /// </summary>
      public virtual void SetAddButton1()
      {
      }
      
      public virtual void SetDeleteButton1()
      {
      }
      
      public virtual void SetActions2Button()
      {
      }
      
      public virtual void SetFilters2Button()
      {
        // Points the Filters2 button's arrow image at a path one folder up from the page.
        IThemeButtonWithArrow b=(IThemeButtonWithArrow)(MiscUtils.FindControlRecursively(this, "Filters2Button"));
        b.ArrowImage.ImageUrl = "../" + "Images/ButtonExpandArrow.png";
      }
      
      /// <summary>
      /// The pagination handlers only change state and set DataChanged. The actual reload happens
      /// in PreRender.
      /// </summary>
      public virtual void Pagination1_FirstPage_Click(object sender, System.Web.UI.ImageClickEventArgs args)
      {
        try { 

          this.PageIndex = 0;
          DataChanged = true;
        } catch (Exception ex) {
          this.Page.ErrorOnPage = true;
          MiscUtils.RegisterJScriptAlert(this, "BUTTON_CLICK_MESSAGE", ex.Message);
        } finally {
        }
      }
      
      public virtual void Pagination1_LastPage_Click(object sender, System.Web.UI.ImageClickEventArgs args)
      {
        try { 

          // Tells LoadData to compute the last page index from the record count.
          DisplayLastPage = true;
          DataChanged = true;
        } catch (Exception ex) {
          this.Page.ErrorOnPage = true;
          MiscUtils.RegisterJScriptAlert(this, "BUTTON_CLICK_MESSAGE", ex.Message);
        } finally {
        }
      }
      
      public virtual void Pagination1_NextPage_Click(object sender, System.Web.UI.ImageClickEventArgs args)
      {
        try { 
          // There is no upper bound here. A page past the end comes back empty, and LoadData then
          // switches to the last page.
          this.PageIndex += 1;
          DataChanged = true;
        } catch (Exception ex) {
          this.Page.ErrorOnPage = true;
          MiscUtils.RegisterJScriptAlert(this, "BUTTON_CLICK_MESSAGE", ex.Message);
        } finally {
        }
      }
      
      public virtual void Pagination1_PageSizeButton_Click(object sender, System.EventArgs args)
      {
        try { 

          DataChanged = true;
          // The current-page box is 1-based, so its text minus one gives the index. A text of "0"
          // gives -1, which LoadData clamps to 0, and non-numeric text raises an alert.
          this.PageSize = Pagination1.GetCurrentPageSize();
          this.PageIndex = Convert.ToInt32(Pagination1.CurrentPage.Text) - 1;
        } catch (Exception ex) {
          this.Page.ErrorOnPage = true;
          MiscUtils.RegisterJScriptAlert(this, "BUTTON_CLICK_MESSAGE", ex.Message);
        } finally {
        }
      }
      
      public virtual void Pagination1_PreviousPage_Click(object sender, System.Web.UI.ImageClickEventArgs args)
      {
        try { 
          // Going back is ignored on the first page, and no reload is requested.
          if (this.PageIndex > 0)  {
            this.PageIndex -= 1;
            DataChanged = true;
          }
        } catch (Exception ex) {
          this.Page.ErrorOnPage = true;
          MiscUtils.RegisterJScriptAlert(this, "BUTTON_CLICK_MESSAGE", ex.Message);
        } finally {
        }
      }
      
      public virtual void AddButton1_Click(object sender, System.Web.UI.ImageClickEventArgs args)
      {
        try { 
          DbUtils.StartTransaction();
          // Makes LoadData rebuild the current rows without a query and AddNewRecords put one
          // blank row at the top.
          this.AddNewRecord = 1;
          DataChanged = true;


        } catch (Exception ex) {
          this.Page.RollBackTransaction(sender);
          this.Page.ErrorOnPage = true;
          MiscUtils.RegisterJScriptAlert(this, "BUTTON_CLICK_MESSAGE", ex.Message);
        } finally {
          DbUtils.EndTransaction();
        }
      }
        public virtual void DeleteButton1_Click(object sender, System.Web.UI.ImageClickEventArgs args)
      {
        try { 
          DbUtils.StartTransaction();
          // Skipped on a page refresh, so a resubmitted request does not delete again. Rows are
          // only hidden and listed here, and SaveData performs the delete.
          if(!this.Page.IsPageRefresh) {
            this.DeleteSelectedRecords(true);

            SetFormulaControls();
          }
        } catch (Exception ex) {
          this.Page.RollBackTransaction(sender);
          this.Page.ErrorOnPage = true;
          MiscUtils.RegisterJScriptAlert(this, "BUTTON_CLICK_MESSAGE", ex.Message);
        } finally {
          DbUtils.EndTransaction();
        }
      }
      
      public virtual void Actions2Button_Click(object sender, System.EventArgs args)
      {
        try { 
        } catch (Exception ex) {
          this.Page.ErrorOnPage = true;
          MiscUtils.RegisterJScriptAlert(this, "BUTTON_CLICK_MESSAGE", ex.Message);
        } finally {
        }
      }
      
      public virtual void Filters2Button_Click(object sender, System.EventArgs args)
      {
        try { 
        } catch (Exception ex) {
          this.Page.ErrorOnPage = true;
          MiscUtils.RegisterJScriptAlert(this, "BUTTON_CLICK_MESSAGE", ex.Message);
        } finally {
        }
      }
      
      /// <summary>
      /// Applies the chosen dropdown item as the only sort column. For example, "ShipCity Asc" is
      /// upper-cased to "SHIPCITY ASC" and split, "ASC" is removed to leave "SHIPCITY", and that is
      /// mapped to the column's internal name.
      /// </summary>
      protected virtual void OrderSort2_SelectedIndexChanged(object sender, System.EventArgs args)
      {
        string order = this.OrderSort2.SelectedValue.ToUpper();
        string[] splitOrder = order.Split(new char[] {' '});

        // "--PLEASE_SELECT--" has no space, so its single token is the whole value, and removing
        // it leaves order empty.
        if (order != "") {
          order = order.Replace(splitOrder[splitOrder.Length - 1], "").TrimEnd();
          foreach (BaseColumn availableColumn in BaseOrdersTable.GetColumns()) {
            if (availableColumn.Name.ToUpper().Equals(order)) {
              order = availableColumn.InternalName;
            }
          }
        }

        OrderByItem item = this.CurrentSortOrder.Find(BaseOrdersTable.GetColumnByName(order));
        // Runs when the column is not yet in the sort order or the sort order has an Items
        // collection. A known column resets the order, and a GeoOrderBy is replaced by a plain
        // OrderBy.
        if (item == null || this.CurrentSortOrder.Items != null) {
          if (BaseOrdersTable.GetColumnByName(order) != null) {
            this.CurrentSortOrder.Reset();
          }
          if (this.CurrentSortOrder.GetType() == typeof(BaseClasses.Data.GeoOrderBy))
            this.CurrentSortOrder = new OrderBy(true, false);
          if (order != "--PLEASE_SELECT--" && BaseOrdersTable.GetColumnByName(order) != null) {
            // The direction comes from the last token. A value with neither ASC nor DESC adds no
            // column.
            if (splitOrder[splitOrder.Length - 1].Contains("ASC")) {
              CurrentSortOrder.Add(BaseOrdersTable.GetColumnByName(order), OrderByItem.OrderDir.Asc);
            } else if (splitOrder[splitOrder.Length - 1].Contains("DESC")) {
              CurrentSortOrder.Add(BaseOrdersTable.GetColumnByName(order), OrderByItem.OrderDir.Desc);
            }
          }
        }

        // Makes PreRender reload with the new order.
        DataChanged = true;
      }
      
      /// <summary>
      /// A value of -1 means not yet counted. The getter then counts once with the same join and
      /// where clause that LoadData uses.
      /// </summary>
      protected int _TotalRecords = -1;
      public int TotalRecords
      {
        get
        {
          if(_TotalRecords < 0)
          {
            _TotalRecords = BaseOrdersTable.GetRecordCount(this.CreateCompoundJoinFilter(), this.CreateWhereClause());
          }
          return _TotalRecords;
        }
        set
        {
          // Setting a total also sets TotalPages, e.g. 23 records at page size 10 gives 3.
          if (this.PageSize > 0)
          {

            this.TotalPages = Convert.ToInt32(Math.Ceiling(Convert.ToDouble(value) / Convert.ToDouble(PageSize)));
          }
          _TotalRecords = value;
        }
      }


      protected int _TotalPages = -1;
      public int TotalPages
      {
        get
        {
          // Derived lazily from TotalRecords. PageSize is at least 1 once LoadData has clamped it.
          if (_TotalPages < 0) 
            this.TotalPages = Convert.ToInt32(Math.Ceiling(Convert.ToDouble(this.TotalRecords) / Convert.ToDouble(PageSize)));

          return _TotalPages;
        }
        set
        {
          _TotalPages = value;
        }
      }

      protected bool _DisplayLastPage = false;
      /// <summary>
      /// Set by the Last button or by an empty page in LoadData, and read there to move to the last
      /// page.
      /// </summary>
      public bool DisplayLastPage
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

      private OrderBy _CurrentSortOrder = null;
      /// <summary>
      /// The sort order used by the query. The dropdown handler and view state restore update it.
      /// </summary>
      public OrderBy CurrentSortOrder
      {
        get
        {
          return _CurrentSortOrder;
        }
        set
        {
          _CurrentSortOrder = value;      
        }
      }

      /// <summary>
      /// Typed view over the base class's _DataSource. A value of another array type would fail the
      /// cast.
      /// </summary>
      public OrdersRecord[] DataSource
      {
        get
        {
          return (OrdersRecord[])(this._DataSource);
        }
        set
        {
          _DataSource = value;
        }
      }
      
      /// <summary>
      /// Each accessor searches the control tree on every call. A missing control yields null, and
      /// a control of a different type throws on the cast.
      /// </summary>
      public RESTfulAPI.UI.IThemeButtonWithArrow Actions2Button
      {
        get
        {
          return ((RESTfulAPI.UI.IThemeButtonWithArrow)(MiscUtils.FindControlRecursively(this, "Actions2Button")));
        }
      }
      
      public System.Web.UI.WebControls.ImageButton AddButton1
      {
        get
        {
          return ((System.Web.UI.WebControls.ImageButton)(MiscUtils.FindControlRecursively(this, "AddButton1")));
        }
      }
      
      public System.Web.UI.WebControls.ImageButton DeleteButton1
      {
        get
        {
          return ((System.Web.UI.WebControls.ImageButton)(MiscUtils.FindControlRecursively(this, "DeleteButton1")));
        }
      }
      
      public RESTfulAPI.UI.IThemeButtonWithArrow Filters2Button
      {
        get
        {
          return ((RESTfulAPI.UI.IThemeButtonWithArrow)(MiscUtils.FindControlRecursively(this, "Filters2Button")));
        }
      }
      
      public System.Web.UI.WebControls.DropDownList OrderSort2
      {
        get
        {
          return ((System.Web.UI.WebControls.DropDownList)(MiscUtils.FindControlRecursively(this, "OrderSort2")));
        }
      }
      
      public RESTfulAPI.UI.IPaginationModern Pagination1
      {
        get
        {
          return ((RESTfulAPI.UI.IPaginationModern)(MiscUtils.FindControlRecursively(this, "Pagination1")));
        }
      }
      
      public System.Web.UI.WebControls.Label SortByLabel2
      {
        get
        {
          return ((System.Web.UI.WebControls.Label)(MiscUtils.FindControlRecursively(this, "SortByLabel2")));
        }
      }
      
      public System.Web.UI.WebControls.CheckBox ToggleAll2
      {
        get
        {
          return ((System.Web.UI.WebControls.CheckBox)(MiscUtils.FindControlRecursively(this, "ToggleAll2")));
        }
      }

      /// <summary>
      /// Expressions in the redirect URL are evaluated by the page with this control as their
      /// context.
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
      /// When the URL has parameters for this control, values come from the first selected row's
      /// record. A placeholder with no row selected throws a localized error, and without
      /// placeholders a null record is passed on.
      /// </summary>
      public override string EvaluateExpressions(string url, string arg, bool bEncrypt)
      {
        //replaces the expressions of form {ColumnName} in url with the URLEncoded value of the column.
        bool matched = this.AreAnyUrlParametersForMe(url, arg);
        if(matched) {
          OrdersTableControlRow recCtl = this.GetSelectedRecordControl();
        
          if (recCtl == null && url.IndexOf("{") >= 0) {
              // Localization.
            throw new Exception(Page.GetResourceValue("Err:NoRecSelected", "RESTfulAPI"));
          }
          OrdersRecord rec = null;
          if(recCtl != null) {
            rec = recCtl.GetRecord();
          }
          return EvaluateExpressions(url, arg, rec, bEncrypt);
        }
        return url;
      }
      public override string EvaluateExpressions(string url, string arg, bool bEncrypt, bool includeSession)
      {
        //replaces the expressions of form {ColumnName} in url with the URLEncoded value of the column.
        bool matched = this.AreAnyUrlParametersForMe(url, arg);
        if(matched) {
          OrdersTableControlRow recCtl = this.GetSelectedRecordControl();
        
          if (recCtl == null && url.IndexOf("{") >= 0) {
              // Localization.
            throw new Exception(Page.GetResourceValue("Err:NoRecSelected", "RESTfulAPI"));
          }
          OrdersRecord rec = null;
          if(recCtl != null) {
            rec = recCtl.GetRecord();
          }
          // When includeSession is false, the overload taking false is called, and session values
          // are not used in the evaluation.
          if (includeSession) {
            return EvaluateExpressions(url, arg, rec, bEncrypt);
          }
          else {
            return EvaluateExpressions(url, arg, rec, bEncrypt, false);
          }
        }
        return url;
      }

      /// <summary>
      /// Position of the first checked row among all row controls, hidden ones included. It is -1
      /// when no row is checked.
      /// </summary>
      public virtual int GetSelectedRecordIndex()
      {
        int counter = 0;
        foreach (OrdersTableControlRow recControl in this.GetRecordControls())
        {
          if (recControl.SelectRow2.Checked)
          {
            return counter;
          }
          counter += 1;
        }
        return -1;
      }
          
      public virtual OrdersTableControlRow GetSelectedRecordControl()
      {
        OrdersTableControlRow[] selectedList = this.GetSelectedRecordControls();
        if(selectedList.Length == 0) {
        return null;
        }
        return selectedList[0];
      }

      /// <summary>
      /// Rows whose SelectRow2 checkbox is missing count as unselected. The result follows the
      /// order of the rows in the control tree.
      /// </summary>
      public virtual OrdersTableControlRow[] GetSelectedRecordControls()
      {
        
        ArrayList selectedList = new ArrayList(25);
        foreach (OrdersTableControlRow recControl in this.GetRecordControls())
        {
          if (recControl.SelectRow2 != null &&
            recControl.SelectRow2.Checked)
          {
            selectedList.Add(recControl);
          }
        }
        return (OrdersTableControlRow[])(selectedList.ToArray(Type.GetType("RESTfulAPI.UI.Controls.Edit_SalesRep.OrdersTableControlRow")));
      }


      /// <summary>
      /// Throws a localized error when nothing is selected. A deferred deletion hides the row,
      /// unchecks it and records a saved row's id, while a new row is only hidden. An immediate
      /// deletion deletes each row right away and asks for a full reload.
      /// </summary>
      public virtual void DeleteSelectedRecords(bool deferDeletion)
      {
        
        OrdersTableControlRow[] recList = this.GetSelectedRecordControls();
        if (recList.Length == 0) {
          // Localization.
          throw new Exception(Page.GetResourceValue("Err:NoRecSelected", "RESTfulAPI"));
        }
        
        foreach (OrdersTableControlRow recCtl in recList)
        {
          if(deferDeletion) {
            if(!recCtl.IsNewRecord) {
              this.AddToDeletedRecordIds(recCtl);
            }
            recCtl.Visible = false;

            recCtl.SelectRow2.Checked = false;
          } else {
            
            recCtl.Delete();
            
            DataChanged = true;
            ResetData = true;
          }
        }
      }
          
          /// <summary>
          /// Collects every descendant with the row id, in control tree order, which matches the
          /// repeater order that DataBind relies on.
          /// </summary>
          public virtual OrdersTableControlRow[] GetRecordControls()
          {
            Control[] recList = MiscUtils.FindControlsRecursively(this, "OrdersTableControlRow");
            List<OrdersTableControlRow> recControls = new List<OrdersTableControlRow>();
            foreach (OrdersTableControlRow recCtl in recList)
            {
              recControls.Add(recCtl);
            }
            return recControls.ToArray();
          }

  
      /// <summary>
      /// Hides the base Page property with one typed as the application page, giving access to its
      /// resource, transaction and expression helpers.
      /// </summary>
      public new RESTfulAPI.UI.BaseApplicationPage Page
      {
        get
        {
          return ((RESTfulAPI.UI.BaseApplicationPage)(base.Page));
        }
      }
}

#endregion
  
}
