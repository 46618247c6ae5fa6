#region "Imports"

using System;
using System.Collections;
using System.Collections.Generic;
using System.Web.UI;
using System.Web.UI.WebControls;

using BaseClasses.Data;
using BaseClasses.Utils;

using RESTfulAPI.Business;

#endregion

namespace RESTfulAPI.UI.Controls.Add_Products
{
/// <summary>
/// The order lines of the product on the Add Products form (written from its callers and the products tables of the
/// category pages): the lines of the page's product, a page at a time, sorted by the OrderSort1 list; AddButton adds
/// blank rows, DeleteButton hides the checked rows, and SaveData deletes those and saves the others.
/// </summary>
public class BaseOrder_DetailsTableControl : BaseApplicationTableControl
{
  public BaseOrder_DetailsTableControl()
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
    // If the confirm box is cancelled, the click does not post back.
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
  /// Reads the page of the product's lines (none while the product is not stored), keeping the rows being added with
  /// what the user entered in them.
  /// </summary>
  public virtual void LoadData()
  {
    WhereClause wc = CreateWhereClause();
    if (!wc.RunQuery)
    {
      DataSource = new Order_DetailsRecord[0];
      AddNewRecords();
      _TotalRecords = 0;
      return;
    }

    if (DisplayLastPage)
      PageIndex = TotalPages - 1;
    if (PageIndex < 0)
      PageIndex = 0;
    if (PageSize < 1)
      PageSize = 1;

    if (AddNewRecord > 0)
    {
      // After the Add button the stored rows on the page stay as they are, with what the user typed in them.
      List<Order_DetailsRecord> recList = new List<Order_DetailsRecord>();
      foreach (Order_DetailsTableControlRow recCtl in GetRecordControls())
      {
        if (!recCtl.IsNewRecord)
        {
          recCtl.DataSource = recCtl.GetRecord();
          recCtl.GetUIData();
          recList.Add(recCtl.DataSource);
          UIData.Add(recCtl.PreservedUIData());
        }
      }
      DataSource = recList.ToArray();
    }
    else
    {
      DataSource = Order_DetailsTable.GetRecords(wc, CurrentSortOrder, PageIndex, PageSize);
    }

    // A page past the end (e.g. after its last rows were deleted) shows the last page instead.
    if (DbUtils.GetCreatedRecords(DataSource).Length == 0 && !DisplayLastPage)
    {
      DisplayLastPage = true;
      LoadData();
    }
    else
      AddNewRecords();
  }

  /// <summary>The new rows still shown, with what the user entered in them, then AddNewRecord blank rows, go first.</summary>
  protected virtual void AddNewRecords()
  {
    List<Order_DetailsRecord> newRecords = new List<Order_DetailsRecord>();
    List<Hashtable> newUIData = new List<Hashtable>();
    if (!ResetData)
    {
      foreach (Order_DetailsTableControlRow recCtl in GetRecordControls())
      {
        if (recCtl.Visible && recCtl.IsNewRecord)
        {
          newRecords.Add(new Order_DetailsRecord());
          newUIData.Add(recCtl.PreservedUIData());
        }
      }
    }
    for (int i = 0; i < AddNewRecord; i++)
    {
      newRecords.Insert(0, new Order_DetailsRecord());
      newUIData.Insert(0, new Hashtable());
    }
    AddNewRecord = 0;

    newRecords.AddRange(DataSource);
    DataSource = newRecords.ToArray();
    UIData.InsertRange(0, newUIData);
  }

