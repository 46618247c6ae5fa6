#region "Imports"

using System;
using System.Collections.Generic;
using System.Web.UI.WebControls;

using BaseClasses.Data;
using BaseClasses.Utils;

using RESTfulAPI.Business;

#endregion

namespace RESTfulAPI.UI.Controls.Edit_Roles
{
/// <summary>
/// The sales reps who hold the role of the Edit Roles form (through SalesRepRoles; written from the page's job and the
/// sales-rep table of the Add SalesRep form), each shown by a SalesRepTableControlRow of SalesRepTableControlRepeater.
/// The role's record control does not ask for this table: the page loads and binds it.
/// </summary>
public class BaseSalesRepTableControl : BaseApplicationTableControl
{
  /// <summary>Reads the sales reps of the role's SalesRepRoles rows (none while the role is not stored).</summary>
  public virtual void LoadData()
  {
    List<SalesRepRecord> reps = new List<SalesRepRecord>();
    WhereClause wc = CreateWhereClause();
    if (wc.RunQuery)
    {
      foreach (SalesRepRolesRecord link in SalesRepRolesTable.GetRecords(wc, null, 0, 0))
        reps.Add(SalesRepTable.GetRecord(link.SalesRepId.ToString(), false));
    }
    DataSource = reps.ToArray();
  }

  /// <summary>The SalesRepRoles rows of the page's role.</summary>
  public virtual WhereClause CreateWhereClause()
  {
    SalesRepRolesTable.Instance.InnerFilter = null;
    WhereClause wc = new WhereClause();
    Roles1RecordControl parentCtl = MiscUtils.FindControlRecursively(Page, "Roles1RecordControl") as Roles1RecordControl;
    if (parentCtl != null && parentCtl.GetRecord().IsCreated)
      wc.iAND(SalesRepRolesTable.RoleId, BaseFilter.ComparisonOperator.EqualsTo, parentCtl.GetRecord().RoleId.ToString());
    else
      wc.RunQuery = false;
    return wc;
  }

  public override void DataBind()
  {
    base.DataBind();

    if (DataSource == null)
      return;

    Repeater rep = (Repeater)MiscUtils.FindControlRecursively(this, "SalesRepTableControlRepeater");
    rep.DataSource = DataSource;
    rep.DataBind();
    int index = 0;
    foreach (RepeaterItem item in rep.Items)
    {
      SalesRepTableControlRow recCtl = (SalesRepTableControlRow)item.FindControl("SalesRepTableControlRow");
      recCtl.DataSource = DataSource[index];
      recCtl.DataBind();
      index += 1;
    }
  }

  public SalesRepRecord[] DataSource
  {
    get { return (SalesRepRecord[])_DataSource; }
    set { _DataSource = value; }
  }
}
}
