namespace RESTfulAPI.UI.Controls.Edit_Customers {
  #region Section 1: Using Directives
  
  using System;
  using System.Web;
  using System.Web.UI;
  using System.Web.UI.WebControls;
  using System.Collections;
  using System.Text.RegularExpressions;
  
    using BaseClasses.Utils;
    using BaseClasses.Data;
    using BaseClasses.Web.UI.WebControls;

    using RESTfulAPI.Business;
    using RESTfulAPI.Data;
    using RESTfulAPI.UI;
  
  
  #endregion
  
  #region Section 2: Class Declaration
  
  /// <summary>
  /// BaseCustomersRecordControl implements the UI Record base class for the Customers business object.
  /// </summary>
  /// <remarks>
  /// To customize, override this class in CustomersRecordControl.
  /// </remarks>
  public class BaseCustomersRecordControl
          : BaseApplicationRecordControl
  {
    
    #endregion
    
    public BaseClasses.Data.DataSource.EvaluateFormulaDelegate EvaluateFormulaDelegate;
    
    #region Class Constructor
    
    public BaseCustomersRecordControl()
    {
      // Register the event handlers.
      this.Init += new EventHandler(this.Control_Init);
      this.Load += new EventHandler(this.Control_Load);
      this.PreRender += new EventHandler(this.Control_PreRender);

      // The delegate is created once here, so data-source code can call back into this control's
      // EvaluateFormula.
      this.EvaluateFormulaDelegate = new BaseClasses.Data.DataSource.EvaluateFormulaDelegate(this.EvaluateFormula);
    }
    
    #endregion
    
    #region  Event Handlers
    
    // To customize, override this method in CustomersRecordControl.
    protected virtual void Control_Init(object sender, System.EventArgs e)
    {
    }

    // To customize, override this method in CustomersRecordControl.
    protected virtual void Control_Load(object sender, System.EventArgs e)
    {
      // Field handlers are attached on every load, so the change events fire on postback.
      this.Address.TextChanged += new EventHandler(Address_TextChanged);
      this.City.TextChanged += new EventHandler(City_TextChanged);
      this.CompanyName.TextChanged += new EventHandler(CompanyName_TextChanged);
      this.ContactName.TextChanged += new EventHandler(ContactName_TextChanged);
      this.ContactTitle.TextChanged += new EventHandler(ContactTitle_TextChanged);
      this.Country.TextChanged += new EventHandler(Country_TextChanged);
      this.CustomerID.TextChanged += new EventHandler(CustomerID_TextChanged);
      this.EmailAddress.TextChanged += new EventHandler(EmailAddress_TextChanged);
      this.Fax.TextChanged += new EventHandler(Fax_TextChanged);
      this.Phone.TextChanged += new EventHandler(Phone_TextChanged);
      this.PostalCode.TextChanged += new EventHandler(PostalCode_TextChanged);
      this.Region.TextChanged += new EventHandler(Region_TextChanged);
      
    }
    
    // Read data from database. To customize, override this method in CustomersRecordControl.
    public virtual void LoadData()
    {
      // A record id kept in view state from an earlier bind takes priority over the URL parameter.
      if (this.RecordUniqueId != null && this.RecordUniqueId.Length > 0) {
        this.DataSource = RESTfulAPI.Business.BaseCustomersTable.GetRecord(this.RecordUniqueId, true);
        return;
      }
      
      // Create the filter based on URL parameter.
      WhereClause wc = this.CreateWhereClause();
      // Run the query.
      Panel panel = (Panel)MiscUtils.FindControlRecursively(this, "CustomersRecordControlPanel");
      if (panel != null) {
        panel.Visible = true;
      }
      // With no usable filter, an empty record is bound and the panel is hidden, so the page never
      // shows the fields without a record behind them.
      if (wc == null || !wc.RunQuery) {
        this.DataSource = new RESTfulAPI.Business.CustomersRecord();
        if (panel != null) {
          panel.Visible = false;
        }
        return;
      }
      // At most 2 rows are fetched; only the first is used, and it is then reloaded by its id.
      RESTfulAPI.Business.CustomersRecord[] recCol = RESTfulAPI.Business.BaseCustomersTable.GetRecords(wc, null, 0, 2);
      // When no customer matches, the panel is hidden and DataSource keeps its earlier value.
      if (recCol.Length == 0) {
        wc.RunQuery = false;
        if (panel != null) {
          panel.Visible = false;
        }
      }
      else
        this.DataSource = RESTfulAPI.Business.BaseCustomersTable.GetRecord(recCol[0].GetID().ToXmlString(), true);
      
    }

    public override void DataBind()
    {
      base.DataBind();
      // Session copies of control values are cleared on every bind, so freshly bound values
      // replace anything saved earlier.
      ClearControlsFromSession();

      // Make sure that the DataSource is initialized.
      if (this.DataSource == null) {
        return;
      }

      // For each field, check to see if a value is specified.  If a value is specified,
      // then format the value for display.  If no value is specified, use the default value (formatted).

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

      // Set the isNewRecord flag here...
      this.IsNewRecord = true;
      
      // IsNewRecord stays true unless the record already exists; in that case its id is saved in
      // view state for later postbacks and for Delete.
      if (this.DataSource.IsCreated) {
        this.IsNewRecord = false;
        if (this.DataSource.GetID() != null)
          this.RecordUniqueId = this.DataSource.GetID().ToXmlString();
      }

      bool shouldResetChildControl = false;

      // Process events for child user controls.
      OrdersTableControl tOrders = (OrdersTableControl)(MiscUtils.FindControlRecursively(this.Page, "OrdersTableControl"));
      // shouldResetChildControl is always false here, so the orders table is reset only on a page
      // refresh.
      if (shouldResetChildControl || this.Page.IsPageRefresh) {
        tOrders.ResetControl();
      }
      this.Page.SetControl("OrdersTableControl");
      
      return;

    }
    
    public virtual void SetAddress()
    {
      if ((this.DataSource != null) && (this.DataSource.AddressSpecified)) {

        string formattedValue = this.DataSource.Format(RESTfulAPI.Business.CustomersTable.Address);
        this.Address.Text = formattedValue;
      }
      else {
        this.Address.Text = RESTfulAPI.Business.CustomersTable.Address.Format(RESTfulAPI.Business.CustomersTable.Address.DefaultValue);
      }
      // Each Set method adds another TextChanged handler, and Control_Load adds one too, so a
      // handler can be attached more than once in one request.
      this.Address.TextChanged += new EventHandler(Address_TextChanged);

    }

    public virtual void SetCity()
    {
      if ((this.DataSource != null) && (this.DataSource.CitySpecified)) {

        string formattedValue = this.DataSource.Format(RESTfulAPI.Business.CustomersTable.City);
        this.City.Text = formattedValue;
      }
      else {
        this.City.Text = RESTfulAPI.Business.CustomersTable.City.Format(RESTfulAPI.Business.CustomersTable.City.DefaultValue);
      }
      this.City.TextChanged += new EventHandler(City_TextChanged);

    }

    public virtual void SetCompanyName()
    {
      if ((this.DataSource != null) && (this.DataSource.CompanyNameSpecified)) {

        string formattedValue = this.DataSource.Format(RESTfulAPI.Business.CustomersTable.CompanyName);
        this.CompanyName.Text = formattedValue;
      }
      else {
        this.CompanyName.Text = RESTfulAPI.Business.CustomersTable.CompanyName.Format(RESTfulAPI.Business.CustomersTable.CompanyName.DefaultValue);
      }
      this.CompanyName.TextChanged += new EventHandler(CompanyName_TextChanged);

    }

    public virtual void SetContactName()
    {
      if ((this.DataSource != null) && (this.DataSource.ContactNameSpecified)) {

        string formattedValue = this.DataSource.Format(RESTfulAPI.Business.CustomersTable.ContactName);
        this.ContactName.Text = formattedValue;
      }
      else {
        this.ContactName.Text = RESTfulAPI.Business.CustomersTable.ContactName.Format(RESTfulAPI.Business.CustomersTable.ContactName.DefaultValue);
      }
      this.ContactName.TextChanged += new EventHandler(ContactName_TextChanged);

    }

    public virtual void SetContactTitle()
    {
      if ((this.DataSource != null) && (this.DataSource.ContactTitleSpecified)) {

        string formattedValue = this.DataSource.Format(RESTfulAPI.Business.CustomersTable.ContactTitle);
        this.ContactTitle.Text = formattedValue;
      }
      else {
        this.ContactTitle.Text = RESTfulAPI.Business.CustomersTable.ContactTitle.Format(RESTfulAPI.Business.CustomersTable.ContactTitle.DefaultValue);
      }
      this.ContactTitle.TextChanged += new EventHandler(ContactTitle_TextChanged);

    }

    public virtual void SetCountry()
    {
      if ((this.DataSource != null) && (this.DataSource.CountrySpecified)) {

        string formattedValue = this.DataSource.Format(RESTfulAPI.Business.CustomersTable.Country);
        this.Country.Text = formattedValue;
      }
      else {
        this.Country.Text = RESTfulAPI.Business.CustomersTable.Country.Format(RESTfulAPI.Business.CustomersTable.Country.DefaultValue);
      }
      this.Country.TextChanged += new EventHandler(Country_TextChanged);

    }

    public virtual void SetCustomerID()
    {
      if ((this.DataSource != null) && (this.DataSource.CustomerIDSpecified)) {

        string formattedValue = this.DataSource.Format(RESTfulAPI.Business.CustomersTable.CustomerID);
        this.CustomerID.Text = formattedValue;
      }
      else {
        this.CustomerID.Text = RESTfulAPI.Business.CustomersTable.CustomerID.Format(RESTfulAPI.Business.CustomersTable.CustomerID.DefaultValue);
      }
      this.CustomerID.TextChanged += new EventHandler(CustomerID_TextChanged);

    }

    public virtual void SetEmailAddress()
    {
      if ((this.DataSource != null) && (this.DataSource.EmailAddressSpecified)) {

        string formattedValue = this.DataSource.Format(RESTfulAPI.Business.CustomersTable.EmailAddress);
        this.EmailAddress.Text = formattedValue;
      }
      else {
        this.EmailAddress.Text = RESTfulAPI.Business.CustomersTable.EmailAddress.Format(RESTfulAPI.Business.CustomersTable.EmailAddress.DefaultValue);
      }
      this.EmailAddress.TextChanged += new EventHandler(EmailAddress_TextChanged);

    }

    public virtual void SetFax()
    {
      if ((this.DataSource != null) && (this.DataSource.FaxSpecified)) {

        string formattedValue = this.DataSource.Format(RESTfulAPI.Business.CustomersTable.Fax);
        this.Fax.Text = formattedValue;
      }
      else {
        this.Fax.Text = RESTfulAPI.Business.CustomersTable.Fax.Format(RESTfulAPI.Business.CustomersTable.Fax.DefaultValue);
      }
      this.Fax.TextChanged += new EventHandler(Fax_TextChanged);

    }

    public virtual void SetPhone()
    {
      if ((this.DataSource != null) && (this.DataSource.PhoneSpecified)) {

        string formattedValue = this.DataSource.Format(RESTfulAPI.Business.CustomersTable.Phone);
        this.Phone.Text = formattedValue;
      }
      else {
        this.Phone.Text = RESTfulAPI.Business.CustomersTable.Phone.Format(RESTfulAPI.Business.CustomersTable.Phone.DefaultValue);
      }
      this.Phone.TextChanged += new EventHandler(Phone_TextChanged);

    }

    public virtual void SetPostalCode()
    {
      if ((this.DataSource != null) && (this.DataSource.PostalCodeSpecified)) {

        string formattedValue = this.DataSource.Format(RESTfulAPI.Business.CustomersTable.PostalCode);
        this.PostalCode.Text = formattedValue;
      }
      else {
        this.PostalCode.Text = RESTfulAPI.Business.CustomersTable.PostalCode.Format(RESTfulAPI.Business.CustomersTable.PostalCode.DefaultValue);
      }
      this.PostalCode.TextChanged += new EventHandler(PostalCode_TextChanged);

    }

    public virtual void SetRegion()
    {
      if ((this.DataSource != null) && (this.DataSource.RegionSpecified)) {

        string formattedValue = this.DataSource.Format(RESTfulAPI.Business.CustomersTable.Region);
        this.Region.Text = formattedValue;
      }
      else {
        this.Region.Text = RESTfulAPI.Business.CustomersTable.Region.Format(RESTfulAPI.Business.CustomersTable.Region.DefaultValue);
      }
      this.Region.TextChanged += new EventHandler(Region_TextChanged);

    }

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
    

    #region "Helper Properties"
    
    private System.Collections.Hashtable _PreviousUIData = new System.Collections.Hashtable();
    public virtual System.Collections.Hashtable PreviousUIData
    {
      get {
        return this._PreviousUIData;
      }
      set {
        this._PreviousUIData = value;
      }
    }
    
    public string RecordUniqueId
    {
      get {
        // Kept in view state, so the id survives postbacks and LoadData can reload the same record
        // without the URL.
        return (string)this.ViewState["BaseCustomersRecordControl_Rec"];
      }
      set {
        this.ViewState["BaseCustomersRecordControl_Rec"] = value;
      }
    }
    
    #endregion
    
    #region "Properties"
    
    public new RESTfulAPI.Business.CustomersRecord DataSource
    {
      get {
        return (RESTfulAPI.Business.CustomersRecord)this._DataSource;
      }
      set {
        this._DataSource = value;
      }
    }
    
    private string _checkSum;
    public virtual string CheckSum
    {
      get {
        return this._checkSum;
      }
      set {
        this._checkSum = value;
      }
    }
    
    private int _TotalPages;
    public virtual int TotalPages
    {
      get {
        return this._TotalPages;
      }
      set {
        this._TotalPages = value;
      }
    }
    
    private int _PageIndex;
    public virtual int PageIndex
    {
      get {
        return this._PageIndex;
      }
      set {
        this._PageIndex = value;
      }
    }
    private int _PageSize;
    public int PageSize
    {
      get {
        return this._PageSize;
      }
      set {
        this._PageSize = value;
      }
    }
    
    private int _TotalRecords;
    public int TotalRecords
    {
      get {
        return this._TotalRecords;
      }
      set {
        // TotalPages is recalculated only when PageSize is already positive, so PageSize has to be
        // set before TotalRecords. For example, 45 records with page size 20 give 3 pages.
        if (this.PageSize > 0)
          this.TotalPages = Convert.ToInt32(Math.Ceiling(Convert.ToDouble(value) / Convert.ToDouble(this.PageSize)));
        this._TotalRecords = value;
      }
    }
    
    private bool _DisplayLastPage;
    public virtual bool DisplayLastPage
    {
      get {
        return this._DisplayLastPage;
      }
      set {
        this._DisplayLastPage = value;
      }
    }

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
    
    
    // Controls

    public TextBox Address
    {
      get {
        return (TextBox)MiscUtils.FindControlRecursively(this, "Address");
      }
    }

    public Literal AddressLabel
    {
      get {
        return (Literal)MiscUtils.FindControlRecursively(this, "AddressLabel");
      }
    }

    public TextBox City
    {
      get {
        return (TextBox)MiscUtils.FindControlRecursively(this, "City");
      }
    }

    public Literal CityLabel
    {
      get {
        return (Literal)MiscUtils.FindControlRecursively(this, "CityLabel");
      }
    }

    public TextBox CompanyName
    {
      get {
        return (TextBox)MiscUtils.FindControlRecursively(this, "CompanyName");
      }
    }

    public Literal CompanyNameLabel
    {
      get {
        return (Literal)MiscUtils.FindControlRecursively(this, "CompanyNameLabel");
      }
    }

    public TextBox ContactName
    {
      get {
        return (TextBox)MiscUtils.FindControlRecursively(this, "ContactName");
      }
    }

    public Literal ContactNameLabel
    {
      get {
        return (Literal)MiscUtils.FindControlRecursively(this, "ContactNameLabel");
      }
    }

    public TextBox ContactTitle
    {
      get {
        return (TextBox)MiscUtils.FindControlRecursively(this, "ContactTitle");
      }
    }

    public Literal ContactTitleLabel
    {
      get {
        return (Literal)MiscUtils.FindControlRecursively(this, "ContactTitleLabel");
      }
    }

    public TextBox Country
    {
      get {
        return (TextBox)MiscUtils.FindControlRecursively(this, "Country");
      }
    }

    public Literal CountryLabel
    {
      get {
        return (Literal)MiscUtils.FindControlRecursively(this, "CountryLabel");
      }
    }

    public TextBox CustomerID
    {
      get {
        return (TextBox)MiscUtils.FindControlRecursively(this, "CustomerID");
      }
    }

    public Literal CustomerIDLabel
    {
      get {
        return (Literal)MiscUtils.FindControlRecursively(this, "CustomerIDLabel");
      }
    }

    public TextBox EmailAddress
    {
      get {
        return (TextBox)MiscUtils.FindControlRecursively(this, "EmailAddress");
      }
    }

    public Literal EmailAddressLabel
    {
      get {
        return (Literal)MiscUtils.FindControlRecursively(this, "EmailAddressLabel");
      }
    }

    public TextBox Fax
    {
      get {
        return (TextBox)MiscUtils.FindControlRecursively(this, "Fax");
      }
    }

    public Literal FaxLabel
    {
      get {
        return (Literal)MiscUtils.FindControlRecursively(this, "FaxLabel");
      }
    }

    public TextBox Phone
    {
      get {
        return (TextBox)MiscUtils.FindControlRecursively(this, "Phone");
      }
    }

    public Literal PhoneLabel
    {
      get {
        return (Literal)MiscUtils.FindControlRecursively(this, "PhoneLabel");
      }
    }

    public TextBox PostalCode
    {
      get {
        return (TextBox)MiscUtils.FindControlRecursively(this, "PostalCode");
      }
    }

    public Literal PostalCodeLabel
    {
      get {
        return (Literal)MiscUtils.FindControlRecursively(this, "PostalCodeLabel");
      }
    }

    public TextBox Region
    {
      get {
        return (TextBox)MiscUtils.FindControlRecursively(this, "Region");
      }
    }

    public Literal RegionLabel
    {
      get {
        return (Literal)MiscUtils.FindControlRecursively(this, "RegionLabel");
      }
    }

    public Literal Title0
    {
      get {
        return (Literal)MiscUtils.FindControlRecursively(this, "Title0");
      }
    }
    
    #endregion
    
    #region "Helper Functions"
    
    public override string ModifyRedirectUrl(string url, string arg, bool bEncrypt)
    {
      return this.Page.EvaluateExpressions(url, arg, bEncrypt, this);
    }
    public override string ModifyRedirectUrl(string url, string arg, bool bEncrypt, bool includeSession)
    {
      return this.Page.EvaluateExpressions(url, arg, bEncrypt, this, includeSession);
    }
    
    public override string EvaluateExpressions(string url, string arg, bool bEncrypt)
    {
      RESTfulAPI.Business.CustomersRecord rec = null;
      
      try {
        rec = this.GetRecord();
      }
      catch (Exception) {
        // These shouldn't be handled. This only happens in a new mode.
      }

      // A URL with a {...} expression needs a record to fill it; a URL without braces is passed
      // through even when there is no record.
      if ((rec == null) && url.IndexOf("{") >= 0) {
        // Localization.
        throw new Exception(Page.GetResourceValue("Err:RecDataSrcNotInitialized", "RESTfulAPI"));
      }

      return EvaluateExpressions(url, arg, rec, bEncrypt);
    }

    public override string EvaluateExpressions(string url, string arg, bool bEncrypt, bool includeSession)
    {
      RESTfulAPI.Business.CustomersRecord rec = null;
      
      try {
        rec = this.GetRecord();
      }
      catch (Exception) {
        // These shouldn't be handled. This only happens in a new mode.
      }

      if ((rec == null) && url.IndexOf("{") >= 0) {
        // Localization.
        throw new Exception(Page.GetResourceValue("Err:RecDataSrcNotInitialized", "RESTfulAPI"));
      }

      // When includeSession is true, the overload without the session flag is called; when it is
      // false, the flag is passed on.
      if (includeSession) {
        return EvaluateExpressions(url, arg, rec, bEncrypt);
      }
      else {
        return EvaluateExpressions(url, arg, rec, bEncrypt, includeSession);
      }
    }

    // This function will get the Data Source associated with 
    // the control. If there is no record associated with the 
    // record control, null is returned.
    public virtual RESTfulAPI.Business.CustomersRecord GetRecord()
    {
      // The bound DataSource is used first, then a reload by the view-state id, and only then an
      // exception.
      if (this.DataSource != null)
        return this.DataSource;
      else if (RecordUniqueId != null) {
        return BaseCustomersTable.GetRecord(RecordUniqueId, true);
      }
      else {
        // Localization.
        throw new Exception(Page.GetResourceValue("Err:RetrieveRec", "RESTfulAPI"));
      }
    }
    
    #endregion
    
    #region "Convenience methods to get field values by name"
    
    public virtual string EvaluateFormula(string formula, BaseClasses.Data.BaseRecord dataSourceForEvaluate, string format, System.Collections.Generic.IDictionary<string, object> variables, bool includeDS, FormulaEvaluator e)
    {
      if (e == null)
        e = new FormulaEvaluator();
      
      // The evaluator's variables are cleared first, so a reused evaluator keeps no values from an
      // earlier call.
      e.Variables.Clear();
      if (variables != null) {
        foreach (System.Collections.Generic.KeyValuePair<string, object> pair in variables)
          e.Variables.Add(pair.Key, pair.Value);
      }
      
      if (dataSourceForEvaluate == null)
        e.DataSource = this.DataSource;
      else
        e.DataSource = dataSourceForEvaluate;
      
      e.CallingControl = this;
      
      object value = e.Evaluate(formula);
      
      if (value == null)
        return "";
      
      // The format string is applied only when the formula does not call Format( itself, so a
      // value is never formatted twice. A null result gives an empty string.
      if (!String.IsNullOrEmpty(format) && (String.IsNullOrEmpty(formula) || formula.IndexOf("Format(") < 0))
        return BaseFormulaUtilsGEN.Format(value, format);
      else
        return value.ToString();
    }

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
      return this.EvaluateFormula(formula, dataSourceForEvaluate, format, null, true, null);
    }
    
