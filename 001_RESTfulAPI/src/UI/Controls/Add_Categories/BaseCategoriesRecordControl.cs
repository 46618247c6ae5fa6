#region "Imports"

using System;
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using BaseClasses;
using BaseClasses.Data;
using BaseClasses.Data.SqlProvider;
using BaseClasses.Utils;
using BaseClasses.Web.UI.WebControls;

using RESTfulAPI.Business;
using RESTfulAPI.Data;


#endregion

namespace RESTfulAPI.UI.Controls.Add_Categories
{
/// <summary>
/// Record control for one category. It loads the record from the saved key or the encrypted query
/// string, binds its fields, and on save writes them back before saving the products table.
/// </summary>
public class BaseCategoriesRecordControl : BaseApplicationRecordControl
{
 public BaseClasses.Data.DataSource.EvaluateFormulaDelegate EvaluateFormulaDelegate;
  //The hashtable to preserve the state of UI for diff-grams
  private System.Collections.Hashtable _PreviousUIData = 
    new System.Collections.Hashtable();

  public virtual System.Collections.Hashtable PreviousUIData {
    get { return _PreviousUIData; }
    set { _PreviousUIData = value; }
  }

   
  /// <summary>
  /// Kept in ViewState so it survives postbacks. It holds the XML key string set in DataBind, and
  /// LoadData prefers it over the query string.
  /// </summary>
  public string RecordUniqueId{ 
    get {
      return (string)ViewState["BaseCategoriesRecordControl_Rec"];
    }
    set{
      ViewState["BaseCategoriesRecordControl_Rec"] = value;
    }
  }
      

  /// <summary>
  /// Type-specific property returning the DataSource for this control.
  /// </summary>
  public CategoriesRecord DataSource {
    // The cast requires _DataSource to hold a CategoriesRecord or null.
    get { return (CategoriesRecord)this._DataSource; }
    set { this._DataSource = value; }
  }

  private string _checkSum;

  public virtual string CheckSum {
    get { return _checkSum; }
    set { _checkSum = value; }
  }

  private int _TotalPages;
  public virtual int TotalPages {
    get { return _TotalPages; }
    set { _TotalPages = value; }
  }

  private int _PageIndex;
  public virtual int PageIndex {
    get { return _PageIndex; }
    set { _PageIndex = value; }
  }

  private int _PageSize;
  public int PageSize {
    get { return _PageSize; }
    set { _PageSize = value; }
  }

  private int _TotalRecords;
  public int TotalRecords {
    get { return _TotalRecords; }
    set {
      // TotalPages is only recomputed when PageSize is already above zero, so set PageSize first.
      // For example, 45 records with a page size of 10 gives Ceiling(4.5) = 5 pages. With PageSize
      // 0, TotalPages keeps its previous value.
      if (PageSize > 0)
        TotalPages = Convert.ToInt32(Math.Ceiling(Convert.ToDouble(value) / Convert.ToDouble(PageSize)));
      _TotalRecords = value;
    }
  }

  private bool _DisplayLastPage;
  public virtual bool DisplayLastPage {
    get { return _DisplayLastPage; }
    set { _DisplayLastPage = value; }
  }


  private KeyValue selectedParentKeyValue;

  public KeyValue SelectedParentKeyValue {
    get {
      return selectedParentKeyValue;
    }
    set {
      selectedParentKeyValue = value;
    }
  }

  /// <summary>
  /// Wires the page lifecycle handlers and points the formula delegate at this control's
  /// EvaluateFormula.
  /// </summary>
  public BaseCategoriesRecordControl() {
    this.Init += new EventHandler(Control_Init);
    this.Load += new EventHandler(Control_Load);
    this.PreRender += new EventHandler(Control_PreRender);
    EvaluateFormulaDelegate = new DataSource.EvaluateFormulaDelegate(EvaluateFormula);
  }

  protected virtual void Control_Init(object sender, System.EventArgs e){ 
    // To customize, override this method in CategoriesRecordControl.
  }

