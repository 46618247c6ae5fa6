/*
 * Edits one role record: it picks the record, shows its role name in a text box, and saves the
 * text back on request. The record is chosen by a key held in ViewState or by an encrypted
 * "Roles1" query-string value that CreateWhereClause turns into a RoleId filter. Control_PreRender
 * runs LoadData and then DataBind inside a database transaction, but only after a save, a reset or
 * a page refresh. SaveData reloads the record, parses the text box into it, saves it if anything
 * changed, and then saves the child SalesRepRolesTableControl. The record key, IsNewRecord and
 * CheckSum are kept in ViewState across postbacks, and the control also evaluates formulas and
 * builds type-ahead suggestion text.
 */
#region "Imports"

using System;
using System.Collections;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Xml.Serialization;
using System.Data.SqlTypes;
using System.Security.Cryptography;
using BaseClasses;
using BaseClasses.Utils;
using BaseClasses.Data;
using Utils = BaseClasses.Utils;

using RESTfulAPI.Business;

#endregion

namespace RESTfulAPI.UI.Controls.Add_Roles
{
  #region "Section 2: Do not modify this section."
    
    // Base class for the Roles1RecordControl control on the Add-Roles page.
    // Do not modify this class. Instead override any method in Roles1RecordControl.
    public class BaseRoles1RecordControl : BaseApplicationRecordControl
    {
        /// <summary>
        /// Bound to the six-argument EvaluateFormula in the constructor, so code that holds only
        /// this delegate still evaluates formulas against this control's record.
        /// </summary>
        public BaseClasses.Data.DataSource.EvaluateFormulaDelegate EvaluateFormulaDelegate;

        /// <summary>
        /// The delegates bind virtual methods, so overrides in Roles1RecordControl run when these
        /// page events fire.
        /// </summary>
        public BaseRoles1RecordControl()
        {
            this.Init += new System.EventHandler(Control_Init);
            this.Load += new System.EventHandler(Control_Load);
            this.PreRender += new System.EventHandler(Control_PreRender);

            this.EvaluateFormulaDelegate = new BaseClasses.Data.DataSource.EvaluateFormulaDelegate(EvaluateFormula);
        }

        /// <summary>
        /// Runs on Init, before ViewState is restored, so it should not read RecordUniqueId or
        /// IsNewRecord.
        /// </summary>
        protected virtual void Control_Init(object sender, System.EventArgs e)
        {
            // To customize, override this method in Roles1RecordControl.
        }

        /// <summary>
        /// Hooks RoleName_TextChanged on every Load, which is after ViewState has been restored for
        /// this request.
        /// </summary>
        protected virtual void Control_Load(object sender, System.EventArgs e)
        {
            // To customize, override this method in Roles1RecordControl.
            this.RoleName.TextChanged += new System.EventHandler(this.RoleName_TextChanged);
            
        }

        /// <summary>
        /// Sets DataSource by one of three routes: a stored key, a query-string filter, or a new
        /// blank record when neither yields a row.
        /// </summary>
        public virtual void LoadData() 
        {
            // RecordUniqueId is written by DataBind from the record's ID and survives postbacks in
            // ViewState, so later requests reload the same row by key.
            if (this.RecordUniqueId != null && this.RecordUniqueId.Length > 0)
            {
                this.DataSource = RESTfulAPI.Business.BaseRoles1Table.GetRecord(this.RecordUniqueId, true);
            }
            else
            {
                BaseClasses.Data.WhereClause qParams = this.CreateWhereClause();
                // CreateWhereClause returns null when the query string has no usable "Roles1"
                // value, and a blank record is then bound for entry.
                if (qParams == null || !qParams.RunQuery)
                {
                    this.DataSource = new RESTfulAPI.Business.Roles1Record();
                }
                else
                {
                    // Only the first returned record is used, and it is copied before being bound.
                    RESTfulAPI.Business.Roles1Record[] records = RESTfulAPI.Business.BaseRoles1Table.GetRecords(qParams, null, 0, 2);
                    if (records.Length == 0)
                    {
                        // When nothing matches, the query is switched off and a blank record is bound.
                        qParams.RunQuery = false;
                        this.DataSource = new RESTfulAPI.Business.Roles1Record();
                    }
                    else
                        this.DataSource = (RESTfulAPI.Business.Roles1Record)BaseClasses.Data.BaseRecord.Copy(records[0], false);
                    
                }
            }
        }

