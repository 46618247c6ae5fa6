/*
 * Implements an edit form for one Shippers record and its related orders table. LoadData picks the
 * record from the key kept in ViewState or, failing that, from the encrypted "Shippers"
 * query-string value. DataBind copies CompanyName and Phone into text boxes, and SaveData reloads
 * the record, parses the boxes back into it and saves it before saving the orders table.
 * Control_PreRender runs inside a database transaction and reloads and rebinds when the page is
 * refreshed or a save set the DataChanged or ResetData flags. All EvaluateFormula overloads call
 * one worker, and FormatSuggestions builds the display text for type-ahead suggestions.
 */
#region Using directives

using System;
using System.Collections;
using System.Collections.Generic;
using System.Web;
using System.Web.Mail;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.XPath;

using BaseClasses;
using BaseClasses.Web.UI.WebControls;
using BaseClasses.Data;
using BaseClasses.Utils;
using RESTfulAPI;
using RESTfulAPI.Business;
using RESTfulAPI.Data;
using RESTfulAPI.UI;

#endregion

namespace RESTfulAPI.UI.Controls.Edit_Shippers
{
#region OrdersTableControl
  
/// <summary>
/// Empty subclass of BaseOrdersTableControl. The record control finds it on the page by the ID
/// "OrdersTableControl" and casts the result to this type, so the page's control must be of this
/// class.
/// </summary>
public class OrdersTableControl : BaseOrdersTableControl
{
        public OrdersTableControl()
        {
        }
} // end of OrdersTableControl
  

#endregion


#region ShippersRecordControl
  
/// <summary>
/// Keeps the loaded ShippersRecord in DataSource and its key in RecordUniqueId, which lives in
/// ViewState across postbacks. The hook methods are virtual so that ShippersRecordControl can
/// override them.
/// </summary>
public class BaseShippersRecordControl : BaseApplicationRecordControl
{
        /// <summary>
        /// Set in the constructor to whichever EvaluateFormula overload matches the delegate's
        /// signature, so callers can evaluate formulas against this control without referencing it
        /// directly.
        /// </summary>
        public DataSource.EvaluateFormulaDelegate EvaluateFormulaDelegate;

        public BaseShippersRecordControl()
        {
            // The handlers are virtual, so a subclass changes lifecycle behaviour by overriding
            // them rather than by subscribing again.
            this.Init += new EventHandler(Control_Init);
            this.Load += new EventHandler(Control_Load);
            this.PreRender += new EventHandler(Control_PreRender);
            this.EvaluateFormulaDelegate = new DataSource.EvaluateFormulaDelegate(EvaluateFormula);
        }

        /// <summary>
        /// Starts as an empty table, so reading it before any assignment returns an empty Hashtable
        /// rather than null.
        /// </summary>
        private Hashtable _PreviousUIData = new Hashtable();

        public virtual Hashtable PreviousUIData
        {
            get
            {
                return this._PreviousUIData;
            }
            set
            {
                this._PreviousUIData = value;
            }
        }

        
        // To customize, override this method in ShippersRecordControl.
        protected virtual void Control_Init(object sender, System.EventArgs e)
        {
        }

        // To customize, override this method in ShippersRecordControl.
        protected virtual void Control_Load(object sender, System.EventArgs e)
        {
            // Both handlers are empty here. Any reaction to edits has to be added by overriding
            // CompanyName_TextChanged or Phone_TextChanged.
            this.CompanyName.TextChanged += new EventHandler(CompanyName_TextChanged);
            this.Phone.TextChanged += new EventHandler(Phone_TextChanged);
        }