  protected virtual void Control_Load(object sender, System.EventArgs e){
    CategoryName.TextChanged += new EventHandler(this.CategoryName_TextChanged);
  }

  /// <summary>
  /// Source order is the saved key first, then the query-string filter, then a new empty record. A
  /// key that is still present always wins, even if the query string changes.
  /// </summary>
  public virtual void LoadData() {
    // load the data from the database
    if (this.RecordUniqueId != null && this.RecordUniqueId.Length > 0) {
	    DataSource = CategoriesTable.GetRecord(this.RecordUniqueId, true);
      return;
    }
    
    WhereClause wc = this.CreateWhereClause();
    
    if (wc == null || !wc.RunQuery) {
      // initialize an empty record if no filter is specified via the querystring
      DataSource = new CategoriesRecord();
      return;
    }

    // Load the data from the Database based on the 
    // data source and control expectations with the where filter
    CategoriesRecord[] recordList = CategoriesTable.GetRecords(wc, null, 0, 2);

    // With no match, RunQuery is turned off and a new empty record is bound.
    if (recordList.Length == 0)
    {
      wc.RunQuery = false;
      DataSource = new CategoriesRecord();
      return;
    }

    // Only the first match becomes the DataSource; any second match is ignored.
    DataSource = (CategoriesRecord)CategoriesRecord.Copy(recordList[0], false);
  }

  public override void DataBind() {
    base.DataBind();

    // Session-held control values are cleared before binding, even when DataSource is null.
    ClearControlsFromSession();

    // Make sure that the DataSource is initialized.
    if (DataSource == null) {
      return;
    }

    // SetArticleLabel Function
    SetArticleLabel();
    // SetCategoryName Function
    SetCategoryName();
    // SetCategoryNameLabel Function
    SetCategoryNameLabel();
    // SetDescription Function
    SetDescription();
    // SetDescriptionLabel Function
    SetDescriptionLabel();
    // SetPictureLabel Function
    SetPictureLabel();

    // A record counts as new until it exists in the database. Once it does, its key is saved so
    // later LoadData calls reload it by key.
    IsNewRecord = true;
    
    // If the record is database-bound, flag that there is no need to save the record.
    if (((BaseRecord)DataSource).IsCreated) {
      IsNewRecord = false;
      if (((BaseClasses.Data.PrimaryKeyRecord)DataSource).GetID() != null) 
        RecordUniqueId = ((BaseClasses.Data.PrimaryKeyRecord)DataSource).GetID().ToXmlString();
    }

    bool resetControl = false;

    // get the table control
  RESTfulAPI.UI.BaseApplicationPage Page = (RESTfulAPI.UI.BaseApplicationPage)this.Page;

    RESTfulAPI.UI.Controls.Add_Categories.ProductsTableControl productsTable = 
    (RESTfulAPI.UI.Controls.Add_Categories.ProductsTableControl) 
    MiscUtils.FindControlRecursively(Page, "ProductsTableControl");


    // resetControl is always false here, so only Page.IsPageRefresh resets the products table.
    if (resetControl || Page.IsPageRefresh) {
      productsTable.ResetControl();
    }

    Page.SetControl("ProductsTableControl");

  
  }

  // To customize, override this method in CategoriesRecordControl.
  public virtual void SetCategoryName() { 
    // Shows the stored value formatted by the column's format. When the field is not specified,
    // such as on a new record, it shows the formatted column default instead.
    if (DataSource != null && DataSource.CategoryNameSpecified) {
      // If CategoriesTable.CategoryName.Format is specified, format the value as per this specific:
      // CategoriesTable.CategoryName.Format
      string formattedValue = DataSource.Format(CategoriesTable.CategoryName);
      CategoryName.Text = formattedValue;
    } else {
      CategoryName.Text = CategoriesTable.CategoryName.Format(CategoriesTable.CategoryName.DefaultValue);
    }
    CategoryName.TextChanged += new EventHandler(this.CategoryName_TextChanged);
  }

