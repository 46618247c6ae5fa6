/*
 * Shows a paged, sortable grid of order records in a repeater, limited to orders whose ShipVia
 * equals the ShipperID of the ShippersRecordControl found on the same page. The constructor hooks
 * Init, Load and PreRender. Init restores the sort dropdown, sort order and paging from session.
 * Load wires the buttons, and the handlers mostly set state such as PageIndex, DataChanged,
 * AddNewRecord or DisplayLastPage. PreRender then, inside a transaction, calls LoadData and
 * DataBind when a reload is due. Sort, paging and deferred-delete ids are kept in both session and
 * view state, and SaveData writes row edits and applies the deferred deletes.
 */
using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Data;
    using System.Text.RegularExpressions;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using BaseClasses;
    using BaseClasses.Configuration;
    using BaseClasses.Data;
    using BaseClasses.Data.SqlProvider;
    using BaseClasses.Resources;
    using BaseClasses.Utils;
    using RESTfulAPI;
    using RESTfulAPI.Data;
    using RESTfulAPI.Business;

namespace RESTfulAPI.UI.Controls.Edit_Shippers
{
#region "Section 1: Place your customizations here."

/// <summary>
/// Row controls are looked up by the ID "OrdersTableControlRow" inside the repeater
/// "OrdersTableControlRepeater". DataBind pairs repeater items with DataSource and UIData entries
/// by position, so any code that reorders one of these lists must reorder the others the same way.
/// </summary>
public class BaseOrdersTableControl : BaseApplicationTableControl
{
        /// <summary>
        /// Set in the constructor to the six-argument EvaluateFormula, so anything holding this
        /// delegate evaluates formulas with this control as the calling control.
        /// </summary>
        public BaseClasses.Data.DataSource.EvaluateFormulaDelegate EvaluateFormulaDelegate;

        public BaseOrdersTableControl()
        {
                // By the page lifecycle, Init runs before Load, and Load runs before PreRender.
                // Data is loaded and bound only in PreRender, after every postback event handler
                // has changed the paging and sort state.
                this.Init += new EventHandler(Control_Init);
                this.Load += new EventHandler(Control_Load);
                this.PreRender += new EventHandler(Control_PreRender);

                this.EvaluateFormulaDelegate = new BaseClasses.Data.DataSource.EvaluateFormulaDelegate(EvaluateFormula);

        }    
        
        
      /// <summary>
      /// Runs on every request. The dropdown restore below happens only on the first request, but
      /// the sort order and paging are re-read from session on every request. On postbacks,
      /// LoadViewState runs after Init and replaces these values with the ones from view state.
      /// </summary>
      protected virtual void Control_Init(object sender, System.EventArgs e)
      {
        if (!Page.IsPostBack)
        {
          
              string param = "";
              if (StringUtils.InvariantEquals(param, "Search for", true) || StringUtils.InvariantEquals(param, AppResources.GetResourceValue("Txt:SearchForEllipsis", null), true))
              {
                  param = "";
              }
              // A sort value saved in session is added as an item and selected, so that
              // SetOrderSort1 can find it later through GetFromSession.
              if (InSession(this.OrderSort1))
                  param = GetFromSession(this.OrderSort1);
              if (param != null && param != "")
              {
                  this.OrderSort1.Items.Add(new ListItem(param, param));
                  this.OrderSort1.SelectedValue = param;
              }

        }
    
        // The sort order is stored in session as XML under "Order_By". When that key is missing, a
        // fresh OrderBy with the same constructor arguments as in ResetControl and LoadViewState
        // is used.
        if (InSession(this, "Order_By"))
          CurrentSortOrder = OrderBy.FromXmlString(GetFromSession(this, "Order_By", null));
        else
        {
            //set default grid sorting
            CurrentSortOrder = new OrderBy(true, false);
        }
        // The defaults are 10 rows per page and the first page when session holds no value.
        // Convert.ToInt32 throws if the stored text is not numeric.
        PageSize = System.Convert.ToInt32(GetFromSession(this, "Page_Size", "10"));
        PageIndex = System.Convert.ToInt32(GetFromSession(this, "Page_Index", "0"));
    }
    
        /// <summary>
        /// Handlers are attached again on every Load because event subscriptions are not kept
        /// between requests. ASP.NET raises postback events after Load, so the subscriptions must
        /// be in place by then.
        /// </summary>
        protected virtual void Control_Load(object sender, EventArgs e)
        {            
            // save the Control properties to the Session. See the comment in SaveControlsToSession_Ajax function.
            SaveControlsToSession_Ajax();

            // The client-side confirm returns false when the user cancels, and a false return from
            // onClick stops the postback, so DeleteButton_Click does not run.
            DeleteButton.Attributes.Add("onClick", "return (confirm(\"" + Page.GetResourceValue("DeleteConfirm", "RESTfulAPI") + "\"));");
          
            // Setup the pagination events.
            this.Pagination.FirstPage.Click += new ImageClickEventHandler(Pagination_FirstPage_Click);
            this.Pagination.LastPage.Click += new ImageClickEventHandler(Pagination_LastPage_Click);
            this.Pagination.NextPage.Click += new ImageClickEventHandler(Pagination_NextPage_Click);
            this.Pagination.PageSizeButton.Click += new System.EventHandler(Pagination_PageSizeButton_Click);            
            this.Pagination.PreviousPage.Click += new ImageClickEventHandler(Pagination_PreviousPage_Click);

            string url= "";

            if (url == null) url = "";
            // Each of these handlers only marks state, except DeleteButton_Click, which also hides
            // the selected rows. The actual reload happens later, in Control_PreRender.
            AddButton.Click += new ImageClickEventHandler(AddButton_Click);
            DeleteButton.Click += new ImageClickEventHandler(DeleteButton_Click);
            Actions1Button.Button.Click += new EventHandler(Actions1Button_Click);
            Filters1Button.Button.Click += new System.EventHandler(Filters1Button_Click);
            OrderSort1.SelectedIndexChanged += new System.EventHandler(OrderSort1_SelectedIndexChanged);
        }
    
     /// <summary>
     /// Fills DataSource with one page of orders, with any pending new rows placed at the front.
     /// LoadData is called from Control_PreRender, and it calls itself once when the requested page
     /// comes back empty. Paging inputs are clamped so PageIndex is at least 0 and PageSize at
     /// least 1 before the query runs.
     /// </summary>
     public virtual void LoadData()
     {      
            try
            {
                CompoundFilter joinFilter=CreateCompoundJoinFilter();
                WhereClause wc = CreateWhereClause();
                // CreateWhereClause sets RunQuery to false when no created shipper record is on
                // the page. In that case the grid gets an empty array, the totals are set to 0 so
                // pagination shows nothing to move to, and AddNewRecords still runs so blank rows
                // can appear.
                if (wc != null && !wc.RunQuery)
                {
                    ArrayList recordList = new ArrayList(0);
                    DataSource = (OrdersRecord[])recordList.ToArray(typeof(OrdersRecord));
                    AddNewRecords();
                    _TotalRecords = 0;
                    _TotalPages = 0;
                    return;
                }

                OrderBy orderBy = CreateOrderBy();
                GetPageSize();

                // Turns the last-page request into a real index. For example, 23 records with a
                // page size of 10 give Ceiling(2.3) = 3 pages, so PageIndex becomes 2. When there
                // are 0 records, pageCount is 0 and PageIndex becomes -1, which the next check
                // clamps to 0. _TotalRecords below 0 means the count is not yet known, so a count
                // query is run.
                if (DisplayLastPage)
                {
                    int recCount = _TotalRecords < 0 ? GetRecordCount(CreateCompoundJoinFilter(), CreateWhereClause()) : _TotalRecords;
                    int pageCount = Convert.ToInt32(Math.Ceiling(Convert.ToDouble(recCount) / Convert.ToDouble(this.PageSize)));
                    this.PageIndex = (pageCount - 1);
                }
                if (this.PageIndex < 0)
                    this.PageIndex = 0;
                if (this.PageSize < 1)
                    this.PageSize = 1;

                // Retrieve records from database.
                if (AddNewRecord > 0)
                {
                    // We are adding new records - do not display the records from DB.
                    ArrayList recordArray = new ArrayList(0);
                    // While a row is being added, the database is not queried. Each existing row
                    // re-reads its record and keeps its current UI values in UIData, so unsaved
                    // edits survive the rebind. New rows are skipped here because AddNewRecords
                    // rebuilds them and places them at the front.
                    foreach (OrdersTableControlRow rc in GetRecordControls())
                    {
                        if (!rc.IsNewRecord)
                        {
                            rc.DataSource = rc.GetRecord();
                            rc.GetUIData();
                            recordArray.Add(rc.DataSource);
                            UIData.Add(rc.PreservedUIData());
                        }
                    }
                    DataSource = (OrdersRecord[])recordArray.ToArray(typeof(OrdersRecord));
                }
                else
                {
                    // Takes one page of records using the current filter, sort order, page index
                    // and page size.
                    DataSource = GetRecords(joinFilter, wc, orderBy, this.PageIndex, this.PageSize);
                }
                // When the requested page has no records, for example after Next was clicked on
                // the last page, DisplayLastPage is set and LoadData runs again. The second pass
                // computes the last page index, and because DisplayLastPage is then true it cannot
                // recurse a further time. AddNewRecords runs only in the pass that keeps its
                // records.
                if (DbUtils.GetCreatedRecords(DataSource).Length == 0 && !DisplayLastPage)
                {
                    // No records were found. Go back to earlier page.
                    DisplayLastPage = true;
                    LoadData();
                }
                else
                {
                    AddNewRecords();
                }
            }
            catch (Exception ex)
            {
                // The rethrown exception carries the outer and inner messages joined together. Its
                // inner exception is ex.InnerException, which may be null, and not ex itself.
                string sMsg = ex.Message;
                if (ex.InnerException != null)
                    sMsg += " InnerException: " + ex.InnerException.Message;
                throw new Exception(sMsg, ex.InnerException);
            }
     }
    
