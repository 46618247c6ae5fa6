/*
 * Lists every product a page at a time, ticking those that the order of OrdersRecordControl
 * contains or that the user ticked since the last save, minus those unticked. Sort, page index and
 * page size live in view state and in session, and Control_Init reads the session values before
 * LoadViewState overrides them on postback. Paging and sort handlers only change state and set
 * DataChanged; Control_PreRender then calls LoadData and DataBind in one transaction. SaveData
 * requires the order to be stored already: it deletes the lines of products in the remove field,
 * adds lines for the add field, and empties both fields.
 */
#region "Imports"

using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

using BaseClasses.Data;
using BaseClasses.Utils;

using RESTfulAPI.Business;

#endregion

namespace RESTfulAPI.UI.Controls.Edit_Orders
{
/// <summary>
/// The product picker of the Edit Orders page (written from its rows and the products' table of Edit Categories): all
/// products, a page at a time, sorted by OrderSort1, each row's SelectRow1 ticked when the order has a line of the
/// product. A click on a tick box writes the row's "product key;order key" (URL-encoded) into the hidden field
/// _AddValuesProductsTableControl (ticked) or _RemoveValuesProductsTableControl (unticked) through the script
/// AddRemoveValuesForMTM; SaveData adds an order line (Order Details) for each product to add and deletes the line of
/// each product to remove.
/// </summary>
public class BaseProductsTableControl : BaseApplicationTableControl
{
  public BaseProductsTableControl()
  {
    this.Init += new EventHandler(Control_Init);
    this.Load += new EventHandler(Control_Load);
    this.PreRender += new EventHandler(Control_PreRender);
  }

  protected virtual void Control_Init(object sender, EventArgs e)
  {
    // Session values are used when present, otherwise an empty sort, page size "10" and page index
    // "0".
    if (InSession(this, "Order_By"))
      CurrentSortOrder = OrderBy.FromXmlString(GetFromSession(this, "Order_By", null));
    else
      CurrentSortOrder = new OrderBy(true, false);
    PageSize = Convert.ToInt32(GetFromSession(this, "Page_Size", "10"));
    PageIndex = Convert.ToInt32(GetFromSession(this, "Page_Index", "0"));
  }

  protected virtual void Control_Load(object sender, EventArgs e)
  {
    // The handlers are hooked at Load so that the pagination and sort controls already exist.
    Pagination.FirstPage.Click += new ImageClickEventHandler(Pagination_FirstPage_Click);
    Pagination.LastPage.Click += new ImageClickEventHandler(Pagination_LastPage_Click);
    Pagination.NextPage.Click += new ImageClickEventHandler(Pagination_NextPage_Click);
    Pagination.PreviousPage.Click += new ImageClickEventHandler(Pagination_PreviousPage_Click);
    Pagination.PageSizeButton.Click += new EventHandler(Pagination_PageSizeButton_Click);
    OrderSort1.SelectedIndexChanged += new EventHandler(OrderSort1_SelectedIndexChanged);
  }

  /// <summary>Reads the page of products that PageIndex, PageSize and CurrentSortOrder give.</summary>
  public virtual void LoadData()
  {
    WhereClause wc = CreateWhereClause();
    // For example, 23 products at 10 per page gives Ceiling(2.3) = 3, so index 2. With no products
    // this gives -1, which the next check turns into 0.
    if (DisplayLastPage)
      PageIndex = Convert.ToInt32(Math.Ceiling(Convert.ToDouble(TotalRecords) / Convert.ToDouble(PageSize))) - 1;
    if (PageIndex < 0)
      PageIndex = 0;
    if (PageSize < 1)
      PageSize = 1;
    DataSource = ProductsTable.GetRecords(wc, CurrentSortOrder, PageIndex, PageSize);
    // An empty page past the first (for example index 5 with 23 products) retries once as the last
    // page. DisplayLastPage is then true, so the recursion stops.
    if (DataSource.Length == 0 && !DisplayLastPage && PageIndex > 0)
    {
      DisplayLastPage = true;
      LoadData();
    }
  }

  public virtual WhereClause CreateWhereClause()
  {
    // No filter is applied, so every product is listed.
    ProductsTable.Instance.InnerFilter = null;
    return new WhereClause();
  }

