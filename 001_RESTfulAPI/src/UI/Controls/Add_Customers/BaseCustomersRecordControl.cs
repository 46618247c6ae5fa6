/*
 * Shows one customer record in a form of text boxes and writes the edited text back into that
 * record. At PreRender, inside a database transaction, the control reloads and rebinds when the
 * page is refreshed or when DataChanged or ResetData is set. LoadData picks the record in one of
 * three ways: by the key kept in view state, by the decrypted "Customers" query-string value, or
 * as a new blank record. DataBind formats each field into its text box and records whether the
 * record already exists. SaveData reloads the record, validates it and parses the text boxes back
 * into it, saves only when a value changed, and then has the page's OrdersTableControl save. The
 * rest of the class evaluates formulas, trims type-ahead suggestions, deletes by key and fills in
 * redirect URLs from the current record.
 */
#region "Using statements"    

using BaseClasses.Web.UI.WebControls;

using System;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using System.Collections;
    
#endregion






using RESTfulAPI.Business;




namespace RESTfulAPI.UI.Controls.Add_Customers
{
// Base class for the CustomersRecordControl control on the Add-Customers page.
// Do not modify this class. Instead override any method in CustomersRecordControl.
public class BaseCustomersRecordControl : BaseApplicationRecordControl
{
        #region "Inner Class PreviousUIData"

         /// <summary>
         /// Public delegate that the constructor binds to whichever EvaluateFormula overload
         /// matches the delegate's signature, so other code can evaluate formulas against this
         /// control's record.
         /// </summary>
         public BaseClasses.Data.DataSource.EvaluateFormulaDelegate EvaluateFormulaDelegate;

        // Variables to hold previous UI data, if the form is being loaded from the session.
       private Hashtable _PreviousUIData = new Hashtable();

        // To customize, override this method in CustomersRecordControl.
       public virtual Hashtable PreviousUIData
        {
          // Starts as an empty Hashtable; the setter replaces the whole table rather than merging
          // into it.
          get {
           return this._PreviousUIData;
          } 
          set {
            this._PreviousUIData = value;
          }
        }
        #endregion  //Inner Class PreviousUIData
        
            // Used for RecordUniqueId to pass {RecordUniqueId} to pages.
        public string RecordUniqueId
        {
          get {
          // Kept in view state, so the key survives postbacks. It is null until DataBind stores
          // the XML form of an existing record's ID, and LoadData prefers it over the query string
          // when it is non-empty.
          return (string)this.ViewState["BaseCustomersRecordControl_Rec"];
          }
          set {
            this.ViewState["BaseCustomersRecordControl_Rec"] = value;
          }
        }

        /// <summary>
        /// Typed view over the base _DataSource field; the getter casts, so whatever is stored
        /// there must be a CustomersRecord.
        /// </summary>
        public RESTfulAPI.Business.CustomersRecord DataSource
        {
          get {
          return (RESTfulAPI.Business.CustomersRecord)this._DataSource;
          }
          set {
            this._DataSource = value;
          }
        }

        #region "sorting related code"  
        

         #endregion  //End of sorting related code


		#region "Pagination Related Code"

		

		// Holds the CheckSum for optimistic concurrency handling
        private string _checkSum;
        /// <summary>
        /// SaveViewState writes this value into view state on every save, and LoadViewState
        /// restores it only when the stored string is non-empty.
        /// </summary>
        public virtual string CheckSum
        {
          get {
            return this._checkSum;
          }
          set {
            this._checkSum = value;
          }
        }

         
      private int _TotalPages = 0;
        /// <summary>
        /// Normally derived by the TotalRecords setter rather than set directly.
        /// </summary>
        public virtual int TotalPages
        {
          get {
            return this._TotalPages;
          } 
          set {
            this._TotalPages = value;
          }
        }

       private int _PageIndex = 0;
         /// <summary>
         /// Holds whatever index a caller assigns; the code here never reads it or keeps it within
         /// TotalPages.
         /// </summary>
         public virtual int PageIndex
        {
          get {
            return this._PageIndex;
          } 
          set {
            this._PageIndex = value;
          }
        }

        private int _PageSize = 0;
        /// <summary>
        /// Must be set before TotalRecords, because the TotalRecords setter reads it to work out
        /// TotalPages.
        /// </summary>
        public int PageSize
        {
          get {
            return this._PageSize;
          }
          set {
            this._PageSize = value;
          }
        }

        private int _TotalRecords = 0;
        public int TotalRecords
        {
          get {
            return this._TotalRecords;
          }
          set {
            // Rounds up so that a partial page still counts; for example 25 records with a
            // PageSize of 10 gives ceil(2.5) = 3 pages. When PageSize is 0 or negative, TotalPages
            // is left as it was, which avoids dividing by zero.
            if (PageSize > 0)
                TotalPages = Convert.ToInt32(Math.Ceiling(Convert.ToDouble(value) / Convert.ToDouble(PageSize)));
            this._TotalRecords = value;
          }
        }

        private bool _DisplayLastPage = false;
        /// <summary>
        /// Plain flag; nothing in this class reads it.
        /// </summary>
        public virtual bool DisplayLastPage
        {
          get {
            return this._DisplayLastPage;
          } 
          set {
            this._DisplayLastPage = value;
          }
        }

        #endregion  //End of Pagination Related Code

		   


        #region "  Constructor, Init and Load Event handlers"
        /// <summary>
        /// Wires the page-lifecycle handlers. Control_Load hooks the field events, and
        /// Control_PreRender does the conditional reload and rebind, so without these lines the
        /// form would never refresh from the database.
        /// </summary>
        public BaseCustomersRecordControl()
        {
            this.Init += new EventHandler(Control_Init);
            this.Load += new EventHandler(Control_Load);
            this.PreRender += new EventHandler(Control_PreRender);
            EvaluateFormulaDelegate = new BaseClasses.Data.DataSource.EvaluateFormulaDelegate(this.EvaluateFormula);
       }
       
        /// <summary>
        /// Builds a local string that is never used, so Init has no effect here; overrides may add
        /// their own setup.
        /// </summary>
        protected virtual void Control_Init(object sender, System.EventArgs e)
        {                   
            string rearrange = "";
            if (rearrange == null) rearrange = "";
        }
        
