/*
 * Binds one role record to an edit form: it finds the record by the key kept in view state, or
 * else by the encrypted "Roles1" query-string value. It shows the record's RoleName in a text box
 * and writes the edited text back into the record on SaveData. The Load event attaches the
 * text-changed handler. PreRender runs inside a database transaction and reloads and rebinds the
 * record when the page was refreshed or SaveData set DataChanged or ResetData. DataBind stores the
 * record's key in view state, so later postbacks fetch by key instead of parsing the query string
 * again. The class also evaluates formulas against the record, trims type-ahead suggestion text,
 * deletes the record and expands record values into redirect URLs.
 */
namespace RESTfulAPI.UI.Controls.Edit_Roles
{
  #region Using directives
    
  using System;
  using System.Collections;
  using System.Collections.Generic;
  using System.Text.RegularExpressions;
  using System.Threading;
  using System.Web;
  using System.Web.UI;
  using System.Web.UI.WebControls;
  
  using BaseClasses;
  using BaseClasses.Data;
  using BaseClasses.Data.SqlProvider;
  using BaseClasses.Utils;
  using BaseClasses.Web.UI.WebControls;
  
  using RESTfulAPI.Business;
  using RESTfulAPI.Data;
  
  
  using TextBox = System.Web.UI.WebControls.TextBox;
  
  #endregion

  #region Base Class Definition
  
  /// <summary>
  /// The BaseRoles1RecordControl class encapsulates all the data properties and 
  /// methods for the Roles1RecordControl user control.
  /// </summary>
  /// 
  /// <remarks>
  /// Functions include populating the user control with data, getting data 
  /// from the user control, validating, and saving data to the database.
  /// </remarks>


  public class BaseRoles1RecordControl : BaseApplicationRecordControl
  {
        #region Constructor
  
        /// <summary>
        /// Page lifecycle handlers are attached here, so a subclass changes behavior by overriding
        /// the virtual handlers rather than by subscribing again.
        /// </summary>
        public BaseRoles1RecordControl()
        {
             Init += Control_Init;
             Load += Control_Load;
             PreRender += Control_PreRender;
             // Exposes the six-argument EvaluateFormula through the delegate field, so code
             // holding only the delegate evaluates against this control's record.
             this.EvaluateFormulaDelegate = EvaluateFormula;
        }
      
        #endregion

        protected virtual void Control_Init(object sender, EventArgs e)
        {
        }

        protected virtual void Control_Load(object sender, EventArgs e)
        {
            // SetRoleName attaches this same handler again during data binding, so it is attached
            // both on Load and on every DataBind.
            RoleName.TextChanged += RoleName_TextChanged;
        }
      
        #region Public Properties
        
        private Hashtable _PreviousUIData = new Hashtable();
        public virtual new Hashtable PreviousUIData
        {
            // Declared with new, so code using a base-class reference reaches the base member and
            // not this field.
            get { return _PreviousUIData; }
            set { _PreviousUIData = value; }
        }
       
        public String RecordUniqueId {
          get {
             // Kept in view state so it survives postbacks; LoadData fetches by this key whenever
             // it is non-empty and skips the query-string lookup.
             return (string)this.ViewState["BaseRoles1RecordControl_Rec"];
          }
          
          set {
            this.ViewState["BaseRoles1RecordControl_Rec"] = value;
          }
        }
  
        /// <summary>
        ///
        /// Holds the Roles1Record business object that is currently specified by RecordUniqueId property.
        ///
        /// </summary>
        public new Roles1Record DataSource {
          get {
             // The record is stored in the inherited _DataSource field and cast on read, so a
             // value of another type stored there through the base class would fail this cast.
             return (Roles1Record)this._DataSource;
          }
          
          set {
            _DataSource = value;
          }
        }

