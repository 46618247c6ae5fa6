/*
 * Displays one sales rep inside the table's repeater and handles that row's Delete and Edit
 * buttons. The table hands each row a record and calls DataBind, which writes the fields into
 * literals and keeps the record's key in ViewState as RecordUniqueId. Later postbacks use that key
 * to delete the record or to build the edit link. A delete sets DataChanged and ResetData on the
 * parent table so that its PreRender reloads the page of rows; the row's own PreRender reloads
 * just this record when its own flags ask for it.
 */
#region "Imports"

using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using BaseClasses.Data;
using BaseClasses.Utils;

using RESTfulAPI.Business;

#endregion

namespace RESTfulAPI.UI.Controls.Show_SalesRep_Table
{
/// <summary>
/// One row of the Show SalesRep Table page (written from the row of Show_Categories_Table, the same row for another
/// table): a sales rep's fields as text, the rep it reports to by name, and its edit and delete buttons.
/// </summary>
public class BaseSalesRepTableControlRow : BaseApplicationRecordControl
{
  public BaseSalesRepTableControlRow()
  {
    this.Load += new EventHandler(Control_Load);
    this.PreRender += new EventHandler(Control_PreRender);
  }

  protected virtual void Control_Load(object sender, EventArgs e)
  {
    // The browser's confirm returns false on cancel, which stops the postback and keeps the row.
    DeleteRowButton.Attributes.Add("onClick", "return (confirm(\"" + Page.GetResourceValue("DeleteRecordConfirm", "RESTfulAPI") + "\"));");
    DeleteRowButton.Click += new ImageClickEventHandler(DeleteRowButton_Click);
    EditRowButton.Click += new ImageClickEventHandler(EditRowButton_Click);
  }

  public virtual void LoadData()
  {
    // Without a key the row binds an empty new record, which DataBind then marks as new.
    if (RecordUniqueId != null && RecordUniqueId.Length > 0)
      DataSource = SalesRepTable.GetRecord(RecordUniqueId, true);
    else
      DataSource = new SalesRepRecord();
  }

  public override void DataBind()
  {
    base.DataBind();

    ClearControlsFromSession();

    if (DataSource == null)
      return;

    SetText(LastName, SalesRepTable.LastName);
    SetText(FirstName, SalesRepTable.FirstName);
    SetText(Title0, SalesRepTable.Title0);
    SetText(EmailAddress, SalesRepTable.EmailAddress);
    SetText(City, SalesRepTable.City);
    SetText(Country, SalesRepTable.Country);
    SetText(HomePhone, SalesRepTable.HomePhone);
    SetReportsTo();

    // A record counts as existing only when IsCreated is true. For such a record the key is
    // stored, so Delete and Edit can find it after a postback.
    IsNewRecord = true;
    if (DataSource.IsCreated)
    {
      IsNewRecord = false;
      if (DataSource.GetID() != null)
        RecordUniqueId = DataSource.GetID().ToXmlString();
    }
  }

  /// <summary>The column's value formatted and HTML-encoded; an empty cell gets a non-breaking space.</summary>
  private void SetText(Literal lit, BaseColumn col)
  {
    // Encoding makes a value containing "<" or "&" show as text; a null value and a value of only
    // spaces both end up as "&nbsp;".
    string text = DataSource.GetValue(col).IsNull ? "" : HttpUtility.HtmlEncode(DataSource.Format(col));
    lit.Text = text.Trim().Length == 0 ? "&nbsp;" : text;
  }

  /// <summary>The rep this one reports to, as the foreign key displays it ("LastName, FirstName").</summary>
  public virtual void SetReportsTo()
  {
    string text = null;
    // Without a ReportsTo value the cell gets "&nbsp;".
    if (DataSource.ReportsToSpecified)
    {
      // Looks up the display text of the referenced rep; when none is found, the raw key is shown,
      // e.g. "5".
      text = SalesRepTable.GetDFKA(DataSource.ReportsTo.ToString(), SalesRepTable.ReportsTo, null);
      if (string.IsNullOrEmpty(text))
        text = DataSource.ReportsTo.ToString();
    }
    ReportsTo.Text = string.IsNullOrEmpty(text) ? "&nbsp;" : HttpUtility.HtmlEncode(text);
  }

  /// <summary>Deletes the rep at once; the database refuses a rep that others report to or that has orders.</summary>
  public virtual void DeleteRowButton_Click(object sender, ImageClickEventArgs args)
  {
    try
    {
      DbUtils.StartTransaction();
      // On a page refresh, or for a new record, nothing is deleted, but the transaction is still
      // committed.
      if (!Page.IsPageRefresh && !IsNewRecord)
      {
        SalesRepTable.DeleteRecord(KeyValue.XmlToKey(RecordUniqueId));
        // These flags make the table's PreRender reload, so the deleted row disappears; if its
        // page is now empty, LoadData moves to the last page.
        SalesRepTableControl table = (SalesRepTableControl)MiscUtils.GetParentControlObject(this, "SalesRepTableControl");
        table.DataChanged = true;
        table.ResetData = true;
      }
      Page.CommitTransaction(sender);
    }
    catch (Exception ex)
    {
      // ErrorOnPage stops both the table's and the row's PreRender reloads for this request.
      Page.RollBackTransaction(sender);
      Page.ErrorOnPage = true;
      MiscUtils.RegisterJScriptAlert(this, "BUTTON_CLICK_MESSAGE", ex.Message);
    }
    finally
    {
      DbUtils.EndTransaction();
    }
  }