  // To customize, override this method in CategoriesRecordControl.
  public virtual void SetDescription() { 
    // Same rule as SetCategoryName, applied to the HTML editor's content.
    if (DataSource != null && DataSource.DescriptionSpecified) {
      // If CategoriesTable.Description.Format is specified, format the value as per this specific:
      // CategoriesTable.Description.Format
      string formattedValue = DataSource.Format(CategoriesTable.Description);
      Description.Content = formattedValue;
    } else {
      Description.Content = CategoriesTable.Description.Format(CategoriesTable.Description.DefaultValue);
    }
  }

  // To customize, override this method in CategoriesRecordControl.
  public virtual void SetArticleLabel() { 
  }

  // To customize, override this method in CategoriesRecordControl.
  public virtual void SetCategoryNameLabel() { 
  }

  // To customize, override this method in CategoriesRecordControl.
  public virtual void SetDescriptionLabel() { 
  }

  // To customize, override this method in CategoriesRecordControl.
  public virtual void SetPictureLabel() { 
  }

  /// <summary>
  /// Clears the evaluator's variables first so a reused evaluator carries no values from an earlier
  /// call. A null data source means this control's own DataSource is used. A null result becomes
  /// "".
  /// </summary>
  public virtual string EvaluateFormula(string formula, 
      BaseClasses.Data.BaseRecord dataSourceForEvaluate, string format, 
      IDictionary<string, object> variables, bool includeDS, 
      FormulaEvaluator e)
  {
    if (e == null)
      e = new FormulaEvaluator();
    // remove previously defined variables 
    e.Variables.Clear();
    if (variables != null) {
      foreach (KeyValuePair<string, object> kvp in variables)
        e.Variables.Add(kvp.Key, kvp.Value);
    }

    if (dataSourceForEvaluate == null)
      e.DataSource = (BaseRecord)this.DataSource;
    else
      e.DataSource = dataSourceForEvaluate;
    e.CallingControl = this;
    object o = e.Evaluate(formula);
    if (o == null)
      return "";
    // The format is applied only when the formula does not call Format( itself, so a value is
    // never formatted twice.
    if (!String.IsNullOrEmpty(format) && (String.IsNullOrEmpty(formula) || formula.IndexOf("Format(") < 0))
      return RESTfulAPI.Data.BaseFormulaUtilsGEN.Format(o, format);
    else
      return o.ToString();
  }

  /// <summary>
  /// The overloads below all forward to the six-argument version. Missing arguments become null,
  /// and includeDS defaults to true.
  /// </summary>
  public virtual string EvaluateFormula(string formula, 
      BaseClasses.Data.BaseRecord dataSourceForEvaluate, string format, 
      IDictionary<string, object> variables, bool includeDS)
  {
    return EvaluateFormula(formula, dataSourceForEvaluate, format, variables, includeDS, null);
  }
  
  public virtual string EvaluateFormula(string formula, 
      BaseClasses.Data.BaseRecord dataSourceForEvaluate, string format, 
      IDictionary<string, object> variables)
  {
    return EvaluateFormula(formula, dataSourceForEvaluate, format, variables, true, null);
  }

  public virtual string EvaluateFormula(string formula, 
      BaseClasses.Data.BaseRecord dataSourceForEvaluate, string format)
  {
    return EvaluateFormula(formula, dataSourceForEvaluate, format, null, true, null);
  }

  public virtual string EvaluateFormula(string formula, 
      BaseClasses.Data.BaseRecord dataSourceForEvaluate, 
      IDictionary<string, object> variables, FormulaEvaluator e)
  {
    return EvaluateFormula(formula, dataSourceForEvaluate, null, variables, true, e);
  }

  public virtual string EvaluateFormula(string formula, 
      BaseClasses.Data.BaseRecord dataSourceForEvaluate)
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

  public virtual void ResetControl()
  {
  }

  public virtual void RegisterPostback() { 
    // To customize, override this method in CategoriesRecordControl.
  }