        private string _checkSum;
        /// <summary>
        /// Like the other new properties here, this hides the base member; a base-class reference
        /// reads the base value, not this field.
        /// </summary>
        public virtual new string CheckSum {
            get { return this._checkSum; }
            set { this._checkSum = value; }
        }
        
        private int _TotalPages;
        public virtual new int TotalPages {
            get { return this._TotalPages; }
            set { this._TotalPages = value; }
        }
        
        private int _PageIndex;
        public virtual new int PageIndex {
            get { return this._PageIndex; }
            set { this._PageIndex = value; }
        }
        
        private int _PageSize;
        public new int PageSize {
            get { return this._PageSize; }
            set { this._PageSize = value; }
        }
        
        private int _TotalRecords;
        public new int TotalRecords {
            get { return this._TotalRecords; }
            set {
                // Pages are computed only when PageSize is already positive, so PageSize must be
                // set first; for example, 25 records with PageSize 10 gives Ceiling(2.5) = 3
                // pages.
                if (this.PageSize > 0) 
                    this.TotalPages = Convert.ToInt32(Math.Ceiling(Convert.ToDouble(value) / Convert.ToDouble(this.PageSize)));
                this._TotalRecords = value;
            }
        }
        
        private bool _DisplayLastPage;
        public virtual new bool DisplayLastPage {
            get { return this._DisplayLastPage; }
            set { this._DisplayLastPage = value; }
        }
        
        public virtual new void LoadData()
        {
            // A stored key takes priority: once DataBind has saved the key, later loads fetch
            // straight by it.
            if (this.RecordUniqueId != null && this.RecordUniqueId.Length > 0) {
                this.DataSource = Roles1Table.GetRecord(this.RecordUniqueId, true);
            } else {
                WhereClause wc = this.CreateWhereClause();
                // The panel is made visible first and hidden again below when there is nothing to
                // show; SaveData reads this visibility to decide whether to save.
                Panel ctrl =  (Panel)MiscUtils.FindControlRecursively(this, "Roles1RecordControlPanel");
                if (ctrl != null) {
                    ctrl.Visible = true;
                }
                // A null clause or one with RunQuery turned off gives an empty new record with the
                // panel hidden.
                if (wc == null  || wc.RunQuery == false ) {
                    this.DataSource = new Roles1Record();
                    if (ctrl != null) {
                        ctrl.Visible = false;
                    }
                    
                }
                else {
                     // Only the first returned record is used, and it is fetched again by its own
                     // key.
                     Roles1Record[] recList =  Roles1Table.GetRecords(wc, null, 0, 2);
                     // When nothing matches, DataSource is not reassigned and keeps whatever it
                     // held before, which may be null; RunQuery is cleared and the panel hidden.
                     if (recList.Length == 0) {
                          wc.RunQuery = false;
                          if (ctrl != null) {
                              ctrl.Visible = false;
                          }
                          
                     }
                     
                     else
                     {  this.DataSource = Roles1Table.GetRecord(recList[0].GetID().ToXmlString(), true);
                     }
                }
            }
        }
        
        #endregion
  
        #region DataBinding Methods
  
        public override void DataBind()
        {
            // The base binding runs first, then stored session control values are cleared before
            // the fields are filled.
            base.DataBind();

            this.ClearControlsFromSession();
  
            // Make sure that the DataSource is initialized.
            if (this.DataSource == null) {
                // With no record there is nothing to bind, so IsNewRecord and RecordUniqueId stay
                // as they were.
                return;
            }
  
            // Databind the Data* fields.
            this.SetRoleName();
            this.SetRoleNameLabel();

            // A record counts as new until IsCreated shows it already exists; only then is its key
            // copied into RecordUniqueId for later postbacks.
            this.IsNewRecord = true;  
            if (this.DataSource.IsCreated) {
               this.IsNewRecord = false;
               if(this.DataSource.GetID() != null)
                    this.RecordUniqueId = this.DataSource.GetID().ToXmlString();
            }
         }
  
        // Methods to populate the data on the page.
        
