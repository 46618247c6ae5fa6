using System;
using BaseClasses.Utils;
using RESTfulAPI.UI.Controls.Show_Suppliers_Table;



namespace RESTfulAPI.UI
{
/// <summary>
/// Page Show-Suppliers-Table (Suppliers/Show-Suppliers-Table.aspx): the suppliers, a page at a time, each with
/// its edit and delete buttons; the Add button leads to Add-Suppliers.
/// </summary>
public class Show_Suppliers_Table : BaseApplicationPage
{
	public SuppliersTableControl SuppliersTableControl
	{
		get { return (SuppliersTableControl)FindControlRecursively("SuppliersTableControl"); }
	}

	protected virtual void Page_Load(object sender, EventArgs e)
	{
		if (!IsPostBack)
		{
			try
			{
				SuppliersTableControl.LoadData();
				SuppliersTableControl.DataBind();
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
		Response.Redirect("Add-Suppliers.aspx");
	}
}

}
