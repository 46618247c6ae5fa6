#region "Imports"

using System;
using System.Text.RegularExpressions;
using System.Data.SqlClient ;
using System.Collections;
using System.Security.Principal;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using BaseClasses;
using BaseClasses.Utils;
using BaseClasses.Data;
using BaseClasses.Web.UI;
using BaseClasses.Web.UI.WebControls;

using RESTfulAPI.Business;
using RESTfulAPI.Data;
using RESTfulAPI.UI;

#endregion

namespace RESTfulAPI.UI.Controls.Edit_Categories
{
  /// <summary>
  /// Base class for the CategoriesRecordControl control on the Edit_Categories page. 
  /// Do not modify this class. Instead override any method in CategoriesRecordControl.
  /// </summary>
  
public class BaseCategoriesRecordControl : BaseApplicationRecordControl
{
        		
  /// <summary>
  /// Wires the page lifecycle handlers once per instance and points the formula delegate at this
  /// control's EvaluateFormula, so data-source formulas run with this control as caller.
  /// </summary>
  public BaseCategoriesRecordControl()
  {
    this.Init += new EventHandler(Control_Init);
    this.Load += new EventHandler(Control_Load);
    this.PreRender += new EventHandler(Control_PreRender);

    EvaluateFormulaDelegate = new DataSource.EvaluateFormulaDelegate(EvaluateFormula);
  
  }
      
      
  #region Event Handlers

  protected virtual void Control_Init(object sender, System.EventArgs e)
  {
  }
      
  /// <summary>
  /// CategoryName_TextChanged is also attached in SetCategoryName, so after a data bind the handler
  /// can be registered twice for one request.
  /// </summary>
  protected virtual void Control_Load(object sender, EventArgs e)
  {
    // Register the event handlers.

    this.CategoryName.TextChanged += new EventHandler(this.CategoryName_TextChanged);
  }

  #endregion
      
  /// <summary>
  /// A record id kept in view state wins over the address, so later postbacks reload the same
  /// record without reading the query string again.
  /// </summary>
  public virtual void LoadData()
  {
    if (this.RecordUniqueId != null && this.RecordUniqueId.Length > 0)
    {
      DataSource = CategoriesTable.GetRecord(this.RecordUniqueId, true);
      return;
    }

    // CreateWhereClause throws when the "Categories" parameter is missing or decrypts to empty, so
    // LoadData fails rather than showing a blank record.
    WhereClause wc = CreateWhereClause();
    
	// This Panel is set to not visible if the table has no rows visible.
	Panel recordControlPanel = (Panel)MiscUtils.FindControlRecursively(this, "CategoriesRecordControlPanel");
	if (recordControlPanel != null)
		recordControlPanel.Visible = true;
        
    if (wc == null || wc.RunQuery == false)
    {
      // Initialize an empty record in the format of generated Business Object.
      DataSource = new CategoriesRecord();

	  if (recordControlPanel != null)
			recordControlPanel.Visible = false;

      return;
    }
  
    // At most two rows are fetched; only the first is used, and it is read again by its id so
    // DataSource is a full, editable record.
    CategoriesRecord[] recList = CategoriesTable.GetRecords(wc, null, 0, 2);
    switch (recList.Length)
    {
      case 0: // No records were found.
              // With no matching row the clause is marked as not run and the panel is hidden, and
              // DataSource keeps whatever value it had before.
              wc.RunQuery = false;
              
				if (recordControlPanel != null)
						recordControlPanel.Visible = false;
            break;
      default: // Use the first record found.
            	DataSource = CategoriesTable.GetRecord(recList[0].GetID().ToXmlString(), true);
            break;
    }
  } // LoadData