  /// <summary>
  /// Order matters here. The record is reloaded first so edits land on the current database values.
  /// Fields are then copied from the controls, and the record is saved only when a value actually
  /// changed.
  /// </summary>
  public virtual void SaveData()
  {
    // This controller may have been left in an invalid state if the user clicks on non-server element (ex: on 
    // a link) since the page was rendered. Refresh from DB in this case.
    this.LoadData();

    // Verify that the record is still unchanged
    this.Validate();
   
    this.GetUIData();
    if (((BaseRecord)DataSource).IsAnyValueChanged)
    {
      ((BaseRecord)DataSource).Save();
    }

    // flag to Table Container that data has changed and it must be refreshed.
    this.DataChanged = true;
    // DataChanged and ResetData make Control_PreRender reload and rebind this control after the
    // save.
    this.ResetData = true;

  RESTfulAPI.UI.BaseApplicationPage Page = (RESTfulAPI.UI.BaseApplicationPage)this.Page;

    RESTfulAPI.UI.Controls.Add_Categories.ProductsTableControl productsTable = 
    (RESTfulAPI.UI.Controls.Add_Categories.ProductsTableControl) 
    MiscUtils.FindControlRecursively(Page, "ProductsTableControl");
  // The products table is saved only after the category record has been written.
  productsTable.SaveData();
  }
  // To customize, override this method in CategoriesRecordControl.
  public virtual void GetUIData()
  { 
    this.GetArticle();
    this.GetCategoryName();
    this.GetDescription();
    this.GetPicture();
  }

  // To customize, override this method in CategoriesRecordControl.
  public virtual void GetArticle()
  {
    // Get the field data from the Article as an HttpPostedFile
    if (Article.PostedFile != null) {
      // An upload replaces the stored article only when it has both a file name and content. An
      // empty file input leaves the existing article and path untouched.
      if (Article.PostedFile.FileName.Length > 0 && Article.PostedFile.ContentLength > 0) {
        // Set the Article to the binary data from the file submitted
        ((BaseRecord)DataSource).Parse(BaseClasses.Utils.MiscUtils.GetFileContent(Article.PostedFile),
          CategoriesTable.Article);
        // extract path to get the file name
        string fname = Article.PostedFile.FileName;
        // FileName may carry a full client path, so only the text after the last backslash is
        // kept. With no backslash, i is -1 and the whole name is kept. For example,
        // "C:\docs\a'b.pdf" is stored as "a_b.pdf".
        int i = fname.LastIndexOf("\\");
        // set the file name to the filename path in database removing all injected quotes attempts.
        DataSource.ArticlePath = fname.Substring(i + 1).Replace("'","_");   
	    }
    }
  }

  // To customize, override this method in CategoriesRecordControl.
  public virtual void GetCategoryName()
  {
    // Obtain the data from the ui controls 
    ((BaseRecord)DataSource).Parse(CategoryName.Text, CategoriesTable.CategoryName);
  }

  // To customize, override this method in CategoriesRecordControl.
  public virtual void GetDescription()
  {
    // Obtain the data from the ui controls 
    ((BaseRecord)DataSource).Parse(Description.Content, CategoriesTable.Description);
  }

  // To customize, override this method in CategoriesRecordControl.
  public virtual void GetPicture()
  {
    // Get the field data from the Picture as an HttpPostedFile
    if (Picture.PostedFile != null) {
      // Same non-empty rule as GetArticle; no file name is stored for the picture.
      if (Picture.PostedFile.FileName.Length > 0 && Picture.PostedFile.ContentLength > 0) {
        // Set the Picture to the binary data from the file submitted
        ((BaseRecord)DataSource).Parse(BaseClasses.Utils.MiscUtils.GetFileContent(Picture.PostedFile), 
          CategoriesTable.Picture);
	    }
    }
  }

