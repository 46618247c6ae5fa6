/*
 * Shows a paged, sortable grid of order rows filtered to the customer held by a
 * CustomersRecordControl found elsewhere on the page, and lets rows be selected, added and
 * deleted. Init restores sort and paging from session, Load wires the buttons, and the event
 * handlers only set flags such as DataChanged, PageIndex, AddNewRecord or DisplayLastPage.
 * PreRender then reloads and rebinds inside a transaction when those flags ask for it: LoadData
 * fills DataSource and AddNewRecords puts new rows at the front. DataBind pushes each record and
 * its preserved UI input into the repeater rows. Deletions can be deferred as a bracketed id
 * string kept in view state and applied by SaveData.
 */
#region "Imports"

using System;
using System.Web;
using System.Web.UI.WebControls;
using System.Collections;
using System.Text.RegularExpressions;
using System.Threading;
using System.Collections.Generic;

using BaseClasses;
using BaseClasses.Utils;
using BaseClasses.Data;
using BaseClasses.Web.UI.WebControls;
using BaseClasses.Resources;

using RESTfulAPI.Business;
using RESTfulAPI.Data;

#endregion

namespace RESTfulAPI.UI.Controls.Add_Customers
{
    // Base class for the OrdersTableControl class.
    public class BaseOrdersTableControl : BaseApplicationTableControl
    {
        // Hook up the custom formulas.
        public BaseClasses.Data.DataSource.EvaluateFormulaDelegate EvaluateFormulaDelegate;

        //Property to hold the parent's selected primary key value
        public string ParentSelectedKeyValue {
            get {
                return parentSelectedKeyValue;
            }
            set {
                parentSelectedKeyValue = value;
            }
        }

        #region Variables to manage page sizes

        /// <summary>
        /// When true, LoadData replaces PageIndex with the index of the last page. LoadData also
        /// sets it when a requested page comes back empty. No code in this class sets it back to
        /// false.
        /// </summary>
        protected bool _DisplayLastPage = false;

        public bool DisplayLastPage {
            get {
                return _DisplayLastPage;
            }
            set {
                _DisplayLastPage = value;
            }
        }

        #endregion

        #region Member Variables

        /// <summary>
        /// -1 in both counters means "not computed yet". The properties below treat a negative
        /// value as a cue to count lazily; LoadData sets both to 0 when it skips the query.
        /// </summary>
        protected int _TotalRecords = -1;
        protected int _TotalPages = -1;
        private String parentSelectedKeyValue;
        /// <summary>
        /// Holds ids of rows marked for deferred deletion as bracketed entries joined by commas,
        /// for example "[7],[12]". Null or empty means none are pending.
        /// </summary>
        private string _DeletedRecordIds = null;
        /// <summary>
        /// The live sort used by CreateOrderBy. It is restored from session in Init, from view
        /// state in LoadViewState, and changed by the sort dropdown handler.
        /// </summary>
        private BaseClasses.Data.OrderBy _CurrentSortOrder = null;

        public int TotalRecords {
            get {
                // The lazy count uses the same join filter and where clause that LoadData builds,
                // so it matches the rows paged through. It calls the static
                // OrdersTable.GetRecordCount directly rather than the overridable GetRecordCount
                // below.
                if (_TotalRecords < 0) {
                    _TotalRecords = OrdersTable.GetRecordCount(CreateCompoundJoinFilter(), CreateWhereClause());
                }
                return _TotalRecords;
            }
            set {
                // Setting the total also derives the page count, rounding up: 23 records with
                // PageSize 10 gives ceiling(2.3) = 3 pages. With PageSize 0 or less only the
                // record total is stored.
                if (this.PageSize > 0) {
                    this.TotalPages = Convert.ToInt32(Math.Ceiling(Convert.ToDouble(value) / Convert.ToDouble( this.PageSize)));
                }
                _TotalRecords = value;
            }
        }

        public int TotalPages {
            get {
                // Derived on first read from TotalRecords, which may itself run the count query.
                // For example, 0 records gives 0 pages.
                if (_TotalPages < 0)
                    TotalPages = Convert.ToInt32(Math.Ceiling(Convert.ToDouble(this.TotalRecords) / Convert.ToDouble(this.PageSize)));
                return _TotalPages;
            }
            set {
                _TotalPages = value;
            }
        }

        public OrdersRecord[] DataSource {
            // Typed view over the base class's _DataSource; the cast requires that field to hold
            // an OrdersRecord array or null.
            get { return (OrdersRecord[])(this._DataSource); }
            set { this._DataSource = value; }
        }

        public BaseClasses.Data.OrderBy CurrentSortOrder {
            get {
                return _CurrentSortOrder;
            }
            set {
                _CurrentSortOrder = value;
            }
        }

        /// <summary>
        /// Each child-control accessor searches the control tree by ID on every read, with no
        /// caching. A control found under that ID with a different type makes the cast throw.
        /// </summary>
        public IThemeButtonWithArrow Actions1Button {
            get {
				return ((IThemeButtonWithArrow)(MiscUtils.FindControlRecursively(this, "Actions1Button")));
			}
        }

        public System.Web.UI.WebControls.ImageButton AddButton {
            get {
				return ((System.Web.UI.WebControls.ImageButton)(MiscUtils.FindControlRecursively(this, "AddButton")));
			}
        }

        public System.Web.UI.WebControls.ImageButton DeleteButton {
            get {
				return ((System.Web.UI.WebControls.ImageButton)(MiscUtils.FindControlRecursively(this, "DeleteButton")));
			}
        }

        public IThemeButtonWithArrow Filters1Button {
            get {
				return ((IThemeButtonWithArrow)(MiscUtils.FindControlRecursively(this, "Filters1Button")));
			}
        }

        public System.Web.UI.WebControls.DropDownList OrderSort1 {
            get {
				return ((System.Web.UI.WebControls.DropDownList)(MiscUtils.FindControlRecursively(this, "OrderSort1")));
			}
        }

        public IPaginationModern Pagination {
            get {
				return ((IPaginationModern)(MiscUtils.FindControlRecursively(this, "Pagination")));
			}
        }

        public System.Web.UI.WebControls.Label SortByLabel1 {
            get {
				return ((System.Web.UI.WebControls.Label)(MiscUtils.FindControlRecursively(this, "SortByLabel1")));
			}
        }

        public System.Web.UI.WebControls.CheckBox ToggleAll1 {
            get {
				return ((System.Web.UI.WebControls.CheckBox)(MiscUtils.FindControlRecursively(this, "ToggleAll1")));
			}
        }

        #endregion

        public override string ModifyRedirectUrl(string url, string arg, bool bEncrypt)
        {
            // Passes this control as the expression source, so the page evaluates the URL against
            // this table's selected row.
            return this.Page.EvaluateExpressions(url, arg, bEncrypt, this);
        }

        public override string ModifyRedirectUrl(string url, string arg, bool bEncrypt, bool includeSession)
        {
            return this.Page.EvaluateExpressions(url, arg, bEncrypt, this, includeSession);
        }

        public override string EvaluateExpressions(string url, string arg, bool bEncrypt)
        {
            // URLs with no parameters for this control come back unchanged. Otherwise the first
            // checked row supplies the record context. With no row checked, a URL containing "{"
            // throws the localized no-record error, while a URL without braces is evaluated with a
            // null record.
            bool bEval = this.AreAnyUrlParametersForMe(url, arg);
            
            if (bEval)
            {
                OrdersTableControlRow row =  this.GetSelectedRecordControl();
      
                if (row == null && url.IndexOf("{") >= 0) {
                    throw new Exception(this.Page.GetResourceValue("Err:NoRecSelected", "RESTfulAPI"));
                } 
                
                OrdersRecord recCtx = null;
                if (row != null) {
                    recCtx = row.GetRecord();
                }
                return this.EvaluateExpressions(url, arg, recCtx, bEncrypt);
            }
            else
                return url;
        }

        public override string EvaluateExpressions(string url, string arg, bool bEncrypt, bool includeSession)
        {
            // Same flow as the three-argument version. When includeSession is false, the extra
            // false argument is passed to the record-level EvaluateExpressions overload.
            bool bEval = this.AreAnyUrlParametersForMe(url, arg);
            
            if (bEval)
            {
                // First get the current row.
                OrdersTableControlRow row =  this.GetSelectedRecordControl();
                
                // If no current row we can't evaluate the expressions, so they will be left blank.
                if (row == null && url.IndexOf("{") >= 0)
                {
                    throw new Exception(this.Page.GetResourceValue("Err:NoRecSelected", "RESTfulAPI"));
                }
                
                // Get the record.
                OrdersRecord recCtx = null;
                if (row != null)
                {
                    recCtx = row.GetRecord();
                }

                // Evaluate the url.
                if (includeSession)
                {
                    return this.EvaluateExpressions(url, arg, recCtx, bEncrypt);
                }
                else
                {
                    return this.EvaluateExpressions(url, arg, recCtx, bEncrypt, false);
                }
            }
            else
                return url;
        }

