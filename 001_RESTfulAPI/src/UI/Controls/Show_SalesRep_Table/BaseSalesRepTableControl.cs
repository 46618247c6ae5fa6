/*
 * Shows sales reps a page at a time in a repeater, with a sort list and a pager that change the
 * page, the sort and the page size. The pager and sort handlers only set PageIndex, PageSize,
 * DisplayLastPage or CurrentSortOrder and raise DataChanged. The reload then happens once, in
 * Control_PreRender, where LoadData reads the page and DataBind fills the rows, the pager and the
 * list. Sort, page and size are kept in ViewState across postbacks and in the session while the
 * user is on another page; Control_Init reads the session copy back, and the next bind clears it.
 */
#region "Imports"

using System;
using System.Web.UI;
using System.Web.UI.WebControls;

using BaseClasses.Data;
using BaseClasses.Utils;

using RESTfulAPI.Business;

#endregion

namespace RESTfulAPI.UI.Controls.Show_SalesRep_Table
{
/// <summary>
/// The table of the Show SalesRep Table page (written from its rows and from Show_Categories_Table's table, the
/// same control for another table): a page of sales reps, sorted by the OrderSort1 list, paged by the Pagination
/// control, each shown by a SalesRepTableControlRow of SalesRepTableControlRepeater.
/// </summary>
public class BaseSalesRepTableControl : BaseApplicationTableControl
{
  /// <summary>
  /// Handlers are attached here so every instance handles Init, Load and PreRender in the page's
  /// order: restore state, wire the child controls, then reload.
  /// </summary>
  public BaseSalesRepTableControl()
  {
    this.Init += new EventHandler(Control_Init);
    this.Load += new EventHandler(Control_Load);
    this.PreRender += new EventHandler(Control_PreRender);
  }

  /// <summary>
  /// Sort and page come from the session when the user left the page for another one (e.g. the edit page), else
  /// the defaults; on postback LoadViewState replaces them.
  /// </summary>
  protected virtual void Control_Init(object sender, EventArgs e)
  {
    // These session key names must match the ones SaveControlsToSession writes and
    // ClearControlsFromSession removes.
    if (InSession(this, "Order_By"))
      CurrentSortOrder = OrderBy.FromXmlString(GetFromSession(this, "Order_By", null));
    else
      CurrentSortOrder = new OrderBy(true, false);
    // With nothing saved, the table starts at the first page (index 0) with 10 rows.
    PageSize = Convert.ToInt32(GetFromSession(this, "Page_Size", "10"));
    PageIndex = Convert.ToInt32(GetFromSession(this, "Page_Index", "0"));
  }

  protected virtual void Control_Load(object sender, EventArgs e)
  {
    // Attached during Load, which ASP.NET runs before it raises the postback's click and change
    // events, so these handlers still receive the click that caused the postback.
    Pagination.FirstPage.Click += new ImageClickEventHandler(Pagination_FirstPage_Click);
    Pagination.LastPage.Click += new ImageClickEventHandler(Pagination_LastPage_Click);
    Pagination.NextPage.Click += new ImageClickEventHandler(Pagination_NextPage_Click);
    Pagination.PreviousPage.Click += new ImageClickEventHandler(Pagination_PreviousPage_Click);
    Pagination.PageSizeButton.Click += new EventHandler(Pagination_PageSizeButton_Click);
    OrderSort1.SelectedIndexChanged += new EventHandler(OrderSort1_SelectedIndexChanged);
  }

  /// <summary>Reads the page of sales reps that PageIndex, PageSize and CurrentSortOrder give.</summary>
  public virtual void LoadData()
  {
    WhereClause wc = CreateWhereClause();
    // Example: 23 records at PageSize 10 give Math.Ceiling(2.3) = 3 pages, so the last PageIndex
    // is 2. With no records the result is -1, which the next check turns into 0.
    if (DisplayLastPage)
      PageIndex = Convert.ToInt32(Math.Ceiling(Convert.ToDouble(TotalRecords) / Convert.ToDouble(PageSize))) - 1;
    if (PageIndex < 0)
      PageIndex = 0;
    if (PageSize < 1)
      PageSize = 1;

    // This read and TotalRecords both use CreateWhereClause's unfiltered clause, so the row count
    // and the rows agree.
    DataSource = SalesRepTable.GetRecords(wc, CurrentSortOrder, PageIndex, PageSize);

    // A page past the end (e.g. after its last row was deleted) shows the last page instead.
    if (DataSource.Length == 0 && !DisplayLastPage)
    {
      // The recursion stops after one more call: DisplayLastPage is now true, so even an empty
      // table (PageIndex 0, no rows) does not recurse again.
      DisplayLastPage = true;
      LoadData();
    }
  }

