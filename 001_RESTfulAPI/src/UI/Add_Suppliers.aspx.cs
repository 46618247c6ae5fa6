using System;
using System.Web.Services;
using BaseClasses.Utils;
using RESTfulAPI.UI.Controls.Add_Suppliers;



namespace RESTfulAPI.UI
{
/// <summary>
/// Page Add-Suppliers (Suppliers/Add-Suppliers.aspx): a new supplier with the grid of its products. Save stores
/// both and goes back to the suppliers' table; Cancel goes back without saving.
/// </summary>
public class Add_Suppliers : BaseApplicationPage
{
	public SuppliersRecordControl SuppliersRecordControl
	{
		get { return (SuppliersRecordControl)FindControlRecursively("SuppliersRecordControl"); }
	}

	protected virtual void Page_Load(object sender, EventArgs e)
	{
		// on the first visit the record control binds the supplier, and through SetControl its products' table
		if (!IsPostBack)
		{
			try
			{
				SuppliersRecordControl.LoadData();
				SuppliersRecordControl.DataBind();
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
			SuppliersRecordControl.SaveData();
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
		Response.Redirect("Show-Suppliers-Table.aspx");
	}

	protected void CancelButton_Click(object sender, EventArgs e)
	{
		Response.Redirect("Show-Suppliers-Table.aspx");
	}

	/// <summary>The popup of a product's photo that the image's rollover asks for.</summary>
	[WebMethod]
	public static string GetImage(string key, string table, string record, string field, string title, string closeText, bool persist, int height, int width, bool scrollBars)
	{
		return ExportFieldValue.ImagePopup(table, record, field, title, closeText, height, width, scrollBars);
	}
}

}
