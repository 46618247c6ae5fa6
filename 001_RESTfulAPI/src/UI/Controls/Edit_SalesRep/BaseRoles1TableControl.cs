#region "Imports"

using System;
using System.Collections.Generic;
using System.Web.UI.WebControls;

using BaseClasses.Data;
using BaseClasses.Utils;

using RESTfulAPI.Business;

#endregion

namespace RESTfulAPI.UI.Controls.Edit_SalesRep
{
/// <summary>
/// The list of the roles of the rep on the Edit SalesRep page (written from its name and the page's job): the Roles1
/// records that the rep's SalesRepRoles records name, each shown by a Roles1TableControlRow of
/// Roles1TableControlRepeater. The roles are given on the Roles pages; here they are only shown.
/// </summary>
public class BaseRoles1TableControl : BaseApplicationTableControl
{
  public BaseRoles1TableControl()
  {
    this.PreRender += new EventHandler(Control_PreRender);
  }

  /// <summary>The roles of the page's rep; none while the rep is not stored.</summary>
  public virtual void LoadData()
  {
    List<Roles1Record> roles = new List<Roles1Record>();
    SalesRepRecordControl parent = MiscUtils.FindControlRecursively(Page, "SalesRepRecordControl") as SalesRepRecordControl;
    if (parent != null && parent.GetRecord() != null && parent.GetRecord().IsCreated)
    {
      WhereClause wc = new WhereClause();
      wc.iAND(SalesRepRolesTable.SalesRepId, BaseFilter.ComparisonOperator.EqualsTo, parent.GetRecord().SalesRepID.ToString());
      // page size 0: all of the rep's roles
      foreach (SalesRepRolesRecord link in SalesRepRolesTable.GetRecords(wc, null, 0, 0))
      {
        WhereClause byId = new WhereClause();
        byId.iAND(Roles1Table.RoleId, BaseFilter.ComparisonOperator.EqualsTo, link.RoleId.ToString());
        roles.AddRange(Roles1Table.GetRecords(byId, null, 0, 1));
      }
    }
    DataSource = roles.ToArray();
  }

  public override void DataBind()
  {
    base.DataBind();

    if (DataSource == null)
      return;

    Repeater rep = (Repeater)MiscUtils.FindControlRecursively(this, "Roles1TableControlRepeater");
    rep.DataSource = DataSource;
    rep.DataBind();
    int index = 0;
    foreach (RepeaterItem item in rep.Items)
    {
      Roles1TableControlRow recCtl = (Roles1TableControlRow)item.FindControl("Roles1TableControlRow");
      recCtl.DataSource = DataSource[index];
      recCtl.DataBind();
      index += 1;
    }
  }

  protected virtual void Control_PreRender(object sender, EventArgs e)
  {
    try
    {
      DbUtils.StartTransaction();
      // Reloads when the page's data changed (e.g. after a save), unless an error is on the page.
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

  public Roles1Record[] DataSource
  {
    get { return (Roles1Record[])_DataSource; }
    set { _DataSource = value; }
  }
}
}
