/*
 * Declares a row class that adds no members of its own, so every property, event and method it has
 * comes unchanged from BaseOrdersTableControlRow.
 */
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using BaseClasses;
using BaseClasses.Data;
using BaseClasses.Data.SqlProvider;
using BaseClasses.Utils;
using BaseClasses.Web.UI.WebControls;

using RESTfulAPI.Business;
using RESTfulAPI.Data;


namespace RESTfulAPI.UI.Controls.Edit_SalesRep
{
public class OrdersTableControlRow : BaseOrdersTableControlRow
{
  
}

}