        /// <summary>
        /// Chooses the record in this order: the key saved in RecordUniqueId, then the filter from
        /// CreateWhereClause. The form panel is hidden whenever no record is found.
        /// </summary>
        public virtual void LoadData()
        {
            // Once DataBind has stored a key, later loads read by that key and do not decrypt the
            // query string again.
            if (this.RecordUniqueId != null && this.RecordUniqueId.Length > 0) {
                this.DataSource = ShippersTable.GetRecord(this.RecordUniqueId, true);
                return;
            }

            WhereClause wc = this.CreateWhereClause();

            // The panel is made visible first, and the branches below hide it again when there is
            // nothing to show.
            Panel panel = (Panel)MiscUtils.FindControlRecursively(this, "ShippersRecordControlPanel");
            if (panel != null) panel.Visible = true;        

            // A null clause, or one with RunQuery off, yields a blank unsaved ShippersRecord with
            // the panel hidden. DataBind then fills the boxes with column defaults.
            if (wc == null || !wc.RunQuery) {
                this.DataSource = new ShippersRecord();
                if (panel != null) panel.Visible = false;        
                return;
            }

            // Retrieve the record
            // Retrieve 2 to see if more than one record was retrieved
            // Since this is a one-to-one foreign key, only a single row must be retrieved for this control
            ShippersRecord[] recList = ShippersTable.GetRecords(wc, null, 0, 2);
            
            // With no match, DataSource keeps its previous value, which is null on a first load,
            // so DataBind returns before binding any field. Turning RunQuery off makes a repeat
            // LoadData take the branch above.
            if (recList.Length == 0) {
                wc.RunQuery = false;    // Causes query not to be run if accessed again.
                if (panel != null) panel.Visible = false;        
                return;
            }

            // If two rows matched, only the first is used. It is read again by its own ID string
            // rather than taken from the list.
            this.DataSource = ShippersTable.GetRecord(recList[0].GetID().ToXmlString(), true);
        }

        /// <summary>
        /// Order matters: field values are set before IsNewRecord and RecordUniqueId are decided,
        /// and the orders table is handled last.
        /// </summary>
        public override void DataBind()
        {
            base.DataBind();

            // clear Session dirty values and dataChanged flag from prev page post
            //  such as scheduled events "Set Control field".
            ClearControlsFromSession();

            // Make sure that the DataSource is initialized.
            if (this.DataSource == null) {
              // Returning here also skips the IsNewRecord update and the orders-table setup.
              return;
            }

            SetCompanyName();
            SetCompanyNameLabel();
            SetPhone();
            SetPhoneLabel();

            
          // Determine if this is a new record.
          this.IsNewRecord = true;
          // A record that reports IsCreated counts as existing. Its ID goes into RecordUniqueId so
          // that the next LoadData reads it by key.
          if (this.DataSource.IsCreated) {
            this.IsNewRecord = false;
            if (this.DataSource.GetID() != null)
              this.RecordUniqueId = this.DataSource.GetID().ToXmlString();
          }

          // Set visibility for the detail controls.
          bool resetControl = false;
            
            
          
          // Setup related row iterator controls
          
          OrdersTableControl OrdersTableControl = (OrdersTableControl)MiscUtils.FindControlRecursively(this.Page, "OrdersTableControl");
          // resetControl is always false here, so the orders table is reset only on a page
          // refresh.
          if (resetControl || Page.IsPageRefresh) {
            // The lookup result is used without a null check, so the page must contain a control
            // with the ID "OrdersTableControl".
            OrdersTableControl.ResetControl();
          }
          Page.SetControl("OrdersTableControl");

          
        }

        
                // To customize, override this method in ShippersRecordControl.
                public virtual void SetCompanyName()
                {
                    // An edited or loaded value is shown through the record's Format. Otherwise,
                    // for example on a new record, the column's formatted DefaultValue is shown.
                    if (this.DataSource != null && this.DataSource.CompanyNameSpecified) {
                        string formattedValue = this.DataSource.Format(ShippersTable.CompanyName);
                        
                        this.CompanyName.Text = formattedValue;
                    } else {
                        this.CompanyName.Text = ShippersTable.CompanyName.Format(ShippersTable.CompanyName.DefaultValue);
                    }
                    this.CompanyName.TextChanged += new EventHandler(CompanyName_TextChanged);
                }

                // To customize, override this method in ShippersRecordControl.
                public virtual void SetPhone()
                {
                    // Same rule as SetCompanyName, applied to the Phone column and text box.
                    if (this.DataSource != null && this.DataSource.PhoneSpecified) {
                        string formattedValue = this.DataSource.Format(ShippersTable.Phone);
                        
                        this.Phone.Text = formattedValue;
                    } else {
                        this.Phone.Text = ShippersTable.Phone.Format(ShippersTable.Phone.DefaultValue);
                    }
                    this.Phone.TextChanged += new EventHandler(Phone_TextChanged);
                }

                // To customize, override this method in ShippersRecordControl.
                public virtual void SetCompanyNameLabel()
                {
                }