        /// <summary>
        /// Runs on every request and subscribes the empty TextChanged hooks for all twelve text
        /// boxes, so overrides of those handlers fire on postback.
        /// </summary>
        protected virtual void Control_Load(object sender, System.EventArgs e)
        {                   
            // Setup the event handlers for event "TextChanged" for fields
            this.Address.TextChanged += new EventHandler(this.Address_TextChanged);
            this.City.TextChanged += new EventHandler(this.City_TextChanged);
            this.CompanyName.TextChanged += new EventHandler(this.CompanyName_TextChanged);
            this.ContactName.TextChanged += new EventHandler(this.ContactName_TextChanged);
            this.ContactTitle.TextChanged += new EventHandler(this.ContactTitle_TextChanged);
            this.Country.TextChanged += new EventHandler(this.Country_TextChanged);
            this.CustomerID.TextChanged += new EventHandler(this.CustomerID_TextChanged);
            this.EmailAddress.TextChanged += new EventHandler(this.EmailAddress_TextChanged);
            this.Fax.TextChanged += new EventHandler(this.Fax_TextChanged);
            this.Phone.TextChanged += new EventHandler(this.Phone_TextChanged);
            this.PostalCode.TextChanged += new EventHandler(this.PostalCode_TextChanged);
            this.Region.TextChanged += new EventHandler(this.Region_TextChanged);
        }
#endregion

#region "Helper Properties"
		








#endregion

#region "Page Load functions"

		// To customize, override this method in CustomersRecordControl.
		public virtual void LoadData()
		{
				// An existing record's key from an earlier DataBind takes priority, so after the
				// first load the query string is no longer consulted. The true argument is passed
				// straight to CustomersTable.GetRecord.
				if (this.RecordUniqueId != null && this.RecordUniqueId.Length > 0) {
					this.DataSource = CustomersTable.GetRecord(this.RecordUniqueId, true);	
				}
				else {
					// Build the WhereClause needed to query for the record being displayed.
					BaseClasses.Data.WhereClause wc = this.CreateWhereClause();
					// CreateWhereClause returns null when the query string gives no usable key;
					// the control then edits a fresh CustomersRecord instead of querying.
					if (wc == null || !wc.RunQuery)
					{
						this.DataSource = new CustomersRecord();
						return;
					}
        
					// Retrieve the record from the database.
					CustomersRecord[] recList = CustomersTable.GetRecords(wc, null, 0, 2);
					// If no record matches, a new blank record is used as the data source.
					if (recList.Length == 0) {
						// Set default values for a new record.
						wc.RunQuery = false;
						this.DataSource = new CustomersRecord();
					}
					else this.DataSource = (CustomersRecord)CustomersRecord.Copy(recList[0], false);
				}
      }
      
      // To customize, override this method in CustomersRecordControl.
      public override void DataBind()
      {
            // The Base class will make sure that the data is loaded.
            base.DataBind();

            // Runs after base.DataBind and before the null check, so the session is cleared even
            // when there is no data source.
            this.ClearControlsFromSession();

            // Make sure that the data source is not null 
            //  in case the base dataBind did not throw an exception
            if(this.DataSource == null)
    	        return;
			// Setup the data-bound controls
			this.SetAddress();			
			this.SetAddressLabel();
			this.SetCity();			
			this.SetCityLabel();
			this.SetCompanyName();			
			this.SetCompanyNameLabel();
			this.SetContactName();			
			this.SetContactNameLabel();
			this.SetContactTitle();			
			this.SetContactTitleLabel();
			this.SetCountry();			
			this.SetCountryLabel();
			this.SetCustomerID();			
			this.SetCustomerIDLabel();
			this.SetEmailAddress();			
			this.SetEmailAddressLabel();
			this.SetFax();			
			this.SetFaxLabel();
			this.SetPhone();			
			this.SetPhoneLabel();
			this.SetPostalCode();			
			this.SetPostalCodeLabel();
			this.SetRegion();			
			this.SetRegionLabel();
            this.IsNewRecord = true;
            // If the record is based on existing data, extract the key value
            if (this.DataSource.IsCreated)
            {
                this.IsNewRecord = false;
				if (this.DataSource.GetID() != null)
					this.RecordUniqueId = this.DataSource.GetID().ToXmlString();
            }
            bool isReset = false;

            // Check to reset the pending transaction details table control
            if (isReset)
            {
            }
            // Clear subordinate pending transaction controls

            OrdersTableControl orderstablecontrolControl = (OrdersTableControl)BaseClasses.Utils.MiscUtils.FindControlRecursively(Page, "OrdersTableControl");
            if (isReset || Page.IsPageRefresh)
            {
              orderstablecontrolControl.ResetControl();
            }

            Page.SetControl("OrdersTableControl");
		}
		
		
		/// <summary>
		/// When the record has a value for the field, the record formats it; otherwise the column's
		/// default value is formatted. A new blank record therefore shows column defaults. The same
		/// pattern repeats for each field below, and each Set method also subscribes the field's
		/// TextChanged hook.
		/// </summary>
		public virtual void SetAddress()
		{
			if (this.DataSource != null && this.DataSource.AddressSpecified) {
				string formattedValue = this.DataSource.Format(CustomersTable.Address);
				this.Address.Text = formattedValue;
			}	
			else {
				this.Address.Text = CustomersTable.Address.Format(CustomersTable.Address.DefaultValue);
			}
			// Setup the event handlers.
			this.Address.TextChanged += new EventHandler(this.Address_TextChanged);
		}
		
		public virtual void SetCity()
		{
			if (this.DataSource != null && this.DataSource.CitySpecified) {
				string formattedValue = this.DataSource.Format(CustomersTable.City);
				this.City.Text = formattedValue;
			}	
			else {
				this.City.Text = CustomersTable.City.Format(CustomersTable.City.DefaultValue);
			}
			// Setup the event handlers.
			this.City.TextChanged += new EventHandler(this.City_TextChanged);
		}
		
		public virtual void SetCompanyName()
		{
			if (this.DataSource != null && this.DataSource.CompanyNameSpecified) {
				string formattedValue = this.DataSource.Format(CustomersTable.CompanyName);
				this.CompanyName.Text = formattedValue;
			}	
			else {
				this.CompanyName.Text = CustomersTable.CompanyName.Format(CustomersTable.CompanyName.DefaultValue);
			}
			// Setup the event handlers.
			this.CompanyName.TextChanged += new EventHandler(this.CompanyName_TextChanged);
		}
		
		public virtual void SetContactName()
		{
			if (this.DataSource != null && this.DataSource.ContactNameSpecified) {
				string formattedValue = this.DataSource.Format(CustomersTable.ContactName);
				this.ContactName.Text = formattedValue;
			}	
			else {
				this.ContactName.Text = CustomersTable.ContactName.Format(CustomersTable.ContactName.DefaultValue);
			}
			// Setup the event handlers.
			this.ContactName.TextChanged += new EventHandler(this.ContactName_TextChanged);
		}
		
		public virtual void SetContactTitle()
		{
			if (this.DataSource != null && this.DataSource.ContactTitleSpecified) {
				string formattedValue = this.DataSource.Format(CustomersTable.ContactTitle);
				this.ContactTitle.Text = formattedValue;
			}	
			else {
				this.ContactTitle.Text = CustomersTable.ContactTitle.Format(CustomersTable.ContactTitle.DefaultValue);
			}
			// Setup the event handlers.
			this.ContactTitle.TextChanged += new EventHandler(this.ContactTitle_TextChanged);
		}
		
