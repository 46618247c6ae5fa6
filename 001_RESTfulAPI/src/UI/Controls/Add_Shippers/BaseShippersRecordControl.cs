/*
 * Binds one Shippers record to a form with company name and phone text boxes. It finds the record
 * by an id kept in view state, or else by a key taken from the encrypted "Shippers" query string
 * value. During PreRender, inside a database transaction, it reloads and rebinds when the page was
 * refreshed or its data changed or was reset. DataBind formats the record's fields into the text
 * boxes and notes whether the record is new. SaveData reloads the record, parses the text boxes
 * back into it, saves it only if a value changed, then has the page's OrdersTableControl save too.
 * It also offers formula evaluation overloads that all end in one method, and a type-ahead helper
 * that trims matched items to a column width.
 */
namespace RESTfulAPI.UI.Controls.Add_Shippers {
} // End of namespace RESTfulAPI.UI.Controls.Add_Shippers

namespace RESTfulAPI.UI.Controls.Add_Shippers {
  using System;
  using System.Collections;
  using System.Collections.Generic;
  using System.Text.RegularExpressions;
  using System.Web;
  using System.Web.UI;
  using System.Web.UI.WebControls;
  using System.Web.UI.HtmlControls;
  using BaseClasses.Data;
  using BaseClasses.Utils;
  using RESTfulAPI.Data;
  using RESTfulAPI.Business;
  using BaseClasses;
  using BaseClasses.Data.SqlProvider;

  /// <summary>
  /// Contains common logic between the ShippersRecordControl controls.
  /// </summary>
  /// 
  #region "Class RESTfulAPI.UI.Controls.Add_Shippers.BaseShippersRecordControl"

  public class BaseShippersRecordControl : RESTfulAPI.UI.BaseApplicationRecordControl {
    /// <summary>
    /// Delegate bound in the constructor to this control's EvaluateFormula, so other code can call
    /// back into this control's formula evaluation.
    /// </summary>
    public BaseClasses.Data.DataSource.EvaluateFormulaDelegate EvaluateFormulaDelegate;

    /// <summary>
    /// Wires the lifecycle handlers: Load attaches the text changed handlers, and PreRender decides
    /// whether to reload and rebind.
    /// </summary>
    public BaseShippersRecordControl() {
      this.Init += new EventHandler(Control_Init);
      this.Load += new EventHandler(Control_Load);
      this.EvaluateFormulaDelegate = new BaseClasses.Data.DataSource.EvaluateFormulaDelegate(EvaluateFormula);
      this.PreRender += new EventHandler(Control_PreRender);
    }

    protected virtual void Control_Init(object sender, System.EventArgs e) {
      // To customize, override this method in Add_ShippersRecordControl.cs
    }

    /// <summary>
    /// Runs on every request, because event subscriptions do not carry over from one postback to
    /// the next.
    /// </summary>
    protected virtual void Control_Load(object sender, System.EventArgs e)   {
      // To customize, override this method in Add_ShippersRecordControl.cs
      this.CompanyName.TextChanged += new EventHandler(this.CompanyName_TextChanged);
      this.Phone.TextChanged += new EventHandler(this.Phone_TextChanged);
    }


    /// <summary>
    /// Starts as an empty table, and the property can replace it as a whole.
    /// </summary>
    private System.Collections.Hashtable _PreviousUIData = new System.Collections.Hashtable();
    public virtual System.Collections.Hashtable PreviousUIData {
      get {
        return this._PreviousUIData;
      }
      set {
        this._PreviousUIData = value;
      }
    }

    #region "Record Functions"