        public override void DataBind()
        {
            // By calling the base class, you will add code to bind the hidden fields that this control uses to
            // hold record identifiers.
            // The base class ApplicationControl also provides dynamic behaviors that connect to other
            // components on the page. You can disable those connections by commenting out the following call.
            base.DataBind();
             
            
            this.ClearControlsFromSession();

            // Make sure that the DataSource is initialized.
            if (this.DataSource == null)
            {
                return;
            }
           
            // Move the following code if you want this to occur after the data item is bound into
            // the UI components.
            this.SetRoleName();
            // The label setter has no body here and only exists as an override point.
            this.SetRoleNameLabel();
            
            // Starts as new and is cleared only for a record that already exists in the database,
            // which lets Delete skip unsaved records.
            this.IsNewRecord = true;

            if (this.DataSource.IsCreated)
            {
                this.IsNewRecord = false;
           
                // The XML string stored here is the same form that LoadData passes to GetRecord
                // and that Delete parses with KeyValue.XmlToKey.
                if (this.DataSource.GetID() != null)
                    this.RecordUniqueId = this.DataSource.GetID().ToXmlString();
            }

            // Nothing in this method sets this flag, so only a page refresh resets the child table
            // here.
            bool resetControl = false;

            RESTfulAPI.UI.Controls.Add_Roles.SalesRepRolesTableControl SalesRepRolesTableControl = (RESTfulAPI.UI.Controls.Add_Roles.SalesRepRolesTableControl)BaseClasses.Utils.MiscUtils.FindControlRecursively(Page, "SalesRepRolesTableControl");

            if (resetControl || (this.Page.IsPageRefresh))
            {
                // Since this Web page is updating itself, reset the control to force a requery of the data
                // when the child control renders.
                SalesRepRolesTableControl.ResetControl();
            }

            // Registers the child table by name with the page after the parent record has been
            // bound.
            this.Page.SetControl("SalesRepRolesTableControl");
        }

        /// <summary>
        /// Shows the record's formatted role name, or the column's formatted default when there is
        /// no record or the value was never specified.
        /// </summary>
        public virtual void SetRoleName()
        {
            // write the code to set the value to the control
            if (this.DataSource != null && this.DataSource.RoleNameSpecified)
            {
                string roleNameFormat = this.DataSource.Format(RESTfulAPI.Business.BaseRoles1Table.RoleName);

                this.RoleName.Text = roleNameFormat;
            }
            else
            {
                this.RoleName.Text = RESTfulAPI.Business.BaseRoles1Table.RoleName.Format(RESTfulAPI.Business.BaseRoles1Table.RoleName.DefaultValue);
                
            }
            this.RoleName.TextChanged += new System.EventHandler(this.RoleName_TextChanged);
        }
        
        public virtual void SetRoleNameLabel()
        {
        }
        
        /// <summary>
        /// Resolves every EvaluateFormula overload: it fills an evaluator with the given variables
        /// and data source, evaluates the formula and turns the result into text.
        /// </summary>
        public virtual string EvaluateFormula(string formula, BaseClasses.Data.BaseRecord dataSourceForEvaluate, string format, System.Collections.Generic.IDictionary<string, object> variables, bool includeDS, FormulaEvaluator              e)            
        {
            // Callers may pass their own evaluator, but its variables are cleared first, so none
            // carry over from an earlier call.
            if (e == null)
                e = new FormulaEvaluator();

            // clear formula Variables
            e.Variables.Clear();
            
            if (variables != null)
            {
                foreach (var item in variables)
                {
                    e.Variables.Add(item.Key, item.Value);
                }
            }

            // With no record passed in, the formula is evaluated against this control's
            // DataSource.
            if (dataSourceForEvaluate == null)
                e.DataSource = this.DataSource;
            else
                e.DataSource = dataSourceForEvaluate;

            e.CallingControl = this;

            object output = e.Evaluate(formula);

            // A null result becomes an empty string. A format is applied only when the formula
            // does not format itself, so formula "=Price" with format "c" is formatted here, while
            // "=Format(Price, \"c\")" is returned through ToString.
            if (output == null)
                return "";
            else if (!String.IsNullOrEmpty(format) && (String.IsNullOrEmpty(formula) || formula.IndexOf("Format(") < 0 ))
                return RESTfulAPI.Data.BaseFormulaUtilsGEN.Format(output, format);
            else
                return output.ToString();
        }

