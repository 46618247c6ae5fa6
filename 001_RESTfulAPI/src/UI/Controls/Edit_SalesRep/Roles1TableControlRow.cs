using System.Web;
using System.Web.UI.WebControls;

using BaseClasses.Utils;

using RESTfulAPI.Business;

namespace RESTfulAPI.UI.Controls.Edit_SalesRep
{
/// <summary>One role of the list of the rep's roles on the Edit SalesRep page: its name.</summary>
public class Roles1TableControlRow : BaseApplicationRecordControl
{
  public override void DataBind()
  {
    base.DataBind();
    if (DataSource != null)
      RoleName.Text = HttpUtility.HtmlEncode(DataSource.Format(Roles1Table.RoleName));
  }

  public Roles1Record DataSource
  {
    get { return (Roles1Record)_DataSource; }
    set { _DataSource = value; }
  }

  public Literal RoleName
  {
    get { return (Literal)MiscUtils.FindControlRecursively(this, "RoleName"); }
  }
}
}
