/*
 * Declares a row control with no members of its own, so all of its behavior comes from
 * BaseSalesRepTableControlRow.
 */
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using WebControlsPro = BaseClasses.Web.UI.WebControlsPro;

using RESTfulAPI.Data;
using RESTfulAPI.Business;
using RESTfulAPI.UI;

namespace RESTfulAPI.UI.Controls.Edit_SalesRep
{
  public class SalesRepTableControlRow : BaseSalesRepTableControlRow
  {
  }
}
