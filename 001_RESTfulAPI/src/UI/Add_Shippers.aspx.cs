using System;
using BaseClasses.Utils;
using RESTfulAPI.UI.Controls.Add_Shippers;



namespace RESTfulAPI.UI
{
/// <summary>
/// Page Add-Shippers (Shippers/Add-Shippers.aspx): a new shipper with the grid of the orders it ships. Save stores
/// both and opens the shipper on Edit-Shippers (the shippers have no table page); Cancel goes back to the start page
/// without saving.
/// </summary>
public class Add_Shippers : BaseApplicationPage
{
	public ShippersRecordControl ShippersRecordControl
	{
		get { return (ShippersRecordControl)FindControlRecursively("ShippersRecordControl"); }
	}

	protected virtual void Page_Load(object sender, EventArgs e)
	{
		// on the first visit the record control binds the shipper, and through SetControl its orders' table
		if (!IsPostBack)
		{
			try
			{
				ShippersRecordControl.LoadData();
				ShippersRecordControl.DataBind();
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
			ShippersRecordControl.SaveData();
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
		Response.Redirect("Edit-Shippers.aspx?Shippers=" + Encrypt(ShippersRecordControl.DataSource.GetID().ToXmlString()));
	}

	protected void CancelButton_Click(object sender, EventArgs e)
	{
		Response.Redirect("../Default.aspx");
	}
}

}