		/// <summary>
		/// The remaining overloads fill in defaults: no format, no variables, includeDS true and a
		/// new evaluator.
		/// </summary>
		public virtual string EvaluateFormula(string formula, BaseClasses.Data.BaseRecord dataSourceForEvaluate, string format, System.Collections.Generic.IDictionary<string, object> variables, bool includeDS)
		{
			return this.EvaluateFormula(formula, dataSourceForEvaluate, format, variables, includeDS, null);
		}

        public virtual string EvaluateFormula(string formula, BaseClasses.Data.BaseRecord dataSourceForEvaluate, string format, System.Collections.Generic.IDictionary<string, object> variables)
        {
            return this.EvaluateFormula(formula, dataSourceForEvaluate, format, variables, true, null);
        }

        public virtual string EvaluateFormula(string formula, BaseClasses.Data.BaseRecord dataSourceForEvaluate, string format)
        {
            return EvaluateFormula(formula, dataSourceForEvaluate, format, (System.Collections.Generic.IDictionary<string, object>)null, true, null);
        }

        public virtual string EvaluateFormula(string formula, BaseClasses.Data.BaseRecord dataSourceForEvaluate, System.Collections.Generic.IDictionary<string, object> variables, FormulaEvaluator e)
        {
            return EvaluateFormula(formula, dataSourceForEvaluate, null, variables, true, e);
        }

        public virtual string EvaluateFormula(string formula, BaseClasses.Data.BaseRecord dataSourceForEvaluate)
        {
            return EvaluateFormula(formula, dataSourceForEvaluate, null, (System.Collections.Generic.IDictionary<string, object>) null, true, null);
        }

        public virtual string EvaluateFormula(string formula, bool includeDS)
        {
            return EvaluateFormula(formula, null, null, (System.Collections.Generic.IDictionary<string, object>)null, includeDS, null);
        }

        public virtual string EvaluateFormula(string formula)
        {
            return EvaluateFormula(formula, null, null, (System.Collections.Generic.IDictionary<string, object>)null, true, null);
        }

        /// <summary>
        /// Left empty as an override point, and DataBind calls the child table's ResetControl, not
        /// this one.
        /// </summary>
        public virtual void ResetControl()
        {
        }

        public virtual void RegisterPostback()
        {
            // Code to register any controls that are newly-bound for change on post back.
        }

        /// <summary>
        /// The order matters: the reload must come before GetUIData, or the reload would replace
        /// the values just parsed from the form with the database copy.
        /// </summary>
        public virtual void SaveData()
        {
            // Get the most recent version of the data from the database.
            this.LoadData();

            // Execute the field validation
            // to customize, override this method in Roles1RecordControl.
            this.Validate();

            this.GetUIData();

            // The record is written only when parsing changed a value, so an unchanged form makes
            // no save call.
            if (this.DataSource.IsAnyValueChanged)
            {
                // If this record is not new, the form hasn't changed, and the ds hasn't changed, then don't bother to save.
                // Do not modify the following line of code.
                this.DataSource.Save();
                
            }
            
            // These flags make Control_PreRender reload and rebind after the save, so the page
            // shows the stored values.
            this.DataChanged = true;
            this.ResetData = true;
            // Save data for each record and table

            // Save SalesRepRolesTable.SalesRepRolesTable
            RESTfulAPI.UI.Controls.Add_Roles.SalesRepRolesTableControl SalesRepRolesTableControl = (RESTfulAPI.UI.Controls.Add_Roles.SalesRepRolesTableControl)BaseClasses.Utils.MiscUtils.FindControlRecursively(Page, "SalesRepRolesTableControl");
            // The child rows are saved after the parent record, inside the same request.
            SalesRepRolesTableControl.SaveData();
        }

        public virtual void GetUIData()
        {
            this.GetRoleName();
        }
        