  /// <summary>The lines of the page's product; RunQuery is false while the product is not stored.</summary>
  public virtual WhereClause CreateWhereClause()
  {
    Order_DetailsTable.Instance.InnerFilter = null;
    WhereClause wc = new WhereClause();
    ProductsRecordControl parentCtl = MiscUtils.FindControlRecursively(Page, "ProductsRecordControl") as ProductsRecordControl;
    if (parentCtl != null && parentCtl.GetRecord() != null && parentCtl.GetRecord().IsCreated)
      wc.iAND(Order_DetailsTable.ProductID, BaseFilter.ComparisonOperator.EqualsTo, parentCtl.GetRecord().ProductID.ToString());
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

    Repeater rep = (Repeater)MiscUtils.FindControlRecursively(this, "Order_DetailsTableControlRepeater");
    rep.DataSource = DataSource;
    rep.DataBind();
    int index = 0;
    foreach (RepeaterItem item in rep.Items)
    {
      Order_DetailsTableControlRow recCtl = (Order_DetailsTableControlRow)item.FindControl("Order_DetailsTableControlRow");
      recCtl.DataSource = DataSource[index];
      if (UIData.Count > index)
        recCtl.PreviousUIData = UIData[index];
      recCtl.DataBind();
      // Rows awaiting deletion stay hidden until the page is saved.
      recCtl.Visible = !InDeletedRecordIds(recCtl);
      index += 1;
    }

    PopulateOrderSort1(MiscUtils.GetSelectedValue(OrderSort1, null));
    SetFormulaControls();
  }

  /// <summary>The lines have no formulas; the rows call it when one is hidden.</summary>
  public virtual void SetFormulaControls()
  {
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
    Pagination.CurrentPage.Text = DbUtils.GetCreatedRecords(DataSource).Length > 0 ? (PageIndex + 1).ToString() : "0";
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
    OrderSort1.Items.Add(new ListItem(Page.ExpandResourceValue("Order {Txt:Ascending}"), "OrderID Asc"));
    OrderSort1.Items.Add(new ListItem(Page.ExpandResourceValue("Order {Txt:Descending}"), "OrderID Desc"));
    OrderSort1.Items.Add(new ListItem(Page.ExpandResourceValue("Quantity {Txt:Ascending}"), "Quantity Asc"));
    OrderSort1.Items.Add(new ListItem(Page.ExpandResourceValue("Quantity {Txt:Descending}"), "Quantity Desc"));
    OrderSort1.Items.Add(new ListItem(Page.ExpandResourceValue("Unit Price {Txt:Ascending}"), "UnitPrice Asc"));
    OrderSort1.Items.Add(new ListItem(Page.ExpandResourceValue("Unit Price {Txt:Descending}"), "UnitPrice Desc"));
    OrderSort1.Items.Add(new ListItem(Page.ExpandResourceValue("Discount {Txt:Ascending}"), "Discount Asc"));
    OrderSort1.Items.Add(new ListItem(Page.ExpandResourceValue("Discount {Txt:Descending}"), "Discount Desc"));
    OrderSort1.Items.Add(new ListItem(Page.ExpandResourceValue("Amount {Txt:Ascending}"), "Amount Asc"));
    OrderSort1.Items.Add(new ListItem(Page.ExpandResourceValue("Amount {Txt:Descending}"), "Amount Desc"));
    MiscUtils.SetSelectedValue(OrderSort1, selectedValue);
  }

  /// <summary>Deletes the lines hidden for deletion, saves the rows shown, and reloads.</summary>
  public virtual void SaveData()
  {
    foreach (Order_DetailsTableControlRow recCtl in GetRecordControls())
    {
      if (InDeletedRecordIds(recCtl))
        recCtl.Delete();
      else if (recCtl.Visible)
        recCtl.SaveData();
    }

    DataChanged = true;
    ResetData = true;

    // After saving every row is a stored one, and nothing awaits deletion.
    foreach (Order_DetailsTableControlRow recCtl in GetRecordControls())
      recCtl.IsNewRecord = false;
    DeletedRecordIds = null;
  }