  /// <summary>
  /// Field setters run before IsNewRecord is settled, so they must not depend on that flag.
  /// </summary>
  public override void DataBind()
  {
    base.DataBind();
    
    // Clear session flags
    this.ClearControlsFromSession();

    // Make sure that the DataSource is initialized.
    if (this.DataSource == null)
      return;

    // For each field, check to see if a value is specified.  If a value is specified,
    // then format the value for display.  If no value is specified, use the default value (formatted).

    this.SetArticleLabel();

    this.SetCategoryName();
    this.SetCategoryNameLabel();

    this.SetDescription();
    this.SetDescriptionLabel();

    this.SetPictureImage();
    this.SetPictureLabel();

    // Set this flag to true if this is a new record.
    this.IsNewRecord = true;


    // If this record was actually retrieved from the database,
    // set the IsNewRecord flag to false.
    if (this.DataSource.IsCreated)
    {
      this.IsNewRecord = false;
      if (this.DataSource.GetID() != null)
		this.RecordUniqueId = this.DataSource.GetID().ToXmlString();
    }

	// Never set to true here, so the related products table is reset only on a page refresh.
	bool resetControl = false;

	// Reset the related table control when requested or when the page is refreshed.
    ProductsTableControl productsTable = (ProductsTableControl)MiscUtils.FindControlRecursively(this.Page, "ProductsTableControl");
	// Throws if the page has no control named "ProductsTableControl", because productsTable is used
	// without a null check.
	if (resetControl || Page.IsPageRefresh)
		productsTable.ResetControl();

    Page.SetControl("ProductsTableControl");
  }

  
  public virtual void SetCategoryName()
  {
    if (this.DataSource != null && this.DataSource.CategoryNameSpecified)
    {
      string formattedValue = this.DataSource.Format(CategoriesTable.CategoryName);
        this.CategoryName.Text = formattedValue;
    }
    else 
        this.CategoryName.Text = CategoriesTable.CategoryName.Format(CategoriesTable.CategoryName.DefaultValue);
  
    this.CategoryName.TextChanged += new EventHandler(this.CategoryName_TextChanged);
  }
  
  public virtual void SetDescription()
  {
    if (this.DataSource != null && this.DataSource.DescriptionSpecified)
    {
      string formattedValue = this.DataSource.Format(CategoriesTable.Description);
        this.Description.Content = formattedValue;
    }
    else 
        this.Description.Content = CategoriesTable.Description.Format(CategoriesTable.Description.DefaultValue);
  
  }
  
  public virtual void SetPictureImage()
  {
  
    if (this.DataSource != null && this.DataSource.PictureSpecified) 
    { 
      // The popup caption defaults to the column name and is replaced by the "%ISD_DEFAULT%"
      // resource only when HTML encoding changes that token.
      string fieldValue = Server.HtmlEncode(CategoriesTable.Picture.Name);
            if (!Server.HtmlEncode("%ISD_DEFAULT%").Equals("%ISD_DEFAULT%"))
            {
               fieldValue = Server.HtmlEncode(this.Page.GetResourceValue("%ISD_DEFAULT%"));
            }
      this.PictureImage.Attributes.Add("onclick", "gPersist=true;");
      this.PictureImage.Attributes.Add("onmouseout", "detailRolloverPopupClose();");
      // The table, id and column are each encrypted separately before being placed in the
      // JavaScript string, and the id is URL-encoded first; the popup is opened 500 ms after the
      // pointer enters.
      this.PictureImage.Attributes.Add("onmouseover", "SaveMousePosition(event);delayRolloverPopup(\"PageMethods.GetImage(\\\"NULL\\\", \\\"" + Page.Encrypt("Categories") + "\\\", \\\"" + this.Page.Encrypt(System.Web.HttpUtility.UrlEncode(this.DataSource.GetID().ToString()))+"\\\", \\\"" + Page.Encrypt("Picture") + "\\\", \\\""+NetUtils.EncodeStringForHtmlDisplay(fieldValue.Substring(0, fieldValue.Length)) + "\\\",\\\"" + Page.GetResourceValue("Btn:Close", "RESTfulAPI") + "\\\", false, 200, 300, true, PopupDisplayWindowCallBackWith20);\", 500);");
      this.PictureImage.ImageUrl = this.DataSource.FormatImageUrl(CategoriesTable.Picture, this.Page.Encrypt("Categories"), this.Page.Encrypt("Picture"), this.Page.Encrypt(this.DataSource.GetID().ToXmlString()), (double)100);
      this.PictureImage.Visible = true;
    }
    else
    {
      this.PictureImage.Visible = false;
    }
  
  }
  
  public virtual void SetArticleLabel()
  {
  
  }
  
  public virtual void SetCategoryNameLabel()
  {
  
  }
  
  public virtual void SetDescriptionLabel()
  {
  
  }
  