        public virtual void SetRoleName()
        {
            // Shows the record's formatted RoleName when the field is specified; otherwise it
            // shows the column's default value, formatted the same way.
            if (this.DataSource != null && this.DataSource.RoleNameSpecified) {
                string formattedValue = this.DataSource.Format(Roles1Table.RoleName);
                this.RoleName.Text = formattedValue;
            } else {
                 this.RoleName.Text = Roles1Table.RoleName.Format(Roles1Table.RoleName.DefaultValue);
            }
            RoleName.TextChanged += RoleName_TextChanged;
            // To customize, override this method in Roles1RecordControl.
        }
        
        public virtual void SetRoleNameLabel()
        {
        }
        
        public BaseClasses.Data.DataSource.EvaluateFormulaDelegate EvaluateFormulaDelegate;

        public virtual string EvaluateFormula(string formula, BaseClasses.Data.BaseRecord dataSourceForEvaluate, string format, System.Collections.Generic.IDictionary<string, object> variables, bool includeDS, FormulaEvaluator e)
        {
            // A caller may pass its own evaluator, but its variables are cleared here and replaced
            // by the given dictionary.
            if (e == null)
                e = new FormulaEvaluator();

            e.Variables.Clear();

            if (variables != null)
            {
                IEnumerator<KeyValuePair<string, object>> iter = variables.GetEnumerator();

                while (iter.MoveNext())
                {
                    e.Variables.Add(iter.Current.Key, iter.Current.Value);
                }
            }

            // Without a record argument the formula runs against this control's current record.
            if (dataSourceForEvaluate == null)
                e.DataSource = this.DataSource;
            else
                e.DataSource = dataSourceForEvaluate;

            e.CallingControl = this;

            object val = e.Evaluate(formula);
            // A null result becomes an empty string, not the text "null".
            if (val == null)
                return "";

            // The format is applied only when the formula does not format itself: format "0.00"
            // with formula "Price" is applied, but with a formula containing "Format(" the result
            // is returned as is.
            if (!string.IsNullOrEmpty(format) && (string.IsNullOrEmpty(formula) || formula.IndexOf("Format(") < 0))
                return BaseFormulaUtilsGEN.Format(val, format);

            return val.ToString();
        }

        public virtual string EvaluateFormula(string formula, BaseClasses.Data.BaseRecord dataSourceForEvaluate, string format, System.Collections.Generic.IDictionary<string, object> variables, bool includeDS)
        {
            // Each shorter overload forwards to the six-argument version, filling the missing
            // arguments with null and true.
            return EvaluateFormula(formula, dataSourceForEvaluate, format, variables, includeDS, null);
        }

        public virtual string EvaluateFormula(string formula, BaseClasses.Data.BaseRecord dataSourceForEvaluate, string format, System.Collections.Generic.IDictionary<string, object> variables)
        {
            return EvaluateFormula(formula, dataSourceForEvaluate, format, variables, true, null);
        }

        public virtual string EvaluateFormula(string formula, BaseClasses.Data.BaseRecord dataSourceForEvaluate, string format)
        {
            return EvaluateFormula(formula, dataSourceForEvaluate, format, null, true, null);
        }

        public virtual string EvaluateFormula(string formula, BaseClasses.Data.BaseRecord dataSourceForEvaluate, System.Collections.Generic.IDictionary<string, object> variables, FormulaEvaluator e)
        {
            return EvaluateFormula(formula, dataSourceForEvaluate, null, variables, true, e);
        }

        public virtual string EvaluateFormula(string formula, BaseClasses.Data.BaseRecord dataSourceForEvaluate)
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
        /// Resets the control to make it display a different record.
        /// </summary>
        public virtual void ResetControl()
        {
        }
        
        
        /// <summary>
        /// Do here whatever you want to set on Page Register
        /// </summary>
        /// <remarks> 
        /// This function will be called on eache postback
        /// </remarks>
        public virtual void RegisterPostback()
        {
        }
        
