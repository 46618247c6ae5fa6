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

namespace RESTfulAPI.UI.Controls.Edit_Suppliers
{
/// <summary>
/// The grid of the supplier's products on the Edit Suppliers form (written from its rows and the same grid of the Edit
/// Categories form): the products of the page's SuppliersRecordControl (none while the supplier is not stored), rows
/// added by AddButton, checked rows deleted by DeleteButton when the page saves, sorted by OrderSort1, paged by
/// Pagination; each product is a ProductsTableControlRow of ProductsTableControlRepeater.
/// </summary>
public class BaseProductsTableControl : BaseApplicationTableControl
{
  public BaseProductsTableControl()
  {
    this.Init += new EventHandler(Control_Init);
    this.Load += new EventHandler(Control_Load);
    this.PreRender += new EventHandler(Control_PreRender);
  }

  /// <summary>Sort and page come from the session when the user left the page for another one, else the defaults.</summary>
  protected virtual void Control_Init(object sender, EventArgs e)
  {
    if (InSession(this, "Order_By"))
      CurrentSortOrder = OrderBy.FromXmlString(GetFromSession(this, "Order_By", null));
    else
      CurrentSortOrder = new OrderBy(true, false);
    PageSize = Convert.ToInt32(GetFromSession(this, "Page_Size", "10"));
    PageIndex = Convert.ToInt32(GetFromSession(this, "Page_Index", "0"));
  }

