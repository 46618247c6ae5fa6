/*
 * Shows an order's lines as an editable, sortable, paged grid and saves them with the order. Init
 * restores sort order and paging from the session, and on postbacks ViewState then overrides them.
 * The button and dropdown handlers wired in Load only change PageIndex, AddNewRecord,
 * DisplayLastPage, the sort order or DeletedRecordIds, and then set DataChanged. PreRender then
 * reloads and binds inside a transaction. Lines marked for deletion stay hidden, tracked in
 * DeletedRecordIds across postbacks, until SaveData deletes them. Unsaved new lines survive each
 * reload because LoadData and AddNewRecords rebuild them from what was typed.
 */
#region "Imports"

using System;
using System.Collections;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using BaseClasses.Data;
using BaseClasses.Utils;

using RESTfulAPI.Business;

#endregion

namespace RESTfulAPI.UI.Controls.Add_Orders
{
/// <summary>
/// The order lines' grid of the Add Orders page (written from its rows and the products' grid of Add Categories):
/// the lines of the order that OrdersRecordControl shows, edited in place; Add adds a blank line, Delete hides the
/// checked lines (and a row's delete button its line) until SaveData deletes them; sorted by OrderSort1, paged by
/// Pagination. Each line is an Order_DetailsTableControlRow of Order_DetailsTableControlRepeater.
/// </summary>
public class BaseOrder_DetailsTableControl : BaseApplicationTableControl
{
  /// <summary>
  /// Init, Load and PreRender drive the grid's whole cycle; the constructor only hooks them up.
  /// </summary>
  public BaseOrder_DetailsTableControl()
  {
    this.Init += new EventHandler(Control_Init);
    this.Load += new EventHandler(Control_Load);
    this.PreRender += new EventHandler(Control_PreRender);
  }

  protected virtual void Control_Init(object sender, EventArgs e)
  {
    // On a first visit these session values are the only source; on postbacks LoadViewState runs
    // after Init and replaces them with the ViewState copies.
    if (InSession(this, "Order_By"))
      CurrentSortOrder = OrderBy.FromXmlString(GetFromSession(this, "Order_By", null));
    else
      CurrentSortOrder = new OrderBy(true, false);
    PageSize = Convert.ToInt32(GetFromSession(this, "Page_Size", "10"));
    PageIndex = Convert.ToInt32(GetFromSession(this, "Page_Index", "0"));
  }

  protected virtual void Control_Load(object sender, EventArgs e)
  {
    // Handlers are attached again on every request because the event wiring is not kept across
    // postbacks; without it the buttons would do nothing.
    HttpContext.Current.Session["AppRelativeVirtualPath"] = Page.AppRelativeVirtualPath;
    DeleteButton.Attributes.Add("onClick", "return (confirm(\"" + Page.GetResourceValue("DeleteConfirm", "RESTfulAPI") + "\"));");
    Pagination.FirstPage.Click += new ImageClickEventHandler(Pagination_FirstPage_Click);
    Pagination.LastPage.Click += new ImageClickEventHandler(Pagination_LastPage_Click);
    Pagination.NextPage.Click += new ImageClickEventHandler(Pagination_NextPage_Click);
    Pagination.PreviousPage.Click += new ImageClickEventHandler(Pagination_PreviousPage_Click);
    Pagination.PageSizeButton.Click += new EventHandler(Pagination_PageSizeButton_Click);
    AddButton.Click += new ImageClickEventHandler(AddButton_Click);
    DeleteButton.Click += new ImageClickEventHandler(DeleteButton_Click);
    OrderSort1.SelectedIndexChanged += new EventHandler(OrderSort1_SelectedIndexChanged);
  }