    /// <summary>
    /// Tries three sources in order: the stored RecordUniqueId, then a key from the query string,
    /// then a blank new record when neither gives a key.
    /// </summary>
    public virtual void LoadData() {
      // To customize, override this method in Add_ShippersRecordControl.cs
      if (this.RecordUniqueId != null && this.RecordUniqueId.Length > 0)   {
        // A stored id takes precedence over the query string, so once DataBind has saved an id,
        // later postbacks reload that same row.
        this.DataSource = RESTfulAPI.Business.BaseShippersTable.GetRecord(this.RecordUniqueId, true);
        return;
      } 

      // Null means the query string held no usable key; see CreateWhereClause.
      WhereClause wc = this.CreateWhereClause();
      if (wc == null || !wc.RunQuery) {
        // Initialize an empty record
        this.DataSource = new RESTfulAPI.Business.ShippersRecord();
        return;
      }
      
      // Load the data from the database
      RESTfulAPI.Business.ShippersRecord[] recList = RESTfulAPI.Business.BaseShippersTable.GetRecords(wc, null, 0, 2);
      // With no match, an empty record is bound.
      if (recList.Length == 0)  {
        // No record was found in the database.   
        if (wc != null)  {
          // The null test always holds here, because a null clause already returned above;
          // RunQuery is set to false when no row matched the key.
          wc.RunQuery = false;
        }
        // When a row does match, the else branch binds the first row through BaseRecord.Copy
        // instead of binding the fetched array element.
        this.DataSource = new RESTfulAPI.Business.ShippersRecord();
      } else this.DataSource = (ShippersRecord) BaseRecord.Copy(recList[0], false);
    }

    /// <summary>
    /// Typed view of the base _DataSource field; the getter's cast throws if the base holds some
    /// other record type.
    /// </summary>
    public RESTfulAPI.Business.ShippersRecord DataSource {
      get  {
        return (RESTfulAPI.Business.ShippersRecord) this._DataSource;
      }
      set  {
        this._DataSource = value;
      }
    }

    /// <summary>
    /// Kept in ViewState under a key private to this control, so it survives postbacks. DataBind
    /// sets it from the record id in XML form, and LoadData and Delete read it.
    /// </summary>
    public string RecordUniqueId {
      get  {
        return (string) this.ViewState["BaseShippersRecordControl_Rec"];
      }
      set  {
        this.ViewState["BaseShippersRecordControl_Rec"] = value;
      }
    }

    /// <summary>
    /// Session controls are cleared before the null check, so they are cleared even when there is
    /// nothing to bind.
    /// </summary>
    public override void DataBind() {
      // To customize, override this method in Add_ShippersRecordControl.cs
      base.DataBind();

      // Remove controls stored in Session
      this.ClearControlsFromSession();

      // Stop here if the datasource has not been set
      if (this.DataSource == null) {
        // Leaves the text boxes and IsNewRecord as they were when no record has been loaded.
        return;
      }

      // Setup the labels

      // Setup the text fields
      this.SetCompanyName();
      // The label setters are empty hooks here; the labels keep their markup text.
      this.SetCompanyNameLabel();
      this.SetPhone();
      this.SetPhoneLabel();

      // A record counts as existing only when IsCreated is set. Only then is its id stored, which
      // makes the next LoadData fetch it by id instead of by query string.
      this.IsNewRecord = true;
      if (this.DataSource.IsCreated)     {
        this.IsNewRecord = false;
        if ((this.DataSource.GetID() != null))  {
          this.RecordUniqueId = this.DataSource.GetID().ToXmlString();
        }
      }
      bool resetControl = false;

      // On a page refresh the orders table on the same page is reset, then registered through
      // SetControl.
      OrdersTableControl OrdersTableControlCtl = (OrdersTableControl )MiscUtils.FindControlRecursively(this.Page, "OrdersTableControl");
      if (resetControl || this.Page.IsPageRefresh) {
        OrdersTableControlCtl.ResetControl();
      }

      this.Page.SetControl("OrdersTableControl");
    }

    /// <summary>
    /// Shows the record's formatted value when the field is specified, and otherwise the column's
    /// default value formatted the same way.
    /// </summary>
    public virtual void SetCompanyName() {
      // To customize, override this method in Add_ShippersRecordControl.cs
      if ((this.DataSource != null) && (this.DataSource.CompanyNameSpecified))   {
        string formattedValue;
        formattedValue = this.DataSource.Format(RESTfulAPI.Business.ShippersTable.CompanyName);
        this.CompanyName.Text = formattedValue;
      } else this.CompanyName.Text = RESTfulAPI.Business.ShippersTable.CompanyName.Format(RESTfulAPI.Business.ShippersTable.CompanyName.DefaultValue);
      // Attaches the handler again after the text is set during binding.
      this.CompanyName.TextChanged += new EventHandler(this.CompanyName_TextChanged);
    }
    public virtual void SetPhone() {
      // To customize, override this method in Add_ShippersRecordControl.cs
      if ((this.DataSource != null) && (this.DataSource.PhoneSpecified))   {
        string formattedValue;
        formattedValue = this.DataSource.Format(RESTfulAPI.Business.ShippersTable.Phone);
        this.Phone.Text = formattedValue;
      } else this.Phone.Text = RESTfulAPI.Business.ShippersTable.Phone.Format(RESTfulAPI.Business.ShippersTable.Phone.DefaultValue);
      this.Phone.TextChanged += new EventHandler(this.Phone_TextChanged);
    }