        /// <summary>
        /// Parses the text box through the RoleName column, so conversion follows that column's
        /// type and format.
        /// </summary>
        public virtual void GetRoleName()
        {
            this.DataSource.Parse(this.RoleName.Text, RESTfulAPI.Business.BaseRoles1Table.RoleName);
        }
        
        /// <summary>
        /// Builds a RoleId filter from the "Roles1" query-string value, or returns null when there
        /// is nothing to filter on.
        /// </summary>
        public virtual BaseClasses.Data.WhereClause CreateWhereClause()
        {
            bool filterFound = false;
            bool actionFilterFound = false;
            
            filterFound = false;
            actionFilterFound = false;
           
            // Clears any inner filter on the shared table instance before the clause is built.
            RESTfulAPI.Business.Roles1Table.Instance.InnerFilter = null;
            BaseClasses.Data.WhereClause wc = new BaseClasses.Data.WhereClause();
            string valueSourceURLParameter = Page.Request.QueryString["Roles1"];
            if(valueSourceURLParameter == null || valueSourceURLParameter.Length == 0)
            {
                return null;
            }
            else
            {
                // The query-string value is encrypted, and a value that decrypts to null or empty
                // text is treated as absent.
                valueSourceURLParameter = this.Page.Decrypt(valueSourceURLParameter);
                
                if(valueSourceURLParameter == null || valueSourceURLParameter.Length == 0)
                {
                    return null;
                }
                else
				{
					// The decrypted value is kept in session under a fixed key for later use in
					// this session.
					HttpContext.Current.Session["QueryString in Add-Roles"] = valueSourceURLParameter;
					
					// The value is either a serialized record key, from which the RoleId column is
					// read, or a bare RoleId. For example, a plain "7" gives the filter RoleId =
					// 7.
					if (BaseClasses.Data.KeyValue.IsXmlKey(valueSourceURLParameter))
					{
						// Add Record-based Filter
						BaseClasses.Data.KeyValue pkValue = KeyValue.XmlToKey(valueSourceURLParameter);
						wc.iAND(RESTfulAPI.Business.BaseRoles1Table.RoleId, BaseClasses.Data.BaseFilter.ComparisonOperator.EqualsTo, pkValue.GetColumnValueString(RESTfulAPI.Business.BaseRoles1Table.RoleId));
					}
					else
                    {
						wc.iAND(RESTfulAPI.Business.BaseRoles1Table.RoleId, BaseClasses.Data.BaseFilter.ComparisonOperator.EqualsTo, valueSourceURLParameter);
					}
					
					return wc;
                }
            }
        }
		
		/// <summary>
		/// Clears the inner filter and returns a WhereClause with no conditions added.
		/// </summary>
		public virtual BaseClasses.Data.WhereClause CreateWhereClause(string searchText, string fromSearchControl, string AutoTypeAheadSearch, string AutoTypeAheadWordSeparators)
        {
            RESTfulAPI.Business.Roles1Table.Instance.InnerFilter = null;
            BaseClasses.Data.WhereClause wc = new BaseClasses.Data.WhereClause();
            bool filterFound = false;
            
            filterFound = false;
            bool actionSearchFound = false;
            
            actionSearchFound = false;
            string valSourceAppRelativeVirtualPath = (string)HttpContext.Current.Session["AppRelativeVirtualPath"];
            return wc;
        }
            
		
		/// <summary>
		/// Calls the full overload with stripHTML false, so HTML in the text is matched as written.
		/// </summary>
		public virtual bool FormatSuggestions(string prefixText, string resultItem, int columnLength, string AutoTypeAheadDisplayFoundText, string autoTypeAheadSearch, string AutoTypeAheadWordSeparators, System.Collections.ArrayList resultList)
		{
			return this.FormatSuggestions(prefixText, resultItem, columnLength, AutoTypeAheadDisplayFoundText, autoTypeAheadSearch, AutoTypeAheadWordSeparators, resultList, false);
		}
		