  /// <summary>Opens the rep on Edit-SalesRep, its key encrypted in the URL.</summary>
  public virtual void EditRowButton_Click(object sender, ImageClickEventArgs args)
  {
    // ModifyRedirectUrl below replaces {PK} with the record's key, and the current request's
    // RedirectStyle value is passed on.
    string url = "../SalesRep/Edit-SalesRep.aspx?SalesRep={PK}";
    if (!string.IsNullOrEmpty(Page.Request["RedirectStyle"]))
      url += "&RedirectStyle=" + Page.Request["RedirectStyle"];
    try
    {
      DbUtils.StartTransaction();
      // The row fills in its own record's values first, then the page fills in what is left.
      url = ModifyRedirectUrl(url, "", true);
      url = Page.ModifyRedirectUrl(url, "", true);
    }
    catch (Exception ex)
    {
      Page.RollBackTransaction(sender);
      Page.ErrorOnPage = true;
      MiscUtils.RegisterJScriptAlert(this, "BUTTON_CLICK_MESSAGE", ex.Message);
      // Returning here skips the redirect; the finally block still ends the transaction.
      return;
    }
    finally
    {
      DbUtils.EndTransaction();
    }
    // Asks the page to keep its controls' state in the session while the user is away on the edit
    // page.
    Page.ShouldSaveControlsToSession = true;
    // Placed outside the try, so the exception Response.Redirect raises to end the request is not
    // caught and reported as an error.
    Page.Response.Redirect(url);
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
  }

  protected override void LoadViewState(object savedState)
  {
    base.LoadViewState(savedState);
    // SaveViewState stores the flag as text; a missing value leaves IsNewRecord as it is.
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
    // Expressions in the URL are filled from GetRecord's record, so they work even when DataSource
    // was not loaded in this request.
    return EvaluateExpressions(url, arg, GetRecord(), bEncrypt);
  }

  public override string EvaluateExpressions(string url, string arg, bool bEncrypt, bool includeSession)
  {
    return EvaluateExpressions(url, arg, GetRecord(), bEncrypt, includeSession);
  }

  public virtual SalesRepRecord GetRecord()
  {
    if (DataSource != null)
      return DataSource;
    if (RecordUniqueId != null)
      return SalesRepTable.GetRecord(RecordUniqueId, true);
    // Reached when there is neither a loaded record nor a stored key, so nothing is available to
    // fill the URL from.
    throw new Exception(Page.GetResourceValue("Err:RetrieveRec", "RESTfulAPI"));
  }

  /// <summary>The key (XML) of the row's record, kept in ViewState across postbacks.</summary>
  public string RecordUniqueId
  {
    // Null until DataBind stores a key; LoadData and GetRecord test for that.
    get { return (string)ViewState["BaseSalesRepTableControlRow_Rec"]; }
    set { ViewState["BaseSalesRepTableControlRow_Rec"] = value; }
  }

  public SalesRepRecord DataSource
  {
    get { return (SalesRepRecord)_DataSource; }
    set { _DataSource = value; }
  }

  public Literal City
  {
    // Like every control property here, found by ID on each access.
    get { return (Literal)MiscUtils.FindControlRecursively(this, "City"); }
  }

  public Literal Country
  {
    get { return (Literal)MiscUtils.FindControlRecursively(this, "Country"); }
  }

  public ImageButton DeleteRowButton
  {
    get { return (ImageButton)MiscUtils.FindControlRecursively(this, "DeleteRowButton"); }
  }

  public ImageButton EditRowButton
  {
    get { return (ImageButton)MiscUtils.FindControlRecursively(this, "EditRowButton"); }
  }

  public Literal EmailAddress
  {
    get { return (Literal)MiscUtils.FindControlRecursively(this, "EmailAddress"); }
  }

  public Literal FirstName
  {
    get { return (Literal)MiscUtils.FindControlRecursively(this, "FirstName"); }
  }

  public Literal HomePhone
  {
    get { return (Literal)MiscUtils.FindControlRecursively(this, "HomePhone"); }
  }

  public Literal LastName
  {
    get { return (Literal)MiscUtils.FindControlRecursively(this, "LastName"); }
  }

  public Literal ReportsTo
  {
    get { return (Literal)MiscUtils.FindControlRecursively(this, "ReportsTo"); }
  }

  public Literal Title0
  {
    get { return (Literal)MiscUtils.FindControlRecursively(this, "Title0"); }
  }
}
}