  // Create the filter that will be used in the query to load the data
  public virtual WhereClause CreateWhereClause() { 
    // Clears any inner filter left on CategoriesTable.Instance before this filter is built.
    CategoriesTable.Instance.InnerFilter = null;  
    WhereClause wc = new WhereClause();

    string qsCategoriesValEncrypt = Page.Request.QueryString["Categories"];
    
		// Returning null makes LoadData start a new empty record. This happens when the parameter
		// is missing, or when it decrypts to an empty value.
		if(qsCategoriesValEncrypt == null || qsCategoriesValEncrypt.Length == 0)
			return null;
		
		string qsCategoriesVal = Page.Decrypt(qsCategoriesValEncrypt);
		
		if(qsCategoriesVal == null || qsCategoriesVal.Length == 0)
			return null;
    // The decrypted key is kept in session under this fixed name.
    System.Web.HttpContext.Current.Session["QueryString in Add-Categories"] = qsCategoriesVal;
      
    // The value may be an XML key or a plain ID. Either way the filter is CategoryID equals that
    // value.
    if(KeyValue.IsXmlKey(qsCategoriesVal))
		{
			KeyValue pkValue = KeyValue.XmlToKey(qsCategoriesVal);
			wc.iAND(CategoriesTable.CategoryID, BaseFilter.ComparisonOperator.EqualsTo, pkValue.GetColumnValueString(CategoriesTable.CategoryID));
		}
		else
		{
			wc.iAND(CategoriesTable.CategoryID, BaseFilter.ComparisonOperator.EqualsTo, qsCategoriesVal);
		}

    
    return wc;
  }

  // CreateWhereClause with paremeteres is called by AutoFill and type ahead features
  public virtual WhereClause CreateWhereClause(string searchText, string fromSearchControl, string AutoTypeAheadSearch, string AutoTypeAheadWordSeparators) {
    
    // This overload always returns an empty where clause.
    CategoriesTable.Instance.InnerFilter = null;   
    WhereClause wc = new WhereClause();

    string ViewState_AppRelativeVirtualPath = (string)HttpContext.Current.Session["AppRelativeVirtualPath"];    
    return wc;
  }

  public virtual bool FormatSuggestions(string prefixText, 
    string resultItem, int columnLength, 
    string AutoTypeAheadDisplayFoundText, string autoTypeAheadSearch, 
    string AutoTypeAheadWordSeparators, ArrayList resultList) 
  {
    return FormatSuggestions(prefixText, resultItem, columnLength,
      AutoTypeAheadDisplayFoundText, autoTypeAheadSearch, AutoTypeAheadWordSeparators, 
      resultList, false);
  }

