using System;
using BaseClasses.Utils;
using RESTfulAPI.UI.Controls.Edit_Roles;



namespace RESTfulAPI.UI
{
/// <summary>
/// Page Edit-Roles (Roles/Edit-Roles.aspx?Roles1=[the role's key, encrypted]): a role with the sales reps who hold
/// it. Save stores the role and shows it again; Cancel goes to the start page without saving.
/// </summary>
public class Edit_Roles : BaseApplicationPage
{
	public Roles1RecordControl Roles1RecordControl
	{
		get { return (Roles1RecordControl)FindControlRecursively("Roles1RecordControl"); }
	}

	public SalesRepTableControl SalesRepTableControl
	{
		get { return (SalesRepTableControl)FindControlRecursively("SalesRepTableControl"); }
	}

	protected virtual void Page_Load(object sender, EventArgs e)
	{
		// the record control does not ask for the sales reps' table: the page binds it after the role
		if (!IsPostBack)
		{
			try
			{
				Roles1RecordControl.LoadData();
				Roles1RecordControl.DataBind();
				SalesRepTableControl.LoadData();
				SalesRepTableControl.DataBind();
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
		try
		{
			DbUtils.StartTransaction();
			Roles1RecordControl.SaveData();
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
		Response.Redirect(Request.RawUrl);
	}

	protected void CancelButton_Click(object sender, EventArgs e)
	{
		Response.Redirect("../Default.aspx");
	}
}

}
