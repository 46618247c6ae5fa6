/*
 * Declares an empty subclass of BaseRoles1TableControl, so every behavior of this table control
 * comes from that base class.
 */
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using RESTfulAPI.Business;
using RESTfulAPI.Data;

using BaseClasses;
using BaseClasses.Data;
using BaseClasses.Web.UI.WebControls;

namespace RESTfulAPI.UI.Controls.Edit_SalesRep
{
/// <summary>
/// Its body adds no members and overrides nothing.
/// </summary>
public class Roles1TableControl : BaseRoles1TableControl
{
  
}

}