                // To customize, override this method in ShippersRecordControl.
                public virtual void SetPhoneLabel()
                {
                }

        
        /// <summary>
        /// Worker for every overload. It reuses the evaluator passed in or creates one, replaces
        /// its variables, picks the record to evaluate against, then returns "" for a null result,
        /// the result formatted with format when format is given and the formula has no "Format("
        /// call, or otherwise result.ToString().
        /// </summary>
        public virtual string EvaluateFormula(string formula, BaseRecord dataSourceForEvaluate, string format, IDictionary<string, object> variables, bool includeDS, FormulaEvaluator e){
        // This function takes a formula and calculates it on this page
        if(e==null) e = new FormulaEvaluator();
        // A reused evaluator could still hold variables from an earlier call, so it is cleared
        // before the new ones are copied in.
        e.Variables.Clear();
        if(variables != null){
            foreach(KeyValuePair<string,object> item in variables){e.Variables.Add(item.Key, item.Value);}
        }
        if (includeDS)
        {
            
        }
        // With no record passed in, the formula is evaluated against this control's current
        // DataSource.
        if (dataSourceForEvaluate == null)
            e.DataSource = (BaseRecord)this.DataSource;
        else
            e.DataSource = dataSourceForEvaluate;
        e.CallingControl = this;
        object result = e.Evaluate(formula);
        // A null result becomes an empty string, so callers never receive null.
        if (result == null)
            return "";

        // Do format as specified if not using the formula format() function.
        if (!string.IsNullOrEmpty(format)
            && (string.IsNullOrEmpty(formula) ||  formula.IndexOf("Format(") < 0)) 
            return BaseFormulaUtilsGEN.Format(result, format);

        return result.ToString();
        }
        /// <summary>
        /// The shorter overloads below fill in defaults: includeDS true, format and variables null,
        /// and a new evaluator.
        /// </summary>
        public virtual string EvaluateFormula(string formula, BaseRecord dataSourceForEvaluate, string format, IDictionary<string, object> variables, bool includeDS)
        {
            return EvaluateFormula(formula, dataSourceForEvaluate, format, variables, includeDS, null);
        }

        public virtual string EvaluateFormula(string formula, BaseRecord dataSourceForEvaluate, string format, IDictionary<string, object> variables)
        {
            return EvaluateFormula(formula, dataSourceForEvaluate, format, variables, true, null);
        }

        public virtual string EvaluateFormula(string formula, BaseRecord dataSourceForEvaluate, string format)
        {
            return EvaluateFormula(formula, dataSourceForEvaluate, format, null, true, null);
        }

        public virtual string EvaluateFormula(string formula, BaseRecord dataSourceForEvaluate, IDictionary<string, object> variables, FormulaEvaluator e)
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
            return EvaluateFormula(formula, (BaseRecord)null);
        }


        /// <summary>
        /// Empty hook. DataBind calls ResetControl on the orders table, not on this control.
        /// </summary>
        public virtual void ResetControl()
        {

            
        }

        /// <summary>
        /// Empty hook that Control_PreRender calls on every request before any reload.
        /// </summary>
        public virtual void RegisterPostback()
        {
            
        }

        /// <summary>
        /// Stored in ViewState by SaveViewState and restored by LoadViewState, so it survives
        /// postbacks.
        /// </summary>
        private string _checkSum;
        public virtual string CheckSum
        {
            get
            {
                return this._checkSum;
            }
            set
            {
                this._checkSum = value;
            }
        }

        /// <summary>
        /// Reloads the record first so that the parsed text-box values overwrite current database
        /// values. Then it validates, saves only if something changed, flags a reload and saves the
        /// related orders table.
        /// </summary>
        public virtual void SaveData()
        {
            
            // Load from DB
            this.LoadData();

            // Don't save if the user does not have permissions to view records on this control.
            Panel panel = (Panel)MiscUtils.FindControlRecursively(this, "ShippersRecordControlPanel");
            // && binds tighter than ||, so the save is skipped when the panel exists and is
            // hidden, or when no record was loaded.
            if (panel != null && !panel.Visible || this.DataSource == null) {
                return;
            }
            
            // Validate is an empty hook here. An override that throws stops the save before any
            // value is parsed.
            this.Validate(); // Validate this control before saving.
            this.GetUIData();
            
            // If no value changed there is no database write, but the flags below are still set.
            if (this.DataSource.IsAnyValueChanged) {
                this.DataSource.Save();
            }

            // These flags make Control_PreRender call LoadData and DataBind again, so the form
            // shows the saved state.
            this.DataChanged = true;
            this.ResetData = true;
            
            
            OrdersTableControl OrdersTableControl = (OrdersTableControl)MiscUtils.FindControlRecursively(Page, "OrdersTableControl");
            // The orders table is saved after the shipper record. Like the lookup in DataBind, the
            // control must exist on the page.
            OrdersTableControl.SaveData();
        }

