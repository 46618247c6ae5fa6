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

namespace RESTfulAPI.UI.Controls.Add_Roles
{
/// <summary>
/// The grid of the role's sales-rep assignments on the Add Roles form (SalesRepRoles rows; written from the record
/// control's calls and the child tables of the other forms): the stored assignments of the page's role, rows added
/// with AddButton, checked rows removed with DeleteButton, all saved with the role by SaveData.
/// </summary>
public class BaseSalesRepRolesTableControl : BaseApplicationTableControl
{
  public BaseSalesRepRolesTableControl()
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

  /// <summary>
  /// The stored assignments of the role (none while the role is new), then the unsaved rows still shown and the
  /// rows the Add button asked for. After Add, stored rows keep what the user chose in them.
  /// </summary>
  public virtual void LoadData()
  {
    WhereClause wc = CreateWhereClause();
    if (!wc.RunQuery)
    {
      DataSource = new SalesRepRolesRecord[0];
    }
    else if (AddNewRecord > 0)
    {
      ArrayList records = new ArrayList();
      foreach (SalesRepRolesTableControlRow recCtl in GetRecordControls())
      {
        if (!recCtl.IsNewRecord)
        {
          records.Add(recCtl.GetRecord());
          // UIData[i] belongs to DataSource[i]
          UIData.Add(recCtl.PreservedUIData());
        }
      }
      DataSource = (SalesRepRolesRecord[])records.ToArray(typeof(SalesRepRolesRecord));
    }
    else
    {
      DataSource = SalesRepRolesTable.GetRecords(wc, null, 0, 0);
    }
    AddNewRecords();
  }

  /// <summary>The rows of the page's role; no query while the role is not stored yet.</summary>
  public virtual WhereClause CreateWhereClause()
  {
    SalesRepRolesTable.Instance.InnerFilter = null;
    WhereClause wc = new WhereClause();
    Roles1RecordControl parentCtl = MiscUtils.FindControlRecursively(Page, "Roles1RecordControl") as Roles1RecordControl;
    // on a postback the role is read again (by the key it keeps) before it is asked whether it is stored
    if (parentCtl != null && parentCtl.DataSource == null)
      parentCtl.LoadData();
    if (parentCtl != null && parentCtl.GetRecord().IsCreated)
      wc.iAND(SalesRepRolesTable.RoleId, BaseFilter.ComparisonOperator.EqualsTo, parentCtl.GetRecord().RoleId.ToString());
    else
      wc.RunQuery = false;
    return wc;
  }

  /// <summary>Puts the unsaved rows (with what was chosen in them) and AddNewRecord blank rows before the stored ones.</summary>
  protected virtual void AddNewRecords()
  {
    ArrayList newRecords = new ArrayList();
    List<Hashtable> newUIData = new List<Hashtable>();
    // after a save or a refresh the unsaved rows are dropped
    if (!ResetData)
    {
      foreach (SalesRepRolesTableControlRow recCtl in GetRecordControls())
      {
        if (recCtl.Visible && recCtl.IsNewRecord)
        {
          newRecords.Add(new SalesRepRolesRecord());
          newUIData.Add(recCtl.PreservedUIData());
        }
      }
    }
    for (int i = 0; i < AddNewRecord; i++)
    {
      newRecords.Insert(0, new SalesRepRolesRecord());
      newUIData.Insert(0, new Hashtable());
    }
    AddNewRecord = 0;
    if (newRecords.Count > 0)
    {
      newRecords.AddRange(DataSource);
      DataSource = (SalesRepRolesRecord[])newRecords.ToArray(typeof(SalesRepRolesRecord));
      UIData.InsertRange(0, newUIData);
    }
  }

  public override void DataBind()
  {
    base.DataBind();

    if (DataSource == null)
      return;

    Repeater rep = (Repeater)MiscUtils.FindControlRecursively(this, "SalesRepRolesTableControlRepeater");
    rep.DataSource = DataSource;
    rep.DataBind();
    int index = 0;
    foreach (RepeaterItem item in rep.Items)
    {
      SalesRepRolesTableControlRow recCtl = (SalesRepRolesTableControlRow)item.FindControl("SalesRepRolesTableControlRow");
      recCtl.DataSource = DataSource[index];
      if (UIData.Count > index)
        recCtl.PreviousUIData = UIData[index];
      recCtl.DataBind();
      // rows marked for deletion are not shown
      recCtl.Visible = !InDeletedRecordIds(recCtl);
      index += 1;
    }
  }