		/// <summary>
		/// Cuts resultItem down to a short piece around prefixText, sized by columnLength and
		/// placed by AutoTypeAheadDisplayFoundText. The piece is added to resultList only if it is
		/// not empty and not already there, and the method returns true only when something was
		/// added.
		/// </summary>
		public virtual bool FormatSuggestions(string prefixText, string resultItem, int columnLength, string AutoTypeAheadDisplayFoundText, string autoTypeAheadSearch, string AutoTypeAheadWordSeparators, System.Collections.ArrayList resultList, bool stripHTML)
		{
			if (stripHTML)
			{
				prefixText = BaseClasses.Utils.StringUtils.ConvertHTMLToPlainText(prefixText);
				resultItem = BaseClasses.Utils.StringUtils.ConvertHTMLToPlainText(resultItem);
			}

            // Both strings are upper-cased in the current culture, so this is a case-insensitive
            // first position, or -1 when prefixText does not occur.
            int pos = resultItem.ToUpper(System.Threading.Thread.CurrentThread.CurrentCulture).IndexOf(prefixText.ToUpper(System.Threading.Thread.CurrentThread.CurrentCulture));
			string substring = null;
			bool prefixTextFound = false;
			bool bFound = false;
	
			if (BaseClasses.Utils.StringUtils.InvariantLCase(autoTypeAheadSearch).Equals(("wordsstartingwithsearchstring")) && pos != 0)
			{
				// AutoTypeAheadWordSeparators is joined into the pattern without escaping, so it
				// must be valid regex text such as a character class. A match moves pos to the
				// separator in front of the prefix.
				System.Text.RegularExpressions.Regex re = new System.Text.RegularExpressions.Regex(AutoTypeAheadWordSeparators + System.Text.RegularExpressions.Regex.Escape(prefixText),System.Text.RegularExpressions.RegexOptions.IgnoreCase);
				if (re.IsMatch(resultItem))
				{
					pos = re.Match(resultItem).Index;
					prefixTextFound = true;
				}
				if (pos >= 0 && resultItem[pos].ToString() != " ")
				{
					// Widens the match back over the non-space characters before the separator, so
					// pos lands at the start of that word.
					System.Text.RegularExpressions.Regex re1 = new System.Text.RegularExpressions.Regex(@"\S*" + AutoTypeAheadWordSeparators + System.Text.RegularExpressions.Regex.Escape(prefixText),System.Text.RegularExpressions.RegexOptions.IgnoreCase);
					if (re1.IsMatch(resultItem))
					{
						pos = re1.Match(resultItem).Index;
						prefixTextFound = true;
					}
				}
			}

			// Goes on when the text starts with the prefix, when a word match was found, or in
			// anywhere-in-string mode, where any position counts.
			if (pos == 0 || prefixTextFound || BaseClasses.Utils.StringUtils.InvariantLCase(autoTypeAheadSearch).Equals(("anywhereinstring")))
			{
                if (BaseClasses.Utils.StringUtils.InvariantLCase(AutoTypeAheadDisplayFoundText).Equals(("atbeginningofmatchedstring")))
				{
					System.Text.RegularExpressions.Regex re = new System.Text.RegularExpressions.Regex(@"\S*" + System.Text.RegularExpressions.Regex.Escape(prefixText),System.Text.RegularExpressions.RegexOptions.IgnoreCase);
					if (BaseClasses.Utils.StringUtils.InvariantLCase(autoTypeAheadSearch).Equals(("anywhereinstring")) && re.IsMatch(resultItem))
					{
						pos = re.Match(resultItem).Index;
						prefixTextFound = true;
					}
					// If the rest of the text from pos fits in columnLength, it is used whole. For
					// example, "Sales Manager" with prefix "man" and columnLength 20 gives pos 6
					// and the piece "Manager".
					if ((resultItem.Length - pos) <= columnLength)
					{
						if (pos == 0)
						{
							substring = resultItem;
						}
						else
						{
							substring = resultItem.Substring(pos);
						}
					}
					else
					{
						// Otherwise it takes columnLength characters from pos, cut at word
						// boundaries going forward.
						substring = BaseClasses.Utils.StringUtils.GetSubstringWithWholeWords(resultItem, pos, (pos + columnLength), BaseClasses.Utils.StringUtils.Direction.Forward);
					}
				}
                else if (BaseClasses.Utils.StringUtils.InvariantLCase(AutoTypeAheadDisplayFoundText).Equals(("inmiddleofmatchedstring")))
				{
					// Half the column width, used to center the match in the piece.
					int section = (columnLength/2);
					if (resultItem.Length <= columnLength)
					{
						substring = resultItem;
					}
                    else if (((pos + prefixText.Length) >= (resultItem.Length - 1)) || ((resultItem.Length - pos) < section))
					{
						substring = BaseClasses.Utils.StringUtils.GetSubstringWithWholeWords(resultItem, resultItem.Length - 1 - columnLength, resultItem.Length - 1, BaseClasses.Utils.StringUtils.Direction.Backward);
					}
					else if ((pos > section))
					{
						// A match past the first half-width gets a window that starts half a
						// column before it.
						substring = BaseClasses.Utils.StringUtils.GetSubstringWithWholeWords(resultItem, (pos - section), (pos - section + columnLength), BaseClasses.Utils.StringUtils.Direction.Both);
					}
					else
					{
						substring = BaseClasses.Utils.StringUtils.GetSubstringWithWholeWords(resultItem, 0, columnLength, BaseClasses.Utils.StringUtils.Direction.Forward);
					}
				}
                else if (BaseClasses.Utils.StringUtils.InvariantLCase(AutoTypeAheadDisplayFoundText).Equals(("atendofmatchedstring")))
				{
					// Moves pos to the first whitespace after the match, or to the end of the
					// text, so the piece ends at the close of the matched word.
					System.Text.RegularExpressions.Regex re = new System.Text.RegularExpressions.Regex("\\s",System.Text.RegularExpressions.RegexOptions.IgnoreCase);
					if (re.IsMatch(resultItem, pos + 1))
					{
						pos = re.Match(resultItem, pos + 1).Index;
					}
					else
					{
						pos = resultItem.Length;
					}
					if (pos > resultItem.Length)
					{
						pos = resultItem.Length;
					}
					// Text up to pos that fits in the column is taken from the start. Otherwise
					// the columnLength characters ending at pos are taken, trimmed to whole words.
					if (pos <= columnLength)
					{
						substring = resultItem.Substring(0,pos);
					}
					else
					{
						substring = BaseClasses.Utils.StringUtils.GetSubstringWithWholeWords(resultItem, (pos - columnLength), pos, BaseClasses.Utils.StringUtils.Direction.Backward);
					}
				}
				int subPos = substring.IndexOf(prefixText,StringComparison.CurrentCultureIgnoreCase);
				// Cutting at word boundaries can drop the prefix, and then nothing is added.
				if (subPos < 0) return false;

                System.Text.RegularExpressions.Regex re1 = new System.Text.RegularExpressions.Regex("(\r\n|\n)",System.Text.RegularExpressions.RegexOptions.IgnoreCase);
				int eolPos = -1;
				// Keeps only the line that holds the prefix: it first cuts at the first line break
				// after the prefix.
				if (re1.IsMatch(substring, subPos))
				{
					eolPos = re1.Match(substring, subPos).Index;
				}
				if (eolPos > -1)
				{
					substring = substring.Substring(0,eolPos);
				}

                // Searches right to left from the prefix for the nearest earlier line break. For
                // example, "Admin\nManager" with prefix "man" has subPos 6, finds "\n" at 5, and
                // leaves "Manager".
                System.Text.RegularExpressions.Regex re2 = new System.Text.RegularExpressions.Regex("(\r\n|\n)",System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.RightToLeft);
				int bolPos = -1;
                if (re2.IsMatch(substring, subPos))
                {
                    bolPos = re2.Match(substring, subPos).Index;
				}
				if (bolPos > -1)
				{
					substring = substring.Substring(bolPos + re2.Match(substring, subPos).Length);
				}
				if (!string.IsNullOrEmpty(substring) && !resultList.Contains(substring))
				{
					resultList.Add(substring);
					bFound = true;
				}
			}
			
			return bFound;
		}