  /// <summary>
  /// Reads the page of the order's lines (none while the order is not stored), keeping what the user typed in the
  /// rows when a line is being added, and puts the new blank lines first.
  /// </summary>
  public virtual void LoadData()
  {
    // A clause with RunQuery false means the order is not stored yet, so only blank new lines can
    // be shown.
    WhereClause wc = CreateWhereClause();
    if (wc != null && !wc.RunQuery)
    {
      DataSource = new Order_DetailsRecord[0];
      AddNewRecords();
      _TotalRecords = 0;
      return;
    }
    // Last page from the count, e.g. 23 lines at 10 per page gives Ceiling(2.3) - 1 = 2; with no
    // lines the result -1 is clamped to 0 below.
    if (DisplayLastPage)
      PageIndex = Convert.ToInt32(Math.Ceiling(Convert.ToDouble(TotalRecords) / Convert.ToDouble(PageSize))) - 1;
    if (PageIndex < 0)
      PageIndex = 0;
    if (PageSize < 1)
      PageSize = 1;

    // While a line is being added the grid does not query again: the stored rows on screen keep
    // their typed values, and their UI data lines up with DataSource by index.
    if (AddNewRecord > 0)
    {
      List<Order_DetailsRecord> shown = new List<Order_DetailsRecord>();
      foreach (Order_DetailsTableControlRow row in GetRecordControls())
      {
        if (!row.IsNewRecord)
        {
          row.DataSource = row.GetRecord();
          row.GetUIData();
          shown.Add(row.DataSource);
          UIData.Add(row.PreservedUIData());
        }
      }
      DataSource = shown.ToArray();
    }
    else
    {
      DataSource = Order_DetailsTable.GetRecords(wc, CurrentSortOrder, PageIndex, PageSize);
    }

    // A page past the end, for instance after its last lines were deleted, switches to the last
    // page and reloads once; DisplayLastPage stops further recursion.
    if (DbUtils.GetCreatedRecords(DataSource).Length == 0 && !DisplayLastPage && PageIndex > 0)
    {
      DisplayLastPage = true;
      LoadData();
    }
    else
      AddNewRecords();
  }

  /// <summary>The lines of the order that OrdersRecordControl shows; no query while that order is not stored.</summary>
  public virtual WhereClause CreateWhereClause()
  {
    // The shared table instance's filter is cleared so that only the order filter below applies.
    Order_DetailsTable.Instance.InnerFilter = null;
    WhereClause wc = new WhereClause();
    OrdersRecordControl parent = MiscUtils.FindControlRecursively(Page, "OrdersRecordControl") as OrdersRecordControl;
    if (parent == null || parent.GetRecord() == null || !parent.GetRecord().IsCreated)
    {
      wc.RunQuery = false;
      return wc;
    }
    // The key is also kept in the session as XML, e.g. one OrderID element, for other pages to
    // read.
    string orderId = parent.GetRecord().OrderID.ToString();
    wc.iAND(Order_DetailsTable.OrderID, BaseFilter.ComparisonOperator.EqualsTo, orderId);
    KeyValue kv = new KeyValue();
    kv.AddElement(Order_DetailsTable.OrderID.InternalName, orderId);
    HttpContext.Current.Session["Order_DetailsTableControlWhereClause"] = kv.ToXmlString();
    return wc;
  }

  public override void DataBind()
  {
    base.DataBind();
    ClearControlsFromSession();
    if (DataSource == null)
      return;

    BindPaginationControls();

    // Repeater items are matched to DataSource and UIData by position, so AddNewRecords must put
    // lines and their UI data at the front in the same order.
    Repeater rep = (Repeater)MiscUtils.FindControlRecursively(this, "Order_DetailsTableControlRepeater");
    rep.DataSource = DataSource;
    rep.DataBind();
    int index = 0;
    foreach (RepeaterItem item in rep.Items)
    {
      Order_DetailsTableControlRow row = (Order_DetailsTableControlRow)item.FindControl("Order_DetailsTableControlRow");
      row.DataSource = DataSource[index];
      if (UIData.Count > index)
        row.PreviousUIData = UIData[index];
      row.DataBind();
      // Lines marked for deletion are still bound but hidden, so SaveData can find and delete
      // them.
      row.Visible = !InDeletedRecordIds(row);
      index += 1;
    }

    // The sort dropdown keeps its posted choice, or the session copy, when its items are rebuilt.
    PopulateOrderSort1(MiscUtils.GetSelectedValue(OrderSort1, GetFromSession(OrderSort1)));
    SetFormulaControls();
  }