        /// <summary>
        /// Copies each editable text box into DataSource. It relies on SaveData having checked that
        /// DataSource is not null.
        /// </summary>
        public virtual void GetUIData()
        {
            // Do not save controls with DB Query Only Source Type.
            
                    // Do not save controls with DB Query Only Source Type.
                    this.GetCompanyName();
                    // Do not save controls with DB Query Only Source Type.
                    this.GetPhone();

            
        }

        
                public virtual void GetCompanyName()
                {
                    // Parse turns the raw text into the CompanyName column value on the record and
                    // marks it changed if it differs.
                    this.DataSource.Parse(this.CompanyName.Text, ShippersTable.CompanyName);
                }
        
                public virtual void GetPhone()
                {
                    this.DataSource.Parse(this.Phone.Text, ShippersTable.Phone);
                }

        
        // Create a where clause for the page DataSource.
        public virtual WhereClause CreateWhereClause()
        {
            bool is_condition_set = false;

            // Initialize the page level additional filter.
            is_condition_set = false;
            
            bool is_multi_edit_on = false; // init for multi-edit.

            // Turn on the inner filter so we can add to the original Where Clause.
            ShippersTable.Instance.InnerFilter = null;
            // Starts empty, and the only condition added is the primary-key match from the query
            // string.
            WhereClause wc = new WhereClause();
            // Compose the WHERE clause consiting of:
            // 1. Static clause defined at design time.
            // 2. User selected filter criteria.
            // 3. User selected search criteria.

            // Get the rec id parameters from encrypted query string.
            string recId = Page.Decrypt(this.Page.Request.QueryString["Shippers"]);
            // A missing or undecryptable key stops the page with a localized message, with "{URL}"
            // replaced by "Shippers".
            if (recId == null || recId.Length == 0) {
                throw new Exception(Page.GetResourceValue("Err:UrlParamMissing", "RESTfulAPI").Replace("{URL}", "Shippers"));
            }
            // The following is used to troubleshoot security problems.
            HttpContext.Current.Session["QueryString in Edit-Shippers"] = recId;
            // Accepts either an XML-encoded key, from which the ShipperID column value is
            // extracted, or a plain value compared directly with ShipperID.
            if (KeyValue.IsXmlKey(recId)) 
            {
                KeyValue pkValue = KeyValue.XmlToKey(recId);
                wc.iAND(ShippersTable.ShipperID, BaseClasses.Data.BaseFilter.ComparisonOperator.EqualsTo, pkValue.GetColumnValueString(ShippersTable.ShipperID) );
            } else {
                wc.iAND(ShippersTable.ShipperID, BaseClasses.Data.BaseFilter.ComparisonOperator.EqualsTo, recId);
            }

            return wc;
        }


        /// <summary>
        /// Returns a new WhereClause with no conditions. The search arguments do not change the
        /// result.
        /// </summary>
        public virtual WhereClause CreateWhereClause(string searchText, string fromSearchControl, string AutoTypeAheadSearch, string AutoTypeAheadWordSeparators)
        {

            // Turn on the inner filter so we can add to the original Where Clause.
            ShippersTable.Instance.InnerFilter = null;
            WhereClause wc = new WhereClause();
            bool is_condition_set = false;
            is_condition_set = false;
            bool is_multi_edit_on = false;
            is_multi_edit_on = false;

            string appRelVirPath = (string)HttpContext.Current.Session["AppRelativeVirtualPath"];

            return wc;
        }

        /// <summary>
        /// Same as the full overload with stripHTML set to false.
        /// </summary>
        public virtual bool FormatSuggestions(
            string prefixText, 
            string resultItem, 
            int columnLength, 
            string AutoTypeAheadDisplayFoundText, 
            string autoTypeAheadSearch,
            string AutoTypeAheadWordSeparators,
            ArrayList resultList){
          return FormatSuggestions(prefixText, resultItem, columnLength, 
              AutoTypeAheadDisplayFoundText, autoTypeAheadSearch,
              AutoTypeAheadWordSeparators, resultList, false);
        }

