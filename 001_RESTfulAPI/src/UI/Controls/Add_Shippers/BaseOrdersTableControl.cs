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

namespace RESTfulAPI.UI.Controls.Add_Shippers
{
/// <summary>
/// The orders grid of the Add Shippers form (written from the same grid of the Edit Shippers form): the orders that
/// the page's shipper ships (none while the shipper is not stored) and the rows being added, each an
/// OrdersTableControlRow of OrdersTableControlRepeater. Add adds a blank row, Delete hides the checked rows; SaveData,
/// called by the shipper's SaveData, saves the rows and deletes the stored ones that were hidden.
/// </summary>
public class BaseOrdersTableControl : BaseApplicationTableControl
{
  public BaseOrdersTableControl()
  {
    this.Load += new EventHandler(Control_Load);
    this.PreRender += new EventHandler(Control_PreRender);
  }

  protected virtual void Control_Load(object sender, EventArgs e)
  {
    DeleteButton.Attributes.Add("onClick", "return (confirm(\"" + Page.GetResourceValue("DeleteConfirm", "RESTfulAPI") + "\"));");
    AddButton.Click += new ImageClickEventHandler(AddButton_Click);
    DeleteButton.Click += new ImageClickEventHandler(DeleteButton_Click);
  }

  /// <summary>The shipper's orders (in key order), after the rows being added.</summary>
  public virtual void LoadData()
  {
    WhereClause wc = CreateWhereClause();
    if (wc.RunQuery)
      DataSource = OrdersTable.GetRecords(wc, new OrderBy(true, false), 0, 0);
    else
      DataSource = new OrdersRecord[0];
    AddNewRecords();
  }

  /// <summary>The orders shipped by the shipper of the page's ShippersRecordControl; none runs while it is not stored.</summary>
  public virtual WhereClause CreateWhereClause()
  {
    OrdersTable.Instance.InnerFilter = null;
    WhereClause wc = new WhereClause();
    ShippersRecordControl parent = MiscUtils.FindControlRecursively(Page, "ShippersRecordControl") as ShippersRecordControl;
    if (parent != null && parent.GetRecord() != null && parent.GetRecord().IsCreated)
      wc.iAND(OrdersTable.ShipVia, BaseFilter.ComparisonOperator.EqualsTo, parent.GetRecord().ShipperID.ToString());
    else
      wc.RunQuery = false;
    return wc;
  }

  /// <summary>
  /// Puts before the records the rows being added that are still shown, with what the user entered in them, and
  /// AddNewRecord blank rows before those.
  /// </summary>
  protected virtual void AddNewRecords()
  {
    List<OrdersRecord> records = new List<OrdersRecord>();
    List<Hashtable> uiData = new List<Hashtable>();
    if (!ResetData)
    {
      foreach (OrdersTableControlRow row in GetRecordControls())
      {
        if (row.Visible && row.IsNewRecord)
        {
          records.Add(new OrdersRecord());
          uiData.Add(row.PreservedUIData());
        }
      }
    }
    for (int i = 1; i <= AddNewRecord; i++)
    {
      records.Insert(0, new OrdersRecord());
      uiData.Insert(0, new Hashtable());
    }
    AddNewRecord = 0;
    records.AddRange(DataSource);
    DataSource = records.ToArray();
    UIData.Clear();
    UIData.AddRange(uiData);
  }

  public override void DataBind()
  {
    base.DataBind();

    if (DataSource == null)
      return;

    Repeater rep = (Repeater)MiscUtils.FindControlRecursively(this, "OrdersTableControlRepeater");
    rep.DataSource = DataSource;
    rep.DataBind();
    int index = 0;
    foreach (RepeaterItem item in rep.Items)
    {
      OrdersTableControlRow row = (OrdersTableControlRow)item.FindControl("OrdersTableControlRow");
      row.DataSource = DataSource[index];
      if (UIData.Count > index)
        row.PreviousUIData = UIData[index];
      row.DataBind();
      row.Visible = !InDeletedRecordIds(row);
      index += 1;
    }
  }