        /// <summary>
        /// Load data, validate and save the data to the database.
        /// </summary>
        public virtual void SaveData()
        {
            // Load the data from the database into the DataSource.
            this.LoadData();
  
            // SaveData first reloads the record through LoadData, then stops without saving if the
            // record panel exists but is hidden, or if no record was found.
            Panel ctrl =  (Panel)MiscUtils.FindControlRecursively(this, "Roles1RecordControlPanel");
            // If the record panel is hidden or there is no data, return.
            if (ctrl != null && !ctrl.Visible || this.DataSource == null)
                return;
            
            // Validate runs before the UI values are read, and is empty in this class.
            this.Validate();
            // Populate the all the UI data.
            this.GetUIData();
            

            // Save the DataSource in the database.
            if (this.DataSource.IsAnyValueChanged)
            {
               // The database write happens only when parsing the UI values changed some field.
               this.DataSource.Save();
            }
            // These flags are set even when nothing was written, so the next PreRender reloads and
            // rebinds the record.
            this.DataChanged = true;
            this.ResetData = true;
      }

        /// <summary>
        /// Gets all the data from the page.
        /// </summary>
        /// <!-- CodeCustomization: Overridable -->
        public virtual void GetUIData()
        {
            // Copies every editable field from the form into DataSource; it needs a non-null
            // DataSource, which SaveData checks before calling it.
            this.GetRoleName();
        }
        
        public virtual void GetRoleName()
        {    
            string value = this.RoleName.Text;
            // The text is parsed through the RoleName column, so conversion follows that column's
            // type.
            this.DataSource.Parse(value, Roles1Table.RoleName);
        }
        
        /// <summary>
        ///  Create a where clause for the record to be loaded in this record control
        ///      
        ///  This is mostly used to provide a way for the programmer to override and customize the where clause.
        ///  This method is also called by derived classes to find the correct data.
        /// </summary>
        /// <!-- CodeCustomization: Overridable -->
        public virtual WhereClause CreateWhereClause() 
        {
            // Clears any inner filter on the shared table instance so only the conditions built
            // here apply to the query.
            Roles1Table.Instance.InnerFilter = null;

            // create a new WhereClause instance that will be populated based on the control
            // feed
            WhereClause wc = new WhereClause();
			
            // The key comes from the encrypted "Roles1" query-string value; a missing or empty
            // value throws with a localized message naming that parameter.
            string paramValue = Page.Decrypt(Page.Request.QueryString["Roles1"]);
            if (paramValue == null || paramValue.Length == 0)
                throw new Exception (Page.GetResourceValue("Err:UrlParamMissing", "RESTfulAPI").Replace("{URL}", "Roles1"));
            
            // The decrypted key is also stored in session under a fixed name, so other code can
            // read it.
            System.Web.HttpContext.Current.Session["QueryString in Edit-Roles"] = paramValue;

            // An XML key is unpacked to its RoleId column value; any other value is compared with
            // RoleId as it is, so a plain "5" filters on RoleId = 5.
            if (BaseClasses.Data.KeyValue.IsXmlKey(paramValue)) {
               KeyValue pkValue = KeyValue.XmlToKey(paramValue);
			   wc.iAND(Roles1Table.RoleId, BaseClasses.Data.BaseFilter.ComparisonOperator.EqualsTo, pkValue.GetColumnValueString(Roles1Table.RoleId));
            } else {
               wc.iAND(Roles1Table.RoleId, BaseClasses.Data.BaseFilter.ComparisonOperator.EqualsTo, paramValue);
            }
            
			return wc;
        }
        
