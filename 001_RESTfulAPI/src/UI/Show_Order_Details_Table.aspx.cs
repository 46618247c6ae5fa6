using System;
using BaseClasses.Utils;
using RESTfulAPI.UI.Controls.Show_Order_Details_Table;



namespace RESTfulAPI.UI
{
/// <summary>
/// Page Show-Order-Details-Table (Order-Details/Show-Order-Details-Table.aspx): the order lines, a page at a time,
/// each with its edit button (Edit-Order-Details) and delete button.
/// </summary>
public class Show_Order_Details_Table : BaseApplicationPage
{
	public Order_DetailsTableControl Order_DetailsTableControl
	{
		get { return (Order_DetailsTableControl)FindControlRecursively("Order_DetailsTableControl"); }
	}

	protected virtual void Page_Load(object sender, EventArgs e)
	{
		if (!IsPostBack)
		{
			try
			{
				Order_DetailsTableControl.LoadData();
				Order_DetailsTableControl.DataBind();
			}
			catch (Exception ex)
			{
				ErrorOnPage = true;
				MiscUtils.RegisterJScriptAlert(this, "BUTTON_CLICK_MESSAGE", ex.Message);
			}
		}
	}
}

}