		public virtual void SetCountry()
		{
			if (this.DataSource != null && this.DataSource.CountrySpecified) {
				string formattedValue = this.DataSource.Format(CustomersTable.Country);
				this.Country.Text = formattedValue;
			}	
			else {
				this.Country.Text = CustomersTable.Country.Format(CustomersTable.Country.DefaultValue);
			}
			// Setup the event handlers.
			this.Country.TextChanged += new EventHandler(this.Country_TextChanged);
		}
		
		/// <summary>
		/// CustomerID is the key column that CreateWhereClause filters on, so the text shown here
		/// is the value that identifies the record.
		/// </summary>
		public virtual void SetCustomerID()
		{
			if (this.DataSource != null && this.DataSource.CustomerIDSpecified) {
				string formattedValue = this.DataSource.Format(CustomersTable.CustomerID);
				this.CustomerID.Text = formattedValue;
			}	
			else {
				this.CustomerID.Text = CustomersTable.CustomerID.Format(CustomersTable.CustomerID.DefaultValue);
			}
			// Setup the event handlers.
			this.CustomerID.TextChanged += new EventHandler(this.CustomerID_TextChanged);
		}
		
		public virtual void SetEmailAddress()
		{
			if (this.DataSource != null && this.DataSource.EmailAddressSpecified) {
				string formattedValue = this.DataSource.Format(CustomersTable.EmailAddress);
				this.EmailAddress.Text = formattedValue;
			}	
			else {
				this.EmailAddress.Text = CustomersTable.EmailAddress.Format(CustomersTable.EmailAddress.DefaultValue);
			}
			// Setup the event handlers.
			this.EmailAddress.TextChanged += new EventHandler(this.EmailAddress_TextChanged);
		}
		
		public virtual void SetFax()
		{
			if (this.DataSource != null && this.DataSource.FaxSpecified) {
				string formattedValue = this.DataSource.Format(CustomersTable.Fax);
				this.Fax.Text = formattedValue;
			}	
			else {
				this.Fax.Text = CustomersTable.Fax.Format(CustomersTable.Fax.DefaultValue);
			}
			// Setup the event handlers.
			this.Fax.TextChanged += new EventHandler(this.Fax_TextChanged);
		}
		
		public virtual void SetPhone()
		{
			if (this.DataSource != null && this.DataSource.PhoneSpecified) {
				string formattedValue = this.DataSource.Format(CustomersTable.Phone);
				this.Phone.Text = formattedValue;
			}	
			else {
				this.Phone.Text = CustomersTable.Phone.Format(CustomersTable.Phone.DefaultValue);
			}
			// Setup the event handlers.
			this.Phone.TextChanged += new EventHandler(this.Phone_TextChanged);
		}
		
		public virtual void SetPostalCode()
		{
			if (this.DataSource != null && this.DataSource.PostalCodeSpecified) {
				string formattedValue = this.DataSource.Format(CustomersTable.PostalCode);
				this.PostalCode.Text = formattedValue;
			}	
			else {
				this.PostalCode.Text = CustomersTable.PostalCode.Format(CustomersTable.PostalCode.DefaultValue);
			}
			// Setup the event handlers.
			this.PostalCode.TextChanged += new EventHandler(this.PostalCode_TextChanged);
		}
		
		public virtual void SetRegion()
		{
			if (this.DataSource != null && this.DataSource.RegionSpecified) {
				string formattedValue = this.DataSource.Format(CustomersTable.Region);
				this.Region.Text = formattedValue;
			}	
			else {
				this.Region.Text = CustomersTable.Region.Format(CustomersTable.Region.DefaultValue);
			}
			// Setup the event handlers.
			this.Region.TextChanged += new EventHandler(this.Region_TextChanged);
		}
		
		/// <summary>
		/// The twelve TextChanged handlers below are empty virtual hooks; Control_Load and the Set
		/// methods subscribe them, and an override adds the behaviour.
		/// </summary>
		protected virtual void Address_TextChanged(object sender, System.EventArgs args)
		{
		}
		
		protected virtual void City_TextChanged(object sender, System.EventArgs args)
		{
		}
		
		protected virtual void CompanyName_TextChanged(object sender, System.EventArgs args)
		{
		}
		
		protected virtual void ContactName_TextChanged(object sender, System.EventArgs args)
		{
		}
		
		protected virtual void ContactTitle_TextChanged(object sender, System.EventArgs args)
		{
		}
		
		protected virtual void Country_TextChanged(object sender, System.EventArgs args)
		{
		}
		
		protected virtual void CustomerID_TextChanged(object sender, System.EventArgs args)
		{
		}
		
		protected virtual void EmailAddress_TextChanged(object sender, System.EventArgs args)
		{
		}
		
		protected virtual void Fax_TextChanged(object sender, System.EventArgs args)
		{
		}
		
		protected virtual void Phone_TextChanged(object sender, System.EventArgs args)
		{
		}
		
		protected virtual void PostalCode_TextChanged(object sender, System.EventArgs args)
		{
		}
		
		protected virtual void Region_TextChanged(object sender, System.EventArgs args)
		{
		}
		








#region "SetLabels functions"

        /// <summary>
        /// The label setters are empty hooks that DataBind calls right after each field's Set
        /// method; an override can fill the matching Literal.
        /// </summary>
        public virtual void SetAddressLabel()
        {
		}
		
        public virtual void SetCityLabel()
        {
		}
		
        public virtual void SetCompanyNameLabel()
        {
		}
		
        public virtual void SetContactNameLabel()
        {
		}
		
        public virtual void SetContactTitleLabel()
        {
		}
		
        public virtual void SetCountryLabel()
        {
		}
		
        public virtual void SetCustomerIDLabel()
        {
		}
		
        public virtual void SetEmailAddressLabel()
        {
		}
		
        public virtual void SetFaxLabel()
        {
		}
		
        public virtual void SetPhoneLabel()
        {
		}
		
        public virtual void SetPostalCodeLabel()
        {
		}
		
        public virtual void SetRegionLabel()
        {
		}
		

#endregion
#endregion

#region "Set Data Source Controls functions"		











		

#endregion

#region "Private Methods"


          #region "Formulae evaluator"

