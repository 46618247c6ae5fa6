using System;
using BaseClasses.Utils;
using RESTfulAPI.UI.Controls.Edit_Order_Details;



namespace RESTfulAPI.UI
{
/// <summary>
/// Page Edit-Order-Details (Order-Details/Edit-Order-Details.aspx?Order_Details=[the line's key, encrypted]): one
/// order line. Save stores it and goes back to the order lines' table; Cancel goes back without saving.
/// </summary>
public class Edit_Order_Details : BaseApplicationPage
{
	public Order_DetailsRecordControl Order_DetailsRecordControl
	{
		get { return (Order_DetailsRecordControl)FindControlRecursively("Order_DetailsRecordControl"); }
	}

	protected virtual void Page_Load(object sender, EventArgs e)
	{
		if (!IsPostBack)
		{
			try
			{
				Order_DetailsRecordControl.LoadData();
				Order_DetailsRecordControl.DataBind();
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
			Order_DetailsRecordControl.SaveData();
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
		Response.Redirect("Show-Order-Details-Table.aspx");
	}

	protected void CancelButton_Click(object sender, EventArgs e)
	{
		Response.Redirect("Show-Order-Details-Table.aspx");
	}
}

}
