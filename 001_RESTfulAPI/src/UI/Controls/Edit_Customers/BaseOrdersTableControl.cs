/*
 * Shows, pages, sorts, adds and deletes the Orders rows that belong to the customer shown by a
 * CustomersRecordControl on the same page, and evaluates formulas and formats type-ahead
 * suggestions for that grid. The constructor hooks Init, Load and PreRender. Init restores the
 * sort order, page size and page index from session. Load wires the button and drop-down handlers.
 * The handlers only change state such as PageIndex, DisplayLastPage, AddNewRecord, DataChanged or
 * DeletedRecordIds. PreRender then runs LoadData followed by DataBind inside a transaction, so
 * every change of page, sort or added row takes effect in that final step. The sort order, page
 * index, page size and the deleted-id string carry between requests through both session and view
 * state.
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
using BaseClasses.Utils;
using RESTfulAPI;
using RESTfulAPI.Business;
using RESTfulAPI.Data;

#endregion

namespace RESTfulAPI.UI.Controls.Edit_Customers
{
  /// <summary>
  /// Base table control for the Orders grid. Each row is an OrdersTableControlRow found inside the
  /// repeater named "OrdersTableControlRepeater", and rows line up by index with the DataSource
  /// array.
  /// </summary>
  public class BaseOrdersTableControl : BaseApplicationTableControl
  {
  
        /// <summary>
        /// Public delegate bound in the constructor to the EvaluateFormula overload whose signature
        /// matches the delegate type, so data-source code can call back into this control's formula
        /// evaluation.
        /// </summary>
        public BaseClasses.Data.DataSource.EvaluateFormulaDelegate EvaluateFormulaDelegate;
        

      #region "Page Event Handlers"

        /// <summary>
        /// Handlers are attached here so they run in page lifecycle order: Init restores state,
        /// Load wires child-control events, and PreRender loads and binds the data after the
        /// postback events have run.
        /// </summary>
        public BaseOrdersTableControl()
        {
            this.Init += new EventHandler(Control_Init);
            this.Load += new EventHandler(Control_Load);
            this.PreRender += new EventHandler(Control_PreRender);
            
            EvaluateFormulaDelegate = new BaseClasses.Data.DataSource.EvaluateFormulaDelegate(EvaluateFormula);

        }

        /// <summary>
        /// On the first request only, the drop-down's saved session value is added as a temporary
        /// item and selected, so the selection exists before PopulateOrderSort1 rebuilds the list
        /// during DataBind.
        /// </summary>
        protected virtual void Control_Init(object sender, System.EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                string searchString = "";
                if (StringUtils.InvariantEquals(searchString, "Search for", true) || StringUtils.InvariantEquals(searchString, BaseClasses.Resources.AppResources.GetResourceValue("Txt:SearchForEllipsis", null), true))
                {
                    searchString = "";
                }
                if (InSession(this.OrderSort1))
                {
                    searchString = GetFromSession(this.OrderSort1);
                }
                if (searchString != null && searchString != "")
                {
                    // The item is added before it is selected because a DropDownList rejects a
                    // SelectedValue that is not among its items.
                    this.OrderSort1.Items.Add(new ListItem(searchString, searchString));
                    this.OrderSort1.SelectedValue = searchString;
                }
            }
            // Restore order by from session
            if (InSession(this, "Order_By"))
                CurrentSortOrder = BaseClasses.Data.OrderBy.FromXmlString(GetFromSession(this, "Order_By", null));
            else
            {
                // With no saved sort in session, an empty OrderBy is used. CreateOrderBy returns
                // this same object to LoadData.
                CurrentSortOrder = new BaseClasses.Data.OrderBy(true, false);
            }
        
            // Restore page size and page index from session
            PageSize = System.Convert.ToInt32(GetFromSession(this, "Page_Size", "10"));
  
            PageIndex = System.Convert.ToInt32(GetFromSession(this, "Page_Index", "0"));

        }
        
        

        /// <summary>
        /// Handlers added in code are not kept across postbacks, so they are attached again on
        /// every Load. This happens before ASP.NET raises the postback events that use them.
        /// </summary>
        protected virtual void Control_Load(object sender, System.EventArgs e)
        {
            
            // On every load this stores the drop-down's current selection and the page's virtual
            // path in session.
            SaveControlsToSession_Ajax();
            // The client-side confirm returns false when the user cancels, and that stops the
            // delete postback from being sent.
            DeleteButton.Attributes.Add("onClick", "return (confirm(\"" + Page.GetResourceValue("DeleteConfirm", "RESTfulAPI") + "\"));");
            Pagination.FirstPage.Click += new ImageClickEventHandler(this.Pagination_FirstPage_Click);
            Pagination.LastPage.Click += new ImageClickEventHandler(this.Pagination_LastPage_Click);
            Pagination.NextPage.Click += new ImageClickEventHandler(this.Pagination_NextPage_Click);
            Pagination.PageSizeButton.Click += new EventHandler(this.Pagination_PageSizeButton_Click);
            Pagination.PreviousPage.Click += new ImageClickEventHandler(this.Pagination_PreviousPage_Click);
            
            AddButton.Click += new ImageClickEventHandler(this.AddButton_Click);
            DeleteButton.Click += new ImageClickEventHandler(this.DeleteButton_Click);
            Actions1Button.Button.Click += new EventHandler(this.Actions1Button_Click);
            Filters1Button.Button.Click += new EventHandler(this.Filters1Button_Click);            
            OrderSort1.SelectedIndexChanged += new EventHandler(OrderSort1_SelectedIndexChanged);
        }

        // Read data from database. Returns an empty array of records if the query results in no data.
        // Throws an exception if error on query.
        // To be called from PreRender.
        public virtual void LoadData()
        {
          try
          {
            // The join filter and where clause are rebuilt on each load, so they reflect the
            // current parent customer every time.
            CompoundFilter joinFilter = CreateCompoundJoinFilter();
            WhereClause where = CreateWhereClause();
            // RunQuery is false when CreateWhereClause finds no saved customer. The grid then
            // holds only blank new rows, and the totals are set to zero so that the pagination
            // disables Next and Last.
            if (where != null && ! where.RunQuery)
            {
                ArrayList list = new ArrayList(0);
                Type t = typeof(OrdersRecord);
                DataSource = (RESTfulAPI.Business.OrdersRecord[])list.ToArray(t);
                AddNewRecords();
                _TotalRecords = 0;
                _TotalPages = 0;
                return;
            }
            
            OrderBy orderBy = CreateOrderBy();
            
            GetPageSize();
            
            // For the Last button or an empty result, the final page is computed as ceiling(count
            // / PageSize). For example, 23 records with PageSize 10 give 3 pages, so PageIndex
            // becomes 2. Zero records give 0 pages, so PageIndex becomes -1 and the check below
            // raises it to 0.
            if (DisplayLastPage)
            {
                int count = _TotalRecords < 0 ? GetRecordCount(CreateCompoundJoinFilter(), CreateWhereClause()) : _TotalRecords;
                int _pageCount = System.Convert.ToInt32(System.Math.Ceiling(System.Convert.ToDouble(count) / System.Convert.ToDouble(PageSize)));
                PageIndex = _pageCount - 1;
            }
            // These lower bounds keep the query arguments valid after a Previous click or a
            // corrupt stored value. No upper bound is applied here.
            if (PageIndex < 0) 
                PageIndex = 0;
                                
            if (PageSize < 1) 
                PageSize = 1;
                                            
            // While a blank row is being added, the grid is rebuilt from the row controls already
            // on screen instead of being queried again. GetUIData and PreservedUIData keep the
            // user's unsaved edits, which DataBind feeds back through PreviousUIData.
            if (AddNewRecord > 0)
            {
                ArrayList newRows = new ArrayList(0);
                // Logic for displaying existing records + blanks for new records to be added.
                OrdersTableControlRow[] recControls = GetRecordControls();
                foreach (OrdersTableControlRow recCtl in recControls)
                {
                    // New rows are skipped here because AddNewRecords gathers them separately and
                    // puts them back at the top.
                    if (! recCtl.IsNewRecord)
                    {
                        recCtl.DataSource = recCtl.GetRecord();
                        recCtl.GetUIData();

                        newRows.Add(recCtl.DataSource);
                        UIData.Add(recCtl.PreservedUIData());
                    }
                }
                Type t = typeof(OrdersRecord);
                DataSource = (RESTfulAPI.Business.OrdersRecord[])newRows.ToArray(t);
            }
            else
            {
                // Normal path: fetch one page of Orders for the parent customer using the current
                // sort order.
                DataSource = GetRecords(joinFilter, where, orderBy, PageIndex, PageSize);
            }
            
            // Only display the blank, default rows when the table is completely empty.
            if (DbUtils.GetCreatedRecords(DataSource).Length == 0 && ! _DisplayLastPage )
            {
                // No records were retrieved, so display the last page, which will show 
                // any blank saved search rows and the default number of blank new rows
                _DisplayLastPage = true;
                LoadData(); // Load the data again, using the new PageIndex determined above.
            }
            else
            {
                // Display the retrieved records along with any blank saved search
                // rows and the default number of new rows.
                AddNewRecords();
            }               
          }
          catch (Exception ex)
          {
            // The rethrown exception's message joins the outer and inner messages, and its inner
            // exception is the caught exception's inner exception.
            string errMsg = ex.Message;
            if (ex.InnerException != null)
                errMsg += " InnerException: " + ex.InnerException.Message;
            throw new Exception(errMsg, ex.InnerException);
          }
                
        }
        
        
        // Default "Get" method
        public virtual OrdersRecord[] GetRecords(BaseClasses.Data.BaseFilter join, BaseClasses.Data.WhereClause where, OrderBy orderBy, int pageIndex, int pageSize)
        {
            // The column list is built fresh here. When it is empty, the static
            // OrdersTable.GetRecords is called with this control's PageIndex and PageSize
            // properties. The other branch pages with the pageIndex and pageSize arguments.
            BaseClasses.Data.ColumnList columnList = new BaseClasses.Data.ColumnList();
            if (columnList.Count == 0)
                return OrdersTable.GetRecords(join, where, orderBy, this.PageIndex, this.PageSize);
            else
            {
                OrdersTable t = new OrdersTable();
                t.SelectedColumns.Clear();
                t.SelectedColumns.AddRange(columnList);
                // This branch turns off foreign-key expansion on the OrderBy it receives. Because
                // CreateOrderBy hands over CurrentSortOrder itself, that setting stays on the
                // control's sort order. This branch also needs a non-null where clause, because it
                // calls where.GetFilter().
                orderBy.ExpandForeignKeyColums = false;
                ArrayList _thisTableList = t.GetRecordList(join, where.GetFilter(), null, orderBy, pageIndex, pageSize);
                return _thisTableList.ToArray(typeof(OrdersRecord)) as OrdersRecord[];
            }
        }
        // Returns the number of Orders records that
        // satisfy the criteria in the join, where, and search expressions objects.
        public virtual int GetRecordCount(BaseClasses.Data.BaseFilter join, BaseClasses.Data.WhereClause where)
        {

            // Same column-list choice as GetRecords: an empty list uses the static count, and
            // otherwise the count is taken over a restricted column selection.
            BaseClasses.Data.ColumnList columnList = new BaseClasses.Data.ColumnList();
            if (columnList.Count == 0)
                return OrdersTable.GetRecordCount(join, where);
            else
            {
                OrdersTable t = new OrdersTable();
                t.SelectedColumns.Clear();
                t.SelectedColumns.AddRange(columnList);
                return (int)t.GetRecordListCount(join, where.GetFilter(), null, null);
            }
        }
        


        // Populate the UI controls.
        public override void DataBind()
        {
            // The steps must run in this order. Foreign-key values are fetched before the rows
            // bind, the repeater creates one item per DataSource element, and then each row
            // control gets the record at the same index.
            base.DataBind();
  
            // Clear controls from session.
            ClearControlsFromSession();
  
            // A null DataSource skips all binding, including the pagination and button setup
            // below.
            if (DataSource == null)
                return;
                                                
            PreFetchForeignKeyValues();
            
            // Setup the pagination controls.
            BindPaginationControls();
            
            // Bind the repeater with the list of records to expand the UI.
            System.Web.UI.WebControls.Repeater repItems = (System.Web.UI.WebControls.Repeater)MiscUtils.FindControlRecursively(this, "OrdersTableControlRepeater");
            // If the repeater is missing, the method returns early, and the sort drop-down and the
            // Set hooks below are not called.
            if (repItems == null)
            {
                return;
            }
            repItems.DataSource = DataSource;
            repItems.DataBind();

            // Initialize the table based on the data.
            int itemIndex = 0;
            // itemIndex pairs each repeater item with DataSource[itemIndex]. This relies on the
            // repeater creating its items in DataSource order.
            foreach(System.Web.UI.WebControls.RepeaterItem repItem in repItems.Items)
            {
                OrdersTableControlRow recControl = (OrdersTableControlRow)(repItem.FindControl("OrdersTableControlRow"));
                    
                // Set the record control's data source.
                recControl.DataSource = DataSource[itemIndex];
                // UIData is only as long as the rows it was filled for, which are the rebuilt and
                // the new rows, so later rows bind with no previous UI data.
                if(UIData.Count > itemIndex)
                    recControl.PreviousUIData = UIData[itemIndex];
            
                // Databind the record control; this will cause the record control to
                // populate its own UI.
                recControl.DataBind();
                // Rows marked for deferred deletion stay hidden until SaveData actually deletes
                // them.
                recControl.Visible = ! InDeletedRecordIds(recControl);
                itemIndex++;
            }

            // The sort drop-down is rebuilt after the rows, and its selection is restored from the
            // posted or saved value.
            SetOrderSort1();

            SetSortByLabel1();
            SetAddButton();
            SetDeleteButton();
            SetActions1Button();
            SetFilters1Button();
            
            SetFormulaControls();
            
            SetFilters1Button();
        }
        
        /// <summary>
        /// Empty hook that DataBind and DeleteButton_Click call, so that grid-level formula
        /// controls can be refreshed by an override.
        /// </summary>
        public virtual void SetFormulaControls()
        {
        }

        /// <summary>
        /// Passes the four foreign-key columns and the whole record array to Page.PregetDfkaRecords
        /// before any row binds.
        /// </summary>
        public void PreFetchForeignKeyValues()
        {
            if (this.DataSource == null)
                return;
          
            Page.PregetDfkaRecords(OrdersTable.CreatedBy, this.DataSource);
            Page.PregetDfkaRecords(OrdersTable.SalesRepID, this.DataSource);
            Page.PregetDfkaRecords(OrdersTable.ShipVia, this.DataSource);
            Page.PregetDfkaRecords(OrdersTable.UpdatedBy, this.DataSource);
        }
        /// <summary>
        /// Empty hook called at the start of PreRender, before any data is loaded.
        /// </summary>
        public virtual void RegisterPostback()
        {
        }

        // data may come from from table, merged table with joins etc, it may be stale too.
        // The master record (for evaluating non-grid formulas) is in DataSource.
        // rowData is IDictionary because that is what is returned from GetColumnValues
        public virtual string EvaluateFormula(
            string formula,
            BaseRecord dataSourceForEvaluate, 
            string format,
            IDictionary <string, object> variables,
            bool   includeDS,
            FormulaEvaluator evaluator)
        {
            // The evaluator's variables are cleared first so that values from an earlier call on a
            // reused evaluator do not carry over, and then the caller's variables are copied in.
            if (evaluator == null)
                evaluator = new FormulaEvaluator();
            evaluator.Variables.Clear();
            if (variables != null)
            {
                IEnumerator<KeyValuePair<string, object>> pairs = variables.GetEnumerator();
                while (pairs.MoveNext())
                {
                    evaluator.Variables.Add(pairs.Current.Key, pairs.Current.Value);
                }
            }
            evaluator.DataSource = dataSourceForEvaluate;
            // CallingControl lets the formula refer back to this grid, and DataSource supplies the
            // record whose fields the formula reads.
            evaluator.CallingControl = this;
            object result = evaluator.Evaluate(formula);
            // A null result becomes an empty string. The format is applied only when the formula
            // does not already call Format(. For example, "=Freight" with format "c" is formatted
            // here, while "=Format(Freight, \"c\")" is returned through ToString so that it is not
            // formatted twice.
            if (result == null)
                return "";
            else
                if (! String.IsNullOrEmpty(format) &&
                    (String.IsNullOrEmpty(formula) || formula.IndexOf("Format(") < 0))
                        return BaseFormulaUtilsGEN.Format(result, format);
                else
                    return result.ToString();
        }

        /// <summary>
        /// The shorter overloads all forward to the six-argument version. A missing format,
        /// variables or evaluator is passed as null, and includeDS defaults to true unless it is
        /// given.
        /// </summary>
        public virtual string EvaluateFormula(
            string formula,
            BaseRecord dataSourceForEvaluate, 
            string format,
            IDictionary <string, object> variables,
            bool   includeDS)
        {
            return EvaluateFormula(
                formula,
                dataSourceForEvaluate, 
                format,
                variables,
                includeDS,
                null);
        }
                        
        public virtual string EvaluateFormula(
            string formula,
            BaseRecord dataSourceForEvaluate, 
            string format,
            IDictionary <string, object> variables)
        {
            return EvaluateFormula(
                formula,
                dataSourceForEvaluate, 
                format,
                variables,
                true,
                null);
        }

        public virtual string EvaluateFormula(
            string formula,
            BaseRecord dataSourceForEvaluate, 
            string format)
        {
            return EvaluateFormula(
                formula,
                dataSourceForEvaluate, 
                format,
                null,
                true,
                null);
        }
                        
        public virtual string EvaluateFormula(
            string formula,
            BaseRecord dataSourceForEvaluate, 
            IDictionary <string, object> variables,
            FormulaEvaluator evaluator)
        {
            return EvaluateFormula(
                formula,
                dataSourceForEvaluate, 
                null,
                variables,
                true,
                evaluator);
        }

        public virtual string EvaluateFormula(
            string formula,
            BaseRecord dataSourceForEvaluate)
        {
            return EvaluateFormula(
                formula,
                dataSourceForEvaluate, 
                null,
                null,
                true,
                null);
        }
                        
        /// <summary>
        /// Evaluates with no record. This form suits grid-level formulas that depend only on
        /// variables or the calling control.
        /// </summary>
        public virtual string EvaluateFormula(
            string formula,
            bool   includeDS)
        {
            return EvaluateFormula(
                formula,
                null, 
                null,
                null,
                includeDS,
                null);
        }
                        
        public virtual string EvaluateFormula(
            string formula)
        {
            return EvaluateFormula(
                formula,
                null, 
                null,
                null,
                true,
                null);
        }
        
        /// <summary>
        /// Clears the drop-down and resets the current sort. The sort is then replaced by the
        /// session copy when one exists, or by a new empty OrderBy. The grid returns to the first
        /// page.
        /// </summary>
        public virtual void ResetControl()
        {
            OrderSort1.ClearSelection();
            CurrentSortOrder.Reset();
            if (InSession(this, "Order_By"))
            {
                CurrentSortOrder = BaseClasses.Data.OrderBy.FromXmlString(GetFromSession(this, "Order_By", null));
            }
            else
            {
                CurrentSortOrder = new BaseClasses.Data.OrderBy(true, false);
            }
                
            PageIndex = 0;
        }

        /// <summary>
        /// Only moves back to the first page. The sort order and drop-down selection are left as
        /// they are.
        /// </summary>
        public virtual void ResetPageControl()
        {
            PageIndex = 0;
        }

        // Update the pagination controls.
        protected virtual void BindPaginationControls()
        {

            // Bind the buttons for Pagination.
            if (DbUtils.GetCreatedRecords(DataSource).Length > 0)
                Pagination.CurrentPage.Text = (this.PageIndex + 1).ToString();
            else
                Pagination.CurrentPage.Text = "0";
            Pagination.PageSize.Text = this.PageSize.ToString();

            Pagination.FirstPage.Enabled = ! (PageIndex == 0);
            if (_TotalPages < 0)
                Pagination.LastPage.Enabled = true; 
            else if (_TotalPages == 0)
                Pagination.LastPage.Enabled = false;
            else
                Pagination.LastPage.Enabled = ! (PageIndex == TotalPages - 1);
            if (_TotalPages < 0)
                Pagination.NextPage.Enabled = true; 
            else if (_TotalPages == 0)
                Pagination.NextPage.Enabled = false;
            else
                Pagination.NextPage.Enabled = ! (PageIndex == TotalPages - 1);
            Pagination.PreviousPage.Enabled = ! (PageIndex == 0);
        }
        
        // Save data from UI controls to DataSource
        public virtual void SaveData()
        {

            OrdersTableControlRow rc;
            OrdersTableControlRow[] recControls = GetRecordControls();
            
            for (int i = 0; i < recControls.Length; i++ )
            {
                rc = recControls[i];
                if (InDeletedRecordIds(rc))
                {
                    // Delete record if it is deleted
                    rc.Delete();
                }  
                else
                {
                    //Record is not deleted, so save it to data source.
                    if (rc.Visible)
                    {
                        // Save record to database but do not commit.
                        // Auto generated ids are available after saving for use by child (dependent) records.
                        rc.SaveData();
                    }
                }
            }
           
            // These flags make PreRender reload from the database. ResetData also stops
            // AddNewRecords from gathering the now-saved new rows a second time.
            DataChanged = true;
            ResetData = true;
            // Update IsNew flags; they may have changed because of saving dependent tables with AddOnSave.
            recControls = GetRecordControls();
            for (int i = 0; i < recControls.Length; i++ )
            {
                rc = recControls[i];
                rc.IsNewRecord = false;
            }
            DeletedRecordIds = null;
        }
        
        
        // Create a filter for records matching currently join tables.
        public virtual CompoundFilter CreateCompoundJoinFilter()
        {
            CompoundFilter jf = new CompoundFilter();
            return jf;
        }
        
        // Create an OrderBy clause based on the sort controls.
        public virtual OrderBy CreateOrderBy()
        { 
            return CurrentSortOrder; 
        }

        /// <summary>
        /// Backing field for ParentSelectedKeyValue, a plain get and set property.
        /// </summary>
        private string parentSelectedKeyValue;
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
        
        // used in single selection list controls
        public virtual BaseClasses.Data.WhereClause CreateWhereClause()
        {
          OrdersTable.Instance.InnerFilter = null;
          WhereClause wc = new WhereClause();
          BaseClasses.Data.KeyValue master_key = new KeyValue();
          CustomersRecordControl parentCtl = MiscUtils.FindControlRecursively(Page, "CustomersRecordControl") as CustomersRecordControl;
          // The customer record must exist, be saved and have a CustomerID. Otherwise, for example
          // while a new customer is unsaved, RunQuery is set to false and LoadData shows only
          // blank rows.
          if (parentCtl != null && parentCtl.GetRecord() != null && parentCtl.GetRecord().IsCreated && parentCtl.GetRecord().CustomerID != null)
          {
            wc.iAND(OrdersTable.CustomerID, BaseFilter.ComparisonOperator.EqualsTo, parentCtl.GetRecord().CustomerID.ToString());
            master_key.AddElement(OrdersTable.CustomerID.InternalName, parentCtl.GetRecord().CustomerID.ToString());
          }
          else
          {
            wc.RunQuery = false;
            return wc;
          }
          // The parent key is stored in session as XML so that the four-argument overload, which
          // has no access to the parent control, can apply the same customer filter.
          HttpContext.Current.Session["OrdersTableControlWhereClause"] = master_key.ToXmlString();
          return wc;
        }
        
        /// <summary>
        /// Rebuilds the customer filter from the session key written by the parameterless overload.
        /// The search text arguments are not read. With no valid key in session, the returned
        /// clause has no CustomerID condition.
        /// </summary>
        public virtual BaseClasses.Data.WhereClause CreateWhereClause(string searchText, string fromSearchControl, string AutoTypeAheadSearch, string AutoTypeAheadWordSeparators)
        {
          OrdersTable.Instance.InnerFilter = null;
          WhereClause wc = new WhereClause();
          
          string xmlKeyString = HttpContext.Current.Session["OrdersTableControlWhereClause"] as string;
          if (xmlKeyString != null && KeyValue.IsXmlKey(xmlKeyString)) {
            // get the single-selection filter from session
            KeyValue master_key = KeyValue.XmlToKey(xmlKeyString);
            if (master_key != null && master_key.ContainsColumn(OrdersTable.CustomerID))
            {
              wc.iAND(OrdersTable.CustomerID, BaseFilter.ComparisonOperator.EqualsTo, master_key.GetColumnValue(OrdersTable.CustomerID).ToString());
            }
          }
          return wc;
        }

        /// <summary>
        /// Convenience overload that calls the full version with stripHTML set to false.
        /// </summary>
        public virtual bool FormatSuggestions(string prefixText, string resultItem,
                                              int columnLength, string AutoTypeAheadDisplayFoundText,
                                              string autoTypeAheadSearch, string AutoTypeAheadWordSeparators,
                                              ArrayList resultList)
        {
            return FormatSuggestions(prefixText, resultItem, columnLength, AutoTypeAheadDisplayFoundText,
                                     autoTypeAheadSearch, AutoTypeAheadWordSeparators, resultList, false);
        }

        // Format a suggestion and add it to the result list if it is not already there.
        public virtual bool FormatSuggestions(string prefixText, string resultItem,
                                              int columnLength, string AutoTypeAheadDisplayFoundText,
                                              string autoTypeAheadSearch, string AutoTypeAheadWordSeparators,
                                              ArrayList resultList, bool stripHTML)
        {
            // HTML is removed from both strings before matching, so that tags do not shift or hide
            // the match position.
            if (stripHTML)
            {
                prefixText = StringUtils.ConvertHTMLToPlainText(prefixText);
                resultItem = StringUtils.ConvertHTMLToPlainText(resultItem);
            }
            // Find the position of the search text in the result item.
            int index = resultItem.ToUpper(System.Threading.Thread.CurrentThread.CurrentCulture).IndexOf(prefixText.ToUpper(System.Threading.Thread.CurrentThread.CurrentCulture));
            string itemToAdd = null;
            bool isFound = false;
            bool isAdded = false;
            // In word-start mode, AutoTypeAheadWordSeparators is put into the pattern unescaped,
            // so it must be a regex fragment such as a character class. The match index points at
            // the separator, not at the prefix.
            if (StringUtils.InvariantLCase(autoTypeAheadSearch).Equals("wordsstartingwithsearchstring") && index != 0)
            {
                // Look for the search text at the beginning of a word.
                Regex wordStartRegex = new Regex(AutoTypeAheadWordSeparators + Regex.Escape(prefixText), RegexOptions.IgnoreCase);
                if (wordStartRegex.IsMatch(resultItem))
                {
                    index = wordStartRegex.Match(resultItem).Index;
                    isFound = true;
                }
                // The index is moved back to the start of the whole non-space run. For example,
                // with item "Big-Apple", prefix "app" and separators "[-\s]", IndexOf gives 4, the
                // word-start match gives 3 (the hyphen), and "\S*[-\s]app" then matches at 0.
                if (index >= 0 && resultItem[index].ToString() != " ")
                {
                    Regex wordRegex = new Regex("\\S*" + AutoTypeAheadWordSeparators + Regex.Escape(prefixText), RegexOptions.IgnoreCase);
                    if (wordRegex.IsMatch(resultItem))
                    {
                        index = wordRegex.Match(resultItem).Index;
                        isFound = true;
                    }
                }
            }

            // A suggestion is built only for a match at the very start, a word-start match, or any
            // match in anywhere mode. In every other case the method returns false.
            if (index == 0 || isFound || StringUtils.InvariantLCase(autoTypeAheadSearch).Equals("anywhereinstring"))
            {
                if (StringUtils.InvariantLCase(AutoTypeAheadDisplayFoundText).Equals("atbeginningofmatchedstring"))
                {
                    // Display the suggestion starting at the matched word.
                    Regex matchRegex = new Regex("\\S*" + Regex.Escape(prefixText), RegexOptions.IgnoreCase);
                    // In anywhere mode the display starts at the beginning of the non-space run
                    // that contains the match, not in the middle of a word.
                    if (StringUtils.InvariantLCase(autoTypeAheadSearch).Equals("anywhereinstring") && matchRegex.IsMatch(resultItem))
                    {
                        index = matchRegex.Match(resultItem).Index;
                        isFound = true;
                    }
                    // The rest of the item is used if it fits in columnLength. Otherwise a forward
                    // window of whole words is taken. For example, with length 50, index 10 and
                    // columnLength 30, 40 characters remain, so the window runs from 10 to 40.
                    if (resultItem.Length - index <= columnLength)
                    {
                        if (index == 0)
                            itemToAdd = resultItem;
                        else
                            itemToAdd = resultItem.Substring(index);
                    }
                    else
                    {
                        itemToAdd = StringUtils.GetSubstringWithWholeWords(resultItem, index, index + columnLength, StringUtils.Direction.forward);
                    }
                }
                else if (StringUtils.InvariantLCase(AutoTypeAheadDisplayFoundText).Equals("inmiddleofmatchedstring"))
                {
                    // Display the suggestion with the match in the middle.
                    int halfLength = columnLength / 2;
                    if (resultItem.Length <= columnLength)
                    {
                        itemToAdd = resultItem;
                    }
                    else
                    {
                        // A match that reaches the last characters, or that has fewer than
                        // halfLength characters after it, takes the final window. A match in the
                        // first half window takes the opening columnLength characters. Otherwise
                        // the window is centred on the match. For example, with columnLength 20,
                        // length 60 and index 30, the window runs from 20 to 40.
                        if (index + prefixText.Length >= resultItem.Length - 1 || resultItem.Length - index < halfLength)
                        {
                            itemToAdd = StringUtils.GetSubstringWithWholeWords(resultItem, resultItem.Length - 1 - columnLength, resultItem.Length - 1, StringUtils.Direction.backward);
                        }
                        else if (index <= halfLength)
                        {
                            itemToAdd = StringUtils.GetSubstringWithWholeWords(resultItem, 0, columnLength, StringUtils.Direction.forward);
                        }
                        else
                        {
                            itemToAdd = StringUtils.GetSubstringWithWholeWords(resultItem, index - halfLength, index - halfLength + columnLength, StringUtils.Direction.both);
                        }
                    }
                }
                else if (StringUtils.InvariantLCase(AutoTypeAheadDisplayFoundText).Equals("atendofmatchedstring"))
                {
                    // Display the suggestion ending at the matched word.
                    Regex spaceRegex = new Regex("\\s", RegexOptions.IgnoreCase);
                    // The index is moved to the first whitespace after the match start, which is
                    // the end of the matched word, or to the end of the item. For example, "alpha
                    // beta gamma" with prefix "beta" at 6 ends at 10, and with columnLength 15 the
                    // result is "alpha beta".
                    if (spaceRegex.IsMatch(resultItem, index + 1))
                    {
                        index = spaceRegex.Match(resultItem, index + 1).Index;
                    }
                    else
                    {
                        index = resultItem.Length;
                    }
                    if (index > resultItem.Length)
                    {
                        index = resultItem.Length;
                    }
                    if (index <= columnLength)
                    {
                        itemToAdd = resultItem.Substring(0, index);
                    }
                    else
                    {
                        itemToAdd = StringUtils.GetSubstringWithWholeWords(resultItem, index - columnLength, index, StringUtils.Direction.backward);
                    }
                }

                // The window may have cut off the prefix. A suggestion that no longer contains it
                // is rejected.
                int searchTextIndex = itemToAdd.IndexOf(prefixText, StringComparison.CurrentCultureIgnoreCase);
                if (searchTextIndex < 0)
                    return false;

                // Cut the suggestion at the first line break after the match.
                Regex newLineAfterRegex = new Regex("(\r\n|\n)", RegexOptions.IgnoreCase);
                int newLineAfterIndex = -1;
                // The search starts at the match, so only a line break after the prefix can end
                // the suggestion.
                if (newLineAfterRegex.IsMatch(itemToAdd, searchTextIndex))
                {
                    newLineAfterIndex = newLineAfterRegex.Match(itemToAdd, searchTextIndex).Index;
                }
                if (newLineAfterIndex > -1)
                {
                    itemToAdd = itemToAdd.Substring(0, newLineAfterIndex);
                }

                // Cut the suggestion at the last line break before the match.
                Regex newLineBeforeRegex = new Regex("(\r\n|\n)", RegexOptions.IgnoreCase | RegexOptions.RightToLeft);
                int newLineBeforeIndex = -1;
                // The right-to-left regex searches leftward from the match position and finds the
                // nearest break before it.
                if (newLineBeforeRegex.IsMatch(itemToAdd, searchTextIndex))
                {
                    newLineBeforeIndex = newLineBeforeRegex.Match(itemToAdd, searchTextIndex).Index;
                }
                if (newLineBeforeIndex > -1)
                {
                    // The match length is added so that the break itself is dropped, which is two
                    // characters for "\r\n" and one for "\n".
                    itemToAdd = itemToAdd.Substring(newLineBeforeIndex + newLineBeforeRegex.Match(itemToAdd, searchTextIndex).Length);
                }

                // Empty results and duplicates are not added. ArrayList.Contains compares strings
                // by value.
                if (!string.IsNullOrEmpty(itemToAdd) && !resultList.Contains(itemToAdd))
                {
                    resultList.Add(itemToAdd);
                    isAdded = true;
                }
            }
            return isAdded;
        }

        /// <summary>
        /// The pagination text box is not read here. In this file PageSize changes through the
        /// page-size button handler and the session and view-state restores.
        /// </summary>
        protected virtual void GetPageSize()
        {
            if (Pagination.PageSize.Text.Length > 0)
            {
                try
                {
                    //Ignore PageSize 
                }
                catch (Exception)
                {
                    // No code here. The error occurs for non-integer values of PageSize.
                }
            }
        }
        /// <summary>
        /// Places blank and unsaved new rows ahead of the fetched records. Rows the user had
        /// already added are rebuilt from their controls so that their input survives a reload,
        /// unless ResetData says that the data has just been saved.
        /// </summary>
        protected virtual void AddNewRecords()
        {
          ArrayList newRows = new ArrayList();
          System.Collections.Generic.List<Hashtable> newRowsUIData = new System.Collections.Generic.List<Hashtable>();

          // Get the new records from rows on the allocated but empty new record ASPX rows.
          if (! ResetData)
          {
            System.Web.UI.WebControls.Repeater rep = (System.Web.UI.WebControls.Repeater)MiscUtils.FindControlRecursively(this, "OrdersTableControlRepeater");
            // Without the repeater there are no rows to gather, and the method returns before
            // AddNewRecord is cleared.
            if (rep == null)
            {
                return;
            }

            foreach (System.Web.UI.WebControls.RepeaterItem repItem in rep.Items)
            {
              OrdersTableControlRow recControl = (OrdersTableControlRow)(repItem.FindControl("OrdersTableControlRow"));
              
              // Hidden rows, which are removed new rows, and rows that hold existing records are
              // not gathered.
              if (! recControl.Visible || ! recControl.IsNewRecord) continue;
            
              OrdersRecord rec = new OrdersRecord();

              // Drop-downs count only when a value is selected, and text boxes count only when
              // they are not empty. Each value is parsed into its Orders column on a new record.
              if (MiscUtils.IsValueSelected(recControl.CreatedBy)) 
              {
                rec.Parse(recControl.CreatedBy.SelectedItem.Value, OrdersTable.CreatedBy);
              }
              if (recControl.CreatedOn.Text != "") 
              {
                rec.Parse(recControl.CreatedOn.Text, OrdersTable.CreatedOn);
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
              if (MiscUtils.IsValueSelected(recControl.ShipVia)) 
              {
                rec.Parse(recControl.ShipVia.SelectedItem.Value, OrdersTable.ShipVia);
              }
              if (MiscUtils.IsValueSelected(recControl.UpdatedBy)) 
              {
                rec.Parse(recControl.UpdatedBy.SelectedItem.Value, OrdersTable.UpdatedBy);
              }
              if (recControl.UpdatedOn.Text != "") 
              {
                rec.Parse(recControl.UpdatedOn.Text, OrdersTable.UpdatedOn);
              }
              newRowsUIData.Add(recControl.PreservedUIData());            
              newRows.Add(rec);
            }
          }
  
          // Get the number of new records to add above the retrieved records.
          for (int i = 1 ; i <= AddNewRecord; i++)
          {
            newRows.Insert(0, new OrdersRecord());
            newRowsUIData.Insert(0, new Hashtable ());
          }
          AddNewRecord = 0;
          
          // Add the new records to the retrieved records.
          if (newRows.Count > 0)
          { 
            // The final order is blank rows, gathered new rows, then fetched records. For example,
            // one blank row, two gathered rows and ten fetched records give thirteen entries,
            // starting with the blank one.
            ArrayList finalList = new ArrayList(DataSource);        
            finalList.InsertRange(0, newRows);
            Type t = typeof(OrdersRecord);

            DataSource = (RESTfulAPI.Business.OrdersRecord[])finalList.ToArray(t);
          }
          // UIData is given its entries in the same order as the records, so that DataBind's index
          // pairing stays correct.
          if (newRowsUIData.Count > 0)
            UIData.InsertRange(0, newRowsUIData);
        }
        
        /// <summary>
        /// A new record has nothing in the database to delete, so it is skipped. Ids are stored as
        /// "[id]" joined by commas, for example "[3],[7]".
        /// </summary>
        public void AddToDeletedRecordIds(OrdersTableControlRow rec)
        {
            if (rec.IsNewRecord)
            {
                return;
            }

            if (this.DeletedRecordIds != null && this.DeletedRecordIds.Length > 0)
            {
                this.DeletedRecordIds += ",";
            }
            
            this.DeletedRecordIds += "[" + rec.RecordUniqueId + "]";      
        }
  
        /// <summary>
        /// The brackets make the substring test exact, so "[1]" is not found inside "[11]".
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
        /// Pending deletions are kept as one delimited string that is saved in both view state and
        /// session until SaveData clears it.
        /// </summary>
        private string _DeletedRecordIds;

        public string DeletedRecordIds
        {
            get
            {
                return _DeletedRecordIds;
            }
            set
            {
                _DeletedRecordIds = value;
            }
        }

        // To customize, override this method in OrdersTableControl.
        public virtual void SetSortByLabel1()
        {
        }

        // To customize, override this method in OrdersTableControl.
        // To provide default sorting override CreateOrderBy in OrdersTableControl.
        public virtual void SetOrderSort1()
        {
            PopulateOrderSort1(MiscUtils.GetSelectedValue(OrderSort1, GetFromSession(OrderSort1)), 500);
        }                
        
      
        /// <summary>
        /// Each item value is "Column Asc" or "Column Desc", which OrderSort1_SelectedIndexChanged
        /// splits into a column and a direction. Texts in braces are resolved through
        /// ExpandResourceValue.
        /// </summary>
        protected virtual void PopulateOrderSort1(string selectedValue, int maxItems)
        {
            
            //Setup the drop down localized items
            OrderSort1.Items.Clear();
            OrderSort1.Items.Add(new ListItem(Page.ExpandResourceValue("{Txt:PleaseSelect}"), "--PLEASE_SELECT--"));
            OrderSort1.Items.Add(new ListItem(Page.ExpandResourceValue("Created By {Txt:Ascending}"), "CreatedBy Asc"));
            OrderSort1.Items.Add(new ListItem(Page.ExpandResourceValue("Created By {Txt:Descending}"), "CreatedBy Desc"));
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
            OrderSort1.Items.Add(new ListItem(Page.ExpandResourceValue("Ship Via {Txt:Ascending}"), "ShipVia Asc"));
            OrderSort1.Items.Add(new ListItem(Page.ExpandResourceValue("Ship Via {Txt:Descending}"), "ShipVia Desc"));
            OrderSort1.Items.Add(new ListItem(Page.ExpandResourceValue("Updated By {Txt:Ascending}"), "UpdatedBy Asc"));
            OrderSort1.Items.Add(new ListItem(Page.ExpandResourceValue("Updated By {Txt:Descending}"), "UpdatedBy Desc"));

            //Select the correct drop down item
            try
            {
                // Any error from selecting a value is ignored, and the check below clears a
                // selection that has no matching item.
                MiscUtils.SetSelectedValue(this.OrderSort1, selectedValue);
            }
            catch
            {
            }
            if(OrderSort1.SelectedValue != null && OrderSort1.Items.FindByValue(OrderSort1.SelectedValue) == null)
                OrderSort1.SelectedValue = null;
        }

        /// <summary>
        /// Loading runs inside a transaction that the finally block ends, even if binding fails.
        /// Data is reloaded only when there is no error on the page and either a refresh occurred
        /// or a handler set DataChanged or ResetData.
        /// </summary>
        protected virtual void Control_PreRender(object sender, System.EventArgs e)
        {

          try
          {
            //Bind data only if there is no error on the page
            //This is to avoid error during binding process
            DbUtils.StartTransaction();
            RegisterPostback();
        
            if (!Page.ErrorOnPage && (Page.IsPageRefresh || this.DataChanged || this.ResetData))
            {
              // if True : it means were on a "add-record" session, and Add Button has lastly been clicked., perform "add-record" operation..
              // if False : it means were still om normal session .
              bool isNewRecordClick = false;
              // AddNewRecord is read before LoadData because AddNewRecords sets it back to zero
              // during loading.
              isNewRecordClick = (AddNewRecord > 0);
              LoadData();
              DataBind();
              //// after Add_Clicked (recently..) and the list is refreshed, please set the focus
              //// on first textbox of the newely added row.
              if (isNewRecordClick)
              SetFocusToAddedRow();
            }
          }
          catch (Exception _ex)
          {
            // Errors are shown to the user as a script alert instead of being allowed to break the
            // page.
            MiscUtils.RegisterJScriptAlert(this, "BUTTON_CLICK_MESSAGE", _ex.Message);
          }
          finally
          {
            DbUtils.EndTransaction();
          }
        }
        /// <summary>
        /// Gives focus to the first visible, editable direct child control of the first new row. It
        /// then refreshes UpdatePanel1 so that the focus also applies during a partial postback.
        /// </summary>
        protected virtual void SetFocusToAddedRow()
        {
          System.Web.UI.WebControls.Repeater rep = (System.Web.UI.WebControls.Repeater)(FindControl("OrdersTableControlRepeater"));
          if (rep == null || rep.Items.Count == 0) return;

          foreach (System.Web.UI.WebControls.RepeaterItem repItem in rep.Items)
          {
            OrdersTableControlRow recControl = (OrdersTableControlRow)(repItem.FindControl("OrdersTableControlRow"));              
            if (recControl.IsNewRecord)
            {
              foreach (Control ctl in recControl.Controls)
              {
                    if (ctl.Visible && Page.IsControlEditable(ctl, false))
                    {
                        ctl.Focus();
                        UpdatePanel up = (UpdatePanel)(Page.FindControlRecursively("UpdatePanel1"));
                        if (up != null) up.Update();
                        break;
                    }
              }
              // The loop stops after the first new row even if none of its controls could take
              // focus.
              break;
            }
          }
        }
        
        
        /// <summary>
        /// Adds the sort drop-down, sort order, paging and pending deletions to the base session
        /// state. Control_Init and ResetControl read these keys back.
        /// </summary>
        protected override void SaveControlsToSession()
        {

          base.SaveControlsToSession();
          
          SaveToSession(OrderSort1, OrderSort1.SelectedValue);
        
          if (CurrentSortOrder != null)
          {
            SaveToSession(this, "Order_By", CurrentSortOrder.ToXmlString());
          }
          SaveToSession(this, "Page_Index", PageIndex.ToString());
          SaveToSession(this, "Page_Size", PageSize.ToString());
          
          SaveToSession(this, "DeletedRecordIds", DeletedRecordIds);
        }
        
        /// <summary>
        /// Lighter save run on every Load. It stores only the drop-down selection and the page's
        /// app-relative path.
        /// </summary>
        protected void SaveControlsToSession_Ajax()
        {
          SaveToSession(OrderSort1, OrderSort1.SelectedValue);        
          HttpContext.Current.Session["AppRelativeVirtualPath"] = Page.AppRelativeVirtualPath;
        }
        
        
        /// <summary>
        /// Called from DataBind. It removes the same keys that SaveControlsToSession writes.
        /// </summary>
        protected override void ClearControlsFromSession()
        {
          base.ClearControlsFromSession();
          
          RemoveFromSession(OrderSort1);
        
          RemoveFromSession(this, "Order_By");
          RemoveFromSession(this, "Page_Index");
          RemoveFromSession(this, "Page_Size");
                    
          RemoveFromSession(this, "DeletedRecordIds");
        }
        
        /// <summary>
        /// Restores the sort order, or an empty one if none was saved. The page index is skipped
        /// when the pagination's "_Summary" box reads "Infinite Pagination". The page size and
        /// deletion list are restored from the values SaveViewState wrote.
        /// </summary>
        protected override void LoadViewState(object savedState)
        {
          base.LoadViewState(savedState);
          string orderByClause = (string)ViewState["OrdersTableControl_OrderBy"];
          if (orderByClause != null && orderByClause.Length > 0)
          {
            CurrentSortOrder = BaseClasses.Data.OrderBy.FromXmlString(orderByClause);
          }
          else
          {
            CurrentSortOrder = new BaseClasses.Data.OrderBy(true, false);
          }

          // Only load the ViewState PageIndex for Pagination mode 'Page'
          Control pagination = this.FindControl("Pagination");
          string paginationType = "";
          if (pagination != null)
          {
            Control summary = pagination.FindControl("_Summary");
            if (summary != null)
            {
              if (((TextBox)summary).Text == "Infinite Pagination")
              {
                paginationType = "Infinite Pagination";
              }
            }
          }
          if (!paginationType.Equals("Infinite Pagination"))
          {
            string currentPageIndex = System.Convert.ToString(ViewState["Page_Index"]);
            if (currentPageIndex != null)
            {
              PageIndex = System.Convert.ToInt32(currentPageIndex);
            }
          }
          string pageSize = System.Convert.ToString(ViewState["Page_Size"]);
          if (pageSize != null)
          {
            PageSize = System.Convert.ToInt32(pageSize);
          }        
          this.DeletedRecordIds = (string) ViewState["DeletedRecordIds"];
        }

        /// <summary>
        /// The values are written before base.SaveViewState runs so that they are included in the
        /// serialized state.
        /// </summary>
        protected override object SaveViewState()
        {
          if  (CurrentSortOrder != null)
          {
            ViewState["OrdersTableControl_OrderBy"] = CurrentSortOrder.ToXmlString();
          }
          ViewState["Page_Index"] = PageIndex;
          ViewState["Page_Size"] = PageSize;
          ViewState["DeletedRecordIds"] = this.DeletedRecordIds;
          return (base.SaveViewState());
        }

 // To customize the AddButton appearance, override this method in OrdersTableControl.
        public virtual void SetAddButton()
        {
        }
 // To customize the DeleteButton appearance, override this method in OrdersTableControl.
        public virtual void SetDeleteButton()
        {
        }
 // To customize the Actions1Button appearance, override this method in OrdersTableControl.
        public virtual void SetActions1Button()
        {
        }
 // To customize the Filters1Button appearance, override this method in OrdersTableControl.
        public virtual void SetFilters1Button()
        {
          // The arrow image is set by a relative path, and the control is looked up by ID anywhere
          // under this grid.
          IThemeButtonWithArrow filters1_Button1 = (IThemeButtonWithArrow)MiscUtils.FindControlRecursively(this, "Filters1Button");
          // defaults are accurate for "normal" display.
          filters1_Button1.ArrowImage.ImageUrl = @"../Images/ButtonExpandArrow.png";        
        }

        /// <summary>
        /// Each pagination handler only changes state and sets DataChanged. PreRender then reloads
        /// the page. An error sets ErrorOnPage, which stops that reload.
        /// </summary>
        public virtual void Pagination_FirstPage_Click(object sender, System.Web.UI.ImageClickEventArgs args) 
        {
          
          try
          {
            PageIndex = 0;
            DataChanged = true;
          }
          catch (Exception _ex)
          {
            Page.ErrorOnPage = true;

            
            MiscUtils.RegisterJScriptAlert(this, "BUTTON_CLICK_MESSAGE", _ex.Message);
          }
          finally 
          {
          }
        }
        /// <summary>
        /// The target index is not known yet. LoadData computes it from the record count when
        /// DisplayLastPage is set.
        /// </summary>
        public virtual void Pagination_LastPage_Click(object sender, System.Web.UI.ImageClickEventArgs args) 
        {
          
          try
          {
            DisplayLastPage = true;
            DataChanged = true;
          }
          catch (Exception _ex)
          {
            Page.ErrorOnPage = true;

            
            MiscUtils.RegisterJScriptAlert(this, "BUTTON_CLICK_MESSAGE", _ex.Message);
          }
          finally 
          {
          }
        }
 // Event Handler for NextPage event in the Pagination control
        public virtual void Pagination_NextPage_Click(object sender, System.Web.UI.ImageClickEventArgs args) 
        {
          
          try
          {
            // No upper limit is checked here. BindPaginationControls disables Next on the last
            // page when the page total is known.
            PageIndex += 1;
            DataChanged = true;
          }
          catch (Exception _ex)
          {
            Page.ErrorOnPage = true;

            
            MiscUtils.RegisterJScriptAlert(this, "BUTTON_CLICK_MESSAGE", _ex.Message);
          }
          finally 
          {
          }
        }
 // Event Handler for PageSizeButtonClick event in the Pagination control
        public virtual void Pagination_PageSizeButton_Click(object sender, System.EventArgs args) 
        {
          
          try
          {
            DataChanged = true;
            // The typed page number is 1-based, so "3" becomes index 2. Text that is not numeric
            // throws, and the error is reported as an alert.
            PageSize = Pagination.GetCurrentPageSize();              
            PageIndex = System.Convert.ToInt32(Pagination.CurrentPage.Text) - 1; 
          }
          catch (Exception _ex)
          {
            Page.ErrorOnPage = true;

            
            MiscUtils.RegisterJScriptAlert(this, "BUTTON_CLICK_MESSAGE", _ex.Message);
          }
          finally 
          {
          }
        }
 // Event Handler for PreviousPage event in the Pagination control
        public virtual void Pagination_PreviousPage_Click(object sender, System.Web.UI.ImageClickEventArgs args) 
        {
          
          try
          {
            // On the first page nothing changes and no reload is requested.
            if (PageIndex > 0)
            {
              PageIndex -= 1;
              DataChanged = true;
            }
          }
          catch (Exception _ex)
          {
            Page.ErrorOnPage = true;

            
            MiscUtils.RegisterJScriptAlert(this, "BUTTON_CLICK_MESSAGE", _ex.Message);
          }
          finally 
          {
          }
        }
 // To Customize, Override this method in OrdersTableControl.
        public virtual void AddButton_Click(object sender, System.Web.UI.ImageClickEventArgs args) 
        {
          try
          {
            DbUtils.StartTransaction();

            // This asks for one blank row, which AddNewRecords places at the top during the next
            // PreRender, and SetFocusToAddedRow then focuses it.
            AddNewRecord = 1;
            DataChanged = true;
          }
          catch (Exception _ex)
          {
            Page.RollBackTransaction(sender);
            Page.ErrorOnPage = true;

            
            MiscUtils.RegisterJScriptAlert(this, "BUTTON_CLICK_MESSAGE", _ex.Message);
          }
          finally 
          {
            DbUtils.EndTransaction();
          }
        }
 // To Customize, Override this method in OrdersTableControl.
        public virtual void DeleteButton_Click(object sender, System.Web.UI.ImageClickEventArgs args) 
        {
          try
          {
            DbUtils.StartTransaction();

          // A page refresh does not repeat the delete. Passing true defers the delete, so the
          // selected rows are only hidden and recorded until SaveData runs.
          if (!Page.IsPageRefresh)
          {
            this.DeleteSelectedRecords(true);
            SetFormulaControls();
          }
          }
          catch (Exception _ex)
          {
            Page.RollBackTransaction(sender);
            Page.ErrorOnPage = true;

            
            MiscUtils.RegisterJScriptAlert(this, "BUTTON_CLICK_MESSAGE", _ex.Message);
          }
          finally 
          {
            DbUtils.EndTransaction();
          }
        }
 // To Customize, Override this method in OrdersTableControl.
        public virtual void Actions1Button_Click(object sender, System.EventArgs args) 
        {
          
          try
          {
          }
          catch (Exception _ex)
          {
            Page.ErrorOnPage = true;

            
            MiscUtils.RegisterJScriptAlert(this, "BUTTON_CLICK_MESSAGE", _ex.Message);
          }
          finally 
          {
          }
        }
 // To Customize, Override this method in OrdersTableControl.
        public virtual void Filters1Button_Click(object sender, System.EventArgs args) 
        {
          
          try
          {

          }
          catch (Exception _ex)
          {
            Page.ErrorOnPage = true;

            
            MiscUtils.RegisterJScriptAlert(this, "BUTTON_CLICK_MESSAGE", _ex.Message);
          }
          finally 
          {
          }
        }
 // To Customize, Override this method in OrdersTableControl.
        protected virtual void OrderSort1_SelectedIndexChanged(object sender, System.EventArgs args) 
        {
            // For example, "ShipCity Desc" becomes "SHIPCITY DESC" and is split into the column
            // "SHIPCITY" and the direction "DESC". The column's display name is then matched to
            // its InternalName, ignoring case.
            string sColumn = OrderSort1.SelectedValue.ToUpper();
            string[] col = sColumn.Split(' ');
            if (sColumn != "")
            {
                sColumn = sColumn.Replace(col[col.Length - 1], "").TrimEnd();
                foreach(BaseColumn c in OrdersTable.GetColumns())
                {
                    if(c.Name.ToUpper().Equals(sColumn))
                    {
                        sColumn = c.InternalName;
                    }
                }
            }
          
            // When a matching column exists, the sort is reset to that single column. A GeoOrderBy
            // is replaced by a plain OrderBy before the direction is added.
            if (CurrentSortOrder.Find(OrdersTable.GetColumnByName(sColumn)) == null || CurrentSortOrder.Items != null)
            {
                if (OrdersTable.GetColumnByName(sColumn) != null)
                    CurrentSortOrder.Reset();
                if (CurrentSortOrder.GetType() == typeof(GeoOrderBy)) CurrentSortOrder = new OrderBy(true, false);
                if (sColumn != "--PLEASE_SELECT--" && OrdersTable.GetColumnByName(sColumn) != null)
                {
                    if (col[col.Length-1].Contains("ASC"))
                    {
                        CurrentSortOrder.Add(OrdersTable.GetColumnByName(sColumn), OrderByItem.OrderDir.Asc);
                    }
                    else if (col[col.Length - 1].Contains("DESC"))
                    {
                        CurrentSortOrder.Add(OrdersTable.GetColumnByName(sColumn), OrderByItem.OrderDir.Desc);
                    }
                }
            }
            // Setting DataChanged makes PreRender reload the rows with the new sort.
            DataChanged = true;
        }

        #endregion

        #region "Properties"

        /// <summary>
        /// The count is taken lazily and cached. A value of -1 means it has not been counted.
        /// Setting the total also works out the page count; for example, 23 records with PageSize
        /// 10 give 3 pages.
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
                    this.TotalPages = System.Convert.ToInt32(System.Math.Ceiling(System.Convert.ToDouble(value) / System.Convert.ToDouble(this.PageSize)));
                }
                _TotalRecords = value;
            }
        }

        /// <summary>
        /// -1 means not counted yet. LoadData sets it to 0 when no query runs.
        /// </summary>
        protected int _TotalRecords = -1;

        /// <summary>
        /// Computed from TotalRecords the first time it is read, when it is still negative.
        /// </summary>
        public int TotalPages
        {
            get
            {
                if (_TotalPages < 0)
                   this.TotalPages = System.Convert.ToInt32(System.Math.Ceiling(System.Convert.ToDouble(this.TotalRecords) / System.Convert.ToDouble(this.PageSize)));
                return _TotalPages;
            }
            set
            {           
                _TotalPages = value;
            }
        }       
        /// <summary>
        /// -1 means not computed. BindPaginationControls treats that as an unknown end and keeps
        /// Next and Last enabled.
        /// </summary>
        protected int _TotalPages = -1;
        
        /// <summary>
        /// Set by the Last button or by LoadData when the grid is empty, and read by LoadData to
        /// jump to the final page.
        /// </summary>
        protected bool _DisplayLastPage;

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
        
        /// <summary>
        /// Null until Control_Init or LoadViewState assigns it. Sorting, saving and SaveViewState
        /// read it from there.
        /// </summary>
        private BaseClasses.Data.OrderBy _CurrentSortOrder = null;

        public BaseClasses.Data.OrderBy CurrentSortOrder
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
        /// Typed view of the base _DataSource. Reading it throws if the base holds an array of
        /// another type.
        /// </summary>
        public OrdersRecord[] DataSource
        {
            get
            {
                return (OrdersRecord[])this._DataSource;
            }
            set
            {
                this._DataSource = value;
            }
        }
        


        #region "Helper Properties"
        
        /// <summary>
        /// Each helper property searches the control tree every time it is read and returns null
        /// when nothing has that ID, so repeated use repeats the search.
        /// </summary>
        public IThemeButtonWithArrow Actions1Button
        {
            get
            {
                return ((IThemeButtonWithArrow)(MiscUtils.FindControlRecursively(this, "Actions1Button")));
            }
        }
  
        public System.Web.UI.WebControls.ImageButton AddButton
        {
            get
            {
                return ((System.Web.UI.WebControls.ImageButton)(MiscUtils.FindControlRecursively(this, "AddButton")));
            }
        }
  
        public System.Web.UI.WebControls.ImageButton DeleteButton
        {
            get
            {
                return ((System.Web.UI.WebControls.ImageButton)(MiscUtils.FindControlRecursively(this, "DeleteButton")));
            }
        }
  
        public IThemeButtonWithArrow Filters1Button
        {
            get
            {
                return ((IThemeButtonWithArrow)(MiscUtils.FindControlRecursively(this, "Filters1Button")));
            }
        }
  

        public System.Web.UI.WebControls.DropDownList OrderSort1
        {
            get
            {
                return ((System.Web.UI.WebControls.DropDownList)(MiscUtils.FindControlRecursively(this, "OrderSort1")));
            }
        }
  

        public IPaginationModern Pagination
        {
            get
            {
                return ((IPaginationModern)(MiscUtils.FindControlRecursively(this, "Pagination")));
            }
        }
  

        public System.Web.UI.WebControls.Label SortByLabel1
        {
            get
            {
                return ((System.Web.UI.WebControls.Label)(MiscUtils.FindControlRecursively(this, "SortByLabel1")));
            }
        }
  

        public System.Web.UI.WebControls.CheckBox ToggleAll1
        {
            get
            {
                return ((System.Web.UI.WebControls.CheckBox)(MiscUtils.FindControlRecursively(this, "ToggleAll1")));
            }
        }
  

        #endregion

        #endregion

        #region Redirect Url Expression Evaluation

        /// <summary>
        /// URL expressions are handed to the page with this control as context, so that the
        /// selected row's record can fill them in.
        /// </summary>
        public override string ModifyRedirectUrl(string url, string arg, bool bEncrypt)
        {
            return Page.EvaluateExpressions(url, arg, bEncrypt, this);
        }

        public override string ModifyRedirectUrl(string url, string arg, bool bEncrypt, bool includeSession)
        {
            return Page.EvaluateExpressions(url, arg, bEncrypt, this, includeSession);
        }

        public override string EvaluateExpressions(string url, string arg, bool bEncrypt)
        {
            // URLs with no parameters for this control are returned unchanged. Otherwise the first
            // checked row supplies the record, and a URL with braces but no checked row throws a
            // "no record selected" error.
            bool needToProcess = AreAnyUrlParametersForMe(url, arg);
            if (needToProcess)
            {
                OrdersTableControlRow recCtl = this.GetSelectedRecordControl();
        
                if (recCtl == null && url.IndexOf("{") >= 0)
                {
                    // There is de-reference pattern in the URL but not DataItem to dereference it.
                    // Show an error message
                    throw new Exception(Page.GetResourceValue("Err:NoRecSelected", "RESTfulAPI"));
                }
                OrdersRecord rec = null;
                if (recCtl != null)
                {
                    rec = recCtl.GetRecord();
                }
                return this.EvaluateExpressions(url, arg, rec , bEncrypt);
            }
            return url;
        }
        
        public override string EvaluateExpressions(string url, string arg, bool bEncrypt, bool includeSession)
        {
            bool needToProcess = AreAnyUrlParametersForMe(url, arg);
            if (needToProcess)
            {
                OrdersTableControlRow recCtl = this.GetSelectedRecordControl();
        
                if (recCtl == null && url.IndexOf("{") >= 0)
                {
                    // There is de-reference pattern in the URL but not DataItem to dereference it.
                    // Show an error message
                    throw new Exception(Page.GetResourceValue("Err:NoRecSelected", "RESTfulAPI"));
                }
                OrdersRecord rec = null;
                if (recCtl != null)
                    rec = recCtl.GetRecord();
                // The includeSession flag is passed on to the record-based overload.
                if (includeSession)
                    return EvaluateExpressions(url, arg, rec , bEncrypt);
                else
                    return EvaluateExpressions(url, arg, rec , bEncrypt, false);
            }
            return url;
        }
        /// <summary>
        /// Returns the zero-based position of the first checked row among all row controls, or -1
        /// when none is checked.
        /// </summary>
        public virtual int GetSelectedRecordIndex()
        {
            int counter = 0;
            OrdersTableControlRow[] recList = this.GetRecordControls();
            foreach (OrdersTableControlRow recCtl in recList)
            {
                if(recCtl.SelectRow1.Checked)
                    return counter;
                counter += 1;
            }
            return -1;
        }

        public virtual OrdersTableControlRow GetSelectedRecordControl()
        {

            // Uses the first checked row in control-tree order, or null when none is checked.
            OrdersTableControlRow[] selectedList = this.GetSelectedRecordControls();
            if (selectedList.Length == 0)
            {
                return null;
            }
            else
                return selectedList[0];
        }

        public virtual OrdersTableControlRow[] GetSelectedRecordControls()
        {

            // Rows whose selection checkbox is missing are skipped.
            System.Collections.ArrayList selectedList = new System.Collections.ArrayList(25);
            OrdersTableControlRow[] recList = this.GetRecordControls();
            foreach (OrdersTableControlRow recCtl in recList)
            {
                if(recCtl.SelectRow1 != null && recCtl.SelectRow1.Checked)
                {
                    selectedList.Add(recCtl);
                }
            }
            return (OrdersTableControlRow[])selectedList.ToArray(System.Type.GetType("RESTfulAPI.UI.Controls.Edit_Customers.OrdersTableControlRow"));
        }


        /// <summary>
        /// With deferral, existing rows are recorded for SaveData and every selected row is hidden
        /// and unchecked, so that it is not counted as selected again. Without deferral, each row
        /// is deleted now and a full reload is requested.
        /// </summary>
        public virtual void DeleteSelectedRecords(bool deferDeletion)
        {
            OrdersTableControlRow[] selectedList = this.GetSelectedRecordControls();
            if (selectedList.Length == 0)
            {
                // Throws when nothing is selected, and DeleteButton_Click shows that as an alert.
                throw new Exception(Page.GetResourceValue("Err:NoRecSelected", "RESTfulAPI"));
            }
            foreach (OrdersTableControlRow recCtl in selectedList)
            {
                if (deferDeletion)
                {
                    if (!recCtl.IsNewRecord)
                    {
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
  
        public virtual OrdersTableControlRow[] GetRecordControls()
        {
            // Collects every descendant with the row ID, in tree order. The cast in the loop
            // throws if a control of another type has that ID.
            Control[] _recs = MiscUtils.FindControlsRecursively(this, "OrdersTableControlRow");
            List<OrdersTableControlRow> recList = new List<OrdersTableControlRow>();
            
            foreach(OrdersTableControlRow _rec in _recs)
            {
                recList.Add(_rec);
            }
            return recList.ToArray();
        }

        /// <summary>
        /// Hides the base Page with a typed version. The cast fails if this control is placed on a
        /// page of another type.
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
  

}