   /// <summary>
   /// selectedColumns is created empty, so its Count is 0 and the static OrdersTable.GetRecords
   /// path is taken. That path passes the control's own PageIndex and PageSize, which are the same
   /// values LoadData supplies as arguments. The other branch queries only the listed columns, with
   /// foreign-key expansion in the sort turned off.
   /// </summary>
   public virtual OrdersRecord[] GetRecords(BaseFilter join, WhereClause where, OrderBy orderBy, int pageIndex, int pageSize)
   {
     ColumnList selectedColumns = new ColumnList();
     if (selectedColumns.Count == 0)
     {
       return OrdersTable.GetRecords(join, where, orderBy, this.PageIndex, this.PageSize);
      }
      else
      {
       // Execute passed-in queries
        OrdersTable t = new OrdersTable();
        t.SelectedColumns.Clear();
        t.SelectedColumns.AddRange(selectedColumns);

        orderBy.ExpandForeignKeyColums = false;
      
       ArrayList records = t.GetRecordList(join, where.GetFilter(), null, orderBy, pageIndex, pageSize);

       return records.ToArray(typeof(OrdersRecord)) as OrdersRecord[];
     }
   }
   
   /// <summary>
   /// Counts the records matching the join and where filters. With the empty column list, the
   /// static OrdersTable.GetRecordCount path is used. LoadData calls this only when it needs the
   /// total to find the last page.
   /// </summary>
   public virtual int GetRecordCount(BaseFilter join, WhereClause where)
   {
     ColumnList selectedColumns = new ColumnList();

     if (selectedColumns.Count == 0)

       return OrdersTable.GetRecordCount(join, where);
       
     else

     {
       // Execute passed-in queries
       OrdersTable t = new OrdersTable();
      t.SelectedColumns.Clear();
      t.SelectedColumns.AddRange(selectedColumns);

       return (int) t.GetRecordListCount(join, where.GetFilter(), null, null);
     }

   }