        /// <summary>Iterates through the control rows in the control to count/add-up the number of selected rows.</summary>
        /// <returns>The index of the first selected row it finds. Used to identify which of the rows in the control is selected.</returns>
        public virtual int GetSelectedRecordIndex()
        {
            // The counter advances once per unchecked row, so it equals the position of the first
            // checked row in GetRecordControls order. For example, rows unchecked, unchecked,
            // checked give 2. The result is -1 when no row is checked.
            int selectedRecords = 0;
            OrdersTableControlRow rc;
            OrdersTableControlRow[] recCtls = this.GetRecordControls();
            for (int i=0; i < recCtls.Length; i++) {
                rc = (OrdersTableControlRow)recCtls[i];
                if (rc.SelectRow1.Checked) {
                    return selectedRecords;
                }
                selectedRecords += 1;
            }
            return -1;
        }

        /// <summary>Iterates through the control rows that are selected.</summary>
        /// <returns>The first selected row it finds. Used to identify which of the rows in the control is selected.</returns>
        public virtual OrdersTableControlRow GetSelectedRecordControl()
        {

            // Takes the first checked row in control-tree order, or null when none is checked.
            // EvaluateExpressions relies on this null to decide whether to throw.
            OrdersTableControlRow[] selectedList = this.GetSelectedRecordControls();
            if (selectedList.Length == 0) {
                return null; 
            } else {
                return selectedList[0];
            }

        }

        /// <summary>Iterates through the control rows and grabs all that are selected.</summary>
        /// <returns>An array of all the rows that have been selected.</returns>
        public virtual OrdersTableControlRow[] GetSelectedRecordControls()
        {
            // 25 is only the starting capacity. Rows that lack a SelectRow1 checkbox are skipped
            // rather than treated as unchecked.
            ArrayList selectedList = new ArrayList(25);
            OrdersTableControlRow rc;
            OrdersTableControlRow[] recCtls = this.GetRecordControls();
            for (int i=0; i < recCtls.Length; i++) {
                rc = (OrdersTableControlRow)recCtls[i];
                if (rc.SelectRow1 != null && rc.SelectRow1.Checked) {
                  selectedList.Add(rc);
                }
              }

            // The element type is looked up by full name, so ToArray builds a real
            // OrdersTableControlRow array and the cast to the typed array succeeds.
            return (OrdersTableControlRow[])selectedList.ToArray(
              System.Type.GetType("RESTfulAPI.UI.Controls.Add_Customers.OrdersTableControlRow"));
        }

        /// <summary>Deletes the selected rows, either right away or by hiding them until the data is saved.</summary>
        public virtual void DeleteSelectedRecords(bool deferDeletion)
        {
            OrdersTableControlRow[] recCtls = this.GetSelectedRecordControls();
            if (recCtls.Length == 0) {
                // An empty selection is an error here, so the delete button reports it through the
                // alert in its catch block.
                throw new Exception(this.Page.GetResourceValue("Err:NoRecSelected", "RESTfulAPI"));
            }

            foreach (OrdersTableControlRow recCtl in recCtls) {
                // In deferred mode, saved rows are recorded in DeletedRecordIds, and every
                // selected row is hidden and unchecked so later selection scans skip it. Hidden
                // new rows are neither saved by SaveData nor rebuilt by AddNewRecords, so they
                // simply disappear.
                if (deferDeletion) {
                    if (!recCtl.IsNewRecord) {
                        this.AddToDeletedRecordIds(recCtl);
                    }
                    recCtl.Visible = false;
                    recCtl.SelectRow1.Checked = false;
                }
                else {
                    // Immediate mode deletes each row now, and the two flags make PreRender reload
                    // the grid from the database.
                    recCtl.Delete();
                    this.DataChanged = true;
                    this.ResetData = true;
                }
            }
        }

        /// <summary>Returns an array of all the rows in the control.</summary>
        /// <returns>An array of OrdersTableControlRow, one for each row in the control.</returns>
        public virtual OrdersTableControlRow[] GetRecordControls()
        {

            // Collects rows in control-tree order. The foreach casts each found control, so any
            // match that is not an OrdersTableControlRow would throw InvalidCastException.
            System.Web.UI.Control[] ctls = MiscUtils.FindControlsRecursively(this, "OrdersTableControlRow");

            List<OrdersTableControlRow> recList = new List<OrdersTableControlRow>();
      
            foreach (OrdersTableControlRow rc in ctls) {
                recList.Add(rc);
            }

            return recList.ToArray();
        }

        

        public BaseApplicationPage Page {
            get {
                // Hides the base Page with a typed cast, so every Page call in this class reaches
                // BaseApplicationPage members such as GetResourceValue and PregetDfkaRecords.
                return ((BaseApplicationPage)base.Page);
            }
        }

        public BaseOrdersTableControl() {
            // Lifecycle handlers are wired once, when the control is built. The delegate routes
            // data-source formula evaluation to this control's EvaluateFormula overloads.
            this.Init += new EventHandler(Control_Init);
            this.Load += new EventHandler(Control_Load);
            this.PreRender += new EventHandler(Control_PreRender);

            // Setup the pluggable functions.
            this.EvaluateFormulaDelegate = new BaseClasses.Data.DataSource.EvaluateFormulaDelegate(this.EvaluateFormula);
        }

        
     
        // To customize, override this method in OrdersTableControl.
        protected virtual void Control_Init(object sender, System.EventArgs e) {
            
            if (!this.Page.IsPostBack) {
                string s = "";
                
            
                if ((StringUtils.InvariantEquals(s, "Search for", true) || StringUtils.InvariantEquals( s, AppResources.GetResourceValue("Txt:SearchForEllipsis", null), true)))
                {
                    s = "";
                }
                // On a first request only, a sort choice saved in session is added as a lone item
                // so it can be selected now. PopulateOrderSort1 later rebuilds the full list
                // during DataBind and reselects the value.
                if (this.InSession(this.OrderSort1)) s = this.GetFromSession(this.OrderSort1); 

                if (s != null && (!string.IsNullOrEmpty(s))) {
                    this.OrderSort1.Items.Add(new ListItem(s, s));
                    this.OrderSort1.SelectedValue = s;
                }


                    }

            // Setup the sorting.

            if (this.InSession(this, "Order_By")) {
                // This runs on every request, not only the first. The sort is restored from
                // session XML when present; otherwise it starts as a new OrderBy(true, false).
                this.CurrentSortOrder =  OrderBy.FromXmlString(this.GetFromSession(this, "Order_By", null));
            }
            else {
                this.CurrentSortOrder =  new OrderBy(true, false);
            }
  
            // Defaults are page size 10 and page index 0. A non-numeric session value makes
            // Convert.ToInt32 throw FormatException. On postbacks, LoadViewState runs after Init
            // and can overwrite both values.
            this.PageSize = Convert.ToInt32(this.GetFromSession(this, "Page_Size", "10"));
            this.PageIndex = Convert.ToInt32(this.GetFromSession(this, "Page_Index", "0"));
  
                    }
    
        // To customize, override this method in OrdersTableControl.
        protected virtual void Control_Load(object sender, System.EventArgs e) {

            // Runs first on every Load, storing the sort choice and the page's app-relative path
            // in session.
            this.SaveControlsToSession_Ajax();

            // Show confirmation message on Click
            this.DeleteButton.Attributes.Add("onClick", "return (confirm(\"" + Page.GetResourceValue("DeleteConfirm", "RESTfulAPI") + "\"));");
            
            // Setup the pagination events.
              this.Pagination.FirstPage.Click += new System.Web.UI.ImageClickEventHandler(Pagination_FirstPage_Click);
              // Handlers are attached again on each Load because ASP.NET event wiring does not
              // persist between requests. Postback events are raised after Load, so these handlers
              // are in place before they fire.
              this.Pagination.LastPage.Click += new System.Web.UI.ImageClickEventHandler(Pagination_LastPage_Click);
              this.Pagination.NextPage.Click += new System.Web.UI.ImageClickEventHandler(Pagination_NextPage_Click);
              this.Pagination.PageSizeButton.Click += new System.EventHandler(Pagination_PageSizeButton_Click);
              this.Pagination.PreviousPage.Click += new System.Web.UI.ImageClickEventHandler(Pagination_PreviousPage_Click);
            


            // Register the event handlers.

              this.AddButton.Click += new System.Web.UI.ImageClickEventHandler(AddButton_Click);
              this.DeleteButton.Click += new System.Web.UI.ImageClickEventHandler(DeleteButton_Click);
              this.Actions1Button.Button.Click += new System.EventHandler(Actions1Button_Click);
              this.Filters1Button.Button.Click += new System.EventHandler(Filters1Button_Click);


          
              // The sort dropdown's handler only rebuilds CurrentSortOrder and sets DataChanged.
              // The reload happens later in PreRender.
              this.OrderSort1.SelectedIndexChanged += new System.EventHandler(OrderSort1_SelectedIndexChanged);


      }
    
