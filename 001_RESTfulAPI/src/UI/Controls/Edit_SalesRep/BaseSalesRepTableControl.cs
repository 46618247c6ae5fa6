/*
 * Lists, pages, sorts, adds and deletes the sales reps whose ReportsTo column holds the SalesRepID
 * of the rep shown by the page's SalesRepRecordControl. On every request, Control_Init restores
 * sort, page size and page index from session, LoadViewState then overrides them on postbacks, and
 * Control_Load hooks the toolbar and pagination handlers. The handlers only change state such as
 * PageIndex, DisplayLastPage, AddNewRecord, CurrentSortOrder or DataChanged. Control_PreRender
 * then acts on that state inside a transaction by calling LoadData and DataBind. Deletions are
 * deferred: rows are hidden and their keys collected in DeletedRecordIds until SaveData, which
 * BaseSalesRepRecordControl.SaveData calls after storing the parent rep, deletes them and saves
 * the remaining visible rows.
 */
#region "Imports"

using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using BaseClasses.Data;
using BaseClasses.Utils;
using RESTfulAPI.Data;
using RESTfulAPI.Business;

#endregion


namespace RESTfulAPI.UI.Controls.Edit_SalesRep
{
#region "Class BaseSalesRepTableControl"

/// <summary>
///  Base class for the SalesRepTableControl control on the Edit_SalesRep page: the grid of the reps who report
///  to the page's rep. Written from Add_SalesRep's, the same grid for the same parent; its toolbar and rows take the
///  IDs of set "3" (AddButton2, OrderSort3, Pagination2, SelectRow3, ...), since the orders grid of this page holds
///  set "2". Do not modify this class. Instead override any method in SalesRepTableControl.
/// </summary>
public class BaseSalesRepTableControl : BaseApplicationTableControl
{
        /// <summary>
        /// Hooking the three life-cycle events here ties them to every instance: Init restores
        /// paging state, Load wires the buttons, and PreRender reloads and rebinds when needed.
        /// </summary>
        public BaseSalesRepTableControl()
        {
            this.Init += new System.EventHandler(this.Control_Init);
            this.Load += new System.EventHandler(this.Control_Load);
            this.PreRender += new System.EventHandler(this.Control_PreRender);
            // The delegate is bound to the EvaluateFormula overload whose signature matches the
            // delegate type, so formulas evaluated through it run against this control.
            this.EvaluateFormulaDelegate = new BaseClasses.Data.DataSource.EvaluateFormulaDelegate(this.EvaluateFormula);
        }

        // To customize, override this method in SalesRepTableControl.
        public virtual void SetFormulaControls()
        {
        }
        // To customize, override this method in SalesRepTableControl.
        public virtual void RegisterPostback()
        {
        }
        /// <summary>
        /// Assigned once in the constructor and pointing at this control's EvaluateFormula;
        /// overriding EvaluateFormula in SalesRepTableControl changes what the delegate runs,
        /// because the methods are virtual.
        /// </summary>
        public BaseClasses.Data.DataSource.EvaluateFormulaDelegate EvaluateFormulaDelegate;


#region "Public Functions"
       // To customize, override this method in SalesRepTableControl.
        public virtual string EvaluateFormula(string formula,
            BaseClasses.Data.BaseRecord dataSourceForEvaluate, string format,
            System.Collections.Generic.IDictionary<string, object> variables,
            bool includeDS, FormulaEvaluator e)
        {
            // Every shorter overload passes null, so each call through them gets a fresh
            // evaluator; only callers that pass their own evaluator reuse one.
            if (e == null)
                e = new FormulaEvaluator();

            // Clearing first means an evaluator passed in for reuse keeps no variables from an
            // earlier evaluation, so a formula sees only the variables given in this call.
            e.Variables.Clear();
            if (variables != null)
            {
                // Each dictionary entry becomes one evaluator variable under the same key; a null
                // dictionary simply leaves the evaluator with no variables.
                foreach (KeyValuePair<String, Object> entry in variables)
                {
                    // replace this with actual variable types from Navigation links

                    e.Variables.Add(
                        entry.Key, entry.Value);
                }
            }

            if (includeDS)
            {
            }
            // The record and this control are handed to the evaluator so that the formula can read
            // field values of the record being shown.
            e.DataSource = dataSourceForEvaluate;
            e.CallingControl = this;

            // A null result becomes an empty string. A format is applied only when one is given
            // and the formula does not call Format( itself, so nothing is formatted twice. For
            // example, with format "C", a formula that yields 12.5 is formatted through
            // BaseFormulaUtilsGEN.Format, but a formula containing "Format(" is returned through
            // ToString as it came back.
            object result = e.Evaluate(formula);
            if (result == null)
                return "";
            else if (!string.IsNullOrEmpty(format)
                && (string.IsNullOrEmpty(formula) || formula.IndexOf("Format(") < 0))
                return RESTfulAPI.Data.BaseFormulaUtilsGEN.Format(result, format);
            else
                return result.ToString();
        }
        /// <summary>
        /// This overload and those that follow only fill in defaults and forward: a fresh
        /// evaluator, includeDS true unless given, and a null format or null variables when those
        /// are not passed.
        /// </summary>
        public virtual string EvaluateFormula(string formula,
            BaseClasses.Data.BaseRecord dataSourceForEvaluate, string format,
            System.Collections.Generic.IDictionary<string, object> variables,
            bool includeDS)
        {
            // Passing null for the evaluator makes the full overload create a new one.
            return this.EvaluateFormula(formula, dataSourceForEvaluate, format, variables,
                includeDS, null);
        }
        public virtual string EvaluateFormula(string formula,
            BaseClasses.Data.BaseRecord dataSourceForEvaluate, string format,
            System.Collections.Generic.IDictionary<string, object> variables)
        {
            return this.EvaluateFormula(formula, dataSourceForEvaluate, format, variables,
                true, null);
        }
        public virtual string EvaluateFormula(string formula,
            BaseClasses.Data.BaseRecord dataSourceForEvaluate, string format)
        {
            // The format is kept and no variables are passed, so only the record's own fields are
            // available to the formula.
            return this.EvaluateFormula(formula, dataSourceForEvaluate, format, null,
                true, null);
        }
        public virtual string EvaluateFormula(string formula,
            BaseClasses.Data.BaseRecord dataSourceForEvaluate, System.Collections.Generic.IDictionary<string, object> variables, FormulaEvaluator e)
        {
            // A null format means the raw result's ToString is returned.
            return this.EvaluateFormula(formula, dataSourceForEvaluate, null, variables,
                true, e);
        }
        public virtual string EvaluateFormula(string formula,
            BaseClasses.Data.BaseRecord dataSourceForEvaluate)
        {
            return this.EvaluateFormula(formula, dataSourceForEvaluate, null, null,
                true, null);
        }
        public virtual string EvaluateFormula(string formula, bool includeDS)
        {
            // No record is passed, so the formula can use only values that do not depend on a row.
            return this.EvaluateFormula(formula, null, null, null, includeDS, null);
        }
        public virtual string EvaluateFormula(string formula)
        {
            return this.EvaluateFormula(formula, null, null, null, true, null);
        }


#endregion

#region "Event Handlers"

	/// <summary>
	/// On a first visit, the sort dropdown is primed from session; on every request, sort order,
	/// page size and page index are read back from session. On postbacks, LoadViewState runs after
	/// Init and replaces these with the values kept in ViewState.
	/// </summary>
	protected virtual void Control_Init(object sender, System.EventArgs e)
	{
		
		// Setup the pagination events

		if (!Page.IsPostBack)
		{
						
			// If this is the first visit to the page, set the session control values to null to clear the session control values so that the control defaults will be used.
			string searched = "";
			if (StringUtils.InvariantEquals(searched, "Search for", true) || 
			    StringUtils.InvariantEquals(searched, BaseClasses.Resources.AppResources.GetResourceValue("Txt:SearchForEllipsis", null), true)) {
			    searched = "";
			}
			// Reads the sort choice that SaveControlsToSession_Ajax and SaveControlsToSession
			// store under the dropdown's session key.
			if (this.InSession(this.OrderSort3))
			    searched = GetFromSession(this.OrderSort3);

			if (searched != null && searched != "") {
			    // The saved value is added as an item so that it can be selected before the list
			    // is filled; PopulateOrderSort3 later clears and rebuilds the list.
			    this.OrderSort3.Items.Add(new ListItem(searched,searched));
			    // The value just added is the one selected, so GetSelectedValue in SetOrderSort3
			    // can pick it up when PopulateOrderSort3 rebuilds the list.
			    this.OrderSort3.SelectedValue = searched;
			}
			
		}

		//Only do this the first time as if they post the first record might no be displayed because they have paginated to a different page
		if (this.InSession(this,  "Order_By"))
			this.CurrentSortOrder = OrderBy.FromXmlString(this.GetFromSession(this,  "Order_By", null));
		else
		{
			// With no saved sort, a new empty OrderBy is used, so rows come back in the query's
			// default order.
			this.CurrentSortOrder = new OrderBy(true, false);
		}

		// Missing session values fall back to 10 rows per page and page 0; a session value "25"
		// gives PageSize 25. Text that is not a number makes Convert.ToInt32 throw during Init.
		this.PageSize = System.Convert.ToInt32(this.GetFromSession(this,  "Page_Size", "10"));
		this.PageIndex = System.Convert.ToInt32(this.GetFromSession(this,  "Page_Index", "0"));
		
	}
	  