        public virtual void Validate()
        {
            // To customize, override this method in Roles1RecordControl.
        }
        
        /// <summary>
        /// An unsaved record has no stored key, so there is nothing to delete.
        /// </summary>
        public virtual void Delete()
        {
            if (this.IsNewRecord)
            {
                return;
            }

            // RecordUniqueId holds the XML key written by DataBind, and it is parsed back into a
            // key for the delete.
            BaseClasses.Data.KeyValue pkValue = KeyValue.XmlToKey(this.RecordUniqueId);
            RESTfulAPI.Business.BaseRoles1Table.DeleteRecord(pkValue);
        }

        /// <summary>
        /// Runs before rendering and opens a transaction that the finally block always ends.
        /// </summary>
        protected virtual void Control_PreRender(object sender, System.EventArgs e)
        {
            try
            {
                DbUtils.StartTransaction();

                this.RegisterPostback();

                // The reload and rebind are skipped when the page already reports an error, which
                // leaves the user's input on screen.
                if (!this.Page.ErrorOnPage && (this.Page.IsPageRefresh || this.DataChanged || this.ResetData))
                {
                    this.LoadData();
                    this.DataBind();
                }
            }
            catch (Exception ex)
            {
                // Any failure is shown as a browser alert with the exception message instead of
                // being thrown from PreRender.
                Utils.MiscUtils.RegisterJScriptAlert(this, "BUTTON_CLICK_MESSAGE", ex.Message);
            }
            finally
            {
                DbUtils.EndTransaction();
            }
        }

