#region "Imports"

using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using BaseClasses.Data;
using BaseClasses.Utils;

using RESTfulAPI.Business;

#endregion

namespace RESTfulAPI.UI.Controls.Show_Customers_Table
{
/// <summary>
/// One row of the customers' table (written from the rows of Show Categories Table): a customer's fields as text, its
/// edit button (to Edit-Customers) and its delete button, which deletes the customer at once.
/// </summary>
public class BaseCustomersTableControlRow : BaseApplicationRecordControl
{
  public BaseCustomersTableControlRow()
  {
    this.Load += new EventHandler(Control_Load);
    this.PreRender += new EventHandler(Control_PreRender);
  }

  protected virtual void Control_Load(object sender, EventArgs e)
  {
    // Cancelling the browser's confirm stops the postback, so the row is not deleted.
    DeleteRowButton.Attributes.Add("onClick", "return (confirm(\"" + Page.GetResourceValue("DeleteRecordConfirm", "RESTfulAPI") + "\"));");
    DeleteRowButton.Click += new ImageClickEventHandler(DeleteRowButton_Click);
    EditRowButton.Click += new ImageClickEventHandler(EditRowButton_Click);
  }

  public virtual void LoadData()
  {
    if (RecordUniqueId != null && RecordUniqueId.Length > 0)
      DataSource = CustomersTable.GetRecord(RecordUniqueId, true);
    else
      DataSource = new CustomersRecord();
  }

  public override void DataBind()
  {
    base.DataBind();

    ClearControlsFromSession();

    if (DataSource == null)
      return;

    // Each field shows the customer's value as text (HTML-encoded), or the column's default when it has none.
    foreach (string column in new string[] { "Address", "City", "CompanyName", "ContactName", "ContactTitle", "Country", "CustomerID", "EmailAddress", "Fax", "Phone", "PostalCode", "Region" })
    {
      BaseColumn col = CustomersTable.GetColumnList().GetByUniqueName(column);
      Literal field = (Literal)MiscUtils.FindControlRecursively(this, column);
      field.Text = HttpUtility.HtmlEncode(DataSource.GetValue(col).IsNull ? col.Format(col.DefaultValue) : DataSource.Format(col));
    }

    IsNewRecord = true;
    if (DataSource.IsCreated)
    {
      IsNewRecord = false;
      if (DataSource.GetID() != null)
        RecordUniqueId = DataSource.GetID().ToXmlString();
    }
  }

  /// <summary>Deletes the row's customer (the database refuses one that still has orders) and marks the table for reloading.</summary>
  public virtual void Delete()
  {
    if (IsNewRecord)
      return;

    CustomersTable.DeleteRecord(KeyValue.XmlToKey(RecordUniqueId));

    CustomersTableControl table = (CustomersTableControl)MiscUtils.GetParentControlObject(this, "CustomersTableControl");
    table.DataChanged = true;
    table.ResetData = true;
  }

  public virtual CustomersRecord GetRecord()
  {
    if (DataSource != null)
      return DataSource;
    if (RecordUniqueId != null)
      return CustomersTable.GetRecord(RecordUniqueId, true);
    throw new Exception(Page.GetResourceValue("Err:RetrieveRec", "RESTfulAPI"));
  }

  /// <summary>Fills the URL's expressions ({PK}, ...) from the row's customer.</summary>
  public override string EvaluateExpressions(string url, string arg, bool bEncrypt, bool includeSession)
  {
    return EvaluateExpressions(url, arg, GetRecord(), bEncrypt, includeSession);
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

  public virtual void DeleteRowButton_Click(object sender, ImageClickEventArgs args)
  {
    try
    {
      DbUtils.StartTransaction();
      // A page refresh must not repeat the delete.
      if (!Page.IsPageRefresh)
        Delete();
      Page.CommitTransaction(sender);
    }
    catch (Exception ex)
    {
      // The delete is rolled back and the message shown; ErrorOnPage keeps PreRender from rebinding.
      Page.RollBackTransaction(sender);
      Page.ErrorOnPage = true;
      MiscUtils.RegisterJScriptAlert(this, "BUTTON_CLICK_MESSAGE", ex.Message);
    }
    finally
    {
      DbUtils.EndTransaction();
    }
  }

  /// <summary>Opens Edit-Customers with the row's customer key, encrypted.</summary>
  public virtual void EditRowButton_Click(object sender, ImageClickEventArgs args)
  {
    string url = "../Customers/Edit-Customers.aspx?Customers={PK}";
    if (!string.IsNullOrEmpty(Page.Request["RedirectStyle"]))
      url += "&RedirectStyle=" + Page.Request["RedirectStyle"];
    try
    {
      DbUtils.StartTransaction();
      url = ModifyRedirectUrl(url, "", true);
      url = Page.ModifyRedirectUrl(url, "", true);
    }
    catch (Exception ex)
    {
      Page.RollBackTransaction(sender);
      Page.ErrorOnPage = true;
      MiscUtils.RegisterJScriptAlert(this, "BUTTON_CLICK_MESSAGE", ex.Message);
      return;
    }
    finally
    {
      DbUtils.EndTransaction();
    }
    Page.ShouldSaveControlsToSession = true;
    Page.Response.Redirect(url);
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

  /// <summary>The key (XML) of the row's customer, kept in ViewState across postbacks.</summary>
  public string RecordUniqueId
  {
    get { return (string)ViewState["BaseCustomersTableControlRow_Rec"]; }
    set { ViewState["BaseCustomersTableControlRow_Rec"] = value; }
  }

  public CustomersRecord DataSource
  {
    get { return (CustomersRecord)this._DataSource; }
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