  /// <summary>
  /// Builds a display snippet of resultItem around the first case-insensitive match of prefixText,
  /// at most about columnLength wide. The snippet is added to resultList only if it still contains
  /// the prefix and is not already listed. Returns whether one was added.
  /// </summary>
  public virtual bool FormatSuggestions(string prefixText, 
    string resultItem, int columnLength, 
    string AutoTypeAheadDisplayFoundText, string autoTypeAheadSearch, 
    string AutoTypeAheadWordSeparators, ArrayList resultList, bool stripHTML) 
  {
    if (stripHTML)
    {
      prefixText = StringUtils.ConvertHTMLToPlainText(prefixText);
      resultItem = StringUtils.ConvertHTMLToPlainText(resultItem);
    }
    // Find the match in the string
    int loc = resultItem.ToUpper(System.Threading.Thread.CurrentThread.CurrentCulture).IndexOf(prefixText.ToUpper(System.Threading.Thread.CurrentThread.CurrentCulture));
    string str = null;
    
    // Shift the chosen location leftwards to the first whitespace.
    bool wordFound = false;
    bool resultAdded = false;
    // In word-start mode with the match not at position 0, look for the prefix right after a word
    // separator.
    if (StringUtils.InvariantLCase(autoTypeAheadSearch) == 
      StringUtils.InvariantLCase("WordsStartingWithSearchString") &&
      loc != 0)
    {
      // AutoTypeAheadWordSeparators is joined into a regex pattern, so it must be a valid pattern
      // fragment.
      Regex r = new Regex(AutoTypeAheadWordSeparators + Regex.Escape(prefixText), RegexOptions.IgnoreCase);
      if (r.IsMatch(resultItem))
      {
        loc = r.Match(resultItem).Index;  // Highlight the first word from where it started
        wordFound = true;
      }
      
      // Make sure it is not in middle of the word
      if (loc >= 0 && resultItem[loc].ToString() != " ")
      {
        // There must be string before space. So * should be there.
        r = new Regex(@"\S*" + AutoTypeAheadWordSeparators + Regex.Escape(prefixText), RegexOptions.IgnoreCase);
        if (r.IsMatch(resultItem))
        {
          loc = r.Match(resultItem).Index;        
          wordFound = true;
        }      
      }
    }

    // A snippet is produced only for a match at the start, a found word start, or
    // anywhere-in-string mode.
    if (loc == 0 || wordFound || 
      StringUtils.InvariantLCase(autoTypeAheadSearch) == 
      StringUtils.InvariantLCase("AnywhereInString"))
    {
      if (StringUtils.InvariantLCase(AutoTypeAheadDisplayFoundText) ==
        StringUtils.InvariantLCase("AtBeginningOfMatchedString"))
      {
        // If anywherinstring is selected, we get rest of the string till next 
        // whitespaces.
        Regex r = new Regex(@"\S*" + Regex.Escape(prefixText), RegexOptions.IgnoreCase);
        if (StringUtils.InvariantLCase(autoTypeAheadSearch) ==
        StringUtils.InvariantLCase("AnywhereInString") &&
        r.IsMatch(resultItem))
        {
          loc = r.Match(resultItem).Index;
          wordFound = true;
        }

        // If the rest fits, it is shown whole. For example, with length 30, loc 12 and
        // columnLength 20, the remaining 18 characters fit, so Substring(12) is used.
        if (resultItem.Length - loc <= columnLength)
        {
          if (loc == 0)
          {
            str = resultItem;
          }
          else
          {
            // Pick the last part of the string that fits into the column
            str = resultItem.Substring(loc);
          }
        }
        else
        {
          str = StringUtils.GetSubstringWithWholeWords(
            resultItem,
            loc,
            loc + columnLength,
            StringUtils.Direction.Leftwards);
        }       
      }
      else if (StringUtils.InvariantLCase(AutoTypeAheadDisplayFoundText) ==
        StringUtils.InvariantLCase("InMiddleOfMatchedString"))
      {
        // Highlight in middle of column 
        int halfLength = columnLength / 2;

        if (resultItem.Length <= columnLength)
        {
          // Just display complete string
          str = resultItem;
        }
        else
        {
          // Near the end, the snippet is taken from the end. Near the start, it is taken from the
          // start. Otherwise it is centred on the match.
          if (loc + prefixText.Length >= resultItem.Length - 1 ||
            resultItem.Length - loc < halfLength)
          {
            // Display from end
            str = StringUtils.GetSubstringWithWholeWords(
              resultItem,
              resultItem.Length - 1 - columnLength,
              resultItem.Length - 1,
              StringUtils.Direction.Rightwards);       

          }
          else if (loc <= halfLength)
          {
            // Display from beginning
            str = StringUtils.GetSubstringWithWholeWords(
              resultItem,
              0,
              columnLength,
              StringUtils.Direction.Leftwards);       
          }
          else 
          {
            // Display half before and half after
            str = StringUtils.GetSubstringWithWholeWords(
              resultItem,
              loc - halfLength,
              loc - halfLength + columnLength,
              StringUtils.Direction.Both);       
          }
         }        
       }
       else if (StringUtils.InvariantLCase(AutoTypeAheadDisplayFoundText) ==
        StringUtils.InvariantLCase("AtEndOfMatchedString"))
      {      
        // Find white space after the match 
        Regex r = new Regex(@"\s", RegexOptions.IgnoreCase);
        // The snippet ends at the first whitespace after the match start, or at the string end.
        // For example, "red wine glass" with loc 4 ends at 8, giving "red wine".
        if (r.IsMatch(resultItem, loc + 1))
        {
          // Find the next word after the search string 
          loc = r.Match(resultItem, loc + 1).Index;
        }
        else
        {
          loc = resultItem.Length;
        }

        // Just make sure
        if (loc > resultItem.Length)
          loc = resultItem.Length;
         
        if (loc <= columnLength)
        {    
          str = resultItem.Substring(0, loc);
        }
        else
        {
          str = StringUtils.GetSubstringWithWholeWords(
            resultItem,
            loc - columnLength,
            loc,
            StringUtils.Direction.Rightwards);
        }    
      }

      // Whole-word trimming can cut the prefix out of the snippet. Such snippets are rejected.
      int indexOfFoundText = str.IndexOf(prefixText, StringComparison.CurrentCultureIgnoreCase);
      if (indexOfFoundText < 0)
        return false;

      // Get the characters before first new line coming up
      Regex lineBreakAfter = new Regex(@"(\r\n|\n)", RegexOptions.IgnoreCase);
      int location2 = -1;
      if (lineBreakAfter.IsMatch(str, indexOfFoundText))
      {
        location2 = lineBreakAfter.Match(str, indexOfFoundText).Index;
      }

      if (location2 > -1)
      {
        // Cut off the string
        str = str.Substring(0, location2);
      }

      // Get the characters before first new line from the end         
      Regex lineBreakBefore = new Regex(@"(\r\n|\n)", RegexOptions.IgnoreCase | RegexOptions.RightToLeft);
      int location3 = -1;
      if (lineBreakBefore.IsMatch(str, indexOfFoundText))
      {
        location3 = lineBreakBefore.Match(str, indexOfFoundText).Index;
      }

      if (location3 > -1)
      {
        // Cut off the string
        str = str.Substring(location3 + lineBreakBefore.Match(str, indexOfFoundText).Length);
      }

      // Add result 
      if (!string.IsNullOrEmpty(str) && !resultList.Contains(str))
      {
        resultList.Add(str);
        resultAdded = true;
      }
    }
    return resultAdded;
  }