    public virtual void SetCompanyNameLabel() {
      // To customize, override this method in Add_ShippersRecordControl.cs
    }
    public virtual void SetPhoneLabel() {
      // To customize, override this method in Add_ShippersRecordControl.cs
    }

    /// <summary>
    /// Every EvaluateFormula overload ends here. The evaluator gets the caller's variables, a data
    /// source and this control as caller, and then evaluates the formula. A null result becomes an
    /// empty string.
    /// </summary>
    public virtual string EvaluateFormula(string formula, BaseClasses.Data.BaseRecord dataSourceForEvaluate, string format, IDictionary<string, object> variables, bool includeDS, FormulaEvaluator e) {
      if (e == null)
        e = new FormulaEvaluator();
      // Clearing first matters when a caller passes in an evaluator it reuses, since variables
      // left from an earlier call would otherwise still be visible.
      e.Variables.Clear();

      if (variables != null) {
        IEnumerator<KeyValuePair<string, object>> varsEnumerator = variables.GetEnumerator();
        while (varsEnumerator.MoveNext()) {
          e.Variables.Add(varsEnumerator.Current.Key, varsEnumerator.Current.Value);
        }
      }

      // With no record supplied, the formula sees this control's bound record.
      if (dataSourceForEvaluate == null)
        e.DataSource = this.DataSource;
      else
        e.DataSource = dataSourceForEvaluate;
      e.CallingControl = this;

      Object ret = e.Evaluate(formula);
      if (ret == null) 
        return "";
      // A format is applied only when the formula does not call Format( itself. For example, a
      // format "C" with a formula lacking Format( goes through BaseFormulaUtilsGEN.Format, but if
      // the formula contains Format( the result is returned through ToString and the format is
      // ignored.
      if (!String.IsNullOrEmpty(format) && (String.IsNullOrEmpty(formula) || formula.IndexOf("Format(") < 0))
        return BaseFormulaUtilsGEN.Format(ret, format);
      return ret.ToString();
    }

    /// <summary>
    /// The shorter overloads fill in defaults: no format, no variables, includeDS true and a fresh
    /// evaluator.
    /// </summary>
    public virtual string EvaluateFormula(string formula, BaseClasses.Data.BaseRecord dataSourceForEvaluate, string format, IDictionary<string, object> variables, bool includeDS) {
      return this.EvaluateFormula(formula, dataSourceForEvaluate, format, variables, includeDS, null);
    }

    public virtual string EvaluateFormula(string formula, BaseClasses.Data.BaseRecord dataSourceForEvaluate, string format, IDictionary<string, object> variables) {
      return this.EvaluateFormula(formula, dataSourceForEvaluate, format, variables, true, null);
    }

    public virtual string EvaluateFormula(string formula, BaseClasses.Data.BaseRecord dataSourceForEvaluate, string format) {
      return this.EvaluateFormula(formula, dataSourceForEvaluate, format, null, true, null);
    }

    public virtual string EvaluateFormula(string formula, BaseClasses.Data.BaseRecord dataSourceForEvaluate, IDictionary<string, object> variables, FormulaEvaluator e) {
      return this.EvaluateFormula(formula, dataSourceForEvaluate, null, variables, true, e);
    }

    public virtual string EvaluateFormula(string formula, BaseClasses.Data.BaseRecord dataSourceForEvaluate) {
      return this.EvaluateFormula(formula, dataSourceForEvaluate, null, null, true, null);
    }

    public virtual string EvaluateFormula(string formula, bool includeDS) {
      return this.EvaluateFormula(formula, null, null, null, includeDS, null);
    }

    public virtual string EvaluateFormula(string formula) {
      return this.EvaluateFormula(formula, null, null, null, true, null);
    }
    public virtual void ResetControl() {
      // To customize, override this method in Add_ShippersRecordControl.cs
    }

    public virtual void RegisterPostback() {
      // To customize, override this method in Add_ShippersRecordControl.cs
    }