        /// <summary>
        /// To customize, simply override this method in the Roles1RecordControl class.
        /// </summary>
        protected override void SaveControlsToSession()
        {
            // Save data from each control that should be saved to session to the Session object, inside this method.
            base.SaveControlsToSession();
        }
        
        /// <summary>
        /// To customize, simply override this method in the Roles1RecordControl class.
        /// </summary>
        protected override void ClearControlsFromSession()
        {
            // Clear session data for each control that saves its state to the Session object, inside this method.
            base.ClearControlsFromSession();
        }

        // To customize, override this method in Roles1RecordControl.
        protected override void LoadViewState(object savedState)
        {
            // The base state is restored first, so the ViewState values written by SaveViewState
            // can be read.
            base.LoadViewState(savedState);

            string isNewRecord = (string)ViewState["IsNewRecord"];
            if (isNewRecord != null && isNewRecord.Length > 0)
            {
                // The stored text comes from bool.ToString in SaveViewState, so Boolean.Parse
                // reads back "True" or "False".
                this.IsNewRecord = Boolean.Parse(isNewRecord);
            }

            string orgRecordHashCode = (string)this.ViewState["CheckSum"];
            if (orgRecordHashCode != null && orgRecordHashCode.Length > 0)
            {
                this.CheckSum = orgRecordHashCode;
            }
           
        }

        // To customize, override this method in Roles1RecordControl.
        protected override object SaveViewState()
        {
            // IsNewRecord and CheckSum have no other backing store across postbacks, so they are
            // written to ViewState here.
            ViewState["IsNewRecord"] = this.IsNewRecord.ToString();
          
            ViewState["CheckSum"] = this.CheckSum;
           
            return base.SaveViewState();
        }

        // To customize, override this method in Roles1RecordControl.
        protected virtual void RoleName_TextChanged(object sender, System.EventArgs args)
        {
        }

        // Properties

        public virtual System.Collections.Hashtable PreviousUIData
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

        /// <summary>
        /// Starts as an empty table rather than null.
        /// </summary>
        System.Collections.Hashtable _PreviousUIData = new System.Collections.Hashtable();

        // The unique identifier for the record being represented in the control.
        public string RecordUniqueId
        {
            get
            {
                // Returns null until DataBind has stored the ID of a record that exists in the
                // database.
                object o = this.ViewState["BaseRoles1RecordControl_Rec"];
                if (o == null)
                    return null;
                return ((string)o);
            }
            set
            {
                this.ViewState["BaseRoles1RecordControl_Rec"] = value;
            }
        }

        public RESTfulAPI.Business.Roles1Record DataSource
        {
            get
            {
                // Stored in the base class field and cast to the role record type on each read.
                return (RESTfulAPI.Business.Roles1Record)this._DataSource;
            }
            set
            {
                this._DataSource = value;
            }
        }