	/// <summary>
	/// Event subscriptions are not kept across postbacks, so they are added on every Load; ASP.NET
	/// raises the postback events after Load, so the handlers below are in place in time.
	/// </summary>
	protected virtual void Control_Load(object sender, System.EventArgs e)
	{
		
        // save control values to session for use during AJAX operations
        this.SaveControlsToSession_Ajax();
        
		// Show confirmation message on Click
		this.DeleteButton2.Attributes.Add("onClick", "return (confirm(\"" + Page.GetResourceValue("DeleteConfirm", "RESTfulAPI") + "\"));");
		
		// Setup the button events.


        this.Pagination2.FirstPage.Click += new System.Web.UI.ImageClickEventHandler(this.Pagination2_FirstPage_Click);
		// The pagination handlers only change PageIndex or DisplayLastPage and set DataChanged;
		// the actual reload happens later in Control_PreRender.
		this.Pagination2.LastPage.Click += new System.Web.UI.ImageClickEventHandler(this.Pagination2_LastPage_Click);
		this.Pagination2.NextPage.Click += new System.Web.UI.ImageClickEventHandler(this.Pagination2_NextPage_Click);
		this.Pagination2.PageSizeButton.Click += new System.EventHandler(this.Pagination2_PageSizeButton_Click);
		this.Pagination2.PreviousPage.Click += new System.Web.UI.ImageClickEventHandler(this.Pagination2_PreviousPage_Click);

        // Setup the filter and search events.

        string formValue = "";

        if (formValue == null)
            formValue = "";



		// The client-side confirm added to DeleteButton2 above returns false when the user
		// cancels, so the click never reaches DeleteButton2_Click.
		this.AddButton2.Click += new System.Web.UI.ImageClickEventHandler(this.AddButton2_Click);
		this.DeleteButton2.Click += new System.Web.UI.ImageClickEventHandler(this.DeleteButton2_Click);
		// Actions3Button and Filters3Button are themed buttons with arrows, so their click comes
		// from the inner Button.
		this.Actions3Button.Button.Click += new System.EventHandler(this.Actions3Button_Click);
		this.Filters3Button.Button.Click += new System.EventHandler(this.Filters3Button_Click);
		// A change of sort choice rebuilds CurrentSortOrder in OrderSort3_SelectedIndexChanged and
		// sets DataChanged, so the grid is reloaded in the new order.
		this.OrderSort3.SelectedIndexChanged += new System.EventHandler(this.OrderSort3_SelectedIndexChanged);
		
	}

	/// <summary>
	/// Fills DataSource with one page of reports for the parent rep, or with the rows already on
	/// screen while a row is being added, and then prepends blank rows for records that are being
	/// added.
	/// </summary>
	public virtual void  LoadData()
	{
	        int totalPages;


		// Read from Request object
		try
		{
	
			// Create filter.
			CompoundFilter joinFilter = this.CreateCompoundJoinFilter();
			// CreateWhereClause sets RunQuery to false when the parent rep is not stored yet, and
			// that case is handled below without any query.
			WhereClause wc = this.CreateWhereClause();
			// If where clause is "false", then nothing will be returned.
            if (wc != null && !wc.RunQuery)
			{
				// An empty typed array is still assigned so DataBind runs. AddNewRecords can then
				// show a blank row for Add even when the parent has no reports.
				System.Collections.ArrayList recordList = new System.Collections.ArrayList(0);
				this.DataSource = (SalesRepRecord[])(recordList.ToArray(typeof(SalesRepRecord)));
				this.AddNewRecords();
                // Zero totals make BindPaginationControls disable the Next and Last buttons.
                _TotalRecords = 0;
                _TotalPages = 0;
				return;
			}
			
			// CreateOrderBy returns the CurrentSortOrder object itself, so any change made to
			// orderBy is also made to the control's sort.
			OrderBy orderBy = this.CreateOrderBy();
			// Get the pagesize from the pagesize control.
			this.GetPageSize();

			// The last page index is ceil(count / PageSize) - 1. For example, 23 records with
			// PageSize 10 give 3 pages, so PageIndex becomes 2. With no records, the result is -1
			// and is clamped to 0 just below. This runs before the PageSize clamp, so PageSize
			// must already be at least 1 here.
			if (this.DisplayLastPage)  
			{
				// The count query runs only while _TotalRecords is still -1, which means not yet
				// known.
				int recCount = _TotalRecords < 0 ? this.GetRecordCount(this.CreateCompoundJoinFilter(), this.CreateWhereClause()) : _TotalRecords;
				int pageCount = System.Convert.ToInt32(System.Math.Ceiling(System.Convert.ToDouble(recCount) / System.Convert.ToDouble(this.PageSize)));
                totalPages = pageCount;
				this.PageIndex = totalPages - 1;
			}

			// If the PageIndex is greater than the page count then just set it to the last page.
			if (this.PageIndex < 0)
				this.PageIndex = 0;

			  
			// Check to make sure the pagesize is at least 1 
			if (this.PageSize < 1)
				this.PageSize = 1;
				
            // While a row is being added, no query runs. Each stored row on screen is reread and
            // given its typed values through GetUIData, so edits not yet saved survive the reload.
            // New rows are skipped here because AddNewRecords rebuilds them from their text boxes.
            if (this.AddNewRecord > 0)
			{
                var records = new System.Collections.ArrayList(0);
                foreach (var recCtl in this.GetRecordControls())
                {
                    if (!recCtl.IsNewRecord)
                    {
                        // GetRecord fetches the stored row, and GetUIData then overwrites its
                        // fields with what the user typed.
                        recCtl.DataSource = recCtl.GetRecord();
                        recCtl.GetUIData();
                        records.Add((SalesRepRecord)recCtl.DataSource);
                        // PreservedUIData is appended in the same order as records, so DataBind
                        // can match UIData[i] to DataSource[i].
                        UIData.Add(recCtl.PreservedUIData());
                   }
                }  
                this.DataSource = (SalesRepRecord[])records.ToArray(typeof(SalesRepRecord));
			}
            else
			{
				// Retrieve the records and set the table DataSource.
				// Only PageSize records are fetched starting at PageIndex (zero based).
				this.DataSource = 
				    this.GetRecords(joinFilter, wc, orderBy, this.PageIndex, this.PageSize);
			} 	

            // A page with no stored records, for example after deleting the only row on the last
            // page, is replaced by the real last page. With 11 records, PageSize 10 and PageIndex
            // 1, deleting the 11th leaves page 1 empty, so the second pass shows page index 0. The
            // second pass runs with DisplayLastPage true, so it cannot recurse again.
            if (DbUtils.GetCreatedRecords(this.DataSource).Length == 0 && 
                this.DisplayLastPage == false)
            {
                // the last record was deleted from the next to last page
                this.DisplayLastPage = true;
                // The recursive call ends by calling AddNewRecords itself, so that work is not
                // repeated in this outer call.
                LoadData();
            }
            else
            {
                // Need to call it here to populate data in newly added rows
                // after failed validation. 
                this.AddNewRecords();
            }
		}
		catch (Exception ex)
		{
			// The message of the rethrown exception gets the inner message appended, for example
			// "Query failed InnerException: Timeout expired", and Control_PreRender shows that
			// text in an alert.
			string errorKey = ex.Message;
			if (ex.InnerException != null)
				errorKey = errorKey + " InnerException: " + ex.InnerException.Message;
			throw new System.Exception(errorKey, ex.InnerException);
		}
	
	} // LoadData
	
    // To customize the query, override this method in SalesRepTableControl.
	public virtual SalesRepRecord [] GetRecords(BaseFilter join, WhereClause where, OrderBy orderBy, int pageIndex, int pageSize)
	{
	    
		// The column list starts empty, so the plain SalesRepTable.GetRecords path is taken; the
		// dynamic branch runs only when columns are added to the list.
		BaseClasses.Data.ColumnList columnList = new BaseClasses.Data.ColumnList();
	// (Columns to dynamically select are specified in SalesRepTableControl.GetRecords.)
		if ((columnList.Count) == 0)
		{
            return SalesRepTable.GetRecords(join, where, orderBy, this.PageIndex, this.PageSize);
		}
		else
		{
			// Select dynamtically.
			SalesRepTable dynamicTable = new SalesRepTable();
			// Only the listed columns are selected, so the records returned hold just those
			// fields.
			dynamicTable.SelectedColumns.Clear();
			dynamicTable.SelectedColumns.AddRange(columnList);
            // Currently, we are setting this to false, since what we have selected is wrong. However,
            // we still need the table to join, so this does not short-circuit SQL-wise.
            orderBy.ExpandForeignKeyColums = false; 
            // The where clause is passed as its filter, with no extra filter, to GetRecordList,
            // which returns one page of rows.
            System.Collections.ArrayList recordList = dynamicTable.GetRecordList(join, where.GetFilter(), null, orderBy, pageIndex, pageSize);
		    return  recordList.ToArray(typeof (SalesRepRecord)) as SalesRepRecord[];
		}
	}

	/// <summary>
	/// Used by LoadData to find the last page. Like GetRecords, it takes the plain count path while
	/// the column list is empty.
	/// </summary>
	public virtual int GetRecordCount(BaseFilter join, WhereClause where)
	{
	    
		BaseClasses.Data.ColumnList columnList = new BaseClasses.Data.ColumnList();
	// (Columns to dynamically select are specified in SalesRepTableControl.GetRecordCount.)
		if ((columnList.Count) == 0)
			return SalesRepTable.GetRecordCount(join, where);				
		else
		{
			// Select dynamtically.
			SalesRepTable dynamicTable = new SalesRepTable();
			dynamicTable.SelectedColumns.Clear();
			dynamicTable.SelectedColumns.AddRange(columnList);
			return (int)dynamicTable.GetRecordListCount(join, where.GetFilter(), null, null);
		}
	} 