    /// <summary>
    /// Reloads first, so the values parsed from the form go onto the stored or blank record and not
    /// onto a stale one. Validate is an empty hook that runs before the form is read.
    /// </summary>
    public virtual void SaveData() {
      // To customize, override this method in Add_ShippersRecordControl.cs
      this.LoadData();
      this.Validate();
      this.GetUIData();
      // Update the information in the database

      if (this.DataSource.IsAnyValueChanged)  {
        // A record with no changed value is not written.
        this.DataSource.Save();
      }

      // These two flags make Control_PreRender reload and rebind, so the form shows the saved
      // state.
      this.DataChanged = true;
      this.ResetData = true;

      // The orders table on the same page is saved after this record, inside the same request.
      OrdersTableControl OrdersTableControlCtl = (OrdersTableControl)MiscUtils.FindControlRecursively(this.Page, "OrdersTableControl");
      OrdersTableControlCtl.SaveData();    
    }

    /// <summary>
    /// Reads each text box into its column on DataSource; the record must already be loaded, as
    /// SaveData ensures.
    /// </summary>
    public virtual void GetUIData() {
      // To customize, override this method in Add_ShippersRecordControl.cs
      this.GetCompanyName();
      this.GetPhone();
    }

    /// <summary>
    /// Parse turns the raw text into the CompanyName column's value on the bound record.
    /// </summary>
    public virtual void GetCompanyName() {
      // To customize, override this method in Add_ShippersRecordControl.cs
      this.DataSource.Parse(this.CompanyName.Text, RESTfulAPI.Business.ShippersTable.CompanyName);
    }
    public virtual void GetPhone() {
      // To customize, override this method in Add_ShippersRecordControl.cs
      this.DataSource.Parse(this.Phone.Text, RESTfulAPI.Business.ShippersTable.Phone);
    }

    /// <summary>
    /// Builds a ShipperID filter from the "Shippers" query string value. It returns null when the
    /// value is missing or empty, or when it decrypts to null or an empty string. It clears the
    /// shared table instance's InnerFilter first, so no earlier filter applies.
    /// </summary>
    public virtual WhereClause CreateWhereClause() {
      
      // Clear the table's filter
      RESTfulAPI.Business.ShippersTable.Instance.InnerFilter = null;

      WhereClause wc = new WhereClause();

      
      // The key arrives encrypted and is decrypted by the page below.
      string sKeyVal = Page.Request.QueryString["Shippers"];
      if ((sKeyVal == null) || (sKeyVal.Length == 0))       {
        return null;
      }

      sKeyVal = Page.Decrypt(sKeyVal);
      if (sKeyVal == null)  {
        return null;
      }
      
      if (sKeyVal.Length == 0)      {
        return null;
      }

      // Keeps the decrypted key in session under a page-specific name.
      HttpContext.Current.Session["QueryString in Add-Shippers"] = sKeyVal;

      // A plain key such as "5" becomes ShipperID = "5". An XML key is parsed, and its ShipperID
      // column value is used instead.
      if (!KeyValue.IsXmlKey(sKeyVal))      {
        // Use the URL Key Value
        wc.iAND(RESTfulAPI.Business.BaseShippersTable.ShipperID, BaseFilter.ComparisonOperator.EqualsTo, sKeyVal);
      } else {
        KeyValue pkValue = KeyValue.XmlToKey(sKeyVal);

        wc.iAND(RESTfulAPI.Business.BaseShippersTable.ShipperID, BaseFilter.ComparisonOperator.EqualsTo, pkValue.GetColumnValueString(RESTfulAPI.Business.BaseShippersTable.ShipperID));
      }
     return wc;
    }

    /// <summary>
    /// Search version: after clearing the table filter it returns an empty clause, which puts no
    /// condition on the query.
    /// </summary>
    public virtual WhereClause CreateWhereClause(string searchText, string fromSearchControl, string AutoTypeAheadSearch, string AutoTypeAheadWordSeparators) {
      // To customize, place your code in CreateWhereClause in Add_ShippersRecordControl.cs

      // Clear the table's filter
      RESTfulAPI.Business.ShippersTable.Instance.InnerFilter = null;

      WhereClause wc = new WhereClause();

      string AppRelativeVirtualPathStr =(string)HttpContext.Current.Session["AppRelativeVirtualPath"];
      return wc;
    }
    /// <summary>
    /// Same as the full overload, but leaves HTML in the inputs as it is.
    /// </summary>
    public virtual bool FormatSuggestions(string prefixText, string resultItem, int columnLength, string AutoTypeAheadDisplayFoundText, string autoTypeAheadSearch, string AutoTypeAheadWordSeparators, ArrayList resultList) {
      return FormatSuggestions(prefixText, resultItem, columnLength, AutoTypeAheadDisplayFoundText, autoTypeAheadSearch, AutoTypeAheadWordSeparators, resultList, false);
    }

