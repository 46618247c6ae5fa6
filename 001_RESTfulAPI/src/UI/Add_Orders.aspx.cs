using System;
using BaseClasses.Utils;
using RESTfulAPI.UI.Controls.Add_Orders;



namespace RESTfulAPI.UI
{
/// <summary>
/// Page Add-Orders (Orders/Add-Orders.aspx): a new order with the grid of its lines. Save stores both and goes to the
/// order lines' table (there is no table of orders); Cancel goes there without saving.
/// </summary>
public class Add_Orders : BaseApplicationPage
{
	public OrdersRecordControl OrdersRecordControl
	{
		get { return (OrdersRecordControl)FindControlRecursively("OrdersRecordControl"); }
	}

	protected virtual void Page_Load(object sender, EventArgs e)
	{
		// on the first visit the record control binds the order, and through SetControl its lines' table
		if (!IsPostBack)
		{
			try
			{
				OrdersRecordControl.LoadData();
				OrdersRecordControl.DataBind();
			}
			catch (Exception ex)
			{
				ErrorOnPage = true;
				MiscUtils.RegisterJScriptAlert(this, "BUTTON_CLICK_MESSAGE", ex.Message);
			}
		}
	}

	protected void SaveButton_Click(object sender, EventArgs e)
	{
		// a required field left empty shows its validator's message; nothing is saved
		if (!IsValid)
			return;
		try
		{
			DbUtils.StartTransaction();
			OrdersRecordControl.SaveData();
			CommitTransaction(sender);
		}
		catch (Exception ex)
		{
			RollBackTransaction(sender);
			ErrorOnPage = true;
			MiscUtils.RegisterJScriptAlert(this, "BUTTON_CLICK_MESSAGE", ex.Message);
			return;
		}
		finally
		{
			DbUtils.EndTransaction();
		}
		Response.Redirect("../Order-Details/Show-Order-Details-Table.aspx");
	}

	protected void CancelButton_Click(object sender, EventArgs e)
	{
		Response.Redirect("../Order-Details/Show-Order-Details-Table.aspx");
	}
}

}