  public virtual WhereClause CreateWhereClause()
  {
    // Clears any filter left on the shared table instance, so every count and read here covers all
    // sales reps.
    SalesRepTable.Instance.InnerFilter = null;
    return new WhereClause();
  }

  public override void DataBind()
  {
    base.DataBind();

    // Once the table is bound, the session copy that Control_Init used is dropped, so a later
    // return to the page starts from the defaults unless the state is saved again.
    ClearControlsFromSession();

    if (DataSource == null)
      return;

    BindPaginationControls();

    // The repeater creates one item per record, in order, so the row in item i receives
    // DataSource[i] through index.
    Repeater rep = (Repeater)MiscUtils.FindControlRecursively(this, "SalesRepTableControlRepeater");
    rep.DataSource = DataSource;
    rep.DataBind();
    int index = 0;
    foreach (RepeaterItem item in rep.Items)
    {
      SalesRepTableControlRow recCtl = (SalesRepTableControlRow)item.FindControl("SalesRepTableControlRow");
      recCtl.DataSource = DataSource[index];
      recCtl.DataBind();
      index += 1;
    }

    // The list is rebuilt on every bind and its earlier choice is selected again, so the chosen
    // sort is still shown after the reload.
    PopulateOrderSort1(MiscUtils.GetSelectedValue(OrderSort1, GetFromSession(OrderSort1)));
  }

  protected virtual void BindPaginationControls()
  {
    // With no rows the pager shows page 0; otherwise it shows PageIndex counted from 1, e.g. index
    // 2 as "3".
    Pagination.CurrentPage.Text = DataSource.Length > 0 ? (PageIndex + 1).ToString() : "0";
    Pagination.PageSize.Text = PageSize.ToString();
    Pagination.FirstPage.Enabled = PageIndex > 0;
    Pagination.PreviousPage.Enabled = PageIndex > 0;
    // Next and Last turn off on the last page: with 3 pages they work only for indexes 0 and 1.
    // With no records TotalPages is 0, so both stay off.
    Pagination.NextPage.Enabled = PageIndex < TotalPages - 1;
    Pagination.LastPage.Enabled = PageIndex < TotalPages - 1;
  }

