/*
 * Declares OrdersTableControl as an empty subclass of BaseOrdersTableControl, so all of its
 * behavior comes from that base class.
 */
using AjaxControlToolkit;

using System.Web;
using System.Web.Hosting;
using System.Web.Security;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.Script.Serialization;
using RESTfulAPI.Business;
using System.Web.Services;
using RESTfulAPI.Data;
using RESTfulAPI.UI.Controls.Add_Customers;
using System.Security.Authentication;
using System.Security.Cryptography;
using System.Net.Http;
using System.Net.Http.Headers;
using Newtonsoft.Json;

namespace RESTfulAPI.UI.Controls.Add_Customers
{
	/// <summary>
	/// Has no members or overrides, so members added here would extend or override the inherited
	/// behavior.
	/// </summary>
	public class OrdersTableControl : BaseOrdersTableControl
	{
	}
}
