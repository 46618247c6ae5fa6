#region "Imports"

using System;
using System.Web.UI.WebControls;

using BaseClasses.Data;
using BaseClasses.Utils;

using RESTfulAPI.Business;

#endregion

namespace RESTfulAPI.UI.Controls.Edit_SalesRep
{
/// <summary>
/// One row of the grid of the reps who report to the rep of the Edit SalesRep form (written from the fields its
/// table reads and from Add_SalesRep's row, the same row for the same grid). It binds a SalesRepRecord to its text
/// boxes and saves it with ReportsTo set to the rep of the page's SalesRepRecordControl.
/// </summary>
public class BaseSalesRepTableControlRow : BaseApplicationRecordControl
{
  public BaseSalesRepTableControlRow()
  {
    this.PreRender += new EventHandler(Control_PreRender);
  }

  /// <summary>
  /// Replaces DataSource: the stored record of RecordUniqueId, or a new record when the row has none.
  /// </summary>
  public virtual void LoadData()
  {
    if (RecordUniqueId != null && RecordUniqueId.Length > 0)
      DataSource = SalesRepTable.GetRecord(RecordUniqueId, true);
    else
      DataSource = new SalesRepRecord();
  }

  /// <summary>The row's text boxes and the columns they show and save, in the order of the grid.</summary>
  protected virtual object[] Fields()
  {
    return new object[] {
      LastName1, SalesRepTable.LastName, FirstName1, SalesRepTable.FirstName, Title3, SalesRepTable.Title0,
      EmailAddress1, SalesRepTable.EmailAddress, BirthDate1, SalesRepTable.BirthDate, HireDate1, SalesRepTable.HireDate,
      Address1, SalesRepTable.Address, City1, SalesRepTable.City, Region1, SalesRepTable.Region,
      PostalCode1, SalesRepTable.PostalCode, Country1, SalesRepTable.Country, Latitude1, SalesRepTable.Latitude,
      Longitude1, SalesRepTable.Longitude, HomePhone1, SalesRepTable.HomePhone, Extension1, SalesRepTable.Extension,
      Password1, SalesRepTable.Password, Notes1, SalesRepTable.Notes };
  }

  public override void DataBind()
  {
    base.DataBind();

    ClearControlsFromSession();

    if (DataSource == null)
      return;

    object[] fields = Fields();
    for (int i = 0; i < fields.Length; i += 2)
      SetText((TextBox)fields[i], (BaseColumn)fields[i + 1]);
    // a password box shows no text of its own: its value goes in the attribute, so that a save keeps it
    Password1.Attributes["value"] = Password1.Text;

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
  /// The text of a field: what the user entered before the table reloaded (PreviousUIData), else the record's value
  /// formatted, else the column's default formatted.
  /// </summary>
  private void SetText(TextBox box, BaseColumn col)
  {
    if (PreviousUIData.ContainsKey(box.ID))
      box.Text = Convert.ToString(PreviousUIData[box.ID]);
    else if (!DataSource.GetValue(col).IsNull)
      box.Text = DataSource.Format(col);
    else
      box.Text = col.Format(col.DefaultValue);
  }

  /// <summary>
  /// Reloads the record, takes ReportsTo from the page's rep, copies the fields into it and saves it when a value
  /// changed.
  /// </summary>
  public virtual void SaveData()
  {
    this.LoadData();

    SalesRepRecordControl parentCtl = (SalesRepRecordControl)(Page.FindControlRecursively("SalesRepRecordControl"));
    if (parentCtl != null && parentCtl.DataSource == null)
      parentCtl.LoadData();
    if (parentCtl == null || parentCtl.DataSource == null)
      throw new Exception(Page.GetResourceValue("Err:NoParentRecId", "RESTfulAPI"));

    DataSource.ReportsTo = parentCtl.DataSource.SalesRepID;

    this.Validate();
    this.GetUIData();

    if (DataSource.IsAnyValueChanged)
    {
      DataSource.Save();
      SalesRepTableControl table = (SalesRepTableControl)MiscUtils.GetParentControlObject(this, "SalesRepTableControl");
      table.DataChanged = true;
      table.ResetData = true;
    }
    DataChanged = true;
    ResetData = true;
  }

  public virtual void Validate()
  {
  }

  public virtual void GetUIData()
  {
    object[] fields = Fields();
    for (int i = 0; i < fields.Length; i += 2)
      DataSource.Parse(((TextBox)fields[i]).Text, (BaseColumn)fields[i + 1]);
  }

  /// <summary>Deletes the row's stored record; a row never saved has none.</summary>
  public virtual void Delete()
  {
    if (IsNewRecord)
      return;

    SalesRepTable.DeleteRecord(KeyValue.XmlToKey(RecordUniqueId));

    SalesRepTableControl table = (SalesRepTableControl)MiscUtils.GetParentControlObject(this, "SalesRepTableControl");
    table.DataChanged = true;
    table.ResetData = true;
  }

  public virtual SalesRepRecord GetRecord()
  {
    if (DataSource != null)
      return DataSource;
    if (RecordUniqueId != null)
      return SalesRepTable.GetRecord(RecordUniqueId, true);
    return null;
  }

  protected virtual void Control_PreRender(object sender, EventArgs e)
  {
    try
    {
      DbUtils.StartTransaction();
      // Reloads only when no error is on the page, so what the user entered and the error stay.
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

  /// <summary>What the user entered in the row before the table reloaded, by control id; it wins over the record.</summary>
  public virtual System.Collections.Hashtable PreviousUIData
  {
    get { return _PreviousUIData; }
    set { _PreviousUIData = value; }
  }

  /// <summary>The key (XML) of the row's stored record, kept in ViewState across postbacks.</summary>
  public string RecordUniqueId
  {
    get { return (string)ViewState["BaseSalesRepTableControlRow_Rec"]; }
    set { ViewState["BaseSalesRepTableControlRow_Rec"] = value; }
  }

  public SalesRepRecord DataSource
  {
    get { return (SalesRepRecord)this._DataSource; }
    set { this._DataSource = value; }
  }

  private TextBox Box(string id)
  {
    return (TextBox)MiscUtils.FindControlRecursively(this, id);
  }

  public TextBox Address1 { get { return Box("Address1"); } }
  public TextBox BirthDate1 { get { return Box("BirthDate1"); } }
  public TextBox City1 { get { return Box("City1"); } }
  public TextBox Country1 { get { return Box("Country1"); } }
  public TextBox EmailAddress1 { get { return Box("EmailAddress1"); } }
  public TextBox Extension1 { get { return Box("Extension1"); } }
  public TextBox FirstName1 { get { return Box("FirstName1"); } }
  public TextBox HireDate1 { get { return Box("HireDate1"); } }
  public TextBox HomePhone1 { get { return Box("HomePhone1"); } }
  public TextBox LastName1 { get { return Box("LastName1"); } }
  public TextBox Latitude1 { get { return Box("Latitude1"); } }
  public TextBox Longitude1 { get { return Box("Longitude1"); } }
  public TextBox Notes1 { get { return Box("Notes1"); } }
  public TextBox Password1 { get { return Box("Password1"); } }
  public TextBox PostalCode1 { get { return Box("PostalCode1"); } }
  public TextBox Region1 { get { return Box("Region1"); } }
  public TextBox Title3 { get { return Box("Title3"); } }

  public CheckBox SelectRow3
  {
    get { return (CheckBox)MiscUtils.FindControlRecursively(this, "SelectRow3"); }
  }
}
}
