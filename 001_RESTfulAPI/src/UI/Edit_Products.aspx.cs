using System;
using BaseClasses.Utils;
using RESTfulAPI.UI.Controls.Edit_Products;



namespace RESTfulAPI.UI
{
/// <summary>
/// Page Edit-Products (Products/Edit-Products.aspx?Products=[the product's key, encrypted]: the target of the edit
/// buttons of the product rows): a product with the grid of the orders that include it. Save stores the product and
/// goes back to the page the user came from; Cancel goes back without saving.
/// </summary>
public class Edit_Products : BaseApplicationPage
{
	public ProductsRecordControl ProductsRecordControl
	{
		get { return (ProductsRecordControl)FindControlRecursively("ProductsRecordControl"); }
	}

	protected virtual void Page_Load(object sender, EventArgs e)
	{
		// on the first visit the record control binds the product, and through SetControl the orders that include it
		if (!IsPostBack)
		{
			try
			{
				ProductsRecordControl.LoadData();
				ProductsRecordControl.DataBind();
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
			ProductsRecordControl.SaveData();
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
		Response.Redirect(PreviousPageUrl());
	}

	protected void CancelButton_Click(object sender, EventArgs e)
	{
		Response.Redirect(PreviousPageUrl());
	}
}

}