        /// <summary>
        ///  Create a where clause for the record to be loaded in this record control with Adhoc filter passed as argument.
        ///      
        ///  This is mostly used to provide a way for the programmer to override and customize the where clause.
        ///  This method is also called by derived classes to find the correct data.
        /// </summary>
        public virtual WhereClause CreateWhereClause(string searchText, string fromSearchControl, string AutoTypeAheadSearch, string AutoTypeAheadWordSeparators)
        {
            // This overload ignores all of its search arguments and returns an empty clause after
            // clearing the inner filter.
            Roles1Table.Instance.InnerFilter = null;

            // create a new WhereClause instance that will be populated based on the control
            // feed
            WhereClause wc = new WhereClause();

            return wc;

        }
        #endregion
		//Format Suggestions

        public virtual bool FormatSuggestions(string prefixText, string resultItem, int columnLength, string AutoTypeAheadDisplayFoundText, string autoTypeAheadSearch, string AutoTypeAheadWordSeparators, ArrayList resultList)
        {
            // Forwards with stripHTML false, so HTML in the prefix and the item is matched as it
            // stands.
            return FormatSuggestions(prefixText, resultItem, columnLength, AutoTypeAheadDisplayFoundText, autoTypeAheadSearch, AutoTypeAheadWordSeparators, resultList, false);

        }
        /// <summary>
        /// Finds the prefix in resultItem, cuts a window of about columnLength characters around it
        /// in the chosen display mode and keeps only the text line that holds the match; it returns
        /// true only when that text is added to resultList.
        /// </summary>
        public virtual bool FormatSuggestions(string prefixText, string resultItem, int columnLength, string AutoTypeAheadDisplayFoundText, string autoTypeAheadSearch, string AutoTypeAheadWordSeparators, ArrayList resultList, bool stripHTML)
        {
            if (stripHTML)
            {
                prefixText = StringUtils.ConvertHTMLToPlainText(prefixText);
                resultItem = StringUtils.ConvertHTMLToPlainText(resultItem);
            }
            // A case-insensitive position under the current culture, or -1 when the prefix does
            // not occur.
            int matchedIndex = resultItem.ToUpper(System.Threading.Thread.CurrentThread.CurrentCulture).IndexOf(prefixText.ToUpper(System.Threading.Thread.CurrentThread.CurrentCulture));
            string buffer = null;
            bool matchWordsStartingWithPrefix = false;
            bool matched = false;
            if (StringUtils.InvariantLCase(autoTypeAheadSearch).Equals("wordsstartingwithsearchstring") && matchedIndex != 0)
            {
                // The separators are inserted as a regex pattern without escaping, while the
                // prefix is escaped; the match index points at the separator before the word.
                Regex wordsStartingWithPrefixRegex = new Regex(AutoTypeAheadWordSeparators + Regex.Escape(prefixText), RegexOptions.IgnoreCase);
                if (wordsStartingWithPrefixRegex.IsMatch(resultItem))
                {
                    matchedIndex = wordsStartingWithPrefixRegex.Match(resultItem).Index;
                    matchWordsStartingWithPrefix = true;
                }
                // When matchedIndex is still -1 because neither regex search matched, there is no
                // match to widen.
                if (matchedIndex >= 0 && resultItem[matchedIndex].ToString() != " ")
                {
                    // Widens the match back over the non-space characters before the separator, so
                    // the index moves to the start of the word that contains it.
                    Regex wordsContainingPrefixRegex = new Regex(@"\S*" + AutoTypeAheadWordSeparators + Regex.Escape(prefixText), RegexOptions.IgnoreCase);
                    if (wordsContainingPrefixRegex.IsMatch(resultItem))
                    {
                        matchedIndex = wordsContainingPrefixRegex.Match(resultItem).Index;
                        matchWordsStartingWithPrefix = true;
                    }
                }
            }

            // Suggestions are built only for a match at the very start, a word match found above,
            // or the "anywhereinstring" mode.
            if (matchedIndex == 0 || matchWordsStartingWithPrefix || StringUtils.InvariantLCase(autoTypeAheadSearch).Equals("anywhereinstring"))
            {
                if (StringUtils.InvariantLCase(AutoTypeAheadDisplayFoundText).Equals("atbeginningofmatchedstring"))
                {
                    Regex containsPrefixRegex = new Regex(@"\S*" + Regex.Escape(prefixText), RegexOptions.IgnoreCase);
                    if (StringUtils.InvariantLCase(autoTypeAheadSearch).Equals("anywhereinstring") && containsPrefixRegex.IsMatch(resultItem))
                    {
                        // In "anywhereinstring" mode the start moves back to the beginning of the
                        // word that contains the prefix.
                        matchedIndex = containsPrefixRegex.Match(resultItem).Index;
                        matchWordsStartingWithPrefix = true;
                    }
                    // If the rest of the item from the match fits in columnLength it is taken
                    // whole; otherwise it is cut at whole words going right.
                    if (resultItem.Length - matchedIndex <= columnLength)
                    {
                        if (matchedIndex == 0)
                        {
                            buffer = resultItem;
                        }
                        else
                        {
                            buffer = resultItem.Substring(matchedIndex);
                        }
                    }
                    else
                    {
                        buffer = StringUtils.GetSubstringWithWholeWords(resultItem, matchedIndex, matchedIndex + columnLength, StringUtils.Direction.DIRECTION_RIGHT);
                    }
                }
                else if (StringUtils.InvariantLCase(AutoTypeAheadDisplayFoundText).Equals("inmiddleofmatchedstring"))
                {
                    // For an item of 60 characters with columnLength 20 and a short match at index
                    // 30, neither end case applies, so the window runs from 20 to 40, centered on
                    // the match.
                    int halfColumnLength = columnLength / 2;
                    if (resultItem.Length <= columnLength)
                    {
                        buffer = resultItem;
                    }
                    else
                    {
                        // A match near the end of the item takes the last columnLength characters
                        // instead of centering.
                        if (matchedIndex + prefixText.Length >= resultItem.Length - 1 || (resultItem.Length - matchedIndex) < halfColumnLength)
                        {
                            buffer = StringUtils.GetSubstringWithWholeWords(resultItem, resultItem.Length - 1 - columnLength, resultItem.Length - 1,
                                StringUtils.Direction.DIRECTION_LEFT);
                        }
                        else if (matchedIndex <= halfColumnLength)
                        {
                            // A match within the first half-window takes the start of the item.
                            buffer = StringUtils.GetSubstringWithWholeWords(resultItem, 0, columnLength, StringUtils.Direction.DIRECTION_RIGHT);
                        }
                        else
                        {
                            buffer = StringUtils.GetSubstringWithWholeWords(resultItem, matchedIndex - halfColumnLength, matchedIndex - halfColumnLength + columnLength, StringUtils.Direction.DIRECTION_MIDDLE);
                        }
                    }
                }
                else if (StringUtils.InvariantLCase(AutoTypeAheadDisplayFoundText).Equals("atendofmatchedstring"))
                {
                    Regex nextWhiteSpaceRegex = new Regex(@"\s", RegexOptions.IgnoreCase);
                    // The window ends at the first whitespace after the match start, or at the end
                    // of the item when there is none.
                    if (nextWhiteSpaceRegex.IsMatch(resultItem, matchedIndex + 1))
                    {
                        matchedIndex = nextWhiteSpaceRegex.Match(resultItem, matchedIndex + 1).Index;
                    }
                    else
                    {
                        matchedIndex = resultItem.Length;
                    }
                    if (matchedIndex > resultItem.Length)
                    {
                        matchedIndex = resultItem.Length;
                    }
                    // For example, with columnLength 20 and whitespace at index 12, the text from
                    // 0 to 12 is kept; a longer span keeps only the last columnLength characters
                    // before that point.
                    if (matchedIndex <= columnLength)
                    {
                        buffer = resultItem.Substring(0, matchedIndex);
                    }
                    else
                    {
                        buffer = StringUtils.GetSubstringWithWholeWords(resultItem, matchedIndex - columnLength, matchedIndex, StringUtils.Direction.DIRECTION_LEFT);
                    }
                }
                // The window may have cut the prefix away; in that case nothing is added and false
                // is returned.
                int finalMatchedIndex = buffer.IndexOf(prefixText, System.StringComparison.CurrentCultureIgnoreCase);
                if (finalMatchedIndex < 0) return matched;
                Regex firstLineBreakRegex = new Regex(@"(\r\n|\n)", RegexOptions.IgnoreCase);
                int firstLineBreakIndex = -1;
                // Text from the first line break after the match is dropped.
                if (firstLineBreakRegex.IsMatch(buffer, finalMatchedIndex))
                {
                    firstLineBreakIndex = firstLineBreakRegex.Match(buffer, finalMatchedIndex).Index;
                }
                if (firstLineBreakIndex > -1)
                {
                    buffer = buffer.Substring(0, firstLineBreakIndex);
                }
                Regex lastLineBreakRegex = new Regex(@"(\r\n|\n)", RegexOptions.IgnoreCase | RegexOptions.RightToLeft);
                int lastLineBreakIndex = -1;
                // Searching right to left from the match finds the last line break before it, and
                // the text up to and including that break is dropped, so one line remains.
                if (lastLineBreakRegex.IsMatch(buffer, finalMatchedIndex))
                {
                    lastLineBreakIndex = lastLineBreakRegex.Match(buffer, finalMatchedIndex).Index;
                }
                if (lastLineBreakIndex > -1)
                {
                    buffer = buffer.Substring(lastLineBreakIndex + lastLineBreakRegex.Match(buffer, finalMatchedIndex).Length);
                }
                // Empty text and text already in the list are skipped, so duplicate suggestions
                // are not added.
                if (!string.IsNullOrEmpty(buffer) && !resultList.Contains(buffer))
                {
                    resultList.Add(buffer);
                    matched = true;
                }
            }
            return matched;
        }
		
		
		/// <summary>
		/// Called by SaveData before the UI values are read; it is empty here.
		/// </summary>
		public virtual void Validate()
        {
        }
	  
