#region "Imports"

using System;
using System.Web.UI;
using System.Web.UI.WebControls;

using BaseClasses.Data;
using BaseClasses.Utils;

using RESTfulAPI.Business;

#endregion

namespace RESTfulAPI.UI.Controls.Edit_Products
{
/// <summary>
/// The orders that include the product of the Edit Products page (those with an order line of it), a page at a time,
/// sorted by the OrderSort1 list, each shown by an OrdersTableControlRow of OrdersTableControlRepeater. They are shown,
/// not edited: an order is not the product's to add or delete.
/// </summary>
public class BaseOrdersTableControl : BaseApplicationTableControl
{
  public BaseOrdersTableControl()
  {
    this.Init += new EventHandler(Control_Init);
    this.Load += new EventHandler(Control_Load);
    this.PreRender += new EventHandler(Control_PreRender);
  }

  /// <summary>The defaults of sort and page; on postback LoadViewState replaces them.</summary>
  protected virtual void Control_Init(object sender, EventArgs e)
  {
    CurrentSortOrder = new OrderBy(true, false);
    PageSize = 10;
    PageIndex = 0;
  }

  protected virtual void Control_Load(object sender, EventArgs e)
  {
    Pagination.FirstPage.Click += new ImageClickEventHandler(Pagination_FirstPage_Click);
    Pagination.LastPage.Click += new ImageClickEventHandler(Pagination_LastPage_Click);
    Pagination.NextPage.Click += new ImageClickEventHandler(Pagination_NextPage_Click);
    Pagination.PreviousPage.Click += new ImageClickEventHandler(Pagination_PreviousPage_Click);
    Pagination.PageSizeButton.Click += new EventHandler(Pagination_PageSizeButton_Click);
    OrderSort1.SelectedIndexChanged += new EventHandler(OrderSort1_SelectedIndexChanged);
  }

  /// <summary>Reads the page of the orders that PageIndex, PageSize and CurrentSortOrder give.</summary>
  public virtual void LoadData()
  {
    WhereClause wc = CreateWhereClause();
    if (!wc.RunQuery)
    {
      DataSource = new OrdersRecord[0];
      return;
    }
    if (DisplayLastPage)
      PageIndex = TotalPages - 1;
    if (PageIndex < 0)
      PageIndex = 0;
    if (PageSize < 1)
      PageSize = 1;

    DataSource = OrdersTable.GetRecords(wc, CurrentSortOrder, PageIndex, PageSize);

    // A page past the end shows the last page instead.
    if (DataSource.Length == 0 && !DisplayLastPage)
    {
      DisplayLastPage = true;
      LoadData();
    }
  }

  /// <summary>
  /// The orders with an order line of the page's product (a join through Order_Details); RunQuery is false when the
  /// page has no stored product.
  /// </summary>
  public virtual WhereClause CreateWhereClause()
  {
    OrdersTable.Instance.InnerFilter = null;
    WhereClause wc = new WhereClause();
    ProductsRecordControl parentCtl = MiscUtils.FindControlRecursively(Page, "ProductsRecordControl") as ProductsRecordControl;
    ProductsRecord product = parentCtl == null ? null : parentCtl.GetRecord();
    if (product != null && product.IsCreated)
      wc.AddFilter(new JoinFilter(OrdersTable.OrderID, Order_DetailsTable.OrderID, Order_DetailsTable.ProductID, product.ProductID.ToString()), CompoundFilter.CompoundingOperators.And);
    else
      wc.RunQuery = false;
    return wc;
  }

  public override void DataBind()
  {
    base.DataBind();

    if (DataSource == null)
      return;

    BindPaginationControls();

    Repeater rep = (Repeater)MiscUtils.FindControlRecursively(this, "OrdersTableControlRepeater");
    rep.DataSource = DataSource;
    rep.DataBind();
    int index = 0;
    foreach (RepeaterItem item in rep.Items)
    {
      OrdersTableControlRow recCtl = (OrdersTableControlRow)item.FindControl("OrdersTableControlRow");
      recCtl.DataSource = DataSource[index];
      recCtl.DataBind();
      index += 1;
    }

    PopulateOrderSort1(MiscUtils.GetSelectedValue(OrderSort1, null));
  }

  /// <summary>Back to the table's own order and its first page.</summary>
  public virtual void ResetControl()
  {
    OrderSort1.ClearSelection();
    CurrentSortOrder = new OrderBy(true, false);
    PageIndex = 0;
  }

  protected virtual void BindPaginationControls()
  {
    Pagination.CurrentPage.Text = DataSource.Length > 0 ? (PageIndex + 1).ToString() : "0";
    Pagination.PageSize.Text = PageSize.ToString();
    Pagination.FirstPage.Enabled = PageIndex > 0;
    Pagination.PreviousPage.Enabled = PageIndex > 0;
    Pagination.NextPage.Enabled = PageIndex < TotalPages - 1;
    Pagination.LastPage.Enabled = PageIndex < TotalPages - 1;
  }