  /// <summary>The grid shows no totals: nothing to recompute when a line is hidden.</summary>
  public virtual void SetFormulaControls()
  {
  }

  /// <summary>Back to the first page in the order the session kept (the page was refreshed).</summary>
  public virtual void ResetControl()
  {
    // The session sort order is read again, as in Control_Init, so a refresh gives the same order
    // as a first visit.
    OrderSort1.ClearSelection();
    if (InSession(this, "Order_By"))
      CurrentSortOrder = OrderBy.FromXmlString(GetFromSession(this, "Order_By", null));
    else
      CurrentSortOrder = new OrderBy(true, false);
    PageIndex = 0;
  }

  /// <summary>Deletes the lines marked for deletion and saves the others (each under the order); then reloads.</summary>
  public virtual void SaveData()
  {
    // Hidden lines not in DeletedRecordIds are neither saved nor deleted; this covers new lines
    // whose delete only hid them.
    foreach (Order_DetailsTableControlRow row in GetRecordControls())
    {
      if (InDeletedRecordIds(row))
        row.Delete();
      else if (row.Visible)
        row.SaveData();
    }
    // These flags make PreRender reload the lines from the database, and the loop below stops
    // unsaved rows from being rebuilt as new.
    DataChanged = true;
    ResetData = true;
    foreach (Order_DetailsTableControlRow row in GetRecordControls())
      row.IsNewRecord = false;
    DeletedRecordIds = null;
  }

  protected virtual void BindPaginationControls()
  {
    // The page number shows "0" when the page has no stored line; e.g. PageIndex 1 of 3 pages
    // enables Next and Last because 1 < 2.
    Pagination.CurrentPage.Text = DbUtils.GetCreatedRecords(DataSource).Length > 0 ? (PageIndex + 1).ToString() : "0";
    Pagination.PageSize.Text = PageSize.ToString();
    Pagination.FirstPage.Enabled = PageIndex > 0;
    Pagination.PreviousPage.Enabled = PageIndex > 0;
    Pagination.NextPage.Enabled = PageIndex < TotalPages - 1;
    Pagination.LastPage.Enabled = PageIndex < TotalPages - 1;
  }

  /// <summary>Keeps the new lines being typed (unless the grid reloads afresh) and adds AddNewRecord blank ones, first.</summary>
  protected virtual void AddNewRecords()
  {
    List<Order_DetailsRecord> added = new List<Order_DetailsRecord>();
    List<Hashtable> addedUIData = new List<Hashtable>();
    // ResetData means a fresh reload, which drops the new lines being typed.
    if (!ResetData)
    {
      foreach (Order_DetailsTableControlRow row in GetRecordControls())
      {
        if (row.Visible && row.IsNewRecord)
        {
          Order_DetailsRecord rec = new Order_DetailsRecord();
          // Only fields with text are parsed, so an empty field keeps the new record's default.
          if (row.Amount.Text != "")
            rec.Parse(row.Amount.Text, Order_DetailsTable.Amount);
          if (row.Discount.Text != "")
            rec.Parse(row.Discount.Text, Order_DetailsTable.Discount);
          if (MiscUtils.IsValueSelected(row.ProductID))
            rec.Parse(row.ProductID.SelectedItem.Value, Order_DetailsTable.ProductID);
          if (row.Quantity.Text != "")
            rec.Parse(row.Quantity.Text, Order_DetailsTable.Quantity);
          if (row.UnitPrice.Text != "")
            rec.Parse(row.UnitPrice.Text, Order_DetailsTable.UnitPrice);
          added.Add(rec);
          addedUIData.Add(row.PreservedUIData());
        }
      }
    }
    // Blank lines go in front of the kept new lines: with two typed new lines and AddNewRecord 1
    // the order is blank, new1, new2, then the stored lines.
    for (int i = 1; i <= AddNewRecord; i++)
    {
      added.Insert(0, new Order_DetailsRecord());
      addedUIData.Insert(0, new Hashtable());
    }
    // Reset so the next reload does not add blanks again.
    AddNewRecord = 0;
    if (added.Count > 0)
    {
      added.AddRange(DataSource);
      DataSource = added.ToArray();
    }
    if (addedUIData.Count > 0)
      UIData.InsertRange(0, addedUIData);
  }

