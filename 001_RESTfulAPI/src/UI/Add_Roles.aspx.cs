using System;
using BaseClasses.Utils;
using RESTfulAPI.UI.Controls.Add_Roles;



namespace RESTfulAPI.UI
{
/// <summary>
/// Page Add-Roles (Roles/Add-Roles.aspx): a new role with the grid of its sales-rep assignments. Save stores both
/// and shows the role on Edit-Roles (there is no roles' table page); Cancel goes to the start page without saving.
/// </summary>
public class Add_Roles : BaseApplicationPage
{
	public Roles1RecordControl Roles1RecordControl
	{
		get { return (Roles1RecordControl)FindControlRecursively("Roles1RecordControl"); }
	}

	protected virtual void Page_Load(object sender, EventArgs e)
	{
		// on the first visit the record control binds the role, and through SetControl its assignments' table
		if (!IsPostBack)
		{
			try
			{
				Roles1RecordControl.LoadData();
				Roles1RecordControl.DataBind();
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
		// a row without its sales rep shows its validator's message; nothing is saved
		if (!IsValid)
			return;
		string url;
		try
		{
			DbUtils.StartTransaction();
			Roles1RecordControl.SaveData();
			CommitTransaction(sender);
			url = Roles1RecordControl.ModifyRedirectUrl("Edit-Roles.aspx?Roles1={PK}", "", true);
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
		Response.Redirect(url);
	}

	protected void CancelButton_Click(object sender, EventArgs e)
	{
		Response.Redirect("../Default.aspx");
	}
}

}