    public virtual string EvaluateFormula(string formula, BaseClasses.Data.BaseRecord dataSourceForEvaluate, System.Collections.Generic.IDictionary<string, object> variables, FormulaEvaluator e)
    {
      return this.EvaluateFormula(formula, dataSourceForEvaluate, null, variables, true, e);
    }
    
    public virtual string EvaluateFormula(string formula, BaseClasses.Data.BaseRecord dataSourceForEvaluate)
    {
      return this.EvaluateFormula(formula, dataSourceForEvaluate, null, null, true, null);
    }
    
    public virtual string EvaluateFormula(string formula, bool includeDS)
    {
      return this.EvaluateFormula(formula, null, null, null, includeDS, null);
    }
    
    public virtual string EvaluateFormula(string formula)
    {
      return this.EvaluateFormula(formula, null, null, null, true, null);
    }
    #endregion
    
    #region "Methods"
    
    public virtual void ResetControl()
    {
    }

    public virtual void RegisterPostback()
    {
    }

    /// <summary>
    /// The record is reloaded first so that the edits are parsed onto a fresh copy from the
    /// database.
    /// </summary>
    public virtual void SaveData()
    {
      // Since the page is Valid, we didn't get a reload of the record in Control_PreRender().  Let's ensure we have it.
      LoadData();
      Panel panel = (Panel)MiscUtils.FindControlRecursively(this, "CustomersRecordControlPanel");
      // Saving stops when the panel is hidden because no record was found, or when there is no
      // record at all.
      if ((panel != null && !panel.Visible) || this.DataSource == null) {
        return;
      }
      
      this.Validate();
      this.GetUIData();
      // The write happens only when a parsed value actually differs; the flags below are set
      // either way so that PreRender rebinds.
      if (this.DataSource.IsAnyValueChanged) {
        this.DataSource.Save();
      }
      DataChanged = true;
      ResetData = true;
      // Process events for child user controls.
      OrdersTableControl tOrders = (OrdersTableControl)(MiscUtils.FindControlRecursively(Page, "OrdersTableControl"));
      // Orders are saved after the customer, in the same request.
      tOrders.SaveData();
    }
    