        public virtual void LoadData()
        {
            // Called from PreRender before DataBind. It chooses between an empty result, a rebuild
            // of rows already on screen (when adding), or a database page query. It then prepends
            // new rows.
            try {
                // Get the joined records.
                CompoundFilter joinFilter = this.CreateCompoundJoinFilter();

                // Get the search criteria.

                WhereClause wc = this.CreateWhereClause();
                // A where clause with RunQuery off, meaning no saved customer was found, gives an
                // empty grid. New rows are still added, and both totals become 0 so the pager
                // disables Next and Last.
                if (wc != null && !wc.RunQuery) {
                    // Initialize an empty array of records
                    ArrayList alist = new ArrayList(0);
                    Type recType = typeof(OrdersRecord);
                    this.DataSource = (OrdersRecord[])(alist.ToArray(recType));
                    this.AddNewRecords();
                    this._TotalRecords = 0;
                    this._TotalPages = 0;
                    return;
                }

                // Get the sort order.
                OrderBy orderBy = this.CreateOrderBy();
                
                this.GetPageSize();
                
                // The last page index is computed from the cached count when known. Example: 23
                // records and PageSize 10 give LastPage 3 and PageIndex 2. With 0 records,
                // PageIndex becomes -1 and the check below clamps it to 0.
                if (this.DisplayLastPage) {
                    // Get the total number of records
                    int TotalRecords = (this._TotalRecords < 0) ? this.GetRecordCount(CreateCompoundJoinFilter(), CreateWhereClause()) : this._TotalRecords;
          
                    // Go to the last page
                    int LastPage = Convert.ToInt32(Math.Ceiling(Convert.ToDouble(TotalRecords) / Convert.ToDouble(this.PageSize)));
                    this.PageIndex = LastPage - 1;
                }

                // The clamps keep the query arguments valid after the last-page arithmetic or a
                // page number typed below 1.
                if (this.PageIndex < 0)
                    this.PageIndex = 0;

                if (this.PageSize < 1)
                    this.PageSize = 1;

                // When a row is being added, the database is not queried. Existing saved rows are
                // re-read from their controls with GetUIData so unsaved edits survive. Their
                // preserved input goes into UIData in the same order as DataSource, which DataBind
                // pairs by index. New rows are skipped because AddNewRecords recreates them from
                // their inputs.
                if (this.AddNewRecord > 0) {
                    ArrayList recArray = new ArrayList(0);
                    OrdersTableControlRow[] recCtls = this.GetRecordControls();
                    for (int i=0; i < recCtls.Length; i++) {
                        OrdersTableControlRow recCtl = (OrdersTableControlRow)recCtls[i];
                        if (!recCtl.IsNewRecord) {
                            recCtl.DataSource = recCtl.GetRecord();                        
                            recCtl.GetUIData();
                            recArray.Add(recCtl.DataSource);
                            UIData.Add(recCtl.PreservedUIData());
                        }
                    }
 
                    Type recType = typeof(OrdersRecord);
                    this.DataSource = (OrdersRecord[])(recArray.ToArray(recType));
                }
                else {
                    // Get the records from the database.
                    this.DataSource = this.GetRecords(joinFilter, wc, orderBy, this.PageIndex, this.PageSize);
                }

                // An empty page that is not already the last page triggers one retry with
                // DisplayLastPage set. For example, index 4 after deletions leave two pages
                // reloads at index 1. The retry cannot loop, because on the second pass
                // DisplayLastPage is true and execution reaches AddNewRecords.
                if (DbUtils.GetCreatedRecords(this.DataSource).Length == 0 && !this.DisplayLastPage) {
                    // If no records were found it could be that the page could be out of range, therefore displaying the last page will fix it.
                    this.DisplayLastPage = true;
                    this.LoadData();
                }
                else {
                    this.AddNewRecords();
                }
                
            } catch (Exception ex) {
                // The failure is rethrown with the inner exception's message appended to the text.
                // The new exception carries ex.InnerException as its inner exception, not ex
                // itself.
                String msg = ex.Message;
                if (ex.InnerException != null) msg += " InnerException: " + ex.InnerException.Message;
                throw new Exception( msg, ex.InnerException);
            }
        }

        /// <summary>
        /// With an empty column list, the static OrdersTable.GetRecords reads whole rows for this
        /// control's PageIndex and PageSize properties. A non-empty list would narrow the SELECT to
        /// those columns and switch off foreign-key expansion on the sort object.
        /// </summary>
        public virtual OrdersRecord[] GetRecords(BaseFilter join, WhereClause where, OrderBy orderBy, int pageIndex, int pageSize)
        {
            
            // Retrieve the columns only if required,
            // otherwise provide a null list of columns, which is the same as SELECT *
            ColumnList columns = new ColumnList();
            if (columns.Count == 0) {
              return  OrdersTable.GetRecords(join, where, orderBy, this.PageIndex, this.PageSize);
            }
            else {
              // Retrieve the table model with subset of columns
              OrdersTable table = new OrdersTable();
              table.SelectedColumns.Clear();
              table.SelectedColumns.AddRange(columns);
              orderBy.ExpandForeignKeyColums = false;

              ArrayList recList =  table.GetRecordList(join, where.GetFilter(), (GroupBy)null, orderBy, pageIndex, pageSize);
              return recList.ToArray(typeof(OrdersRecord)) as OrdersRecord[];
            }
        }

        /// <summary>
        /// Counts rows matching the same join and where clause that GetRecords uses. A non-empty
        /// column list would count through a table model restricted to those columns.
        /// </summary>
        public virtual int GetRecordCount(BaseFilter join, WhereClause where)
        {
            // Retrieve the columns only if required,
            // otherwise provide a null list of columns, which is the same as SELECT COUNT(*)
            ColumnList columns = new ColumnList();
            if (columns.Count == 0) return OrdersTable.GetRecordCount(join, where);
            else  {
              // Retrieve the table model with subset of columns
              OrdersTable table = new OrdersTable();
              table.SelectedColumns.Clear();
              table.SelectedColumns.AddRange(columns);

              return (int)table.GetRecordListCount(join, where.GetFilter(), (GroupBy)null, (OrderBy)null);
            }
        }

