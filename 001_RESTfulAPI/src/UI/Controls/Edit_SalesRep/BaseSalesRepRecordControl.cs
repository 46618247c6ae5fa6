#region "Imports"

using System;
using System.Web;
using System.Web.UI.WebControls;

using BaseClasses.Data;
using BaseClasses.Utils;
using BaseClasses.Web.UI.WebControls;

using RESTfulAPI.Business;

#endregion

namespace RESTfulAPI.UI.Controls.Edit_SalesRep
{
/// <summary>
/// The form of the Edit SalesRep page (written from its callers, the three grids of the page, and from Add_SalesRep's
/// form and Edit_Categories' record control): the sales rep that "?SalesRep=[key, encrypted]" names, with its
/// orders (OrdersTableControl), its roles (Roles1TableControl) and the reps who report to it (SalesRepTableControl).
/// SaveData stores it and then the grids of its orders and reports.
/// </summary>
public class BaseSalesRepRecordControl : BaseApplicationRecordControl
{
  public BaseSalesRepRecordControl()
  {
    this.PreRender += new EventHandler(Control_PreRender);
  }

  /// <summary>
  /// The record of RecordUniqueId, else the one the URL names; when the URL names none that is stored, the form's
  /// panel is hidden.
  /// </summary>
  public virtual void LoadData()
  {
    if (RecordUniqueId != null && RecordUniqueId.Length > 0)
    {
      DataSource = SalesRepTable.GetRecord(RecordUniqueId, true);
      return;
    }

    // throws when the URL lacks the "SalesRep" parameter
    WhereClause wc = CreateWhereClause();
    SalesRepRecord[] recordList = SalesRepTable.GetRecords(wc, null, 0, 2);
    System.Web.UI.Control panel = SalesRepRecordControlPanel;
    if (panel != null)
      panel.Visible = recordList.Length > 0;
    DataSource = recordList.Length > 0 ? SalesRepTable.GetRecord(recordList[0].GetID().ToXmlString(), true) : new SalesRepRecord();
  }

  /// <summary>The rep that "?SalesRep=" names (its key, encrypted); an error when the URL names none.</summary>
  public virtual WhereClause CreateWhereClause()
  {
    SalesRepTable.Instance.InnerFilter = null;
    string recId = Page.Decrypt(Page.Request.QueryString["SalesRep"]);
    if (recId == null || recId.Length == 0)
      throw new Exception(Page.GetResourceValue("Err:UrlParamMissing", "RESTfulAPI").Replace("{URL}", "SalesRep"));
    HttpContext.Current.Session["QueryString in Edit-SalesRep"] = recId;

    WhereClause wc = new WhereClause();
    if (KeyValue.IsXmlKey(recId))
      wc.iAND(SalesRepTable.SalesRepID, BaseFilter.ComparisonOperator.EqualsTo, KeyValue.XmlToKey(recId).GetColumnValueString(SalesRepTable.SalesRepID));
    else
      wc.iAND(SalesRepTable.SalesRepID, BaseFilter.ComparisonOperator.EqualsTo, recId);
    return wc;
  }

  /// <summary>The form's text boxes and the columns they show and save.</summary>
  protected virtual object[] Fields()
  {
    return new object[] {
      LastName, SalesRepTable.LastName, FirstName, SalesRepTable.FirstName, Title1, SalesRepTable.Title0,
      EmailAddress, SalesRepTable.EmailAddress, BirthDate, SalesRepTable.BirthDate, HireDate, SalesRepTable.HireDate,
      Address, SalesRepTable.Address, City, SalesRepTable.City, Region, SalesRepTable.Region,
      PostalCode, SalesRepTable.PostalCode, Country, SalesRepTable.Country, Latitude, SalesRepTable.Latitude,
      Longitude, SalesRepTable.Longitude, HomePhone, SalesRepTable.HomePhone, Extension, SalesRepTable.Extension,
      Password, SalesRepTable.Password, Notes, SalesRepTable.Notes };
  }