   /// <summary>
   /// Base binding runs first. The session copies of the sort, paging and deleted-id state are then
   /// removed, and they come back only when SaveControlsToSession writes them again. A null
   /// DataSource leaves the rows and the pagination untouched.
   /// </summary>
   public override void DataBind()
   {
        base.DataBind();
        ClearControlsFromSession();
        
        if (this.DataSource == null)
        {
            return;
        }
        // Runs before any row binds, once for each of the four foreign-key columns the rows
        // display, using the whole page of records in a single call.
        this.PreFetchForeignKeyValues();
        this.BindPaginationControls();
        // setup the repeater control
       Repeater rep = (Repeater)MiscUtils.FindControlRecursively(this, "OrdersTableControlRepeater");
        if (rep == null)
        {
            return;
        }

        rep.DataSource = this.DataSource;
        rep.DataBind();
        // index walks the repeater items, DataSource and UIData together. UIData can be shorter
        // than DataSource, so only rows that have a preserved entry get PreviousUIData.
        int index = 0;
        foreach (RepeaterItem repItem in rep.Items)
        {
            
            // Loop through all rows in the table, set its DataSource and call DataBind().
            OrdersTableControlRow recControl = (OrdersTableControlRow)repItem.FindControl("OrdersTableControlRow");
            recControl.DataSource = this.DataSource[index];
            if (this.UIData.Count > index)
                recControl.PreviousUIData = this.UIData[index];
            recControl.DataBind();
            // Rows whose ids are in DeletedRecordIds are bound but stay hidden until SaveData
            // deletes them from the database.
            recControl.Visible = !this.InDeletedRecordIds(recControl);
            
            index += 1;
        }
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
   /// An empty hook. It is called after every DataBind and after a delete, so grid-level formula
   /// results can be refreshed.
   /// </summary>
   public virtual void SetFormulaControls()
   {
   }

   /// <summary>
   /// Hands the whole page of records to the page once for each foreign-key column, so the values
   /// are already gathered when the rows bind.
   /// </summary>
   public void PreFetchForeignKeyValues() {
        if (this.DataSource == null)
            return;
        this.Page.PregetDfkaRecords(OrdersTable.CreatedBy, this.DataSource);
        this.Page.PregetDfkaRecords(OrdersTable.CustomerID, this.DataSource);
        this.Page.PregetDfkaRecords(OrdersTable.SalesRepID, this.DataSource);
        this.Page.PregetDfkaRecords(OrdersTable.UpdatedBy, this.DataSource);
   }
   
   
   /// <summary>
   /// An empty hook, called at the start of Control_PreRender before any reload.
   /// </summary>
   public virtual void RegisterPostback()
   {
   }

    /// <summary>
    /// Evaluates a formula against a record, reusing evaluatorObj when one is given. Its Variables
    /// are cleared first, so values from an earlier call on the same evaluator do not carry over. A
    /// null result becomes "". A format is applied only when one is given and the formula does not
    /// call Format( itself. For example, a formula "= Freight" with format "C" is formatted, while
    /// "=Format(Freight, \"C\")" uses ToString on its result as is. The includeDS branch adds
    /// nothing.
    /// </summary>
    public virtual string EvaluateFormula(string formula, BaseRecord dataSourceForEvaluate, string format, System.Collections.Generic.IDictionary<string, object> variables, bool includeDS, FormulaEvaluator evaluatorObj)
    {
        if (evaluatorObj == null)
            evaluatorObj = new FormulaEvaluator();

        evaluatorObj.Variables.Clear();

        if (variables != null)
        {
            IEnumerator<KeyValuePair<string, object>> enumerator = variables.GetEnumerator();
            while (enumerator.MoveNext())
            {
                evaluatorObj.Variables.Add(enumerator.Current.Key, enumerator.Current.Value);
            }
        }
        if (includeDS)
        {

        }

        evaluatorObj.DataSource = dataSourceForEvaluate;
        evaluatorObj.CallingControl = this;
        
        object result = evaluatorObj.Evaluate(formula);            
        if (result == null)
            return "";
        else if (!String.IsNullOrEmpty(format) && (String.IsNullOrEmpty(formula) || formula.IndexOf("Format(") < 0))
            return BaseFormulaUtilsGEN.Format(result, format);
        else
            return result.ToString();
    }


      /// <summary>
      /// The shorter overloads fill in defaults and forward to the six-argument version: no format,
      /// no variables, includeDS true and a new evaluator, unless a caller supplies one of these.
      /// </summary>
      public virtual string EvaluateFormula(string formula, BaseRecord dataSourceForEvaluate, string format, System.Collections.Generic.IDictionary<string, object> variables, bool includeDS)
      {
        return EvaluateFormula(formula, dataSourceForEvaluate, format, variables, includeDS, null);
      }

      public virtual string EvaluateFormula(string formula, BaseRecord dataSourceForEvaluate, string format, System.Collections.Generic.IDictionary<string, object> variables)
      {
        return EvaluateFormula(formula, dataSourceForEvaluate, format, variables, true, null);
      }

      public virtual string EvaluateFormula(string formula, BaseRecord dataSourceForEvaluate, string format)
      {
        return EvaluateFormula(formula, dataSourceForEvaluate, format, null, true, null);
      }

      public virtual string EvaluateFormula(string formula, BaseRecord dataSourceForEvaluate, System.Collections.Generic.IDictionary<string, object> variables, FormulaEvaluator evaluatorObj)
      {
        return EvaluateFormula(formula, dataSourceForEvaluate, null, variables, true, evaluatorObj);
      }

      public virtual string EvaluateFormula(string formula, BaseRecord dataSourceForEvaluate)
      {
        return EvaluateFormula(formula, dataSourceForEvaluate, null, null, true, null);
      }

      /// <summary>
      /// With no record, the evaluator's DataSource is set to null, so the formula can use only its
      /// own variables and the calling control.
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
   /// Clears the sort dropdown and goes back to the session sort order, or to the default when
   /// there is none, then returns to the first page. Reset is called on the current OrderBy object
   /// before it is replaced.
   /// </summary>
   public virtual void ResetControl()
   {      
      this.OrderSort1.ClearSelection();
        // Reset the sort order
        CurrentSortOrder.Reset();
        // Check for column set as initial sort order
        if (InSession(this, "Order_By")) {
            CurrentSortOrder = OrderBy.FromXmlString(GetFromSession(this, "Order_By", null));
        } else {
            CurrentSortOrder = new OrderBy(true, false);
        }
      
        
        PageIndex = 0;        
   }
   
   /// <summary>
   /// Sets only PageIndex back to the first page. The sort order and dropdown are left as they are,
   /// unlike in ResetControl.
   /// </summary>
   public virtual void ResetPageControl()
   {
       PageIndex = 0;
   }
   
   /// <summary>
   /// The current-page box shows PageIndex + 1 when the page has records, and "0" when it has none.
   /// _TotalPages below 0 means the total is unknown, so Next and Last stay enabled. A value of 0
   /// disables them. Otherwise they are disabled on the last page: with TotalPages 3 and PageIndex
   /// 2, both are off.
   /// </summary>
   protected virtual void BindPaginationControls()
   {
       // Setup the pagination controls.
       if (DbUtils.GetCreatedRecords(this.DataSource).Length > 0)
      {
         this.Pagination.CurrentPage.Text = (this.PageIndex + 1).ToString();
      }
      else
      {
         this.Pagination.CurrentPage.Text = "0";
      }
      this.Pagination.PageSize.Text = this.PageSize.ToString();
      
      
      this.Pagination.FirstPage.Enabled = !(PageIndex == 0);
      
      if (this._TotalPages < 0)
        this.Pagination.LastPage.Enabled = true;
      else if (this._TotalPages == 0)
        this.Pagination.LastPage.Enabled = false;
      else
        this.Pagination.LastPage.Enabled = !(PageIndex == (TotalPages - 1));
      if (this._TotalPages < 0)
        this.Pagination.NextPage.Enabled = true;
      else  if (this._TotalPages == 0)
        this.Pagination.NextPage.Enabled = false;
      else
        this.Pagination.NextPage.Enabled = !(PageIndex == (TotalPages - 1));
        
      this.Pagination.PreviousPage.Enabled = !(PageIndex == 0);
   }
   
   /// <summary>
   /// Rows marked for deferred deletion are deleted. Visible rows save their edits, and hidden rows
   /// that are not marked are skipped. DataChanged and ResetData then make Control_PreRender reload
   /// from the database, and ResetData stops AddNewRecords from rebuilding new rows out of the old
   /// controls. Clearing DeletedRecordIds stops the same deletions from being applied again.
   /// </summary>
   public virtual void SaveData()
   {
       
     foreach (OrdersTableControlRow recCtl in this.GetRecordControls())      
     {
             if (this.InDeletedRecordIds(recCtl))
             {
                 // Delete the row in the database.
                 recCtl.Delete();
             }
             else
             {
                if (recCtl.Visible)
                    recCtl.SaveData();
             }
     }
      this.DataChanged = true;
      this.ResetData = true;
     // reset IsNewRecord property
      foreach (OrdersTableControlRow recCtl in this.GetRecordControls())
      {
          recCtl.IsNewRecord = false;
      }
      this.DeletedRecordIds = null;
   }
   
   /// <summary>
   /// Returns an empty compound filter, so no joins are added to the query.
   /// </summary>
   public virtual CompoundFilter CreateCompoundJoinFilter()
   {
        CompoundFilter joinFilter = new CompoundFilter();

        return joinFilter;
    }
       
   /// <summary>
   /// Returns the CurrentSortOrder object itself, not a copy, so any change made to it through this
   /// return value changes the control's sort order.
   /// </summary>
   public virtual OrderBy CreateOrderBy()
    {
        return this.CurrentSortOrder;
    }
    
    
    
    String _parentSelectedKeyValue;
    public String ParentSelectedKeyValue {
            get {
                return this._parentSelectedKeyValue;
            }
            set {
                this._parentSelectedKeyValue = value;
            }
        }
        
    /// <summary>
    /// Clears the InnerFilter on the shared OrdersTable.Instance before building the clause. When
    /// the page's ShippersRecordControl holds a created record, orders are filtered to ShipVia
    /// equal to its ShipperID, so shipper 3 gives ShipVia = "3". The same key is saved to session
    /// as XML for the four-argument overload. Without such a record, RunQuery is set to false and
    /// session is left as it was.
    /// </summary>
    public virtual WhereClause CreateWhereClause()
    {
        OrdersTable.Instance.InnerFilter = null;
        WhereClause wc = new WhereClause();
        
        BaseClasses.Data.KeyValue kv = new BaseClasses.Data.KeyValue();
        ShippersRecordControl shipperControl = MiscUtils.FindControlRecursively(Page, "ShippersRecordControl") as ShippersRecordControl;
          if(shipperControl != null && shipperControl.GetRecord() != null && shipperControl.GetRecord().IsCreated)
          { 
            wc.iAND(OrdersTable.ShipVia, BaseFilter.ComparisonOperator.EqualsTo, shipperControl.GetRecord().ShipperID.ToString());
            kv.AddElement(OrdersTable.ShipVia.InternalName, shipperControl.GetRecord().ShipperID.ToString());
          }
          else
          { 
          wc.RunQuery = false;
          return wc;
          }

          // Written on every call that finds a shipper, including calls made through TotalRecords
          // and the last-page count, so session always holds the most recent shipper key.
          Context.Session["OrdersTableControlWhereClause"] = kv.ToXmlString();

        return wc;
    }
        
    /// <summary>
    /// Ignores the search arguments. It rebuilds only the ShipVia filter from the session XML
    /// written by the other overload. When that key is missing or is not valid key XML, the clause
    /// returned has no conditions.
    /// </summary>
    public virtual WhereClause CreateWhereClause(string searchText, string fromSearchControl, string AutoTypeAheadSearch, string AutoTypeAheadWordSeparators)
    {
        
        
        OrdersTable.Instance.InnerFilter = null;
        WhereClause wc = new WhereClause();
        

        BaseClasses.Data.KeyValue kv;
        string filterContext = (string)Context.Session["AppRelativeVirtualPath"];
          string serVar = Context.Session["OrdersTableControlWhereClause"] as string;
          if (serVar != null && BaseClasses.Data.KeyValue.IsXmlKey(serVar))
          {
            kv = BaseClasses.Data.KeyValue.XmlToKey(serVar);
            if (kv != null)
            {
              if(kv.ContainsColumn(OrdersTable.ShipVia))
              {
              wc.iAND(OrdersTable.ShipVia, BaseFilter.ComparisonOperator.EqualsTo, kv.GetColumnValue(OrdersTable.ShipVia).ToString());
              }
            }
          }
        

        return wc;
    }    
    
        
    
        
     /// <summary>
     /// Forwards with stripHTML set to false, so the prefix and result are compared as raw text.
     /// </summary>
     public virtual bool FormatSuggestions(string prefixText, string resultItem, int columnLength, string AutoTypeAheadDisplayFoundText, string autoTypeAheadSearch, string AutoTypeAheadWordSeparators, ArrayList resultList){
        return FormatSuggestions(prefixText, resultItem, columnLength, AutoTypeAheadDisplayFoundText, autoTypeAheadSearch, AutoTypeAheadWordSeparators, resultList, false); 
    }
    
    
         /// <summary>
         /// Cuts a type-ahead suggestion out of resultItem around prefixText, trims it to at most
         /// roughly columnLength characters on word boundaries and to the line holding the match,
         /// and adds it to resultList. It returns true only when a new, non-empty entry was added.
         /// startIndex is the case-insensitive position of the prefix under the current culture, or
         /// -1 when the prefix is absent.
         /// </summary>
         public virtual bool FormatSuggestions(string prefixText, string resultItem, int columnLength, string AutoTypeAheadDisplayFoundText, string autoTypeAheadSearch, string AutoTypeAheadWordSeparators, ArrayList resultList, bool stripHTML){
        

        if(stripHTML)
        {
          prefixText =  StringUtils.ConvertHTMLToPlainText(prefixText);
          resultItem = StringUtils.ConvertHTMLToPlainText(resultItem);
        }

        int startIndex = resultItem.ToUpper(System.Threading.Thread.CurrentThread.CurrentCulture).IndexOf(prefixText.ToUpper(System.Threading.Thread.CurrentThread.CurrentCulture));
        
        string output = null;
        bool wordStartingMatchFound = false;
        bool suggestionAdded = false;
        
        // In word-start mode with no match at position 0, the separator pattern placed before the
        // prefix finds a match at the start of a word. With a separator pattern "\s", "Ship to
        // North Wharf" and prefix "nor", IndexOf gives 8, and the regex matches " Nor" at 7. Since
        // index 7 is a space, the \S* widening below is skipped.
        if ((StringUtils.InvariantLCase(autoTypeAheadSearch).Equals("wordsstartingwithsearchstring")) && (startIndex != 0) ) {
            Regex r = new Regex(AutoTypeAheadWordSeparators + Regex.Escape(prefixText), RegexOptions.IgnoreCase);
            if (r.IsMatch(resultItem)) {
                startIndex = r.Match(resultItem).Index;
                wordStartingMatchFound = true;
            }
            if (startIndex >= 0 && resultItem[startIndex].ToString() != " ") {
                Regex r2 = new Regex("\\S*" + AutoTypeAheadWordSeparators + Regex.Escape(prefixText), RegexOptions.IgnoreCase);
                if (r2.IsMatch(resultItem)) {
                    startIndex = r2.Match(resultItem).Index;
                    wordStartingMatchFound = true;
                }
            }
        }
        
        // A suggestion is built only when the match is at the very start, at a word start, or
        // anywhere when the mode is "anywhereinstring".
        if ((startIndex == 0) || wordStartingMatchFound || (StringUtils.InvariantLCase(autoTypeAheadSearch).Equals("anywhereinstring"))) {
            // The output starts at the match. In anywhere mode the start is first moved back to
            // the beginning of the word that holds the match. Continuing the example above, with
            // startIndex 7 and columnLength 20, 19 - 7 = 12 fits, so the output is Substring(7), "
            // North Wharf". Longer text is cut at whole words ending near startIndex +
            // columnLength.
            if ((StringUtils.InvariantLCase(AutoTypeAheadDisplayFoundText).Equals("atbeginningofmatchedstring"))) {
                Regex regEx = new Regex("\\S*" + Regex.Escape(prefixText), RegexOptions.IgnoreCase);
                
                if((StringUtils.InvariantLCase(autoTypeAheadSearch).Equals("anywhereinstring")) && regEx.IsMatch(resultItem)) {
                    startIndex = regEx.Match(resultItem).Index;
                    wordStartingMatchFound = true;
                }

                if ((resultItem.Length - startIndex) <= columnLength) {
                    if (startIndex == 0) {
                        output = resultItem;
                    }else{
                    output = resultItem.Substring(startIndex);
                    }
                } else {
                    output = StringUtils.GetSubstringWithWholeWords(resultItem, startIndex, startIndex + columnLength, StringUtils.Direction.Right);
                }
            } else if ((StringUtils.InvariantLCase(AutoTypeAheadDisplayFoundText).Equals("inmiddleofmatchedstring"))) {
                int numOfCharsBehind = columnLength / 2;
                if ((resultItem.Length) <= columnLength) {
                    output = resultItem;
                }else if(( startIndex + prefixText.Length) >= resultItem.Length -1 ||   (resultItem.Length -  startIndex) < numOfCharsBehind ){
                output = StringUtils.GetSubstringWithWholeWords(resultItem, (resultItem.Length -1 -  columnLength), (resultItem.Length -1), StringUtils.Direction.Left);
                }
                
                else if ((startIndex) <= numOfCharsBehind){
                output = StringUtils.GetSubstringWithWholeWords(resultItem, 0, columnLength, StringUtils.Direction.Right);
                } else {
                output = StringUtils.GetSubstringWithWholeWords(resultItem, (startIndex - numOfCharsBehind), (startIndex - numOfCharsBehind  + columnLength), StringUtils.Direction.Both);
                }
                
            } else if ((StringUtils.InvariantLCase(AutoTypeAheadDisplayFoundText).Equals("atendofmatchedstring"))) {
                Regex regEx = new Regex("\\s", RegexOptions.IgnoreCase);
                if (regEx.IsMatch(resultItem, startIndex + 1)) {
                    startIndex = regEx.Match(resultItem, startIndex + 1).Index;
                }else{ startIndex = resultItem.Length;}
                
                if(startIndex > resultItem.Length) startIndex = resultItem.Length;
                if ((startIndex) <= columnLength) {
                    output = resultItem.Substring(0, startIndex);
                } else {
                    output = StringUtils.GetSubstringWithWholeWords(resultItem, startIndex - columnLength, startIndex, StringUtils.Direction.Left);
                }
            }
            
            
            // Word trimming can drop the prefix itself, and then nothing is added. Otherwise the
            // output is cut to the single line holding the match. The right-to-left regex,
            // starting at the match, finds the last line break before it.
            int indexOfSearchString = output.IndexOf(prefixText, StringComparison.CurrentCultureIgnoreCase); 
            if(indexOfSearchString < 0) return false;
            
            Regex regEx1 = new Regex("(\r\n|\n)", RegexOptions.IgnoreCase);
            int lineBreakAfterIndex = -1;
            if (regEx1.IsMatch(output, indexOfSearchString)) {
                lineBreakAfterIndex = regEx1.Match(output, indexOfSearchString).Index;
            }
            if (lineBreakAfterIndex > -1) {
                output = output.Substring(0, lineBreakAfterIndex);
            }
            Regex regEx2 = new Regex("(\r\n|\n)", RegexOptions.IgnoreCase | RegexOptions.RightToLeft);
            int lineBreakBeforeIndex = -1;
            if (regEx2.IsMatch(output, indexOfSearchString)) {
                lineBreakBeforeIndex = regEx2.Match(output, indexOfSearchString).Index;
            }
            if (lineBreakBeforeIndex > -1) {
                output = output.Substring(lineBreakBeforeIndex + regEx2.Match(output, indexOfSearchString).Length);
            }
            // Duplicates are not added a second time, and a duplicate makes the method return
            // false.
            if (!String.IsNullOrEmpty(output) && !resultList.Contains(output)) {
                resultList.Add(output);
                suggestionAdded = true;
            }
        }
        return suggestionAdded;  
    }
    
    
    protected virtual void GetPageSize()
   {
       if (this.Pagination.PageSize.Text.Length > 0)
      {
         try
         {
         }
         catch (Exception ex)
         {
         }
      }
   }

   /// <summary>
   /// Unless ResetData is set, each visible new row is turned back into an OrdersRecord from its
   /// inputs, and only non-empty text and selected dropdown values are parsed. Then AddNewRecord
   /// blank records are inserted at the front, and the counter goes back to 0. For example, with
   /// one pending row and AddNewRecord = 1, DataSource becomes [blank, pending, database rows…],
   /// and UIData gets [{}, pending UI data] at the front, so positions still match in DataBind.
   /// </summary>
   protected virtual void AddNewRecords()
   {
        ArrayList newRecordList = new ArrayList();
        List<Hashtable> uiDataList = new List<Hashtable>();
        // Loop through the controls, find the new records, and put their data into newRecordTable.
        if (!this.ResetData)
        {
            Repeater rep = (Repeater)MiscUtils.FindControlRecursively(this, "OrdersTableControlRepeater");
            // A missing repeater ends the method here, before any blank records are added.
            if (rep == null)
            {
                return;
            }
            foreach (RepeaterItem repItem in rep.Items)
            {
                OrdersTableControlRow recControl = (OrdersTableControlRow)repItem.FindControl("OrdersTableControlRow");
                // Hidden new rows, such as new rows removed through a deferred delete, are not
                // rebuilt, so they drop out of the grid on this reload.
                if (recControl.Visible && recControl.IsNewRecord)
                {
                    OrdersRecord rec = new OrdersRecord();

                    if (MiscUtils.IsValueSelected(recControl.CreatedBy))
                    {
                        rec.Parse(recControl.CreatedBy.SelectedItem.Value, OrdersTable.CreatedBy);
                    }
                    if (recControl.CreatedOn.Text != "")
                    {
                        rec.Parse(recControl.CreatedOn.Text, OrdersTable.CreatedOn);
                    }
                    if (MiscUtils.IsValueSelected(recControl.CustomerID))
                    {
                        rec.Parse(recControl.CustomerID.SelectedItem.Value, OrdersTable.CustomerID);
                    }
                    if (recControl.Freight.Text != "")
                    {
                        rec.Parse(recControl.Freight.Text, OrdersTable.Freight);
                    }
                    if (recControl.OrderDate.Text != "")
                    {
                        rec.Parse(recControl.OrderDate.Text, OrdersTable.OrderDate);
                    }
                    if (recControl.RequiredDate.Text != "")
                    {
                        rec.Parse(recControl.RequiredDate.Text, OrdersTable.RequiredDate);
                    }
                    if (MiscUtils.IsValueSelected(recControl.SalesRepID))
                    {
                        rec.Parse(recControl.SalesRepID.SelectedItem.Value, OrdersTable.SalesRepID);
                    }
                    if (recControl.ShipAddress.Text != "")
                    {
                        rec.Parse(recControl.ShipAddress.Text, OrdersTable.ShipAddress);
                    }
                    if (recControl.ShipCity.Text != "")
                    {
                        rec.Parse(recControl.ShipCity.Text, OrdersTable.ShipCity);
                    }
                    if (recControl.ShipCountry.Text != "")
                    {
                        rec.Parse(recControl.ShipCountry.Text, OrdersTable.ShipCountry);
                    }
                    if (recControl.ShipName.Text != "")
                    {
                        rec.Parse(recControl.ShipName.Text, OrdersTable.ShipName);
                    }
                    if (recControl.ShippedDate.Text != "")
                    {
                        rec.Parse(recControl.ShippedDate.Text, OrdersTable.ShippedDate);
                    }
                    if (recControl.ShipPostalCode.Text != "")
                    {
                        rec.Parse(recControl.ShipPostalCode.Text, OrdersTable.ShipPostalCode);
                    }
                    if (recControl.ShipRegion.Text != "")
                    {
                        rec.Parse(recControl.ShipRegion.Text, OrdersTable.ShipRegion);
                    }
                    if (MiscUtils.IsValueSelected(recControl.UpdatedBy))
                    {
                        rec.Parse(recControl.UpdatedBy.SelectedItem.Value, OrdersTable.UpdatedBy);
                    }
                    if (recControl.UpdatedOn.Text != "")
                    {
                        rec.Parse(recControl.UpdatedOn.Text, OrdersTable.UpdatedOn);
                    }
                    uiDataList.Add(recControl.PreservedUIData());
                    newRecordList.Add(rec);
                }
            }
        }

        // Add any new record to the list.
        for (int i = 1; i <= this.AddNewRecord; i++)
        {
            newRecordList.Insert(0, new OrdersRecord());
            uiDataList.Insert(0, new Hashtable());
        }
        // Reset here, which is why Control_PreRender reads AddNewRecord before calling LoadData.
        this.AddNewRecord = 0;
        if (newRecordList.Count > 0)
        {
            // Add the new records to the DataSource.
            ArrayList finalRecordList = new ArrayList(this.DataSource);
            finalRecordList.InsertRange(0, newRecordList);
            DataSource = (OrdersRecord[])finalRecordList.ToArray(typeof(OrdersRecord));
        }
        if (uiDataList.Count > 0)
            this.UIData.InsertRange(0, uiDataList);
   }
   
   /// <summary>
   /// New rows have no database row, so they are not recorded. Ids are wrapped in brackets and
   /// joined with commas, which builds up a value like "[a],[b]".
   /// </summary>
   public void AddToDeletedRecordIds(OrdersTableControlRow rec)
   {   
     
     if (rec.IsNewRecord) {
         return;
     }

     if (this.DeletedRecordIds != null && this.DeletedRecordIds.Length > 0)
     {
         this.DeletedRecordIds += ",";
     }

     this.DeletedRecordIds += "[" + rec.RecordUniqueId + "]"; 
   }
   
   /// <summary>
   /// Matches the bracketed form, so an id "1" is not found inside "[12]".
   /// </summary>
   protected virtual bool InDeletedRecordIds(OrdersTableControlRow rec)
   {
        if (this.DeletedRecordIds == null || this.DeletedRecordIds.Length == 0)
        {
            return false;
        }

        return (this.DeletedRecordIds.IndexOf("[" + rec.RecordUniqueId + "]") >= 0);
   }
   
   /// <summary>
   /// A comma-separated list of bracketed ids for rows hidden by a deferred delete. It is kept in
   /// view state and session across postbacks until SaveData deletes those rows and sets it to
   /// null.
   /// </summary>
   String _DeletedRecordIds;
   public String DeletedRecordIds {      
          
       get {
                     return this._DeletedRecordIds;
             }

       set {
                    this._DeletedRecordIds = value;
           }
      }
   
   
   
   public virtual void SetSortByLabel1() {
   }
    
   /// <summary>
   /// Prefers the dropdown's current selection and falls back to the session value.
   /// </summary>
   public virtual void SetOrderSort1() {
        this.PopulateOrderSort1(MiscUtils.GetSelectedValue(this.OrderSort1, GetFromSession(this.OrderSort1)), 500);
   }
   
    /// <summary>
    /// Rebuilds the fixed sort list each time. Item values have the form "ColumnName Asc" or
    /// "ColumnName Desc", which OrderSort1_SelectedIndexChanged splits apart, and display texts
    /// have their resource tokens expanded. Errors from SetSelectedValue are ignored. A selected
    /// value that is no longer among the items is then cleared.
    /// </summary>
    protected virtual void PopulateOrderSort1(String selectedValue, int maxItems)
    {
        OrderSort1.Items.Clear();
        OrderSort1.Items.Add(new ListItem(Page.ExpandResourceValue("{Txt:PleaseSelect}"), "--PLEASE_SELECT--"));
         OrderSort1.Items.Add(new ListItem(Page.ExpandResourceValue("Created By {Txt:Ascending}"), "CreatedBy Asc"));
         OrderSort1.Items.Add(new ListItem(Page.ExpandResourceValue("Created By {Txt:Descending}"), "CreatedBy Desc"));
         OrderSort1.Items.Add(new ListItem(Page.ExpandResourceValue("Customer {Txt:Ascending}"), "CustomerID Asc"));
         OrderSort1.Items.Add(new ListItem(Page.ExpandResourceValue("Customer {Txt:Descending}"), "CustomerID Desc"));
         OrderSort1.Items.Add(new ListItem(Page.ExpandResourceValue("Sales Representative {Txt:Ascending}"), "SalesRepID Asc"));
         OrderSort1.Items.Add(new ListItem(Page.ExpandResourceValue("Sales Representative {Txt:Descending}"), "SalesRepID Desc"));
         OrderSort1.Items.Add(new ListItem(Page.ExpandResourceValue("Ship Address {Txt:Ascending}"), "ShipAddress Asc"));
         OrderSort1.Items.Add(new ListItem(Page.ExpandResourceValue("Ship Address {Txt:Descending}"), "ShipAddress Desc"));
         OrderSort1.Items.Add(new ListItem(Page.ExpandResourceValue("Ship City {Txt:Ascending}"), "ShipCity Asc"));
         OrderSort1.Items.Add(new ListItem(Page.ExpandResourceValue("Ship City {Txt:Descending}"), "ShipCity Desc"));
         OrderSort1.Items.Add(new ListItem(Page.ExpandResourceValue("Ship Country {Txt:Ascending}"), "ShipCountry Asc"));
         OrderSort1.Items.Add(new ListItem(Page.ExpandResourceValue("Ship Country {Txt:Descending}"), "ShipCountry Desc"));
         OrderSort1.Items.Add(new ListItem(Page.ExpandResourceValue("Ship Name {Txt:Ascending}"), "ShipName Asc"));
         OrderSort1.Items.Add(new ListItem(Page.ExpandResourceValue("Ship Name {Txt:Descending}"), "ShipName Desc"));
         OrderSort1.Items.Add(new ListItem(Page.ExpandResourceValue("Ship Postal Code {Txt:Ascending}"), "ShipPostalCode Asc"));
         OrderSort1.Items.Add(new ListItem(Page.ExpandResourceValue("Ship Postal Code {Txt:Descending}"), "ShipPostalCode Desc"));
         OrderSort1.Items.Add(new ListItem(Page.ExpandResourceValue("Ship Region {Txt:Ascending}"), "ShipRegion Asc"));
         OrderSort1.Items.Add(new ListItem(Page.ExpandResourceValue("Ship Region {Txt:Descending}"), "ShipRegion Desc"));
         OrderSort1.Items.Add(new ListItem(Page.ExpandResourceValue("Updated By {Txt:Ascending}"), "UpdatedBy Asc"));
         OrderSort1.Items.Add(new ListItem(Page.ExpandResourceValue("Updated By {Txt:Descending}"), "UpdatedBy Desc"));
         

          try
          {
              MiscUtils.SetSelectedValue(OrderSort1, selectedValue);
          }
          catch (Exception ex)
          {
          }
            if(OrderSort1.SelectedValue != null && OrderSort1.Items.FindByValue(OrderSort1.SelectedValue) == null)
                OrderSort1.SelectedValue = null;
    }    
   

    
    /// <summary>
    /// The reload runs inside a transaction that is always ended. It is skipped when a handler set
    /// ErrorOnPage, and otherwise runs on page refresh, on DataChanged or on ResetData. addRowSet
    /// is read before LoadData because AddNewRecords sets AddNewRecord back to 0. Any exception is
    /// shown as a script alert instead of being thrown.
    /// </summary>
    protected virtual void Control_PreRender(object sender, System.EventArgs e)
    {
          try
          {
              DbUtils.StartTransaction();
              
            this.RegisterPostback(); 
                
            if (!Page.ErrorOnPage && (Page.IsPageRefresh || this.DataChanged || this.ResetData))
            {
                bool addRowSet = this.AddNewRecord > 0;                  
                LoadData();
                DataBind();
                if (addRowSet)
                    this.SetFocusToAddedRow();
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
    
    /// <summary>
    /// New rows sit at the front, so the first new row found is the one just added. Only its direct
    /// child controls are checked, and the first visible, editable one gets focus. "UpdatePanel1",
    /// when present, is updated so the focus takes effect after a partial postback. When no child
    /// qualifies, the method returns without setting focus.
    /// </summary>
    protected virtual void SetFocusToAddedRow()
    {
        // Uses the non-recursive FindControl here, unlike the recursive lookups used elsewhere in
        // this class.
        Repeater rep = (Repeater)FindControl("OrdersTableControlRepeater");
        if (rep == null || rep.Items.Count == 0)
            return;
        foreach (RepeaterItem repItem in rep.Items)
        {
            OrdersTableControlRow tableRow = (OrdersTableControlRow)repItem.FindControl("OrdersTableControlRow");
            if (tableRow.IsNewRecord)
            {
                // This is the new row.
                foreach (System.Web.UI.Control ctrl in tableRow.Controls)
                {
                    if (ctrl.Visible && Page.IsControlEditable(ctrl, false))
                    {
                        ctrl.Focus();
                        // See if this control has an UpdatePanel as a parent.
                        UpdatePanel up = (UpdatePanel)Page.FindControlRecursively("UpdatePanel1");
                        if (up != null)
                            up.Update();
                        return;
                    }
                }
                return;
            }
        }
    }

    /// <summary>
    /// Writes the keys that Control_Init reads back on a later request, and that
    /// ClearControlsFromSession removes in DataBind.
    /// </summary>
    protected override void SaveControlsToSession()
    {
        base.SaveControlsToSession();
        // Save filter controls to values to session.
        SaveToSession(this.OrderSort1, this.OrderSort1.SelectedValue);


        if (this.CurrentSortOrder != null)
            SaveToSession(this, "Order_By", this.CurrentSortOrder.ToXmlString());
        // Save table control properties to the session.
        SaveToSession(this, "Page_Index", this.PageIndex.ToString());
        SaveToSession(this, "Page_Size", this.PageSize.ToString());
        SaveToSession(this, "DeletedRecordIds", this.DeletedRecordIds);
       
    }
    
    /// <summary>
    /// Called at the start of every Load, before the handlers run. It saves only the sort selection
    /// and the page's relative path, not the paging or sort order.
    /// </summary>
    protected void SaveControlsToSession_Ajax()
    {
        // Save filter controls to values to session.
        SaveToSession(this.OrderSort1, this.OrderSort1.SelectedValue);
       
        // when using Ajax some events on the page (eg. button click) causes the controls on the 
        // table control not to be perstisted in session. This results in the table losing all 
        // its properties as viewed by the user. This function sets a session variable, 
        // which is used on the next page load to determine if the user has clicked on a control
        // that cause the page to be redrawn using Ajax. If so then control properties are read 
        // from the session variable instead from the url. The url is used when none of the
        // controls on the table has caused the page to be redrawn, such as clicking hyperlinks, or
        // loading the page for the first time.
        Context.Session["AppRelativeVirtualPath"] = Page.AppRelativeVirtualPath;
       
    }
    
    /// <summary>
    /// Removes every key written by SaveControlsToSession, so values from an earlier render are not
    /// read again after the grid has been rebound.
    /// </summary>
    protected override void ClearControlsFromSession()
    {
        base.ClearControlsFromSession();
        // Clear filter controls values from the session.
        RemoveFromSession(this.OrderSort1);
         
        // Clear table properties from the session.
        RemoveFromSession(this, "Order_By");        
        RemoveFromSession(this, "Page_Index");
        RemoveFromSession(this, "Page_Size");
        RemoveFromSession(this, "DeletedRecordIds");
        
    }
    
    /// <summary>
    /// On postback, this replaces the values that Control_Init read from session, because view
    /// state loads after Init. PageIndex is not restored when the pagination's "_Summary" box reads
    /// "Infinite Pagination". PageSize and DeletedRecordIds are always restored.
    /// </summary>
    protected override void LoadViewState(Object savedState)
    {
        base.LoadViewState(savedState);        
        // Load view state for pagination control.
        string orderByStr = (string)ViewState["OrdersTableControl_OrderBy"];
        if (orderByStr != null && orderByStr.Length > 0)
        {
            CurrentSortOrder = OrderBy.FromXmlString(orderByStr);
        }
        else
        {
            CurrentSortOrder = new OrderBy(true, false);
        }
        Control c = FindControl("Pagination");
        string paginationType = "";
        if (c != null)
        {
            Control c1 = c.FindControl("_Summary");
            if (c1 != null)
            {
                if (((TextBox)c1).Text == "Infinite Pagination")
                {
                    paginationType = "Infinite Pagination";
                }
            }                
        }
        if (!paginationType.Equals("Infinite Pagination"))
        {
            string pageIndex = Convert.ToString(ViewState["Page_Index"]);
            if (pageIndex != null)
            {
                PageIndex = Convert.ToInt32(pageIndex);
            }
        }
        string pageSize = Convert.ToString(ViewState["Page_Size"]);
        if (pageSize != null)
        {
            PageSize = Convert.ToInt32(pageSize);
        }
        this.DeletedRecordIds = (string)ViewState["DeletedRecordIds"];
    }

    /// <summary>
    /// The values are written before base.SaveViewState so that they are part of the state it
    /// returns.
    /// </summary>
    protected override object SaveViewState()
    {
        if (this.CurrentSortOrder != null)
        {
            ViewState["OrdersTableControl_OrderBy"] = this.CurrentSortOrder.ToXmlString();
        }
        ViewState["Page_Index"] = this.PageIndex;
        ViewState["Page_Size"] = this.PageSize;
        ViewState["DeletedRecordIds"] = this.DeletedRecordIds;
        return base.SaveViewState();
    }

    /// <summary>
    /// Empty hooks, called from DataBind after the rows are bound.
    /// </summary>
    public virtual  void SetAddButton() {

        }
        public virtual  void SetDeleteButton() {

        }
        public virtual  void SetActions1Button() {

        }
        /// <summary>
        /// Looks up the filters button by ID and sets a relative path for its arrow image.
        /// </summary>
        public virtual  void SetFilters1Button() {
            
            IThemeButtonWithArrow b = (IThemeButtonWithArrow)MiscUtils.FindControlRecursively(this, "Filters1Button");
            b.ArrowImage.ImageUrl = "../Images/ButtonExpandArrow.png";
        }
        

    // Event handlers
    
    
    public virtual void Pagination_FirstPage_Click(object sender, ImageClickEventArgs args)
    {
        // In these handlers, an error sets ErrorOnPage, which makes Control_PreRender skip the
        // reload, and shows the message as an alert.
        try
        {
          PageIndex = 0;
          DataChanged = true;
        }
        catch (Exception __ex__){
            Page.ErrorOnPage = true;
            MiscUtils.RegisterJScriptAlert(this, "BUTTON_CLICK_MESSAGE", __ex__.Message);
        }
        finally {
        }
    }
    
    public virtual void Pagination_LastPage_Click(object sender, ImageClickEventArgs args)
    {
        try
        {
            // The actual last index is worked out in LoadData, which uses the record count only
            // after the filters are built.
            this.DisplayLastPage = true;
            DataChanged = true;
        }
        catch (Exception __ex__){
            Page.ErrorOnPage = true;
            MiscUtils.RegisterJScriptAlert(this, "BUTTON_CLICK_MESSAGE", __ex__.Message);
        }
        finally {
        }
    }

    public virtual void Pagination_NextPage_Click(object sender, ImageClickEventArgs args)
    {
        try
        {
          // There is no upper bound here. When the new page is past the end, LoadData gets no
          // records and falls back to the last page.
          PageIndex += 1;
          DataChanged = true;
        }
        catch (Exception __ex__){
            Page.ErrorOnPage = true;
            MiscUtils.RegisterJScriptAlert(this, "BUTTON_CLICK_MESSAGE", __ex__.Message);
        }
        finally {
        }
    }
    
    public virtual void Pagination_PageSizeButton_Click(object sender, EventArgs args)
    {
        try
        {
            DataChanged = true;
            // The page box holds a 1-based number, so "3" becomes PageIndex 2. Text that is not
            // numeric throws, and the message is shown as an alert.
            this.PageSize = this.Pagination.GetCurrentPageSize();
            this.PageIndex = Convert.ToInt32(this.Pagination.CurrentPage.Text)-1;
        }
        catch (Exception __ex__){
            Page.ErrorOnPage = true;
            MiscUtils.RegisterJScriptAlert(this, "BUTTON_CLICK_MESSAGE", __ex__.Message);
        }
        finally {
        }
    }
            
    public virtual void Pagination_PreviousPage_Click(object sender, ImageClickEventArgs args)
    {
        try
        {
          // At the first page, nothing changes and no reload is requested.
          if (PageIndex > 0)
          {
            PageIndex -= 1;
            DataChanged = true;
                }
            }            
        catch (Exception __ex__){
            Page.ErrorOnPage = true;
            MiscUtils.RegisterJScriptAlert(this, "BUTTON_CLICK_MESSAGE", __ex__.Message);
        }
        finally {
        }
    }

    public virtual void AddButton_Click(object sender, ImageClickEventArgs args)
    {
         try
         {
            DbUtils.StartTransaction();
            // Only requests one blank row. It is added in Control_PreRender through LoadData and
            // AddNewRecords, after which focus moves to it.
            this.AddNewRecord = 1;
            DataChanged = true;
         }
         catch (Exception __ex__){
            Page.RollBackTransaction(sender);
            Page.ErrorOnPage = true;
            MiscUtils.RegisterJScriptAlert(this, "BUTTON_CLICK_MESSAGE", __ex__.Message);
         }
         finally {
              DbUtils.EndTransaction();
         }
    }
    
    public virtual void DeleteButton_Click(object sender, ImageClickEventArgs args)
    {
        try
        {
             DbUtils.StartTransaction();
            // Skipped on a page refresh, so that posting the same request again does not mark rows
            // a second time. Deletion is deferred: rows are hidden here and removed from the
            // database in SaveData. With no row selected, an exception is thrown and shown as an
            // alert.
            if (!Page.IsPageRefresh)
            {
                this.DeleteSelectedRecords(true);
                this.SetFormulaControls();
            }
        }
        catch (Exception __ex__){
            Page.RollBackTransaction(sender);
            Page.ErrorOnPage = true;
            MiscUtils.RegisterJScriptAlert(this, "BUTTON_CLICK_MESSAGE", __ex__.Message);
        }
        finally {
            DbUtils.EndTransaction();
        }
    }
    
    public virtual void Actions1Button_Click(object sender, EventArgs args)
    {
        try
        {
        }
        catch (Exception __ex__){
            Page.ErrorOnPage = true;
            MiscUtils.RegisterJScriptAlert(this, "BUTTON_CLICK_MESSAGE", __ex__.Message);
        }
        finally {
        }
    }
    
    public virtual void Filters1Button_Click(object sender, EventArgs args)
    {
        try
        {
              
        }
        catch (Exception __ex__){
            Page.ErrorOnPage = true;
            MiscUtils.RegisterJScriptAlert(this, "BUTTON_CLICK_MESSAGE", __ex__.Message);
        }
        finally {
        }
    }

    
    /// <summary>
    /// For example, "ShipCity Asc" becomes "SHIPCITY ASC" and splits into ["SHIPCITY", "ASC"].
    /// Removing the last token and trimming leaves "SHIPCITY", and the column whose upper-cased
    /// Name equals that gives the InternalName used below.
    /// </summary>
    protected virtual void OrderSort1_SelectedIndexChanged(object sender, EventArgs args)
    {
        string orderColumn = OrderSort1.SelectedValue.ToUpper();
        string[] orderParams = orderColumn.Split(' ');
        if (orderColumn != "")
        {
            orderColumn = orderColumn.Replace(orderParams[orderParams.Length-1], "").TrimEnd();
            foreach (BaseColumn col in OrdersTable.GetColumns())
            {
                if (col.Name.ToUpper().Equals(orderColumn))
                {
                    orderColumn = col.InternalName;
                }
            }
        }
        
        
        
        OrderByItem oldSortOrder = this.CurrentSortOrder.Find(OrdersTable.GetColumnByName(orderColumn));
        if (oldSortOrder == null || this.CurrentSortOrder.Items != null )
        {
            // When a column is resolved, the previous sort is cleared, so the grid sorts by one
            // column at a time.
            if(OrdersTable.GetColumnByName(orderColumn) != null)
            {
            CurrentSortOrder.Reset();
            }
            //if order by has been specific by geo query we need to adjust the object so it is not being used
            if (CurrentSortOrder.GetType() == typeof(BaseClasses.Data.GeoOrderBy))
                CurrentSortOrder = new BaseClasses.Data.OrderBy(true, false);  

            //if "-- PLEASE SELECT --" is selected from the dropdown list there is no orderby to be set
            //we just reset it
            if (orderColumn != "--PLEASE_SELECT--" && OrdersTable.GetColumnByName(orderColumn) != null)
            {
                // "DESC" does not contain "ASC", so the order of these two checks does not change
                // the result.
                if (orderParams[orderParams.Length - 1].Contains("ASC"))
                {
                    CurrentSortOrder.Add(OrdersTable.GetColumnByName(orderColumn), OrderByItem.OrderDir.Asc);
                }
                else if (orderParams[orderParams.Length - 1].Contains("DESC"))
                {
                    CurrentSortOrder.Add(OrdersTable.GetColumnByName(orderColumn), OrderByItem.OrderDir.Desc);
                }
            }
        }
        //set this in all cases, asc, desc or reset
        this.DataChanged = true;
    }
    
        /// <summary>
        /// -1 means the total is unknown. The getter runs a count with fresh filters the first time
        /// it is read. The setter also sets TotalPages when PageSize is positive, so 23 records
        /// with a page size of 10 give Ceiling(2.3) = 3.
        /// </summary>
        public int TotalRecords
        {
            get
            {
                if (_TotalRecords < 0)
                {
                    _TotalRecords = OrdersTable.GetRecordCount(CreateCompoundJoinFilter(), CreateWhereClause());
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
        /// When the total is unknown, the getter computes it from TotalRecords, which may run a
        /// count query first.
        /// </summary>
        public int TotalPages
        {
            get
            {
                if (_TotalPages < 0)
                    this.TotalPages = Convert.ToInt32(Math.Ceiling(Convert.ToDouble(this.TotalRecords) / Convert.ToDouble(this.PageSize)));
                return _TotalPages;
            }
            set
            {
                _TotalPages = value;
            }
        }
        
        /// <summary>
        /// -1 means the value is not yet known. BindPaginationControls reads a negative _TotalPages
        /// this way and keeps Next and Last enabled.
        /// </summary>
        protected int _TotalRecords = -1;
        protected int _TotalPages = -1;        
        /// <summary>
        /// Set by the Last button and by LoadData when a page comes back empty. LoadData reads it
        /// to jump to the last page.
        /// </summary>
        protected bool _DisplayLastPage;
        
        public bool DisplayLastPage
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
        
        /// <summary>
        /// Null until Control_Init or LoadViewState sets it.
        /// </summary>
        private OrderBy _CurrentSortOrder = null;        
        public OrderBy CurrentSortOrder
        {
           get
           {
              return this._CurrentSortOrder;
           }
           set
           {
              this._CurrentSortOrder = value;
           }
        }
        

        /// <summary>
        /// A typed view over the base _DataSource field. The repeater, the row binding and
        /// AddNewRecords all read it through this property.
        /// </summary>
        public new OrdersRecord [] DataSource
        {
            get
            {
                return (OrdersRecord [])this._DataSource;
            }
            set
            {
                this._DataSource = value;
            }
        }
        
#region "Helper Properties"
  
           
        
        /// <summary>
        /// Each of these properties searches the control tree by ID every time it is read, and the
        /// result is not cached.
        /// </summary>
        public IThemeButtonWithArrow  Actions1Button {
             get {
                    return (IThemeButtonWithArrow )MiscUtils.FindControlRecursively(this, "Actions1Button");
            }
        }
            
        
        public System.Web.UI.WebControls.ImageButton  AddButton {
             get {
                    return (System.Web.UI.WebControls.ImageButton )MiscUtils.FindControlRecursively(this, "AddButton");
            }
        }
            
        
        public System.Web.UI.WebControls.ImageButton  DeleteButton {
             get {
                    return (System.Web.UI.WebControls.ImageButton )MiscUtils.FindControlRecursively(this, "DeleteButton");
            }
        }
            
        
        public IThemeButtonWithArrow  Filters1Button {
             get {
                    return (IThemeButtonWithArrow )MiscUtils.FindControlRecursively(this, "Filters1Button");
            }
        }
            
        
        public System.Web.UI.WebControls.DropDownList  OrderSort1 {
            get {
                return (System.Web.UI.WebControls.DropDownList )MiscUtils.FindControlRecursively(this, "OrderSort1");
            }
        }
            
        
        public IPaginationModern  Pagination {
            get {
                return (IPaginationModern )MiscUtils.FindControlRecursively(this, "Pagination");
            }
        }
            
        
        public System.Web.UI.WebControls.Label  SortByLabel1 {
            get {
                return (System.Web.UI.WebControls.Label )MiscUtils.FindControlRecursively(this, "SortByLabel1");
            }
        }
            
        public System.Web.UI.WebControls.CheckBox  ToggleAll1 {
            get {
                return (System.Web.UI.WebControls.CheckBox )MiscUtils.FindControlRecursively(this, "ToggleAll1");
            }
        }
#endregion

#region "Helper Functions"


/// <summary>
/// Hands the URL to the page's expression evaluator with this control as the context, so URL
/// parameters can use the selected row's record.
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
/// URL parameters that belong to this control are filled from the first selected row's record. When
/// no row is selected and the URL contains "{", an exception is thrown. URLs with no parameters for
/// this control are returned unchanged.
/// </summary>
public override string EvaluateExpressions(string url, string arg, bool bEncrypt)
{
    bool shouldProcess =  AreAnyUrlParametersForMe(url, arg);
  if (shouldProcess) {
    OrdersTableControlRow recCtl = this.GetSelectedRecordControl();
    if (recCtl == null && url.IndexOf("{") >= 0)
    {
            // There is no current record.

            // If the url has any parameters, raise an error.
            throw new Exception(Page.GetResourceValue("Err:NoRecSelected", "RESTfulAPI"));
            
    }
    OrdersRecord rec = null;
    if (recCtl != null)
    {
      rec = recCtl.GetRecord();
    }    
    return EvaluateExpressions(url, arg, rec, bEncrypt);
    } else return url;
  }
  public override string EvaluateExpressions(string url, string arg, bool bEncrypt, bool includeSession)
  {
    bool shouldProcess =  AreAnyUrlParametersForMe(url, arg);
    if (shouldProcess) {
    OrdersTableControlRow recCtl = this.GetSelectedRecordControl();
    if (recCtl == null && url.IndexOf("{") >= 0)
    {
            // There is no current record.

            // If the url has any parameters, raise an error.
            throw new Exception(Page.GetResourceValue("Err:NoRecSelected", "RESTfulAPI"));
            
    }
    OrdersRecord rec = null;
    if (recCtl != null)
    {
      rec = recCtl.GetRecord();
    }    
    // When includeSession is false, the five-argument overload is called with false. Otherwise the
    // four-argument one is used.
    if (includeSession) {
    return EvaluateExpressions(url, arg, rec, bEncrypt);
    } else
    {
        return EvaluateExpressions(url, arg, rec, bEncrypt, false);
    }
    } else return url;
  }

  /// <summary>
  /// Returns the position of the first checked row in GetRecordControls order, or -1 when no row is
  /// checked.
  /// </summary>
  public virtual int GetSelectedRecordIndex()
  {
    int counter = 0;
    
    foreach (OrdersTableControlRow recControl in this.GetRecordControls())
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
  /// Only the first selected row is used, even when several are checked.
  /// </summary>
  public virtual OrdersTableControlRow GetSelectedRecordControl()
  {
  
     OrdersTableControlRow[] selectedRows = GetSelectedRecordControls();
    if (selectedRows.Length == 0)
    {
        return null;
    }
    else return selectedRows[0];
   }
   
    /// <summary>
    /// Rows without a SelectRow1 checkbox are skipped. The array type is looked up by its full type
    /// name.
    /// </summary>
    public virtual OrdersTableControlRow[] GetSelectedRecordControls()
  {

    ArrayList selectedList = new ArrayList(25);

    foreach (OrdersTableControlRow recControl in GetRecordControls())
    {
      if (recControl.SelectRow1 != null && recControl.SelectRow1.Checked)
      {
          selectedList.Add(recControl);
      }
    }
    return (OrdersTableControlRow[])selectedList.ToArray(Type.GetType("RESTfulAPI.UI.Controls.Edit_Shippers.OrdersTableControlRow"));
  }

  /// <summary>
  /// With deferred deletion, the ids of existing rows are recorded, and every selected row, new or
  /// not, is hidden and unchecked. Without it, each row is deleted at once and a full reload is
  /// requested through DataChanged and ResetData.
  /// </summary>
  public virtual void DeleteSelectedRecords(bool deferDeletion)
  {

        OrdersTableControlRow[] recList = this.GetSelectedRecordControls();
    if (recList.Length == 0)
    {
        // Localization.
        throw new Exception(Page.GetResourceValue("Err:NoRecSelected", "RESTfulAPI"));
    }

        foreach (OrdersTableControlRow recCtl in recList)
        {
            if (deferDeletion)
            {
              if (!recCtl.IsNewRecord) {
                this.AddToDeletedRecordIds(recCtl);
              }
              recCtl.Visible = false;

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
  /// Finds every control with the row ID, at any depth, in control-tree order. That order is what
  /// GetSelectedRecordIndex counts in.
  /// </summary>
  public virtual OrdersTableControlRow[] GetRecordControls()
  {
    
    Control[] rca = MiscUtils.FindControlsRecursively(this, "OrdersTableControlRow");
    List<OrdersTableControlRow> rcList = new List<OrdersTableControlRow>();
    foreach (OrdersTableControlRow rc in rca)
    {
      rcList.Add(rc);
    }

    return rcList.ToArray();
  }

        /// <summary>
        /// A typed view of base.Page. Every Page member used in this class is reached through this
        /// property.
        /// </summary>
        public new BaseApplicationPage Page
        {
            get
            {
                return ((BaseApplicationPage)base.Page);
            }
        }
        
        
        
#endregion




            
}

#endregion
        

}