  // To customize, override this method in CategoriesRecordControl.
  public virtual void Validate() { 
    // To customize the validation, override this method.
  }

  // To customize, override this method in CategoriesRecordControl.
  public virtual void Delete() { 
    // delete the DataSource record
    if (IsNewRecord)
    {
      // if the record has not been saved in the database yet, 
      // then just exit without doing anything.
      return;
    }
    // RecordUniqueId holds the XML key saved in DataBind for records that already exist.
    KeyValue pkValue = KeyValue.XmlToKey(this.RecordUniqueId);
    CategoriesTable.DeleteRecord(pkValue);
  }

  protected virtual void Control_PreRender(object sender, EventArgs e)
  {   
    //Connect to the tranaction here
    try
    {
      // Reload and rebind run inside one transaction, which is always ended in finally.
      DbUtils.StartTransaction();

      // Register any postbacks that may have occured in this page.
      this.RegisterPostback();

      // When the page has an error, the controls are not rebound, so the user's entered values
      // stay on screen.
      if (!this.Page.ErrorOnPage && (this.Page.IsPageRefresh || this.DataChanged || this.ResetData)) {
	      this.LoadData();
        this.DataBind();
      }
    }
    catch (Exception ex)
    {
      // Failures are shown to the user as a script alert instead of propagating.
      MiscUtils.RegisterJScriptAlert(this, "BUTTON_CLICK_MESSAGE", ex.Message);
    }
    finally
    {
      DbUtils.EndTransaction();
    }
  }

  protected virtual void CategoryName_TextChanged(object sender, EventArgs args) {
  }

  protected virtual void Description_TextChanged(object sender, EventArgs args) {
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
    // Both values are restored from strings. Missing or empty entries leave the current values
    // unchanged.
    string isNewRecord = (string)ViewState["IsNewRecord"];
    if (isNewRecord != null && isNewRecord.Length > 0) 
      this.IsNewRecord = Boolean.Parse(isNewRecord);

    string checkSum = (string)ViewState["CheckSum"];
    if (checkSum != null && checkSum.Length > 0)
      CheckSum = checkSum;
  }

  protected override object SaveViewState()
  {
    // Stored as "True"/"False" so LoadViewState can read it back with Boolean.Parse.
    ViewState["IsNewRecord"] = IsNewRecord.ToString();

    ViewState["CheckSum"] = this.CheckSum;


    return(base.SaveViewState());
  }

