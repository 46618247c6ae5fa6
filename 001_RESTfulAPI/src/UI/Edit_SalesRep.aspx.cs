using System;
using BaseClasses.Utils;
using RESTfulAPI.UI.Controls.Edit_SalesRep;



namespace RESTfulAPI.UI
{
/// <summary>
/// Page Edit-SalesRep (SalesRep/Edit-SalesRep.aspx?SalesRep=[the rep's key, encrypted]): a sales rep with the grids
/// of its orders and of the reps who report to it, and the list of its roles. Save stores the rep and both grids and
/// goes back to the sales reps' table; Cancel goes back without saving.
/// </summary>
public class Edit_SalesRep : BaseApplicationPage
{
	public SalesRepRecordControl SalesRepRecordControl
	{
		get { return (SalesRepRecordControl)FindControlRecursively("SalesRepRecordControl"); }
	}

	protected virtual void Page_Load(object sender, EventArgs e)
	{
		// on the first visit the record control binds the rep, and through SetControl its grids
		if (!IsPostBack)
		{
			try
			{
				SalesRepRecordControl.LoadData();
				SalesRepRecordControl.DataBind();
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
			SalesRepRecordControl.SaveData();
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
		Response.Redirect("Show-SalesRep-Table.aspx");
	}

	protected void CancelButton_Click(object sender, EventArgs e)
	{
		Response.Redirect("Show-SalesRep-Table.aspx");
	}

}

}