  protected virtual void PopulateOrderSort1(string selectedValue)
  {
    OrderSort1.Items.Clear();
    OrderSort1.Items.Add(new ListItem(Page.ExpandResourceValue("{Txt:PleaseSelect}"), "--PLEASE_SELECT--"));
    OrderSort1.Items.Add(new ListItem(Page.ExpandResourceValue("Customer {Txt:Ascending}"), "CustomerID Asc"));
    OrderSort1.Items.Add(new ListItem(Page.ExpandResourceValue("Customer {Txt:Descending}"), "CustomerID Desc"));
    OrderSort1.Items.Add(new ListItem(Page.ExpandResourceValue("Order Date {Txt:Ascending}"), "OrderDate Asc"));
    OrderSort1.Items.Add(new ListItem(Page.ExpandResourceValue("Order Date {Txt:Descending}"), "OrderDate Desc"));
    OrderSort1.Items.Add(new ListItem(Page.ExpandResourceValue("Shipped Date {Txt:Ascending}"), "ShippedDate Asc"));
    OrderSort1.Items.Add(new ListItem(Page.ExpandResourceValue("Shipped Date {Txt:Descending}"), "ShippedDate Desc"));
    OrderSort1.Items.Add(new ListItem(Page.ExpandResourceValue("Ship Name {Txt:Ascending}"), "ShipName Asc"));
    OrderSort1.Items.Add(new ListItem(Page.ExpandResourceValue("Ship Name {Txt:Descending}"), "ShipName Desc"));
    OrderSort1.Items.Add(new ListItem(Page.ExpandResourceValue("Ship City {Txt:Ascending}"), "ShipCity Asc"));
    OrderSort1.Items.Add(new ListItem(Page.ExpandResourceValue("Ship City {Txt:Descending}"), "ShipCity Desc"));
    OrderSort1.Items.Add(new ListItem(Page.ExpandResourceValue("Ship Country {Txt:Ascending}"), "ShipCountry Asc"));
    OrderSort1.Items.Add(new ListItem(Page.ExpandResourceValue("Ship Country {Txt:Descending}"), "ShipCountry Desc"));
    MiscUtils.SetSelectedValue(OrderSort1, selectedValue);
  }

  protected virtual void Control_PreRender(object sender, EventArgs e)
  {
    try
    {
      DbUtils.StartTransaction();
      // Reloads when a sort or page control changed, unless an error is on the page.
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
    DisplayLastPage = true;
    DataChanged = true;
  }

  public virtual void Pagination_NextPage_Click(object sender, ImageClickEventArgs args)
  {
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

  /// <summary>Applies the page size and the page (from 1) that the user typed; text that is not a number is reported.</summary>
  public virtual void Pagination_PageSizeButton_Click(object sender, EventArgs args)
  {
    try
    {
      PageSize = Pagination.GetCurrentPageSize();
      PageIndex = Convert.ToInt32(Pagination.CurrentPage.Text) - 1;
      DataChanged = true;
    }
    catch (Exception ex)
    {
      Page.ErrorOnPage = true;
      MiscUtils.RegisterJScriptAlert(this, "BUTTON_CLICK_MESSAGE", ex.Message);
    }
  }

  /// <summary>Sorts by the chosen item, "Column Asc|Desc"; "--PLEASE_SELECT--" returns to the table's own order.</summary>
  protected virtual void OrderSort1_SelectedIndexChanged(object sender, EventArgs args)
  {
    string[] parts = OrderSort1.SelectedValue.Split(' ');
    BaseColumn col = OrdersTable.GetColumnList().GetByUniqueName(parts[0]);
    CurrentSortOrder.Reset();
    if (col != null && parts.Length == 2)
      CurrentSortOrder.Add(col, parts[1] == "Desc" ? OrderByItem.OrderDir.Desc : OrderByItem.OrderDir.Asc);
    DataChanged = true;
  }

  protected override void LoadViewState(object savedState)
  {
    base.LoadViewState(savedState);
    string orderBy = (string)ViewState["OrdersTableControl_OrderBy"];
    CurrentSortOrder = string.IsNullOrEmpty(orderBy) ? new OrderBy(true, false) : OrderBy.FromXmlString(orderBy);
    if (ViewState["Page_Index"] != null)
      PageIndex = (int)ViewState["Page_Index"];
    if (ViewState["Page_Size"] != null)
      PageSize = (int)ViewState["Page_Size"];
  }

  protected override object SaveViewState()
  {
    ViewState["OrdersTableControl_OrderBy"] = CurrentSortOrder.ToXmlString();
    ViewState["Page_Index"] = PageIndex;
    ViewState["Page_Size"] = PageSize;
    return base.SaveViewState();
  }

  private int _TotalRecords = -1;

  /// <summary>The number of the orders that include the product, counted once per request.</summary>
  public int TotalRecords
  {
    get
    {
      if (_TotalRecords < 0)
      {
        WhereClause wc = CreateWhereClause();
        _TotalRecords = wc.RunQuery ? OrdersTable.GetRecordCount(wc) : 0;
      }
      return _TotalRecords;
    }
  }

  public int TotalPages
  {
    get { return Convert.ToInt32(Math.Ceiling(Convert.ToDouble(TotalRecords) / Convert.ToDouble(PageSize))); }
  }

  public bool DisplayLastPage { get; set; }

  public OrderBy CurrentSortOrder { get; set; }

  public OrdersRecord[] DataSource
  {
    get { return (OrdersRecord[])_DataSource; }
    set { _DataSource = value; }
  }

  public DropDownList OrderSort1
  {
    get { return (DropDownList)MiscUtils.FindControlRecursively(this, "OrderSort1"); }
  }

  public IPaginationModern Pagination
  {
    get { return (IPaginationModern)MiscUtils.FindControlRecursively(this, "Pagination"); }
  }
}
}