  public virtual void SetPictureLabel()
  {
  
  }
  
  
  public DataSource.EvaluateFormulaDelegate EvaluateFormulaDelegate;
  /// <summary>
  /// Each call clears the evaluator's variables first, so values from an earlier call on a reused
  /// evaluator never leak into this one.
  /// </summary>
  public virtual string EvaluateFormula(string formula, BaseRecord dataSourceForEvaluate, string format, System.Collections.Generic.IDictionary<string,object> variables, bool includeDS, FormulaEvaluator e)
  {
    if (e == null) e = new FormulaEvaluator();
    e.Variables.Clear();
    if(variables != null)
    {
      System.Collections.Generic.IEnumerator<System.Collections.Generic.KeyValuePair<string, object>> enu = variables.GetEnumerator();
      while(enu.MoveNext())
      {
        e.Variables.Add(enu.Current.Key, enu.Current.Value);
      }
    }
    if (includeDS)
    {
    }
    if (dataSourceForEvaluate == null)
      e.DataSource = this.DataSource;
    else
      e.DataSource = dataSourceForEvaluate;
    e.CallingControl = this;
    object result = e.Evaluate(formula);
    
    // A null result gives "". The format is applied only when the formula does not call Format(
    // itself; for example, a formula of Format(x,"c") with format "n2" keeps its own formatting.
    if (result == null)
      return "";
    else if (!string.IsNullOrEmpty(format) && (string.IsNullOrEmpty(formula) || formula.IndexOf("Format(") < 0))
        return RESTfulAPI.Data.BaseFormulaUtilsGEN.Format(result, format); 
    else
        return result.ToString();
  }
  public virtual string EvaluateFormula(string formula, BaseRecord dataSourceForEvaluate, string format, System.Collections.Generic.IDictionary<string,object> variables)
  {
     return EvaluateFormula(formula, dataSourceForEvaluate, format, variables, true, null);
  }
  public virtual string EvaluateFormula(string formula, BaseRecord dataSourceForEvaluate, string format)
  {
     return EvaluateFormula(formula, dataSourceForEvaluate, format, null, true, null);
  }
  public virtual string EvaluateFormula(string formula, BaseRecord dataSourceForEvaluate, string format, System.Collections.Generic.IDictionary<string,object> variables, bool includeDS)
  {
     return EvaluateFormula(formula, dataSourceForEvaluate, format, variables, includeDS, null);
  }
  public virtual string EvaluateFormula(string formula, BaseRecord dataSourceForEvaluate, System.Collections.Generic.IDictionary<string,object> variables, FormulaEvaluator e)
  {
     return EvaluateFormula(formula, dataSourceForEvaluate, null, variables, true, e);
  }
  public virtual string EvaluateFormula(string formula, BaseRecord dataSourceForEvaluate)
  {
     return EvaluateFormula(formula, dataSourceForEvaluate, null, null, true, null);
  }
  public virtual string EvaluateFormula(string formula, bool includeDS)
  {
     return EvaluateFormula(formula, null, null, null, includeDS, null);
  }
  public virtual string EvaluateFormula(string formula)
  {
     return EvaluateFormula(formula, null, null, null, true, null);
  }
  
  
  /// <summary>
  /// This method is called after DataBind is called and can
  /// be overridden to reset the state of the record control.
  /// </summary>
  public virtual void ResetControl()
  {
  
  }


  /// <summary>
  /// This method is called before the Validate and DataBind methods.
  /// It can be used to register postback events.
  /// </summary>
  public virtual void RegisterPostback()
  {
    
  }
  
  
  /// <summary>
  /// Reloads before saving so the parsed input lands on a fresh record; a hidden panel, meaning no
  /// record was found, skips the save entirely.
  /// </summary>
  public virtual void  SaveData() 
  {
      
    this.LoadData();
      
      System.Web.UI.WebControls.Panel parentControl = (System.Web.UI.WebControls.Panel)MiscUtils.FindControlRecursively(this, "CategoriesRecordControlPanel");
      
      
      if (parentControl != null && !parentControl.Visible)
        return;
      
      if (this.DataSource == null)
        return;
      
      
      this.Validate();

      this.GetUIData();

      // Writes only when some field changed, but DataChanged and ResetData are always set so
      // PreRender rebinds.
      if (this.DataSource.IsAnyValueChanged)
        this.DataSource.Save();

      this.DataChanged = true;
        this.ResetData = true;
    
  //Update data in Primary Data Source.
  ProductsTableControl productsTable = (ProductsTableControl)MiscUtils.FindControlRecursively(Page, "ProductsTableControl");
  // The related products are saved after the category, and this throws if the products table
  // control is absent from the page.
  productsTable.SaveData();
  } 

