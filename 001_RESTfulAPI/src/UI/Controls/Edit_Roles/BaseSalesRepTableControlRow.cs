/*
 * Shows one sales rep as text: BaseSalesRepTableControl sets DataSource to a SalesRepRecord and
 * calls DataBind, which writes the rep's formatted last name, first name and title into three
 * Literal controls found by id within the row.
 */
#region "Imports"

using System.Web.UI.WebControls;

using BaseClasses.Utils;

using RESTfulAPI.Business;

#endregion

namespace RESTfulAPI.UI.Controls.Edit_Roles
{
/// <summary>One sales rep of the Edit Roles form's list: the rep's name and title, shown as text.</summary>
public class BaseSalesRepTableControlRow : BaseApplicationRecordControl
{
  public override void DataBind()
  {
    base.DataBind();

    // A row with no record leaves its literals as they are.
    if (DataSource == null)
      return;

    LastName.Text = DataSource.Format(SalesRepTable.LastName);
    FirstName.Text = DataSource.Format(SalesRepTable.FirstName);
    Title.Text = DataSource.Format(SalesRepTable.Title0);
  }

  public SalesRepRecord DataSource
  {
    get { return (SalesRepRecord)this._DataSource; }
    set { this._DataSource = value; }
  }

  /// <summary>
  /// Each of these properties searches the row's controls by id again on every access.
  /// </summary>
  public Literal FirstName
  {
    get { return (Literal)MiscUtils.FindControlRecursively(this, "FirstName"); }
  }

  public Literal LastName
  {
    get { return (Literal)MiscUtils.FindControlRecursively(this, "LastName"); }
  }

  public Literal Title
  {
    get { return (Literal)MiscUtils.FindControlRecursively(this, "Title"); }
  }
}
}