  /// <summary>Shows the record, then loads the grids of its orders, roles and reports through the page (SetControl).</summary>
  public override void DataBind()
  {
    base.DataBind();

    ClearControlsFromSession();

    if (DataSource == null)
      return;

    object[] fields = Fields();
    for (int i = 0; i < fields.Length; i += 2)
    {
      BaseColumn col = (BaseColumn)fields[i + 1];
      ((TextBox)fields[i]).Text = DataSource.GetValue(col).IsNull ? col.Format(col.DefaultValue) : DataSource.Format(col);
    }
    SetReportsTo();
    SetPhotoImage();

    IsNewRecord = true;
    if (DataSource.IsCreated)
    {
      IsNewRecord = false;
      if (DataSource.GetID() != null)
        RecordUniqueId = DataSource.GetID().ToXmlString();
    }

    if (Page.IsPageRefresh)
    {
      ((OrdersTableControl)MiscUtils.FindControlRecursively(Page, "OrdersTableControl")).ResetControl();
      ((SalesRepTableControl)MiscUtils.FindControlRecursively(Page, "SalesRepTableControl")).ResetControl();
    }
    Page.SetControl("OrdersTableControl");
    Page.SetControl("Roles1TableControl");
    Page.SetControl("SalesRepTableControl");
  }

  /// <summary>The rep's photo, through Shared/ExportFieldValue.aspx; hidden when it has none.</summary>
  public virtual void SetPhotoImage()
  {
    PhotoImage.Visible = DataSource.PhotoSpecified;
    if (PhotoImage.Visible)
      PhotoImage.ImageUrl = DataSource.FormatImageUrl(SalesRepTable.Photo, Page.Encrypt("SalesRep"), Page.Encrypt("Photo"), Page.Encrypt(DataSource.GetID().ToXmlString()), 100);
  }

  /// <summary>
  /// Shows the rep this one reports to ("LastName, FirstName", or "Please Select") in the quick selector, whose popup
  /// page lists the sales reps.
  /// </summary>
  public virtual void SetReportsTo()
  {
    string value = DataSource.ReportsToSpecified ? DataSource.ReportsTo.ToString() : null;
    string text = value == null ? null : SalesRepTable.GetDFKA(value, SalesRepTable.ReportsTo, null);
    if (value == null)
      MiscUtils.ResetSelectedItem(ReportsTo, new ListItem(Page.GetResourceValue("Txt:PleaseSelect", "RESTfulAPI"), "--PLEASE_SELECT--"));
    else
      MiscUtils.ResetSelectedItem(ReportsTo, new ListItem(string.IsNullOrEmpty(text) ? value : text, value));
    ReportsTo.SetFieldMaxLength(50);

    // Every parameter but Target (the selector's client id, which the popup fills) is encrypted.
    string url = "../SalesRep/SalesRep-QuickSelector.aspx?Target=" + ReportsTo.ClientID + "&DFKA=" + Page.Encrypt(SalesRepTable.Instance.TableDefinition.GetExpandableNonCompositeForeignKey(SalesRepTable.ReportsTo).PrimaryKeyDisplayColumns) + "&IndexField=" + Page.Encrypt("SalesRepID") + "&EmptyValue=" + Page.Encrypt("--PLEASE_SELECT--") + "&EmptyDisplayText=" + Page.Encrypt(Page.GetResourceValue("Txt:PleaseSelect")) + "&Mode=" + Page.Encrypt("FieldValueSingleSelection") + "&RedirectStyle=" + Page.Encrypt("Popup");
    ReportsTo.Attributes["onClick"] = "initializePopupPage(this, '" + url + "', " + ReportsTo.AutoPostBack.ToString().ToLower() + ", event); return false;";
  }

  /// <summary>Stores the rep when a value changed, then the grids of its orders and reports.</summary>
  public virtual void SaveData()
  {
    this.LoadData();
    // nothing to save when the URL named no stored rep
    if (SalesRepRecordControlPanel != null && !SalesRepRecordControlPanel.Visible)
      return;
    this.Validate();
    this.GetUIData();
    if (DataSource.IsAnyValueChanged)
      DataSource.Save();

    DataChanged = true;
    ResetData = true;

    ((OrdersTableControl)MiscUtils.FindControlRecursively(Page, "OrdersTableControl")).SaveData();
    ((SalesRepTableControl)MiscUtils.FindControlRecursively(Page, "SalesRepTableControl")).SaveData();
  }