    /// <summary>
    /// Decides whether resultItem matches prefixText under the search mode, then cuts a display
    /// window of about columnLength characters. It adds the window to resultList and returns true
    /// only if the window is non-empty and not already in the list. An item that is already listed
    /// returns false.
    /// </summary>
    public virtual bool FormatSuggestions(string prefixText, string resultItem, int columnLength, string AutoTypeAheadDisplayFoundText, string autoTypeAheadSearch, string AutoTypeAheadWordSeparators, ArrayList resultList, bool stripHTML) {
      if (stripHTML ) {
         prefixText = BaseClasses.Utils.StringUtils.ConvertHTMLToPlainText(prefixText);
         resultItem = BaseClasses.Utils.StringUtils.ConvertHTMLToPlainText(resultItem);
      }

      // Case-insensitive position of the prefix under the current culture, or -1 when absent.
      int indx = resultItem.ToUpper(System.Threading.Thread.CurrentThread.CurrentCulture).IndexOf(prefixText.ToUpper(System.Threading.Thread.CurrentThread.CurrentCulture));
      string formatStr = null;
      bool startsWithSearchStr = false;
      bool atLeastOneFound = false;

      // In word-start mode a match that is not at position 0 must follow a separator.
      // AutoTypeAheadWordSeparators goes into the pattern as it is, so it must be valid regex
      // syntax.
      if (BaseClasses.Utils.StringUtils.InvariantLCase(autoTypeAheadSearch).Equals("wordsstartingwithsearchstring")) {
        // we need to check that there is a separator before this occurence xor it is the start of the string
        if (indx != 0) {
          Regex re = new Regex(AutoTypeAheadWordSeparators + Regex.Escape(prefixText), RegexOptions.IgnoreCase);
          if (re.IsMatch(resultItem)) {
            indx = re.Match(resultItem).Index;
            startsWithSearchStr = true;
          }

          // When the found character is not a space, the match is widened back over the preceding
          // non-space characters, so it starts at the beginning of that word.
          if (indx >= 0 && resultItem[indx].ToString() != " ") {
            Regex re1 = new Regex("\\S*" + AutoTypeAheadWordSeparators + Regex.Escape(prefixText), RegexOptions.IgnoreCase);
            if (re1.IsMatch(resultItem)) {
              indx = re1.Match(resultItem).Index;
              startsWithSearchStr = true;
            }
          }
        }
      }

      // Accepts the item when the prefix starts it, when a word-start match was found, or in
      // anywhere mode. formatStr is set only by the three display modes below, so
      // AutoTypeAheadDisplayFoundText must name one of them.
      if (indx == 0 || startsWithSearchStr || BaseClasses.Utils.StringUtils.InvariantLCase(autoTypeAheadSearch).Equals("anywhereinstring")) {
        // The window starts at the matched word. For example, "Federal Shipping" with prefix
        // "ship" in anywhere mode matches "Shipping" at index 8; since 16 - 8 = 8 fits in a column
        // of 20, the window is "Shipping".
        if (BaseClasses.Utils.StringUtils.InvariantLCase(AutoTypeAheadDisplayFoundText).Equals("atbeginningofmatchedstring")) {
          Regex re = new Regex("\\S*" + Regex.Escape(prefixText), RegexOptions.IgnoreCase);
          if (BaseClasses.Utils.StringUtils.InvariantLCase(autoTypeAheadSearch).Equals("anywhereinstring") && re.IsMatch(resultItem)) {
            indx = re.Match(resultItem).Index;
            startsWithSearchStr = true;
          }

          if (resultItem.Length - indx <= columnLength)
            formatStr = (indx == 0) ? resultItem : resultItem.Substring(indx);
          else
            formatStr = BaseClasses.Utils.StringUtils.GetSubstringWithWholeWords(resultItem, indx, indx + columnLength, BaseClasses.Utils.StringUtils.Direction.Forward);

        } else if (BaseClasses.Utils.StringUtils.InvariantLCase(AutoTypeAheadDisplayFoundText).Equals("inmiddleofmatchedstring")) {
          // Centers the window on the match. With columnLength 10, halfCol is 5: a match near the
          // end takes the last whole words, a match at index 5 or less takes the first ones, and
          // any other match takes about five characters on each side.
          int halfCol = columnLength / 2;
          if (resultItem.Length <= columnLength)
            formatStr = resultItem;
          else {
            if (indx + prefixText.Length >= resultItem.Length - 1 || resultItem.Length - indx < halfCol)
              formatStr = BaseClasses.Utils.StringUtils.GetSubstringWithWholeWords(resultItem, resultItem.Length - 1 - columnLength, resultItem.Length - 1, BaseClasses.Utils.StringUtils.Direction.Backward);
            else if (indx <= halfCol)
              formatStr = BaseClasses.Utils.StringUtils.GetSubstringWithWholeWords(resultItem, 0, columnLength, BaseClasses.Utils.StringUtils.Direction.Forward);
            else
              formatStr = BaseClasses.Utils.StringUtils.GetSubstringWithWholeWords(resultItem, indx - halfCol, indx - halfCol + columnLength, BaseClasses.Utils.StringUtils.Direction.Both);
          }
        } else if (BaseClasses.Utils.StringUtils.InvariantLCase(AutoTypeAheadDisplayFoundText).Equals("atendofmatchedstring")) {
          // The window ends at the first whitespace after the match start, or at the end of the
          // text. For example, "Speedy Express" with prefix "spe" and column 20 gives whitespace
          // at 6 and the window "Speedy".
          Regex re = new Regex("\\s", RegexOptions.IgnoreCase);
          if (re.IsMatch(resultItem, indx + 1))
            indx = re.Match(resultItem, indx + 1).Index;
          else indx = resultItem.Length;

          if (indx > resultItem.Length)
            indx = resultItem.Length;

          if (indx <= columnLength)
            formatStr = resultItem.Substring(0, indx);
          else
            formatStr = BaseClasses.Utils.StringUtils.GetSubstringWithWholeWords(resultItem, indx - columnLength, indx, BaseClasses.Utils.StringUtils.Direction.Backward);
        }

        // Return only the sub-string that contains the search string.
        int iIndx = formatStr.IndexOf(prefixText, StringComparison.CurrentCultureIgnoreCase);
        // The trimmed window must still contain the prefix; if it does not, the item is dropped.
        if (iIndx < 0) // not found
          return false;

        // Check that the string does not contain new line characters.
        Regex re2 = new Regex("(\r\n|\n)", RegexOptions.IgnoreCase);
        // Cuts the window at the first line break after the match.
        int newLineIndx = -1;
        if (re2.IsMatch(formatStr, iIndx)) {
          newLineIndx = re2.Match(formatStr, iIndx).Index;
        }

        if (newLineIndx > -1)
          formatStr = formatStr.Substring(0, newLineIndx);

        // Searches right to left from the match for the last line break before it and keeps only
        // the text after that break. For example, "Line one\nSpeedy" with prefix "spe" has iIndx 9
        // and the break at 8, so the window becomes "Speedy".
        Regex re3 = new Regex("(\r\n|\n)", RegexOptions.IgnoreCase | RegexOptions.RightToLeft);
        int startIndx = -1;
        if (re3.IsMatch(formatStr, iIndx)) {
          startIndx = re3.Match(formatStr, iIndx).Index;
        }

        if (startIndx > -1)
          formatStr = formatStr.Substring(startIndx + (re3.Match(formatStr, iIndx)).Length);

        // Duplicate windows from different items are listed once.
        if (!string.IsNullOrEmpty(formatStr) && !resultList.Contains(formatStr)) {
          resultList.Add(formatStr);
          atLeastOneFound = true;
        }
      }
      return atLeastOneFound;
    }