  protected virtual void Control_Load(object sender, EventArgs e)
  {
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
  /// Reads the page of the supplier's products, then puts the new rows (those the user is filling in, and the blank
  /// ones AddButton asked for) on top. After AddButton the stored rows come from the rows shown, with what the user
  /// typed in them.
  /// </summary>
  public virtual void LoadData()
  {
    WhereClause wc = CreateWhereClause();
    if (wc != null && !wc.RunQuery)
    {
      // no stored supplier: no stored products, only new rows
      DataSource = new ProductsRecord[0];
      AddNewRecords();
      return;
    }
    if (DisplayLastPage)
      PageIndex = Convert.ToInt32(Math.Ceiling(Convert.ToDouble(TotalRecords) / Convert.ToDouble(PageSize))) - 1;
    if (PageIndex < 0)
      PageIndex = 0;
    if (PageSize < 1)
      PageSize = 1;

    if (AddNewRecord > 0)
    {
      List<ProductsRecord> recList = new List<ProductsRecord>();
      foreach (ProductsTableControlRow recControl in GetRecordControls())
      {
        if (!recControl.IsNewRecord)
        {
          recControl.DataSource = recControl.GetRecord();
          recControl.GetUIData();
          recList.Add(recControl.DataSource);
          UIData.Add(recControl.PreservedUIData());
        }
      }
      DataSource = recList.ToArray();
    }
    else
    {
      DataSource = ProductsTable.GetRecords(CreateCompoundJoinFilter(), wc, CurrentSortOrder, PageIndex, PageSize);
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

  public virtual CompoundFilter CreateCompoundJoinFilter()
  {
    return new CompoundFilter();
  }

  /// <summary>The products of the page's supplier; RunQuery is false while the supplier is not stored.</summary>
  public virtual WhereClause CreateWhereClause()
  {
    ProductsTable.Instance.InnerFilter = null;
    WhereClause wc = new WhereClause();
    SuppliersRecordControl parentRecordControl = MiscUtils.FindControlRecursively(Page, "SuppliersRecordControl") as SuppliersRecordControl;
    if (parentRecordControl != null && parentRecordControl.GetRecord() != null && parentRecordControl.GetRecord().IsCreated)
      wc.iAND(ProductsTable.SupplierID, BaseFilter.ComparisonOperator.EqualsTo, parentRecordControl.GetRecord().SupplierID.ToString());
    else
      wc.RunQuery = false;
    return wc;
  }

  /// <summary>Keeps the new rows that are shown, with what the user typed, and adds the blank rows AddButton asked for.</summary>
  protected virtual void AddNewRecords()
  {
    List<ProductsRecord> newRecordList = new List<ProductsRecord>();
    List<Hashtable> newRecordListUIData = new List<Hashtable>();
    if (!ResetData)
    {
      foreach (ProductsTableControlRow recControl in GetRecordControls())
      {
        // a new row hidden by its delete button is dropped
        if (recControl.Visible && recControl.IsNewRecord)
        {
          ProductsRecord rec = new ProductsRecord();
          rec.Discontinued = recControl.Discontinued.Checked;
          if (MiscUtils.IsValueSelected(recControl.CategoryID))
            rec.Parse(recControl.CategoryID.SelectedItem.Value, ProductsTable.CategoryID);
          ParseIfGiven(rec, recControl.ProductName, ProductsTable.ProductName);
          ParseIfGiven(rec, recControl.QuantityPerUnit, ProductsTable.QuantityPerUnit);
          ParseIfGiven(rec, recControl.ReorderLevel, ProductsTable.ReorderLevel);
          ParseIfGiven(rec, recControl.UnitPrice, ProductsTable.UnitPrice);
          ParseIfGiven(rec, recControl.UnitsInStock, ProductsTable.UnitsInStock);
          ParseIfGiven(rec, recControl.UnitsOnOrder, ProductsTable.UnitsOnOrder);
          newRecordList.Add(rec);
          newRecordListUIData.Add(recControl.PreservedUIData());
        }
      }
    }
    for (int i = 0; i < AddNewRecord; i++)
    {
      newRecordList.Insert(0, new ProductsRecord());
      newRecordListUIData.Insert(0, new Hashtable());
    }
    AddNewRecord = 0;

    if (newRecordList.Count > 0)
    {
      newRecordList.AddRange(DataSource);
      DataSource = newRecordList.ToArray();
      UIData.InsertRange(0, newRecordListUIData);
    }
  }

  private static void ParseIfGiven(ProductsRecord rec, TextBox box, BaseColumn col)
  {
    if (box.Text != "")
      rec.Parse(box.Text, col);
  }

  public override void DataBind()
  {
    base.DataBind();

    ClearControlsFromSession();

    if (DataSource == null)
      return;

    Page.PregetDfkaRecords(ProductsTable.CategoryID, DataSource);
    BindPaginationControls();

    Repeater rep = (Repeater)MiscUtils.FindControlRecursively(this, "ProductsTableControlRepeater");
    rep.DataSource = DataSource;
    rep.DataBind();
    int index = 0;
    foreach (RepeaterItem item in rep.Items)
    {
      ProductsTableControlRow recCtl = (ProductsTableControlRow)item.FindControl("ProductsTableControlRow");
      recCtl.DataSource = DataSource[index];
      if (UIData.Count > index)
        recCtl.PreviousUIData = UIData[index];
      recCtl.DataBind();
      // rows waiting for the save to delete them stay hidden
      recCtl.Visible = !InDeletedRecordIds(recCtl);
      index += 1;
    }

    PopulateOrderSort1(MiscUtils.GetSelectedValue(OrderSort1, GetFromSession(OrderSort1)));
    SetFormulaControls();
  }

  /// <summary>The grid shows no totals; called when rows are hidden.</summary>
  public virtual void SetFormulaControls()
  {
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
    string[] captions = { "Category", "Discontinued", "Product Name", "Quantity Per Unit", "Reorder Level", "Unit Price", "Units In Stock", "Units On Order" };
    string[] columns = { "CategoryID", "Discontinued", "ProductName", "QuantityPerUnit", "ReorderLevel", "UnitPrice", "UnitsInStock", "UnitsOnOrder" };
    for (int i = 0; i < columns.Length; i++)
    {
      OrderSort1.Items.Add(new ListItem(Page.ExpandResourceValue(captions[i] + " {Txt:Ascending}"), columns[i] + " Asc"));
      OrderSort1.Items.Add(new ListItem(Page.ExpandResourceValue(captions[i] + " {Txt:Descending}"), columns[i] + " Desc"));
    }
    MiscUtils.SetSelectedValue(OrderSort1, selectedValue);
  }

  /// <summary>The sort the session kept (else the table's own order), from the first page; asked on a page refresh.</summary>
  public virtual void ResetControl()
  {
    OrderSort1.ClearSelection();
    if (InSession(this, "Order_By"))
      CurrentSortOrder = OrderBy.FromXmlString(GetFromSession(this, "Order_By", null));
    else
      CurrentSortOrder = new OrderBy(true, false);
    PageIndex = 0;
  }

  /// <summary>Deletes the rows marked for deletion, saves the other rows shown, and forgets the marks.</summary>
  public virtual void SaveData()
  {
    ProductsTableControlRow[] recordControls = GetRecordControls();
    foreach (ProductsTableControlRow recCtl in recordControls)
    {
      if (InDeletedRecordIds(recCtl))
        recCtl.Delete();
      else if (recCtl.Visible)
        recCtl.SaveData();
    }
    DataChanged = true;
    ResetData = true;
    foreach (ProductsTableControlRow recCtl in recordControls)
      recCtl.IsNewRecord = false;
    DeletedRecordIds = null;
  }

  /// <summary>Marks a stored row for deletion when the page saves ("[key],[key]"); a new row has nothing to delete.</summary>
  public void AddToDeletedRecordIds(ProductsTableControlRow rec)
  {
    if (rec.IsNewRecord)
      return;
    if (DeletedRecordIds != null && DeletedRecordIds.Length > 0)
      DeletedRecordIds += ",";
    DeletedRecordIds += "[" + rec.RecordUniqueId + "]";
  }

  protected virtual bool InDeletedRecordIds(ProductsTableControlRow rec)
  {
    return DeletedRecordIds != null && DeletedRecordIds.IndexOf("[" + rec.RecordUniqueId + "]") >= 0;
  }

  /// <summary>The stored rows the user deleted, to be deleted when the page saves.</summary>
  public string DeletedRecordIds { get; set; }

  /// <summary>Hides the checked rows; the stored ones are deleted when the page saves.</summary>
  public virtual void DeleteSelectedRecords(bool deferDeletion)
  {
    ProductsTableControlRow[] selectedList = GetSelectedRecordControls();
    if (selectedList.Length == 0)
      throw new Exception(Page.GetResourceValue("Err:NoRecSelected", "RESTfulAPI"));
    foreach (ProductsTableControlRow recControl in selectedList)
    {
      if (deferDeletion)
      {
        AddToDeletedRecordIds(recControl);
        recControl.Visible = false;
        recControl.SelectRow1.Checked = false;
      }
      else
      {
        recControl.Delete();
        DataChanged = true;
        ResetData = true;
      }
    }
  }

  public virtual ProductsTableControlRow[] GetSelectedRecordControls()
  {
    List<ProductsTableControlRow> selected = new List<ProductsTableControlRow>();
    foreach (ProductsTableControlRow recControl in GetRecordControls())
      if (recControl.SelectRow1 != null && recControl.SelectRow1.Checked)
        selected.Add(recControl);
    return selected.ToArray();
  }

  public virtual ProductsTableControlRow[] GetRecordControls()
  {
    List<ProductsTableControlRow> list = new List<ProductsTableControlRow>();
    foreach (Control c in MiscUtils.FindControlsRecursively(this, "ProductsTableControlRow"))
      list.Add((ProductsTableControlRow)c);
    return list.ToArray();
  }

  protected virtual void Control_PreRender(object sender, EventArgs e)
  {
    try
    {
      DbUtils.StartTransaction();
      // Reloads when a row, a button or a sort or page control changed the data, unless an error is on the page.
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

  public virtual void DeleteButton_Click(object sender, ImageClickEventArgs args)
  {
    try
    {
      if (!Page.IsPageRefresh)
      {
        DeleteSelectedRecords(true);
        SetFormulaControls();
      }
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
    BaseColumn col = ProductsTable.GetColumnList().GetByUniqueName(parts[0]);
    CurrentSortOrder.Reset();
    if (col != null && parts.Length == 2)
      CurrentSortOrder.Add(col, parts[1] == "Desc" ? OrderByItem.OrderDir.Desc : OrderByItem.OrderDir.Asc);
    DataChanged = true;
  }

  protected override void SaveControlsToSession()
  {
    base.SaveControlsToSession();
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
    string orderBy = (string)ViewState["ProductsTableControl_OrderBy"];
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
      ViewState["ProductsTableControl_OrderBy"] = CurrentSortOrder.ToXmlString();
    ViewState["Page_Index"] = PageIndex;
    ViewState["Page_Size"] = PageSize;
    ViewState["DeletedRecordIds"] = DeletedRecordIds;
    return base.SaveViewState();
  }

  private int _TotalRecords = -1;

  /// <summary>The number of the supplier's stored products, counted once per request.</summary>
  public int TotalRecords
  {
    get
    {
      if (_TotalRecords < 0)
      {
        WhereClause wc = CreateWhereClause();
        _TotalRecords = wc.RunQuery ? ProductsTable.GetRecordCount(CreateCompoundJoinFilter(), wc) : 0;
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

  public ProductsRecord[] DataSource
  {
    get { return (ProductsRecord[])_DataSource; }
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