  /// <summary>Marks the stored line of the row for deletion at the next SaveData (a new line has nothing to delete).</summary>
  public void AddToDeletedRecordIds(Order_DetailsTableControlRow rec)
  {
    if (rec.IsNewRecord)
      return;
    // Ids are kept as a comma-separated list of bracketed keys, e.g. "[k1],[k2]".
    if (DeletedRecordIds != null && DeletedRecordIds.Length > 0)
      DeletedRecordIds += ",";
    DeletedRecordIds += "[" + rec.RecordUniqueId + "]";
  }

  protected virtual bool InDeletedRecordIds(Order_DetailsTableControlRow rec)
  {
    if (DeletedRecordIds == null || DeletedRecordIds.Length == 0)
      return false;
    // A key is looked up with its brackets so that it can match only a whole entry.
    return DeletedRecordIds.IndexOf("[" + rec.RecordUniqueId + "]") >= 0;
  }

  public string DeletedRecordIds { get; set; }

  /// <summary>
  /// Each value is "Column Direction" because OrderSort1_SelectedIndexChanged splits it on the
  /// space.
  /// </summary>
  protected virtual void PopulateOrderSort1(string selectedValue)
  {
    OrderSort1.Items.Clear();
    OrderSort1.Items.Add(new ListItem(Page.ExpandResourceValue("{Txt:PleaseSelect}"), "--PLEASE_SELECT--"));
    OrderSort1.Items.Add(new ListItem(Page.ExpandResourceValue("Product {Txt:Ascending}"), "ProductID Asc"));
    OrderSort1.Items.Add(new ListItem(Page.ExpandResourceValue("Product {Txt:Descending}"), "ProductID Desc"));
    OrderSort1.Items.Add(new ListItem(Page.ExpandResourceValue("Unit Price {Txt:Ascending}"), "UnitPrice Asc"));
    OrderSort1.Items.Add(new ListItem(Page.ExpandResourceValue("Unit Price {Txt:Descending}"), "UnitPrice Desc"));
    OrderSort1.Items.Add(new ListItem(Page.ExpandResourceValue("Quantity {Txt:Ascending}"), "Quantity Asc"));
    OrderSort1.Items.Add(new ListItem(Page.ExpandResourceValue("Quantity {Txt:Descending}"), "Quantity Desc"));
    OrderSort1.Items.Add(new ListItem(Page.ExpandResourceValue("Discount {Txt:Ascending}"), "Discount Asc"));
    OrderSort1.Items.Add(new ListItem(Page.ExpandResourceValue("Discount {Txt:Descending}"), "Discount Desc"));
    OrderSort1.Items.Add(new ListItem(Page.ExpandResourceValue("Amount {Txt:Ascending}"), "Amount Asc"));
    OrderSort1.Items.Add(new ListItem(Page.ExpandResourceValue("Amount {Txt:Descending}"), "Amount Desc"));
    MiscUtils.SetSelectedValue(OrderSort1, selectedValue);
  }