  public virtual void  GetUIData() 
  {
	this.GetArticle();
    this.GetCategoryName();
    this.GetDescription();
    this.GetPicture();
  }
  public virtual void GetArticle()
  {
  			  
  	// An empty or unnamed upload leaves the stored file unchanged. Only the name after the last
  	// backslash is kept, with apostrophes turned to underscores; for example, C:\a\O'Neil.pdf
  	// becomes O_Neil.pdf.
  	if (this.Article.PostedFile != null) {
        	if (this.Article.PostedFile.FileName.Length > 0 && this.Article.PostedFile.ContentLength > 0) {
            	this.DataSource.Parse(MiscUtils.GetFileContent(this.Article.PostedFile), CategoriesTable.Article);
              	string tempPath = this.Article.PostedFile.FileName;
              	int iPos = tempPath.LastIndexOf("\\");
              	((BaseCategoriesRecord)this.DataSource).ArticlePath = tempPath.Substring(iPos + 1).Replace("'", "_");
        	}
    	}

  }
  public virtual void GetCategoryName()
  {
    
    
    this.DataSource.Parse(this.CategoryName.Text, CategoriesTable.CategoryName);
    
  }
  public virtual void GetDescription()
  {
    
    
    this.DataSource.Parse(this.Description.Content, CategoriesTable.Description);
    
  }
  public virtual void GetPicture()
  {
  			  
  	if (this.Picture.PostedFile != null) {
        	if (this.Picture.PostedFile.FileName.Length > 0 && this.Picture.PostedFile.ContentLength > 0) {
            	this.DataSource.Parse(MiscUtils.GetFileContent(this.Picture.PostedFile), CategoriesTable.Picture);
        	}
    	}

  }
  
  
  
  
  /// This method is called to retrieve a WhereClause based on the
  /// parameters that came into this page on the URL.
  public virtual WhereClause CreateWhereClause()
  {
  
    
    
  
    Boolean isSearch = false;
    isSearch = false;
    Boolean isAdvSearch = false;
isAdvSearch = false;
    
  
    
    // Clears any inner filter left on the shared table instance so it cannot narrow this lookup.
    CategoriesTable.Instance.InnerFilter = null;
    WhereClause wc = new WhereClause();
    // Retreive the record id from the URL parameter.
    string recId = Page.Decrypt(Page.Request.QueryString["Categories"]);
    if (recId == null || recId.Length == 0)
    {
      throw new Exception(Page.GetResourceValue("Err:UrlParamMissing", "RESTfulAPI").Replace("{URL}", "Categories"));
    }

    // Store the QueryString Parameter in the session so it may be accessed later.
    HttpContext.Current.Session["QueryString in Edit-Categories"] = recId;

	// The id can arrive as an XML key or as a bare CategoryID value; both are matched against
	// CategoryID.
	if (KeyValue.IsXmlKey(recId)) 
	{
		// Get the PrimaryKey of the record using the TableName and recordId
		KeyValue pk = KeyValue.XmlToKey(recId);

	wc.iAND(CategoriesTable.CategoryID, BaseFilter.ComparisonOperator.EqualsTo, pk.GetColumnValueString(CategoriesTable.CategoryID));
	}
	else
	{
				wc.iAND(CategoriesTable.CategoryID, BaseFilter.ComparisonOperator.EqualsTo, recId);
	}

    
    
    return wc;
  }
 
  public virtual WhereClause CreateWhereClause(string searchText, string fromSearchControl, string AutoTypeAheadSearch, string AutoTypeAheadWordSeparators)
  {
    CategoriesTable.Instance.InnerFilter = null;
    WhereClause wc = new WhereClause();
    
    
    
    
    
    Boolean isSearch = false;
    isSearch = false;
    Boolean isAdvSearch = false;
    isAdvSearch = false;
        
    /*AppRelativeVirtualPath used as a key for the session variable for holding search state by page name*/
    string key = (string)HttpContext.Current.Session["AppRelativeVirtualPath"];
    
    
    return wc;
  }  
    