        // Property that stores the value of the checksum for the record when it is fetched from the DB to detect concurrency violations in the presence of optimistic locking.
        string _checkSum;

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
                // TotalPages is recalculated only when PageSize is above zero, so PageSize must be
                // set first. For example, 25 records with PageSize 10 give Ceiling(2.5) = 3 pages.
                if (this.PageSize > 0)
                    this.TotalPages = Convert.ToInt32(Math.Ceiling(Convert.ToDouble(value) / Convert.ToDouble(this.PageSize)));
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

        private BaseClasses.Data.KeyValue selectedParentKeyValue;

        public BaseClasses.Data.KeyValue SelectedParentKeyValue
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

        // Controls

        public System.Web.UI.WebControls.TextBox RoleName
        {
            get
            {
                // The control is looked up by ID on every access and is not cached.
                return ((System.Web.UI.WebControls.TextBox)(Utils.MiscUtils.FindControlRecursively(this, "RoleName")));
            }
        }

        public System.Web.UI.WebControls.Literal RoleNameLabel
        {
            get
            {
                return ((System.Web.UI.WebControls.Literal)(Utils.MiscUtils.FindControlRecursively(this, "RoleNameLabel")));
            }
        }

        public System.Web.UI.WebControls.Literal Title0
        {
            get
            {
                return ((System.Web.UI.WebControls.Literal)(Utils.MiscUtils.FindControlRecursively(this, "Title0")));
            }
        }

        // end of Properties

        public override string ModifyRedirectUrl(string url, string arg, System.Boolean bEncrypt)
        {
            // Both ModifyRedirectUrl overloads pass this control to the page, so expressions in
            // the URL are resolved against this control's record.
            return Page.EvaluateExpressions(url, arg, bEncrypt, this);
        }

        // ModifyRedirectUrl
        public override string ModifyRedirectUrl(string url, string arg, System.Boolean bEncrypt, bool includeSession)
        {
            return Page.EvaluateExpressions(url, arg, bEncrypt, this, includeSession);
        }

        public override string EvaluateExpressions(string url, string arg, System.Boolean bEncrypt)
        {
            RESTfulAPI.Business.Roles1Record rec = null;
            // Exceptions from GetRecord are swallowed. With the GetRecord shown, rec stays null
            // only when it throws.
            try
            {
                rec = this.GetRecord();
            }
            catch(Exception)
            {
            }
            // A URL with "{" needs record values, so it raises a localized error when no record is
            // available.
            if (rec == null && url.IndexOf("{") >= 0)
            {
                throw new Exception(Page.GetResourceValue("Err:RecDataSrcNotInitialized", "RESTfulAPI"));
            }

            return this.EvaluateExpressions(url, arg, rec, bEncrypt);
        }

        public override string EvaluateExpressions(string url, string arg, System.Boolean bEncrypt, bool includeSession)
        {
            RESTfulAPI.Business.Roles1Record rec = null;
            try
            {
                rec = this.GetRecord();
            }
            catch (Exception)
            {
            }
            if (rec == null && url.IndexOf("{") >= 0)
            {
                throw new Exception(Page.GetResourceValue("Err:RecDataSrcNotInitialized", "RESTfulAPI"));
            }

            // When includeSession is true the four-argument overload is used; otherwise
            // includeSession is passed on as false.
            if (includeSession)
            {
                return this.EvaluateExpressions(url, arg, rec, bEncrypt);
            }
            else
            {
                return this.EvaluateExpressions(url, arg, rec, bEncrypt, includeSession);
            }
            
        }
        public virtual Roles1Record GetRecord()
        {
            // Falls back to a new, unsaved record, so callers get an object even before LoadData
            // has run.
            if (this.DataSource != null)
            {
                return this.DataSource;
            }

            //No data source available, return new record
            return new RESTfulAPI.Business.Roles1Record();
        }
        
        public new RESTfulAPI.UI.BaseApplicationPage Page
        {
            get
            {
                // Hides the base Page property and casts it, so the page must derive from
                // BaseApplicationPage or this cast throws.
                return ((RESTfulAPI.UI.BaseApplicationPage)base.Page);
            }
        }
        
    }

#endregion

#region "Section 3 - Do not modify"


    // Section 3 ***********************************
    
    public class Roles1RecordControl : BaseRoles1RecordControl
    {
    // The Roles1RecordControl class implements code specific to the 
    // Roles1RecordControl control.        
    }

#endregion
    
}