        #region Delete methods
	
		public virtual void Delete()
		{
 			// A record that was never created has nothing to delete.
 			if (this.IsNewRecord) {
				return;
			}
			
			// RecordUniqueId must hold an XML key here; DataBind sets it whenever the bound record
			// exists and has a key.
			KeyValue pk = KeyValue.XmlToKey(this.RecordUniqueId);
			Roles1Table.DeleteRecord(pk);	
		}
		
		
        #endregion
        #region Helper Methods

        protected virtual void Control_PreRender(object sender, EventArgs e)
        {
            try
            {
                // The transaction is ended in the finally block, so it closes even when loading or
                // binding throws.
                DbUtils.StartTransaction();

                this.RegisterPostback();

                // Reloading is skipped when the page already has an error, so values the user
                // entered stay on screen.
                if (!this.Page.ErrorOnPage && (this.Page.IsPageRefresh || this.DataChanged || this.ResetData))
                {
                    this.LoadData();
                    this.DataBind();
                }
            }
            catch (Exception ex)
            {
                // Any failure is shown to the user as a script alert with the exception message
                // instead of being thrown on.
                MiscUtils.RegisterJScriptAlert(this, "BUTTON_CLICK_MESSAGE", ex.Message);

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
            
		        // The flag is stored as text and parsed back; an empty or missing value leaves
		        // IsNewRecord unchanged.
		        string isNewRecord = (string)this.ViewState["IsNewRecord"];
                if(isNewRecord != null && isNewRecord.Length > 0) {
                     this.IsNewRecord = Boolean.Parse(isNewRecord);
		        }


            string chksum = (string)ViewState["CheckSum"];
            if (chksum != null && chksum.Length > 0) {
                this.CheckSum = chksum;
            }

		
        }

        protected override object SaveViewState()
        {
            // Values are written into view state before the base call so they are part of the
            // state it saves.
            this.ViewState["IsNewRecord"] = this.IsNewRecord.ToString();
              this.ViewState["CheckSum"] = this.CheckSum;

            return base.SaveViewState();
        }


        
        #endregion Helper methods
        #region "Helper Properties"

        public new Literal RoleNameLabel {
          get {
                // Each access searches the control tree by ID again; the result is not cached.
                return (Literal)MiscUtils.FindControlRecursively(this, "RoleNameLabel");
          }
        }
        public new TextBox RoleName {
          get {
                return (TextBox)MiscUtils.FindControlRecursively(this, "RoleName");
          }
        }
        public new Literal Title0 {
          get {
                return (Literal)MiscUtils.FindControlRecursively(this, "Title0");
          }
        }
        
        #endregion

       protected virtual void RoleName_TextChanged(object sender, EventArgs args)
        {
        }

     
        #region Properties
        
        // The SelectedParentKeyValue is used to set the parent and grandparents of the record that is being edited
        // if the edit form was opened by clicking on New from the relationship control
        private BaseClasses.Data.KeyValue selectedParentKeyValue;
        /// <summary>
        /// A plain field-backed property; nothing in this class reads it.
        /// </summary>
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
        
        #endregion
        
        #region Page Event Handling

        
        public override string ModifyRedirectUrl(string url, string arg, bool bEncrypt) {
            // Expression expansion is handed to the page, with this control as the source of
            // record values.
            return Page.EvaluateExpressions(url, arg, bEncrypt, this);
        }
        public override string ModifyRedirectUrl(string url, string arg, bool bEncrypt, bool includeSession) {
            return Page.EvaluateExpressions(url, arg, bEncrypt, this, includeSession);
        }
        public override string EvaluateExpressions(string url, string arg, bool bEncrypt) {
            Roles1Record rec = null;

            try {
                // A failure to get the record is ignored here; a URL with no expressions can still
                // be expanded without one.
                rec = GetRecord();
            }
            catch (Exception) {}

            // A brace marks an expression that needs record data, so a URL containing one with no
            // record available throws.
            if (rec == null && url.IndexOf("{") >= 0) {
                throw new Exception(Page.GetResourceValue("Err:RecDataSrcNotInitialized", "RESTfulAPI"));
            }

            return EvaluateExpressions(url, arg, rec, bEncrypt);
        }
        public override string EvaluateExpressions(string url, string arg, bool bEncrypt, bool includeSession) {
            Roles1Record rec = null;

            try {
                rec = GetRecord();
            }
            catch (Exception) {}

                if (rec == null && url.IndexOf("{") >= 0) {
                    throw new Exception(Page.GetResourceValue("Err:RecDataSrcNotInitialized", "RESTfulAPI"));
                }

            // With includeSession true the overload without the flag is called; only false is
            // passed on to the overload that takes it.
            if (includeSession) {
                return EvaluateExpressions(url, arg, rec, bEncrypt) ;
            } else {
                return EvaluateExpressions(url, arg, rec, bEncrypt, includeSession);
            }
        }

        public virtual Roles1Record GetRecord() {
            // The current DataSource comes first, then a fetch by the key in view state; with
            // neither available a localized error is thrown.
            if(this.DataSource != null) {
                return this.DataSource;
            }

            if(this.RecordUniqueId != null) {
                return Roles1Table.GetRecord(this.RecordUniqueId, true);
            }
            
            throw new Exception(Page.GetResourceValue("Err:RetrieveRec", "RESTfulAPI"));
        }

        #endregion

        public new BaseApplicationPage Page {
          get {
            // Casts the hosting page, so this control only works on a BaseApplicationPage.
            return ((BaseApplicationPage)base.Page);
          }
        }
  }
  
  #endregion
}