  protected virtual void PopulateOrderSort1(string selectedValue)
  {
    OrderSort1.Items.Clear();
    // Each value is a column unique name and a direction separated by one space, the form
    // OrderSort1_SelectedIndexChanged splits. Captions may hold spaces ("First Name"); the column
    // names do not.
    OrderSort1.Items.Add(new ListItem(Page.ExpandResourceValue("{Txt:PleaseSelect}"), "--PLEASE_SELECT--"));
    OrderSort1.Items.Add(new ListItem(Page.ExpandResourceValue("Address {Txt:Ascending}"), "Address Asc"));
    OrderSort1.Items.Add(new ListItem(Page.ExpandResourceValue("Address {Txt:Descending}"), "Address Desc"));
    OrderSort1.Items.Add(new ListItem(Page.ExpandResourceValue("City {Txt:Ascending}"), "City Asc"));
    OrderSort1.Items.Add(new ListItem(Page.ExpandResourceValue("City {Txt:Descending}"), "City Desc"));
    OrderSort1.Items.Add(new ListItem(Page.ExpandResourceValue("Country {Txt:Ascending}"), "Country Asc"));
    OrderSort1.Items.Add(new ListItem(Page.ExpandResourceValue("Country {Txt:Descending}"), "Country Desc"));
    OrderSort1.Items.Add(new ListItem(Page.ExpandResourceValue("Extension {Txt:Ascending}"), "Extension Asc"));
    OrderSort1.Items.Add(new ListItem(Page.ExpandResourceValue("Extension {Txt:Descending}"), "Extension Desc"));
    OrderSort1.Items.Add(new ListItem(Page.ExpandResourceValue("First Name {Txt:Ascending}"), "FirstName Asc"));
    OrderSort1.Items.Add(new ListItem(Page.ExpandResourceValue("First Name {Txt:Descending}"), "FirstName Desc"));
    OrderSort1.Items.Add(new ListItem(Page.ExpandResourceValue("Home Phone {Txt:Ascending}"), "HomePhone Asc"));
    OrderSort1.Items.Add(new ListItem(Page.ExpandResourceValue("Home Phone {Txt:Descending}"), "HomePhone Desc"));
    OrderSort1.Items.Add(new ListItem(Page.ExpandResourceValue("Last Name {Txt:Ascending}"), "LastName Asc"));
    OrderSort1.Items.Add(new ListItem(Page.ExpandResourceValue("Last Name {Txt:Descending}"), "LastName Desc"));
    OrderSort1.Items.Add(new ListItem(Page.ExpandResourceValue("Postal Code {Txt:Ascending}"), "PostalCode Asc"));
    OrderSort1.Items.Add(new ListItem(Page.ExpandResourceValue("Postal Code {Txt:Descending}"), "PostalCode Desc"));
    OrderSort1.Items.Add(new ListItem(Page.ExpandResourceValue("Region {Txt:Ascending}"), "Region Asc"));
    OrderSort1.Items.Add(new ListItem(Page.ExpandResourceValue("Region {Txt:Descending}"), "Region Desc"));
    OrderSort1.Items.Add(new ListItem(Page.ExpandResourceValue("Title {Txt:Ascending}"), "Title Asc"));
    OrderSort1.Items.Add(new ListItem(Page.ExpandResourceValue("Title {Txt:Descending}"), "Title Desc"));
    MiscUtils.SetSelectedValue(OrderSort1, selectedValue);
  }