	public override void DataBind() 
	{
		// ClearControlsFromSession runs right after the base bind, so the session copies of sort,
		// paging and pending deletions are dropped each time the grid is bound; ViewState keeps
		// them from then on.
		base.DataBind();

		// to customize, override this method in SalesRepTableControl.
		this.ClearControlsFromSession();
		
        // With no DataSource, the rows, the pagination and the toolbar are all left unbound.
        if (this.DataSource == null)
            return;

        // Pagination is bound first, from DataSource and PageIndex, so the page number shows even
        // if the repeater is missing.
        this.BindPaginationControls();
            
		// SalesRepTableControlRepeater
		Repeater SalesRepTableControlRepeater = 
			(Repeater)MiscUtils.FindControlRecursively(this, "SalesRepTableControlRepeater");
		  
        // Without the repeater, no rows or toolbar settings are bound.
        if (SalesRepTableControlRepeater == null) {
            return;
        }

		SalesRepTableControlRepeater.DataSource = this.DataSource;
		// The repeater creates one item per record, so item i and DataSource[index] below refer to
		// the same record.
		SalesRepTableControlRepeater.DataBind();

		int index = 0;
		// index and uiIndex advance together; UIData holds preserved values for prepended new rows
		// first and for kept rows after them, in DataSource order.
		int uiIndex = 0;
		SalesRepTableControlRow rec; 
        foreach (RepeaterItem repItem in SalesRepTableControlRepeater.Items)
		{	
			// Loop through all rows in the table, set its DataSource and call DataBind().
			rec = (SalesRepTableControlRow)repItem.FindControl("SalesRepTableControlRow");
			rec.DataSource = this.DataSource[index];
            // Rows beyond the UIData count are bound from their record alone, with no earlier UI
            // values.
            if (UIData.Count > uiIndex) rec.PreviousUIData = UIData[uiIndex];

			rec.DataBind();
			        
            // rows marked for deletion should not be displayed
            rec.Visible = !InDeletedRecordIds(rec);
			index += 1;
            uiIndex += 1;
		}

        // to customize, override this method in SalesRepTableControl.
		this.SetOrderSort3();

        // to customize, override this method in SalesRepTableControl.
		this.SetSortByLabel3();
        // to customize, override this method in SalesRepTableControl.
        this.SetAddButton2();
        // to customize, override this method in SalesRepTableControl.
        this.SetDeleteButton2();
        // to customize, override this method in SalesRepTableControl.
        this.SetActions3Button();
        // to customize, override this method in SalesRepTableControl.
        this.SetFilters3Button();
        // to customize, override this method in SalesRepTableControl.
        this.SetFormulaControls();
        // to customize, override this method in SalesRepTableControl.
        this.SetFilters3Button();
        
		
	}

	/// <summary>
	/// Called by the parent record control when the page is refreshed. It clears the sort choice
	/// and goes back to page 0. CurrentSortOrder was set in Control_Init, so Reset has an object to
	/// act on before the saved or default sort replaces it.
	/// </summary>
	public virtual void  ResetControl()
	{
	    this.OrderSort3.ClearSelection();

        this.CurrentSortOrder.Reset();
	
		if (this.InSession(this, "Order_By"))
			this.CurrentSortOrder = OrderBy.FromXmlString(this.GetFromSession(this,  "Order_By", null));
		else
		{
			this.CurrentSortOrder = new OrderBy(true, false);
		}
		
		this.PageIndex = 0;

	}
	
	/// <summary>
	/// Only the page index is reset; the sort and page size stay as they are.
	/// </summary>
	public virtual void  ResetPageControl()
	{
		
		this.PageIndex = 0;

	}
	
	/// <summary>
	/// The current page is shown 1-based, so PageIndex 2 shows "3". It shows "0" when
	/// GetCreatedRecords finds no records in DataSource, for example when only blank added rows are
	/// present.
	/// </summary>
	protected virtual void BindPaginationControls()
	{

		// Bind the buttons for SalesRepTablePagination2 pagination.

	        if (DbUtils.GetCreatedRecords(this.DataSource).Length > 0)
	        {
	            // there are records on this page
	            this.Pagination2.CurrentPage.Text = (this.PageIndex + 1).ToString();
	        }
	        else
	        {
	            // there are no records on this page
	            this.Pagination2.CurrentPage.Text = "0";
	        }
			this.Pagination2.PageSize.Text = this.PageSize.ToString();

			// First and Previous are disabled only on page index 0.
			this.Pagination2.FirstPage.Enabled = !(this.PageIndex == 0);

            // A _TotalPages of -1 means the count is unknown, so Last and Next stay enabled; 0
            // disables them. Otherwise they are disabled on the last page, so with TotalPages 3
            // and PageIndex 2 both are off. The field is read first so that no count query runs
            // just to decide this.
            if (_TotalPages < 0)
                this.Pagination2.LastPage.Enabled = true;
            else if (_TotalPages == 0)
                this.Pagination2.LastPage.Enabled = false;
            else
	            this.Pagination2.LastPage.Enabled = !(this.PageIndex == this.TotalPages - 1);

            if (_TotalPages < 0)
                this.Pagination2.NextPage.Enabled = true;
            else if (_TotalPages == 0)
                this.Pagination2.NextPage.Enabled = false;
            else
	            this.Pagination2.NextPage.Enabled = !(this.PageIndex == this.TotalPages - 1);
	        this.Pagination2.PreviousPage.Enabled = !(this.PageIndex == 0);
            
	} // BindPaginationControls
	
	/// <summary>
	/// Called after the parent rep is stored. Rows listed in DeletedRecordIds are deleted, and the
	/// other visible rows are saved. New rows hidden by a deferred delete have no key in the list
	/// and are not visible, so they are neither saved nor deleted.
	/// </summary>
	public virtual void  SaveData()
	{
		// SalesRepTableControlRow
		SalesRepTableControlRow rec;
        foreach (SalesRepTableControlRow rec_loopVariable in this.GetRecordControls())
		{
			rec = rec_loopVariable;
		    if (InDeletedRecordIds(rec))
			{
			    rec.Delete();
			}
			else
			{
			    if (rec.Visible) // is not marked for deletion
			    {
				    rec.SaveData();
				}
			}
		}
		// These flags make Control_PreRender reload from the database, so saved rows are shown
		// with their stored values and no longer as new rows.
		this.DataChanged = true;
		this.ResetData = true;
        
        // set IsNewRecord property to false for all records to prevent duplicates
        foreach (SalesRepTableControlRow rec_loopVariable in this.GetRecordControls())
        {
            rec = rec_loopVariable;
            // After the loop, every row is treated as stored; without this, a later save in the
            // same request would insert the same new rows again.
            rec.IsNewRecord = false;
        }
            
		// The pending deletions have been carried out, so the list is emptied and ViewState and
		// session keep nothing of it.
		this.DeletedRecordIds = null;

	} // SaveData

	/// <summary>
	/// The join filter is empty; the rows are limited only by the where clause.
	/// </summary>
	public virtual CompoundFilter CreateCompoundJoinFilter()
	{
		CompoundFilter filter = new CompoundFilter();
		
		// Place your code here.

		return filter;
		
	}

	/// <summary>
	/// The control's own OrderBy object is returned, not a copy, so changes made by callers persist
	/// on CurrentSortOrder.
	/// </summary>
	public virtual OrderBy CreateOrderBy()
	{
		OrderBy orderBy = this.CurrentSortOrder;
		// Place your code here.

		return orderBy;
	}

    string _parentSelectedKeyValue;
    /// <summary>
    /// A plain holder for a key string, with no logic of its own.
    /// </summary>
    public string ParentSelectedKeyValue { 
        get { return _parentSelectedKeyValue; }
        set { _parentSelectedKeyValue = value; }
    }

	/// <summary>
	/// Filters the reports to the parent rep. For example, a stored parent with SalesRepID 7 gives
	/// ReportsTo = "7", and a KeyValue with ReportsTo 7 is stored in session for the typeahead
	/// overload below. When the parent is missing or not stored yet, RunQuery is set to false, so
	/// LoadData shows no stored rows.
	/// </summary>
	public virtual WhereClause CreateWhereClause()
	{
	    
        // make sure this is called only from the right tab
        SalesRepTable.Instance.InnerFilter = null;
        // The KeyValue mirrors the where clause so it can be rebuilt later from session without
        // the control tree.
        WhereClause wc = new WhereClause();
        KeyValue keyValue = new KeyValue();

        // currently it only works with one filter
        SalesRepRecordControl sourceRecordControl = 
            MiscUtils.FindControlRecursively(this.Page, "SalesRepRecordControl") as SalesRepRecordControl;
        if (sourceRecordControl != null && sourceRecordControl.GetRecord() != null &&
            sourceRecordControl.GetRecord().IsCreated)
        {
        // The parent's SalesRepID is compared as a string; the where clause turns it into a
        // condition on ReportsTo.
        wc.iAND(BaseSalesRepTable.ReportsTo, BaseFilter.ComparisonOperator.EqualsTo, sourceRecordControl.GetRecord().SalesRepID.ToString());
        keyValue.AddElement(BaseSalesRepTable.ReportsTo.InternalName, sourceRecordControl.GetRecord().SalesRepID.ToString());
        }
        else
        {
            wc.RunQuery = false;
            return wc;
        }
        // The parent filter is saved under a fixed session key that the four-argument
        // CreateWhereClause reads back.
        System.Web.HttpContext.Current.Session["SalesRepTableControlWhereClause"] = keyValue.ToXmlString();
       	return wc;
	}

