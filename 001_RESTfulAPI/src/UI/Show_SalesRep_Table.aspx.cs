using System;
using BaseClasses.Utils;
using RESTfulAPI.UI.Controls.Show_SalesRep_Table;



namespace RESTfulAPI.UI
{
/// <summary>
/// Page Show-SalesRep-Table (SalesRep/Show-SalesRep-Table.aspx): the sales reps, a page at a time, each with its edit
/// and delete buttons; the Add button leads to Add-SalesRep.
/// </summary>
public class Show_SalesRep_Table : BaseApplicationPage
{
	public SalesRepTableControl SalesRepTableControl
	{
		get { return (SalesRepTableControl)FindControlRecursively("SalesRepTableControl"); }
	}

	protected virtual void Page_Load(object sender, EventArgs e)
	{
		if (!IsPostBack)
		{
			try
			{
				SalesRepTableControl.LoadData();
				SalesRepTableControl.DataBind();
			}
			catch (Exception ex)
			{
				ErrorOnPage = true;
				MiscUtils.RegisterJScriptAlert(this, "BUTTON_CLICK_MESSAGE", ex.Message);
			}
		}
	}

	protected void AddButton_Click(object sender, EventArgs e)
	{
		Response.Redirect("Add-SalesRep.aspx");
	}
}

}