    /// <summary>
    /// Empty hook that SaveData calls before it reads the form.
    /// </summary>
    public virtual void Validate() {
      // To customize, override this method in Add_ShippersRecordControl.cs
    }

    /// <summary>
    /// A record that was never stored is skipped. Otherwise its key is rebuilt from the XML id kept
    /// in view state.
    /// </summary>
    public virtual void Delete() {
      // To customize, override this method in Add_ShippersRecordControl.cs
      if (this.IsNewRecord)
        return;

      KeyValue pk = KeyValue.XmlToKey(this.RecordUniqueId);
      RESTfulAPI.Business.BaseShippersTable.DeleteRecord(pk);
    }

    protected override void SaveControlsToSession() {
      // To customize, override this method in Add_ShippersRecordControl.cs
      base.SaveControlsToSession();
    }

    /// <summary>
    /// Called at the start of DataBind.
    /// </summary>
    protected override void ClearControlsFromSession() {
      // To customize, override this method in Add_ShippersRecordControl.cs
      base.ClearControlsFromSession();
    }

    /// <summary>
    /// Restores the values that SaveViewState wrote as strings. A missing or empty entry leaves the
    /// current value, and "True" or "False" from bool.ToString parse back exactly.
    /// </summary>
    protected override void LoadViewState(object savedState) {
      // To customize, override this method in Add_ShippersRecordControl.cs
      base.LoadViewState(savedState);

      string isNewRecord = (string) this.ViewState["IsNewRecord"];
      if (isNewRecord != null && isNewRecord.Length > 0) {
        this.IsNewRecord = Boolean.Parse(isNewRecord);
      }

      string myCheckSum = (string)ViewState["CheckSum"];
      if (myCheckSum != null && myCheckSum.Length > 0){
        this.CheckSum = myCheckSum;
      }
    }