  /// <summary>Binds the rows; a row is ticked when the order has the product, or the user ticked it and did not save yet.</summary>
  public override void DataBind()
  {
    // The session copies of sort and paging are dropped once the control binds;
    // SaveControlsToSession writes them again.
    base.DataBind();
    ClearControlsFromSession();
    if (DataSource == null)
      return;

    BindPaginationControls();

    // The ProductIDs of all the order's lines. An order that is not stored yet has none.
    List<string> ordered = new List<string>();
    OrdersRecord order = Order;
    if (order != null && order.IsCreated)
    {
      WhereClause wc = new WhereClause();
      wc.iAND(Order_DetailsTable.OrderID, BaseFilter.ComparisonOperator.EqualsTo, order.OrderID.ToString());
      foreach (Order_DetailsRecord line in Order_DetailsTable.GetRecords(wc, null, 0, int.MaxValue))
        ordered.Add(line.ProductID.ToString());
    }
    // The hidden fields keep pending ticks across paging. A product in the order but in the remove
    // field shows unticked; a product in both fields also shows unticked.
    List<string> toAdd = ProductIds(AddValues.Value);
    List<string> toRemove = ProductIds(RemoveValues.Value);

    Repeater rep = (Repeater)MiscUtils.FindControlRecursively(this, "ProductsTableControlRepeater");
    rep.DataSource = DataSource;
    rep.DataBind();
    int index = 0;
    // Rows are matched to DataSource by position, so the repeater's items must follow the array's
    // order.
    foreach (RepeaterItem item in rep.Items)
    {
      ProductsTableControlRow row = (ProductsTableControlRow)item.FindControl("ProductsTableControlRow");
      row.DataSource = DataSource[index];
      row.DataBind();
      string id = DataSource[index].ProductID.ToString();
      row.SelectRow1.Checked = (ordered.Contains(id) || toAdd.Contains(id)) && !toRemove.Contains(id);
      index += 1;
    }

    // The sort list is rebuilt keeping the posted selection, or the value saved in session when
    // nothing was posted.
    PopulateOrderSort1(MiscUtils.GetSelectedValue(OrderSort1, GetFromSession(OrderSort1)));
  }

  /// <summary>The order that OrdersRecordControl shows, or null.</summary>
  protected virtual OrdersRecord Order
  {
    get
    {
      // The as-cast gives null when no OrdersRecordControl exists, and then no order is used.
      OrdersRecordControl parent = MiscUtils.FindControlRecursively(Page, "OrdersRecordControl") as OrdersRecordControl;
      return parent == null ? null : parent.GetRecord();
    }
  }

  /// <summary>The ProductIDs of a hidden field's values ("product key;order key", URL-encoded, separated by commas).</summary>
  protected virtual List<string> ProductIds(string values)
  {
    List<string> ids = new List<string>();
    // A null field counts as empty, and empty pieces (such as after a trailing comma) are skipped.
    // For example, "12%3B1005" decodes to "12;1005" and gives "12"; an XML product key gives its
    // ProductID column value.
    foreach (string v in (values ?? "").Split(','))
    {
      if (v.Length == 0)
        continue;
      string productKey = HttpUtility.UrlDecode(v).Split(';')[0];
      ids.Add(KeyValue.IsXmlKey(productKey) ? KeyValue.XmlToKey(productKey).GetColumnValueString(ProductsTable.ProductID) : productKey);
    }
    return ids;
  }