  /// <summary>Nothing to reset: the grid keeps no sort or page.</summary>
  public virtual void ResetControl()
  {
  }

  /// <summary>Deletes the stored rows that were hidden, saves the rows shown, and reloads the grid.</summary>
  public virtual void SaveData()
  {
    foreach (OrdersTableControlRow row in GetRecordControls())
    {
      if (InDeletedRecordIds(row))
        row.Delete();
      else if (row.Visible)
        row.SaveData();
    }
    DataChanged = true;
    ResetData = true;
    foreach (OrdersTableControlRow row in GetRecordControls())
      row.IsNewRecord = false;
    DeletedRecordIds = null;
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
        DeleteSelectedRecords(true);
    }
    catch (Exception ex)
    {
      Page.ErrorOnPage = true;
      MiscUtils.RegisterJScriptAlert(this, "BUTTON_CLICK_MESSAGE", ex.Message);
    }
  }

  /// <summary>
  /// Hides the checked rows; deferred, a stored one is deleted when the page saves, else at once. No row checked is
  /// an error.
  /// </summary>
  public virtual void DeleteSelectedRecords(bool deferDeletion)
  {
    OrdersTableControlRow[] rows = GetSelectedRecordControls();
    if (rows.Length == 0)
      throw new Exception(Page.GetResourceValue("Err:NoRecSelected", "RESTfulAPI"));
    foreach (OrdersTableControlRow row in rows)
    {
      if (deferDeletion)
      {
        AddToDeletedRecordIds(row);
        row.Visible = false;
        row.SelectRow1.Checked = false;
      }
      else
      {
        row.Delete();
        DataChanged = true;
        ResetData = true;
      }
    }
  }

  public virtual OrdersTableControlRow[] GetSelectedRecordControls()
  {
    List<OrdersTableControlRow> selected = new List<OrdersTableControlRow>();
    foreach (OrdersTableControlRow row in GetRecordControls())
    {
      if (row.SelectRow1 != null && row.SelectRow1.Checked)
        selected.Add(row);
    }
    return selected.ToArray();
  }

  public virtual OrdersTableControlRow[] GetRecordControls()
  {
    List<OrdersTableControlRow> rows = new List<OrdersTableControlRow>();
    foreach (Control c in MiscUtils.FindControlsRecursively(this, "OrdersTableControlRow"))
      rows.Add((OrdersTableControlRow)c);
    return rows.ToArray();
  }

  /// <summary>Marks a stored row for deletion ("[key],[key]"); a row never saved has nothing to delete.</summary>
  public void AddToDeletedRecordIds(OrdersTableControlRow row)
  {
    if (row.IsNewRecord)
      return;
    if (DeletedRecordIds != null && DeletedRecordIds.Length > 0)
      DeletedRecordIds += ",";
    DeletedRecordIds += "[" + row.RecordUniqueId + "]";
  }

  protected virtual bool InDeletedRecordIds(OrdersTableControlRow row)
  {
    return DeletedRecordIds != null && DeletedRecordIds.IndexOf("[" + row.RecordUniqueId + "]") >= 0;
  }

  public string DeletedRecordIds { get; set; }

  protected virtual void Control_PreRender(object sender, EventArgs e)
  {
    try
    {
      DbUtils.StartTransaction();
      // Reloads when a button or a save changed the rows, unless an error is on the page.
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

  protected override void LoadViewState(object savedState)
  {
    base.LoadViewState(savedState);
    DeletedRecordIds = (string)ViewState["DeletedRecordIds"];
  }

  protected override object SaveViewState()
  {
    ViewState["DeletedRecordIds"] = DeletedRecordIds;
    return base.SaveViewState();
  }

  public OrdersRecord[] DataSource
  {
    get { return (OrdersRecord[])_DataSource; }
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
}
}