        /// <summary>
        /// Adds at most one display string for resultItem to resultList. It locates prefixText
        /// case-insensitively in the current culture, checks the match against the search mode,
        /// crops the item to about columnLength characters according to the display mode, and keeps
        /// only the line containing the match. It returns true only when a new entry was added.
        /// </summary>
        public virtual bool FormatSuggestions(
            string prefixText, 
            string resultItem, 
            int columnLength, 
            string AutoTypeAheadDisplayFoundText, 
            string autoTypeAheadSearch,
            string AutoTypeAheadWordSeparators,
            ArrayList resultList, bool stripHTML
            ){

            if (stripHTML) {
                prefixText = StringUtils.ConvertHTMLToPlainText(prefixText);
                resultItem = StringUtils.ConvertHTMLToPlainText(resultItem);
            }
            // -1 means the prefix does not occur anywhere in the item.
            int prefixLoc = resultItem.
                ToUpper(System.Threading.Thread.CurrentThread.CurrentCulture).
                IndexOf(prefixText.ToUpper(System.Threading.Thread.CurrentThread.CurrentCulture));
            string temp = null;
            bool isTempSetForWordStartingWithSearchString = false;
            bool isEntryAdded = false;

            // In word-start mode a match that is not at position 0 must follow a separator.
            // AutoTypeAheadWordSeparators is inserted unescaped as a regex fragment before the
            // escaped prefix.
            if (StringUtils.InvariantLCase(autoTypeAheadSearch).Equals(StringUtils.InvariantLCase("WordsStartingWithSearchString")) && prefixLoc != 0) {
                System.Text.RegularExpressions.Regex wordsStartingWithPrefixText =
                    new System.Text.RegularExpressions.Regex(AutoTypeAheadWordSeparators + System.Text.RegularExpressions.Regex.Escape(prefixText),
                    System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                if (wordsStartingWithPrefixText.IsMatch(resultItem)) {
                    prefixLoc = wordsStartingWithPrefixText.Match(resultItem).Index;
                    isTempSetForWordStartingWithSearchString = true;
                }
                // The \S* pattern moves prefixLoc back to the start of the non-space run before
                // the separator. If the separators matched "-", the item "Blue Ship-Cargo" with
                // prefix "car" gives 5, the start of "Ship-Cargo".
                if (prefixLoc >= 0 && resultItem[prefixLoc].ToString() != " ") {
                    // just where the word that starts with the search string is hyphenated - hyphen counts as separator
                    System.Text.RegularExpressions.Regex wordsStartingWithPrefixTextAfterHyphen =
                        new System.Text.RegularExpressions.Regex(@"\S*" + AutoTypeAheadWordSeparators + System.Text.RegularExpressions.Regex.Escape(prefixText),
                        System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                    if (wordsStartingWithPrefixTextAfterHyphen.IsMatch(resultItem)) {
                        prefixLoc = wordsStartingWithPrefixTextAfterHyphen.Match(resultItem).Index;
                        isTempSetForWordStartingWithSearchString = true;
                    }
                }
            }
            // if AutoTypeAheadWordsStartingWithSearchString is true, we know the resultItem includes the search string 
            // since this condition only occurs after this if statement
            // so anywhere in string condition should evaluate to true as well
            if (prefixLoc == 0 || isTempSetForWordStartingWithSearchString || 
                StringUtils.InvariantLCase(autoTypeAheadSearch).Equals(StringUtils.InvariantLCase("AnywhereInString"))) {

                // to display whole result item starting where the prefixText is found
                if (StringUtils.InvariantLCase(AutoTypeAheadDisplayFoundText).Equals(StringUtils.InvariantLCase("AtBeginningOfMatchedString"))) {
                    // Example with AnywhereInString: the item "Blue Cargo Line" and prefix "car"
                    // give a match at 5. With a columnLength of 20, 15 - 5 = 10 fits, and since
                    // prefixLoc is not 0, temp becomes "Cargo Line".
                    System.Text.RegularExpressions.Regex wordBegginigWithPrefixText =
                    new System.Text.RegularExpressions.Regex(@"\S*" + System.Text.RegularExpressions.Regex.Escape(prefixText),
                                                             System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                    if (StringUtils.InvariantLCase(autoTypeAheadSearch).Equals(StringUtils.InvariantLCase("AnywhereInString")) 
                        && wordBegginigWithPrefixText.IsMatch(resultItem)) {
                        prefixLoc = wordBegginigWithPrefixText.Match(resultItem).Index;
                        isTempSetForWordStartingWithSearchString = true;
                    }
                    if (resultItem.Length - prefixLoc > columnLength){
                        temp = StringUtils.GetSubstringWithWholeWords(resultItem, prefixLoc, 
                            prefixLoc + columnLength, StringUtils.Direction.Forward);                     
                    } else if(prefixLoc == 0){
                        temp = resultItem;
                    } else {
                        temp = resultItem.Substring(prefixLoc);
                    }
                } else if(StringUtils.InvariantLCase(AutoTypeAheadDisplayFoundText).Equals(StringUtils.InvariantLCase("InMiddleOfMatchedString"))){ 
                    // The window is centred on the match, with startPrefix as half the column
                    // width. Example: length 30, columnLength 10, prefixLoc 12 and prefix length 3
                    // give 15 < 29, 18 >= 5 and 12 > 5, so the window runs from 7 to 17.
                    int startPrefix = columnLength/2;
                    if (resultItem.Length <= columnLength){
                        temp = resultItem;
                    } else if(prefixLoc + prefixText.Length >= resultItem.Length - 1 
                                || (resultItem.Length - prefixLoc < startPrefix)){
                        temp = StringUtils.GetSubstringWithWholeWords(resultItem, resultItem.Length - 1 - columnLength, 
                            resultItem.Length - 1, StringUtils.Direction.Backward);
                    } else if(prefixLoc <= startPrefix){
                        temp = StringUtils.GetSubstringWithWholeWords(resultItem, 0, 
                            columnLength, StringUtils.Direction.Forward);
                    } else {
                        temp = StringUtils.GetSubstringWithWholeWords(resultItem, prefixLoc - startPrefix, 
                            prefixLoc - startPrefix + columnLength, StringUtils.Direction.Center);
                    }
                } else if(StringUtils.InvariantLCase(AutoTypeAheadDisplayFoundText).Equals(StringUtils.InvariantLCase("AtEndOfMatchedString"))){
                    // prefixLoc moves to the first whitespace after the match start, which is the
                    // end of the matched word, or to the end of the string. Example: "Blue Cargo
                    // Line" with the match at 5 moves to 10, and a columnLength of 20 gives "Blue
                    // Cargo".
                    System.Text.RegularExpressions.Regex spaces =
                        new System.Text.RegularExpressions.Regex(@"\s",
                                                             System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                    if (spaces.IsMatch(resultItem, prefixLoc + 1)) {
                        prefixLoc = spaces.Match(resultItem, prefixLoc + 1).Index;
                    } else {
                        prefixLoc = resultItem.Length;
                    }
                    if(prefixLoc > resultItem.Length){
                        prefixLoc = resultItem.Length;
                    }
                    if(prefixLoc <= columnLength){
                        temp = resultItem.Substring(0, prefixLoc);
                    } else {
                        temp = StringUtils.GetSubstringWithWholeWords(resultItem, prefixLoc - columnLength, 
                            prefixLoc, StringUtils.Direction.Backward);
                    }
                }

                // strip what is before the new line character from string
                int prefixIndex = temp.IndexOf(prefixText, System.StringComparison.CurrentCultureIgnoreCase);
                // Cropping to whole words can drop the prefix itself. Such an item is not
                // suggested.
                if (prefixIndex < 0) {
                    return false;
                }
                System.Text.RegularExpressions.Regex stringWithNewLine =
                    new System.Text.RegularExpressions.Regex(@"(\r\n|\n)",
                                                                System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                int matchIndex = -1; 
                // Cuts the text at the first line break at or after the match, so only the matched
                // line remains.
                if (stringWithNewLine.IsMatch(temp, prefixIndex)) {
                    matchIndex = stringWithNewLine.Match(temp, prefixIndex).Index;
                }                
                if (matchIndex > -1) {
                    temp = temp.Substring(0, matchIndex);
                }

                // strip what is after the new line character from string
                // backwards to get the last new line character in the sub string
                System.Text.RegularExpressions.Regex stringWithNewLineRightToLeft =
                    new System.Text.RegularExpressions.Regex(@"(\r\n|\n)",
                                                                System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.RightToLeft);
                int matchIndexRight = -1;
                // A RightToLeft match starting at prefixIndex finds the last line break before the
                // match. Everything up to and including it is dropped.
                if (stringWithNewLineRightToLeft.IsMatch(temp, prefixIndex)) {
                    matchIndexRight = stringWithNewLineRightToLeft.Match(temp, prefixIndex).Index;
                }

                if (matchIndexRight > -1) {
                    // The match length is added so that a two-character "\r\n" break is removed
                    // completely.
                    temp = temp.Substring(matchIndexRight + stringWithNewLineRightToLeft.Match(temp, prefixIndex).Length); 
                }				
                // list of suggestions must be distinct
                if (!string.IsNullOrEmpty(temp) && !resultList.Contains(temp)) {
                    resultList.Add(temp);
                    isEntryAdded = true;
                }

            }
            // False when the item did not qualify or its text was already in the list.
            return isEntryAdded;
        }

        
        /// <summary>
        /// Empty hook that SaveData calls before GetUIData.
        /// </summary>
        public virtual void Validate(){

        }

        /// <summary>
        /// A new record has nothing stored to delete. Otherwise the key is rebuilt from the XML in
        /// RecordUniqueId and passed to ShippersTable.DeleteRecord.
        /// </summary>
        public virtual void Delete()
        {

            if (this.IsNewRecord) {
              return;
            }
            
            KeyValue pk = KeyValue.XmlToKey(this.RecordUniqueId);
            
            ShippersTable.DeleteRecord(pk);
            
        }

        
                // To customize, override this method in ShippersRecordControl.
                protected virtual void CompanyName_TextChanged(object sender, System.EventArgs args)
                {
                }

                // To customize, override this method in ShippersRecordControl.
                protected virtual void Phone_TextChanged(object sender, System.EventArgs args)
                {
                }


        /// <summary>
        /// Any exception becomes a JavaScript alert registered under "BUTTON_CLICK_MESSAGE" instead
        /// of failing the page, and the finally block ends the transaction either way. A reload
        /// happens only when there is no page error and a refresh, DataChanged or ResetData asks
        /// for it.
        /// </summary>
        protected virtual void Control_PreRender(object sender, System.EventArgs e)
        {
          try {
              DbUtils.StartTransaction();
              this.RegisterPostback();
              if (!this.Page.ErrorOnPage && (this.Page.IsPageRefresh || this.DataChanged || this.ResetData))
              {
                  this.LoadData();
                  this.DataBind();
              }
          } catch (Exception ex) {
                MiscUtils.RegisterJScriptAlert(this, "BUTTON_CLICK_MESSAGE", ex.Message);
          } finally {
              DbUtils.EndTransaction();
          }
        }

        
        /// <summary>
        /// Kept in ViewState under a key specific to this class, so LoadData can read the same
        /// record by key on later postbacks.
        /// </summary>
        public string RecordUniqueId
        {
            get {
                return (string)this.ViewState["BaseShippersRecordControl_Rec"];
            }
            set {
                this.ViewState["BaseShippersRecordControl_Rec"] = value;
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

        /// <summary>
        /// IsNewRecord is stored as "True" or "False" and parsed back. Empty or missing entries
        /// leave the current values untouched.
        /// </summary>
        protected override void LoadViewState(object savedState)
        {
            base.LoadViewState(savedState);
            string isNewRecord = (string)this.ViewState["IsNewRecord"];
            if (isNewRecord != null && isNewRecord.Length > 0) {
                this.IsNewRecord = Boolean.Parse(isNewRecord);
            }
            string orCheckSum = (string)this.ViewState["CheckSum"];
            if (orCheckSum != null && orCheckSum.Length > 0) {
                this.CheckSum = orCheckSum;
            }
        }

        /// <summary>
        /// Writes the values before calling the base method so that they are included in the saved
        /// state.
        /// </summary>
        protected override object SaveViewState()
        {
            this.ViewState["IsNewRecord"] = this.IsNewRecord.ToString();
            this.ViewState["CheckSum"] = this.CheckSum;
            return (base.SaveViewState());
        }

        private int _TotalPages;
        public virtual int TotalPages
        {
            get
            {
                return this._TotalPages;
            }
            set
            {
                this._TotalPages = value;
            }
        }

        private int _PageIndex;
        public virtual int PageIndex
        {
            get
            {
                return this._PageIndex;
            }
            set
            {
                this._PageIndex = value;
            }
        }

        private int _PageSize;
        
        public int PageSize
        {
            get
            {
                return this._PageSize;
            }
            set
            {
                this._PageSize = value;
            }
        }
        
        private int _TotalRecords;
        public int TotalRecords
        {
            get
            {
                return this._TotalRecords;
            }
            set
            {
                // TotalPages is rounded up: 25 records with a PageSize of 10 give 3 pages. With a
                // PageSize of 0 or less, TotalPages keeps its old value.
                if (this.PageSize > 0) {
                    this.TotalPages = Convert.ToInt32(Math.Ceiling(Convert.ToDouble(value) / Convert.ToDouble(this.PageSize)));
                }
                this._TotalRecords = value;
            }
        }
        
        private bool _DisplayLastPage;
        public virtual bool DisplayLastPage
        {
            get
            {
                return this._DisplayLastPage;
            }
            set
            {
                this._DisplayLastPage = value;
            }
        }
        
        /// <summary>
        /// Typed view of the inherited _DataSource field, so this control and the base class share
        /// one record.
        /// </summary>
        public ShippersRecord DataSource
        {
            get {
                return (ShippersRecord)this._DataSource;
            }
            set {
                this._DataSource = value;
            }
        }

        
                    

        private KeyValue selectedParentKeyValue;
        public KeyValue SelectedParentKeyValue
        {
            get {
                return this.selectedParentKeyValue;
            }
            set {
                this.selectedParentKeyValue = value;
            }
        }
        
        /// <summary>
        /// Searches the control tree on every access and returns null if no control has this ID.
        /// </summary>
        public TextBox CompanyName
        {
            get
            {
                return (TextBox)MiscUtils.FindControlRecursively(this, "CompanyName");
            }
        }
        
        public Literal CompanyNameLabel
        {
            get
            {
                return (Literal)MiscUtils.FindControlRecursively(this, "CompanyNameLabel");
            }
        }
        
        public TextBox Phone
        {
            get
            {
                return (TextBox)MiscUtils.FindControlRecursively(this, "Phone");
            }
        }
        
        public Literal PhoneLabel
        {
            get
            {
                return (Literal)MiscUtils.FindControlRecursively(this, "PhoneLabel");
            }
        }
        
        public Literal Title0
        {
            get
            {
                return (Literal)MiscUtils.FindControlRecursively(this, "Title0");
            }
        }
        

        // Handle request to redirect to another page.
        // - modify the specified url by evaluating tags, possibly adding record id to query string
        public override string ModifyRedirectUrl(string url, string arg, bool bEncrypt)
        {
            // Expression evaluation is done by the page, with this control passed as the source of
            // record values.
            return this.Page.EvaluateExpressions(url, arg, bEncrypt, this);
        }

        public override string ModifyRedirectUrl(string url, string arg, bool bEncrypt, bool includeSession)
        {
            return this.Page.EvaluateExpressions(url, arg, bEncrypt, this, includeSession);
        }

        /// <summary>
        /// A failure in GetRecord is ignored. A null record is accepted only when the URL has no
        /// "{" to substitute, and otherwise a localized error is thrown.
        /// </summary>
        public override string EvaluateExpressions(string url, string arg, bool bEncrypt)
        {
            ShippersRecord rec = null;
            try {
                rec = this.GetRecord();
            } catch (Exception) {
            } 
            if (rec == null && url.IndexOf("{") >= 0) {
                // Localization.
                throw new Exception(Page.GetResourceValue("Err:RecDataSrcNotInitialized", "RESTfulAPI"));
            }
            return this.EvaluateExpressions(url, arg, rec, bEncrypt);
        }
        public override string EvaluateExpressions(string url, string arg, bool bEncrypt, bool includeSession)
        {
            ShippersRecord rec = null;
            try {
                rec = this.GetRecord();
            } catch (Exception) {
            } 
            if (rec == null && url.IndexOf("{") >= 0) {
                // Localization.
                throw new Exception(Page.GetResourceValue("Err:RecDataSrcNotInitialized", "RESTfulAPI"));
            }
            // With includeSession true the overload without the flag is called. Otherwise false is
            // passed on explicitly.
            if (includeSession) {
                return this.EvaluateExpressions(url, arg, rec, bEncrypt);
            } else {
                return this.EvaluateExpressions(url, arg, rec, bEncrypt, includeSession);
            }
        }

        /// <summary>
        /// Returns the loaded record if there is one, otherwise reads it by RecordUniqueId. With
        /// neither, it throws a localized "Err:RetrieveRec" error.
        /// </summary>
        public virtual ShippersRecord GetRecord()
        {

            if (this.DataSource != null) {
                return this.DataSource;
            }
            
            if (this.RecordUniqueId != null)
            {
                return ShippersTable.GetRecord(this.RecordUniqueId, true);
            }

            // Localization.
            throw new Exception(Page.GetResourceValue("Err:RetrieveRec", "RESTfulAPI"));
        }

        

        /// <summary>
        /// Hides the base Page property with a cast, so this control must sit on a
        /// BaseApplicationPage or any access throws InvalidCastException.
        /// </summary>
        public BaseApplicationPage Page
        {
            get {
                return ((BaseApplicationPage)base.Page);
            }
        }
}
  
/// <summary>
/// Empty subclass where the per-page overrides named in the "To customize" comments belong.
/// </summary>
public class ShippersRecordControl : BaseShippersRecordControl
{
        public ShippersRecordControl()
        {
        }
}
    
    

#endregion

} // end of namespace