    /// <summary>
    /// Writes the values before calling the base method, so they are part of the saved state.
    /// </summary>
    protected override object SaveViewState() {
      // To customize, override this method in Add_ShippersRecordControl.cs
      this.ViewState["IsNewRecord"] = this.IsNewRecord.ToString();
      ViewState["CheckSum"] = this.CheckSum;

      return base.SaveViewState();
    }

    protected virtual void CompanyName_TextChanged(object sender, EventArgs args) {
      // To customize, override this method in Add_ShippersRecordControl.cs
    }
    protected virtual void Phone_TextChanged(object sender, EventArgs args) {
      // To customize, override this method in Add_ShippersRecordControl.cs
    }

    /// <summary>
    /// Reloads and rebinds only when the page has no error and the page was refreshed or the data
    /// changed or was reset. An exception is shown as a script alert instead of being rethrown, and
    /// the transaction is ended in every case.
    /// </summary>
    protected virtual void Control_PreRender(object sender, System.EventArgs e) {
      // To customize, override this method in Add_ShippersRecordControl.cs.
      try  {
        try  {
          DbUtils.StartTransaction();

          this.RegisterPostback();
          if (!this.Page.ErrorOnPage && (this.Page.IsPageRefresh || this.DataChanged || this.ResetData)) {
            this.LoadData();
            this.DataBind();
          }
        } catch (Exception ex) {
          MiscUtils.RegisterJScriptAlert(this, "BUTTON_CLICK_MESSAGE", ex.Message);
        }
      }  finally  {
        DbUtils.EndTransaction();
      }
    }

      #endregion

      #region "Component Properties"
      /// <summary>
      /// Carried across postbacks through view state by SaveViewState and LoadViewState.
      /// </summary>
      private string _checkSum;
      public virtual string CheckSum {
        get {
          return this._checkSum;
        }
        set {
          this._checkSum = value;
        }
      }

      /// <summary>
      /// Plain holder; this control neither sets nor reads it.
      /// </summary>
      private KeyValue selectedParentKeyValue;
      public KeyValue SelectedParentKeyValue {
        get {
          return this.selectedParentKeyValue;
        }
        set {
          this.selectedParentKeyValue = value;
        }
      }

      /// <summary>
      /// Each access searches this control's children by id again, with no caching, and the cast
      /// throws if that id is some other kind of control.
      /// </summary>
      public System.Web.UI.WebControls.TextBox CompanyName {
        get {
          return (System.Web.UI.WebControls.TextBox)MiscUtils.FindControlRecursively(this, "CompanyName");
        }
      }

      public System.Web.UI.WebControls.Literal CompanyNameLabel {
        get {
          return (System.Web.UI.WebControls.Literal)MiscUtils.FindControlRecursively(this, "CompanyNameLabel");
        }
      }

      public System.Web.UI.WebControls.TextBox Phone {
        get {
          return (System.Web.UI.WebControls.TextBox)MiscUtils.FindControlRecursively(this, "Phone");
        }
      }

      public System.Web.UI.WebControls.Literal PhoneLabel {
        get {
          return (System.Web.UI.WebControls.Literal)MiscUtils.FindControlRecursively(this, "PhoneLabel");
        }
      }