  public virtual bool FormatSuggestions(string prefixText, string resultItem, int columnLength, string AutoTypeAheadDisplayFoundText, 
							string autoTypeAheadSearch, string AutoTypeAheadWordSeparators, System.Collections.ArrayList resultList)
  {
    return FormatSuggestions(prefixText, resultItem, columnLength, AutoTypeAheadDisplayFoundText, autoTypeAheadSearch, AutoTypeAheadWordSeparators, resultList, false);
  }
  public virtual bool FormatSuggestions(string prefixText, string resultItem, int columnLength, string AutoTypeAheadDisplayFoundText, 
							string autoTypeAheadSearch, string AutoTypeAheadWordSeparators, System.Collections.ArrayList resultList, bool stripHTML)
  {
    if (stripHTML)
    {
      prefixText = StringUtils.ConvertHTMLToPlainText(prefixText);
      resultItem = StringUtils.ConvertHTMLToPlainText(resultItem);
    }
	// Matching is case-insensitive under the current culture. indexFirstMatch is -1 when there is
	// no plain substring match.
	int indexFirstMatch = resultItem.ToUpper(System.Threading.Thread.CurrentThread.CurrentCulture).IndexOf(prefixText.ToUpper(System.Threading.Thread.CurrentThread.CurrentCulture));
	string resultToDisplay = null;
	bool isWordStart = false;
    bool toReturn = false;
    
	if (StringUtils.InvariantLCase(autoTypeAheadSearch).Equals("wordsstartingwithsearchstring") && indexFirstMatch != 0)
	{
		// The separators are used as a regex pattern and the prefix is matched literally, so regex
		// metacharacters in the separators change how the match behaves.
		Regex wordFinder = new Regex(AutoTypeAheadWordSeparators + Regex.Escape(prefixText), System.Text.RegularExpressions.RegexOptions.IgnoreCase);			
		if (wordFinder.IsMatch(resultItem))
		{
			Match match = wordFinder.Match(resultItem);
			indexFirstMatch = match.Index;
			isWordStart = true;
		}
		// indexFirstMatch is still -1 here when neither the substring nor the word regex matched;
		// then there is no word to widen.
		if (indexFirstMatch >= 0 && resultItem[indexFirstMatch].ToString() != " ")
		{
			Regex trueWordFinder = new Regex(@"\S*" + AutoTypeAheadWordSeparators + Regex.Escape(prefixText), System.Text.RegularExpressions.RegexOptions.IgnoreCase);
			if (trueWordFinder.IsMatch(resultItem))
			{
				Match match = trueWordFinder.Match(resultItem);
				indexFirstMatch = match.Index;
				isWordStart = true;
			}
		}
	}
	if (indexFirstMatch == 0 || isWordStart || StringUtils.InvariantLCase(autoTypeAheadSearch).Equals("anywhereinstring"))
	{
		if (StringUtils.InvariantLCase(AutoTypeAheadDisplayFoundText).Equals("atbeginningofmatchedstring"))
		{
			Regex wordStarter = new Regex(@"\S*" + Regex.Escape(prefixText), System.Text.RegularExpressions.RegexOptions.IgnoreCase);
			if(StringUtils.InvariantLCase(autoTypeAheadSearch).Equals("anywhereinstring") && wordStarter.IsMatch(resultItem))
			{
				Match match = wordStarter.Match(resultItem);
				indexFirstMatch = match.Index;					
				isWordStart = true;
			}
			if (resultItem.Length - indexFirstMatch <= columnLength)
			{
				if (indexFirstMatch == 0)
				{
					resultToDisplay = resultItem;
				}
				else
				{
					resultToDisplay = resultItem.Substring(indexFirstMatch);
				}
			}
			else
			{
				resultToDisplay = resultItem.GetSubstringWithWholeWords(indexFirstMatch,  indexFirstMatch + columnLength, StringUtils.Direction.Right);
			}				
		}
		else if(StringUtils.InvariantLCase(AutoTypeAheadDisplayFoundText).Equals("inmiddleofmatchedstring"))
		{									
			// Centres the match in a window of columnLength characters; for example, length 20
			// gives 10 characters on each side of the match start.
			int midcolumnLength = (columnLength/2);				

			if(resultItem.Length <=columnLength)
			{
				resultToDisplay = resultItem;
			}
			else if (indexFirstMatch + prefixText.Length >= resultItem.Length - 1 || resultItem.Length - indexFirstMatch < midcolumnLength)
			{
				// Used when the match sits near the end of the text, so the window is taken from
				// the tail.
				resultToDisplay = resultItem.GetSubstringWithWholeWords(resultItem.Length - 1 - columnLength,  resultItem.Length - 1, StringUtils.Direction.Left);
			}
			else if(indexFirstMatch <= midcolumnLength)
			{
				resultToDisplay = resultItem.GetSubstringWithWholeWords(0,  columnLength, StringUtils.Direction.Right);
			}
			else
			{
				resultToDisplay =  resultItem.GetSubstringWithWholeWords(indexFirstMatch - midcolumnLength, indexFirstMatch - midcolumnLength + columnLength, StringUtils.Direction.Middle);
			}
		}
		else if(StringUtils.InvariantLCase(AutoTypeAheadDisplayFoundText).Equals("atendofmatchedstring"))
		{
			Regex spacePinPoint = new Regex(@"\s", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
				
			// Moves the end of the display to the first whitespace after the match, or to the end
			// of the text when there is none.
			if (spacePinPoint.IsMatch(resultItem, indexFirstMatch + 1))
			{
				Match match = spacePinPoint.Match(resultItem, indexFirstMatch + 1);
				indexFirstMatch = match.Index;
			}
			else
			{
				indexFirstMatch =  resultItem.Length;
			}
			if (indexFirstMatch > resultItem.Length)
			{
				indexFirstMatch = resultItem.Length;
			}
			if (indexFirstMatch <= columnLength)
			{
				resultToDisplay = resultItem.Substring(0, indexFirstMatch);
			}
			else
			{
				resultToDisplay = resultItem.GetSubstringWithWholeWords(indexFirstMatch-columnLength,  indexFirstMatch, StringUtils.Direction.Left);
			}				
				
		}
			
		// A display cut that lost the prefix is rejected, so every suggestion contains the typed
		// text.
		int keyIndex = resultToDisplay.IndexOf(prefixText, System.StringComparison.CurrentCultureIgnoreCase);
		if (keyIndex < 0)
			return false;
		//there are cases where dataset has newline. Getting rid of it.
		Regex newLineFinder = new Regex(@"(\r\n|\n)", System.Text.RegularExpressions.RegexOptions.IgnoreCase);			
		// Keeps only the line that holds the match: text after the next newline is cut, then text
		// up to the previous newline.
		int endNewLinePosition = -1;
		if (newLineFinder.IsMatch(resultToDisplay, keyIndex))
		{
			endNewLinePosition = newLineFinder.Match(resultToDisplay, keyIndex).Index;
		} 
		if (endNewLinePosition > -1)
		{
			resultToDisplay = resultToDisplay.Substring(0, endNewLinePosition);
		}
				
		Regex newLineFinder1 = new Regex(@"(\r\n|\n)", System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.RightToLeft);			
		int startNewLinePosition = -1;
		if (newLineFinder1.IsMatch(resultToDisplay, keyIndex))
		{
			startNewLinePosition = newLineFinder1.Match(resultToDisplay, keyIndex).Index;
		} 
		if (startNewLinePosition > -1)
		{
			resultToDisplay = resultToDisplay.Substring(startNewLinePosition + newLineFinder1.Match(resultToDisplay, keyIndex).Length);
		} 
		// Duplicates and empty strings are skipped, so the return value is true only when a new
		// item was added.
		if(!string.IsNullOrEmpty(resultToDisplay) && !resultList.Contains(resultToDisplay))
		{
			resultList.Add(resultToDisplay);
			toReturn = true;
		}					
	}
    return toReturn;
  }
  
  public virtual void Validate()
  {
  
  }
  
  
  /// This method deletes the record shown by this control.
  /// It can be overriden to perform any operations that need to 
  /// be done when the record is deleted.
  public virtual void Delete()
  {
    // A record that was never saved has no key, so there is nothing to delete.
    if (this.IsNewRecord)
      return;
    
    KeyValue pk = KeyValue.XmlToKey(this.RecordUniqueId);
    
    CategoriesTable.DeleteRecord(pk);


  }

  protected virtual void Control_PreRender(object sender, System.EventArgs e)
  {
    // PreRender event is raised just before the page is displayed.
    try
    {
      // Reload and rebind run inside one transaction, which is always ended in finally. Errors are
      // shown as a script alert rather than thrown.
      DbUtils.StartTransaction();
      this.RegisterPostback();
      if (!this.Page.ErrorOnPage && (this.Page.IsPageRefresh || this.DataChanged || this.ResetData))
      {
        // Re-load the data and update the web page if necessary.
        this.LoadData();
        this.DataBind();
      }
    }
    catch (Exception ex)
    {
      MiscUtils.RegisterJScriptAlert(this, "BUTTON_CLICK_MESSAGE", ex.Message);
    }
    finally
    {
      DbUtils.EndTransaction();
    }
  }
  
  
  private System.Collections.Hashtable _PreviousUIData = new System.Collections.Hashtable();
  public virtual System.Collections.Hashtable PreviousUIData
  {
    set
    {
      _PreviousUIData = value;
    }
    get
    {
      return _PreviousUIData;
    }
  }

  public String RecordUniqueId
  {
    get
    {
      // Kept in view state so the record id survives postbacks.
      return (String)this.ViewState["BaseCategoriesRecordControl_Rec"];
    }
    set
    {
      this.ViewState["BaseCategoriesRecordControl_Rec"] = value;
    }
  }

  public new CategoriesRecord DataSource
  {
    get
    {
      return (CategoriesRecord)this._DataSource;
    }
    set
    {
      _DataSource = value;
    }
  }

        private string _checkSum;
        public virtual string CheckSum
        {
            get
            {
                return _checkSum;
            }
            set
            {
                _checkSum = value;
            }
        }
        private int _TotalPages;
        public virtual int TotalPages
        {
            get
            {
                return _TotalPages;
            }
            set
            {
                _TotalPages = value;
            }
        }

        private int _PageIndex;
        public virtual int PageIndex
        {
            get
            {
                return _PageIndex;
            }
            set
            {
                _PageIndex = value;
            }
        }

        private int _PageSize;
        public int PageSize
        {
            get
            {
                return _PageSize;
            }
            set
            {
                _PageSize = value;
            }
        }

        private int _TotalRecords;
        public int TotalRecords
        {
            get
            {
                return _TotalRecords;
            }
            set
            {
                // Pages are derived only when PageSize is already set; for example, 45 records at
                // 20 per page gives 3 pages. Set PageSize first.
                if (this.PageSize > 0)
                {
                    this.TotalPages = Convert.ToInt32(Math.Ceiling(Convert.ToDouble(value) / Convert.ToDouble(this.PageSize)));
                }
                _TotalRecords = value;
            }
        }

        private bool _DisplayLastPage;
        public virtual bool DisplayLastPage
        {
            get
            {
                return _DisplayLastPage;
            }
            set
            {
                _DisplayLastPage = value;
            }
        }

        private KeyValue selectedParentKeyValue;
        public KeyValue SelectedParentKeyValue
        {
            get
            {
                return this.selectedParentKeyValue;
            }
            set
            {
                this.selectedParentKeyValue = value;
            }
        }
public System.Web.UI.WebControls.FileUpload Article {
get {
                return (FileUpload) MiscUtils.FindControlRecursively(this, "Article");
        }
}
public System.Web.UI.WebControls.Literal ArticleLabel {
get {
                return (Literal) MiscUtils.FindControlRecursively(this, "ArticleLabel");
        }
}
public System.Web.UI.WebControls.TextBox CategoryName {
get {
                return (TextBox) MiscUtils.FindControlRecursively(this, "CategoryName");
        }
}
public System.Web.UI.WebControls.Literal CategoryNameLabel {
get {
                return (Literal) MiscUtils.FindControlRecursively(this, "CategoryNameLabel");
        }
}
public AjaxControlToolkit.HTMLEditor.Editor Description {
get {
                return (AjaxControlToolkit.HTMLEditor.Editor) MiscUtils.FindControlRecursively(this, "Description");
        }
}
public System.Web.UI.WebControls.Literal DescriptionLabel {
get {
                return (Literal) MiscUtils.FindControlRecursively(this, "DescriptionLabel");
        }
}
public System.Web.UI.WebControls.FileUpload Picture {
get {
                return (FileUpload) MiscUtils.FindControlRecursively(this, "Picture");
        }
}
public System.Web.UI.WebControls.Image PictureImage {
get {
                return (Image) MiscUtils.FindControlRecursively(this, "PictureImage");
        }
}
public System.Web.UI.WebControls.Literal PictureLabel {
get {
                return (Literal) MiscUtils.FindControlRecursively(this, "PictureLabel");
        }
}
public System.Web.UI.WebControls.Literal Title0 {
get {
                return (Literal) MiscUtils.FindControlRecursively(this, "Title0");
        }
}

  /// <summary>
  /// Evaluates expressions surrounded by '{}' in the url parameter using the control as the DataSource.
  /// </summary>
  /// <param name="url">url contining expressions in '{}'</param>
  /// <param name="arg">argument to the link</param>
  /// <param name="bEncrypt">specifies whether to encrypt the QueryString</param>
  /// <returns>url with the expressions evaluated</returns>
  public override string ModifyRedirectUrl(string url, string arg, bool bEncrypt)
  {
    return this.Page.EvaluateExpressions(url, arg, bEncrypt, this);
  }
  /// <summary>
  /// Evaluates expressions surrounded by '{}' in the url parameter using the control as the DataSource.
  /// </summary>
  /// <param name="url">url contining expressions in '{}'</param>
  /// <param name="arg">argument to the link</param>
  /// <param name="bEncrypt">specifies whether to encrypt the QueryString</param>
  /// <param name="includeSession">specifies whether the session should be included in the expression evaluation</param>
  /// <returns>url with the expressions evaluated</returns>
  public override string ModifyRedirectUrl(string url, string arg, bool bEncrypt, bool includeSession)
  {
    return this.Page.EvaluateExpressions(url, arg, bEncrypt, this, includeSession);
  }
  /// <summary>
  /// Evaluates an expression in the current context of the control.  
  /// Only works with the &lt;%= %> syntax and not &lt;#: #>.
  /// </summary>
  /// <param name="url">expression to be evaluated</param>
  /// <param name="arg">argument to the link</param>
  /// <param name="bEncrypt">specifies whether to encrypt the QueryString</param>
  /// <returns>url with the expressions evaluated</returns>
  public override string EvaluateExpressions(string url, string arg, bool bEncrypt)
  {
    RESTfulAPI.Business.CategoriesRecord rec = null;
    try
    {
      rec = this.GetRecord();
    }
    catch (Exception ex1)
    {
    }
    // A missing record is tolerated only when the URL has no {} expressions to fill.
    if (rec==null && url.IndexOf("{") >= 0)
    {
      throw new Exception(Page.GetResourceValue("Err:RecDataSrcNotInitialized", "RESTfulAPI"));
    }
    return this.EvaluateExpressions(url, arg, rec, bEncrypt);
  }
  /// <summary>
  /// Evaluates an expression in the current context of the control.  
  /// Only works with the &lt;%= %> syntax and not &lt;#: #>.
  /// </summary>
  /// <param name="url">expression to be evaluated</param>
  /// <param name="arg">argument to the link</param>
  /// <param name="bEncrypt">specifies whether to encrypt the QueryString</param>
  /// <param name="includeSession">specifies whether the session should be included in the expression evaluation</param>
  /// <returns>url with the expressions evaluated</returns>
  public override string EvaluateExpressions(string url, string arg, bool bEncrypt, bool includeSession)
  {
    RESTfulAPI.Business.CategoriesRecord rec = null;
    try
    {
      rec = this.GetRecord();
    }
    catch (Exception ex1)
    {
    }
    if (rec==null && url.IndexOf("{") >= 0)
    {
      throw new Exception(Page.GetResourceValue("Err:RecDataSrcNotInitialized", "RESTfulAPI"));
    }
    // Passing true takes the overload without the session flag, so it relies on that overload's
    // default for including the session.
    if (includeSession)
    {
      return this.EvaluateExpressions(url, arg, rec, bEncrypt);
    }
    else
    {
      return this.EvaluateExpressions(url, arg, rec, bEncrypt, includeSession);
    }
  }
  /// <summary>
  /// Gets the RESTfulAPI.Business.CategoriesRecord that is the datasource of the control.
  /// </summary>
  public virtual RESTfulAPI.Business.CategoriesRecord GetRecord()
  {
    if (this.DataSource != null)
    {
      return this.DataSource;
    }
    // Falls back to loading the record by its view state id, and throws only when neither a data
    // source nor an id exists.
    if (this.RecordUniqueId != null)
    {
      return RESTfulAPI.Business.CategoriesTable.GetRecord(this.RecordUniqueId, true);
    }
    throw new Exception(this.Page.GetResourceValue("Err:RetrieveRec", "RESTfulAPI"));
  }
  protected override void SaveControlsToSession()
  {
    base.SaveControlsToSession();

  }

  protected override void ClearControlsFromSession()
  {
    base.ClearControlsFromSession();

  }

  protected override void LoadViewState(object savedState)
  {
    base.LoadViewState(savedState);
    // IsNewRecord and CheckSum go through view state as strings; empty values leave the current
    // ones in place.
    string isNewRecord = (string)ViewState["IsNewRecord"];
    if ((isNewRecord != null) && (isNewRecord.Length > 0))
    {
      this.IsNewRecord = Boolean.Parse(isNewRecord);
    }
    string sTempcheckSum = (string)ViewState["CheckSum"];;
    
    if ((sTempcheckSum != null) && (sTempcheckSum.Length > 0))
    {
      
      this.CheckSum = sTempcheckSum;
    }
  }

  protected override object SaveViewState()
  {
    
    ViewState["IsNewRecord"] = this.IsNewRecord.ToString();
    ViewState["CheckSum"] = this.CheckSum;
    return (base.SaveViewState());
  }
        
        
        protected virtual void CategoryName_TextChanged(object sender, EventArgs args)
        {
        }
        protected virtual void Description_TextChanged(object sender, EventArgs args)
        {
        }

        public new RESTfulAPI.UI.BaseApplicationPage Page
        {
            get
            {
                return ((RESTfulAPI.UI.BaseApplicationPage)(base.Page));
            }
        }
}
  
/// <summary>
/// Intended for overrides of the base behaviour; it adds nothing yet.
/// </summary>
public class CategoriesRecordControl: BaseCategoriesRecordControl
{
        
  public CategoriesRecordControl():base()  
  {
  }
        
}
        
}
