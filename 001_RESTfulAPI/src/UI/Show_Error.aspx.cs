using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.Configuration;
using RESTfulAPI.Data;
using RESTfulAPI.Business;
using RESTfulAPI.UI;
                                


namespace RESTfulAPI.UI
{
public class Show_Error : BaseApplicationPage
{
	public Show_Error()
	{
		// disable the updates to the session navigation history for this page
		IsUpdatesSessionNavigationHistory = false;
	}

	public void LoadData()
	{
		LoadData_Base();
	}

	public void Page_PreInit(Object sender, EventArgs e)
	{
		PreInit_Base();
	}

	protected virtual void Page_Load(object sender, EventArgs e){
		if (!IsPostBack) {
			LoadData();
		}
	}

	public void LoadData_Base()
	{
		// if this is the first visit to the page, bind the controls to the data sources
		this.DataBind();
    }

    /// <summary>
    /// Empty so this page never records itself in navigation history.
    /// </summary>
    protected override void UpdateSessionNavigationHistory() { }


	/// <summary>
	/// Runs in PreInit, the last stage at which ASP.NET allows Page.Theme to be set.
	/// </summary>
	public void PreInit_Base()
	{
		string theme = GetSelectedTheme();
		// An empty theme keeps the configured one.
		if (!String.IsNullOrEmpty(theme))
			this.Page.Theme = theme; 
	}




}

}