  protected virtual void Control_PreRender(object sender, EventArgs e)
  {
    try
    {
      // The reload runs inside one database transaction that the finally block ends, and a failure
      // shows as a browser alert instead of an error page.
      DbUtils.StartTransaction();
      // Reloads when a row or a sort or page control changed the data, unless an error is on the page.
      if (!Page.ErrorOnPage && (Page.IsPageRefresh || DataChanged || ResetData))
      {
        LoadData();
        DataBind();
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

  public virtual void Pagination_FirstPage_Click(object sender, ImageClickEventArgs args)
  {
    PageIndex = 0;
    DataChanged = true;
  }

  public virtual void Pagination_LastPage_Click(object sender, ImageClickEventArgs args)
  {
    // The index itself is worked out in LoadData from TotalRecords.
    DisplayLastPage = true;
    DataChanged = true;
  }

  public virtual void Pagination_NextPage_Click(object sender, ImageClickEventArgs args)
  {
    // Not capped here: a page past the end comes back empty from LoadData, which then falls back
    // to the last page.
    PageIndex += 1;
    DataChanged = true;
  }

  public virtual void Pagination_PreviousPage_Click(object sender, ImageClickEventArgs args)
  {
    // On the first page the click changes nothing and asks for no reload.
    if (PageIndex > 0)
    {
      PageIndex -= 1;
      DataChanged = true;
    }
  }

  /// <summary>Applies the page size and the page (from 1) that the user typed; text that is not a number is reported.</summary>
  public virtual void Pagination_PageSizeButton_Click(object sender, EventArgs args)
  {
    try
    {
      PageSize = Pagination.GetCurrentPageSize();
      // Example: typing 3 in the page box gives PageIndex 2.
      PageIndex = Convert.ToInt32(Pagination.CurrentPage.Text) - 1;
      DataChanged = true;
    }
    catch (Exception ex)
    {
      // ErrorOnPage keeps Control_PreRender from reloading, so the table stays as it was.
      Page.ErrorOnPage = true;
      MiscUtils.RegisterJScriptAlert(this, "BUTTON_CLICK_MESSAGE", ex.Message);
    }
  }

  /// <summary>Sorts by the chosen item, "Column Asc|Desc"; "--PLEASE_SELECT--" returns to the table's own order.</summary>
  protected virtual void OrderSort1_SelectedIndexChanged(object sender, EventArgs args)
  {
    // Example: "City Desc" splits into "City" and "Desc" and sorts by City descending;
    // "--PLEASE_SELECT--" has no space, gives one part, and so adds no column.
    string[] parts = OrderSort1.SelectedValue.Split(' ');
    BaseColumn col = SalesRepTable.GetColumnList().GetByUniqueName(parts[0]);
    // Reset drops the earlier sort, so only the newly chosen column orders the rows.
    CurrentSortOrder.Reset();
    if (col != null && parts.Length == 2)
      CurrentSortOrder.Add(col, parts[1] == "Desc" ? OrderByItem.OrderDir.Desc : OrderByItem.OrderDir.Asc);
    DataChanged = true;
  }

  protected override void SaveControlsToSession()
  {
    base.SaveControlsToSession();
    // Writes the same keys Control_Init reads, with the sort stored as XML and the page values as
    // text.
    SaveToSession(OrderSort1, OrderSort1.SelectedValue);
    if (CurrentSortOrder != null)
      SaveToSession(this, "Order_By", CurrentSortOrder.ToXmlString());
    SaveToSession(this, "Page_Index", PageIndex.ToString());
    SaveToSession(this, "Page_Size", PageSize.ToString());
  }

  protected override void ClearControlsFromSession()
  {
    base.ClearControlsFromSession();
    RemoveFromSession(OrderSort1);
    RemoveFromSession(this, "Order_By");
    RemoveFromSession(this, "Page_Index");
    RemoveFromSession(this, "Page_Size");
  }

  protected override void LoadViewState(object savedState)
  {
    base.LoadViewState(savedState);
    // A missing or empty sort falls back to the same default OrderBy as Control_Init; missing page
    // values keep what Control_Init set.
    string orderBy = (string)ViewState["SalesRepTableControl_OrderBy"];
    CurrentSortOrder = string.IsNullOrEmpty(orderBy) ? new OrderBy(true, false) : OrderBy.FromXmlString(orderBy);
    if (ViewState["Page_Index"] != null)
      PageIndex = (int)ViewState["Page_Index"];
    if (ViewState["Page_Size"] != null)
      PageSize = (int)ViewState["Page_Size"];
  }

  protected override object SaveViewState()
  {
    if (CurrentSortOrder != null)
      ViewState["SalesRepTableControl_OrderBy"] = CurrentSortOrder.ToXmlString();
    ViewState["Page_Index"] = PageIndex;
    ViewState["Page_Size"] = PageSize;
    return base.SaveViewState();
  }

  /// <summary>
  /// -1 marks "not counted yet"; 0 cannot serve as the marker because an empty table counts 0.
  /// </summary>
  private int _TotalRecords = -1;

  /// <summary>The number of sales reps, counted once per request.</summary>
  public int TotalRecords
  {
    get
    {
      if (_TotalRecords < 0)
        _TotalRecords = SalesRepTable.GetRecordCount(CreateWhereClause());
      return _TotalRecords;
    }
  }

  public int TotalPages
  {
    // Uses the current PageSize, e.g. 20 records at size 10 give exactly 2 pages.
    get { return Convert.ToInt32(Math.Ceiling(Convert.ToDouble(TotalRecords) / Convert.ToDouble(PageSize))); }
  }

  /// <summary>
  /// Not kept in ViewState, so it lasts for one request; the Last button or LoadData's fallback
  /// sets it.
  /// </summary>
  public bool DisplayLastPage { get; set; }

  public OrderBy CurrentSortOrder { get; set; }

  public SalesRepRecord[] DataSource
  {
    get { return (SalesRepRecord[])_DataSource; }
    set { _DataSource = value; }
  }

  public DropDownList OrderSort1
  {
    // Looked up by ID on every access rather than stored.
    get { return (DropDownList)MiscUtils.FindControlRecursively(this, "OrderSort1"); }
  }

  public IPaginationModern Pagination
  {
    get { return (IPaginationModern)MiscUtils.FindControlRecursively(this, "Pagination"); }
  }
}
}