	/// <summary>
	/// The clause comes only from the session value saved by the other overload, so it filters to
	/// the same parent as the last full load. Without that value, or when it is not an XML key, the
	/// clause has no conditions.
	/// </summary>
	public virtual WhereClause CreateWhereClause(string searchText, string fromSearchControl, 
	    string AutoTypeAheadSearch, string AutoTypeAheadWordSeparators)
	{
        // make sure this is called only from the right tab
        SalesRepTable.Instance.InnerFilter = null;
        WhereClause wc = new WhereClause();

        string appPath = (string)System.Web.HttpContext.Current.Session["AppRelativeVirtualPath"];
        string json = System.Web.HttpContext.Current.Session["SalesRepTableControlWhereClause"] as string;
        // For typeahead search
	    if (json != null && BaseClasses.Data.KeyValue.IsXmlKey(json))
	    {
            // The XML is parsed back into columns; the filter is added only when ReportsTo is
            // among them.
            KeyValue sourceFilterColumns = KeyValue.XmlToKey(json);
            if (sourceFilterColumns != null && sourceFilterColumns.ContainsColumn(BaseSalesRepTable.ReportsTo))
            {
                wc.iAND(BaseSalesRepTable.ReportsTo, BaseClasses.Data.BaseFilter.ComparisonOperator.EqualsTo, sourceFilterColumns.GetColumnValue(BaseSalesRepTable.ReportsTo).ToString());
            }
	    }

		return wc;
		
	} // createWhereClause
	
    // gets search suggestions for AJAX
	public virtual bool FormatSuggestions(string prefixText, string resultItem, int columnLength,
	        string AutoTypeAheadDisplayFoundText, string autoTypeAheadSearch,
	        string AutoTypeAheadWordSeparators, System.Collections.ArrayList resultList)
	{
	    // Forwards with stripHTML false, so the text is matched as it comes, markup included.
	    return FormatSuggestions(prefixText, resultItem, columnLength,
	        AutoTypeAheadDisplayFoundText, autoTypeAheadSearch,
	        AutoTypeAheadWordSeparators, resultList, false);
	}


