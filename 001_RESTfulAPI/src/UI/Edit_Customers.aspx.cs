using System;
using BaseClasses.Utils;
using RESTfulAPI.UI.Controls.Edit_Customers;



namespace RESTfulAPI.UI
{
/// <summary>
/// Page Edit-Customers (Customers/Edit-Customers.aspx?Customers=[the customer's key, encrypted]): a customer with
/// the grid of its orders. Save stores both and goes back to the customers' table; Cancel goes back without saving.
/// </summary>
public class Edit_Customers : BaseApplicationPage
{
	public CustomersRecordControl CustomersRecordControl
	{
		get { return (CustomersRecordControl)FindControlRecursively("CustomersRecordControl"); }
	}

	protected virtual void Page_Load(object sender, EventArgs e)
	{
		// on the first visit the record control binds the customer, and through SetControl its orders' table
		if (!IsPostBack)
		{
			try
			{
				CustomersRecordControl.LoadData();
				CustomersRecordControl.DataBind();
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
			CustomersRecordControl.SaveData();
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
		Response.Redirect("Show-Customers-Table.aspx");
	}

	protected void CancelButton_Click(object sender, EventArgs e)
	{
		Response.Redirect("Show-Customers-Table.aspx");
	}
}

}
