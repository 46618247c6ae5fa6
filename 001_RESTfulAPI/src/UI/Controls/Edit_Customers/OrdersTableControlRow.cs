/*
 * Declares an orders-table row control that adds no members, so all its behaviour comes from
 * BaseOrdersTableControlRow.
 */
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.Configuration;
using System.Security.Principal;
using RESTfulAPI.Business;
using RESTfulAPI.Data;
using RESTfulAPI.UI;
using RESTfulAPI.UI.Controls.Edit_Customers;
namespace RESTfulAPI.UI.Controls.Edit_Customers
{
public class OrdersTableControlRow : BaseOrdersTableControlRow
{
}
}
