#region "Imports"

using System;
using System.Web;
using System.Web.UI.WebControls;
using System.Drawing;
using BaseClasses.Utils;

using BaseClasses.Data;
using System.Collections.Generic;
using BaseClasses.Data.SqlProvider;
using RESTfulAPI.Data;

using RESTfulAPI.Business;

#endregion

namespace RESTfulAPI.UI.Controls.Show_Categories_Table
{
public class BaseCategoriesTableControlRow
        : BaseApplicationRecordControl
{       
        #region "Class Constructor"
        
  public BaseCategoriesTableControlRow()
  {
    // Initialize event handler delegates
    this.Init += new System.EventHandler(Control_Init);
    this.Load += new System.EventHandler(Control_Load);
    this.PreRender += new System.EventHandler(Control_PreRender);
    this.EvaluateFormulaDelegate = new DataSource.EvaluateFormulaDelegate(EvaluateFormula);
  }
  
#endregion

  #region "Event Handlers"

  protected virtual void Control_Init(object sender, System.EventArgs e)
  {
  }

  protected virtual void Control_Load(object sender, System.EventArgs e)
  {
    // The browser confirm dialog returns false on cancel, which stops the postback and keeps the
    // row from being deleted.
    this.DeleteRowButton.Attributes.Add("onClick", "return (confirm(\"" + Page.GetResourceValue("DeleteRecordConfirm", "RESTfulAPI") + "\"));");
    this.DeleteRowButton.Click += new System.Web.UI.ImageClickEventHandler(this.DeleteRowButton_Click);    
    this.EditRowButton.Click += new System.Web.UI.ImageClickEventHandler(this.EditRowButton_Click);    
  }

  public virtual void LoadData()
  {
    // With no stored key, an unsaved record is used instead, so the Set methods show column
    // defaults.
    if(this.RecordUniqueId != null && this.RecordUniqueId.Length > 0)
    {
      this.DataSource = CategoriesTable.GetRecord(this.RecordUniqueId, true);
    }
    else
    {
      // Create an empty record so that the defaults can be set.
      this.DataSource = new CategoriesRecord();    
    }
  }

  public override void DataBind()
  {
    base.DataBind();

    // Stored control values are cleared before rebinding so the freshly loaded record is what gets
    // displayed.
    ClearControlsFromSession();

    // Make sure that the DataSource is initialized.
    if (this.DataSource == null)
    {
      return;
    }
    
    // Call DataBind on all the control's sub controls.
    SetArticle();
    SetArticleLabel();
    SetCategoryName();
    SetCategoryNameLabel();
    SetDescription();
    SetDescriptionLabel();
    SetPicture();

    //DataBind on buttons 
    SetDeleteRowButton();
    SetEditRowButton();

    // A row counts as new unless its record exists in the database. For an existing record, its
    // key is kept in view state so later postbacks can reload or delete it.
    this.IsNewRecord = true;
    
    if (this.DataSource.IsCreated)
    {
      this.IsNewRecord = false;
      if(this.DataSource.GetID() != null)
        this.RecordUniqueId = this.DataSource.GetID().ToXmlString();
    }
  }
  
  public virtual void SetArticle()
  {            
    if (this.DataSource != null && this.DataSource.ArticleSpecified )
    {      
      this.Article.Text = this.DataSource.ArticlePath;
      this.Article.ToolTip = "Open " + this.Article.Text;    
      // If the stored path is empty, a resource text is shown so the link is still clickable.
      if ( string.IsNullOrEmpty(this.Article.Text))
      {
        this.Article.Text = Page.GetResourceValue("Txt:OpenFile", "RESTfulAPI");
        this.Article.ToolTip = this.Article.Text;
      }
      
      // The table, field and record id are passed through Page.Encrypt, and the record id is
      // URL-encoded before encryption. The file name is URL-encoded.
      this.Article.OnClientClick = "window.open('../Shared/ExportFieldValue.aspx?Table=" + Page.Encrypt("Categories") + "&Field=" + Page.Encrypt("Article") + "&Record=" + Page.Encrypt(System.Web.HttpUtility.UrlEncode(this.DataSource.GetID().ToString())) + "&Filename=" + System.Web.HttpUtility.UrlEncode(this.DataSource.ArticlePath).Replace("'", "%27") + "','','left=100,top=50,width=400,height=300,resizable, scrollbars=1');return false;"; 
          
      this.Article.Visible = true;
    }
    else
    {
      this.Article.Visible = false;
    }
  }

  public virtual void SetArticleLabel(){}
  
  public virtual void SetCategoryName()
  {            
    if (this.DataSource != null && this.DataSource.CategoryNameSpecified )
    {
      
      string stringValue = this.DataSource.Format(CategoriesTable.CategoryName);
      stringValue = System.Web.HttpUtility.HtmlEncode(stringValue);
      
      this.CategoryName.Text = stringValue;
    }
    else
    {
      this.CategoryName.Text = CategoriesTable.CategoryName.Format(CategoriesTable.CategoryName.DefaultValue);
    }
    // An empty cell is filled with a non-breaking space so the table cell keeps its height.
    if(this.CategoryName.Text == null || this.CategoryName.Text.Trim().Length == 0)
    {      
      this.CategoryName.Text = "&nbsp;";
    }    
  }

  public virtual void SetCategoryNameLabel(){}
  
  public virtual void SetDescription()
  {            
    if (this.DataSource != null && this.DataSource.DescriptionSpecified )
    {      
      string stringValue = this.DataSource.Format(CategoriesTable.Description);
      if (stringValue != null)
      {
        int length = 300;
        int displayLength = stringValue.Length;
         
        // Keep full string for use on tooltip (link mouseover)      
        int tooltipDisplayLength = displayLength;
          
        // Descriptions of 300 characters or more are cut to 300 and stripped of HTML; shorter ones
        // keep their markup as formatted. For example, a 450-character value shows 300 characters
        // plus "..." and the full text in the pop-up.
        if(displayLength >= length){
          displayLength = length;

          // If HTML content, strip HTML tags before display
          stringValue = BaseClasses.Utils.StringUtils.ConvertHTMLToPlainText(stringValue);
          
          stringValue = HttpUtility.HtmlEncode(stringValue);
        }

        // This uses the original length, captured before any stripping, so the pop-up link appears
        // exactly when the value was truncated above.
        if(tooltipDisplayLength >= length){

          //Escape any backslashes (also known as "the ugly backslash")          
          string articleFieldDisplayName = HttpUtility.HtmlEncode(CategoriesTable.Description.Name);
          // The comparison is true only when HTML encoding alters the literal, so the display name
          // normally stays the column name.
          if ( !HttpUtility.HtmlEncode("%ISD_DEFAULT%").Equals("%ISD_DEFAULT%") ) {
             articleFieldDisplayName = HttpUtility.HtmlEncode(Page.GetResourceValue("%ISD_DEFAULT%"));
          }
          stringValue = "<a onclick='gPersist=true;' class='truncatedText' onmouseout='detailRolloverPopupClose();' onmouseover='SaveMousePosition(event); "
              + @"delayRolloverPopup(""PageMethods.GetRecordFieldValue(\""NULL\"", \""RESTfulAPI.Business.CategoriesTable, RESTfulAPI.Business\"",\""" + HttpUtility.UrlEncode(this.DataSource.GetID().ToString()).Replace(@"\", @"\\\\") + @"\"", \""Description\"", \""Description\"", \"""+NetUtils.EncodeStringForHtmlDisplay(articleFieldDisplayName.Substring(0,articleFieldDisplayName.Length)) + @"\"",\""" + Page.GetResourceValue("Btn:Close", "RESTfulAPI") + @"\"", "
          + @" false, 200, 300, true, PopupDisplayWindowCallBackWith20);"", 500);'>" 
           + NetUtils.EncodeStringForHtmlDisplay(stringValue.Substring(0,Math.Min(displayLength, stringValue.Length)));
        // displayLength is 300 only when truncation happened, so this decides whether an ellipsis
        // is added.
        if(displayLength == length){
          stringValue += "...</a>";
        }
        else{
          stringValue += "</a>";
          //See more effect is removed for default view
          stringValue = "<table border=\"0\" cellpadding=\"0\" cellspacing=\"0\"><tr><td>" + stringValue
            + "</td></tr></table>";
        }
      }
      else{
        // This branch handles values shorter than 300, so displayLength never equals 300 here and
        // the table wrapper is always used.
        if(displayLength == length){
          stringValue = NetUtils.EncodeStringForHtmlDisplay(stringValue.Substring(0,Math.Min(displayLength, stringValue.Length)));
          stringValue += "...";
        }else{
          //See more effect is removed for default view
          stringValue = "<table border=\"0\" cellpadding=\"0\" cellspacing=\"0\"><tr><td>" + stringValue
            + "</td></tr></table>";
        }
      }
        }
      this.Description.Text = stringValue;
    }
    else
    {
      this.Description.Text = CategoriesTable.Description.Format(CategoriesTable.Description.DefaultValue);
    }
    if(this.Description.Text == null || this.Description.Text.Trim().Length == 0)
    {      
      this.Description.Text = "&nbsp;";
    }    
  }

  public virtual void SetDescriptionLabel(){}
  
  public virtual void SetPicture()
  {            
    if (this.DataSource != null && this.DataSource.PictureSpecified )
    {      
      string articleFieldDisplayName = System.Web.HttpUtility.HtmlEncode(CategoriesTable.Picture.Name);
      if ( !HttpUtility.HtmlEncode("%ISD_DEFAULT%").Equals("%ISD_DEFAULT%") ) {
         articleFieldDisplayName = System.Web.HttpUtility.HtmlEncode(Page.GetResourceValue("%ISD_DEFAULT%"));
      }
        
      this.Picture.Attributes.Add("onclick", "gPersist=true;");
      this.Picture.Attributes.Add("onmouseout", "detailRolloverPopupClose();");
      // The hover pop-up asks PageMethods.GetImage for the picture using the same encrypted table,
      // key and field values.
      this.Picture.Attributes.Add("onmouseover", "SaveMousePosition(event);"
          + "delayRolloverPopup(\"PageMethods.GetImage(\\\"" + "NULL\\\", \\\""
          + Page.Encrypt("Categories") + "\\\", \\\"" + Page.Encrypt(System.Web.HttpUtility.UrlEncode(this.DataSource.GetID().ToString()))
          + "\\\", \\\"" + Page.Encrypt("Picture") + "\\\", \\\"" + NetUtils.EncodeStringForHtmlDisplay(
          articleFieldDisplayName.Substring(0,articleFieldDisplayName.Length))
          + "\\\",\\\"" + Page.GetResourceValue("Btn:Close", "RESTfulAPI")
          + "\\\", false, 200, 300, true, PopupDisplayWindowCallBackWith20);\", 500);");

      // The image is requested through an encrypted table, field and key, using 100 as the size
      // argument.
      this.Picture.ImageUrl = this.DataSource.FormatImageUrl( CategoriesTable.Picture, Page.Encrypt("Categories"), Page.Encrypt("Picture"), Page.Encrypt(this.DataSource.GetID().ToXmlString()), 100);

      this.Picture.Visible = true;
    }
    else
    {
      this.Picture.Visible = false;
    }
  }

  public virtual String EvaluateFormula(string formula, BaseRecord dataSourceForEvaluate, string format, System.Collections.Generic.IDictionary<string, object> variables, bool includeDS, FormulaEvaluator e) {
    // The evaluator's variables are cleared first, so a reused evaluator never keeps values from
    // an earlier call.
    if (e == null)
      e = new FormulaEvaluator();
    e.Variables.Clear();
    if (variables != null) {
      IEnumerator<KeyValuePair<string, object>> iter = variables.GetEnumerator();
      while (iter.MoveNext()) {
        e.Variables.Add(iter.Current.Key, iter.Current.Value);
      }
    }
    if (dataSourceForEvaluate == null)
      e.DataSource = this.DataSource;
    else
      e.DataSource = dataSourceForEvaluate;
    e.CallingControl = this;
    object retValue = e.Evaluate(formula);
    // A null result becomes an empty string so callers always get text.
    if (retValue == null)
      return "";
    else if (!String.IsNullOrEmpty(format) && (String.IsNullOrEmpty(formula) || formula.IndexOf("Format(") < 0)) return BaseFormulaUtilsGEN.Format(retValue, format);
    else return retValue.ToString();
  }
  public virtual String EvaluateFormula(string formula, BaseRecord dataSourceForEvaluate, string format, System.Collections.Generic.IDictionary<string, object> variables, bool includeDS) {
    return EvaluateFormula(formula, dataSourceForEvaluate, format, variables, includeDS, null);
  }
  public virtual String EvaluateFormula(string formula, BaseRecord dataSourceForEvaluate, string format, System.Collections.Generic.IDictionary<string, object> variables) {
    return EvaluateFormula(formula, dataSourceForEvaluate, format, variables, true, null);
  }
  public virtual String EvaluateFormula(string formula, BaseRecord dataSourceForEvaluate, string format) {
    return EvaluateFormula(formula, dataSourceForEvaluate, format, null, true, null);
  }
  public virtual String EvaluateFormula(string formula, BaseRecord dataSourceForEvaluate, System.Collections.Generic.IDictionary<string, object> variables, FormulaEvaluator e) {
    return EvaluateFormula(formula, dataSourceForEvaluate, null, variables, true, e);
  }
  public virtual String EvaluateFormula(string formula, BaseRecord dataSourceForEvaluate) {
    return EvaluateFormula(formula, dataSourceForEvaluate, null, null, true, null);
  }
  public virtual String EvaluateFormula(string formula, Boolean includeDS) {
    return EvaluateFormula(formula, null, null, null, includeDS, null);
  }
  public virtual String EvaluateFormula(string formula) {
    return EvaluateFormula(formula, null, null, null, true, null);
  }
  public DataSource.EvaluateFormulaDelegate EvaluateFormulaDelegate;
  public virtual void RegisterPostback()
  {

  }

  public virtual void SaveData()
  {
    // Load current values into the DataSource before Validating
    LoadData();

    // apply any validation rules set by the user. This was done to allow percented complex validation algorithms
    // like the one for validating checkdigit, however it may be used for any customer specific validation rule.
    this.Validate();

    this.GetUIData();
    // The record is saved and the parent table is flagged for requery only when some value
    // actually changed.
    if(this.DataSource.IsAnyValueChanged)
    {
      this.DataSource.Save();
      // set "state" variables (DataChanged and ResetData) for parent control
      ((CategoriesTableControl)BaseClasses.Utils.MiscUtils.GetParentControlObject(this, "CategoriesTableControl")).DataChanged = true;
      ((CategoriesTableControl)BaseClasses.Utils.MiscUtils.GetParentControlObject(this, "CategoriesTableControl")).ResetData = true;
    }

    // Reset the data for this control so it will be re-queried when it's rebound. 
    // This is necessary to pick up columns that may have formula values that have been changed
    // with the latest edit.
    this.DataChanged = true;
    this.ResetData = true;
  }

  public virtual void GetUIData()
  {    
    GetCategoryName();
    GetDescription();
  }
  
  
  public virtual void GetCategoryName(){}
  
  public virtual void GetDescription(){}
    
  public virtual WhereClause CreateWhereClause()
  {
    // No static where clause has been defined.
    // No filtering on user controls has been set up 

    return null;
  }

  
  public virtual void Validate()
  {
  }

  public virtual void Delete()
  {
    // A record that was never saved has nothing to delete in the database.
    if (this.IsNewRecord) {
      
// If record is not in the database, there is no need to do a database delete
return;
    }
  
    // Convert the unique row identifier for this row back into a KeyValue object
    KeyValue pk = KeyValue.XmlToKey(this.RecordUniqueId);
    // Delete the record based on the primary key

    CategoriesTable.DeleteRecord(pk);

    // set "state" variables for parent control to indicate the its data is outdated and should be requeried.
    ((CategoriesTableControl)BaseClasses.Utils.MiscUtils.GetParentControlObject(this, "CategoriesTableControl")).DataChanged = true;
    ((CategoriesTableControl)BaseClasses.Utils.MiscUtils.GetParentControlObject(this, "CategoriesTableControl")).ResetData = true;
      
  }

  protected virtual void Control_PreRender(object sender, System.EventArgs e)
  {
    
    try
    {
      // Loading and binding run inside one transaction, and the finally block always ends it, even
      // after an error.
      DbUtils.StartTransaction();

      this.RegisterPostback();
      
      // Databind the records to the control only if there was no error previously and we are not inserting a new row through ajax
      if (!this.Page.ErrorOnPage && (this.Page.IsPageRefresh || this.DataChanged || this.ResetData))
      {
        this.LoadData();
        this.DataBind();
      }
    }
    catch(Exception ex)
    {
      // An error during rendering is reported to the user as a script alert instead of failing the
      // page.
      BaseClasses.Utils.MiscUtils.RegisterJScriptAlert(this, "BUTTON_CLICK_MESSAGE", ex.Message);
    }
    finally
    {
      DbUtils.EndTransaction();
    }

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

    // The IsNewRecord and CheckSum values are restored from the strings written in SaveViewState.
    // An empty or missing entry leaves the current value unchanged.
    string isNewRecord = (string)this.ViewState["IsNewRecord"];
    if(isNewRecord != null && isNewRecord.Length > 0)
    {
      this.IsNewRecord = Boolean.Parse(isNewRecord);
    }
    string checkSum = (string)this.ViewState["CheckSum"];
    if(checkSum != null && checkSum.Length > 0)
    {
      this.CheckSum = checkSum;
    }
  }
  
  protected override object SaveViewState()
  {    
    this.ViewState["IsNewRecord"] = this.IsNewRecord.ToString();
    this.ViewState["CheckSum"] = this.CheckSum;

    return base.SaveViewState();
  }
  

#endregion

  
#region "Helper Properties"

public virtual System.Collections.Hashtable PreviousUIData
  {
    get
    {
      return _PreviousUIData;
    }
    set
    {
      _PreviousUIData = value;
    }
  }
  private System.Collections.Hashtable _PreviousUIData = new System.Collections.Hashtable();

  public System.Web.UI.WebControls.LinkButton Article {
    get {
      return (System.Web.UI.WebControls.LinkButton)BaseClasses.Utils.MiscUtils.FindControlRecursively(this, "Article");
    }
  }
  
  
  public System.Web.UI.WebControls.Literal ArticleLabel {
    get {
      return (System.Web.UI.WebControls.Literal)BaseClasses.Utils.MiscUtils.FindControlRecursively(this, "ArticleLabel");
    }
  }
  
  
  public System.Web.UI.WebControls.Literal CategoryName {
    get {
      return (System.Web.UI.WebControls.Literal)BaseClasses.Utils.MiscUtils.FindControlRecursively(this, "CategoryName");
    }
  }
  
  
  public System.Web.UI.WebControls.Literal CategoryNameLabel {
    get {
      return (System.Web.UI.WebControls.Literal)BaseClasses.Utils.MiscUtils.FindControlRecursively(this, "CategoryNameLabel");
    }
  }
  
  
  public System.Web.UI.WebControls.ImageButton DeleteRowButton {
    get {
      return (System.Web.UI.WebControls.ImageButton)BaseClasses.Utils.MiscUtils.FindControlRecursively(this, "DeleteRowButton");
    }
  }
  
  
  public System.Web.UI.WebControls.Literal Description {
    get {
      return (System.Web.UI.WebControls.Literal)BaseClasses.Utils.MiscUtils.FindControlRecursively(this, "Description");
    }
  }
  
  
  public System.Web.UI.WebControls.Literal DescriptionLabel {
    get {
      return (System.Web.UI.WebControls.Literal)BaseClasses.Utils.MiscUtils.FindControlRecursively(this, "DescriptionLabel");
    }
  }
  
  
  public System.Web.UI.WebControls.ImageButton EditRowButton {
    get {
      return (System.Web.UI.WebControls.ImageButton)BaseClasses.Utils.MiscUtils.FindControlRecursively(this, "EditRowButton");
    }
  }
  
  
  public System.Web.UI.WebControls.Image Picture {
    get {
      return (System.Web.UI.WebControls.Image)BaseClasses.Utils.MiscUtils.FindControlRecursively(this, "Picture");
    }
  }
  

  public string RecordUniqueId
  {
    get
    {
      // The row key lives in view state, so it survives postbacks without the record being
      // reloaded.
      return (string)this.ViewState["BaseCategoriesTableControlRow_Rec"];    
    }
    set
    {
      this.ViewState["BaseCategoriesTableControlRow_Rec"] = value;    
    }
  }
  
  public RESTfulAPI.Business.CategoriesRecord DataSource {
    get {
      return (RESTfulAPI.Business.CategoriesRecord)this._DataSource;
    }
    set {
      this._DataSource = value;
    }
  }

  
  // To customize, override this method in CategoriesTableControlRow.
  public override string ModifyRedirectUrl(string url, string arg, bool bEncrypt)
  {
    return Page.EvaluateExpressions(url, arg, bEncrypt, this);
  }
  
  // To customize, override this method in CategoriesTableControlRow.
  public override string ModifyRedirectUrl(string url, string arg, bool bEncrypt, bool includeSession)
  {
    return Page.EvaluateExpressions(url, arg, bEncrypt, this, includeSession);
  }

  
  // To customize, override this method in CategoriesTableControlRow.
  public override string EvaluateExpressions(string url, string arg, bool bEncrypt)
  {
    RESTfulAPI.Business.CategoriesRecord rec = null;
    // Failure to get the record is ignored here. It only becomes an error when the URL contains
    // {...} placeholders that need the record.
    try
    {
      rec = GetRecord();
    }
    catch (Exception)
    {
    }
    if (rec == null && url.IndexOf("{") >= 0)
    {        
      throw new Exception(Page.GetResourceValue("Err:RecDataSrcNotInitialized", "RESTfulAPI"));
    }
    return EvaluateExpressions(url, arg, rec, bEncrypt);
  }
  
  // To customize, override this method in CategoriesTableControlRow.
  public override string EvaluateExpressions(string url, string arg, bool bEncrypt, bool includeSession)
  {
    RESTfulAPI.Business.CategoriesRecord rec = null;
    try
    {
      rec = GetRecord();
    }
    catch (Exception)
    {
    }
    if (rec == null && url.IndexOf("{") >= 0)
    {
      throw new Exception(Page.GetResourceValue("Err:RecDataSrcNotInitialized", "RESTfulAPI"));
    }
    if (includeSession){
      return EvaluateExpressions(url, arg, rec, bEncrypt);
    }else{
      // If includeSession is false, then only process the column session variables
      return EvaluateExpressions(url, arg, rec, bEncrypt, includeSession);
    }
  }


  public virtual RESTfulAPI.Business.CategoriesRecord GetRecord()
  {
    
    if (this.DataSource != null)
    {
      return this.DataSource;
    }

    // With no record in memory, it is reloaded from its stored key. With neither a record nor a
    // key, an exception is thrown.
    if (this.RecordUniqueId != null)
    {
      return RESTfulAPI.Business.CategoriesTable.GetRecord(this.RecordUniqueId, true);
    }

    throw new Exception(Page.GetResourceValue("Err:RetrieveRec", "RESTfulAPI"));
  }
  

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
  private string _checkSum;
  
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
  private int _TotalPages;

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
  private int _PageIndex;
  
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
  private bool _DisplayLastPage;
  
  public new RESTfulAPI.UI.BaseApplicationPage Page
  {
    get
    {
      return ((RESTfulAPI.UI.BaseApplicationPage)base.Page);
    }
  }

  public BaseClasses.Data.KeyValue SelectedParentKeyValue
  {
    get
    {
      return selectedParentKeyValue;
    }
    set
    {
      selectedParentKeyValue = value;
    }
  }
  private BaseClasses.Data.KeyValue selectedParentKeyValue;
  #endregion

  
#region "Default Delegates"
  #endregion

  #region "Helper Functions"

  // This function gets called when the user clicks on the 
  // DeleteButton button which causes the row to be
  // deleted.
  //
  // To change the behavior of this function, write your
  // own handler function and used Page.AddHandler to
  // connect your function to this event, for example:
  //   Page.AddHandler("<%= this.DeleteRowButton.ClientID %>", "onclick", "Page_xyzHandler");
  public virtual void DeleteRowButton_Click(object sender, System.Web.UI.ImageClickEventArgs args)
  {
    try
    {
      DbUtils.StartTransaction();

      // A page refresh must not repeat the delete.
      if(!this.Page.IsPageRefresh)
      {
        this.Delete();
      }
      this.Page.CommitTransaction(sender);
    }
    catch(Exception ex)
    {
      // On failure the delete is rolled back and ErrorOnPage is set, which stops PreRender from
      // rebinding.
      Page.RollBackTransaction(sender);
      this.Page.ErrorOnPage = true;

      BaseClasses.Utils.MiscUtils.RegisterJScriptAlert(this, "BUTTON_CLICK_MESSAGE", ex.Message);
    }
    finally
    {
      DbUtils.EndTransaction();
    }
  }

  public virtual void SetDeleteRowButton()
  {
  }

  // This function gets called when the user clicks on the 
  // EditButton button which causes the row to be
  // sent to another page.
  //
  // To change the behavior of this function, write your
  // own handler function and used Page.AddHandler to
  // connect your function to this event, for example:
  //   Page.AddHandler("<%= this.EditRowButton.ClientID %>", "onclick", "Page_xyzHandler");
  public virtual void EditRowButton_Click(object sender, System.Web.UI.ImageClickEventArgs args)
  {
    // {PK} is replaced with this row's encrypted key by ModifyRedirectUrl below.
    string url = "../Categories/Edit-Categories.aspx?Categories={PK}";
    if (!string.IsNullOrEmpty(Page.Request["RedirectStyle"]))
      url += "&RedirectStyle=" + Page.Request["RedirectStyle"];
    bool bRedirect = true;
    try
    {
      DbUtils.StartTransaction();

      // The ModifyRedirectUrl function evaluates anything in
      // the redirect_url for the button that is in curly 
      // brackets ({}).  A string inside {{}} corresponds to
      // a value in query string (if event handler is invoked
      // by a control).
      // For example {Order Date} corresponds to the value
      // of of "Order Date" filed in the form.
      url = ModifyRedirectUrl(url, "", true);
      url = Page.ModifyRedirectUrl(url, "", true);
      
        }
    catch(Exception err)
    {
      Page.RollBackTransaction(sender);
      bRedirect = false;
      this.Page.ErrorOnPage = true;

      BaseClasses.Utils.MiscUtils.RegisterJScriptAlert(this, "BUTTON_CLICK_MESSAGE", err.Message);
    }
    finally
    {
      DbUtils.EndTransaction();
    }
    // The redirect happens after the transaction has ended, and only if building the URL
    // succeeded.
    if(bRedirect)
    {
      // Cause the browser to be redirected to the new location.
      Page.ShouldSaveControlsToSession = true;
      this.Page.Response.Redirect(url);
    }
  }

  public virtual void SetEditRowButton()
  {
  }

  #endregion
}

}