  protected virtual void Control_PreRender(object sender, EventArgs e)
  {
    try
    {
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

  public virtual void AddButton_Click(object sender, ImageClickEventArgs args)
  {
    AddNewRecord = 1;
    DataChanged = true;
  }

  /// <summary>Hides the checked rows; the stored ones are deleted when the page is saved. None checked is reported.</summary>
  public virtual void DeleteButton_Click(object sender, ImageClickEventArgs args)
  {
    try
    {
      if (Page.IsPageRefresh)
        return;
      List<Order_DetailsTableControlRow> selected = new List<Order_DetailsTableControlRow>();
      foreach (Order_DetailsTableControlRow recCtl in GetRecordControls())
        if (recCtl.Visible && recCtl.SelectRow1.Checked)
          selected.Add(recCtl);
      if (selected.Count == 0)
        throw new Exception(Page.GetResourceValue("Err:NoRecSelected", "RESTfulAPI"));
      foreach (Order_DetailsTableControlRow recCtl in selected)
      {
        AddToDeletedRecordIds(recCtl);
        recCtl.Visible = false;
        recCtl.SelectRow1.Checked = false;
      }
      SetFormulaControls();
    }
    catch (Exception ex)
    {
      Page.ErrorOnPage = true;
      MiscUtils.RegisterJScriptAlert(this, "BUTTON_CLICK_MESSAGE", ex.Message);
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
    BaseColumn col = Order_DetailsTable.GetColumnList().GetByUniqueName(parts[0]);
    CurrentSortOrder.Reset();
    if (col != null && parts.Length == 2)
      CurrentSortOrder.Add(col, parts[1] == "Desc" ? OrderByItem.OrderDir.Desc : OrderByItem.OrderDir.Asc);
    DataChanged = true;
  }

  /// <summary>Marks a stored row for deletion at the next save, as "[key]" in a comma-separated list.</summary>
  public void AddToDeletedRecordIds(Order_DetailsTableControlRow rec)
  {
    if (rec.IsNewRecord)
      return;
    if (DeletedRecordIds != null && DeletedRecordIds.Length > 0)
      DeletedRecordIds += ",";
    DeletedRecordIds += "[" + rec.RecordUniqueId + "]";
  }

  protected virtual bool InDeletedRecordIds(Order_DetailsTableControlRow rec)
  {
    return DeletedRecordIds != null && DeletedRecordIds.IndexOf("[" + rec.RecordUniqueId + "]") >= 0;
  }

  public string DeletedRecordIds { get; set; }

  /// <summary>The rows of the page, shown or hidden.</summary>
  public virtual Order_DetailsTableControlRow[] GetRecordControls()
  {
    List<Order_DetailsTableControlRow> rows = new List<Order_DetailsTableControlRow>();
    foreach (Control c in MiscUtils.FindControlsRecursively(this, "Order_DetailsTableControlRow"))
      rows.Add((Order_DetailsTableControlRow)c);
    return rows.ToArray();
  }

  protected override void LoadViewState(object savedState)
  {
    base.LoadViewState(savedState);
    string orderBy = (string)ViewState["Order_DetailsTableControl_OrderBy"];
    CurrentSortOrder = string.IsNullOrEmpty(orderBy) ? new OrderBy(true, false) : OrderBy.FromXmlString(orderBy);
    if (ViewState["Page_Index"] != null)
      PageIndex = (int)ViewState["Page_Index"];
    if (ViewState["Page_Size"] != null)
      PageSize = (int)ViewState["Page_Size"];
    DeletedRecordIds = (string)ViewState["DeletedRecordIds"];
  }

  protected override object SaveViewState()
  {
    ViewState["Order_DetailsTableControl_OrderBy"] = CurrentSortOrder.ToXmlString();
    ViewState["Page_Index"] = PageIndex;
    ViewState["Page_Size"] = PageSize;
    ViewState["DeletedRecordIds"] = DeletedRecordIds;
    return base.SaveViewState();
  }

  private int _TotalRecords = -1;

  /// <summary>The number of the product's lines, counted once per request.</summary>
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
    get { return Convert.ToInt32(Math.Ceiling(Convert.ToDouble(TotalRecords) / Convert.ToDouble(PageSize))); }
  }

  public bool DisplayLastPage { get; set; }

  public OrderBy CurrentSortOrder { get; set; }

  public Order_DetailsRecord[] DataSource
  {
    get { return (Order_DetailsRecord[])_DataSource; }
    set { _DataSource = value; }
  }

  public ImageButton AddButton
  {
    get { return (ImageButton)MiscUtils.FindControlRecursively(this, "AddButton"); }
  }

  public ImageButton DeleteButton
  {
    get { return (ImageButton)MiscUtils.FindControlRecursively(this, "DeleteButton"); }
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