  public virtual void Validate()
  {
  }

  public virtual void GetUIData()
  {
    object[] fields = Fields();
    for (int i = 0; i < fields.Length; i += 2)
      DataSource.Parse(((TextBox)fields[i]).Text, (BaseColumn)fields[i + 1]);
    DataSource.Parse(MiscUtils.GetValueSelectedPageRequest(ReportsTo), SalesRepTable.ReportsTo);
    // a photo is replaced only when a file is sent
    if (Photo.PostedFile != null && Photo.PostedFile.FileName.Length > 0 && Photo.PostedFile.ContentLength > 0)
      DataSource.Parse(MiscUtils.GetFileContent(Photo.PostedFile), SalesRepTable.Photo);
  }

  /// <summary>The rep of the form: the one shown, else the one of RecordUniqueId.</summary>
  public virtual SalesRepRecord GetRecord()
  {
    if (DataSource != null)
      return DataSource;
    if (RecordUniqueId != null)
      return SalesRepTable.GetRecord(RecordUniqueId, true);
    throw new Exception(Page.GetResourceValue("Err:RetrieveRec", "RESTfulAPI"));
  }

  protected virtual void Control_PreRender(object sender, EventArgs e)
  {
    try
    {
      DbUtils.StartTransaction();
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
    // a password box shows no text of its own: its value (as bound, or as typed before this postback) goes in the
    // attribute, so that a save keeps it
    Password.Attributes["value"] = Password.Text;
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

  public override string EvaluateExpressions(string url, string arg, bool bEncrypt)
  {
    return EvaluateExpressions(url, arg, GetRecord(), bEncrypt);
  }

  public override string EvaluateExpressions(string url, string arg, bool bEncrypt, bool includeSession)
  {
    return EvaluateExpressions(url, arg, GetRecord(), bEncrypt, includeSession);
  }

  /// <summary>The key (XML) of the stored record the form shows, kept in ViewState across postbacks.</summary>
  public string RecordUniqueId
  {
    get { return (string)ViewState["BaseSalesRepRecordControl_Rec"]; }
    set { ViewState["BaseSalesRepRecordControl_Rec"] = value; }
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

  public TextBox Address { get { return Box("Address"); } }
  public TextBox BirthDate { get { return Box("BirthDate"); } }
  public TextBox City { get { return Box("City"); } }
  public TextBox Country { get { return Box("Country"); } }
  public TextBox EmailAddress { get { return Box("EmailAddress"); } }
  public TextBox Extension { get { return Box("Extension"); } }
  public TextBox FirstName { get { return Box("FirstName"); } }
  public TextBox HireDate { get { return Box("HireDate"); } }
  public TextBox HomePhone { get { return Box("HomePhone"); } }
  public TextBox LastName { get { return Box("LastName"); } }
  public TextBox Latitude { get { return Box("Latitude"); } }
  public TextBox Longitude { get { return Box("Longitude"); } }
  public TextBox Notes { get { return Box("Notes"); } }
  public TextBox Password { get { return Box("Password"); } }
  public TextBox PostalCode { get { return Box("PostalCode"); } }
  public TextBox Region { get { return Box("Region"); } }
  public TextBox Title1 { get { return Box("Title1"); } }

  public FileUpload Photo
  {
    get { return (FileUpload)MiscUtils.FindControlRecursively(this, "Photo"); }
  }

  public Image PhotoImage
  {
    get { return (Image)MiscUtils.FindControlRecursively(this, "PhotoImage"); }
  }

  public QuickSelector ReportsTo
  {
    get { return (QuickSelector)MiscUtils.FindControlRecursively(this, "ReportsTo"); }
  }

  /// <summary>What holds the form's fields (a place holder: a panel would indent the notes' text box).</summary>
  public System.Web.UI.Control SalesRepRecordControlPanel
  {
    get { return MiscUtils.FindControlRecursively(this, "SalesRepRecordControlPanel"); }
  }

  public Literal Title0
  {
    get { return (Literal)MiscUtils.FindControlRecursively(this, "Title0"); }
  }
}
}