  /// <summary>Adds a line of the order for each product ticked, deletes the order's line of each product unticked.</summary>
  public virtual void SaveData()
  {
    OrdersRecord order = Order;
    // An order not yet stored throws "Err:NoParentRecId"; the record control saves the order
    // before calling this.
    if (order == null || !order.IsCreated)
      throw new Exception(Page.GetResourceValue("Err:NoParentRecId", "RESTfulAPI"));
    string orderId = order.OrderID.ToString();
    foreach (string productId in ProductIds(RemoveValues.Value))
    {
      KeyValue key = new KeyValue();
      key.AddElement(Order_DetailsTable.OrderID.InternalName, orderId);
      key.AddElement(Order_DetailsTable.ProductID.InternalName, productId);
      // The existence check lets an unticked product without a line pass with nothing deleted.
      if (Order_DetailsTable.DoesRecordExist(key))
        Order_DetailsTable.DeleteRecord(key);
    }
    // Removals run first, so a product listed in both fields ends with a line.
    foreach (string productId in ProductIds(AddValues.Value))
    {
      KeyValue key = new KeyValue();
      key.AddElement(Order_DetailsTable.OrderID.InternalName, orderId);
      key.AddElement(Order_DetailsTable.ProductID.InternalName, productId);
      // An existing line is skipped, so repeated ids or lines already stored never make a second
      // line. The new line gets only OrderID and ProductID.
      if (Order_DetailsTable.DoesRecordExist(key))
        continue;
      Order_DetailsRecord line = new Order_DetailsRecord();
      line.Parse(orderId, Order_DetailsTable.OrderID);
      line.Parse(productId, Order_DetailsTable.ProductID);
      line.Save();
    }
    // Emptying the fields stops the same ticks from being applied again. The flags make PreRender
    // reload and rebind.
    AddValues.Value = "";
    RemoveValues.Value = "";
    DataChanged = true;
    ResetData = true;
  }

  /// <summary>Back to the first page in the order the session kept (the page was refreshed).</summary>
  public virtual void ResetControl()
  {
    // Called by the record control on a page refresh. The sort comes from session as in
    // Control_Init; the page size is left unchanged.
    OrderSort1.ClearSelection();
    if (InSession(this, "Order_By"))
      CurrentSortOrder = OrderBy.FromXmlString(GetFromSession(this, "Order_By", null));
    else
      CurrentSortOrder = new OrderBy(true, false);
    PageIndex = 0;
  }

  protected virtual void BindPaginationControls()
  {
    // The current page shows "0" for an empty page. With 3 pages, Next and Last are enabled at
    // index 0 or 1, but not at index 2.
    Pagination.CurrentPage.Text = DataSource.Length > 0 ? (PageIndex + 1).ToString() : "0";
    Pagination.PageSize.Text = PageSize.ToString();
    Pagination.FirstPage.Enabled = PageIndex > 0;
    Pagination.PreviousPage.Enabled = PageIndex > 0;
    Pagination.NextPage.Enabled = PageIndex < TotalPages - 1;
    Pagination.LastPage.Enabled = PageIndex < TotalPages - 1;
  }

  protected virtual void PopulateOrderSort1(string selectedValue)
  {
    // Item values are "Column Asc" or "Column Desc", where Column is a unique name in
    // ProductsTable's column list; OrderSort1_SelectedIndexChanged splits them on the space.
    OrderSort1.Items.Clear();
    OrderSort1.Items.Add(new ListItem(Page.ExpandResourceValue("{Txt:PleaseSelect}"), "--PLEASE_SELECT--"));
    OrderSort1.Items.Add(new ListItem(Page.ExpandResourceValue("Product Name {Txt:Ascending}"), "ProductName Asc"));
    OrderSort1.Items.Add(new ListItem(Page.ExpandResourceValue("Product Name {Txt:Descending}"), "ProductName Desc"));
    OrderSort1.Items.Add(new ListItem(Page.ExpandResourceValue("Supplier {Txt:Ascending}"), "SupplierID Asc"));
    OrderSort1.Items.Add(new ListItem(Page.ExpandResourceValue("Supplier {Txt:Descending}"), "SupplierID Desc"));
    OrderSort1.Items.Add(new ListItem(Page.ExpandResourceValue("Unit Price {Txt:Ascending}"), "UnitPrice Asc"));
    OrderSort1.Items.Add(new ListItem(Page.ExpandResourceValue("Unit Price {Txt:Descending}"), "UnitPrice Desc"));
    MiscUtils.SetSelectedValue(OrderSort1, selectedValue);
  }

