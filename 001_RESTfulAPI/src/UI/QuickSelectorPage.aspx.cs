using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI.WebControls;
using BaseClasses.Data;
using RESTfulAPI.Data;



namespace RESTfulAPI.UI
{
/// <summary>
/// The quick selector popups, one class for the pages [Folder]/[Folder]-QuickSelector.aspx (Categories, Customers,
/// Orders, Products, SalesRep, Shippers, Suppliers) that a foreign key's selector opens with ?Target=[the selector's
/// client id]&amp;DFKA=..&amp;IndexField=..&amp;EmptyValue=..&amp;EmptyDisplayText=..&amp;Mode=..&amp;RedirectStyle=..
/// (all but Target encrypted). It lists the records of the table of the page's folder, each shown by its DFKA column
/// (or DFKA's formula) with its IndexField column as the value, after the empty choice; choosing one sets the
/// opener's selector to it and closes the popup. A parameter missing or not decryptable shows "Err:UrlParamMissing"
/// instead of the list.
/// </summary>
public class QuickSelectorPage : BaseApplicationPage
{
	private static readonly string[] EncryptedParameters = { "DFKA", "IndexField", "EmptyValue", "EmptyDisplayText", "Mode", "RedirectStyle" };

	private string _target;

	public QuickSelectorPage()
	{
		IsUpdatesSessionNavigationHistory = false;
	}

	public Literal Message
	{
		get { return (Literal)FindControlRecursively("Message"); }
	}

	public Repeater Choices
	{
		get { return (Repeater)FindControlRecursively("Choices"); }
	}

	protected virtual void Page_Load(object sender, EventArgs e)
	{
		_target = Request.QueryString["Target"];
		Dictionary<string, string> p = new Dictionary<string, string>();
		string missing = string.IsNullOrEmpty(_target) ? "Target" : null;
		foreach (string name in EncryptedParameters)
		{
			string raw = Request.QueryString[name];
			p[name] = Decrypt(raw);
			// Decrypt gives back as it is what Encrypt did not make
			if (missing == null && (string.IsNullOrEmpty(raw) || p[name] == raw)) missing = name;
		}

		// the table of the page's folder ("~/Suppliers/Suppliers-QuickSelector.aspx": Suppliers) and its two columns
		PrimaryKeyTable table = DatabaseObjects.GetTableObject(AppRelativeVirtualPath.Split('/')[1]) as PrimaryKeyTable;
		BaseColumn display = null, index = null;
		// a DFKA that starts with "=" is a formula of the record's columns (= LastName + ", " + FirstName)
		bool formula = missing == null && p["DFKA"].Trim().StartsWith("=");
		if (missing == null)
		{
			display = table.TableDefinition.ColumnList.GetByUniqueName(p["DFKA"]);
			index = table.TableDefinition.ColumnList.GetByUniqueName(p["IndexField"]);
			missing = display == null && !formula ? "DFKA" : index == null ? "IndexField" : null;
		}
		if (missing != null)
		{
			Message.Text = HttpUtility.HtmlEncode(GetResourceValue("Err:UrlParamMissing", "RESTfulAPI").Replace("{URL}", missing));
			Choices.Visible = false;
			return;
		}

		List<ListItem> items = new List<ListItem>();
		items.Add(new ListItem(p["EmptyDisplayText"], p["EmptyValue"]));
		OrderBy orderBy = new OrderBy(false, false);
		orderBy.Add(display ?? index, OrderByItem.OrderDir.Asc);
		foreach (PrimaryKeyRecord rec in table.GetRecordList(null, null, null, orderBy, 0, 0))
		{
			string value = rec.GetValue(index).ToString();
			// a record shows by its display column, or by its value when that is empty
			string text = formula ? Convert.ToString(new BaseFormulaEvaluator { DataSource = rec }.Evaluate(p["DFKA"])) : rec.Format(display);
			items.Add(new ListItem(string.IsNullOrEmpty(text) || text.Trim() == "" ? value : text, value));
		}
		Choices.DataSource = items;
		Choices.DataBind();
	}

	/// <summary>The click script of a choice: sets the opener's selector to the item and closes the popup.</summary>
	protected string ChooseScript(object item)
	{
		ListItem i = (ListItem)item;
		return "setQuickSelectorValue(" + HttpUtility.JavaScriptStringEncode(_target, true) + ", " + HttpUtility.JavaScriptStringEncode(i.Value, true)
			+ ", " + HttpUtility.JavaScriptStringEncode(i.Text, true) + "); return false;";
	}
}

}
