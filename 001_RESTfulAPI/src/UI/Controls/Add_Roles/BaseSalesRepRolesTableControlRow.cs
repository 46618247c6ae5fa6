#region "Imports"

using System;
using System.Web.UI.WebControls;

using BaseClasses.Data;
using BaseClasses.Utils;

using RESTfulAPI.Business;

#endregion

namespace RESTfulAPI.UI.Controls.Add_Roles
{
/// <summary>
/// One row of the sales-rep assignments on the Add Roles form: a SalesRepRoles record whose sales rep is chosen in the
/// SalesRepId list, saved under the role of the page's Roles1RecordControl.
/// </summary>
public class BaseSalesRepRolesTableControlRow : BaseApplicationRecordControl
{
  /// <summary>Replaces DataSource: the stored record of RecordUniqueId, or a new record when the row has none.</summary>
  public virtual void LoadData()
  {
    if (RecordUniqueId != null && RecordUniqueId.Length > 0)
      DataSource = SalesRepRolesTable.GetRecord(RecordUniqueId, true);
    else
      DataSource = new SalesRepRolesRecord();
  }

  public override void DataBind()
  {
    base.DataBind();

    if (DataSource == null)
      return;

    SetSalesRepId();

    // A row is new until its record exists in the database; then its key is kept for reloading and deleting.
    IsNewRecord = true;
    if (DataSource.IsCreated)
    {
      IsNewRecord = false;
      if (DataSource.GetID() != null)
        RecordUniqueId = DataSource.GetID().ToXmlString();
    }
  }

  /// <summary>
  /// Lists the sales reps as the column's display formula shows them ("LastName, FirstName") after "Please Select",
  /// and selects what the user chose before the table reloaded (PreviousUIData), else the record's sales rep.
  /// </summary>
  public virtual void SetSalesRepId()
  {
    SalesRepId.Items.Clear();
    SalesRepId.Items.Add(new ListItem(Page.GetResourceValue("Txt:PleaseSelect", "RESTfulAPI"), "--PLEASE_SELECT--"));
    OrderBy byName = new OrderBy(false, false);
    byName.Add(SalesRepTable.LastName, OrderByItem.OrderDir.Asc);
    byName.Add(SalesRepTable.FirstName, OrderByItem.OrderDir.Asc);
    foreach (SalesRepRecord rep in SalesRepTable.GetRecords(new WhereClause(), byName, 0, 0))
      SalesRepId.Items.Add(new ListItem(SalesRepRolesTable.GetDFKA(rep, SalesRepRolesTable.SalesRepId), rep.SalesRepID.ToString()));

    string selectedValue = null;
    if (PreviousUIData.ContainsKey(SalesRepId.ID))
      selectedValue = (string)PreviousUIData[SalesRepId.ID];
    else if (DataSource.SalesRepIdSpecified)
      selectedValue = DataSource.SalesRepId.ToString();
    MiscUtils.SetSelectedValue(SalesRepId, selectedValue);
  }

  /// <summary>Reloads the record, takes RoleId from the page's role, copies the sales rep into it and saves it when it changed.</summary>
  public virtual void SaveData()
  {
    this.LoadData();

    Roles1RecordControl parentCtl = (Roles1RecordControl)Page.FindControlRecursively("Roles1RecordControl");
    if (parentCtl != null && parentCtl.DataSource == null)
      parentCtl.LoadData();
    if (parentCtl == null || parentCtl.DataSource == null)
      throw new Exception(Page.GetResourceValue("Err:NoParentRecId", "RESTfulAPI"));

    DataSource.RoleId = parentCtl.DataSource.RoleId;

    this.GetUIData();

    if (DataSource.IsAnyValueChanged)
    {
      DataSource.Save();
      SalesRepRolesTableControl table = (SalesRepRolesTableControl)MiscUtils.GetParentControlObject(this, "SalesRepRolesTableControl");
      table.DataChanged = true;
      table.ResetData = true;
    }
  }

  public virtual void GetUIData()
  {
    string value = SalesRepId.SelectedValue;
    DataSource.Parse(value == "--PLEASE_SELECT--" ? "" : value, SalesRepRolesTable.SalesRepId);
  }

  /// <summary>Deletes the row's stored record; a row never saved has none.</summary>
  public virtual void Delete()
  {
    if (IsNewRecord)
      return;

    SalesRepRolesTable.DeleteRecord(KeyValue.XmlToKey(RecordUniqueId));

    SalesRepRolesTableControl table = (SalesRepRolesTableControl)MiscUtils.GetParentControlObject(this, "SalesRepRolesTableControl");
    table.DataChanged = true;
    table.ResetData = true;
  }

  public virtual SalesRepRolesRecord GetRecord()
  {
    if (DataSource != null)
      return DataSource;
    if (RecordUniqueId != null)
      return SalesRepRolesTable.GetRecord(RecordUniqueId, true);
    return null;
  }

  protected override void LoadViewState(object savedState)
  {
    base.LoadViewState(savedState);
    string isNewRecord = (string)ViewState["IsNewRecord"];
    if (isNewRecord != null && isNewRecord.Length > 0)
      IsNewRecord = Boolean.Parse(isNewRecord);
  }

  protected override object SaveViewState()
  {
    ViewState["IsNewRecord"] = IsNewRecord.ToString();
    return base.SaveViewState();
  }

  private System.Collections.Hashtable _PreviousUIData = new System.Collections.Hashtable();

  /// <summary>What the user chose in the row before the table reloaded, by control id; it wins over the record.</summary>
  public virtual System.Collections.Hashtable PreviousUIData
  {
    get { return _PreviousUIData; }
    set { _PreviousUIData = value; }
  }

  /// <summary>The key (XML) of the row's stored record, kept in ViewState across postbacks.</summary>
  public string RecordUniqueId
  {
    get { return (string)ViewState["BaseSalesRepRolesTableControlRow_Rec"]; }
    set { ViewState["BaseSalesRepRolesTableControlRow_Rec"] = value; }
  }

  public SalesRepRolesRecord DataSource
  {
    get { return (SalesRepRolesRecord)this._DataSource; }
    set { this._DataSource = value; }
  }

  public DropDownList SalesRepId
  {
    get { return (DropDownList)MiscUtils.FindControlRecursively(this, "SalesRepId"); }
  }

  public CheckBox SelectRow1
  {
    get { return (CheckBox)MiscUtils.FindControlRecursively(this, "SelectRow1"); }
  }
}

public class SalesRepRolesTableControlRow : BaseSalesRepRolesTableControlRow
{
}
}
