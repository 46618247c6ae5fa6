/*
 * Shows one page at a time of the products that belong to the category record shown on the same
 * page, as editable rows in a repeater. The CategoryID filter comes from a CategoriesRecordControl
 * found on the page and is also stored in session for a second where-clause overload. Init
 * restores sort order, page size and page index from session, and LoadViewState then overrides
 * them on postback. Load wires the buttons, and the button handlers only change state such as
 * PageIndex, AddNewRecord, DeletedRecordIds or CurrentSortOrder and set DataChanged. PreRender
 * then runs LoadData and DataBind inside a transaction. Deletions are deferred: rows are hidden
 * and their ids are kept in a bracketed string until SaveData deletes them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using BaseClasses;
using BaseClasses.Web.UI.WebControls;
using BaseClasses.Data;
using BaseClasses.Utils;
using System.Text.RegularExpressions;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using BaseClasses.Resources;
using RESTfulAPI.Business;
using RESTfulAPI.Data;

namespace RESTfulAPI.UI.Controls.Edit_Categories
{
/// <summary>
/// Nearly every member is virtual, so a derived class can replace single steps such as
/// CreateWhereClause, SetAddButton or the click handlers and keep the rest of the load, bind and
/// save cycle.
/// </summary>
public class BaseProductsTableControl : BaseApplicationTableControl
{
        /// <summary>
        /// Set in the constructor to this control's six-argument EvaluateFormula, so code that
        /// holds only the delegate evaluates formulas with this control as the CallingControl.
        /// </summary>
        public BaseClasses.Data.DataSource.EvaluateFormulaDelegate EvaluateFormulaDelegate;

        /// <summary>
        /// Attaches the lifecycle handlers as event subscriptions, so they run in the normal
        /// ASP.NET order: Init, then Load, then PreRender.
        /// </summary>
        public BaseProductsTableControl()
        {
            this.Init += new EventHandler(Control_Init);
            this.Load += new EventHandler(Control_Load);
            this.PreRender += new EventHandler(Control_PreRender);
            this.EvaluateFormulaDelegate = new DataSource.EvaluateFormulaDelegate(this.EvaluateFormula);

        }

        /// <summary>
        /// On the first request only, puts a session-saved sort choice back into OrderSort1. On
        /// every request it restores CurrentSortOrder, PageSize and PageIndex from session keys
        /// written by SaveControlsToSession. On postback, LoadViewState runs after this method and
        /// replaces these values with the view-state copies.
        /// </summary>
        protected virtual void Control_Init(object sender, System.EventArgs e)
        {
            if (!Page.IsPostBack)
            {
 
                string  searchString = "";

                // Placeholder prompt text, either the literal "Search for" or the localized
                // "Txt:SearchForEllipsis" resource, compared ignoring case, is treated as no value
                // so it never becomes a list entry.
                if (StringUtils.InvariantEquals(searchString, "Search for", true) || StringUtils.InvariantEquals(searchString , BaseClasses.Resources.AppResources.GetResourceValue("Txt:SearchForEllipsis", null), true))
                {
                    searchString = "";

                }

                // A value saved in session for the dropdown replaces the empty default.
                if (InSession(this.OrderSort1))
                    searchString = GetFromSession(this.OrderSort1);
                if (searchString != null && searchString != "")
                {
                    // The saved value is added as an item so that SelectedValue can point at it;
                    // PopulateOrderSort1 later rebuilds the full list and reselects it.
                    this.OrderSort1.Items.Add(new ListItem(searchString, searchString));
                    this.OrderSort1.SelectedValue = searchString;
                }
            }

            // "Order_By" holds an OrderBy serialized by ToXmlString; FromXmlString turns it back
            // into an object.
            if (InSession(this, "Order_By")) 
                this.CurrentSortOrder = OrderBy.FromXmlString(GetFromSession(this, "Order_By", null));
            else
            {
                
                // Without a saved order, a new OrderBy with no items is used, and records come
                // back in whatever order the table query returns.
                this.CurrentSortOrder = new OrderBy(true, false);
            }

            // The session values are strings; defaults are page size 10 and page index 0.
            // Convert.ToInt32 throws a FormatException if the stored text is not a whole number.
            this.PageSize = Convert.ToInt32(GetFromSession(this, "Page_Size", "10"));
            this.PageIndex = Convert.ToInt32(GetFromSession(this, "Page_Index", "0"));
        }
		
        /// <summary>
        /// Runs before postback events are raised, so the handlers attached here still fire for the
        /// current request.
        /// </summary>
        protected virtual void Control_Load(object sender, System.EventArgs e)
        {
            
            // Writes the dropdown selection and the page's app-relative path to session on every
            // load, ahead of any click handling.
            SaveControlsToSession_Ajax();
            // The browser shows a confirm box with the localized "DeleteConfirm" text; when the
            // user cancels, onClick returns false, the postback does not happen and
            // DeleteButton_Click never runs.
            DeleteButton.Attributes.Add("onClick", "return (confirm(\""+Page.GetResourceValue("DeleteConfirm", "RESTfulAPI")+"\"));");
            // Each pager button only changes paging state and sets DataChanged; the actual reload
            // happens in Control_PreRender.
            Pagination.FirstPage.Click += new ImageClickEventHandler(Pagination_FirstPage_Click);
            Pagination.LastPage.Click += new ImageClickEventHandler(Pagination_LastPage_Click);
            Pagination.NextPage.Click += new ImageClickEventHandler(Pagination_NextPage_Click);
            Pagination.PageSizeButton.Click += new EventHandler(Pagination_PageSizeButton_Click);
            Pagination.PreviousPage.Click += new ImageClickEventHandler(Pagination_PreviousPage_Click);

                string v =  "";

        if (v == null) v = "";

        
            // Every button here, like the pager, reports through DataChanged or ErrorOnPage rather
            // than rebinding at once.
            this.AddButton.Click += new ImageClickEventHandler(this.AddButton_Click);

            this.DeleteButton.Click += new ImageClickEventHandler(this.DeleteButton_Click);

            this.Actions1Button.Button.Click  += new EventHandler(this.Actions1Button_Click);

            this.Filters1Button.Button.Click  += new EventHandler(this.Filters1Button_Click);

            // Needs AutoPostBack on the dropdown (set in markup, not here) to fire without another
            // button click.
            this.OrderSort1.SelectedIndexChanged  += new EventHandler(this.OrderSort1_SelectedIndexChanged);
  
 
        }

        /// <summary>
        /// Fills DataSource with the rows to show. If the where clause says not to query, the grid
        /// gets only new blank rows and zero totals. Otherwise it resolves the page index, clamps
        /// PageIndex to at least 0 and PageSize to at least 1, and either rebuilds the rows already
        /// on screen (while adding a record) or queries one page. An empty page triggers one more
        /// pass with DisplayLastPage set. Example: 23 records, PageSize 10, PageIndex 5 gives an
        /// empty page, so the second pass moves to PageIndex 2.
        /// </summary>
        public virtual void LoadData()
        {
        
            try
            {
                // An empty CompoundFilter unless a derived class adds joins.
                CompoundFilter join_filter = CreateCompoundJoinFilter();

                // Also refreshes the CategoryID key held in session when a master category record
                // is found.
                WhereClause wc = this.CreateWhereClause();
           
                
                    // RunQuery is false when CreateWhereClause found no created category record,
                    // for example while the master record is still being added.
                    if(wc != null && !wc.RunQuery )
                    {
                        ArrayList recordlist = new ArrayList(0);
                        Type t = typeof(ProductsRecord);
                        DataSource = (ProductsRecord[])recordlist.ToArray(t);
                
                        // Still called so blank rows requested with the Add button appear even
                        // when no products can be queried yet.
                        this.AddNewRecords();
                        // Zero, not -1, so BindPaginationControls disables Next and Last instead
                        // of treating the totals as unknown.
                        this._TotalRecords = 0;
                        this._TotalPages=0;
                        return;
                    }

                

                OrderBy orderBy = CreateOrderBy();
                GetPageSize(); 
          
                // DisplayLastPage is set by the Last button or by the empty-page retry below; the
                // count is taken only when _TotalRecords is still -1 (unknown).
                if(this.DisplayLastPage)
                {
                    int currentTotalRecords = (this._TotalRecords < 0 ? this.GetRecordCount(CreateCompoundJoinFilter(), CreateWhereClause()) : _TotalRecords);        
             
                    // Rounds up to whole pages: 23 records at PageSize 10 gives 2.3, which becomes
                    // 3 pages, so PageIndex becomes 2. With 0 records tp is 0 and PageIndex
                    // becomes -1, which the next check turns into 0.
                    int tp = Convert.ToInt32(Math.Ceiling(Convert.ToDouble(currentTotalRecords) / Convert.ToDouble(PageSize)));
                
                    this.PageIndex = tp - 1;

                } 

                if(PageIndex < 0)
                    PageIndex = 0; 
  
                if(PageSize < 1)
                    PageSize = 1; 
                                    
                // AddNewRecord is set to 1 by AddButton_Click. In that case the page is not
                // queried again; the rows already on screen are kept so their unsaved input
                // survives the rebind.
                if (AddNewRecord > 0)
                {
                
                    ArrayList recordList = new ArrayList(0);
                    ProductsTableControlRow[] rows = GetRecordControls();
                
                    
                    foreach (ProductsTableControlRow rc in rows)
                    {
                        // New rows are skipped here because AddNewRecords collects them from their
                        // input controls and puts them in front.
                        if (!rc.IsNewRecord)
                        {
                            // Re-reads the row's record and then overlays the values typed into
                            // the row, so edits not yet saved are not lost.
                            rc.DataSource = rc.GetRecord();
                            rc.GetUIData();
                            recordList.Add(rc.DataSource);
                            // UIData gets entries in the same order as recordList, so DataBind can
                            // pair row i with UIData[i].
                            this.UIData.Add(rc.PreservedUIData());
                        }
                    }


                    Type t = typeof(ProductsRecord);
                    DataSource = (ProductsRecord[])recordList.ToArray(t);
                    
                }
                else
                {
                    // The normal path: one page of records for the current filter, sort, PageIndex
                    // and PageSize.
                    DataSource = this.GetRecords(join_filter, wc, orderBy, PageIndex, PageSize);
                }
                // The DisplayLastPage guard means the retry happens at most once: the second call
                // has DisplayLastPage true and takes the else branch.
                if (DbUtils.GetCreatedRecords(DataSource).Length == 0 && !this.DisplayLastPage)
                {
                    DisplayLastPage = true;
                    LoadData();
                }
                else
                {
                    // Prepends any new rows to the queried page.
                    AddNewRecords();
                }
            }
            catch (System.Exception ex)
            {
                // The rethrown exception combines the outer and inner messages in one text, which
                // Control_PreRender shows in a script alert.
                string message = ex.Message;
                
                if (ex.InnerException != null)
                    message += " InnerException: " + ex.InnerException.Message;

                throw new Exception(message, ex.InnerException);
            }
        
        }

        /// <summary>
        /// With no columns in selectColumns, the whole record page comes from
        /// BaseProductsTable.GetRecords. Otherwise only the listed columns are read through a
        /// ProductsTable instance, with foreign keys left as raw key values.
        /// </summary>
        public virtual ProductsRecord[] GetRecords(BaseFilter join, WhereClause where, OrderBy orderBy, int pageIndex, int pageSize)
        {
            
            ColumnList selectColumns = new ColumnList();
            
            // selectColumns is filled nowhere in this method, so its count decides the branch; a
            // derived class that wants fewer columns overrides GetRecords.
            if (selectColumns.Count == 0)
            {
                return BaseProductsTable.GetRecords(join, where, orderBy, PageIndex, PageSize);
            }
            else
            {
                ProductsTable tbl = new ProductsTable();

                // select only the specified columns
                tbl.SelectedColumns.Clear();
                tbl.SelectedColumns.AddRange(selectColumns);
                
                // Retrieve only the foreign key values
                orderBy.ExpandForeignKeyColums = false;
                ArrayList recordsArray = tbl.GetRecordList(join, where.GetFilter(), null, orderBy, pageIndex, pageSize);

                // Converts the untyped list to a ProductsRecord array; the as-cast gives null
                // rather than throwing if the types do not match.
                return recordsArray.ToArray(typeof(ProductsRecord)) as ProductsRecord[];
            }
        
        }


        /// <summary>
        /// Counts rows for the same filter choice as GetRecords; LoadData uses it to find the last
        /// page when DisplayLastPage is set.
        /// </summary>
        public virtual int GetRecordCount(BaseFilter join, WhereClause where)
        {
            
            ColumnList selectColumns = new ColumnList();
            
            if (selectColumns.Count == 0)
                return BaseProductsTable.GetRecordCount(join, where);
            else
            {
                ProductsTable tbl = new ProductsTable();

                // select only the specified columns
                tbl.SelectedColumns.Clear();
                tbl.SelectedColumns.AddRange(selectColumns);
                
                // The count comes back as a wider number type and is narrowed to int by the cast.
                return (int)tbl.GetRecordListCount(join, where.GetFilter(), null, null);
            }
        
        }

        /// <summary>
        /// Binds the repeater to DataSource and then gives each row its record, the UI data
        /// preserved for it, and its visibility. The session copies of sort, paging and deleted ids
        /// are removed here, so from now on only view state carries that state between postbacks.
        /// </summary>
        public override void DataBind()
        {
            
            base.DataBind();
      
            // clear the controls from the session
            this.ClearControlsFromSession();

            // A null DataSource, as when LoadData has not run, leaves the rows unbound.
            if (DataSource == null)
            {
            
                return;
            }
                // Loads supplier display values for all rows in one step before the rows bind one
                // by one.
                PreFetchForeignKeyValues();
              
                // bind the repeater with the list of records from the database
                BindPaginationControls();

                // Found by id anywhere under this control; if the repeater is not there, neither
                // the rows nor the Set* methods below are bound.
                Repeater rep = (Repeater)MiscUtils.FindControlRecursively(this, "ProductsTableControlRepeater");
               
                if(rep == null)
                {
                    return;
                }
                
                rep.DataSource = DataSource;
                // Creates one RepeaterItem per record, in DataSource order.
                rep.DataBind();

                // For each row, populate the row with the underlying data
                int index = 0;
                
                foreach (RepeaterItem repItem in rep.Items)
                {
                    ProductsTableControlRow recControl = (ProductsTableControlRow)repItem.FindControl("ProductsTableControlRow");   
                    // The index matches because the repeater was just bound to this same array.
                    recControl.DataSource = this.DataSource[index];
                                        
                    // UIData can be shorter than DataSource; rows without an entry bind from their
                    // record alone.
                    if(UIData.Count > index)
                        recControl.PreviousUIData = UIData[index];

                    recControl.DataBind();
                    // Rows pending deletion stay in the control tree but are hidden, so SaveData
                    // can still find them and delete them.
                    recControl.Visible = !InDeletedRecordIds(recControl);
                    index++;
                }
                // Rebuilds the sort dropdown after the rows so its selection reflects the current
                // session or posted value.
                SetOrderSort1();


                SetSortByLabel1();

                SetAddButton();

                SetDeleteButton();

                SetActions1Button();

                SetFilters1Button();

                // Empty hook here; DeleteButton_Click also calls it after a deferred delete.
                SetFormulaControls();

                SetFilters1Button();
 
        }
        /// <summary>
        /// Override point for controls that show totals or other computed values for the table.
        /// </summary>
        public virtual void SetFormulaControls()
        {
            
            
        }

        /// <summary>
        /// Asks the page to preload the SupplierID foreign-key records for every record in
        /// DataSource, so the rows can show supplier values without one lookup each.
        /// </summary>
        public void PreFetchForeignKeyValues()
        {
            if (this.DataSource == null)
            {
                return;
                
            }
            this.Page.PregetDfkaRecords(BaseProductsTable.SupplierID, this.DataSource);
        }

        /// <summary>
        /// Override point called at the start of Control_PreRender, before any reload.
        /// </summary>
        public virtual void RegisterPostback()
        {
            
   
            
        }
        /// <summary>
        /// Evaluates a formula against a record and returns text. The evaluator's variables are
        /// cleared and refilled from the caller's dictionary, so nothing carries over between calls
        /// that share an evaluator. A null result becomes "". A format is applied only when it is
        /// given and the formula does not already contain "Format(": formula "UnitPrice" with a
        /// format goes through BaseFormulaUtilsGEN.Format, while "Format(UnitPrice, ...)" is
        /// returned as result.ToString(). With an empty formula and a format, the result is still
        /// formatted.
        /// </summary>
        public virtual string EvaluateFormula(string formula, BaseRecord dataSourceForEvaluate, string format, IDictionary<string, object> variables, bool includeDS, FormulaEvaluator e)
        {
            // A new evaluator is made for each call that does not pass one.
            if(e == null)
                    e = new FormulaEvaluator();

            e.Variables.Clear();

            if(variables != null)
            {
                // Copies each pair; Variables.Add is used, so keys are expected to be unique (the
                // dictionary source already guarantees that).
                IEnumerator<KeyValuePair<string, object>> en = variables.GetEnumerator();

                while(en.MoveNext())
                    {
                        e.Variables.Add(en.Current.Key,en.Current.Value);
                    }
  

            }
            
            e.DataSource = dataSourceForEvaluate;
            // Sets this control as the calling control.
            e.CallingControl = this;
            object  result = e.Evaluate(formula);

            if (result == null) // no data found
               return "";
            else if (!string.IsNullOrEmpty(format) && (string.IsNullOrEmpty(formula) || formula.IndexOf("Format(") < 0))
                return RESTfulAPI.Data.BaseFormulaUtilsGEN.Format(result, format);
            else
                return result.ToString();
        }
        /// <summary>
        /// The shorter overloads all forward to the six-argument version; missing arguments become
        /// null, includeDS defaults to true, and a null evaluator means a new one is made.
        /// </summary>
        public virtual string EvaluateFormula(string formula, BaseRecord dataSourceForEvaluate, string format, IDictionary<string, object> variables, bool includeDS)
        {
            return this.EvaluateFormula(formula, dataSourceForEvaluate, format, variables, includeDS, null);
        }
         public virtual string EvaluateFormula(string formula, BaseRecord dataSourceForEvaluate, string format, IDictionary<string, object> variables)
        {
            return this.EvaluateFormula(formula, dataSourceForEvaluate, format, variables, true, null);
        }
        
         public virtual string EvaluateFormula(string formula, BaseRecord dataSourceForEvaluate, string format)
        {
            return this.EvaluateFormula(formula, dataSourceForEvaluate, format, null, true, null);
        }
         public virtual string EvaluateFormula(string formula, BaseRecord dataSourceForEvaluate, IDictionary<string, object> variables, FormulaEvaluator e)
        {
            return this.EvaluateFormula(formula, dataSourceForEvaluate, null, variables, true, e);
        }
         public virtual string EvaluateFormula(string formula, BaseRecord dataSourceForEvaluate)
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
        /// Returns the table to its first page with the dropdown cleared. The sort order is taken
        /// from session again if "Order_By" is still there, otherwise it is emptied.
        /// CurrentSortOrder must be non-null here because Reset is called on it before it is
        /// replaced.
        /// </summary>
        public virtual void ResetControl()
        {

            this.OrderSort1.ClearSelection();

            this.CurrentSortOrder.Reset();

            if (InSession(this, "Order_By"))
            {
                this.CurrentSortOrder = OrderBy.FromXmlString(GetFromSession(this, "Order_By", null));
            }
            else
            {

                this.CurrentSortOrder = new OrderBy(true, false);
            }

            this.PageIndex = 0;
           
        }

        /// <summary>
        /// Moves back to the first page only; sort order and selections stay as they are.
        /// </summary>
        public virtual void ResetPageControl()
        {
            this.PageIndex = 0;
            
        }
        /// <summary>
        /// Sets the pager from the current state. The page number shown is 1-based, or "0" when
        /// there are no records. _TotalPages of -1 means unknown, so Next and Last stay enabled; 0
        /// disables them; otherwise they are disabled on the last page. Example: 3 pages and
        /// PageIndex 2 disables Next and Last while First and Previous stay enabled.
        /// </summary>
        protected virtual void BindPaginationControls()
        {
            // Bind the buttons for ProductsTableControl pagination
            if (DbUtils.GetCreatedRecords(DataSource).Length > 0)
                this.Pagination.CurrentPage.Text = (PageIndex + 1).ToString();
            else 
                this.Pagination.CurrentPage.Text = "0";
            // Shows the page size actually used, after LoadData has clamped it to at least 1.
            this.Pagination.PageSize.Text = this.PageSize.ToString();
            this.Pagination.FirstPage.Enabled = !(PageIndex == 0);
            if(_TotalPages < 0)
                    this.Pagination.LastPage.Enabled = true;
            else if(_TotalPages == 0)
                    this.Pagination.LastPage.Enabled = false;
                 else
                    this.Pagination.LastPage.Enabled = !(PageIndex== (TotalPages -1));
            if(_TotalPages < 0)
                this.Pagination.NextPage.Enabled = true;
            else if(_TotalPages == 0)
                    this.Pagination.NextPage.Enabled = false;
                    else
                        this.Pagination.NextPage.Enabled = !(PageIndex == (TotalPages - 1));
           this.Pagination.PreviousPage.Enabled = !(PageIndex == 0);
        }


        /// <summary>
        /// Writes the grid to the database row by row: rows whose ids are in DeletedRecordIds are
        /// deleted, visible rows are saved, and hidden rows that are not listed (new rows removed
        /// with deferred deletion) are neither saved nor deleted. This method opens no transaction,
        /// so the caller's transaction covers all rows.
        /// </summary>
        public virtual void SaveData()
        {
           
            ProductsTableControlRow[] recList = GetRecordControls();
            
            foreach (ProductsTableControlRow recCtl in recList)
            {
               
                if (this.InDeletedRecordIds(recCtl))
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
            // Makes Control_PreRender reload from the database. ResetData also stops AddNewRecords
            // from carrying new rows over again after they have been saved.
            this.DataChanged = true;
            this.ResetData = true;
            // Looked up again after saving; each row's IsNewRecord is then turned off so these
            // rows are treated as existing from now on.
            recList = GetRecordControls();

            foreach (ProductsTableControlRow recCtl in recList)
            {
                recCtl.IsNewRecord = false;
            }


            // Clears the pending deletions only after every row has been handled.
            DeletedRecordIds = null;
          }
        /// <summary>
        /// Returns an empty CompoundFilter; override to add joins for both the page query and the
        /// record count.
        /// </summary>
        public virtual CompoundFilter CreateCompoundJoinFilter()
        {
          
           CompoundFilter joinFilter = new CompoundFilter();
          

            return joinFilter;
        }


        /// <summary>
        /// Returns the live CurrentSortOrder object, not a copy, so changes made by the query code
        /// stay on the control.
        /// </summary>
        public virtual OrderBy CreateOrderBy()
        {
            return this.CurrentSortOrder;
        }
        private string parentSelectedKeyValue;
        /// <summary>
        /// Plain get and set for a string value.
        /// </summary>
        public string ParentSelectedKeyValue
        {
            get { return this.parentSelectedKeyValue; }
            set
            {
                parentSelectedKeyValue = value;
            }
        }
    
        /// <summary>
        /// Builds the filter that limits products to the category shown on the page. It searches
        /// the whole page for the CategoriesRecordControl; when that control has a created record,
        /// the clause becomes CategoryID equals that id and the same key is written to session for
        /// the other overload. Example: category 7 gives CategoryID = "7" and a session key holding
        /// CategoryID 7. Without such a record, RunQuery is false and LoadData skips the query.
        /// </summary>
        public virtual WhereClause CreateWhereClause()
        {
          
            // Clears InnerFilter on the shared ProductsTable.Instance before the clause is built.
            RESTfulAPI.Business.ProductsTable.Instance.InnerFilter = null;
            WhereClause wc = new WhereClause();

        
            KeyValue pkValue = new KeyValue();

          

        CategoriesRecordControl masterRecordControl;
     

       	
		    masterRecordControl = MiscUtils.FindControlRecursively(Page, "CategoriesRecordControl") as CategoriesRecordControl;

		    if(masterRecordControl != null && masterRecordControl.GetRecord() != null &&  masterRecordControl.GetRecord().IsCreated)
		    {
			        // The id is compared as text built by ToString.
			        wc.iAND(BaseProductsTable.CategoryID, BaseFilter.ComparisonOperator.EqualsTo, masterRecordControl.GetRecord().CategoryID.ToString());
			        // The same id is kept in a KeyValue so it can be serialized to session below.
			        pkValue.AddElement(BaseProductsTable.CategoryID.InternalName,  masterRecordControl.GetRecord().CategoryID.ToString());

		    }
		    else
		    {
		     
		        // The session key is left as it was on this path; LoadData only checks RunQuery
		        // and returns early.
		        wc.RunQuery = false;
                return wc;
		    }

		
			// Session filter
			HttpContext.Current.Session["ProductsTableControlWhereClause"] = pkValue.ToXmlString();
			

        
        return wc;
  }

        /// <summary>
        /// Rebuilds the category filter from the XML key that the parameterless overload stored in
        /// session, so it needs no master control on the page. If the session value is missing or
        /// is not an XML key, or does not hold CategoryID, the clause has no conditions.
        /// </summary>
        public virtual WhereClause CreateWhereClause(string searchText, string fromSearchControl, string AutoTypeAheadSearch, string AutoTypeAheadWordSeparators)
        {
            
            RESTfulAPI.Business.ProductsTable.Instance.InnerFilter = null;
            WhereClause wc = new WhereClause();
                       
        

            // get the current app page. 
            String currentURL = (String)HttpContext.Current.Session["AppRelativeVirtualPath"];

            // Getting Foreign Key value from the session for DETAILTABLE and use it in the filter

            
                String tmpWhereClauseParent = HttpContext.Current.Session["ProductsTableControlWhereClause"] as String;                
	            // IsXmlKey is checked first so that a session value of some other form is ignored
	            // instead of being parsed.
	            if (tmpWhereClauseParent != null && KeyValue.IsXmlKey(tmpWhereClauseParent))
	            {
		            KeyValue pKeyVal = KeyValue.XmlToKey(tmpWhereClauseParent);

		            if (pKeyVal != null && pKeyVal.ContainsColumn(BaseProductsTable.CategoryID))
		            {
			            wc.iAND(BaseProductsTable.CategoryID, BaseFilter.ComparisonOperator.EqualsTo, pKeyVal.GetColumnValue(BaseProductsTable.CategoryID).ToString());
		            }
	            }           

        
            return wc;
  }

        /// <summary>
        /// Same as the eight-argument version with HTML left as it is.
        /// </summary>
        public virtual bool FormatSuggestions(string prefixText, string resultItem, int columnLength,
            string AutoTypeAheadDisplayFoundText, string autoTypeAheadSearch, string AutoTypeAheadWordSeparators, ArrayList resultList)
        {
            return FormatSuggestions(prefixText, resultItem, columnLength,
            AutoTypeAheadDisplayFoundText, autoTypeAheadSearch, AutoTypeAheadWordSeparators, resultList, false);

        }

        /// <summary>
        /// Decides whether resultItem matches prefixText under the autoTypeAheadSearch mode, cuts a
        /// piece of at most about columnLength characters around the match under the
        /// AutoTypeAheadDisplayFoundText mode, keeps only the line that holds the prefix, and adds
        /// it to resultList unless it is empty or already there. Returns true only when something
        /// was added. AutoTypeAheadWordSeparators is put into the regex as is, so it must be a
        /// valid regex fragment such as a character class.
        /// </summary>
        public virtual bool FormatSuggestions(string prefixText, string resultItem, int columnLength,
            string AutoTypeAheadDisplayFoundText, string autoTypeAheadSearch, string AutoTypeAheadWordSeparators, ArrayList resultList, bool stripHTML)
        {
            

        if (stripHTML)
        {
            // Both strings are converted to plain text so markup in the data cannot break the
            // index and length arithmetic below.
            prefixText = StringUtils.ConvertHTMLToPlainText(prefixText);
            resultItem = StringUtils.ConvertHTMLToPlainText(resultItem);
        }

        // check if prefixtext is contained in the resultitem ignoring case
        int prefixIndex = resultItem.ToUpper(System.Threading.Thread.CurrentThread.CurrentCulture).IndexOf(prefixText.ToUpper(System.Threading.Thread.CurrentThread.CurrentCulture));

        // Stays null unless one of the three display modes below sets it.
        string tmpResult = null;
        bool matchFound = false;
        // Becomes the return value; a match that is a duplicate or empty leaves it false.
        bool addedToList = false;

        // resolve search starting points.
        // return word that starts with a searchstring
        if (StringUtils.InvariantLCase(autoTypeAheadSearch).Equals("wordsstartingwithsearchstring") &&
            prefixIndex != 0)
        {
            // Looks for a separator directly followed by the prefix; the match index is at the
            // separator, not at the prefix.
            Regex firstRegEx = new Regex(AutoTypeAheadWordSeparators + Regex.Escape(prefixText), RegexOptions.IgnoreCase);
            if (firstRegEx.IsMatch(resultItem))
            {
                prefixIndex = firstRegEx.Match(resultItem).Index;
                matchFound = true;
            }

            // If that position is not a space (a separator other than a space matched), the \S*
            // version moves the start back to the beginning of the whole token. prefixIndex can be
            // -1 here when neither the first regex nor the plain search found anything, hence the
            // check.
            if (prefixIndex >= 0 && resultItem[prefixIndex].ToString() != " ")
            {
                Regex secondRegEx = new Regex(@"\S*" + AutoTypeAheadWordSeparators + Regex.Escape(prefixText), RegexOptions.IgnoreCase);
                if (secondRegEx.IsMatch(resultItem))
                {
                    prefixIndex = secondRegEx.Match(resultItem).Index;
                    matchFound = true;
                }
            }
        }

        // Accepted when the item starts with the prefix, a word match was found above, or matching
        // anywhere is allowed.
        if (prefixIndex == 0 ||
                matchFound ||
                StringUtils.InvariantLCase(autoTypeAheadSearch).Equals("anywhereinstring"))
        {
            // create output according to search text display location in the resulting string.

            // Return founded word from the beginning of the string
            if (StringUtils.InvariantLCase(AutoTypeAheadDisplayFoundText).Equals("atbeginningofmatchedstring"))
            {
                // In "anywhereinstring" mode the start is moved back to the beginning of the word
                // holding the prefix, so whole words are shown.
                Regex regEx = new Regex(@"\S*" + Regex.Escape(prefixText), RegexOptions.IgnoreCase);

                if (StringUtils.InvariantLCase(autoTypeAheadSearch).Equals("anywhereinstring") && regEx.IsMatch(resultItem))
                {
                    prefixIndex = regEx.Match(resultItem).Index;
                    matchFound = true;
                }

                // When more than columnLength characters remain after the start,
                // GetSubstringWithWholeWords cuts a window of columnLength forward from
                // prefixIndex; otherwise the rest of the string is taken.
                if ((resultItem.Length - prefixIndex) > columnLength)
                    tmpResult = StringUtils.GetSubstringWithWholeWords(resultItem, prefixIndex, prefixIndex + columnLength, StringUtils.Direction.ForwardReadingDirection);
                else
                {
                    if (prefixIndex == 0)
                        tmpResult = resultItem;
                    else
                        tmpResult = resultItem.Substring(prefixIndex);
                }
            }


                // Return foundText in the middle of the result string
            else if (StringUtils.InvariantLCase(AutoTypeAheadDisplayFoundText).Equals("inmiddleofmatchedstring"))
            {
                // Half the window, used to center the match. Example: columnLength 20, item length
                // 50, match at 25: the match is neither near the end nor within the first 10
                // characters, so the window runs from 15 to 35.
                int middle = columnLength / 2;

                // A short item is shown whole, whatever the match position.
                if (resultItem.Length <= columnLength)
                {
                    tmpResult = resultItem;
                }
                else // resultstring
                {
                    // found word is close to the end
                        if ((prefixIndex + prefixText.Length) >= (resultItem.Length - 1) || (resultItem.Length - prefixIndex) < middle )  
                    {
                        // Near the end: the window covers the last columnLength characters, cut
                        // backwards to whole words.
                        tmpResult = StringUtils.GetSubstringWithWholeWords(resultItem, resultItem.Length - 1 - columnLength, resultItem.Length - 1, StringUtils.Direction.BackwardsReadingDirection);

                    }
                    else if (prefixIndex <= middle)
                    // found word is close to the beginning
                    {
                        // Near the start: the window covers the first columnLength characters.
                        tmpResult = StringUtils.GetSubstringWithWholeWords(resultItem, 0, columnLength, StringUtils.Direction.ForwardReadingDirection);
                    }
                    else
                    // found word is somewhere in the middle
                    {
                        tmpResult = StringUtils.GetSubstringWithWholeWords(resultItem, prefixIndex - middle, prefixIndex - middle + columnLength, StringUtils.Direction.MedianReadingDirection);
                    }
                }
            }


                // return founded word at the end of the string.
            else if (StringUtils.InvariantLCase(AutoTypeAheadDisplayFoundText).Equals("atendofmatchedstring"))
            {
                // Moves prefixIndex to the first whitespace after the match start so the shown
                // piece ends after the matched word. Example: "Chai Tea Bag" with prefix "tea"
                // starts at 5, whitespace is found at 8, and with columnLength 20 the result is
                // "Chai Tea".
                Regex regExp = new Regex("\\s", RegexOptions.IgnoreCase);
                if (regExp.IsMatch(resultItem, prefixIndex + 1))
                {
                    prefixIndex = regExp.Match(resultItem, prefixIndex + 1).Index;
                }
                else
                {
                    // No whitespace after the match, so the piece runs to the end of the item.
                    prefixIndex = resultItem.Length;
                }

                if (prefixIndex > resultItem.Length)
                {
                    prefixIndex = resultItem.Length;
                }

                // If the word's end is within columnLength, everything from the start is shown;
                // otherwise the window is the columnLength characters ending there, cut backwards
                // to whole words.
                if (prefixIndex <= columnLength)
                {
                    tmpResult = resultItem.Substring(0, prefixIndex);
                }
                else
                {
                    tmpResult = StringUtils.GetSubstringWithWholeWords(resultItem, (prefixIndex - columnLength), prefixIndex, StringUtils.Direction.BackwardsReadingDirection);
                }
            }

            // The cut window can drop the prefix, for example when GetSubstringWithWholeWords
            // trims at a word boundary; such items are rejected.
            int indx = tmpResult.IndexOf(prefixText, System.StringComparison.CurrentCultureIgnoreCase);
            if (indx < 0) return false;
            Regex re = new Regex("(\r\n|\n)", RegexOptions.IgnoreCase);
            int indx1 = -1;
            // Finds the first line break at or after the prefix and cuts the text there.
            if (re.IsMatch(tmpResult, indx))
            {
                indx1 = re.Match(tmpResult, indx).Index;
            }
            if (indx1 > -1)
            {
                tmpResult = tmpResult.Substring(0, indx1);
            }
            // RightToLeft searches backwards from the prefix position, so this finds the last line
            // break before the prefix; everything up to and including it is dropped. Together with
            // the cut above, only the line that holds the prefix remains.
            Regex re1 = new Regex("(\r\n|\n)", RegexOptions.IgnoreCase | RegexOptions.RightToLeft);
            int indx2 = -1;
            if (re1.IsMatch(tmpResult, indx))
            {
                indx2 = re1.Match(tmpResult, indx).Index;
            }
            if (indx2 > -1)
            {
                tmpResult = tmpResult.Substring(indx2 + re1.Match(tmpResult, indx).Length);

            }
            // resultList.Contains compares the strings by value, so identical suggestions from
            // different records are kept once.
            if (!String.IsNullOrEmpty(tmpResult) && !resultList.Contains(tmpResult))
            {
                resultList.Add(tmpResult);
                addedToList = true;
            }

        }
 
        return addedToList;

        }
        /// <summary>
        /// PageSize is set from the pager by Pagination_PageSizeButton_Click, not in this method.
        /// </summary>
        protected virtual void GetPageSize()
        {
            if (this.Pagination.PageSize.Text.Length > 0)
            {
                try
                {
                }

                // no page size value entered. Leave the PageSize the same.
                catch (Exception) { }
            }
        
        }

        /// <summary>
        /// Builds the list of new, unsaved rows and puts it in front of DataSource. Unless
        /// ResetData is set, each visible new row is turned back into a ProductsRecord from its
        /// input controls, and its preserved UI data is kept. Then AddNewRecord blank records are
        /// put at the very front. Example: two unsaved rows plus one Add click gives DataSource =
        /// blank, new1, new2, then the queried records, with UIData prepended in the same order.
        /// </summary>
        protected virtual void AddNewRecords()
        {
            
            ArrayList newRecordList = new ArrayList();
            List<Hashtable> dataList = new List<Hashtable>();

            
            // loop thru all the record controls to find the new records.
            if (!ResetData)
            {
                // Reads the rows from the previous binding, which still hold the posted input at
                // this point.
                Repeater rep = (Repeater)MiscUtils.FindControlRecursively(this, "ProductsTableControlRepeater");
               
                if(rep == null)
                {
                    return;
                }
                
                foreach (RepeaterItem repItem in rep.Items)
                {
                    ProductsTableControlRow recControl = (ProductsTableControlRow)repItem.FindControl("ProductsTableControlRow");   
                    
                    // Rows hidden by a deferred delete are left out, so deleting an unsaved new
                    // row removes it for good.
                    if (recControl.Visible && recControl. IsNewRecord)
                    {
                        ProductsRecord rec = new ProductsRecord();

                        // The checkbox always sets Discontinued, true or false.
                        if (recControl.Discontinued.Checked == true)
                        {
                            ((BaseProductsRecord)rec).Discontinued = true;
                        }
                        else
                        {
                            ((BaseProductsRecord)rec).Discontinued = false;
                        }
					
                        // Empty text boxes are skipped so the field stays unset instead of being
                        // parsed from "".
                        if (recControl.ProductName.Text != "")
                        {
                            ((BaseProductsRecord)rec).Parse(recControl.ProductName.Text, BaseProductsTable.ProductName);
                         }
                        if (recControl.QuantityPerUnit.Text != "")
                        {
                            ((BaseProductsRecord)rec).Parse(recControl.QuantityPerUnit.Text, BaseProductsTable.QuantityPerUnit);
                         }
                        if (recControl.ReorderLevel.Text != "")
                        {
                            ((BaseProductsRecord)rec).Parse(recControl.ReorderLevel.Text, BaseProductsTable.ReorderLevel);
                         }
                        // The supplier is taken only when the dropdown has a real value selected.
                        if (MiscUtils.IsValueSelected(recControl.SupplierID))
                        {
                            ((BaseProductsRecord)rec).Parse(recControl.SupplierID.SelectedItem.Value, BaseProductsTable.SupplierID);
                         }
                        if (recControl.UnitPrice.Text != "")
                        {
                            ((BaseProductsRecord)rec).Parse(recControl.UnitPrice.Text, BaseProductsTable.UnitPrice);
                         }
                        if (recControl.UnitsInStock.Text != "")
                        {
                            ((BaseProductsRecord)rec).Parse(recControl.UnitsInStock.Text, BaseProductsTable.UnitsInStock);
                         }
                        if (recControl.UnitsOnOrder.Text != "")
                        {
                            ((BaseProductsRecord)rec).Parse(recControl.UnitsOnOrder.Text, BaseProductsTable.UnitsOnOrder);
                         }
			

                        // Added together with the record so the two lists stay aligned by index.
                        dataList.Add(recControl.PreservedUIData());
                        newRecordList.Add(rec);
                    }
                }
            }
            
            for (int count = 1; count <= AddNewRecord; count++)
            {
                
                // Inserting at 0 each time keeps the blank rows at the top, where
                // SetFocusToAddedRow finds them first.
                newRecordList.Insert(0, new ProductsRecord());
                dataList.Insert(0, new Hashtable());
            }

            // Reset so that the next LoadData queries the page normally.
            this.AddNewRecord = 0;
            if (newRecordList.Count > 0)
            {
                // The existing DataSource is kept after the new records; LoadData has always
                // assigned it before calling this method.
                ArrayList finalList = new ArrayList(this.DataSource);
                finalList.InsertRange(0, newRecordList);
                Type t = typeof(ProductsRecord);
                DataSource = (ProductsRecord[])finalList.ToArray(t);
            }

            // Prepended to match the order in which the records were prepended to DataSource.
            if (dataList.Count > 0)
                this.UIData.InsertRange(0, dataList);
        }

 

        /**
         * Method to add a record to the list of deleted records
         */
        public void AddToDeletedRecordIds(ProductsTableControlRow rec)
        {
            
            // New rows have no database record, so they are only hidden, never listed for
            // deletion.
            if (rec.IsNewRecord)
            {
                return;
            }
        
            // Ids are joined with commas, each in square brackets: ids 5 and 12 give "[5],[12]".
            if (DeletedRecordIds != null && DeletedRecordIds.Length > 0)
            {
               DeletedRecordIds +=  ",";
            }

            DeletedRecordIds += "[" + rec.RecordUniqueId + "]";
            
        }

        /**
         * Check if the given record is in the deleted list.
         */
        protected virtual bool InDeletedRecordIds(ProductsTableControlRow rec)
        {
            if (DeletedRecordIds == null || DeletedRecordIds.Length == 0)
            {
                return false;
            }

            // The brackets make the match exact: "[1]" is not found inside "[12]".
            return (DeletedRecordIds.IndexOf("[" + rec.RecordUniqueId + "]") >= 0);
        }
        /// <summary>
        /// Pending deletions, kept across postbacks through view state (and through session in
        /// SaveControlsToSession); null when there are none.
        /// </summary>
        private string _DeletedRecordIds = null;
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
        /// <summary>
        /// Override point for the sort label; nothing is set here.
        /// </summary>
        public virtual void SetSortByLabel1(){
            
}

        /// <summary>
        /// Rebuilds the sort list and keeps the selection, taken from the posted value or, when
        /// there is none, from session as chosen by MiscUtils.GetSelectedValue.
        /// </summary>
        public virtual void SetOrderSort1()
        {
        
            PopulateOrderSort1(MiscUtils.GetSelectedValue(this.OrderSort1, GetFromSession(this.OrderSort1)), 500);
        }


        /// <summary>
        /// Clears and refills the sort dropdown. Each value is a column name and a direction
        /// separated by a space, as OrderSort1_SelectedIndexChanged expects; the text shown comes
        /// from resource tokens in braces. The first item, "--PLEASE_SELECT--", stands for no sort.
        /// </summary>
        protected virtual void PopulateOrderSort1(string selectedValue, int maxItems)
        {
        
            this.OrderSort1.Items.Clear();
            this.OrderSort1.Items.Add(new ListItem(Page.ExpandResourceValue("{Txt:PleaseSelect}"), "--PLEASE_SELECT--"));
        
                        this.OrderSort1.Items.Add(new ListItem(Page.ExpandResourceValue("Discontinued {Txt:Ascending}"), "Discontinued Asc"));
                        this.OrderSort1.Items.Add(new ListItem(Page.ExpandResourceValue("Discontinued {Txt:Descending}"), "Discontinued Desc"));
                        this.OrderSort1.Items.Add(new ListItem(Page.ExpandResourceValue("Product Name {Txt:Ascending}"), "ProductName Asc"));
                        this.OrderSort1.Items.Add(new ListItem(Page.ExpandResourceValue("Product Name {Txt:Descending}"), "ProductName Desc"));
                        this.OrderSort1.Items.Add(new ListItem(Page.ExpandResourceValue("Quantity Per Unit {Txt:Ascending}"), "QuantityPerUnit Asc"));
                        this.OrderSort1.Items.Add(new ListItem(Page.ExpandResourceValue("Quantity Per Unit {Txt:Descending}"), "QuantityPerUnit Desc"));
                        this.OrderSort1.Items.Add(new ListItem(Page.ExpandResourceValue("Reorder Level {Txt:Ascending}"), "ReorderLevel Asc"));
                        this.OrderSort1.Items.Add(new ListItem(Page.ExpandResourceValue("Reorder Level {Txt:Descending}"), "ReorderLevel Desc"));
                        this.OrderSort1.Items.Add(new ListItem(Page.ExpandResourceValue("Supplier {Txt:Ascending}"), "SupplierID Asc"));
                        this.OrderSort1.Items.Add(new ListItem(Page.ExpandResourceValue("Supplier {Txt:Descending}"), "SupplierID Desc"));
                        this.OrderSort1.Items.Add(new ListItem(Page.ExpandResourceValue("Unit Price {Txt:Ascending}"), "UnitPrice Asc"));
                        this.OrderSort1.Items.Add(new ListItem(Page.ExpandResourceValue("Unit Price {Txt:Descending}"), "UnitPrice Desc"));
                        this.OrderSort1.Items.Add(new ListItem(Page.ExpandResourceValue("Units In Stock {Txt:Ascending}"), "UnitsInStock Asc"));
                        this.OrderSort1.Items.Add(new ListItem(Page.ExpandResourceValue("Units In Stock {Txt:Descending}"), "UnitsInStock Desc"));
                        this.OrderSort1.Items.Add(new ListItem(Page.ExpandResourceValue("Units On Order {Txt:Ascending}"), "UnitsOnOrder Asc"));
                        this.OrderSort1.Items.Add(new ListItem(Page.ExpandResourceValue("Units On Order {Txt:Descending}"), "UnitsOnOrder Desc"));
                        // A selected value that can't be set is ignored, so the list stays usable.
                        try
                        {
                            MiscUtils.SetSelectedValue(this.OrderSort1, selectedValue);
                        }
                        catch
                        {
                        }

                        // A selection that is not one of the items is cleared, so SelectedValue
                        // never names an item that is not in the list.
                        if (this.OrderSort1.SelectedValue != null && this.OrderSort1.Items.FindByValue(this.OrderSort1.SelectedValue) == null)
                        	this.OrderSort1.SelectedValue = null;
                

        }


        /// <summary>
        /// Reloads and rebinds once per request, after all events, when the page is refreshed, data
        /// changed, or ResetData is set, and only if no handler reported an error. Everything runs
        /// inside one transaction that is always ended in finally; a failure is shown as a script
        /// alert instead of an error page.
        /// </summary>
        protected virtual void Control_PreRender(object sender, System.EventArgs e)
        {
        	
            try
            {
                DbUtils.StartTransaction();

                this.RegisterPostback();

                if (!this.Page.ErrorOnPage && (this.Page.IsPageRefresh || this.DataChanged || this.ResetData))
                {
                    // Read before LoadData, because AddNewRecords sets AddNewRecord back to 0.
                    bool refreshHasAddedRecord = (this.AddNewRecord > 0);
                    this.LoadData();
                    this.DataBind();
                    if(refreshHasAddedRecord) SetFocusToAddedRow();
                }
            }
            catch (Exception ex)
            {
             
                // The alert uses the same "BUTTON_CLICK_MESSAGE" key as the click handlers.
                MiscUtils.RegisterJScriptAlert(this, "BUTTON_CLICK_MESSAGE", ex.Message);
            }
            finally
            {
                DbUtils.EndTransaction();
            }


        }
        /// <summary>
        /// Puts the focus on the first new row, which AddNewRecords placed at the top. Within that
        /// row it takes the first child control that is visible and editable; only direct children
        /// of the row are checked.
        /// </summary>
        protected virtual void SetFocusToAddedRow()
        {
            Repeater rep = (Repeater)FindControl("ProductsTableControlRepeater");
            if (rep == null || rep.Items.Count == 0) return;
            foreach (RepeaterItem repItem in rep.Items)
            {
                ProductsTableControlRow recControl = (ProductsTableControlRow)repItem.FindControl("ProductsTableControlRow");
                if (recControl.IsNewRecord)
                {
                    
                    foreach (Control ctrl in recControl.Controls)
                    {
                        if(ctrl.Visible &&  Page.IsControlEditable(ctrl, false))
                        {
                            ctrl.Focus();
                            // When the control sits in a partial-postback panel with id
                            // "UpdatePanel1", that panel is updated so the browser gets the focus
                            // change.
                            UpdatePanel up = (UpdatePanel)this.Page.FindControlRecursively("UpdatePanel1");
                            if (up != null)
                                up.Update();
                            break;
                        }
                    }
                    
                    // Only the first new row is handled.
                    break;
                }
            }
        }
        /// <summary>
        /// Writes the sort choice, sort order, page index, page size and pending deletions to
        /// session under the keys Control_Init reads back. ClearControlsFromSession removes the
        /// same keys after DataBind.
        /// </summary>
        protected override void SaveControlsToSession()
        {
            base.SaveControlsToSession();  

        // save OrderSort1 control
            this.SaveToSession(this.OrderSort1, this.OrderSort1.SelectedValue);
            // A null sort order writes nothing, and Init then falls back to an empty OrderBy.
            if (CurrentSortOrder != null)
            {
                this.SaveToSession(this, "Order_By", this.CurrentSortOrder.ToXmlString());
            }

            this.SaveToSession(this, "Page_Index", this.PageIndex.ToString());
            this.SaveToSession(this, "Page_Size", this.PageSize.ToString());
            this.SaveToSession(this, "DeletedRecordIds", this.DeletedRecordIds);
        }

        /// <summary>
        /// Runs on every Load: keeps only the dropdown value and the page's app-relative path in
        /// session, without touching the paging keys.
        /// </summary>
        protected void SaveControlsToSession_Ajax()
        {
            this.SaveToSession(this.OrderSort1, this.OrderSort1.SelectedValue);
            HttpContext.Current.Session["AppRelativeVirtualPath"] = Page.AppRelativeVirtualPath;
        }

        /// <summary>
        /// Removes every key that SaveControlsToSession wrote, so a later first visit does not pick
        /// up stale paging or deletions.
        /// </summary>
        protected override void ClearControlsFromSession()
        {
            base.ClearControlsFromSession();

            // clear OrderSort1 control
            
            this.RemoveFromSession(this.OrderSort1);

            
            // clear the sort expression and current sort direction.
            this.RemoveFromSession(this, "Order_By");

            // clear control parameters
            this.RemoveFromSession(this, "Page_Index");
            this.RemoveFromSession(this, "Page_Size");
            this.RemoveFromSession(this, "DeletedRecordIds");
        }
        
 
        /// <summary>
        /// Restores state from view state on postback, after Init and before Load, so these values
        /// take over from the session values Init read. The page index is not restored when the
        /// pager's "_Summary" text box reads "Infinite Pagination"; in that case the value from
        /// Init is kept.
        /// </summary>
        protected override void LoadViewState(object savedState)
        {
            base.LoadViewState(savedState);

            // Load view state for pagination control.
            string currentOrderSort = (string)this.ViewState["ProductsTableControl_OrderBy"];
            if (currentOrderSort != null && currentOrderSort.Length > 0)
            {
                this.CurrentSortOrder = OrderBy.FromXmlString(currentOrderSort);
            }
            else
            {
                // An empty or missing value gives an empty sort order.
                this.CurrentSortOrder = new OrderBy(true, false);
            }

            Control ctrlPagination = this.FindControl("Pagination");
            
            String styleProperty = "";
            if(ctrlPagination != null)
            {
                // Casts "_Summary" to TextBox, so that control must be a TextBox when it is
                // present.
                Control styleCtrl = ctrlPagination.FindControl("_Summary");
                if(styleCtrl != null)
                {
                    if((((TextBox)styleCtrl).Text == "Infinite Pagination"))
                        styleProperty = "Infinite Pagination";
                }
            }


    
            if(!styleProperty.Equals("Infinite Pagination"))
            {
                string strPageIndex = Convert.ToString(this.ViewState["Page_Index"]);
                if(strPageIndex != null)
                {
                    this.PageIndex = Convert.ToInt32(strPageIndex);
                }
            }
            
            string strPageSize = Convert.ToString(this.ViewState["Page_Size"]);
            if(strPageSize != null)
            {
                this.PageSize = Convert.ToInt32(strPageSize);
            }
     
            // Null when nothing was pending, which InDeletedRecordIds treats as an empty list.
            DeletedRecordIds = (string)(this.ViewState["DeletedRecordIds"]);
        }

        /// <summary>
        /// Writes sort order, paging and pending deletions into ViewState before the base call, so
        /// they are part of the state it returns.
        /// </summary>
        protected override Object SaveViewState()
        {
            
     
            if (this.CurrentSortOrder != null)
            {
                this.ViewState["ProductsTableControl_OrderBy"] = this.CurrentSortOrder.ToXmlString();
            }

            this.ViewState["Page_Index"] = this.PageIndex;
            this.ViewState["Page_Size"] = this.PageSize;
            this.ViewState["DeletedRecordIds"] = DeletedRecordIds;
            return base.SaveViewState();

       
        }

          /// <summary>
          /// Override points for button state; each does nothing here.
          /// </summary>
          public virtual void SetAddButton(){}

          public virtual void SetDeleteButton(){}

          public virtual void SetActions1Button(){}

          /// <summary>
          /// Sets the arrow image of the filters button by a relative path. DataBind calls it
          /// twice; the second call sets the same URL.
          /// </summary>
          public virtual void SetFilters1Button()
          {
            IThemeButtonWithArrow b = (IThemeButtonWithArrow)MiscUtils.FindControlRecursively(this, "Filters1Button");
            b.ArrowImage.ImageUrl = "../Images/ButtonExpandArrow.png";
        
          }

        
        
         /// <summary>
         /// Goes to the first page; the reload happens in Control_PreRender.
         /// </summary>
         public virtual  void Pagination_FirstPage_Click (object sender, ImageClickEventArgs args)
        {
            try
            {
            
                this.PageIndex = 0;
                this.DataChanged = true;

            }
            catch (Exception ex)
            {
                // ErrorOnPage stops Control_PreRender from reloading after a failed click.
                Page.ErrorOnPage = true;
             
                MiscUtils.RegisterJScriptAlert(this, "BUTTON_CLICK_MESSAGE", ex.Message);
            }
            finally
            {
            }
        }
       /// <summary>
       /// The index of the last page is not known here; LoadData works it out from the record
       /// count.
       /// </summary>
       public virtual  void Pagination_LastPage_Click (object sender, ImageClickEventArgs args)
        {
            try
            {
            
                 this.DisplayLastPage  = true;
                 this.DataChanged = true;
            
            }
            catch (Exception ex)
            {
                Page.ErrorOnPage = true;
               
            
                MiscUtils.RegisterJScriptAlert(this, "BUTTON_CLICK_MESSAGE", ex.Message);
            }
            finally
            {
            }
        }
       /// <summary>
       /// No upper limit here: a page past the end loads empty, and LoadData then falls back to the
       /// last page.
       /// </summary>
       public virtual  void Pagination_NextPage_Click (object sender, ImageClickEventArgs args)
        {
            try
            {
            
                 this.PageIndex+=1;
                 this.DataChanged = true;
            
            }
            catch (Exception ex)
            {
                Page.ErrorOnPage = true;
               
            
                MiscUtils.RegisterJScriptAlert(this, "BUTTON_CLICK_MESSAGE", ex.Message);
            }
            finally
            {
            }
        }
       /// <summary>
       /// Reads the new page size and the page number typed in the pager. The number is 1-based, so
       /// "3" becomes PageIndex 2. Non-numeric text throws, which sets ErrorOnPage and shows an
       /// alert, so no reload happens.
       /// </summary>
       public virtual  void Pagination_PageSizeButton_Click (object sender, EventArgs args)
        {
            try
            {
            
                 this.DataChanged = true;
                 this.PageSize = this.Pagination.GetCurrentPageSize();
                 this.PageIndex = Convert.ToInt32( this.Pagination.CurrentPage.Text ) - 1;
            }
            catch (Exception ex)
            {
                Page.ErrorOnPage = true;
               
            
                MiscUtils.RegisterJScriptAlert(this, "BUTTON_CLICK_MESSAGE", ex.Message);
            }
            finally
            {
            }
        }
       /// <summary>
       /// Stays on page 0 instead of going negative, and only then marks the data changed.
       /// </summary>
       public virtual  void Pagination_PreviousPage_Click (object sender, ImageClickEventArgs args)
        {
            try
            {
            
                if(this.PageIndex > 0)
                { 
                 this.PageIndex-=1;
                 this.DataChanged = true;
                }
            }
            catch (Exception ex)
            {
                Page.ErrorOnPage = true;
               
            
                MiscUtils.RegisterJScriptAlert(this, "BUTTON_CLICK_MESSAGE", ex.Message);
            }
            finally
            {
            }
        }


	   
       /// <summary>
       /// Asks for one blank row at the top. LoadData then keeps the rows already on screen instead
       /// of querying the page again, and SetFocusToAddedRow moves the focus there.
       /// </summary>
       public virtual  void AddButton_Click (object sender, ImageClickEventArgs args)
        {
            try
            {
                DbUtils.StartTransaction();
  
                    this.AddNewRecord = 1;
                    this.DataChanged = true;

            }
            catch (Exception ex)
            {
               // Any failure rolls back the open transaction before the alert is shown.
               this.Page.RollBackTransaction(sender);
                Page.ErrorOnPage = true;
                
            
                MiscUtils.RegisterJScriptAlert(this, "BUTTON_CLICK_MESSAGE", ex.Message);
            }
            finally
            {
                DbUtils.EndTransaction();
            }
        }

       /// <summary>
       /// Hides the checked rows and records their ids; the database delete waits until SaveData. A
       /// refreshed postback is ignored so the same delete is not applied twice. With no row
       /// checked, DeleteSelectedRecords throws and the localized "no record selected" message is
       /// shown as an alert. The deferred path sets no DataChanged, so the rows stay hidden in this
       /// response.
       /// </summary>
       public virtual  void DeleteButton_Click (object sender, ImageClickEventArgs args)
        {
            try
            {
                DbUtils.StartTransaction();
  
                 if(!this.Page.IsPageRefresh)
                 {
                    this.DeleteSelectedRecords(true);
                    this.SetFormulaControls();
                    
                 }

            }
            catch (Exception ex)
            {
                this.Page.RollBackTransaction(sender);
                Page.ErrorOnPage = true;
               
            
                MiscUtils.RegisterJScriptAlert(this, "BUTTON_CLICK_MESSAGE", ex.Message);
            }
            finally
            {
                DbUtils.EndTransaction();
            }
        }

       /// <summary>
       /// Override point; the base handler supplies only the error wrapper around an empty body.
       /// </summary>
       public virtual  void Actions1Button_Click (object sender, EventArgs args)
        {
            try
            {
                 
            }
            catch (Exception ex)
            {
                Page.ErrorOnPage = true;
               
            
                MiscUtils.RegisterJScriptAlert(this, "BUTTON_CLICK_MESSAGE", ex.Message);
            }
            finally
            {
            }
        }

       /// <summary>
       /// Override point like Actions1Button_Click.
       /// </summary>
       public virtual  void Filters1Button_Click (object sender, EventArgs args)
        {
            try
            {
                 
            }
            catch (Exception ex)
            {
                Page.ErrorOnPage = true;
               
            
                MiscUtils.RegisterJScriptAlert(this, "BUTTON_CLICK_MESSAGE", ex.Message);
            }
            finally
            {
            }
        }

		/// <summary>
		/// Turns a dropdown value into a one-column sort. Example: "ReorderLevel Asc" is
		/// upper-cased to "REORDERLEVEL ASC", the last word "ASC" is removed and the rest trimmed
		/// to "REORDERLEVEL", and the column whose Name matches ignoring case gives its
		/// InternalName. When a column is found, the previous sort is cleared and that column is
		/// added in the chosen direction.
		/// </summary>
		protected virtual void OrderSort1_SelectedIndexChanged (object sender, System.EventArgs args)
        {
		        string colname = OrderSort1.SelectedValue.ToUpper();

                string[] sortDirection = colname.Split(' ');
                if(colname != "")
                { 
                                            
                // String.Replace removes every occurrence of the last word in the text, not only
                // the one at the end.
                colname = colname.Replace(sortDirection[sortDirection.Length - 1], "").TrimEnd();//Holds column name without ASC/Desc

                BaseColumn[] colist = BaseProductsTable.GetColumns();

                foreach (BaseColumn col in colist)
                {
                    if (col.Name.ToUpper().Equals(colname))
                    {
                        colname = col.InternalName;
                    }
                }
                }

                OrderByItem c = this.CurrentSortOrder.Find(BaseProductsTable.GetColumnByName(colname));
                if (c == null || (this.CurrentSortOrder.Items != null))
                {

                    if (BaseProductsTable.GetColumnByName(colname) != null)
                            this.CurrentSortOrder.Reset();
                
                    // A geographic sort order is replaced by a plain one so that normal column
                    // items can be added.
                    if(CurrentSortOrder.GetType() == typeof(GeoOrderBy))
                        CurrentSortOrder =  new OrderBy(true, false);
                    
                    if (colname != "--PLEASE_SELECT--" && (BaseProductsTable.GetColumnByName(colname) != null))
                    {


                        if (sortDirection[sortDirection.Length - 1].Contains("ASC"))
                        {
                            this.CurrentSortOrder.Add(BaseProductsTable.GetColumnByName(colname), OrderByItem.OrderDir.Asc);
                        }
                        else if (sortDirection[sortDirection.Length - 1].Contains("DESC"))
                        {
                            this.CurrentSortOrder.Add(BaseProductsTable.GetColumnByName(colname), OrderByItem.OrderDir.Desc);
                        }
                    }
                }
                // Set in every case, so Control_PreRender reloads with the new order.
                this.DataChanged = true;
 
        }
        

		/// <summary>
		/// -1 means the count is not known yet; the getter then counts the records for a new join
		/// filter and where clause, and keeps the result until something sets it again. The setter
		/// also updates TotalPages when PageSize is positive: 23 records at PageSize 10 gives 3.
		/// </summary>
		public int TotalRecords
        {
            get
            {
                if(_TotalRecords < 0)
                {
                    _TotalRecords = BaseProductsTable.GetRecordCount(this.CreateCompoundJoinFilter(), this.CreateWhereClause());
                }
                return _TotalRecords;
            }
            set
            {
                if (this.PageSize > 0)
                {
                    this.TotalPages = Convert.ToInt32(Math.Ceiling(Convert.ToDouble(value) / Convert.ToDouble(this.PageSize)));

                }
                _TotalRecords = value; 
            }
        }

        /// <summary>
        /// Worked out when first read, from TotalRecords and PageSize, and rounded up the same way
        /// as in the TotalRecords setter.
        /// </summary>
        public int TotalPages
        {
            get
            {
              if(this._TotalPages < 0)
                    this.TotalPages = Convert.ToInt32(Math.Ceiling(Convert.ToDouble(this.TotalRecords) / Convert.ToDouble(this.PageSize)));
                return _TotalPages;
            }
            set
            {
                _TotalPages = value; 
            }
        }
              /// <summary>
              /// -1 in both fields stands for "not yet counted", which BindPaginationControls
              /// treats as more pages possibly existing.
              /// </summary>
              protected int _TotalRecords = -1;
        protected int _TotalPages = -1;
        /// <summary>
        /// Not kept in view state or session, so it lasts only for the current request.
        /// </summary>
        protected bool _DisplayLastPage = false;

        public bool DisplayLastPage
        {
            get
            {
              return  _DisplayLastPage;
            }
            set
            {
                _DisplayLastPage = value;
            }
        }
        /// <summary>
        /// Kept across requests as XML, under the "ProductsTableControl_OrderBy" view state key and
        /// the "Order_By" session key.
        /// </summary>
        private OrderBy _CurrentSortOrder = null;

        public  OrderBy CurrentSortOrder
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
        /// Hides the base property with a typed one; the value lives in the inherited _DataSource
        /// field and is cast to ProductsRecord[] on every read.
        /// </summary>
        public new RESTfulAPI.Business.ProductsRecord[] DataSource
        {
            get
            {
                return (RESTfulAPI.Business.ProductsRecord[])this._DataSource;
            }
            set
            {
                this._DataSource = value;
            }
        }
   
  
 
        /// <summary>
        /// These lookups search this control's tree by id on each access; nothing is cached, and
        /// the cast fails if a control with that id has another type.
        /// </summary>
        public IThemeButtonWithArrow Actions1Button
        {
            get
            {
                return ((IThemeButtonWithArrow)MiscUtils.FindControlRecursively(this, "Actions1Button"));
            }
        }
        public ImageButton AddButton
        {
            get
            {
                return ((ImageButton)MiscUtils.FindControlRecursively(this, "AddButton"));
            }
        }
        public ImageButton DeleteButton
        {
            get
            {
                return ((ImageButton)MiscUtils.FindControlRecursively(this, "DeleteButton"));
            }
        }
        public IThemeButtonWithArrow Filters1Button
        {
            get
            {
                return ((IThemeButtonWithArrow)MiscUtils.FindControlRecursively(this, "Filters1Button"));
            }
        }
       
        public DropDownList OrderSort1
        {
            get
            {
                return ((DropDownList)MiscUtils.FindControlRecursively(this, "OrderSort1"));
            }
        }
        public IPaginationModern Pagination
        {
            get
            {
                return ((IPaginationModern)MiscUtils.FindControlRecursively(this, "Pagination"));
            }
        }
        public Label SortByLabel1
        {
            get
            {
                return ((Label)MiscUtils.FindControlRecursively(this, "SortByLabel1"));
            }
        }
	   public CheckBox ToggleAll1
        {
            get
            {
                return ((CheckBox)MiscUtils.FindControlRecursively(this, "ToggleAll1"));
            }
        }
    

        /// <summary>
        /// Both redirect overloads let the page expand the URL with this control as context, which
        /// calls EvaluateExpressions below.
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
        /// Fills URL parameters from the selected row's record, but only when
        /// AreAnyUrlParametersForMe says the URL refers to this control; otherwise the URL comes
        /// back unchanged. If the URL contains "{" and no row is checked, a localized "no record
        /// selected" error is thrown.
        /// </summary>
        public override string EvaluateExpressions(string url, string arg, bool bEncrypt)
        {
           
            bool needRec;
            needRec = this.AreAnyUrlParametersForMe(url, arg);
            if (needRec)
            {    
	            ProductsTableControlRow recCtl = this.GetSelectedRecordControl();
	            if (recCtl == null && url.IndexOf("{") >= 0)
	            {
	                // The URL has parameters but no record is selected.
                    throw new Exception(Page.GetResourceValue("Err:NoRecSelected", "RESTfulAPI"));
	            }
	            RESTfulAPI.Business.ProductsRecord rec = null;
	            if(recCtl != null)
	            {
                    rec = recCtl.GetRecord();
	            }
            
	            return this.EvaluateExpressions(url, arg, rec, bEncrypt);
            }
            return url;
        }
        
        /// <summary>
        /// Same as the three-argument version; when includeSession is false, the extra false
        /// argument is passed on to the record-based EvaluateExpressions.
        /// </summary>
        public override string EvaluateExpressions(string url, string arg, bool bEncrypt, bool includeSession)
        {
            
            bool needRec;
            needRec = this.AreAnyUrlParametersForMe(url, arg);
            if (needRec)
            {    
                ProductsTableControlRow recCtl = this.GetSelectedRecordControl();
                if (recCtl == null && url.IndexOf("{") >= 0)
                {
                    // The URL has parameters but no record is selected.
                    throw new Exception(Page.GetResourceValue("Err:NoRecSelected", "RESTfulAPI"));
                }
                RESTfulAPI.Business.ProductsRecord rec = null;
                if(recCtl != null)
                {
                    rec = recCtl.GetRecord();
                }
                
                if (includeSession) {
                    return this.EvaluateExpressions(url, arg, rec, bEncrypt);
                } else {
                    return this.EvaluateExpressions(url, arg, rec, bEncrypt, false);
                }
            }
            return url;
        }
        
        /// <summary>
        /// Position of the first checked row among all row controls, hidden rows included; -1 when
        /// none is checked.
        /// </summary>
        public virtual int GetSelectedRecordIndex()
        {
            int counter = 0;
            foreach (ProductsTableControlRow recControl in this.GetRecordControls())
            {
                if (recControl.SelectRow1.Checked)
                {
                    return counter;
                }
                counter += 1;
            }
            return -1;                        
        }
            
  


        /// <summary>
        /// The first checked row, or null when none is; used to fill URL parameters.
        /// </summary>
        public virtual  RESTfulAPI.UI.Controls.Edit_Categories.ProductsTableControlRow GetSelectedRecordControl()
        {
        
            ProductsTableControlRow[] selectedList =  this.GetSelectedRecordControls();
            if(selectedList.Length == 0)
            {
                return null;
            }
            return selectedList[0];

        }

           /// <summary>
           /// Checked rows in the order the controls appear in the page; rows whose SelectRow1
           /// checkbox is missing are skipped.
           /// </summary>
           public virtual  ProductsTableControlRow[] GetSelectedRecordControls()
        {
        
            ArrayList selectedList = new ArrayList(25);
            foreach (ProductsTableControlRow recControl in this.GetRecordControls())
            {
                if(recControl.SelectRow1 != null && recControl.SelectRow1.Checked)
                {
                    selectedList.Add(recControl);
                }
            }
            return (ProductsTableControlRow[])selectedList.ToArray(System.Type.GetType("RESTfulAPI.UI.Controls.Edit_Categories.ProductsTableControlRow"));
        }

          /// <summary>
          /// With deferDeletion, existing rows are listed in DeletedRecordIds, hidden and
          /// unchecked, and the database is not touched until SaveData. Without it, each row is
          /// deleted at once and a reload is requested. Throws the localized "no record selected"
          /// error when no row is checked.
          /// </summary>
          public virtual void DeleteSelectedRecords(bool deferDeletion)
        {
        
        ProductsTableControlRow[] recList =  this.GetSelectedRecordControls();

            if (recList.Length == 0)
            {
                throw new Exception(Page.GetResourceValue("Err:NoRecSelected", "RESTfulAPI"));
            }

            foreach (ProductsTableControlRow recCtl in recList)
            {
                if(deferDeletion)
                {
                    if (!recCtl.IsNewRecord)
                    {
                                                
                        this.AddToDeletedRecordIds(recCtl);
                    }
                    
                    recCtl.Visible = false;

                    // Unchecked so a hidden row is not selected again by later actions in the same
                    // request.
                    recCtl.SelectRow1.Checked = false;
                }
                else
                {
                    
                    recCtl.Delete();
                    this.DataChanged = true;
                    this.ResetData = true;
                }

                
            }
        
        }

        /// <summary>
        /// Every row control under this table, found by id, in page order, including hidden rows.
        /// </summary>
        public virtual ProductsTableControlRow[] GetRecordControls()
        {
        
            ArrayList recList = new ArrayList();
            Control[] ctrlList = MiscUtils.FindControlsRecursively(this ,"ProductsTableControlRow");
            
                
            foreach (ProductsTableControlRow recCtrl in ctrlList)
            {
                recList.Add(recCtrl);
            }
            return (ProductsTableControlRow[])recList.ToArray(Type.GetType("RESTfulAPI.UI.Controls.Edit_Categories.ProductsTableControlRow"));
        }

    /// <summary>
    /// Typed view of the hosting page; the control must sit on a BaseApplicationPage, or this cast
    /// throws an InvalidCastException.
    /// </summary>
    public new BaseApplicationPage Page
    {
        get
        {
            return ((BaseApplicationPage)base.Page);
        }
    }
    }
  
}