    // Gets all the data from the UI widgets for the internal data source.
    public virtual void GetUIData()
    {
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
    
    // Gets the value from the Address widget and saves it to the DataSource.
    public virtual void GetAddress()
    {
      this.DataSource.Parse(this.Address.Text, RESTfulAPI.Business.CustomersTable.Address);
    }
    
    // Gets the value from the City widget and saves it to the DataSource.
    public virtual void GetCity()
    {
      this.DataSource.Parse(this.City.Text, RESTfulAPI.Business.CustomersTable.City);
    }
    
    // Gets the value from the CompanyName widget and saves it to the DataSource.
    public virtual void GetCompanyName()
    {
      this.DataSource.Parse(this.CompanyName.Text, RESTfulAPI.Business.CustomersTable.CompanyName);
    }
    
    // Gets the value from the ContactName widget and saves it to the DataSource.
    public virtual void GetContactName()
    {
      this.DataSource.Parse(this.ContactName.Text, RESTfulAPI.Business.CustomersTable.ContactName);
    }
    
    // Gets the value from the ContactTitle widget and saves it to the DataSource.
    public virtual void GetContactTitle()
    {
      this.DataSource.Parse(this.ContactTitle.Text, RESTfulAPI.Business.CustomersTable.ContactTitle);
    }
    
    // Gets the value from the Country widget and saves it to the DataSource.
    public virtual void GetCountry()
    {
      this.DataSource.Parse(this.Country.Text, RESTfulAPI.Business.CustomersTable.Country);
    }
    
    // Gets the value from the CustomerID widget and saves it to the DataSource.
    public virtual void GetCustomerID()
    {
      this.DataSource.Parse(this.CustomerID.Text, RESTfulAPI.Business.CustomersTable.CustomerID);
    }
    
    // Gets the value from the EmailAddress widget and saves it to the DataSource.
    public virtual void GetEmailAddress()
    {
      this.DataSource.Parse(this.EmailAddress.Text, RESTfulAPI.Business.CustomersTable.EmailAddress);
    }
    
    // Gets the value from the Fax widget and saves it to the DataSource.
    public virtual void GetFax()
    {
      this.DataSource.Parse(this.Fax.Text, RESTfulAPI.Business.CustomersTable.Fax);
    }
    
    // Gets the value from the Phone widget and saves it to the DataSource.
    public virtual void GetPhone()
    {
      this.DataSource.Parse(this.Phone.Text, RESTfulAPI.Business.CustomersTable.Phone);
    }
    
    // Gets the value from the PostalCode widget and saves it to the DataSource.
    public virtual void GetPostalCode()
    {
      this.DataSource.Parse(this.PostalCode.Text, RESTfulAPI.Business.CustomersTable.PostalCode);
    }
    
    // Gets the value from the Region widget and saves it to the DataSource.
    public virtual void GetRegion()
    {
      this.DataSource.Parse(this.Region.Text, RESTfulAPI.Business.CustomersTable.Region);
    }

    // To create a where clause for each tables.
    public virtual WhereClause CreateWhereClause( )
    {
      // The shared table's inner filter is cleared so that a filter left by another caller does
      // not narrow this lookup.
      RESTfulAPI.Business.CustomersTable.Instance.InnerFilter = null;
      WhereClause wc = new WhereClause();

      // Retrieve the record id from the URL parameter.
    string recId = this.Page.Decrypt(Page.Request.QueryString["Customers"]);

      // A missing or empty Customers parameter stops loading with an error instead of opening a
      // blank form.
      if (recId == null || recId.Length == 0) {
        // Redirect to Error page... Primary key is missing
        throw new Exception(Page.GetResourceValue("Err:UrlParamMissing", "RESTfulAPI").Replace("{URL}", "Customers"));
      }
      
      HttpContext.Current.Session["QueryString in Edit-Customers"] = recId;
      
      // The id can come in as a serialized key or as a plain CustomerID value, and both are
      // reduced to an equality filter on CustomerID.
      if (BaseClasses.Data.KeyValue.IsXmlKey(recId)) {
        // receiving the record ID from an Xml file (i.e. PageWithParentTableControl)
        KeyValue pkValue = KeyValue.XmlToKey(recId);
        // DataSource: Customers
        wc.iAND(RESTfulAPI.Business.CustomersTable.CustomerID, BaseFilter.ComparisonOperator.EqualsTo, pkValue.GetColumnValueString(RESTfulAPI.Business.CustomersTable.CustomerID));
      }
      else {
        // DataSource: Customers
        wc.iAND(RESTfulAPI.Business.CustomersTable.CustomerID, BaseFilter.ComparisonOperator.EqualsTo, recId);
      }
      return wc;
    }
    
    public virtual WhereClause CreateWhereClause(string searchText, string fromSearchControl, string AutoTypeAheadSearch, string AutoTypeAheadWordSeparators)
    {
      RESTfulAPI.Business.CustomersTable.Instance.InnerFilter = null;
      WhereClause wc = new WhereClause();
      
      return wc;
    }
    
    
    public virtual bool FormatSuggestions(string prefixText, string resultItem, int columnLength, string AutoTypeAheadDisplayFoundText, string autoTypeAheadSearch, string AutoTypeAheadWordSeparators, System.Collections.ArrayList resultList)
    {
      return this.FormatSuggestions(prefixText, resultItem, columnLength, AutoTypeAheadDisplayFoundText, autoTypeAheadSearch, AutoTypeAheadWordSeparators, resultList, false);
    }
    
    public virtual bool FormatSuggestions(string prefixText, string resultItem, int columnLength, string AutoTypeAheadDisplayFoundText, string autoTypeAheadSearch, string AutoTypeAheadWordSeparators, System.Collections.ArrayList resultList, bool stripHTML)
    {
      if (stripHTML) {
        prefixText = StringUtils.ConvertHTMLToPlainText(prefixText);
        resultItem = StringUtils.ConvertHTMLToPlainText(resultItem);
      }
      // Both strings are upper-cased with the current culture so the position matches ignoring
      // case; the result is -1 when the typed text is absent and 0 when the item starts with it.
      int locationOfSearchString = resultItem.ToUpper(System.Threading.Thread.CurrentThread.CurrentCulture).IndexOf(prefixText.ToUpper(System.Threading.Thread.CurrentThread.CurrentCulture));
      string strSuggestion = null;
      bool wordsStartingWithSearchStringPatternMatch = false;
      bool isMatched = false;
      
      // Case: 'Words Starting With Search String'
      if (StringUtils.InvariantLCase(autoTypeAheadSearch).Equals("WordsStartingWithSearchString".ToLower(System.Globalization.CultureInfo.InvariantCulture)) && locationOfSearchString != 0) {
        // If the resultItem matches the search criteria given in 'AutoTypeAheadWordSeparators' 
        Regex wordsStartingWithSearchStringPattern = new Regex(AutoTypeAheadWordSeparators + Regex.Escape(prefixText), RegexOptions.IgnoreCase);
        
        // The separator pattern is built from the caller's separators followed by the escaped typed
        // text, so any regex characters in the typed text are matched as literal
        // text.
        if (wordsStartingWithSearchStringPattern.IsMatch(resultItem)) {
          locationOfSearchString = wordsStartingWithSearchStringPattern.Match(resultItem).Index;
          wordsStartingWithSearchStringPatternMatch = true;
        }
        
        // If the Search string is inside delimiters, the first character in the match (i.e. whitespace) is included in the result.
        // We have to remove this character from the result.
        if (locationOfSearchString >= 0 && resultItem[locationOfSearchString].ToString() != " ") {
          // A match of the first pattern can begin on the separator character itself; adding a
          // leading \S* moves the start back to the first character of the word that holds the
          // match.
          Regex wordsStartingWithSearchString1Pattern = new Regex(@"\S*" + AutoTypeAheadWordSeparators + Regex.Escape(prefixText), RegexOptions.IgnoreCase);
          
          if (wordsStartingWithSearchString1Pattern.IsMatch(resultItem)) {
            locationOfSearchString = wordsStartingWithSearchString1Pattern.Match(resultItem).Index;
            wordsStartingWithSearchStringPatternMatch = true;
          }
        }
      }
      
      // A suggestion is formatted only when the item starts with the typed text, a word inside it
      // does, or the search mode is 'AnywhereInString'. In every other case the method returns
      // false and leaves resultList unchanged.
      if (locationOfSearchString == 0 || wordsStartingWithSearchStringPatternMatch || (StringUtils.InvariantLCase(autoTypeAheadSearch).Equals("anywhereinstring"))) {
        // Case: 'At Beginning Of Matched String'
        if (StringUtils.InvariantLCase(AutoTypeAheadDisplayFoundText).Equals("AtBeginningOfMatchedString".ToLower(System.Globalization.CultureInfo.InvariantCulture))) {
          // Search for word starting from searchString
          Regex wordMatchingChars = new Regex(@"\S*" + Regex.Escape(prefixText), RegexOptions.IgnoreCase);
          
          // For the case, 'AutoTypeAheadSearch' is set to 'AnywhereInString', locationOfSearchString will be calculated by 
          // finding the location of the first match to the user typed text. The logic will then only display the reminder of the
          // word. For example:  if the text contained "The search is over" and the user typed "is", then this case would result in
          // "is over".
          if (StringUtils.InvariantLCase(autoTypeAheadSearch).Equals("AnywhereInString".ToLower(System.Globalization.CultureInfo.InvariantCulture)) && wordMatchingChars.IsMatch(resultItem)) {
            // This moves the start to the beginning of the word that holds the match, so the
            // suggestion begins on a whole word.
            locationOfSearchString = wordMatchingChars.Match(resultItem).Index;
            wordsStartingWithSearchStringPatternMatch = true;
          }

          // 1. If length of resultItem is smaller than columnLength return the entire string
          // 2. If searchString is found wihtin columnLength characters of 100, get columnLength number of string from searchString
          // 3. Get whole substrings
          if (resultItem.Length - locationOfSearchString <= columnLength) {
            // When the tail from the match fits in columnLength, it is used as it is. For example,
            // with a 30-character item, a match at 12 and columnLength 40, the 18-character tail
            // is returned.
            if ((locationOfSearchString == 0)) {
              strSuggestion = resultItem;
            }
            else {
              strSuggestion = resultItem.Substring(locationOfSearchString);
            }
          }
          else {
            // Otherwise only a window of columnLength characters after the match is taken, trimmed
            // to whole words.
            strSuggestion = StringUtils.GetSubstringWithWholeWords(resultItem, locationOfSearchString, (locationOfSearchString + columnLength), StringUtils.Direction.Forward);
          }
        }
        // Case: 'At Middle Of Matched String'
        else if (StringUtils.InvariantLCase(AutoTypeAheadDisplayFoundText).Equals("InMiddleOfMatchedString".ToLower(System.Globalization.CultureInfo.InvariantCulture))) {
          // Half of ColumnLength
          int hColumnLength = (columnLength / 2);
          
          // If the length of string is longer than ColumnLength
          if (resultItem.Length > columnLength) {
            
            // If searchString is located at right, then return right half of the result item.
            if (((locationOfSearchString + prefixText.Length) >= (resultItem.Length - 1)) || ((resultItem.Length - locationOfSearchString) < hColumnLength)) {
              // This is the right-aligned window, about the last columnLength characters. It is
              // used when the match runs to the end of the item or leaves fewer than half a column
              // after it.
              strSuggestion = StringUtils.GetSubstringWithWholeWords(resultItem, (resultItem.Length - 1 - columnLength), (resultItem.Length - 1), StringUtils.Direction.Backward);
            }
            
            // If the searchString is located at left, then return left half of the result item.
            else if (locationOfSearchString <= hColumnLength) {
              strSuggestion = StringUtils.GetSubstringWithWholeWords(resultItem, 0, columnLength, StringUtils.Direction.Forward);
            }
            
            // Else search string is located at middle, then return 35 chars left to the right 35 chars of the searchString.
            else {
              // This window is centred on the match. For example, with columnLength 70 and a match
              // at 100, it covers characters 65 to 135, trimmed to whole words.
              strSuggestion = StringUtils.GetSubstringWithWholeWords(resultItem, locationOfSearchString - hColumnLength, locationOfSearchString - hColumnLength + columnLength, StringUtils.Direction.Middle);
            }
          }
          else {
            // if reusultItem length is smaller than the ColumnLength, then return the entire result item
            strSuggestion = resultItem;
          }
        }
        // Case: 'At End Of Matched String'
        else if (StringUtils.InvariantLCase(AutoTypeAheadDisplayFoundText).Equals("AtEndOfMatchedString".ToLower(System.Globalization.CultureInfo.InvariantCulture))) {
          Regex nonRelevantCharactersRight = new Regex(@"\s", RegexOptions.IgnoreCase);
          
          // The suggestion ends at the first whitespace after the match start, or at the end of
          // the item when no whitespace follows.
          if (nonRelevantCharactersRight.IsMatch(resultItem, (locationOfSearchString + 1))) {
            locationOfSearchString = nonRelevantCharactersRight.Match(resultItem, (locationOfSearchString + 1)).Index;
          }
          else {
            locationOfSearchString = resultItem.Length;
          }
          
          // Check if index does not go outside the length of result item when doing subsring. if yes then make index = length of result item
          if (locationOfSearchString > resultItem.Length) {
            locationOfSearchString = resultItem.Length;
          }
          
          // When the end index fits within columnLength, the item's prefix is returned; otherwise
          // the last columnLength characters before that end are returned.
          if (locationOfSearchString <= columnLength) {
            strSuggestion = resultItem.Substring(0, locationOfSearchString);
          }
          else {
            strSuggestion = StringUtils.GetSubstringWithWholeWords(resultItem, (locationOfSearchString - columnLength), locationOfSearchString, StringUtils.Direction.Backward);
          }
        }
        
        // Make sure suggestions found have atleast one occurance of the user typed chars
        int occurance = strSuggestion.IndexOf(prefixText, StringComparison.CurrentCultureIgnoreCase);
        
        // If the trimmed window no longer contains the typed text, nothing is added and the method
        // returns false.
        if(occurance < 0) return false;

        // Check for newline character. If newline character is found, then throw away the rest of the
        // string after the newline
        Regex nonRelevantCharactersNewLine = new Regex("(\r\n|\n)", RegexOptions.IgnoreCase);
        int newlineIndex = -1;

        // Find the first 'New line' character location starting from occurance
        if (nonRelevantCharactersNewLine.IsMatch(strSuggestion, occurance))
          newlineIndex = nonRelevantCharactersNewLine.Match(strSuggestion, occurance).Index;

        // Everything from the first line break after the match is dropped, so only the line that
        // holds the match stays.
        if (newlineIndex > -1)
          strSuggestion = strSuggestion.Substring(0, newlineIndex);

        // Check for newline character. If newline character is found, then throw away the beginning of the
        // string up to and including the new line character
        Regex nonRelevantCharactersNewLine1 = new Regex("(\r\n|\n)", RegexOptions.IgnoreCase | RegexOptions.RightToLeft);
        int newlineIndex1 = -1;

        // Find the first 'New line' character location starting from occurance
        if (nonRelevantCharactersNewLine1.IsMatch(strSuggestion, occurance))
          newlineIndex1 = nonRelevantCharactersNewLine1.Match(strSuggestion, occurance).Index;

        // This scan runs right to left from the match and drops everything up to and including the
        // nearest line break before it. The removed length is taken from the match, so both \r\n
        // and \n are removed whole.
        if (newlineIndex1 > -1)
          strSuggestion = strSuggestion.Substring(newlineIndex1 + nonRelevantCharactersNewLine1.Match(strSuggestion, occurance).Length);
        
        // Empty suggestions and duplicates are skipped, and the return value is true only when
        // this call added an entry.
        if (!string.IsNullOrEmpty(strSuggestion) && !resultList.Contains(strSuggestion)) {
          resultList.Add(strSuggestion);
          isMatched = true;
        }
      }
      return isMatched;
    }

    
    // To customize, override this method in CustomersRecordControl.
    public virtual void Validate()
    {
    }
    
    // To customize, override this method in CustomersRecordControl.
    public virtual void Delete()
    {
      // A record that was never saved has no key, so there is nothing to delete.
      if (this.IsNewRecord) {
        return;
      }
      KeyValue pk = KeyValue.XmlToKey(this.RecordUniqueId);
      RESTfulAPI.Business.BaseCustomersTable.DeleteRecord(pk);
    }
    
    protected virtual void Control_PreRender(object sender, System.EventArgs e)
    {
      try {
        // The load and bind below run inside one transaction, and finally always ends it, even
        // when an error is shown as a script alert.
        DbUtils.StartTransaction();
        
        RegisterPostback();
        // The record is reloaded and rebound only on a page refresh or after a save or reset flag,
        // and never when the page already holds an error, so values the user has entered stay in
        // place.
        if (!this.Page.ErrorOnPage && ((this.Page.IsPageRefresh) || this.DataChanged || this.ResetData)) {
          LoadData();
          DataBind();
        }
      } catch (Exception ex) {
        // Any failure is shown to the user as a script alert under a fixed key instead of being
        // thrown further.
        MiscUtils.RegisterJScriptAlert(this, "BUTTON_CLICK_MESSAGE", ex.Message);
      } finally {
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
      // IsNewRecord and CheckSum are restored only when a non-empty value was stored, so missing
      // entries keep their defaults.
      string isNewRecord = (string)ViewState["IsNewRecord"];
      if (isNewRecord != null && isNewRecord.Length > 0) {
        this.IsNewRecord = Boolean.Parse(isNewRecord);
      }
      string myCheckSum = (string)ViewState["CheckSum"];
      if (myCheckSum != null && myCheckSum.Length > 0) {
        this.CheckSum = myCheckSum;
      }
    }
    
    protected override object SaveViewState()
    {
      // Both values are stored as strings before the base call so that they are part of the view
      // state it saves.
      ViewState["IsNewRecord"] = this.IsNewRecord.ToString();
      ViewState["CheckSum"] = this.CheckSum;
      return base.SaveViewState();
    }
    
    #endregion

    #region Event handlers
    
    protected virtual void Address_TextChanged(object sender, EventArgs args)
    {
    }

    protected virtual void City_TextChanged(object sender, EventArgs args)
    {
    }

    protected virtual void CompanyName_TextChanged(object sender, EventArgs args)
    {
    }

    protected virtual void ContactName_TextChanged(object sender, EventArgs args)
    {
    }

    protected virtual void ContactTitle_TextChanged(object sender, EventArgs args)
    {
    }

    protected virtual void Country_TextChanged(object sender, EventArgs args)
    {
    }

    protected virtual void CustomerID_TextChanged(object sender, EventArgs args)
    {
    }

    protected virtual void EmailAddress_TextChanged(object sender, EventArgs args)
    {
    }

    protected virtual void Fax_TextChanged(object sender, EventArgs args)
    {
    }

    protected virtual void Phone_TextChanged(object sender, EventArgs args)
    {
    }

    protected virtual void PostalCode_TextChanged(object sender, EventArgs args)
    {
    }

    protected virtual void Region_TextChanged(object sender, EventArgs args)
    {
    }

    #endregion


    
    public BaseApplicationPage Page
    {
      get {
        return ((BaseApplicationPage)base.Page);
      }
    }
  }
  
  #endregion
}