  protected virtual void Control_PreRender(object sender, EventArgs e)
  {
    try
    {
      DbUtils.StartTransaction();
      // The same reload rule as the record control: it is skipped when an error is on the page.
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
    // The last page's index is computed in LoadData, which needs TotalRecords.
    DisplayLastPage = true;
    DataChanged = true;
  }

  public virtual void Pagination_NextPage_Click(object sender, ImageClickEventArgs args)
  {
    // No upper bound is checked here; LoadData turns a page past the end into the last page.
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
      // The typed page counts from 1. Text that is not a number throws, and ErrorOnPage then stops
      // the PreRender reload.
      PageIndex = Convert.ToInt32(Pagination.CurrentPage.Text) - 1;
      DataChanged = true;
    }
    catch (Exception ex)
    {
      Page.ErrorOnPage = true;
      MiscUtils.RegisterJScriptAlert(this, "BUTTON_CLICK_MESSAGE", ex.Message);
    }
  }

  protected virtual void OrderSort1_SelectedIndexChanged(object sender, EventArgs args)
  {
    // "--PLEASE_SELECT--" splits into one part and matches no column, so the sort is left empty. A
    // column name that is not found does the same.
    string[] parts = OrderSort1.SelectedValue.Split(' ');
    BaseColumn col = ProductsTable.GetColumnList().GetByUniqueName(parts[0]);
    CurrentSortOrder.Reset();
    if (col != null && parts.Length == 2)
      CurrentSortOrder.Add(col, parts[1] == "Desc" ? OrderByItem.OrderDir.Desc : OrderByItem.OrderDir.Asc);
    DataChanged = true;
  }

  protected override void SaveControlsToSession()
  {
    base.SaveControlsToSession();
    // These values are what Control_Init and ResetControl read on a later request.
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
    // On postback these override the session values that Control_Init read; an empty sort falls
    // back to new OrderBy(true, false).
    string orderBy = (string)ViewState["ProductsTableControl_OrderBy"];
    CurrentSortOrder = string.IsNullOrEmpty(orderBy) ? new OrderBy(true, false) : OrderBy.FromXmlString(orderBy);
    if (ViewState["Page_Index"] != null)
      PageIndex = (int)ViewState["Page_Index"];
    if (ViewState["Page_Size"] != null)
      PageSize = (int)ViewState["Page_Size"];
  }

  protected override object SaveViewState()
  {
    if (CurrentSortOrder != null)
      ViewState["ProductsTableControl_OrderBy"] = CurrentSortOrder.ToXmlString();
    // Stored as int and cast back to int in LoadViewState.
    ViewState["Page_Index"] = PageIndex;
    ViewState["Page_Size"] = PageSize;
    return base.SaveViewState();
  }

  /// <summary>
  /// -1 means not counted yet; the count is kept for the life of this control instance.
  /// </summary>
  private int _TotalRecords = -1;

  /// <summary>The number of products, counted once per request.</summary>
  public int TotalRecords
  {
    get
    {
      if (_TotalRecords < 0)
        _TotalRecords = ProductsTable.GetRecordCount(CreateWhereClause());
      return _TotalRecords;
    }
  }

  public int TotalPages
  {
    // For example, 23 products at 10 per page give 3 pages, and 0 products give 0 pages.
    get { return Convert.ToInt32(Math.Ceiling(Convert.ToDouble(TotalRecords) / Convert.ToDouble(PageSize))); }
  }

  /// <summary>
  /// Not persisted: it is set by the Last click or by LoadData's retry within one request.
  /// </summary>
  public bool DisplayLastPage { get; set; }

  public OrderBy CurrentSortOrder { get; set; }

  public ProductsRecord[] DataSource
  {
    get { return (ProductsRecord[])_DataSource; }
    set { _DataSource = value; }
  }

  /// <summary>
  /// The hidden fields are found with FindControl in this control's naming container, not by the
  /// recursive search used for the other controls.
  /// </summary>
  public HtmlInputHidden AddValues { get { return (HtmlInputHidden)FindControl("_AddValuesProductsTableControl"); } }
  public HtmlInputHidden RemoveValues { get { return (HtmlInputHidden)FindControl("_RemoveValuesProductsTableControl"); } }
  public DropDownList OrderSort1 { get { return (DropDownList)MiscUtils.FindControlRecursively(this, "OrderSort1"); } }
  public IPaginationModern Pagination { get { return (IPaginationModern)MiscUtils.FindControlRecursively(this, "Pagination"); } }
}
}