  protected virtual void Control_PreRender(object sender, EventArgs e)
  {
    try
    {
      DbUtils.StartTransaction();
      // No reload after an error, so the user's input and the message stay on screen.
      if (!Page.ErrorOnPage && (Page.IsPageRefresh || DataChanged || ResetData))
      {
        LoadData();
        DataBind();
      }
    }
    catch (Exception ex)
    {
      // Any failure in loading or binding is shown as a browser alert, and the transaction is
      // still ended.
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
    // The last page is worked out in LoadData from the count, not here.
    DisplayLastPage = true;
    DataChanged = true;
  }

  public virtual void Pagination_NextPage_Click(object sender, ImageClickEventArgs args)
  {
    // There is no upper bound check here; BindPaginationControls disables Next on the last page.
    PageIndex += 1;
    DataChanged = true;
  }

  public virtual void Pagination_PreviousPage_Click(object sender, ImageClickEventArgs args)
  {
    if (PageIndex > 0)
    {
      PageIndex -= 1;
      DataChanged = true;
    }
  }

  public virtual void Pagination_PageSizeButton_Click(object sender, EventArgs args)
  {
    try
    {
      PageSize = Pagination.GetCurrentPageSize();
      // The page box is 1-based and PageIndex is 0-based; text that is not a number sets
      // ErrorOnPage, which skips the reload in PreRender.
      PageIndex = Convert.ToInt32(Pagination.CurrentPage.Text) - 1;
      DataChanged = true;
    }
    catch (Exception ex)
    {
      Page.ErrorOnPage = true;
      MiscUtils.RegisterJScriptAlert(this, "BUTTON_CLICK_MESSAGE", ex.Message);
    }
  }

  public virtual void AddButton_Click(object sender, ImageClickEventArgs args)
  {
    AddNewRecord = 1;
    DataChanged = true;
  }

  /// <summary>Hides the checked lines until the order is saved; "Err:NoRecSelected" when none is checked.</summary>
  public virtual void DeleteButton_Click(object sender, ImageClickEventArgs args)
  {
    try
    {
      // On a page refresh the same post arrives again, so the checked rows are not marked a second
      // time.
      if (!Page.IsPageRefresh)
      {
        List<Order_DetailsTableControlRow> selected = new List<Order_DetailsTableControlRow>();
        foreach (Order_DetailsTableControlRow row in GetRecordControls())
          if (row.SelectRow1 != null && row.SelectRow1.Checked)
            selected.Add(row);
        if (selected.Count == 0)
          throw new Exception(Page.GetResourceValue("Err:NoRecSelected", "RESTfulAPI"));
        foreach (Order_DetailsTableControlRow row in selected)
        {
          AddToDeletedRecordIds(row);
          row.Visible = false;
          // The box is cleared so that a later delete does not pick up the hidden row again.
          row.SelectRow1.Checked = false;
        }
        SetFormulaControls();
      }
    }
    catch (Exception ex)
    {
      Page.ErrorOnPage = true;
      MiscUtils.RegisterJScriptAlert(this, "BUTTON_CLICK_MESSAGE", ex.Message);
    }
  }

  protected virtual void OrderSort1_SelectedIndexChanged(object sender, EventArgs args)
  {
    // "--PLEASE_SELECT--" splits into one part, so no column is added and the sort order is left
    // empty after Reset.
    string[] parts = OrderSort1.SelectedValue.Split(' ');
    BaseColumn col = Order_DetailsTable.GetColumnList().GetByUniqueName(parts[0]);
    CurrentSortOrder.Reset();
    if (col != null && parts.Length == 2)
      CurrentSortOrder.Add(col, parts[1] == "Desc" ? OrderByItem.OrderDir.Desc : OrderByItem.OrderDir.Asc);
    DataChanged = true;
  }

  public virtual Order_DetailsTableControlRow[] GetRecordControls()
  {
    List<Order_DetailsTableControlRow> rows = new List<Order_DetailsTableControlRow>();
    // Rows are found by control id anywhere under the grid, in page order.
    foreach (Control c in MiscUtils.FindControlsRecursively(this, "Order_DetailsTableControlRow"))
      rows.Add((Order_DetailsTableControlRow)c);
    return rows.ToArray();
  }

  protected override void SaveControlsToSession()
  {
    base.SaveControlsToSession();
    SaveToSession(OrderSort1, OrderSort1.SelectedValue);
    if (CurrentSortOrder != null)
      SaveToSession(this, "Order_By", CurrentSortOrder.ToXmlString());
    SaveToSession(this, "Page_Index", PageIndex.ToString());
    SaveToSession(this, "Page_Size", PageSize.ToString());
    // These session copies last only until the next DataBind, which clears them.
    SaveToSession(this, "DeletedRecordIds", DeletedRecordIds);
  }

  protected override void ClearControlsFromSession()
  {
    base.ClearControlsFromSession();
    RemoveFromSession(OrderSort1);
    RemoveFromSession(this, "Order_By");
    RemoveFromSession(this, "Page_Index");
    RemoveFromSession(this, "Page_Size");
    RemoveFromSession(this, "DeletedRecordIds");
  }

  protected override void LoadViewState(object savedState)
  {
    base.LoadViewState(savedState);
    string orderBy = (string)ViewState["Order_DetailsTableControl_OrderBy"];
    // Without a stored sort order the grid uses the same default OrderBy as Control_Init.
    CurrentSortOrder = string.IsNullOrEmpty(orderBy) ? new OrderBy(true, false) : OrderBy.FromXmlString(orderBy);
    if (ViewState["Page_Index"] != null)
      PageIndex = (int)ViewState["Page_Index"];
    if (ViewState["Page_Size"] != null)
      PageSize = (int)ViewState["Page_Size"];
    DeletedRecordIds = (string)ViewState["DeletedRecordIds"];
  }

  protected override object SaveViewState()
  {
    if (CurrentSortOrder != null)
      ViewState["Order_DetailsTableControl_OrderBy"] = CurrentSortOrder.ToXmlString();
    ViewState["Page_Index"] = PageIndex;
    ViewState["Page_Size"] = PageSize;
    // Keeping the deleted ids in ViewState lets lines hidden over several postbacks be deleted
    // together when the order is saved.
    ViewState["DeletedRecordIds"] = DeletedRecordIds;
    return base.SaveViewState();
  }

  /// <summary>
  /// -1 means not yet counted; LoadData sets 0 directly when there is no query.
  /// </summary>
  private int _TotalRecords = -1;

  /// <summary>The number of the order's stored lines, counted once per request.</summary>
  public int TotalRecords
  {
    get
    {
      if (_TotalRecords < 0)
      {
        WhereClause wc = CreateWhereClause();
        _TotalRecords = wc.RunQuery ? Order_DetailsTable.GetRecordCount(wc) : 0;
      }
      return _TotalRecords;
    }
  }

  public int TotalPages
  {
    // E.g. 0 lines give 0 pages, so both Next and Last are disabled.
    get { return Convert.ToInt32(Math.Ceiling(Convert.ToDouble(TotalRecords) / Convert.ToDouble(PageSize))); }
  }

  public bool DisplayLastPage { get; set; }

  public OrderBy CurrentSortOrder { get; set; }

  public Order_DetailsRecord[] DataSource
  {
    get { return (Order_DetailsRecord[])_DataSource; }
    set { _DataSource = value; }
  }

  /// <summary>
  /// Controls are looked up by id on each access rather than held in fields.
  /// </summary>
  public ImageButton AddButton { get { return (ImageButton)MiscUtils.FindControlRecursively(this, "AddButton"); } }
  public ImageButton DeleteButton { get { return (ImageButton)MiscUtils.FindControlRecursively(this, "DeleteButton"); } }
  public DropDownList OrderSort1 { get { return (DropDownList)MiscUtils.FindControlRecursively(this, "OrderSort1"); } }
  public IPaginationModern Pagination { get { return (IPaginationModern)MiscUtils.FindControlRecursively(this, "Pagination"); } }
}
}
