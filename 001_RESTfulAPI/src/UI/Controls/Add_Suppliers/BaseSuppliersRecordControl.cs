#region "Imports"

using System;
using System.Web;
using System.Web.UI.WebControls;

using BaseClasses.Data;
using BaseClasses.Utils;

using RESTfulAPI.Business;

#endregion

namespace RESTfulAPI.UI.Controls.Add_Suppliers
{
/// <summary>
/// The supplier of the Add Suppliers form (written from its products' rows, which take SupplierID from it, and the
/// category record control of the Add Categories form): a new supplier, or a copy of the one the "Suppliers" URL
/// parameter names, with a text box per column; on save it stores the supplier, then its products' table.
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

  /// <summary>
  /// The record kept by RecordUniqueId; else a copy of the supplier the URL names; else a new empty supplier.
  /// </summary>
  public virtual void LoadData()
  {
    if (RecordUniqueId != null && RecordUniqueId.Length > 0)
    {
      DataSource = SuppliersTable.GetRecord(RecordUniqueId, true);
      return;
    }
    WhereClause wc = CreateWhereClause();
    if (wc == null || !wc.RunQuery)
    {
      DataSource = new SuppliersRecord();
      return;
    }
    SuppliersRecord[] recordList = SuppliersTable.GetRecords(wc, null, 0, 2);
    if (recordList.Length == 0)
    {
      wc.RunQuery = false;
      DataSource = new SuppliersRecord();
      return;
    }
    DataSource = (SuppliersRecord)SuppliersRecord.Copy(recordList[0], false);
  }

  /// <summary>The supplier of the "Suppliers" URL parameter (encrypted key, XML or plain id); null without one.</summary>
  public virtual WhereClause CreateWhereClause()
  {
    SuppliersTable.Instance.InnerFilter = null;
    string qsSuppliersVal = Page.Decrypt(Page.Request.QueryString["Suppliers"]);
    if (qsSuppliersVal == null || qsSuppliersVal.Length == 0)
      return null;
    HttpContext.Current.Session["QueryString in Add-Suppliers"] = qsSuppliersVal;

    WhereClause wc = new WhereClause();
    if (KeyValue.IsXmlKey(qsSuppliersVal))
      wc.iAND(SuppliersTable.SupplierID, BaseFilter.ComparisonOperator.EqualsTo, KeyValue.XmlToKey(qsSuppliersVal).GetColumnValueString(SuppliersTable.SupplierID));
    else
      wc.iAND(SuppliersTable.SupplierID, BaseFilter.ComparisonOperator.EqualsTo, qsSuppliersVal);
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

  /// <summary>Reloads the record, copies the fields into it and saves it when a value changed; then saves the products.</summary>
  public virtual void SaveData()
  {
    this.LoadData();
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

  /// <summary>The record shown; a new empty one when none is loaded.</summary>
  public virtual SuppliersRecord GetRecord()
  {
    if (DataSource != null)
      return DataSource;
    return new SuppliersRecord();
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
}