  /// <summary>Makes the table read its rows afresh when it renders (the unsaved rows are dropped).</summary>
  public virtual void ResetControl()
  {
    ResetData = true;
  }

  /// <summary>Deletes the rows marked for deletion and saves the others that are shown.</summary>
  public virtual void SaveData()
  {
    foreach (SalesRepRolesTableControlRow recCtl in GetRecordControls())
    {
      if (InDeletedRecordIds(recCtl))
        recCtl.Delete();
      else if (recCtl.Visible)
        recCtl.SaveData();
    }
    DataChanged = true;
    ResetData = true;
    // the rows are stored now: none is saved twice
    foreach (SalesRepRolesTableControlRow recCtl in GetRecordControls())
      recCtl.IsNewRecord = false;
    DeletedRecordIds = null;
  }

  protected virtual void Control_PreRender(object sender, EventArgs e)
  {
    try
    {
      DbUtils.StartTransaction();
      // Reloads only when no error is on the page, so what the user chose and the error stay.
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

  /// <summary>Hides the checked rows; the stored ones among them are deleted when the role is saved.</summary>
  public virtual void DeleteButton_Click(object sender, ImageClickEventArgs args)
  {
    if (Page.IsPageRefresh)
      return;
    SalesRepRolesTableControlRow[] selected = GetSelectedRecordControls();
    if (selected.Length == 0)
    {
      Page.ErrorOnPage = true;
      MiscUtils.RegisterJScriptAlert(this, "BUTTON_CLICK_MESSAGE", Page.GetResourceValue("Err:NoRecSelected", "RESTfulAPI"));
      return;
    }
    foreach (SalesRepRolesTableControlRow recCtl in selected)
    {
      AddToDeletedRecordIds(recCtl);
      recCtl.Visible = false;
      recCtl.SelectRow1.Checked = false;
    }
  }

  public void AddToDeletedRecordIds(SalesRepRolesTableControlRow rec)
  {
    // an unsaved row has nothing to delete
    if (rec.IsNewRecord)
      return;
    // "[id1],[id2]": one id is not found inside another
    if (!string.IsNullOrEmpty(DeletedRecordIds))
      DeletedRecordIds += ",";
    DeletedRecordIds += "[" + rec.RecordUniqueId + "]";
  }

  protected virtual bool InDeletedRecordIds(SalesRepRolesTableControlRow rec)
  {
    return !string.IsNullOrEmpty(DeletedRecordIds) && DeletedRecordIds.IndexOf("[" + rec.RecordUniqueId + "]") >= 0;
  }

  /// <summary>The keys of the stored rows to delete at the next save, kept in ViewState across postbacks.</summary>
  public string DeletedRecordIds
  {
    get { return (string)ViewState["DeletedRecordIds"]; }
    set { ViewState["DeletedRecordIds"] = value; }
  }

  public virtual SalesRepRolesTableControlRow[] GetRecordControls()
  {
    List<SalesRepRolesTableControlRow> rows = new List<SalesRepRolesTableControlRow>();
    foreach (Control c in MiscUtils.FindControlsRecursively(this, "SalesRepRolesTableControlRow"))
      rows.Add((SalesRepRolesTableControlRow)c);
    return rows.ToArray();
  }

  public virtual SalesRepRolesTableControlRow[] GetSelectedRecordControls()
  {
    List<SalesRepRolesTableControlRow> rows = new List<SalesRepRolesTableControlRow>();
    foreach (SalesRepRolesTableControlRow recCtl in GetRecordControls())
      if (recCtl.Visible && recCtl.SelectRow1.Checked)
        rows.Add(recCtl);
    return rows.ToArray();
  }

  public SalesRepRolesRecord[] DataSource
  {
    get { return (SalesRepRolesRecord[])_DataSource; }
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

public class SalesRepRolesTableControl : BaseSalesRepRolesTableControl
{
}
}