      public System.Web.UI.WebControls.Literal Title0 {
        get {
          return (System.Web.UI.WebControls.Literal)MiscUtils.FindControlRecursively(this, "Title0");
        }
      }

      #endregion

  
      #region "Rendering Modification Methods"
      /// <summary>
      /// Paging state; TotalPages is kept in step by the TotalRecords setter.
      /// </summary>
      private int _TotalPages;
      private int _PageIndex;
      private int _PageSize;
      private int _TotalRecords;
      private bool _DisplayLastPage;

      public virtual int TotalPages {
        get {
          return this._TotalPages;
        }
        set {
          this._TotalPages = value;
        }
      }

      public virtual int PageIndex {
        get {
          return this._PageIndex;
        }
        set {
          this._PageIndex = value;
        }
      }

      public int PageSize {
        get {
          return this._PageSize;
        }
        set {
          this._PageSize = value;
        }
      }

      /// <summary>
      /// Set PageSize first: 45 records with a page size of 20 gives ceil(2.25) = 3 pages. A page
      /// size of 0 leaves TotalPages unchanged.
      /// </summary>
      public int TotalRecords  {
        get {
          return this._TotalRecords;
        }
        set {
          if (this.PageSize > 0) {
            this.TotalPages = Convert.ToInt32(Math.Ceiling(Convert.ToDouble(value) / Convert.ToDouble(this.PageSize)));
          }
    
          this._TotalRecords = value;
        }
      }

      public virtual bool DisplayLastPage {
        get {
          return this._DisplayLastPage;
        }
        set {
          this._DisplayLastPage = value;
        }
      }
    #endregion

      /// <summary>
      /// Placeholders in the redirect URL are expanded by the page with this control as context.
      /// </summary>
      public override string ModifyRedirectUrl(string url, string arg, bool bEncrypt) {
        return Page.EvaluateExpressions(url, arg, bEncrypt, this);
      }

      public override string ModifyRedirectUrl(string url, string arg, bool bEncrypt, bool includeSession) {
        return Page.EvaluateExpressions(url, arg, bEncrypt, this, includeSession);
      }

      /// <summary>
      /// Errors from GetRecord are swallowed, and the base GetRecord never returns null, so rec is
      /// null only when it threw. Only then does a URL with a { placeholder fail, with a localized
      /// message.
      /// </summary>
      public override string EvaluateExpressions(string url, string arg, bool bEncrypt) {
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

      public override string EvaluateExpressions(string url, string arg, bool bEncrypt, bool includeSession) {
        ShippersRecord rec = null;
        try {
          rec = this.GetRecord();
        } catch (Exception) {
        }
        if (rec == null && url.IndexOf("{") >= 0) {
          // Localization.
          throw new Exception(Page.GetResourceValue("Err:RecDataSrcNotInitialized", "RESTfulAPI"));
        }
        if (includeSession) {
          return this.EvaluateExpressions(url, arg, rec, bEncrypt);
        } else {
          return this.EvaluateExpressions(url, arg, rec, bEncrypt, includeSession);
        }
      }


      /// <summary>
      /// Hides the base Page with the application page type, so page helpers such as Decrypt and
      /// EvaluateExpressions can be called.
      /// </summary>
      public BaseApplicationPage Page {
        get {
          return ((BaseApplicationPage)base.Page);
        }
      }

      /// <summary>
      /// Returns the bound record, or a new blank record when none is bound; nothing is read from
      /// the database here.
      /// </summary>
      public virtual ShippersRecord GetRecord() {

        if (this.DataSource != null) {
          return this.DataSource;
        }

        // Load the data from the database
        return new ShippersRecord();
      }
  }
  #endregion
} // RESTfulAPI.UI.Controls.Add_Shippers

namespace RESTfulAPI.UI.Controls.Add_Shippers {
  #region "Helper Class"

  /// <summary>
  ///	ShippersRecordControl 
  /// </summary>
  #endregion

  #region "Class RESTfulAPI.UI.Controls.Add_Shippers.ShippersRecordControl"

  public class ShippersRecordControl : RESTfulAPI.UI.Controls.Add_Shippers.BaseShippersRecordControl {
    #region "Section 1: Place your customizations here."
    #endregion
  } // End of RESTfulAPI.UI.Controls.Add_Shippers.ShippersRecordControl

  #endregion
} // RESTfulAPI.UI.Controls.Add_Shippers
