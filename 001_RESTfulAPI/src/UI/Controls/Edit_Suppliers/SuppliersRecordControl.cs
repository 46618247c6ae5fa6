#region "Imports"

using System;
using System.Web;
using System.Web.UI.WebControls;

using BaseClasses.Data;
using BaseClasses.Utils;

using RESTfulAPI.Business;

#endregion

namespace RESTfulAPI.UI.Controls.Edit_Suppliers
{
/// <summary>
/// The supplier of the Edit Suppliers form (written from its products' rows, which take SupplierID from it, and the
/// category record control of the Edit Categories form): the stored supplier the "Suppliers" URL parameter names,
/// with a text box per column; on save it stores the supplier, then its products' table. When the parameter names no
/// stored supplier, SuppliersRecordControlPanel is hidden and nothing is saved.
/// </summary>
public class BaseSuppliersRecordControl : BaseApplicationRecordControl
{
  /// <summary>The columns the form edits; each has a text box whose id is the column's name.</summary>
  protected static readonly BaseColumn[] Fields = {
    SuppliersTable.CompanyName, SuppliersTable.ContactName, SuppliersTable.ContactTitle, SuppliersTable.Address,
    SuppliersTable.City, SuppliersTable.Region, SuppliersTable.PostalCode, SuppliersTable.Country,
    SuppliersTable.Phone, SuppliersTable.Fax, SuppliersTable.HomePage };

  public BaseSuppliersRecordControl()
  {
    this.PreRender += new EventHandler(Control_PreRender);
  }

  /// <summary>The record kept by RecordUniqueId, else the supplier the URL names (CreateWhereClause throws without one).</summary>
  public virtual void LoadData()
  {
    if (RecordUniqueId != null && RecordUniqueId.Length > 0)
    {
      DataSource = SuppliersTable.GetRecord(RecordUniqueId, true);
      return;
    }
    WhereClause wc = CreateWhereClause();

    Panel recordControlPanel = (Panel)MiscUtils.FindControlRecursively(this, "SuppliersRecordControlPanel");
    if (recordControlPanel != null)
      recordControlPanel.Visible = true;

    SuppliersRecord[] recList = SuppliersTable.GetRecords(wc, null, 0, 2);
    if (recList.Length == 0)
    {
      wc.RunQuery = false;
      if (recordControlPanel != null)
        recordControlPanel.Visible = false;
      return;
    }
    DataSource = SuppliersTable.GetRecord(recList[0].GetID().ToXmlString(), true);
  }

  /// <summary>The supplier of the "Suppliers" URL parameter (encrypted key, XML or plain id); it must be given.</summary>
  public virtual WhereClause CreateWhereClause()
  {
    SuppliersTable.Instance.InnerFilter = null;
    string recId = Page.Decrypt(Page.Request.QueryString["Suppliers"]);
    if (recId == null || recId.Length == 0)
      throw new Exception(Page.GetResourceValue("Err:UrlParamMissing", "RESTfulAPI").Replace("{URL}", "Suppliers"));
    HttpContext.Current.Session["QueryString in Edit-Suppliers"] = recId;

    WhereClause wc = new WhereClause();
    if (KeyValue.IsXmlKey(recId))
      wc.iAND(SuppliersTable.SupplierID, BaseFilter.ComparisonOperator.EqualsTo, KeyValue.XmlToKey(recId).GetColumnValueString(SuppliersTable.SupplierID));
    else
      wc.iAND(SuppliersTable.SupplierID, BaseFilter.ComparisonOperator.EqualsTo, recId);
    return wc;
  }

  public override void DataBind()
  {
    base.DataBind();

    ClearControlsFromSession();

    if (DataSource == null)
      return;

    foreach (BaseColumn col in Fields)
      Field(col).Text = DataSource.GetValue(col).IsNull ? col.Format(col.DefaultValue) : DataSource.Format(col);

    IsNewRecord = true;
    if (DataSource.IsCreated)
    {
      IsNewRecord = false;
      if (DataSource.GetID() != null)
        RecordUniqueId = DataSource.GetID().ToXmlString();
    }

    // The products' table is loaded and bound after the supplier it lists the products of.
    ProductsTableControl products = (ProductsTableControl)MiscUtils.FindControlRecursively(Page, "ProductsTableControl");
    if (Page.IsPageRefresh)
      products.ResetControl();
    Page.SetControl("ProductsTableControl");
  }

  /// <summary>
  /// Reloads the record, copies the fields into it and saves it when a value changed; then saves the products.
  /// Nothing is saved when no stored supplier is shown.
  /// </summary>
  public virtual void SaveData()
  {
    this.LoadData();
    Panel recordControlPanel = (Panel)MiscUtils.FindControlRecursively(this, "SuppliersRecordControlPanel");
    if (recordControlPanel != null && !recordControlPanel.Visible)
      return;
    if (DataSource == null)
      return;

    this.Validate();
    this.GetUIData();
    if (DataSource.IsAnyValueChanged)
      DataSource.Save();
    DataChanged = true;
    ResetData = true;

    ((ProductsTableControl)MiscUtils.FindControlRecursively(Page, "ProductsTableControl")).SaveData();
  }

  public virtual void Validate()
  {
  }

  public virtual void GetUIData()
  {
    foreach (BaseColumn col in Fields)
      DataSource.Parse(Field(col).Text, col);
  }

  /// <summary>The record shown, else the one RecordUniqueId keeps.</summary>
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

  /// <summary>The key (XML) of the stored supplier, kept in ViewState across postbacks.</summary>
  public string RecordUniqueId
  {
    get { return (string)ViewState["BaseSuppliersRecordControl_Rec"]; }
    set { ViewState["BaseSuppliersRecordControl_Rec"] = value; }
  }

  public SuppliersRecord DataSource
  {
    get { return (SuppliersRecord)this._DataSource; }
    set { this._DataSource = value; }
  }

  /// <summary>The text box of a column.</summary>
  public TextBox Field(BaseColumn col)
  {
    return (TextBox)MiscUtils.FindControlRecursively(this, col.Name);
  }
}

/// <summary>
/// The supplier record control of the Edit Suppliers form; its products' rows find it by the id
/// "SuppliersRecordControl". Overrides of BaseSuppliersRecordControl belong here.
/// </summary>
public class SuppliersRecordControl : BaseSuppliersRecordControl
{
}
}