	/// <summary>
	/// Builds a display snippet of resultItem around prefixText and adds it to resultList if it is
	/// new. Returns true only when something was added. The option strings are compared in lower
	/// case, so their casing does not matter.
	/// </summary>
	public virtual bool FormatSuggestions(string prefixText, string resultItem, int columnLength,
	        string AutoTypeAheadDisplayFoundText, string autoTypeAheadSearch,
	        string AutoTypeAheadWordSeparators, System.Collections.ArrayList resultList,
	        bool stripHTML)
	{
	    if (stripHTML)
	    {
	        // With stripHTML, both texts lose their markup first, so matches and positions refer
	        // to plain text.
	        prefixText = BaseClasses.Utils.StringUtils.ConvertHTMLToPlainText(prefixText);
	        resultItem = BaseClasses.Utils.StringUtils.ConvertHTMLToPlainText(resultItem);
	    }
        // Case-insensitive position of the prefix in the current culture; -1 when it is absent,
        // and 0 when the item starts with it.
        int pos = resultItem.ToUpper(System.Threading.Thread.CurrentThread.CurrentCulture).IndexOf(
            prefixText.ToUpper(System.Threading.Thread.CurrentThread.CurrentCulture));

		string cleanResult = null;
		bool found = false;
		bool bMatchFound = false;
		
		// start at first word starting with prefix if option is selected
		// make sure the first character was not a match in case the entire string starts with our prefix
		if (StringUtils.InvariantLCase(autoTypeAheadSearch).Equals("wordsstartingwithsearchstring") && pos != 0)
		{
			// AutoTypeAheadWordSeparators is placed into the pattern as regex text, unescaped, so
			// it must be a valid pattern such as "[ ,]". For "North Bay" with prefix "bay" and
			// separators "[ ]", the match " Bay" gives pos 5.
			var regexp = new System.Text.RegularExpressions.Regex(
			    AutoTypeAheadWordSeparators + System.Text.RegularExpressions.Regex.Escape(prefixText),
			    System.Text.RegularExpressions.RegexOptions.IgnoreCase);

			if (regexp.IsMatch(resultItem))
			{
				pos = regexp.Match(resultItem).Index;
			    found = true;
			}
			
			// last condition handles searching for "xx")"
			if (pos >= 0 && resultItem[pos].ToString() != " ")
			{
				var regexp2 = new System.Text.RegularExpressions.Regex(
				    @"\S*" + AutoTypeAheadWordSeparators + System.Text.RegularExpressions.Regex.Escape(prefixText),
				    System.Text.RegularExpressions.RegexOptions.IgnoreCase);

				if (regexp2.IsMatch(resultItem))
				{
					pos = regexp2.Match(resultItem).Index;
				    found = true;
				}
				
			}
		}
		
		// Matches that are not at the start and not at a word start are kept only in
		// "anywhereinstring" mode. For example, "Tobay" with prefix "bay" in word-start mode
		// returns false here.
		if (pos == 0 || found || StringUtils.InvariantLCase(autoTypeAheadSearch).Equals("anywhereinstring"))
		{
			// The display modes below each set cleanResult, so AutoTypeAheadDisplayFoundText must
			// name one of the three, or cleanResult stays null when it is used below.
			if (StringUtils.InvariantLCase(AutoTypeAheadDisplayFoundText).Equals("atbeginningofmatchedstring"))
			{
				// find first space and even parantheses
				var regex = new System.Text.RegularExpressions.Regex(
				    @"\S*" + System.Text.RegularExpressions.Regex.Escape(prefixText),
				    System.Text.RegularExpressions.RegexOptions.IgnoreCase);

				// In anywhere mode, pos moves back to the start of the word holding the match, so
				// "Tobay" with prefix "bay" shows from index 0.
				if (StringUtils.InvariantLCase(autoTypeAheadSearch).Equals("anywhereinstring") &&
				    regex.IsMatch(resultItem))
				{
					pos = regex.Match(resultItem).Index;
				    found = true;
				}
				
				// we never know how long they selected
				if ((resultItem.Length - pos) <= columnLength)
				{
					if (pos == 0)
					{
						cleanResult = resultItem;
					}
					else 
					{
						cleanResult = resultItem.Substring(pos);
					}
				}
				else
				{
					cleanResult = StringUtils.GetSubstringWithWholeWords(resultItem, pos, pos + columnLength, StringUtils.Direction.Forwards);
				}
			}
			else if (StringUtils.InvariantLCase(AutoTypeAheadDisplayFoundText).Equals("inmiddleofmatchedstring"))
			{
				// for some reason we are testing lengths of 1/2
				int length = (columnLength / 2);
				
				if (resultItem.Length <= columnLength)
				{
					cleanResult = resultItem;
				}
				else if (pos + prefixText.Length >= (resultItem.Length - 1) || (resultItem.Length - pos) < length)
				{
					// A match near the end of the text shows the last columnLength characters, cut
					// backwards to whole words.
					cleanResult = StringUtils.GetSubstringWithWholeWords(resultItem, (resultItem.Length - 1 - columnLength), (resultItem.Length - 1), StringUtils.Direction.Backwards);
				}
				else if (pos <= length)
				{
					// A match within half a column of the start shows the first columnLength
					// characters.
					cleanResult = StringUtils.GetSubstringWithWholeWords(resultItem, 0, columnLength, StringUtils.Direction.Forwards);
				}
				else
				{
					cleanResult = StringUtils.GetSubstringWithWholeWords(resultItem, pos - length, pos - length + columnLength, StringUtils.Direction.Middle);
				}
			}
			else if (StringUtils.InvariantLCase(AutoTypeAheadDisplayFoundText).Equals("atendofmatchedstring"))
			{
				// The snippet ends at the first whitespace after the match. For "North Bay Area"
				// with pos 6, that whitespace is at 9, so with columnLength 20 the result is
				// "North Bay". If no whitespace follows, the snippet ends at the end of the text.
				var regexp = new System.Text.RegularExpressions.Regex(
				    @"\s",
				    System.Text.RegularExpressions.RegexOptions.IgnoreCase);

				if (regexp.IsMatch(resultItem, pos + 1))
				{
					pos = regexp.Match(resultItem, (pos + 1)).Index;
				}
				else
				{
					pos = resultItem.Length;
				}
				
				if (pos > resultItem.Length)
				{
					pos = resultItem.Length;
				}
				
				// An end position within columnLength keeps the text from its start; beyond that,
				// a backwards window of whole words ending at pos is taken.
				if (pos <= columnLength)
				{
					cleanResult = resultItem.Substring(0, pos);
				}
				else
				{
					cleanResult = StringUtils.GetSubstringWithWholeWords(resultItem, pos - columnLength, pos, StringUtils.Direction.Backwards);
				}
			}	
				
            // Trimming can remove the prefix; in that case nothing is added and false is returned.
            int posi = cleanResult.IndexOf(prefixText, System.StringComparison.CurrentCultureIgnoreCase);
            if (posi < 0)
                return false;
            
			// Cuts the text at the first line break after the match. posi was found before the
			// cut, so it still points at the match.
			var regexi = new System.Text.RegularExpressions.Regex(@"(\r\n|\n)", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
			int newline = -1;
			if (regexi.IsMatch(cleanResult, posi))
			{
				newline = regexi.Match(cleanResult, posi).Index;
			}
			
			if (newline > - 1)
			{
				cleanResult = cleanResult.Substring(0, newline);
			}
			
			// The right-to-left search from posi finds the last line break before the match, and
			// only the text after it is kept. So "Line1\nNorth Bay\nEnd" with prefix "Bay" becomes
			// "North Bay".
			var regexi2 = new System.Text.RegularExpressions.Regex(@"(\r\n|\n)", System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.RightToLeft);
			int newline2 = -1;
			if (regexi2.IsMatch(cleanResult, posi))
			{
				newline2 = regexi2.Match(cleanResult, posi).Index;
			}
			
			if (newline2 > - 1)
			{
				cleanResult = cleanResult.Substring(newline2 + regexi2.Match(cleanResult, posi).Length);
			}
			
			// Empty snippets and duplicates are not added, and in both cases the method returns
			// false.
			if (!string.IsNullOrEmpty(cleanResult) && !resultList.Contains(cleanResult))
			{
				resultList.Add(cleanResult);
				bMatchFound = true;
			}
		}
		return bMatchFound;
	}

	/// <summary>
	/// PageSize is not changed from the text box here; it changes through
	/// Pagination2_PageSizeButton_Click.
	/// </summary>
	protected virtual void GetPageSize()
	{
		if (this.Pagination2.PageSize.Text.Length > 0)
		{
			try
			{
			}
			catch (System.Exception)
			{
			}
		}

	} // GetPageSize


	/// <summary>
	/// Prepends the rows being added to DataSource. Unless ResetData is set, for example after a
	/// save, the new rows already on screen are rebuilt from their text boxes, so typed values
	/// survive a reload after a failed validation. Then AddNewRecord blank records go on top. With
	/// one unsaved new row and one Add click, the order becomes the blank row, the earlier new row,
	/// then the page's stored rows.
	/// </summary>
	protected virtual void AddNewRecords()
	{
        var newRecordList = new System.Collections.ArrayList();
        var uiDataList = new List<System.Collections.Hashtable>();
        // Add any new record to the arraylist and then to the page.
        if (!this.ResetData)
        {
            Repeater repItems = (Repeater)MiscUtils.FindControlRecursively(this, "SalesRepTableControlRepeater");

            // With no repeater there are no rows to read, and no blanks are added either, because
            // the method returns before the loop below.
            if (repItems == null)
            {
                return;
            }

            foreach (RepeaterItem repItem in repItems.Items)
            {
                int index = repItem.ItemIndex;
                SalesRepTableControlRow tableControlRow = (SalesRepTableControlRow)repItem.FindControl("SalesRepTableControlRow");

                // Hidden new rows, removed by a deferred delete, are dropped here and disappear
                // from the grid.
                if (tableControlRow.Visible == true && tableControlRow.IsNewRecord == true)
                {
                    SalesRepRecord rec = new SalesRepRecord();
					// Only non-empty boxes are parsed, so empty fields keep the new record's
					// defaults.
					if (tableControlRow.Address1.Text != "") {
						rec.Parse(tableControlRow.Address1.Text, BaseSalesRepTable.Address);
					}
					if (tableControlRow.BirthDate1.Text != "") {
						rec.Parse(tableControlRow.BirthDate1.Text, BaseSalesRepTable.BirthDate);
					}
					if (tableControlRow.City1.Text != "") {
						rec.Parse(tableControlRow.City1.Text, BaseSalesRepTable.City);
					}
					if (tableControlRow.Country1.Text != "") {
						rec.Parse(tableControlRow.Country1.Text, BaseSalesRepTable.Country);
					}
					if (tableControlRow.EmailAddress1.Text != "") {
						rec.Parse(tableControlRow.EmailAddress1.Text, BaseSalesRepTable.EmailAddress);
					}
					if (tableControlRow.Extension1.Text != "") {
						rec.Parse(tableControlRow.Extension1.Text, BaseSalesRepTable.Extension);
					}
					if (tableControlRow.FirstName1.Text != "") {
						rec.Parse(tableControlRow.FirstName1.Text, BaseSalesRepTable.FirstName);
					}
					if (tableControlRow.HireDate1.Text != "") {
						rec.Parse(tableControlRow.HireDate1.Text, BaseSalesRepTable.HireDate);
					}
					if (tableControlRow.HomePhone1.Text != "") {
						rec.Parse(tableControlRow.HomePhone1.Text, BaseSalesRepTable.HomePhone);
					}
					if (tableControlRow.LastName1.Text != "") {
						rec.Parse(tableControlRow.LastName1.Text, BaseSalesRepTable.LastName);
					}
					if (tableControlRow.Latitude1.Text != "") {
						rec.Parse(tableControlRow.Latitude1.Text, BaseSalesRepTable.Latitude);
					}
					if (tableControlRow.Longitude1.Text != "") {
						rec.Parse(tableControlRow.Longitude1.Text, BaseSalesRepTable.Longitude);
					}
					if (tableControlRow.Notes1.Text != "") {
						rec.Parse(tableControlRow.Notes1.Text, BaseSalesRepTable.Notes);
					}
					if (tableControlRow.Password1.Text != "") {
						rec.Parse(tableControlRow.Password1.Text, BaseSalesRepTable.Password);
					}
					if (tableControlRow.PostalCode1.Text != "") {
						rec.Parse(tableControlRow.PostalCode1.Text, BaseSalesRepTable.PostalCode);
					}
					if (tableControlRow.Region1.Text != "") {
						rec.Parse(tableControlRow.Region1.Text, BaseSalesRepTable.Region);
					}
					if (tableControlRow.Title3.Text != "") {
						rec.Parse(tableControlRow.Title3.Text, BaseSalesRepTable.Title0);
					}
					// UI data is collected in the same order as the records, so UIData stays
					// aligned with DataSource after both are prepended.
					uiDataList.Add(tableControlRow.PreservedUIData());
                    newRecordList.Add(rec);
                }
            }
        }

        // Each pass inserts at index 0, so with AddNewRecord 1 the single blank row ends up first.
        for (int i = 1; i <= this.AddNewRecord; i++)
        {
            // Insert a new record in the display.
            newRecordList.Insert(0, new SalesRepRecord());
            uiDataList.Insert(0, new System.Collections.Hashtable());
        }
		// Reset so the next reload in this request or a later one adds no further blank rows.
		this.AddNewRecord = 0;
        if (newRecordList.Count > 0)
        {
            // DataSource was assigned in LoadData before this runs, so the list copies the page's
            // rows and the new ones are placed in front of them.
            System.Collections.ArrayList recordList = new System.Collections.ArrayList(this.DataSource);
            recordList.InsertRange(0, newRecordList);
            this.DataSource = (SalesRepRecord[])recordList.ToArray(typeof(SalesRepRecord));
        }
        if (uiDataList.Count > 0)
            UIData.InsertRange(0, uiDataList);
	} // AddNewRecords

   
    /// <summary>
    /// Rows not yet stored have no key to delete and are skipped. Keys are bracketed and
    /// comma-joined, so after two deletes the list reads "[k1],[k2]".
    /// </summary>
    public void AddToDeletedRecordIds(SalesRepTableControlRow rec)
    {
        if (rec.IsNewRecord)
        {
            return;
        }

        if (this.DeletedRecordIds != null && this.DeletedRecordIds.Length > 0)
        {
            this.DeletedRecordIds += ",";
        }

        // The brackets let InDeletedRecordIds match a whole key, so one key cannot match inside
        // another.
        this.DeletedRecordIds += "[" + rec.RecordUniqueId + "]";
    }

    string _DeletedRecordIds = null;
    /// <summary>
    /// Tests for the bracketed key as a substring; an empty or null list means no row is marked.
    /// </summary>
    protected virtual bool InDeletedRecordIds(SalesRepTableControlRow rec)
    {
        if (this.DeletedRecordIds == null || this.DeletedRecordIds.Length == 0)
            return false;

        return (this.DeletedRecordIds.IndexOf("[" + rec.RecordUniqueId + "]") >= 0);
    }

    /// <summary>
    /// Kept in ViewState and session between postbacks until SaveData clears it.
    /// </summary>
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



    // to customize, override this method in SalesRepTableControl.
    public virtual void SetSortByLabel3()
    {
        
    }

    /// <summary>
    /// The selection comes from the dropdown's posted value, or else from session, and is reapplied
    /// after the list is rebuilt.
    /// </summary>
    public virtual void SetOrderSort3()
    {
        this.PopulateOrderSort3(MiscUtils.GetSelectedValue(OrderSort3, GetFromSession(this.OrderSort3)), 500);
    }


	/// <summary>
	/// Rebuilds the sort list: "Please Select" first, then for each column an ascending and a
	/// descending item. Their values, such as "City Asc", are parsed back by
	/// OrderSort3_SelectedIndexChanged.
	/// </summary>
	protected virtual void PopulateOrderSort3(string selectedValue, int maxItems)
	{
        // Fill the dropdownlist with available fields.
        // If there are lots of fields, we should use another approach, like asynchronous list.
        // if maxitems is negative, then get all of it 
		this.OrderSort3.Items.Clear();
		this.OrderSort3.Items.Add(new ListItem(Page.ExpandResourceValue("{Txt:PleaseSelect}"), "--PLEASE_SELECT--"));

		// Add the available fields
        
        {
            
        this.OrderSort3.Items.Add(new ListItem(Page.ExpandResourceValue("Address {Txt:Ascending}"), "Address Asc"));
		this.OrderSort3.Items.Add(new ListItem(Page.ExpandResourceValue("Address {Txt:Descending}"), "Address Desc"));
		this.OrderSort3.Items.Add(new ListItem(Page.ExpandResourceValue("City {Txt:Ascending}"), "City Asc"));
		this.OrderSort3.Items.Add(new ListItem(Page.ExpandResourceValue("City {Txt:Descending}"), "City Desc"));
		this.OrderSort3.Items.Add(new ListItem(Page.ExpandResourceValue("Country {Txt:Ascending}"), "Country Asc"));
		this.OrderSort3.Items.Add(new ListItem(Page.ExpandResourceValue("Country {Txt:Descending}"), "Country Desc"));
		this.OrderSort3.Items.Add(new ListItem(Page.ExpandResourceValue("Extension {Txt:Ascending}"), "Extension Asc"));
		this.OrderSort3.Items.Add(new ListItem(Page.ExpandResourceValue("Extension {Txt:Descending}"), "Extension Desc"));
		this.OrderSort3.Items.Add(new ListItem(Page.ExpandResourceValue("First Name {Txt:Ascending}"), "FirstName Asc"));
		this.OrderSort3.Items.Add(new ListItem(Page.ExpandResourceValue("First Name {Txt:Descending}"), "FirstName Desc"));
		this.OrderSort3.Items.Add(new ListItem(Page.ExpandResourceValue("Home Phone {Txt:Ascending}"), "HomePhone Asc"));
		this.OrderSort3.Items.Add(new ListItem(Page.ExpandResourceValue("Home Phone {Txt:Descending}"), "HomePhone Desc"));
		this.OrderSort3.Items.Add(new ListItem(Page.ExpandResourceValue("Last Name {Txt:Ascending}"), "LastName Asc"));
		this.OrderSort3.Items.Add(new ListItem(Page.ExpandResourceValue("Last Name {Txt:Descending}"), "LastName Desc"));
		this.OrderSort3.Items.Add(new ListItem(Page.ExpandResourceValue("Postal Code {Txt:Ascending}"), "PostalCode Asc"));
		this.OrderSort3.Items.Add(new ListItem(Page.ExpandResourceValue("Postal Code {Txt:Descending}"), "PostalCode Desc"));
		this.OrderSort3.Items.Add(new ListItem(Page.ExpandResourceValue("Region {Txt:Ascending}"), "Region Asc"));
		this.OrderSort3.Items.Add(new ListItem(Page.ExpandResourceValue("Region {Txt:Descending}"), "Region Desc"));
		this.OrderSort3.Items.Add(new ListItem(Page.ExpandResourceValue("Title {Txt:Ascending}"), "Title Asc"));
		this.OrderSort3.Items.Add(new ListItem(Page.ExpandResourceValue("Title {Txt:Descending}"), "Title Desc"));
        }
        
        // A saved value that no longer matches an item is ignored instead of breaking the bind.
        try
        {
            MiscUtils.SetSelectedValue(this.OrderSort3, selectedValue);
        }
        catch
        { }
        
        // A selected value that is not in the list is cleared, so the dropdown never points at a
        // value it does not hold.
        if (this.OrderSort3.SelectedValue != null && this.OrderSort3.Items.FindByValue(this.OrderSort3.SelectedValue) == null)
            this.OrderSort3.SelectedValue = null;

	} // PopulateOrderSort3


	/// <summary>
	/// Reloads and rebinds once per request, after the handlers have run, inside one transaction.
	/// It does so only when the page is refreshed or a handler or save set DataChanged or
	/// ResetData, and never when an error is on the page.
	/// </summary>
	protected virtual void Control_PreRender(object sender, System.EventArgs e)
	{
		try
		{
            DbUtils.StartTransaction();

			this.RegisterPostback();

            if (!this.Page.ErrorOnPage && (this.Page.IsPageRefresh || this.DataChanged || this.ResetData))
            {
                // Read before LoadData because AddNewRecords resets AddNewRecord to 0 during the
                // load.
                bool wasNewRecord = AddNewRecord > 0;
                
                this.LoadData();
                
                this.DataBind();
                if (wasNewRecord)
                    SetFocusToAddedRow();
            }

		}
		catch (Exception ex)
		{
			// Errors are shown as a script alert, and the finally block still ends the
			// transaction.
			BaseClasses.Utils.MiscUtils.RegisterJScriptAlert(this, "BUTTON_CLICK_MESSAGE", ex.Message);
		}
		finally
		{
			DbUtils.EndTransaction();
		}
		
	} // Control_PreRender

    /// <summary>
    /// Added rows are prepended, so the first new row found is the one just added. Focus goes to
    /// its first visible editable child, and UpdatePanel1 is refreshed so the focus also takes
    /// effect on a partial postback.
    /// </summary>
    protected virtual void SetFocusToAddedRow()
    {
        Repeater repRow = (Repeater)this.FindControl("SalesRepTableControlRepeater");
        if (repRow == null || repRow.Items.Count == 0) return;

        foreach (RepeaterItem row in repRow.Items)
        {
            var tr = (SalesRepTableControlRow)row.FindControl("SalesRepTableControlRow");
            if (tr.IsNewRecord)
            {
                // this is the 1st row
                foreach (Control ctl in tr.Controls)
                {
                    // Only the row's direct child controls are checked, not controls nested inside
                    // them.
                    if (ctl.Visible && Page.IsControlEditable(ctl, false))
                    {
                        ctl.Focus();
                        UpdatePanel my_up = (UpdatePanel)Page.FindControlRecursively("UpdatePanel1");
                        if (my_up != null)
                        {
                            my_up.Update();
                        }
                        break;   
                    }
                }
                break;
            }
        }
    }


	/// <summary>
	/// Sort choice, sort order, page index, page size and pending deletions go to session under
	/// this control's keys; Control_Init reads them back.
	/// </summary>
	protected override void SaveControlsToSession()
	{
		// Save filter controls to values to session.
		base.SaveControlsToSession();
		this.SaveToSession(this.OrderSort3, this.OrderSort3.SelectedValue);
		if (this.CurrentSortOrder != null)
		{
		    this.SaveToSession(this, "Order_By", this.CurrentSortOrder.ToXmlString());
		}
		this.SaveToSession(this, "Page_Index", this.PageIndex.ToString());
		this.SaveToSession(this, "Page_Size", this.PageSize.ToString());
		this.SaveToSession(this, "DeletedRecordIds", this.DeletedRecordIds);

	}
    // save control values to session for use during AJAX operations
    protected void SaveControlsToSession_Ajax()
    {
        SaveToSession(this.OrderSort3, this.OrderSort3.SelectedValue);
        System.Web.HttpContext.Current.Session["AppRelativeVirtualPath"] = Page.AppRelativeVirtualPath;
    }

	/// <summary>
	/// Removes the same keys that SaveControlsToSession writes; DataBind calls it so the values
	/// live on only in ViewState.
	/// </summary>
	protected override void ClearControlsFromSession()
	{
		// Clear filter controls values from session.
		base.ClearControlsFromSession();
		
		RemoveFromSession(this.OrderSort3);
		RemoveFromSession(this, "Order_By");
		RemoveFromSession(this, "Page_Index");
		RemoveFromSession(this, "Page_Size");
		RemoveFromSession(this, "DeletedRecordIds");
	}

	/// <summary>
	/// Restores sort, paging and pending deletions from ViewState. Because this runs after Init,
	/// these values win over the session values Init read. SaveViewState always writes Page_Index
	/// and Page_Size, so on a postback both are present here.
	/// </summary>
	protected override void LoadViewState(object savedState)
	{
		base.LoadViewState(savedState);
		string orderByStr = ((string)(ViewState["SalesRepTableControl_OrderBy"]));
		
		if ((orderByStr != null) && (orderByStr.Length > 0))
		{
            this.CurrentSortOrder = BaseClasses.Data.OrderBy.FromXmlString(orderByStr);
		}
		else
		{
			this.CurrentSortOrder = new BaseClasses.Data.OrderBy(true, false);
		}

        Control ctl = this.FindControl("Pagination2");
        string PaginationType = "";

        if (ctl != null)
        {
            Control ctrl = ctl.FindControl("_Summary");
            if (ctrl != null)
            {
                if (((TextBox)ctrl).Text == "Infinite Pagination")
                {
                    PaginationType = "Infinite Pagination";
                }
            }
        }

        // With infinite pagination the page index is not restored and keeps the value Init read
        // from session.
        if (!PaginationType.Equals("Infinite Pagination"))
        {
            string pageIndexStr = System.Convert.ToString(ViewState["Page_Index"]);
            if (pageIndexStr != null)
            {
                this.PageIndex = System.Convert.ToInt32(pageIndexStr);
            }
        }

        string pageSizeStr = System.Convert.ToString(ViewState["Page_Size"]);
		if (pageSizeStr != null)
		{
            this.PageSize = System.Convert.ToInt32(pageSizeStr);
		}
		
		this.DeletedRecordIds = (string)ViewState["DeletedRecordIds"];
	}
	
	/// <summary>
	/// The values are written before base.SaveViewState so that they are included in the saved
	/// state.
	/// </summary>
	protected override object SaveViewState()
	{
		if (this.CurrentSortOrder != null)
		{
		    ViewState["SalesRepTableControl_OrderBy"] = this.CurrentSortOrder.ToXmlString();
		}
		ViewState["Page_Index"] = this.PageIndex;
		ViewState["Page_Size"] = this.PageSize;
		ViewState["DeletedRecordIds"] = this.DeletedRecordIds;
		
		return base.SaveViewState();
	}

    // to customize, override this method in SalesRepTableControl.
    public virtual void SetAddButton2()
    {
    }
    // to customize, override this method in SalesRepTableControl.
    public virtual void SetDeleteButton2()
    {
    }
    // to customize, override this method in SalesRepTableControl.
    public virtual void SetActions3Button()
    {
    }
    // to customize, override this method in SalesRepTableControl.
    public virtual void SetFilters3Button()
    {
    	// The Filters3Button control must exist, since its arrow image is set without a null
    	// check.
    	IThemeButtonWithArrow ctrl = 
		(IThemeButtonWithArrow)MiscUtils.FindControlRecursively(this, "Filters3Button");
		ctrl.ArrowImage.ImageUrl = "../Images/ButtonExpandArrow.png";
    }
    
	/// <summary>
	/// PageIndex goes to 0, and DataChanged makes Control_PreRender reload that page.
	/// </summary>
	public virtual void Pagination2_FirstPage_Click(object sender, System.Web.UI.ImageClickEventArgs args)
	{
		try
		{
			this.PageIndex = 0;
			
			this.DataChanged = true;
				
			// Any additional event handler code goes here.

		}
		catch (System.Exception ex)
		{
			// ErrorOnPage stops Control_PreRender, here and in the page's other controls, from
			// reloading over the error.
			this.Page.ErrorOnPage = true;
        
            BaseClasses.Utils.MiscUtils.RegisterJScriptAlert(this, "BUTTON_CLICK_MESSAGE", ex.Message);
		}

	} // Pagination2_FirstPage_Click

	/// <summary>
	/// The last page is worked out in LoadData from the record count, not here.
	/// </summary>
	public virtual void Pagination2_LastPage_Click(object sender, System.Web.UI.ImageClickEventArgs args)
	{
		try
		{
			this.DisplayLastPage = true;
            
			this.DataChanged = true;
				
			// Any additional event handler code goes here.

		}
		catch (System.Exception ex)
		{
			this.Page.ErrorOnPage = true;
        
            BaseClasses.Utils.MiscUtils.RegisterJScriptAlert(this, "BUTTON_CLICK_MESSAGE", ex.Message);
		}

	} // Pagination2_LastPage_Click

	public virtual void Pagination2_NextPage_Click(object sender, System.Web.UI.ImageClickEventArgs args)
	{
		try
		{
            // There is no upper bound here. Moving past the last page gives an empty page, which
            // LoadData replaces with the real last page.
            this.PageIndex += 1;

			this.DataChanged = true;
				
			// Any additional event handler code goes here.

		}
		catch (System.Exception ex)
		{
			this.Page.ErrorOnPage = true;
        
            BaseClasses.Utils.MiscUtils.RegisterJScriptAlert(this, "BUTTON_CLICK_MESSAGE", ex.Message);
		}

	} // Pagination2_NextPage_Click

	/// <summary>
	/// Sets the new page size and keeps the page number typed in Pagination2. For example, "3"
	/// gives PageIndex 2. Text that is not a number throws, lands in the catch, and sets
	/// ErrorOnPage, so no reload happens.
	/// </summary>
	public virtual void Pagination2_PageSizeButton_Click(object sender, System.EventArgs args)
	{
		// Look at the PageSize text field and update the DataGrid to display
		// that many records per page.
		//
		try
		{
			this.DataChanged = true;
			// page size was changed
			this.PageSize = this.Pagination2.GetCurrentPageSize();
                
            // set the new page # (in case it is more than the max # of pages with the new page size
			this.PageIndex = Convert.ToInt32(this.Pagination2.CurrentPage.Text) - 1;
				
			// Any additional event handler code goes here.

		}
		catch (System.Exception ex)
		{
			this.Page.ErrorOnPage = true;
        
            BaseClasses.Utils.MiscUtils.RegisterJScriptAlert(this, "BUTTON_CLICK_MESSAGE", ex.Message);
		}

	} // Pagination2_PageSizeButton_Click

	/// <summary>
	/// On page 0 nothing changes and DataChanged stays unset, so no reload is triggered.
	/// </summary>
	public virtual void Pagination2_PreviousPage_Click(object sender, System.Web.UI.ImageClickEventArgs args)
	{
		try
		{
			// do not page back past zero
            if (this.PageIndex > 0)
			{
                this.PageIndex -= 1;    
			    this.DataChanged = true;
			}
			// Any additional event handler code goes here.

		}
		catch (System.Exception ex)
		{
			this.Page.ErrorOnPage = true;
        
            BaseClasses.Utils.MiscUtils.RegisterJScriptAlert(this, "BUTTON_CLICK_MESSAGE", ex.Message);
		}

	} // Pagination2_PreviousPage_Click
	
	/// <summary>
	/// AddNewRecord 1 makes the next LoadData keep the rows on screen and put one blank row on top;
	/// DataChanged makes Control_PreRender do that load.
	/// </summary>
	public virtual void AddButton2_Click(object sender, System.Web.UI.ImageClickEventArgs args)
	{
		try
		{
			DbUtils.StartTransaction();
				
			this.AddNewRecord = 1; 
			this.DataChanged = true; 
				
			// Any additional event handler code goes here.

		}
		catch (Exception ex)
		{
			
            // On failure the page's transaction is rolled back and ErrorOnPage prevents the
            // reload.
            this.Page.RollBackTransaction(sender);
			this.Page.ErrorOnPage = true;
        
            BaseClasses.Utils.MiscUtils.RegisterJScriptAlert(this, "BUTTON_CLICK_MESSAGE", ex.Message);
		}
		finally
		{
			DbUtils.EndTransaction();
		}

	} // AddButton2_Click

	/// <summary>
	/// Deletion is deferred: the selected rows are hidden and their keys listed, and the delete
	/// happens when SaveData runs. With no row selected, DeleteSelectedRecords throws and the user
	/// sees an alert.
	/// </summary>
	public virtual void DeleteButton2_Click(object sender, System.Web.UI.ImageClickEventArgs args)
	{
		try
		{
			DbUtils.StartTransaction();
				
            if (!this.Page.IsPageRefresh) 
            {
            
			// Iterate through the Repeater control and delete the checked records.
            this.DeleteSelectedRecords(true);  // Pass false to INSTANTLY delete records
				
            this.SetFormulaControls();
            }
			// Any additional event handler code goes here.

		}
		catch (Exception ex)
		{
			
            this.Page.RollBackTransaction(sender);
			this.Page.ErrorOnPage = true;
        
            BaseClasses.Utils.MiscUtils.RegisterJScriptAlert(this, "BUTTON_CLICK_MESSAGE", ex.Message);
		}
		finally
		{
			DbUtils.EndTransaction();
		}

	} // DeleteButton2_Click

	public virtual void Actions3Button_Click(object sender, System.EventArgs args)
	{
		try
		{
			// Any additional event handler code goes here.

		}
		catch (System.Exception ex)
		{
			this.Page.ErrorOnPage = true;
        
            BaseClasses.Utils.MiscUtils.RegisterJScriptAlert(this, "BUTTON_CLICK_MESSAGE", ex.Message);
		}

	} // Actions3Button_Click

	public virtual void Filters3Button_Click(object sender, System.EventArgs args)
	{
		try
		{
			// Any additional event handler code goes here.

		}
		catch (System.Exception ex)
		{
			this.Page.ErrorOnPage = true;
        
            BaseClasses.Utils.MiscUtils.RegisterJScriptAlert(this, "BUTTON_CLICK_MESSAGE", ex.Message);
		}

	} // Filters3Button_Click
	
	
	
	
    /// <summary>
    /// Turns a value such as "City Asc" into a sort. The value is upper-cased to "CITY ASC" and
    /// split; the last token "ASC" is removed, leaving "CITY", which is matched to a column by name
    /// and replaced with that column's internal name. The sort is then reset and that column is
    /// added as ascending or descending. A GeoOrderBy is replaced by a plain OrderBy first.
    /// </summary>
    protected virtual void OrderSort3_SelectedIndexChanged(object sender, System.EventArgs args)
	{
      
        string sortVal = this.OrderSort3.SelectedValue.ToUpper();
        string[] sort = sortVal.Split(' ');
        if (sortVal != ""){
            // Replace removes every occurrence of the last token from the value, not only the
            // final one.
            sortVal = sortVal.Replace(sort[sort.Length-1],"").TrimEnd();

            foreach (BaseColumn col in BaseSalesRepTable.GetColumns())
            {
                if (col.Name.ToUpper().Equals(sortVal))
                {
                    sortVal = col.InternalName;
                }
            }
        }
            if (this.CurrentSortOrder.Find(BaseSalesRepTable.GetColumnByName(sortVal)) == null || this.CurrentSortOrder.Items != null)
            {
                if(BaseSalesRepTable.GetColumnByName(sortVal) != null)
                {
                    this.CurrentSortOrder.Reset();
                }
                if (this.CurrentSortOrder.GetType() == typeof(BaseClasses.Data.GeoOrderBy))
                    this.CurrentSortOrder = new OrderBy(true, false);
                if (sortVal != "--PLEASE_SELECT--" && BaseSalesRepTable.GetColumnByName(sortVal) != null)
                {
                    // "DESC" does not contain "ASC", so the direction check cannot take the wrong
                    // branch.
                    if (sort[sort.Length-1].Contains("ASC"))
                    {
                        this.CurrentSortOrder.Add(BaseSalesRepTable.GetColumnByName(sortVal),  OrderByItem.OrderDir.Asc); 
                    }
                    else if (sort[sort.Length-1].Contains("DESC"))
                    {
                        this.CurrentSortOrder.Add(BaseSalesRepTable.GetColumnByName(sortVal),  OrderByItem.OrderDir.Desc); 
                    }
           }
                
                
            }
			// Set whatever was chosen, so the grid is always reloaded after a sort change.
			this.DataChanged = true; 

    }
	/// <summary>
	/// Hides the base Page with a cast to BaseApplicationPage; hosting this control on any other
	/// page type makes every access throw.
	/// </summary>
	public new BaseApplicationPage Page
	{
		get
		{
			return ((BaseApplicationPage)base.Page);
		}
	}
	
#endregion
	
#region "Properties"
	

	/// <summary>
	/// Counted lazily with SalesRepTable.GetRecordCount on first read while it is still -1. Setting
	/// it also sets TotalPages when PageSize is positive, so 25 records with PageSize 10 give 3
	/// pages.
	/// </summary>
	public int TotalRecords
	{
		get
		{
            if (_TotalRecords < 0)
            {
                _TotalRecords = SalesRepTable.GetRecordCount(this.CreateCompoundJoinFilter(), 
                    this.CreateWhereClause());
            }
            return this._TotalRecords;
        }
        set
        {
            if (PageSize > 0)
            {
                TotalPages =  System.Convert.ToInt32(System.Math.Ceiling(System.Convert.ToDouble(value) / System.Convert.ToDouble(PageSize)));
            }
            _TotalRecords = value;
        }
	} // TotalRecords

    /// <summary>
    /// Computed from TotalRecords while unknown, so reading it can run a count query.
    /// </summary>
    public int TotalPages
    {
        get
        {
            if (_TotalPages < 0)
                TotalPages = System.Convert.ToInt32(System.Math.Ceiling(System.Convert.ToDouble(TotalRecords) / 
                    System.Convert.ToDouble(PageSize)));
            return _TotalPages;
        }
        set
        {
            _TotalPages = value;
        }
    } // TotalPages


    /// <summary>
    /// -1 means not yet known; LoadData sets both fields to 0 when it skips the query.
    /// </summary>
    protected int _TotalRecords = -1;
    protected int _TotalPages = -1;

    /// <summary>
    /// Not kept in ViewState, so it is false at the start of each request until the Last button or
    /// LoadData sets it.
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
	/// Set in Control_Init, LoadViewState and ResetControl, and rebuilt by
	/// OrderSort3_SelectedIndexChanged.
	/// </summary>
	BaseClasses.Data.OrderBy _CurrentSortOrder = null;
	public BaseClasses.Data.OrderBy CurrentSortOrder
	{
		get
		{
			return this._CurrentSortOrder;
		}
        set
        {
            this._CurrentSortOrder = value;
        }
    } // CurrentSortOrder
    

	/// <summary>
	/// A typed view of the base class's _DataSource.
	/// </summary>
	public SalesRepRecord[] DataSource
	{
		get
		{
			return ((SalesRepRecord[])(this._DataSource));
		}
        set
        {
            this._DataSource = value;
        }
    } // DataSource
   




	// Handlers for container value lists.

	public IThemeButtonWithArrow Actions3Button
	{
		get
		{
			// These control properties search the control tree on each access and return null when
			// no control has the ID.
			return ((IThemeButtonWithArrow)(MiscUtils.FindControlRecursively(this, "Actions3Button")));
		}
	}

	public System.Web.UI.WebControls.ImageButton AddButton2
	{
		get
		{
			return ((System.Web.UI.WebControls.ImageButton)(MiscUtils.FindControlRecursively(this, "AddButton2")));
		}
	}

	public System.Web.UI.WebControls.ImageButton DeleteButton2
	{
		get
		{
			return ((System.Web.UI.WebControls.ImageButton)(MiscUtils.FindControlRecursively(this, "DeleteButton2")));
		}
	}

	public IThemeButtonWithArrow Filters3Button
	{
		get
		{
			return ((IThemeButtonWithArrow)(MiscUtils.FindControlRecursively(this, "Filters3Button")));
		}
	}

	public System.Web.UI.WebControls.DropDownList OrderSort3
	{
		get
		{
			return ((System.Web.UI.WebControls.DropDownList)(MiscUtils.FindControlRecursively(this, "OrderSort3")));
		}
	}

	/// <summary>
	/// The pagination control whose page number, page size and buttons BindPaginationControls sets.
	/// </summary>
	public IPaginationModern Pagination2
	{
		get
		{
			return ((IPaginationModern)(MiscUtils.FindControlRecursively(this, "Pagination2")));
		}
	}

	public System.Web.UI.WebControls.Label SortByLabel3
	{
		get
		{
			return ((System.Web.UI.WebControls.Label)(MiscUtils.FindControlRecursively(this, "SortByLabel3")));
		}
	} 
	
	/// <summary>
	/// The check box for selecting every row.
	/// </summary>
	public System.Web.UI.WebControls.CheckBox ToggleAll3
	{
		get
		{
			return ((System.Web.UI.WebControls.CheckBox)(MiscUtils.FindControlRecursively(this, "ToggleAll3")));
		}
	}

#endregion


#region "Helper Properties"
	/// <summary>
	/// URL expressions are evaluated by the page with this control as the source, so the control's
	/// EvaluateExpressions overloads below supply the record.
	/// </summary>
	public override string ModifyRedirectUrl(string url, string arg, bool bEncrypt)
	{
		return Page.EvaluateExpressions(url, arg, bEncrypt, this);
	}

    public override string ModifyRedirectUrl(string url, string arg, bool bEncrypt, bool includeSession)
    {
        return Page.EvaluateExpressions(url, arg, bEncrypt, this, includeSession);
    }

    // overload to specify URL parameters for this record
    public override string EvaluateExpressions(string url, string arg, bool bEncrypt)
    {
        // Only URL parameters that refer to this control are filled, using the first checked row's
        // record. A URL with "{" and no checked row is an error; otherwise a missing row leaves
        // rec null. A URL with no parameters for this control is returned unchanged.
        bool bUrlParameter = AreAnyUrlParametersForMe(url, arg);
        if (bUrlParameter)
        {
            SalesRepTableControlRow recCtl = GetSelectedRecordControl();

            if (recCtl == null && url.IndexOf("{") >= 0)
            {
                throw new Exception(
                    Page.GetResourceValue("Err:NoRecSelected", "RESTfulAPI"));
            }

            SalesRepRecord rec = null;

            if (recCtl != null)
            {
                rec = recCtl.GetRecord();
            }
                
            return EvaluateExpressions(url, arg, rec, bEncrypt);
        }
        return url;
    }

    // overload to specify URL parameters for this record
    public override string EvaluateExpressions(string url, string arg, bool bEncrypt, bool includeSession)
    {
        bool bUrlParameter = AreAnyUrlParametersForMe(url, arg);
        if (bUrlParameter)
        {
            SalesRepTableControlRow recCtl = GetSelectedRecordControl();

            if (recCtl == null && url.IndexOf("{") >= 0)
            {
                throw new Exception(
                    Page.GetResourceValue("Err:NoRecSelected", "RESTfulAPI"));
            }

            SalesRepRecord rec = null;

            if (recCtl != null)
            {
                rec = recCtl.GetRecord();
            }

            // With includeSession false, the five-argument overload is used so session values are
            // left out of the evaluation.
            if (includeSession)
            {
                return EvaluateExpressions(url, arg, rec, bEncrypt);
            }
            else
            {
                return EvaluateExpressions(url, arg, rec, bEncrypt, false);
            }
        }
        return url;
    }



	/// <summary>
	/// Counts all row controls, hidden ones included, and returns the position of the first checked
	/// row, or -1 when none is checked.
	/// </summary>
	public virtual int GetSelectedRecordIndex()
	{
		int counter = 0;
		
		// SalesRepTableControlRow		
        foreach (SalesRepTableControlRow recControl in this.GetRecordControls())
		{
            
            if (recControl.SelectRow3.Checked)
			{
				return counter;
			}
			
			counter += 1;
		}
		return -1;
	}

	
	/// <summary>
	/// Of several checked rows, only the first counts.
	/// </summary>
	public virtual SalesRepTableControlRow GetSelectedRecordControl()
	{
		SalesRepTableControlRow[] selectedList = this.GetSelectedRecordControls();

        if (selectedList.Length == 0)
        {
            return null;
        }

        return selectedList[0];
	}

	public virtual SalesRepTableControlRow[] GetSelectedRecordControls()
	{
	   
		// 25 is only the initial capacity; the list grows as needed.
		ArrayList qs = new ArrayList(25);

        // SalesRepTableControlRow		
		foreach (SalesRepTableControlRow recControl in this.GetRecordControls())
		{
		    if (recControl.SelectRow3 != null && recControl.SelectRow3.Checked)
			{
				qs.Add(recControl);
			}
		}

		// The element type is resolved from its full name, so the array is typed as
		// SalesRepTableControlRow.
		return (SalesRepTableControlRow[])(qs.ToArray(
			Type.GetType("RESTfulAPI.UI.Controls.Edit_SalesRep.SalesRepTableControlRow")));
	}
	
	/// <summary>
	/// With deferDeletion, stored rows get their keys listed and every selected row is hidden and
	/// unchecked, so the actual delete waits for SaveData. Otherwise each row is deleted at once
	/// and the grid is reloaded.
	/// </summary>
	public virtual void DeleteSelectedRecords(bool deferDeletion)
	{
        
		SalesRepTableControlRow[] recList = this.GetSelectedRecordControls();
        
		if (recList.Length == 0)
        {
            throw new Exception(
                Page.GetResourceValue("Err:NoRecSelected", "RESTfulAPI"));
        }

        foreach (SalesRepTableControlRow recCtl in recList)
		{
			
            if (deferDeletion)
            {
                if (!recCtl.IsNewRecord)
                {
                    this.AddToDeletedRecordIds(recCtl);
                }
                // A hidden new row is dropped by AddNewRecords on the next reload, since only
                // visible new rows are rebuilt.
                recCtl.Visible = false;

                // Unchecking matters because GetSelectedRecordControls also counts hidden rows; a
                // hidden row left checked would be picked again by a later delete or URL.
                recCtl.SelectRow3.Checked = false;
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
    /// Returns every descendant with the row ID, in control-tree order; the cast in the loop throws
    /// if a control of another type has that ID.
    /// </summary>
    public virtual SalesRepTableControlRow[] GetRecordControls()
    {
        Control[] ctrls = BaseClasses.Utils.MiscUtils.FindControlsRecursively(this, "SalesRepTableControlRow");
        List<SalesRepTableControlRow> recCtls = new List<SalesRepTableControlRow>();
        foreach (SalesRepTableControlRow recCtl in ctrls)
        {
            recCtls.Add(recCtl);
        }
        return recCtls.ToArray();
    }

#endregion
}

#endregion
  
} // namespace RESTfulAPI.UI.Controls.Edit_SalesRep
