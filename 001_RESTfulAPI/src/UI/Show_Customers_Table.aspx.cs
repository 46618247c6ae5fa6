using System;
using BaseClasses.Utils;
using RESTfulAPI.UI.Controls.Show_Customers_Table;



namespace RESTfulAPI.UI
{
/// <summary>
/// Page Show-Customers-Table (Customers/Show-Customers-Table.aspx): the customers, a page at a time, each with
/// its edit and delete buttons; the Add button leads to Add-Customers.
/// </summary>
public class Show_Customers_Table : BaseApplicationPage
{
	public CustomersTableControl CustomersTableControl
	{
		get { return (CustomersTableControl)FindControlRecursively("CustomersTableControl"); }
	}

	protected virtual void Page_Load(object sender, EventArgs e)
	{
		if (!IsPostBack)
		{
			try
			{
				CustomersTableControl.LoadData();
				CustomersTableControl.DataBind();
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
		Response.Redirect("Add-Customers.aspx");
	}
}

}