  /// <summary>
  /// Each of these accessors searches the control tree on every access. Hold the result in a local
  /// when it is used repeatedly.
  /// </summary>
  public FileUpload Article {
    get {
      return (FileUpload)MiscUtils.FindControlRecursively(this, "Article");
    }
  }

  public Literal ArticleLabel {
    get {
      return (Literal)MiscUtils.FindControlRecursively(this, "ArticleLabel");
    }
  }

  public TextBox CategoryName {
    get {
      return (TextBox)MiscUtils.FindControlRecursively(this, "CategoryName");
    }
  }

  public Literal CategoryNameLabel {
    get {
      return (Literal)MiscUtils.FindControlRecursively(this, "CategoryNameLabel");
    }
  }

  public AjaxControlToolkit.HTMLEditor.Editor Description {
    get {
      return (AjaxControlToolkit.HTMLEditor.Editor)MiscUtils.FindControlRecursively(this, "Description");
    }
  }

  public Literal DescriptionLabel {
    get {
      return (Literal)MiscUtils.FindControlRecursively(this, "DescriptionLabel");
    }
  }

  public FileUpload Picture {
    get {
      return (FileUpload)MiscUtils.FindControlRecursively(this, "Picture");
    }
  }

  public Literal PictureLabel {
    get {
      return (Literal)MiscUtils.FindControlRecursively(this, "PictureLabel");
    }
  }

  public Literal Title0 {
    get {
      return (Literal)MiscUtils.FindControlRecursively(this, "Title0");
    }
  }

    // -- the following methods support evaluating expressions (formulas)
    //    formula functions will interrogate the host page for the method 
    //    name specified and they pass the control's data source and a 
    //    reference to the control itself.
  public override string ModifyRedirectUrl(string url, string arg, bool bEncrypt)
  {
    return Page.EvaluateExpressions(url, arg, bEncrypt, this);
  }

  public override string ModifyRedirectUrl(string url, string arg, bool bEncrypt, bool includeSession)
  {
    return Page.EvaluateExpressions(url, arg, bEncrypt, this, includeSession);
  }

  public override string EvaluateExpressions(string url, string arg, bool bEncrypt)
  {
    CategoriesRecord rec = null;
    try
    {
      rec = this.GetRecord();
    }
    catch (Exception)
    {
    }
    // GetRecord returns a record unless it throws, so rec is null only after an exception. URLs
    // without "{" still proceed in that case.
    if (rec == null && url.IndexOf("{") >= 0)
    {
      // An expression was used in the URL, but no valid record is available, so abort
      throw new Exception(Page.GetResourceValue("Err:RecDataSrcNotInitialized", "RESTfulAPI"));
    }
    return EvaluateExpressions(url, arg, rec, bEncrypt);
  }

  public override string EvaluateExpressions(string url, string arg, bool bEncrypt, bool includeSession)
  {
    CategoriesRecord rec = null;
    try
    {
      rec = this.GetRecord();
    }
    catch (Exception)
    {
    }
    if (rec == null && url.IndexOf("{") >= 0)
    {
      // An expression was used in the URL, but no valid record is available, so abort
      throw new Exception(Page.GetResourceValue("Err:RecDataSrcNotInitialized", "RESTfulAPI"));
    }
    if (includeSession)
      return EvaluateExpressions(url, arg, rec, bEncrypt);
    else
      return EvaluateExpressions(url, arg, rec, bEncrypt, includeSession);
  }

  /// <summary>
  /// Never returns null; without a DataSource, callers get a new empty record.
  /// </summary>
  public virtual CategoriesRecord GetRecord()
  {
    if (this.DataSource != null)
    {
      return this.DataSource;
    }
    return new CategoriesRecord();
  }

  /// <summary>
  /// Hides Control.Page. The cast throws if the hosting page is not a BaseApplicationPage.
  /// </summary>
  public new RESTfulAPI.UI.BaseApplicationPage Page {
    get {
      return ((RESTfulAPI.UI.BaseApplicationPage)base.Page);
    }
  }


}
  
}
