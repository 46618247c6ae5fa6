using System;
using System.Web.Services;
using BaseClasses.Utils;
using RESTfulAPI.UI.Controls.Show_Categories_Table;



namespace RESTfulAPI.UI
{
/// <summary>
/// Page Show-Categories-Table (Categories/Show-Categories-Table.aspx): the categories, a page at a time, each with
/// its edit and delete buttons, picture and article; the Add button leads to Add-Categories.
/// </summary>
public class Show_Categories_Table : BaseApplicationPage
{
	public CategoriesTableControl CategoriesTableControl
	{
		get { return (CategoriesTableControl)FindControlRecursively("CategoriesTableControl"); }
	}

	protected virtual void Page_Load(object sender, EventArgs e)
	{
		if (!IsPostBack)
		{
			try
			{
				CategoriesTableControl.LoadData();
				CategoriesTableControl.DataBind();
			}
			catch (Exception ex)
			{
				ErrorOnPage = true;
				MiscUtils.RegisterJScriptAlert(this, "BUTTON_CLICK_MESSAGE", ex.Message);
			}
		}
	}

	protected void AddButton_Click(object sender, EventArgs e)
	{
		Response.Redirect("Add-Categories.aspx");
	}

	/// <summary>The popup of a category's picture that the picture's rollover asks for.</summary>
	[WebMethod]
	public static string GetImage(string key, string table, string record, string field, string title, string closeText, bool persist, int height, int width, bool scrollBars)
	{
		return ExportFieldValue.ImagePopup(table, record, field, title, closeText, height, width, scrollBars);
	}

	/// <summary>The popup of a category's whole description that the rollover of a shortened one asks for.</summary>
	[WebMethod]
	public static string GetRecordFieldValue(string key, string tableClassName, string record, string field, string displayField, string title, string closeText, bool persist, int height, int width, bool scrollBars)
	{
		return ExportFieldValue.ValuePopup(tableClassName, record, field, title, closeText, height, width, scrollBars);
	}
}

}