        public override void DataBind()
        {
            // Session copies of sort, paging and deleted ids are cleared on every bind, so they
            // only carry values from a session save to the next bind. The method stops early when
            // LoadData has not filled DataSource.
            base.DataBind();
            this.ClearControlsFromSession();
            
            // Make sure that the DataSource is initialized.
            if (this.DataSource == null) {
              return;
            }
            
            // Add pluggable functions.
            this.PreFetchForeignKeyValues();
            this.BindPaginationControls();

            // Get the Repeater control.
            Repeater rep;
            rep = (Repeater)MiscUtils.FindControlRecursively(this, "OrdersTableControlRepeater");
            if (null == rep) {
              return;
            }
            else {
              // Rows are paired with records by position, so repeater items must follow DataSource
              // order. UIData at the same index restores unsaved input. Rows whose ids are pending
              // deferred deletion stay hidden across rebinds until SaveData runs.
              rep.DataSource = this.DataSource;
              rep.DataBind();
              int index = 0;
              
              // Loop through all the items in the Repeater control.
              foreach (RepeaterItem repItem in rep.Items) {
                // Loop through all the rows in the Repeater control.
                OrdersTableControlRow recControl = 
                    (OrdersTableControlRow)repItem.FindControl("OrdersTableControlRow");

                recControl.DataSource = this.DataSource[index];
                if (UIData.Count > index) recControl.PreviousUIData = UIData[index];
                recControl.DataBind();
                recControl.Visible = !this.InDeletedRecordIds(recControl);
                index += 1;
              }
            }

                    // Header controls are set after the rows are bound. PopulateOrderSort1
                    // reselects the current sort choice here.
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
        /// Empty hook for formula-driven controls; it is also called after deferred deletes.
        /// </summary>
        public virtual void SetFormulaControls() {
        }

        public void PreFetchForeignKeyValues() {
            if (this.DataSource == null) {
                return;
            }
            // Each call preloads display records for one foreign-key column across all records on
            // the current page.
            this.Page.PregetDfkaRecords(OrdersTable.CreatedBy, this.DataSource);
            this.Page.PregetDfkaRecords(OrdersTable.SalesRepID, this.DataSource);
            this.Page.PregetDfkaRecords(OrdersTable.ShipVia, this.DataSource);
            this.Page.PregetDfkaRecords(OrdersTable.UpdatedBy, this.DataSource);
    }


        
        
        /// <summary>
        /// Empty hook, called at the start of PreRender before any reload.
        /// </summary>
        public virtual void RegisterPostback()
        {

        }

        public virtual string EvaluateFormula(string formula, BaseRecord dataSourceForEvaluate, string format, IDictionary<string, object> variables, bool includeDS, FormulaEvaluator evaluator)
        {
            // Evaluation object is not thread-safe, so create a new instance for each request.
            if (evaluator == null) evaluator = new FormulaEvaluator();
            evaluator.Variables.Clear();
            if (variables != null) {
                foreach(var variable in variables) {
                    evaluator.Variables.Add(variable.Key, variable.Value);
                }
            }

            // Datasource used in this evaluation.
            evaluator.DataSource = dataSourceForEvaluate;
            // The record and this control are handed to the evaluator before Evaluate runs, giving
            // the formula its row and control context.
            evaluator.CallingControl = this;
            
            object result = evaluator.Evaluate(formula);
            // A null result becomes an empty string. The format is applied only when the formula
            // does not call Format( itself, so output is not formatted twice. For example, format
            // "c" with formula "=Freight" is formatted, but "Format(Freight, 'c')" is returned via
            // ToString.
            if (result == null) return "";
            if (!String.IsNullOrEmpty(format) && (String.IsNullOrEmpty(formula) || formula.IndexOf("Format(") < 0)) return BaseFormulaUtilsGEN.Format(result, format);
            return result.ToString();
        }

        public virtual string EvaluateFormula(string formula, BaseRecord dataSourceForEvaluate, string format, IDictionary<string, object> variables, bool includeDS)
        {
            // The shorter overloads all funnel into the six-argument version, defaulting includeDS
            // to true and supplying no evaluator unless one is given.
            return EvaluateFormula( formula, dataSourceForEvaluate, format, variables, includeDS, null);
        }

        public virtual string EvaluateFormula(string formula, BaseRecord dataSourceForEvaluate, string format, IDictionary<string, object> variables)
        {
            return EvaluateFormula(formula, dataSourceForEvaluate, format, variables, true, null);
        }

        public virtual string EvaluateFormula(string formula, BaseRecord dataSourceForEvaluate, string format)
        {
            return EvaluateFormula(formula, dataSourceForEvaluate, format, null, true, null);
        }

        public virtual string EvaluateFormula(string formula, BaseRecord dataSourceForEvaluate, IDictionary<string, object> variables, FormulaEvaluator evaluator)
        {
            return EvaluateFormula(formula, dataSourceForEvaluate, null, variables, true, evaluator);
        }

        public virtual string EvaluateFormula(string formula, BaseRecord dataSourceForEvaluate)
        {
            return EvaluateFormula(formula, dataSourceForEvaluate, null, null, true, null);
        }

        public virtual string EvaluateFormula(string formula, bool includeDS)
        {
            // Passes includeDS through the five-argument overload, with no record, format or
            // variables.
            return EvaluateFormula(formula, null, null, null, includeDS);
        }

        public virtual string EvaluateFormula(string formula)
        {
            return EvaluateFormula(formula, null, null, null, true);
        }

        public virtual void ResetControl() {
            // Clears the sort dropdown and resets the current sort, then re-reads the sort from
            // session or falls back to the default. Paging returns to the first page.
            this.OrderSort1.ClearSelection();
            this.CurrentSortOrder.Reset();
            // Setup the sorting.
            if (this.InSession(this, "Order_By")) {
                CurrentSortOrder =  OrderBy.FromXmlString(this.GetFromSession(this, "Order_By", null));
            }
            else {
                CurrentSortOrder =  new OrderBy(true, false);
            }
            
            
            this.PageIndex = 0;
        }

        public virtual void ResetPageControl() {
            // Only the page index is reset; sort and deleted ids are left untouched.
            this.PageIndex = 0;
        }
        
        protected virtual void BindPaginationControls() {
            
            // The page box shows a 1-based number, for example PageIndex 2 shows "3". It shows "0"
            // when no records are on the page.
            if (DbUtils.GetCreatedRecords(this.DataSource).Length > 0) {
                Pagination.CurrentPage.Text = (this.PageIndex + 1).ToString();
            }
            else {
                Pagination.CurrentPage.Text = "0";
            }
  
            Pagination.PageSize.Text = this.PageSize.ToString();
            
            Pagination.FirstPage.Enabled = (this.PageIndex != 0);
            // The field is read instead of the property, so binding the pager never starts a count
            // query. An unknown count (-1) leaves Last and Next enabled. A count of 0 disables
            // them. Otherwise they are disabled on the final index: with 3 pages, PageIndex 2
            // disables both.
            if (_TotalPages < 0) Pagination.LastPage.Enabled = true;
            else if (_TotalPages == 0) Pagination.LastPage.Enabled = false;
            else Pagination.LastPage.Enabled = (this.PageIndex != (this.TotalPages - 1));
            
            if (_TotalPages < 0) Pagination.NextPage.Enabled = true;
            else if (_TotalPages == 0) Pagination.NextPage.Enabled = false;
            else Pagination.NextPage.Enabled = (this.PageIndex != (this.TotalPages - 1));
            Pagination.PreviousPage.Enabled = (this.PageIndex != 0);
        }

        public virtual void SaveData()
        {
          // Rows pending deferred deletion are deleted now. Visible rows are saved. Hidden rows,
          // such as new rows removed before saving, are skipped.
          foreach (OrdersTableControlRow recCtl in this.GetRecordControls())
          {
            if (this.InDeletedRecordIds(recCtl)) {
              recCtl.Delete();
            }
            else {
              if (recCtl.Visible) {
                recCtl.SaveData();
              }
            }
          }
          // These flags make PreRender reload from the database, and ResetData stops AddNewRecords
          // from rebuilding pending new rows.
          DataChanged = true;
          ResetData = true;

          
          // Reset the IsNewRecord flag after the save.
          foreach (OrdersTableControlRow recCtl in this.GetRecordControls())
          {
            // IsNewRecord is cleared only after every row has been saved, so the reload treats
            // them as existing rows. The pending deletion list is then emptied.
            recCtl.IsNewRecord = false;
          }

          this.DeletedRecordIds = null;
        }

        public virtual CompoundFilter CreateCompoundJoinFilter() {
            // Returns an empty compound filter, so queries join no other tables.
            CompoundFilter joinFilter = new CompoundFilter();
            
            return joinFilter;
        }
        
        public virtual OrderBy CreateOrderBy() {
            // Returns the live sort object, not a copy. GetRecords changing ExpandForeignKeyColums
            // on it changes CurrentSortOrder as well.
            return this.CurrentSortOrder;
    }
    

        public virtual WhereClause CreateWhereClause()
        {

            // The shared OrdersTable instance's inner filter is cleared before a new clause is
            // built.
            OrdersTable.Instance.InnerFilter = null;
            WhereClause wc = new WhereClause();
            
            // Setup the WHERE clause.

            KeyValue whereClauseFilter = new KeyValue(); 
            // The customer comes from a CustomersRecordControl searched for anywhere on the page.
            // Its record must exist, be created, and have a CustomerID; then orders are filtered
            // on CustomerID equal to that value.
            CustomersRecordControl record = MiscUtils.FindControlRecursively(this.Page, "CustomersRecordControl") as CustomersRecordControl;
            
            if (record != null && record.GetRecord() != null && record.GetRecord().IsCreated && record.GetRecord().CustomerID != null) {
                wc.iAND(OrdersTable.CustomerID, BaseFilter.ComparisonOperator.EqualsTo, record.GetRecord().CustomerID.ToString() );
                whereClauseFilter.AddElement(OrdersTable.CustomerID.InternalName,  record.GetRecord().CustomerID.ToString());
                
            }
            else {
                // With no saved customer, the clause is returned with RunQuery off, and LoadData
                // shows an empty grid instead of every order.
                wc.RunQuery = false;
                return wc;
            }
                    
            // The customer key is saved as XML in session for the search-text overload below,
            // which has no page to read. It is written only when a filter was built; the early
            // return leaves any earlier value in session.
            HttpContext.Current.Session["OrdersTableControlWhereClause"] = whereClauseFilter.ToXmlString();
            
            return wc;
        }

        public virtual WhereClause CreateWhereClause(string searchText, string fromSearchControl, string AutoTypeAheadSearch, string AutoTypeAheadWordSeparators)
        {
            OrdersTable.Instance.InnerFilter = null;
            WhereClause wc = new WhereClause();

            // Get the Filter value for the page (provided as an optional parameter).

            string controlVirtualPath = (string)System.Web.HttpContext.Current.Session["AppRelativeVirtualPath"];
            // The filter is rebuilt only from the session XML written by the parameterless
            // overload. With no key, or a key lacking CustomerID, the clause has no conditions.
            string filter = System.Web.HttpContext.Current.Session["OrdersTableControlWhereClause"] as string;

            if (filter != null && KeyValue.IsXmlKey(filter)) {
                //Get the field and value
                KeyValue singleKV = KeyValue.XmlToKey(filter) as KeyValue;
                if (singleKV != null && singleKV.ContainsColumn(OrdersTable.CustomerID)) {
                    wc.iAND(OrdersTable.CustomerID, BaseFilter.ComparisonOperator.EqualsTo, singleKV.GetColumnValue(OrdersTable.CustomerID).ToString());
                }
            }

            return wc;
        }

        public virtual bool FormatSuggestions(string prefixText, string resultItem, int columnLength, string AutoTypeAheadDisplayFoundText, string autoTypeAheadSearch, string AutoTypeAheadWordSeparators, System.Collections.ArrayList resultList)
        {
            // Same as the full version with stripHTML false, so HTML in the item and prefix is
            // matched as is.
            return FormatSuggestions(prefixText, resultItem, columnLength, AutoTypeAheadDisplayFoundText,
                autoTypeAheadSearch, AutoTypeAheadWordSeparators, resultList, false);
        }

        public virtual bool FormatSuggestions(string prefixText, string resultItem, int columnLength, string AutoTypeAheadDisplayFoundText, string autoTypeAheadSearch, string AutoTypeAheadWordSeparators, System.Collections.ArrayList resultList, Boolean stripHTML)
        {
            
            //Strip out the HTML code
            if (stripHTML)
            {
                prefixText = StringUtils.ConvertHTMLToPlainText(prefixText);
                resultItem = StringUtils.ConvertHTMLToPlainText(resultItem);
            }
            
            // The first match position is found case-insensitively under the current culture. It
            // is 0 when the item starts with the prefix and -1 when the prefix is absent.
            int found = resultItem.ToUpper(Thread.CurrentThread.CurrentCulture).IndexOf(prefixText.ToUpper(Thread.CurrentThread.CurrentCulture));
            string resultString = null;
            Boolean stringMatchFound = false;
            Boolean resultFound = false;

  
            // When considering words, manually
            // search for the word as there could be punctuation before it
            
            if (StringUtils.InvariantLCase(autoTypeAheadSearch).Equals("wordsstartingwithsearchstring") && found != 0)
            {

                // The separator setting is inserted as a raw regex fragment before the escaped
                // prefix. For example, separators "[ ]", prefix "ship" and item "Fast ship" match
                // " ship" at index 4, and stringMatchFound is set.
                Regex r1 = new Regex(AutoTypeAheadWordSeparators + Regex.Escape(prefixText),RegexOptions.IgnoreCase);

                if (r1.IsMatch(resultItem))
                {
                    found = r1.Match(resultItem).Index;
                    stringMatchFound = true;
                }

                // If the match index points at a non-space separator, the search widens to include
                // the preceding non-space run so the whole word is shown. With found at -1, there
                // is no match to widen.
                if (found >= 0 && resultItem[found].ToString() != " ")
                {

                    Regex r2 = new Regex("\\S*" + AutoTypeAheadWordSeparators + Regex.Escape(prefixText), RegexOptions.IgnoreCase);

                    if (r2.IsMatch(resultItem))
                    {
                        found = r2.Match(resultItem).Index;
                        stringMatchFound = true;
                    }
                }

            }


            // An item qualifies when it starts with the prefix, matched as a word, or the mode
            // accepts matches anywhere. The display mode then picks which window of at most
            // columnLength characters to show.
            if (found == 0 || stringMatchFound || StringUtils.InvariantLCase(autoTypeAheadSearch).Equals("anywhereinstring"))
            {
                if (StringUtils.InvariantLCase(AutoTypeAheadDisplayFoundText).Equals("atbeginningofmatchedstring"))
                {

                    // In anywhere mode, found moves back to the start of the non-space run
                    // containing the prefix. For example, prefix "ith" in "Order for Smithson"
                    // gives index 10, and the 8 remaining characters fit a columnLength of 20, so
                    // "Smithson" is shown.
                    Regex r3 = new Regex("\\S*" + Regex.Escape(prefixText), RegexOptions.IgnoreCase);

                    if (StringUtils.InvariantLCase(autoTypeAheadSearch).Equals("anywhereinstring") && r3.IsMatch(resultItem))
                    {
                        found = r3.Match(resultItem).Index;
                        stringMatchFound = true;
                    }

                    if ((resultItem.Length - found) <= columnLength)
                    {
                        if (found == 0)
                        {
                            resultString = resultItem;
                        }
                        else
                        {
                            resultString = resultItem.Substring(found);
                        }
                    }
                    else
                    {
                        resultString = StringUtils.GetSubstringWithWholeWords(resultItem, found, found + columnLength, StringUtils.Direction.Right);
                    }
                }
                else if (StringUtils.InvariantLCase(AutoTypeAheadDisplayFoundText).Equals("inmiddleofmatchedstring"))
                {
                    // The window is centred on the match when possible. For example, columnLength
                    // 10 gives fromStart 5: a 40-character item with the match at index 20 and a
                    // 3-letter prefix takes characters 15 to 25. A match within the first 5
                    // characters takes the opening window instead, and a match near the end takes
                    // the closing one.
                    int fromStart = columnLength / 2;
                    if (resultItem.Length <= columnLength)
                    {
                        resultString = resultItem;
                    }
                    else
                    {
                        if ((found + prefixText.Length) >= (resultItem.Length - 1) || (resultItem.Length - found) < fromStart)
                        {
                            resultString = StringUtils.GetSubstringWithWholeWords(resultItem, resultItem.Length - 1 - columnLength, resultItem.Length - 1, StringUtils.Direction.Left);
                        }
                        else if (found <= fromStart)
                        {
                            resultString = StringUtils.GetSubstringWithWholeWords(resultItem, 0, columnLength, StringUtils.Direction.Right);
                        }
                        else
                        {
                            resultString = StringUtils.GetSubstringWithWholeWords(resultItem, found - fromStart, (found - fromStart) + columnLength, StringUtils.Direction.Both);
                        }
                    }
                }
                else if (StringUtils.InvariantLCase(AutoTypeAheadDisplayFoundText).Equals("atendofmatchedstring"))
                {
                    // The match position moves to the next whitespace after it, or to the end of
                    // the item. For example, "Fast ship now" with the match at 5 finds the space
                    // at 9, and with columnLength 9 or more it shows "Fast ship". Longer results
                    // keep the last columnLength characters before that point.
                    Regex r7 = new Regex("\\s",RegexOptions.IgnoreCase);

                    if (r7.IsMatch(resultItem, found + 1))
                    {
                        found = r7.Match(resultItem, found + 1).Index;
                    }
                    else
                    {
                        found = resultItem.Length;
                    }

                    if (found > resultItem.Length)
                    {
                        found = resultItem.Length;
                    }

                    if (found <= columnLength)
                    {
                        resultString = resultItem.Substring(0, found);
                    }
                    else
                    {
                        resultString = StringUtils.GetSubstringWithWholeWords(resultItem, found - columnLength, found, StringUtils.Direction.Left);
                    }
                }
                
                // Ensure that the prefix text is found, when engine is SQL Server Compact.
              	int matchedStringIndex = resultString.IndexOf(prefixText, StringComparison.CurrentCultureIgnoreCase);
              	// Trimming the item to whole words can cut the prefix out of the window, and such
              	// a suggestion is rejected.
              	if (matchedStringIndex < 0)
              		return false;    
 
                // Strip any line breaks
                Regex r4 = new Regex("(\r\n|\n)", RegexOptions.IgnoreCase);
                int replaceIndex = -1;
                // Text is cut at the first line break at or after the match.
                if (r4.IsMatch(resultString, matchedStringIndex))
                {
                    replaceIndex = r4.Match(resultString, matchedStringIndex).Index;
                }
                if (replaceIndex > -1)
                {
                    resultString = resultString.Substring(0, replaceIndex);
                }

                Regex r5 = new Regex("(\r\n|\n)", RegexOptions.IgnoreCase | RegexOptions.RightToLeft);
                int stripLineBreakFromStart = -1;
                // A right-to-left search from the match finds the last line break before it, and
                // everything up to and including that break is dropped. For example, "Line
                // one\nShip here" with prefix "ship" becomes "Ship here".
                if (r5.IsMatch(resultString, matchedStringIndex))
                {
                    stripLineBreakFromStart = r5.Match(resultString, matchedStringIndex).Index;
                }
                if (stripLineBreakFromStart > -1) {
                    resultString = resultString.Substring(stripLineBreakFromStart + r5.Match(resultString, matchedStringIndex).Length);
                }
 
              	// Empty results and duplicates already in the list are not added. True is returned
              	// only when this call added an entry, so a match that repeats an existing
              	// suggestion returns false.
              	if (!string.IsNullOrEmpty(resultString) && !resultList.Contains(resultString)) {
                    resultList.Add(resultString);
                    resultFound = true;
                }
            }
            return resultFound;
        }

    
        protected virtual void GetPageSize() {

            // Runs before each page query in LoadData. The page size itself comes from session,
            // view state or the page-size button.
            if (this.Pagination.PageSize.Text.Length > 0) {
                try {
                } catch (Exception) {
                    // Wrong page size entered.
                    // Continue gracefully.
                }
            }
        }
        
        protected virtual void AddNewRecords() {
            ArrayList recordsArray = new ArrayList();
            List<Hashtable> uiDataArray = new List<Hashtable>();

            // Unless ResetData is set, visible unsaved new rows are rebuilt into records from
            // their inputs, so they survive a reload. ResetData is set after a save or an
            // immediate delete. Hidden new rows are left out. If the repeater is missing, the
            // method returns before blank rows are added and AddNewRecord keeps its value.
            if (!this.ResetData) {

                Repeater rep = (Repeater)MiscUtils.FindControlRecursively(this, "OrdersTableControlRepeater");
                if (null == rep) {
                    return;
                }

                foreach (RepeaterItem repItem in rep.Items) {
                    OrdersTableControlRow tableCtrlRow = (OrdersTableControlRow)repItem.FindControl("OrdersTableControlRow");
                    if (tableCtrlRow.Visible && tableCtrlRow.IsNewRecord) {
                        OrdersRecord rec = new OrdersRecord();
                
                        // Dropdown fields are parsed only when a value is selected, and text
                        // fields only when non-empty, so blank inputs leave the record's columns
                        // unset.
                        if (MiscUtils.IsValueSelected(tableCtrlRow.CreatedBy)) {
                            rec.Parse(tableCtrlRow.CreatedBy.SelectedItem.Value, OrdersTable.CreatedBy);
                        }
                        
                        if (tableCtrlRow.CreatedOn.Text != "") {
                            rec.Parse(tableCtrlRow.CreatedOn.Text, OrdersTable.CreatedOn);
                        }
                        
                        if (tableCtrlRow.Freight.Text != "") {
                            rec.Parse(tableCtrlRow.Freight.Text, OrdersTable.Freight);
                        }
                        
                        if (tableCtrlRow.OrderDate.Text != "") {
                            rec.Parse(tableCtrlRow.OrderDate.Text, OrdersTable.OrderDate);
                        }
                        
                        if (tableCtrlRow.RequiredDate.Text != "") {
                            rec.Parse(tableCtrlRow.RequiredDate.Text, OrdersTable.RequiredDate);
                        }
                        
                        if (MiscUtils.IsValueSelected(tableCtrlRow.SalesRepID)) {
                            rec.Parse(tableCtrlRow.SalesRepID.SelectedItem.Value, OrdersTable.SalesRepID);
                        }
                        
                        if (tableCtrlRow.ShipAddress.Text != "") {
                            rec.Parse(tableCtrlRow.ShipAddress.Text, OrdersTable.ShipAddress);
                        }
                        
                        if (tableCtrlRow.ShipCity.Text != "") {
                            rec.Parse(tableCtrlRow.ShipCity.Text, OrdersTable.ShipCity);
                        }
                        
                        if (tableCtrlRow.ShipCountry.Text != "") {
                            rec.Parse(tableCtrlRow.ShipCountry.Text, OrdersTable.ShipCountry);
                        }
                        
                        if (tableCtrlRow.ShipName.Text != "") {
                            rec.Parse(tableCtrlRow.ShipName.Text, OrdersTable.ShipName);
                        }
                        
                        if (tableCtrlRow.ShippedDate.Text != "") {
                            rec.Parse(tableCtrlRow.ShippedDate.Text, OrdersTable.ShippedDate);
                        }
                        
                        if (tableCtrlRow.ShipPostalCode.Text != "") {
                            rec.Parse(tableCtrlRow.ShipPostalCode.Text, OrdersTable.ShipPostalCode);
                        }
                        
                        if (tableCtrlRow.ShipRegion.Text != "") {
                            rec.Parse(tableCtrlRow.ShipRegion.Text, OrdersTable.ShipRegion);
                        }
                        
                        if (MiscUtils.IsValueSelected(tableCtrlRow.ShipVia)) {
                            rec.Parse(tableCtrlRow.ShipVia.SelectedItem.Value, OrdersTable.ShipVia);
                        }
                        
                        if (MiscUtils.IsValueSelected(tableCtrlRow.UpdatedBy)) {
                            rec.Parse(tableCtrlRow.UpdatedBy.SelectedItem.Value, OrdersTable.UpdatedBy);
                        }
                        
                        if (tableCtrlRow.UpdatedOn.Text != "") {
                            rec.Parse(tableCtrlRow.UpdatedOn.Text, OrdersTable.UpdatedOn);
                        }
                        
                        uiDataArray.Add(tableCtrlRow.PreservedUIData());
                        recordsArray.Add(rec);
                    }
                }
      
            }          
        
            // Add any uncommitted new records
            for (int i = 1; i <= this.AddNewRecord; i++) {
                // Each requested blank record goes to the front, ahead of the pending rows. Its
                // empty Hashtable keeps UIData aligned with the records by index.
                recordsArray.Insert(0, new OrdersRecord());
                uiDataArray.Insert(0, new Hashtable());
            }
            // The counter is zeroed so a second LoadData in the same request, such as the
            // empty-page retry, does not add more blank rows.
            this.AddNewRecord = 0;
            
            // Add any new records to the list
            if (recordsArray.Count > 0) {
                // LoadData assigns DataSource before every call, so the copy has a source.
                // Example: one blank row, two pending rows and ten loaded records give 13 records
                // in that order.
                ArrayList recordList = new ArrayList((ICollection)this.DataSource);
                recordList.InsertRange(0, recordsArray);
        
                Type recType = typeof(OrdersRecord);
                this.DataSource = (OrdersRecord[])(recordList.ToArray(recType));
            }
            if (uiDataArray.Count > 0)
                UIData.InsertRange(0, uiDataArray);
        }

    #region deleted rows storage
    public void AddToDeletedRecordIds(RESTfulAPI.UI.Controls.Add_Customers.OrdersTableControlRow rec) {
      // New rows have no database record, so they are never listed for deletion; hiding them is
      // enough.
      if (rec.IsNewRecord) {
        return;
      }

      if (this.DeletedRecordIds != null && this.DeletedRecordIds.Length > 0) {
        // Appending to a null string in C# treats null as empty, so the first id becomes "[7]" and
        // the next gives "[7],[12]".
        this.DeletedRecordIds += ",";  
      }

      this.DeletedRecordIds += "[" + rec.RecordUniqueId + "]";
    }

    protected virtual bool InDeletedRecordIds(RESTfulAPI.UI.Controls.Add_Customers.OrdersTableControlRow rec) {
      if (this.DeletedRecordIds == null || this.DeletedRecordIds.Length == 0) {
        return false;
      }

      // The brackets make the substring test exact per id, so "[1]" does not match inside "[12]".
      return (this.DeletedRecordIds.IndexOf("[" + rec.RecordUniqueId + "]") >= 0);
    }
    
    public string DeletedRecordIds {
      get {
        return (this._DeletedRecordIds);
      }
      set {
        this._DeletedRecordIds = value;
      }
    }
    #endregion

    
        public virtual void SetSortByLabel1() {
        }
        
        public virtual void SetOrderSort1() {
            // The selection comes from the dropdown's current value, or from session when none is
            // chosen.
            this.PopulateOrderSort1(MiscUtils.GetSelectedValue(this.OrderSort1, this.GetFromSession(this.OrderSort1)), 500);
        }
    
        protected virtual void PopulateOrderSort1(string selectedValue, int maxItems) {
          // The list is rebuilt on each bind. Values take the form "Column Asc" or "Column Desc",
          // which OrderSort1_SelectedIndexChanged splits apart, and the display text is built by
          // expanding {Txt:...} resource tokens.
          this.OrderSort1.Items.Clear();

            this.OrderSort1.Items.Add(new ListItem(this.Page.ExpandResourceValue("{Txt:PleaseSelect}"), "--PLEASE_SELECT--"));
            this.OrderSort1.Items.Add(new ListItem(this.Page.ExpandResourceValue("Created By {Txt:Ascending}"), "CreatedBy Asc"));
            this.OrderSort1.Items.Add(new ListItem(this.Page.ExpandResourceValue("Created By {Txt:Descending}"), "CreatedBy Desc"));
            this.OrderSort1.Items.Add(new ListItem(this.Page.ExpandResourceValue("Sales Representative {Txt:Ascending}"), "SalesRepID Asc"));
            this.OrderSort1.Items.Add(new ListItem(this.Page.ExpandResourceValue("Sales Representative {Txt:Descending}"), "SalesRepID Desc"));
            this.OrderSort1.Items.Add(new ListItem(this.Page.ExpandResourceValue("Ship Address {Txt:Ascending}"), "ShipAddress Asc"));
            this.OrderSort1.Items.Add(new ListItem(this.Page.ExpandResourceValue("Ship Address {Txt:Descending}"), "ShipAddress Desc"));
            this.OrderSort1.Items.Add(new ListItem(this.Page.ExpandResourceValue("Ship City {Txt:Ascending}"), "ShipCity Asc"));
            this.OrderSort1.Items.Add(new ListItem(this.Page.ExpandResourceValue("Ship City {Txt:Descending}"), "ShipCity Desc"));
            this.OrderSort1.Items.Add(new ListItem(this.Page.ExpandResourceValue("Ship Country {Txt:Ascending}"), "ShipCountry Asc"));
            this.OrderSort1.Items.Add(new ListItem(this.Page.ExpandResourceValue("Ship Country {Txt:Descending}"), "ShipCountry Desc"));
            this.OrderSort1.Items.Add(new ListItem(this.Page.ExpandResourceValue("Ship Name {Txt:Ascending}"), "ShipName Asc"));
            this.OrderSort1.Items.Add(new ListItem(this.Page.ExpandResourceValue("Ship Name {Txt:Descending}"), "ShipName Desc"));
            this.OrderSort1.Items.Add(new ListItem(this.Page.ExpandResourceValue("Ship Postal Code {Txt:Ascending}"), "ShipPostalCode Asc"));
            this.OrderSort1.Items.Add(new ListItem(this.Page.ExpandResourceValue("Ship Postal Code {Txt:Descending}"), "ShipPostalCode Desc"));
            this.OrderSort1.Items.Add(new ListItem(this.Page.ExpandResourceValue("Ship Region {Txt:Ascending}"), "ShipRegion Asc"));
            this.OrderSort1.Items.Add(new ListItem(this.Page.ExpandResourceValue("Ship Region {Txt:Descending}"), "ShipRegion Desc"));
            this.OrderSort1.Items.Add(new ListItem(this.Page.ExpandResourceValue("Ship Via {Txt:Ascending}"), "ShipVia Asc"));
            this.OrderSort1.Items.Add(new ListItem(this.Page.ExpandResourceValue("Ship Via {Txt:Descending}"), "ShipVia Desc"));
            this.OrderSort1.Items.Add(new ListItem(this.Page.ExpandResourceValue("Updated By {Txt:Ascending}"), "UpdatedBy Asc"));
            this.OrderSort1.Items.Add(new ListItem(this.Page.ExpandResourceValue("Updated By {Txt:Descending}"), "UpdatedBy Desc"));

          try {
            // A failure to set the selection is swallowed. A selected value that is not in the
            // rebuilt list is then cleared.
            MiscUtils.SetSelectedValue(this.OrderSort1, selectedValue);
          } catch (Exception) {
            // Was not able to set the selected value.
          }

          if (this.OrderSort1.SelectedValue != null && this.OrderSort1.Items.FindByValue(this.OrderSort1.SelectedValue) == null)
            this.OrderSort1.SelectedValue = null;
        }
        
        protected virtual void Control_PreRender(object sender, System.EventArgs e)
        {
            try {
                // Reload and rebind happen only when no handler reported an error and a flag asks
                // for fresh data. Exceptions become a script alert, and the transaction is always
                // ended in finally.
                DbUtils.StartTransaction();

                this.RegisterPostback();

                if (!this.Page.ErrorOnPage  && (this.Page.IsPageRefresh || this.DataChanged || this.ResetData)) {
                  // addNew is captured before LoadData because AddNewRecords sets AddNewRecord
                  // back to 0.
                  bool addNew = (AddNewRecord > 0);
                  this.LoadData();
                  this.DataBind();
                  if (addNew) SetFocusToAddedRow();
                }
            }
            catch (Exception ex) {
                MiscUtils.RegisterJScriptAlert(this, "BUTTON_CLICK_MESSAGE", ex.Message);
            }
            finally {
                DbUtils.EndTransaction();
            }
        }


        protected virtual void SetFocusToAddedRow() {
            // Only the direct naming container is searched. Focus goes to the first visible,
            // editable direct child of the first new row. UpdatePanel1 is refreshed so the focus
            // applies on partial postbacks. The method stops after that first new row even when it
            // has no editable child.
            Repeater rep = (Repeater)this.FindControl("OrdersTableControlRepeater");
            if (rep == null || rep.Items.Count == 0) return;
            
            foreach (RepeaterItem repItem in rep.Items) {
                OrdersTableControlRow tableRow = (OrdersTableControlRow)(repItem.FindControl("OrdersTableControlRow"));
                if (tableRow.IsNewRecord) {
                    foreach (System.Web.UI.Control ctrl in tableRow.Controls) {
                        if (ctrl.Visible && this.Page.IsControlEditable(ctrl, false)) {
                            ctrl.Focus();
                            System.Web.UI.UpdatePanel updatePanel = (System.Web.UI.UpdatePanel)this.Page.FindControlRecursively("UpdatePanel1");
                            if (updatePanel != null) updatePanel.Update();
                            return;
                        }
                    }
                    return;
                }
            }
        }

        
        protected override void SaveControlsToSession()
        {
            // Writes the same keys that Init reads (Order_By, Page_Index, Page_Size) plus the sort
            // dropdown value and deleted ids. ClearControlsFromSession removes them again.
            base.SaveControlsToSession();
            
            // Save filter controls to values to session.
                      this.SaveToSession(this.OrderSort1, this.OrderSort1.SelectedValue);
          if (this.CurrentSortOrder != null) {
              this.SaveToSession(this, "Order_By", this.CurrentSortOrder.ToXmlString());
          }
         
          this.SaveToSession(this, "Page_Index", this.PageIndex.ToString());
          this.SaveToSession(this, "Page_Size", this.PageSize.ToString());
         
    
          this.SaveToSession(this, "DeletedRecordIds", this.DeletedRecordIds);
        }

        protected void SaveControlsToSession_Ajax()
        {
            // Save filter controls to values to session.
            this.SaveToSession(this.OrderSort1, this.OrderSort1.SelectedValue);
            HttpContext.Current.Session["AppRelativeVirtualPath"] = this.Page.AppRelativeVirtualPath;
        }

        protected override void ClearControlsFromSession()
        {
            // Removes every key SaveControlsToSession wrote. DataBind calls this, so saved values
            // are consumed once.
            base.ClearControlsFromSession();
            
            // Clear filter controls values from session.
            this.RemoveFromSession(this.OrderSort1);
      this.RemoveFromSession(this, "Order_By");
      
          this.RemoveFromSession(this, "Page_Index");
          this.RemoveFromSession(this, "Page_Size");
    
          this.RemoveFromSession(this, "DeletedRecordIds");
        }
        
        protected override void LoadViewState(object savedState)
        {
            base.LoadViewState(savedState);
            // A missing or empty sort entry falls back to a new default OrderBy(true, false).
            string orderByStr = (string)ViewState["OrdersTableControl_OrderBy"];
            if (orderByStr != null && orderByStr.Length > 0) {
                this.CurrentSortOrder =  OrderBy.FromXmlString(orderByStr);
            }
            else {
                this.CurrentSortOrder =  new OrderBy(true, false);
            }
            var summaryControl = this.FindControl("Pagination");
            string searchValue = "";
            if (summaryControl != null) {
                System.Web.UI.Control c = summaryControl.FindControl("_Summary");
                if (c != null) {
                    if (((TextBox)c).Text == "Infinite Pagination")
                    {
                        searchValue = "Infinite Pagination";
                    }
                }
            }
            // When the pager's _Summary box reads "Infinite Pagination", the saved page index is
            // not restored, so PageIndex keeps the value Init gave it.
            if (!searchValue.Equals("Infinite Pagination"))
            {
                string pageIndex = System.Convert.ToString(ViewState["Page_Index"]);
                if (pageIndex != null) this.PageIndex = System.Convert.ToInt32(pageIndex);
            }
            
            string pageSize = System.Convert.ToString(ViewState["Page_Size"]);
            if (pageSize != null) this.PageSize = System.Convert.ToInt32(pageSize);
            this.DeletedRecordIds = (string)ViewState["DeletedRecordIds"];
          }
          
        protected override object SaveViewState()
        {
            // Values are written before base.SaveViewState so they are included in the state it
            // returns. Anything set afterwards would be lost on the next postback.
            if (this.CurrentSortOrder != null) {
                ViewState["OrdersTableControl_OrderBy"] = this.CurrentSortOrder.ToXmlString();
            }
            
            ViewState["Page_Index"] = this.PageIndex;
            ViewState["Page_Size"] = this.PageSize;
    
            ViewState["DeletedRecordIds"] = this.DeletedRecordIds;
            return (base.SaveViewState());
        }
        
        public virtual void SetAddButton() {
        }
        
        public virtual void SetDeleteButton() {
        }
        
        public virtual void SetActions1Button() {
        }
        
        public virtual void SetFilters1Button() {
            // Sets the dropdown-arrow image through a relative path on the Filters1Button found in
            // this control's tree.
            IThemeButtonWithArrow ctrl = ( IThemeButtonWithArrow)MiscUtils.FindControlRecursively(this, "Filters1Button");
              ctrl.ArrowImage.ImageUrl = "../Images/ButtonExpandArrow.png";
          }
        
        #region "Event Handlers"
        
        public virtual void Pagination_FirstPage_Click(object sender, System.Web.UI.ImageClickEventArgs args) {
            try {
                // Each pager handler only changes paging state and sets DataChanged. PreRender
                // then reloads. On error, ErrorOnPage is set so PreRender skips the reload.
                this.PageIndex = 0;
                this.DataChanged = true;
                
            } catch (Exception ex) {
                Page.ErrorOnPage = true;
                
                MiscUtils.RegisterJScriptAlert(this, "BUTTON_CLICK_MESSAGE", ex.Message);
            } finally {
            }
        }

        public virtual void Pagination_LastPage_Click(object sender, System.Web.UI.ImageClickEventArgs args) {
            try {
                // Go to the last page
                this.DisplayLastPage = true;
                this.DataChanged = true;                    
            } catch (Exception ex) {
                Page.ErrorOnPage = true;
                
                MiscUtils.RegisterJScriptAlert(this, "BUTTON_CLICK_MESSAGE", ex.Message);
            } finally {
            }
        }

        public virtual void Pagination_NextPage_Click(object sender, System.Web.UI.ImageClickEventArgs args) {
            try {
                // There is no upper bound here. Going past the end gives an empty page, and
                // LoadData then falls back to the last page.
                this.PageIndex += 1;
                this.DataChanged = true;
                
            } catch (Exception ex) {
                Page.ErrorOnPage = true;
                
                MiscUtils.RegisterJScriptAlert(this, "BUTTON_CLICK_MESSAGE", ex.Message);
            } finally {
            }
        }

        public virtual void Pagination_PageSizeButton_Click(object sender, System.EventArgs args) {
            try {
                this.DataChanged = true;
                // The typed page number is 1-based. For example, "3" becomes index 2 and "0"
                // becomes -1, which LoadData clamps to 0. Non-numeric text throws FormatException,
                // which leads to the alert and ErrorOnPage.
                this.PageSize= this.Pagination.GetCurrentPageSize();
                this.PageIndex = System.Convert.ToInt32(this.Pagination.CurrentPage.Text) - 1;
            } catch (Exception ex) {
                Page.ErrorOnPage = true;
                
                MiscUtils.RegisterJScriptAlert(this, "BUTTON_CLICK_MESSAGE", ex.Message);
            } finally {
            }
        }

        public virtual void Pagination_PreviousPage_Click(object sender, System.Web.UI.ImageClickEventArgs args) {
            try {
                // The index is guarded at 0, so on the first page nothing changes and no reload is
                // requested.
                if (this.PageIndex > 0) {
                    this.PageIndex -= 1;
                    this.DataChanged = true;
                    
                }
            } catch (Exception ex) {
                Page.ErrorOnPage = true;
                
                MiscUtils.RegisterJScriptAlert(this, "BUTTON_CLICK_MESSAGE", ex.Message);
            } finally {
            }
        }

        public virtual void AddButton_Click(object sender, System.Web.UI.ImageClickEventArgs args) {
            
            try {
              DbUtils.StartTransaction();

              // The request for a blank row is stored here. PreRender's LoadData rebuilds the
              // current rows, AddNewRecords inserts the blank row at the top, and focus moves into
              // it.
              AddNewRecord = 1;
              
              this.DataChanged = true;
              
            } catch (Exception ex) {
                Page.RollBackTransaction(sender);
                Page.ErrorOnPage = true;
                
                MiscUtils.RegisterJScriptAlert(this, "BUTTON_CLICK_MESSAGE", ex.Message);
            } finally {
              DbUtils.EndTransaction();
            }
        }

        public virtual void DeleteButton_Click(object sender, System.Web.UI.ImageClickEventArgs args) {
          
            try {
              DbUtils.StartTransaction();
              
              // When Page.IsPageRefresh is true, nothing is deleted. Otherwise the selected rows
              // are hidden with deferred deletion, and no reload is requested.
              if (!this.Page.IsPageRefresh) {
                this.DeleteSelectedRecords(true);
                this.SetFormulaControls();
              }
            } catch (Exception ex) {
                Page.RollBackTransaction(sender);
                Page.ErrorOnPage = true;
                
                MiscUtils.RegisterJScriptAlert(this, "BUTTON_CLICK_MESSAGE", ex.Message);
            } finally {
              DbUtils.EndTransaction();
            }
        }

        public virtual void Actions1Button_Click(object sender, System.EventArgs args) {
            
            try {
              
            } catch (Exception ex) {
                Page.ErrorOnPage = true;
                
                MiscUtils.RegisterJScriptAlert(this, "BUTTON_CLICK_MESSAGE", ex.Message);
            } finally {
              
            }
        }

        public virtual void Filters1Button_Click(object sender, System.EventArgs args) {
            
            try {
              
            } catch (Exception ex) {
                Page.ErrorOnPage = true;
                
                MiscUtils.RegisterJScriptAlert(this, "BUTTON_CLICK_MESSAGE", ex.Message);
            } finally {
              
            }
        }

        protected virtual void OrderSort1_SelectedIndexChanged(object sender, System.EventArgs args) {
            // The value is uppercased and split on spaces, and the last token is the direction.
            // For example, "ShipCity Desc" becomes "SHIPCITY DESC", the direction word is removed
            // and trimmed to "SHIPCITY", and that is replaced by the InternalName of the column
            // whose uppercased Name matches.
            string sortExpression = this.OrderSort1.SelectedValue.ToUpper();
            string[] sortDirection = sortExpression.Split(' ');
            if (sortExpression != "") {
                sortExpression = sortExpression.Replace(sortDirection[sortDirection.Length - 1], "").TrimEnd();
                foreach (BaseColumn column in BaseOrdersTable.GetColumns())
                {
                    if (column.Name.ToUpper().Equals(sortExpression))
                    {
                        sortExpression = column.InternalName;
                    }
                }
            }
            OrderByItem orderByItem =  this.CurrentSortOrder.Find(OrdersTable.GetColumnByName(sortExpression));
            // A recognised column resets the existing sort, so only one column sorts at a time. A
            // GeoOrderBy is swapped for a plain OrderBy. The column is then added in the direction
            // named by the last token. "DESC" does not contain "ASC", so the two tests cannot both
            // match.
            if (orderByItem == null || this.CurrentSortOrder.Items != null) {
                if (OrdersTable.GetColumnByName(sortExpression) != null) {
                   this.CurrentSortOrder.Reset();
                }
                if (this.CurrentSortOrder.GetType() == typeof(GeoOrderBy)) this.CurrentSortOrder = new OrderBy(true, false);

                if (sortExpression != "--PLEASE_SELECT--" && OrdersTable.GetColumnByName(sortExpression) != null) {
                    if (sortDirection[sortDirection.Length - 1].Contains("ASC")) {
                        this.CurrentSortOrder.Add(OrdersTable.GetColumnByName(sortExpression), OrderByItem.OrderDir.Asc);
                    }
                    else if (sortDirection[sortDirection.Length - 1].Contains("DESC")) {
                        this.CurrentSortOrder.Add(OrdersTable.GetColumnByName(sortExpression), OrderByItem.OrderDir.Desc);
                    }
                }
            }
            // Always requests a reload, so PreRender requeries with the new CurrentSortOrder.
            this.DataChanged = true;
        }
    
        #endregion
    }
    
}
