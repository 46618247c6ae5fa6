/*
 * Declares OrdersTableControlRow as a subclass of BaseOrdersTableControlRow that adds nothing of
 * its own.
 */
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.Common;
using System.Web.Configuration;
using BaseClasses.Web.UI.WebControls;
using BaseClasses;
using BaseClasses.Data;


namespace RESTfulAPI.UI.Controls.Edit_Shippers
{
/// <summary>
/// The body is empty, so every member and behavior comes from BaseOrdersTableControlRow.
/// </summary>
public class OrdersTableControlRow : BaseOrdersTableControlRow
{
        
} // End of Class

} // End of Namespace