        /// <summary>
        /// Main overload; all the others forward here with defaults. The evaluator's variables are
        /// cleared first, so a reused evaluator keeps nothing from an earlier call. When no record
        /// is given, this control's DataSource is used.
        /// </summary>
        public virtual string EvaluateFormula(string formula, BaseClasses.Data.BaseRecord dataSourceForEvaluate, string format, System.Collections.Generic.IDictionary<string, object> variables, bool includeDS, FormulaEvaluator e)
        {						
            if (e == null)
                e = new FormulaEvaluator();
            
            e.Variables.Clear();

            if (variables != null)
            {
                foreach (System.Collections.Generic.KeyValuePair<string, object> kvp in variables)
                    e.Variables.Add(kvp.Key, kvp.Value);
            }

            if (includeDS)
            {
            }
            if (dataSourceForEvaluate == null)
                e.DataSource = this.DataSource;
            else
                e.DataSource = dataSourceForEvaluate;
            e.CallingControl = this;

            object ret = null;
            ret = e.Evaluate(formula);

            // A null result becomes an empty string. The format is applied only when it is
            // non-empty and the formula does not already call Format(. For example, a format of
            // "c" with a formula that has no Format( call is formatted here, while a formula that
            // has one returns ret.ToString() unchanged.
            if (ret == null)
                return "";

            else if (!String.IsNullOrEmpty(format) && (String.IsNullOrEmpty(formula) || formula.IndexOf("Format(") < 0))
                return Data.BaseFormulaUtilsGEN.Format(ret, format);
            else
                return ret.ToString();
        }
        
