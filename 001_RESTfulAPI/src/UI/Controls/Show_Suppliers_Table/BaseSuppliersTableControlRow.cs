#region "Imports"

using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using BaseClasses.Data;
using BaseClasses.Utils;

using RESTfulAPI.Business;

#endregion

namespace RESTfulAPI.UI.Controls.Show_Suppliers_Table
{
/// <summary>
/// One row of the Show Suppliers Table page (written from its derived class and the rows of the categories' table):
/// a supplier's columns as text, each in the Literal whose id is the column's name, with an edit button that opens
/// Edit-Suppliers and a delete button that deletes the supplier at once.
/// </summary>
public class BaseSuppliersTableControlRow : BaseApplicationRecordControl
{
  /// <summary>The columns the row shows.</summary>
  protected static readonly BaseColumn[] Fields = {
    SuppliersTable.CompanyName, SuppliersTable.ContactName, SuppliersTable.ContactTitle, SuppliersTable.Address,
    SuppliersTable.City, SuppliersTable.Region, SuppliersTable.PostalCode, SuppliersTable.Country,
    SuppliersTable.Phone, SuppliersTable.Fax, SuppliersTable.HomePage };

  public BaseSuppliersTableControlRow()
  {
    this.Load += new EventHandler(Control_Load);
    this.PreRender += new EventHandler(Control_PreRender);
  }

  protected virtual void Control_Load(object sender, EventArgs e)
  {
    // The browser's confirm returns false on cancel, which stops the postback.
    DeleteRowButton.Attributes.Add("onClick", "return (confirm(\"" + Page.GetResourceValue("DeleteRecordConfirm", "RESTfulAPI") + "\"));");
    DeleteRowButton.Click += new ImageClickEventHandler(DeleteRowButton_Click);
    EditRowButton.Click += new ImageClickEventHandler(EditRowButton_Click);
  }

  public virtual void LoadData()
  {
    if (RecordUniqueId != null && RecordUniqueId.Length > 0)
      DataSource = SuppliersTable.GetRecord(RecordUniqueId, true);
    else
      DataSource = new SuppliersRecord();
  }

  public override void DataBind()
  {
    base.DataBind();

    ClearControlsFromSession();

    if (DataSource == null)
      return;

    foreach (BaseColumn col in Fields)
    {
      Literal field = (Literal)MiscUtils.FindControlRecursively(this, col.Name);
      string text = DataSource.GetValue(col).IsNull ? col.Format(col.DefaultValue) : DataSource.Format(col);
      // an empty cell keeps its height
      field.Text = text == null || text.Trim().Length == 0 ? "&nbsp;" : HttpUtility.HtmlEncode(text);
    }

    IsNewRecord = true;
    if (DataSource.IsCreated)
    {
      IsNewRecord = false;
      if (DataSource.GetID() != null)
        RecordUniqueId = DataSource.GetID().ToXmlString();
    }
  }

  /// <summary>Deletes the row's stored supplier; the table reloads.</summary>
  public virtual void Delete()
  {
    if (IsNewRecord)
      return;

    SuppliersTable.DeleteRecord(KeyValue.XmlToKey(RecordUniqueId));

    SuppliersTableControl table = (SuppliersTableControl)MiscUtils.GetParentControlObject(this, "SuppliersTableControl");
    table.DataChanged = true;
    table.ResetData = true;
  }

  /// <summary>Deletes the supplier and commits; a supplier that still has products is refused by the database (the message shows).</summary>
  public virtual void DeleteRowButton_Click(object sender, ImageClickEventArgs args)
  {
    try
    {
      DbUtils.StartTransaction();
      if (!Page.IsPageRefresh)
        Delete();
      Page.CommitTransaction(sender);
    }
    catch (Exception ex)
    {
      Page.RollBackTransaction(sender);
      Page.ErrorOnPage = true;
      MiscUtils.RegisterJScriptAlert(this, "BUTTON_CLICK_MESSAGE", ex.Message);
    }
    finally
    {
      DbUtils.EndTransaction();
    }
  }

  /// <summary>Opens Edit-Suppliers with the supplier's key (encrypted); the table keeps its sort and page in the session.</summary>
  public virtual void EditRowButton_Click(object sender, ImageClickEventArgs args)
  {
    string url = "../Suppliers/Edit-Suppliers.aspx?Suppliers={PK}";
    if (!string.IsNullOrEmpty(Page.Request["RedirectStyle"]))
      url += "&RedirectStyle=" + Page.Request["RedirectStyle"];
    bool bRedirect = true;
    try
    {
      DbUtils.StartTransaction();
      url = ModifyRedirectUrl(url, "", true);
      url = Page.ModifyRedirectUrl(url, "", true);
    }
    catch (Exception ex)
    {
      Page.RollBackTransaction(sender);
      bRedirect = false;
      Page.ErrorOnPage = true;
      MiscUtils.RegisterJScriptAlert(this, "BUTTON_CLICK_MESSAGE", ex.Message);
    }
    finally
    {
      DbUtils.EndTransaction();
    }
    if (bRedirect)
    {
      Page.ShouldSaveControlsToSession = true;
      Page.Response.Redirect(url);
    }
  }

  public override string EvaluateExpressions(string url, string arg, bool bEncrypt)
  {
    return EvaluateExpressions(url, arg, bEncrypt, true);
  }

  /// <summary>Fills the URL's expressions from the row's supplier; a URL with an expression needs one.</summary>
  public override string EvaluateExpressions(string url, string arg, bool bEncrypt, bool includeSession)
  {
    SuppliersRecord rec = null;
    try
    {
      rec = GetRecord();
    }
    catch (Exception)
    {
    }
    if (rec == null && url.IndexOf("{") >= 0)
      throw new Exception(Page.GetResourceValue("Err:RecDataSrcNotInitialized", "RESTfulAPI"));
    return EvaluateExpressions(url, arg, rec, bEncrypt, includeSession);
  }

  public virtual SuppliersRecord GetRecord()
  {
    if (DataSource != null)
      return DataSource;
    if (RecordUniqueId != null)
      return SuppliersTable.GetRecord(RecordUniqueId, true);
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

  /// <summary>The key (XML) of the row's supplier, kept in ViewState across postbacks.</summary>
  public string RecordUniqueId
  {
    get { return (string)ViewState["BaseSuppliersTableControlRow_Rec"]; }
    set { ViewState["BaseSuppliersTableControlRow_Rec"] = value; }
  }

  public SuppliersRecord DataSource
  {
    get { return (SuppliersRecord)this._DataSource; }
    set { this._DataSource = value; }
  }

  public ImageButton DeleteRowButton
  {
    get { return (ImageButton)MiscUtils.FindControlRecursively(this, "DeleteRowButton"); }
  }

  public ImageButton EditRowButton
  {
    get { return (ImageButton)MiscUtils.FindControlRecursively(this, "EditRowButton"); }
  }
}
}
