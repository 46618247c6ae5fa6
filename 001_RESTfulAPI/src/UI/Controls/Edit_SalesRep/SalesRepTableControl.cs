/*
 * Declares a sales-rep table control that adds nothing to its base class.
 */
using System.Web.UI;
using RESTfulAPI.Data;
using RESTfulAPI.Business;
using System.Web;

namespace RESTfulAPI.UI.Controls.Edit_SalesRep
{
public class SalesRepTableControl : BaseSalesRepTableControl
{
	
		

}

}