        public virtual string EvaluateFormula(string formula, BaseClasses.Data.BaseRecord dataSourceForEvaluate, string format, System.Collections.Generic.IDictionary<string, object> variables, bool includeDS)
        {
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
        #endregion

        // Reset the control, forcing it to re-evaluate its data source.
        public virtual void ResetControl()
        {
        }
        
        // To customize, override this method in CustomersRecordControl.
        public virtual void RegisterPostback()
        {
        }

        // To customize, override this method in CustomersRecordControl.
        public virtual void SaveData()
        {
			// 1. Load the existing record from the database. Since we save the entire record, this ensures 
			// that fields that are not displayed also properly initialized.
			this.LoadData();
			
			// 2. Validate the data.  Override in CustomersRecordControl to add custom validation.
			this.Validate();

			// 3. Set the values in the record with data from UI controls.  Override in CustomersRecordControl to set additional fields.
			this.GetUIData();

			// 3. Save in the database.
			// We should not save the record if the data did not change. This
			// will save a database hit and avoid triggering any database triggers.
			if(this.DataSource.IsAnyValueChanged) {			
				// Save the record.
				this.DataSource.Save();
			}
			
            // 4. For success messages, override in CustomersRecordControl.
			// 5. To transfer to next page, override in CustomersRecordControl.
     
			// 6. Ensure that the record for this control instance is still current in case the actions we take below
			// cause us to lost the context.
			this.DataChanged = true;
			// DataChanged and ResetData make the next Control_PreRender run LoadData and DataBind
			// again, so the form shows the values as saved.
			this.ResetData = true;							
            // The orders control saves only after the customer record has been saved in this same
            // call.
            OrdersTableControl orderstable = (OrdersTableControl)BaseClasses.Utils.MiscUtils.FindControlRecursively(Page, "OrdersTableControl");
            orderstable.SaveData();
        }
		
		// To customize, override this method in CustomersRecordControl.
		public virtual void GetUIData()
		{		
			// Each getter parses one text box into DataSource through its column, so SaveData must
			// load the record first. Fields not on the form keep their loaded values.
			this.GetAddress();			
			this.GetCity();			
			this.GetCompanyName();			
			this.GetContactName();			
			this.GetContactTitle();			
			this.GetCountry();			
			this.GetCustomerID();			
			this.GetEmailAddress();			
			this.GetFax();			
			this.GetPhone();			
			this.GetPostalCode();			
			this.GetRegion();			
		}
		
		/// <summary>
		/// The other Get methods below follow this same pattern: the column's Parse turns the text
		/// box's text into the field value.
		/// </summary>
		public virtual void GetAddress()
		{
			DataSource.Parse(Address.Text, CustomersTable.Address);
		}
		
		public virtual void GetCity()
		{
			DataSource.Parse(City.Text, CustomersTable.City);
		}
		
		public virtual void GetCompanyName()
		{
			DataSource.Parse(CompanyName.Text, CustomersTable.CompanyName);
		}
		
		public virtual void GetContactName()
		{
			DataSource.Parse(ContactName.Text, CustomersTable.ContactName);
		}
		
		public virtual void GetContactTitle()
		{
			DataSource.Parse(ContactTitle.Text, CustomersTable.ContactTitle);
		}
		
		public virtual void GetCountry()
		{
			DataSource.Parse(Country.Text, CustomersTable.Country);
		}
		
		public virtual void GetCustomerID()
		{
			DataSource.Parse(CustomerID.Text, CustomersTable.CustomerID);
		}
		
		public virtual void GetEmailAddress()
		{
			DataSource.Parse(EmailAddress.Text, CustomersTable.EmailAddress);
		}
		
		public virtual void GetFax()
		{
			DataSource.Parse(Fax.Text, CustomersTable.Fax);
		}
		
		public virtual void GetPhone()
		{
			DataSource.Parse(Phone.Text, CustomersTable.Phone);
		}
		
		public virtual void GetPostalCode()
		{
			DataSource.Parse(PostalCode.Text, CustomersTable.PostalCode);
		}
		
		public virtual void GetRegion()
		{
			DataSource.Parse(Region.Text, CustomersTable.Region);
		}
		
		/// <summary>
		/// Adds nothing to the base; it is an override point for saving control values to the
		/// session.
		/// </summary>
		protected override void SaveControlsToSession()
		{
			base.SaveControlsToSession();
		}
		
		/// <summary>
		/// Adds nothing to the base; DataBind calls it on every bind.
		/// </summary>
		protected override void ClearControlsFromSession()
		{
			base.ClearControlsFromSession();
		}

		/// <summary>
		/// Reads back the strings written by SaveViewState. IsNewRecord round-trips as "True" or
		/// "False" through Boolean.Parse, and an empty or missing entry leaves the current values
		/// alone.
		/// </summary>
		protected override void LoadViewState(object savedState)
		{
			base.LoadViewState(savedState);
			string isNewRecord = (string)ViewState["IsNewRecord"];
			if (isNewRecord != null && isNewRecord.Length > 0) {
				this.IsNewRecord = Boolean.Parse(isNewRecord);
			}
			
			string checkSum = (string)this.ViewState["CheckSum"];
			if (checkSum != null && checkSum.Length > 0) {
				this.CheckSum = checkSum;
			}
		}
		
		/// <summary>
		/// Writes both values before calling base.SaveViewState, so they are part of the state that
		/// the base saves.
		/// </summary>
		protected override object SaveViewState()
		{
			ViewState["IsNewRecord"] = this.IsNewRecord.ToString();
			ViewState["CheckSum"] = this.CheckSum;
			return base.SaveViewState();
		}
        #endregion
        
        #region "Methods to create table where clause"

		// To customize, override this method in CustomersRecordControl.
		public virtual BaseClasses.Data.WhereClause CreateWhereClause()
		{
		  // Clears the table's shared InnerFilter so that no earlier filter is added to this
		  // query.
		  CustomersTable.Instance.InnerFilter = null;
		  BaseClasses.Data.WhereClause wc = new BaseClasses.Data.WhereClause();
			// A missing or empty parameter, or one that decrypts to empty, returns null, and
			// LoadData then uses a blank record.
			string customersKeys = Page.Request.QueryString["Customers"];
			if (customersKeys == null || customersKeys.Length == 0)
			return null;
			
			customersKeys = Page.Decrypt(customersKeys);
			if (customersKeys == null || customersKeys.Length == 0)
			return null;
			// Stores the decrypted key in the session under a page-specific name.
			System.Web.HttpContext.Current.Session["QueryString in Add-Customers"] = customersKeys;
			
				// Setup the WHERE clause.
				if (BaseClasses.Data.KeyValue.IsXmlKey(customersKeys)) {
					// An XML key is parsed and only its CustomerID column value is used; any other
					// decrypted text is taken as the CustomerID itself. For example, a decrypted
					// "C001" gives CustomerID = 'C001'.
					BaseClasses.Data.KeyValue pkValue2 = BaseClasses.Data.KeyValue.XmlToKey(customersKeys);
					wc.iAND(CustomersTable.CustomerID, BaseClasses.Data.BaseFilter.ComparisonOperator.EqualsTo, pkValue2.GetColumnValueString(CustomersTable.CustomerID));
				}
				else {
					wc.iAND(CustomersTable.CustomerID, BaseClasses.Data.BaseFilter.ComparisonOperator.EqualsTo, customersKeys);
				}
			return wc;
		}


		// To customize, override this method in CustomersRecordControl.
		public virtual BaseClasses.Data.WhereClause CreateWhereClause(string searchText, string fromSearchControl, string AutoTypeAheadSearch, string AutoTypeAheadWordSeparators)
		{
			  // Clears the shared InnerFilter and returns a where clause with no conditions added;
			  // the search arguments do not shape it.
			  CustomersTable.Instance.InnerFilter = null;
			  BaseClasses.Data.WhereClause wc = new BaseClasses.Data.WhereClause();
			bool hasSearchCriteria = false;
			hasSearchCriteria = false;
			bool hasSomeCriteria = false;
			hasSomeCriteria = false;

			string filter = (string)System.Web.HttpContext.Current.Session["AppRelativeVirtualPath"];
			return wc;
		}


        /// <summary>
        /// Same as the full overload, with stripHTML set to false.
        /// </summary>
        public virtual bool FormatSuggestions(string prefixText, string resultItem, int columnLength, string AutoTypeAheadDisplayFoundText, string autoTypeAheadSearch, string AutoTypeAheadWordSeparators, System.Collections.ArrayList resultList)
        {
            return FormatSuggestions(prefixText, resultItem, columnLength, AutoTypeAheadDisplayFoundText, autoTypeAheadSearch, AutoTypeAheadWordSeparators, resultList, false);
        }

        /// <summary>
        /// Trims resultItem into a short suggestion window around prefixText and adds it to
        /// resultList. autoTypeAheadSearch chooses where a match may occur, and
        /// AutoTypeAheadDisplayFoundText chooses where the window sits. Returns true only when a
        /// new, non-empty entry was added.
        /// </summary>
        public virtual bool FormatSuggestions(string prefixText, string resultItem, int columnLength, string AutoTypeAheadDisplayFoundText, string autoTypeAheadSearch, string AutoTypeAheadWordSeparators, System.Collections.ArrayList resultList, bool stripHTML)
        {
            // HTML is stripped from both strings before matching, so tags don't shift or block the
            // positions found below.
            if(stripHTML)
            {
                prefixText = BaseClasses.Utils.StringUtils.ConvertHTMLToPlainText(prefixText);
                resultItem = BaseClasses.Utils.StringUtils.ConvertHTMLToPlainText(resultItem);
            }

            // Case-insensitive position of the prefix under the current culture: -1 when absent,
            // and 0 when the item starts with it.
            int probeIndex = resultItem.ToUpper(System.Threading.Thread.CurrentThread.CurrentCulture).IndexOf(prefixText.ToUpper(System.Threading.Thread.CurrentThread.CurrentCulture));
            string textTrimmed = null;
            bool foundAtStart = false;
            bool textAdded = false;

            // This is required when "WordsStartingWithSearchString" is selected and probeIndex is not at 0 position. 
            //  For example, letters of the first word are found at 0 position but letters of a later word are found further on. 
            if (BaseClasses.Utils.StringUtils.InvariantLCase(autoTypeAheadSearch).Equals("wordsstartingwithsearchstring") && probeIndex != 0)
            {
                // AutoTypeAheadWordSeparators is joined in front of prefixText as a regular
                // expression, so it must be a valid regex fragment. prefixText is escaped and
                // matched as literal text.
                System.Text.RegularExpressions.Regex startingOfTheWordCheckin = new System.Text.RegularExpressions.Regex(AutoTypeAheadWordSeparators + System.Text.RegularExpressions.Regex.Escape(prefixText), System.Text.RegularExpressions.RegexOptions.IgnoreCase);

                // The separators are joined in front of the prefix as a regex. For example, with
                // separators "[ ,]" and prefix "an", the item "New and old" matches " an" at index
                // 3, so probeIndex points at the separator before the word.
                if (startingOfTheWordCheckin.IsMatch(resultItem))
                {
                    probeIndex = startingOfTheWordCheckin.Match(resultItem).Index;
                    foundAtStart = true;
                }

                // This check is required when probeIndex should be found after space.
                // For example, with "/" between two words, positions of letters after it are wrongly assumed as starting of the words.
                if (probeIndex >= 0 && resultItem[probeIndex].ToString() != " ")
                {
                    // Reinspect resultItem for Start of the word and AutoTypeAheadWordSeparators
                    // This code relaxes the earlier inspection by accepting autoTypeAheadWordSeparators FOR example "\S*\s\S*\so" 
                    //  finds the next element which ends with "o". This will be the first word with its separator in above example. 
                    System.Text.RegularExpressions.Regex reinspectingStartingOfTheWord = new System.Text.RegularExpressions.Regex(@"\S*" + AutoTypeAheadWordSeparators + System.Text.RegularExpressions.Regex.Escape(prefixText), System.Text.RegularExpressions.RegexOptions.IgnoreCase);

                    // The \S* lets the match begin earlier, at the start of the run of non-space
                    // characters. For example, with separators "/" and prefix "bc" in "a/bcd", the
                    // first regex gave index 1, and this one moves probeIndex back to 0.
                    if (reinspectingStartingOfTheWord.IsMatch(resultItem))
                    {
                        probeIndex = reinspectingStartingOfTheWord.Match(resultItem).Index;
                        foundAtStart = true;
                    }
                }
            }

            // Anything else, such as a match that falls in the middle of a word in word-start
            // mode, adds nothing and returns false.
            if (probeIndex == 0 || foundAtStart || BaseClasses.Utils.StringUtils.InvariantLCase(autoTypeAheadSearch).Equals("anywhereinstring"))
            {
                if (BaseClasses.Utils.StringUtils.InvariantLCase(AutoTypeAheadDisplayFoundText).Equals("atbeginningofmatchedstring"))
                {
                    // Only in anywhere mode, probeIndex moves back to the start of the word that
                    // contains the prefix, so the window does not begin mid-word.
                    System.Text.RegularExpressions.Regex startingOfthewordCheckin = new System.Text.RegularExpressions.Regex(@"\S*" + System.Text.RegularExpressions.Regex.Escape(prefixText), System.Text.RegularExpressions.RegexOptions.IgnoreCase);

                    if (BaseClasses.Utils.StringUtils.InvariantLCase(autoTypeAheadSearch).Equals("anywhereinstring") && startingOfthewordCheckin.IsMatch(resultItem))
                    {
                        probeIndex = startingOfthewordCheckin.Match(resultItem).Index;
                        foundAtStart = true;
                    }

                    // When the rest of the item fits, it is kept whole. For example, with a length
                    // of 30, probeIndex 12 and columnLength 20, 18 characters remain and
                    // Substring(12) is used. With columnLength 10, a whole-word window from 12 to
                    // 22 is taken instead.
                    if (resultItem.Length - probeIndex <= columnLength)
                    {
                        if (probeIndex == 0)
                            textTrimmed = resultItem;
                        else
                            textTrimmed = resultItem.Substring(probeIndex);
                    }
                    else
                    {
                        textTrimmed = BaseClasses.Utils.StringUtils.GetSubstringWithWholeWords(resultItem, probeIndex, probeIndex + columnLength, BaseClasses.Utils.StringUtils.Direction.LeftToRight);
                    }


                }
                else if (BaseClasses.Utils.StringUtils.InvariantLCase(AutoTypeAheadDisplayFoundText).Equals("inmiddleofmatchedstring"))
                {
                    // Half the width, using integer division; a columnLength of 25 gives 12.
                    int take = columnLength / 2;
                    if (resultItem.Length <= columnLength) //resultItem is shorter than specified length									 	
                        textTrimmed = resultItem;
					else {
						// Take a length of 100, columnLength 20 and take 10. At probeIndex 95 only
						// 5 characters remain, so the window is the last part, 79 to 99. At
						// probeIndex 40 it is centred from 30 to 50. At probeIndex 5 it runs from
						// 0 to 20.
						if (probeIndex + prefixText.Length >= resultItem.Length - 1 || resultItem.Length - probeIndex < take)
					    {
						    textTrimmed = BaseClasses.Utils.StringUtils.GetSubstringWithWholeWords(resultItem, resultItem.Length - 1 - columnLength, resultItem.Length - 1, BaseClasses.Utils.StringUtils.Direction.RightToLeft);
					    }
					    else if (probeIndex > take)
					    {
						    textTrimmed = BaseClasses.Utils.StringUtils.GetSubstringWithWholeWords(resultItem, probeIndex - take, probeIndex - take + columnLength, BaseClasses.Utils.StringUtils.Direction.Centered);
					    }
					    else
					    {
						    textTrimmed = BaseClasses.Utils.StringUtils.GetSubstringWithWholeWords(resultItem, 0, columnLength, BaseClasses.Utils.StringUtils.Direction.LeftToRight);
					    }
					}
                }
                else if (BaseClasses.Utils.StringUtils.InvariantLCase(AutoTypeAheadDisplayFoundText).Equals("atendofmatchedstring"))
                {
                    // Moves probeIndex to the first whitespace after the match start, so the
                    // window ends where the matched word ends. For example, in "red apple pie"
                    // with prefix "app", probeIndex 4 becomes 9 and, with columnLength 20, the
                    // result is "red apple".
                    System.Text.RegularExpressions.Regex endofwordInspect = new System.Text.RegularExpressions.Regex(@"\s", System.Text.RegularExpressions.RegexOptions.IgnoreCase);

                    if (endofwordInspect.IsMatch(resultItem, probeIndex + 1))
                        probeIndex = endofwordInspect.Match(resultItem, probeIndex + 1).Index;
                    else
                        probeIndex = resultItem.Length;

                    // Keeps the end position within the string before it is used as a Substring
                    // length.
                    if (probeIndex > resultItem.Length)
                        probeIndex = resultItem.Length;

                    // When the end is within columnLength of the start, the item is kept from its
                    // beginning; otherwise a window of columnLength characters ending at
                    // probeIndex is taken.
                    if (probeIndex <= columnLength)
                        textTrimmed = resultItem.Substring(0, probeIndex);
                    else
                        textTrimmed = BaseClasses.Utils.StringUtils.GetSubstringWithWholeWords(resultItem, probeIndex - columnLength, probeIndex, BaseClasses.Utils.StringUtils.Direction.RightToLeft);

                }

                // The window must still contain the prefix. If trimming to whole words left it
                // out, nothing is added.
                int textTrimmedIndexinSearchStringOriginalValue = textTrimmed.IndexOf(prefixText, StringComparison.CurrentCultureIgnoreCase);

                if (textTrimmedIndexinSearchStringOriginalValue < 0)
                    return false;

                // Remove new-line
                System.Text.RegularExpressions.Regex firstNewLine = new System.Text.RegularExpressions.Regex(@"(\r\n|\n)", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                int indexOfFirstNewLine = -1;
                // Cuts at the first line break at or after the match, so the suggestion is a
                // single line. For example, "abc\nxyz" with prefix "ab" becomes "abc".
                if (firstNewLine.IsMatch(textTrimmed, textTrimmedIndexinSearchStringOriginalValue))
                {
                    indexOfFirstNewLine = firstNewLine.Match(textTrimmed, textTrimmedIndexinSearchStringOriginalValue).Index;
                }
                if (indexOfFirstNewLine > -1)
                {
                    textTrimmed = textTrimmed.Substring(0, indexOfFirstNewLine);
                }


                // Remove new-line and tabs which were at the end of the textTrimmed

                System.Text.RegularExpressions.Regex firstLastNewLine = new System.Text.RegularExpressions.Regex(@"(\r\n|\n)", System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.RightToLeft);
                int indexOfLastNewLine = -1;
                // A right-to-left search from the match position finds the last line break before
                // the match, and only the text after it is kept. For example, "foo\nbar baz" with
                // prefix "bar" becomes "bar baz". The Match is repeated so that its length, 1 for
                // \n or 2 for \r\n, is skipped.
                if (firstLastNewLine.IsMatch(textTrimmed, textTrimmedIndexinSearchStringOriginalValue))
                {
                    indexOfLastNewLine = firstLastNewLine.Match(textTrimmed, textTrimmedIndexinSearchStringOriginalValue).Index;
                }
                if (indexOfLastNewLine > -1)
                {
                    textTrimmed = textTrimmed.Substring(indexOfLastNewLine + firstLastNewLine.Match(textTrimmed, textTrimmedIndexinSearchStringOriginalValue).Length);
                }


                if (!String.IsNullOrEmpty(textTrimmed)) // sanity check
                {
                    // ArrayList.Contains compares strings by value, so two items that trim to the
                    // same text give one suggestion.
                    if (!resultList.Contains(textTrimmed))  // this is make sure the resultItem would not be inserted multiple times
                    {
                        resultList.Add(textTrimmed);
                        textAdded = true;
                    }
                }
            }
            return textAdded;
        }

        /// <summary>
        /// Empty hook. SaveData calls it after LoadData and before GetUIData, so at that point the
        /// record still holds its loaded values and the new input is only in the text boxes.
        /// </summary>
        public virtual void Validate()
        {
        }
        #endregion

        #region "Delete Methods"

        // To customize, override this method in CustomersRecordControl.
        public virtual void Delete()
        {

            // A record that was never saved has no key to delete. Otherwise the XML key that
            // DataBind stored in RecordUniqueId is parsed and that row is deleted.
            if (this.IsNewRecord == true) {
                return;
            } 
            
            BaseClasses.Data.KeyValue pkValue = BaseClasses.Data.KeyValue.XmlToKey(RecordUniqueId);
            CustomersTable.DeleteRecord(pkValue);					
        }

        #endregion

        #region "Helper Functions"
		
		/// <summary>
		/// Starts the transaction before anything else and ends it in finally, so it is closed even
		/// when loading or binding throws.
		/// </summary>
		protected virtual void Control_PreRender(object sender, System.EventArgs e) 
		{
			try 
			{
				BaseClasses.Utils.DbUtils.StartTransaction();

                this.RegisterPostback();

                // Rebinding is skipped when the page already shows an error, so the user's input
                // and the message stay on screen.
                if (!this.Page.ErrorOnPage && (this.Page.IsPageRefresh || this.DataChanged || this.ResetData)) 
				{
					LoadData();
					DataBind();
				}
			}
			catch (Exception ex)
			{
				// Report the error message to the end user.
				BaseClasses.Utils.MiscUtils.RegisterJScriptAlert(this, "BUTTON_CLICK_MESSAGE", ex.Message);
			}
			finally 
			{
				BaseClasses.Utils.DbUtils.EndTransaction();
			}
		}
#endregion

		#region "Properties"

		/// <summary>
		/// Plain holder for a parent key; nothing in this class reads or sets it.
		/// </summary>
		private BaseClasses.Data.KeyValue selectedParentKeyValue;
		public BaseClasses.Data.KeyValue SelectedParentKeyValue
		{
			get {
				return this.selectedParentKeyValue;
			}
			set {
				this.selectedParentKeyValue = value;
			}
		}

		#endregion

        #region "Get Selected Records Methods"

        #region "GetSelectedRecord..."

		
		#endregion

        #region "GetSelected1..."

		
		#endregion

        #region "LoadMultiRecord..."

		
		#endregion
        #endregion

        #region "LoadMultiRecord Methods"

		
		#endregion

        #region "Properties"
		
		// Access the Address control.
		public System.Web.UI.WebControls.TextBox Address
		{
			// Each control property here searches the control tree on every access rather than
			// caching the result, so code that reads a property often repeats the search.
			get {
				return (System.Web.UI.WebControls.TextBox)BaseClasses.Utils.MiscUtils.FindControlRecursively(this, "Address");
			}
		}
		
		// Access the AddressLabel control.
		public System.Web.UI.WebControls.Literal AddressLabel
		{
			get {
				return (System.Web.UI.WebControls.Literal)BaseClasses.Utils.MiscUtils.FindControlRecursively(this, "AddressLabel");
			}
		}
		
		// Access the City control.
		public System.Web.UI.WebControls.TextBox City
		{
			get {
				return (System.Web.UI.WebControls.TextBox)BaseClasses.Utils.MiscUtils.FindControlRecursively(this, "City");
			}
		}
		
		// Access the CityLabel control.
		public System.Web.UI.WebControls.Literal CityLabel
		{
			get {
				return (System.Web.UI.WebControls.Literal)BaseClasses.Utils.MiscUtils.FindControlRecursively(this, "CityLabel");
			}
		}
		
		// Access the CompanyName control.
		public System.Web.UI.WebControls.TextBox CompanyName
		{
			get {
				return (System.Web.UI.WebControls.TextBox)BaseClasses.Utils.MiscUtils.FindControlRecursively(this, "CompanyName");
			}
		}
		
		// Access the CompanyNameLabel control.
		public System.Web.UI.WebControls.Literal CompanyNameLabel
		{
			get {
				return (System.Web.UI.WebControls.Literal)BaseClasses.Utils.MiscUtils.FindControlRecursively(this, "CompanyNameLabel");
			}
		}
		
		// Access the ContactName control.
		public System.Web.UI.WebControls.TextBox ContactName
		{
			get {
				return (System.Web.UI.WebControls.TextBox)BaseClasses.Utils.MiscUtils.FindControlRecursively(this, "ContactName");
			}
		}
		
		// Access the ContactNameLabel control.
		public System.Web.UI.WebControls.Literal ContactNameLabel
		{
			get {
				return (System.Web.UI.WebControls.Literal)BaseClasses.Utils.MiscUtils.FindControlRecursively(this, "ContactNameLabel");
			}
		}
		
		// Access the ContactTitle control.
		public System.Web.UI.WebControls.TextBox ContactTitle
		{
			get {
				return (System.Web.UI.WebControls.TextBox)BaseClasses.Utils.MiscUtils.FindControlRecursively(this, "ContactTitle");
			}
		}
		
		// Access the ContactTitleLabel control.
		public System.Web.UI.WebControls.Literal ContactTitleLabel
		{
			get {
				return (System.Web.UI.WebControls.Literal)BaseClasses.Utils.MiscUtils.FindControlRecursively(this, "ContactTitleLabel");
			}
		}
		
		// Access the Country control.
		public System.Web.UI.WebControls.TextBox Country
		{
			get {
				return (System.Web.UI.WebControls.TextBox)BaseClasses.Utils.MiscUtils.FindControlRecursively(this, "Country");
			}
		}
		
		// Access the CountryLabel control.
		public System.Web.UI.WebControls.Literal CountryLabel
		{
			get {
				return (System.Web.UI.WebControls.Literal)BaseClasses.Utils.MiscUtils.FindControlRecursively(this, "CountryLabel");
			}
		}
		
		// Access the CustomerID control.
		public System.Web.UI.WebControls.TextBox CustomerID
		{
			get {
				return (System.Web.UI.WebControls.TextBox)BaseClasses.Utils.MiscUtils.FindControlRecursively(this, "CustomerID");
			}
		}
		
		// Access the CustomerIDLabel control.
		public System.Web.UI.WebControls.Literal CustomerIDLabel
		{
			get {
				return (System.Web.UI.WebControls.Literal)BaseClasses.Utils.MiscUtils.FindControlRecursively(this, "CustomerIDLabel");
			}
		}
		
		// Access the EmailAddress control.
		public System.Web.UI.WebControls.TextBox EmailAddress
		{
			get {
				return (System.Web.UI.WebControls.TextBox)BaseClasses.Utils.MiscUtils.FindControlRecursively(this, "EmailAddress");
			}
		}
		
		// Access the EmailAddressLabel control.
		public System.Web.UI.WebControls.Literal EmailAddressLabel
		{
			get {
				return (System.Web.UI.WebControls.Literal)BaseClasses.Utils.MiscUtils.FindControlRecursively(this, "EmailAddressLabel");
			}
		}
		
		// Access the Fax control.
		public System.Web.UI.WebControls.TextBox Fax
		{
			get {
				return (System.Web.UI.WebControls.TextBox)BaseClasses.Utils.MiscUtils.FindControlRecursively(this, "Fax");
			}
		}
		
		// Access the FaxLabel control.
		public System.Web.UI.WebControls.Literal FaxLabel
		{
			get {
				return (System.Web.UI.WebControls.Literal)BaseClasses.Utils.MiscUtils.FindControlRecursively(this, "FaxLabel");
			}
		}
		
		// Access the Phone control.
		public System.Web.UI.WebControls.TextBox Phone
		{
			get {
				return (System.Web.UI.WebControls.TextBox)BaseClasses.Utils.MiscUtils.FindControlRecursively(this, "Phone");
			}
		}
		
		// Access the PhoneLabel control.
		public System.Web.UI.WebControls.Literal PhoneLabel
		{
			get {
				return (System.Web.UI.WebControls.Literal)BaseClasses.Utils.MiscUtils.FindControlRecursively(this, "PhoneLabel");
			}
		}
		
		// Access the PostalCode control.
		public System.Web.UI.WebControls.TextBox PostalCode
		{
			get {
				return (System.Web.UI.WebControls.TextBox)BaseClasses.Utils.MiscUtils.FindControlRecursively(this, "PostalCode");
			}
		}
		
		// Access the PostalCodeLabel control.
		public System.Web.UI.WebControls.Literal PostalCodeLabel
		{
			get {
				return (System.Web.UI.WebControls.Literal)BaseClasses.Utils.MiscUtils.FindControlRecursively(this, "PostalCodeLabel");
			}
		}
		
		// Access the Region control.
		public System.Web.UI.WebControls.TextBox Region
		{
			get {
				return (System.Web.UI.WebControls.TextBox)BaseClasses.Utils.MiscUtils.FindControlRecursively(this, "Region");
			}
		}
		
		// Access the RegionLabel control.
		public System.Web.UI.WebControls.Literal RegionLabel
		{
			get {
				return (System.Web.UI.WebControls.Literal)BaseClasses.Utils.MiscUtils.FindControlRecursively(this, "RegionLabel");
			}
		}
		
		// Access the Title0 control.
		public System.Web.UI.WebControls.Literal Title0
		{
			get {
				return (System.Web.UI.WebControls.Literal)BaseClasses.Utils.MiscUtils.FindControlRecursively(this, "Title0");
			}
		}
		
		#endregion

        #region "Helper Properties"

            /// <summary>
            /// Hides the base Page and casts it to the application page type, which supplies
            /// Decrypt, IsPageRefresh, ErrorOnPage and the other members used here.
            /// </summary>
            public RESTfulAPI.UI.BaseApplicationPage Page
        {
           get {
              return ((RESTfulAPI.UI.BaseApplicationPage)base.Page);
           }
        }
        #endregion

        /// <summary>
        /// Both overloads hand the URL to the page's EvaluateExpressions and pass this control, so
        /// placeholders are filled from this control's record.
        /// </summary>
        public override string ModifyRedirectUrl(string url, string arg, bool bEncrypt)
        {
          return Page.EvaluateExpressions(url, arg, bEncrypt, this);
        }
         public override string ModifyRedirectUrl(string url, string arg, bool bEncrypt, bool includeSession)
        {
          return Page.EvaluateExpressions(url, arg, bEncrypt, this, includeSession);
        }
       
        /// <summary>
        /// Exceptions from GetRecord are swallowed. The null record matters only when the URL holds
        /// a "{" placeholder, in which case a resource-based error is thrown instead of
        /// substituting from nothing.
        /// </summary>
        public override string EvaluateExpressions(string url, string arg, bool bEncrypt)
        {
          RESTfulAPI.Business.CustomersRecord rec = null;
          try {
          rec = this.GetRecord();
          } catch(Exception) {}
          
          if (rec == null && url.IndexOf("{") >= 0)
                throw new Exception(Page.GetResourceValue("Err:RecDataSrcNotInitialized", "RESTfulAPI"));
          return this.EvaluateExpressions(url, arg, rec, bEncrypt);
        }

        public override string EvaluateExpressions(string url, string arg, bool bEncrypt, bool includeSession)
        {
          RESTfulAPI.Business.CustomersRecord rec = null;
          try {
          rec = this.GetRecord();
          } catch(Exception) {}
          
          if (rec == null && url.IndexOf("{") >= 0)
                throw new Exception(Page.GetResourceValue("Err:RecDataSrcNotInitialized", "RESTfulAPI"));
          
          // The includeSession flag selects between the two base overloads: true uses the one
          // without the flag, and false passes the flag on.
          if (includeSession)
          {
              return this.EvaluateExpressions(url, arg, rec, bEncrypt);
          }
          else
          {
              return this.EvaluateExpressions(url, arg, rec, bEncrypt, includeSession);
          }
        }

        // Returns the data record associated with the control.
        // Returns a new record if no data record is found.

        // To customize, override this method in CustomersRecordControl.
        public virtual RESTfulAPI.Business.CustomersRecord GetRecord()
        {

            // A null DataSource gives a fresh blank record that is not stored back. Callers
            // therefore get a non-null record unless an override returns null.
            if(this.DataSource != null)	
            {
                return this.DataSource;
            }

            return new RESTfulAPI.Business.CustomersRecord();
                    
        }
}
}
