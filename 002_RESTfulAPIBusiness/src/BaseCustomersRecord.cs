/*
 * Represents one customer row as a record object with eleven text columns, from the customer ID
 * through fax, and reads and writes each column through the inherited GetValue and SetValue calls.
 * Every accessor finds its column through the shared CustomersTable singleton held in TableUtils,
 * and the parameterless constructor passes that same singleton to the base class. The
 * parameterless constructor also hooks read, inserting and updating events to handlers, and the
 * two write handlers call the matching validation method first. EvaluateFormula runs a formula
 * against any record and formats the result as a string.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using BaseClasses;
using BaseClasses.Data;
using RESTfulAPI.Business;
using RESTfulAPI.Data;
using BaseClasses.Utils;


namespace RESTfulAPI.Business
{  
/// <summary>
/// The generated superclass for the <see cref="CustomersRecord"></see> class.
/// Provides access to the schema information and record data of a database table or view named &quot;Customers&quot;.
/// </summary>
/// <seealso cref="CustomersRecord"></seealso>

  
  
  [Serializable]
  public class CustomersRecord : BaseCustomersRecord
  {
    
    /// <summary>
    /// CustomersRecord is the concrete type that callers create. Its public constructor chains to
    /// the protected parameterless base constructor, so every record built with new
    /// CustomersRecord() gets the three event handlers attached.
    /// </summary>
    public CustomersRecord() : base()
    {
    }
    
  }
  
  
  public class BaseCustomersRecord : PrimaryKeyRecord
  {
    // The constructor.
    protected BaseCustomersRecord() : base(TableUtils)
    {
      // Handlers are attached per instance here. The handlers cast the sender to CustomersRecord,
      // so they expect to be raised by a CustomersRecord.
      this.InsertingRecord += new IRecordWithTriggerEvents.InsertingRecordEventHandler(CustomersRecord_InsertingRecord);
      this.UpdatingRecord += new IRecordWithTriggerEvents.UpdatingRecordEventHandler(CustomersRecord_UpdatingRecord);      
      this.ReadRecord += new IRecordWithTriggerEvents.ReadRecordEventHandler(CustomersRecord_ReadRecord);
    }

    /// <summary>
    /// This constructor builds from an existing record and attaches no event handlers. A record
    /// made this way does not run the read, insert or update handlers unless they are attached
    /// somewhere else.
    /// </summary>
    protected BaseCustomersRecord(PrimaryKeyRecord record) : base(record, TableUtils)
    {
    }


    // This method is called when the record is read from the database.
    protected virtual void CustomersRecord_ReadRecord(object sender, EventArgs e)
    {
      // A direct cast, so a sender of another type throws InvalidCastException. A null sender
      // gives a null rec, which the check below allows.
      CustomersRecord rec = (CustomersRecord)sender;
      // Read-only records are skipped, so any per-read logic placed in this block runs only for
      // writable records.
      if (rec != null && !rec.IsReadOnly) {
      }
    }


    // This method is called when the record is inserted into the database.
    protected virtual void CustomersRecord_InsertingRecord(object sender, System.ComponentModel.CancelEventArgs e)
    {
      // The cast runs before validation, so a wrong sender type fails before any validation is
      // attempted.
      CustomersRecord rec = (CustomersRecord)sender;
      // Validation runs before the null and read-only check and on every insert. A failure is
      // raised as an exception out of this handler, and the handler does not set e.Cancel.
      Validate_Inserting();      

      // Only writable, non-null records reach this block, and only after validation has passed.
      if (rec != null && !rec.IsReadOnly) {
      }
    }

    // This method is called when the record is updated.
    protected virtual void CustomersRecord_UpdatingRecord(object sender, System.ComponentModel.CancelEventArgs e)
    {
      // Same cast as the insert handler: the sender must be a CustomersRecord or be null.
      CustomersRecord rec = (CustomersRecord)sender;
      // As on insert, validation comes first, so a thrown validation error stops the handler
      // before the writable-record block.
      Validate_Updating();      

      if (rec != null && !rec.IsReadOnly) {
      }
    }

    /// <summary>
    /// A result that is empty or equals "true" in any letter case counts as a pass. Any other
    /// result is added to error with a CRLF after it. A non-empty error is then thrown as one
    /// Exception that carries every message.
    /// </summary>
    protected virtual void Validate_Inserting()
    {
      string error = "";
      string result = "";

      // For example, a result of "Name required" makes error "Name required\r\n" and leads to the
      // throw below, while "TRUE" is treated as passing.
      if (result != "" && result.ToLower() != "true")
        error = error + result + "\r\n";
      if (error != "")
        throw new Exception(error);
    }

    /// <summary>
    /// Follows the same pass and fail rule as Validate_Inserting and is called from the updating
    /// handler.
    /// </summary>
    protected virtual void Validate_Updating()
    {
      string error = "";
      string result = "";

      // Each failing result adds one CRLF-terminated line, so several failures appear as separate
      // lines in a single exception message.
      if (result != "" && result.ToLower() != "true")
        error = error + result + "\r\n";
      if (error != "")
        throw new Exception(error);
    }

    /// <summary>
    /// Evaluates the given formula against the given data source and returns the result as a string.
    /// </summary>
    public virtual string EvaluateFormula(string formula, BaseRecord dataSourceForEvaluate, string format)
    {
      // A new evaluator is made on each call, so no state carries over from one evaluation to the
      // next.
      BaseFormulaEvaluator eval = new BaseFormulaEvaluator();
      // The formula is evaluated against the record passed in, which need not be this record.
      eval.DataSource = dataSourceForEvaluate;
      // The result type depends on the formula. It is turned into text by one of the three
      // branches below.
      object o = eval.Evaluate(formula);
      // A null result becomes an empty string. A non-empty format sends the value through
      // BaseFormulaUtilsGEN.Format. Otherwise ToString is used, so a result of 12 with no format
      // returns "12".
      if (o == null)
        return "";
      else if (!String.IsNullOrEmpty(format))
        return RESTfulAPI.Data.BaseFormulaUtilsGEN.Format(o, format);
      else
        return o.ToString();
    }
 
    /// <summary>
    /// Returns the raw ColumnValue and not a string. Callers can test IsNull on it, which the
    /// string accessors hide.
    /// </summary>
    public ColumnValue GetCustomerIDValue()
    {
      return this.GetValue(TableUtils.CustomerIDColumn);
    }
    /// <summary>
    /// The text comes from ColumnValue.ToString(), so how a missing or null value looks depends on
    /// that class.
    /// </summary>
    public string GetCustomerIDFieldValue()
    {
      return this.GetValue(TableUtils.CustomerIDColumn).ToString();
    }
    /// <summary>
    /// Takes an already-built ColumnValue. The string overload below wraps its argument in a new
    /// ColumnValue first.
    /// </summary>
    public void SetCustomerIDFieldValue(ColumnValue val)
    {
      this.SetValue(val, TableUtils.CustomerIDColumn);
    }
    /// <summary>
    /// Wraps the string in a new ColumnValue and stores it under the customer ID column. It has the
    /// same effect as the CustomerID property setter.
    /// </summary>
    public void SetCustomerIDFieldValue(string val)
    {
      ColumnValue cVal = new ColumnValue(val);
      this.SetValue(cVal, TableUtils.CustomerIDColumn);
    }

    /// <summary>
    /// The company name accessors follow the same four-member pattern as the customer ID ones: raw
    /// value, string value, and two setters.
    /// </summary>
    public ColumnValue GetCompanyNameValue()
    {
      return this.GetValue(TableUtils.CompanyNameColumn);
    }
    public string GetCompanyNameFieldValue()
    {
      return this.GetValue(TableUtils.CompanyNameColumn).ToString();
    }
    public void SetCompanyNameFieldValue(ColumnValue val)
    {
      this.SetValue(val, TableUtils.CompanyNameColumn);
    }
    /// <summary>
    /// Each string setter makes a new ColumnValue, so the same string instance is never stored in
    /// two columns.
    /// </summary>
    public void SetCompanyNameFieldValue(string val)
    {
      ColumnValue cVal = new ColumnValue(val);
      this.SetValue(cVal, TableUtils.CompanyNameColumn);
    }

    public ColumnValue GetContactNameValue()
    {
      return this.GetValue(TableUtils.ContactNameColumn);
    }
    public string GetContactNameFieldValue()
    {
      return this.GetValue(TableUtils.ContactNameColumn).ToString();
    }
    public void SetContactNameFieldValue(ColumnValue val)
    {
      this.SetValue(val, TableUtils.ContactNameColumn);
    }
    public void SetContactNameFieldValue(string val)
    {
      ColumnValue cVal = new ColumnValue(val);
      this.SetValue(cVal, TableUtils.ContactNameColumn);
    }

    /// <summary>
    /// The email address is stored as plain text. Nothing in these accessors checks its format.
    /// </summary>
    public ColumnValue GetEmailAddressValue()
    {
      return this.GetValue(TableUtils.EmailAddressColumn);
    }
    public string GetEmailAddressFieldValue()
    {
      return this.GetValue(TableUtils.EmailAddressColumn).ToString();
    }
    public void SetEmailAddressFieldValue(ColumnValue val)
    {
      this.SetValue(val, TableUtils.EmailAddressColumn);
    }
    public void SetEmailAddressFieldValue(string val)
    {
      ColumnValue cVal = new ColumnValue(val);
      this.SetValue(cVal, TableUtils.EmailAddressColumn);
    }

    public ColumnValue GetContactTitleValue()
    {
      return this.GetValue(TableUtils.ContactTitleColumn);
    }
    public string GetContactTitleFieldValue()
    {
      return this.GetValue(TableUtils.ContactTitleColumn).ToString();
    }
    public void SetContactTitleFieldValue(ColumnValue val)
    {
      this.SetValue(val, TableUtils.ContactTitleColumn);
    }
    public void SetContactTitleFieldValue(string val)
    {
      ColumnValue cVal = new ColumnValue(val);
      this.SetValue(cVal, TableUtils.ContactTitleColumn);
    }

    /// <summary>
    /// The address column uses the same GetValue and SetValue pair, keyed by
    /// TableUtils.AddressColumn.
    /// </summary>
    public ColumnValue GetAddressValue()
    {
      return this.GetValue(TableUtils.AddressColumn);
    }
    public string GetAddressFieldValue()
    {
      return this.GetValue(TableUtils.AddressColumn).ToString();
    }
    public void SetAddressFieldValue(ColumnValue val)
    {
      this.SetValue(val, TableUtils.AddressColumn);
    }
    public void SetAddressFieldValue(string val)
    {
      ColumnValue cVal = new ColumnValue(val);
      this.SetValue(cVal, TableUtils.AddressColumn);
    }

    public ColumnValue GetCityValue()
    {
      return this.GetValue(TableUtils.CityColumn);
    }
    public string GetCityFieldValue()
    {
      return this.GetValue(TableUtils.CityColumn).ToString();
    }
    public void SetCityFieldValue(ColumnValue val)
    {
      this.SetValue(val, TableUtils.CityColumn);
    }
    public void SetCityFieldValue(string val)
    {
      ColumnValue cVal = new ColumnValue(val);
      this.SetValue(cVal, TableUtils.CityColumn);
    }

    /// <summary>
    /// The region, postal code and country accessors differ only in which TableUtils column they
    /// pass.
    /// </summary>
    public ColumnValue GetRegionValue()
    {
      return this.GetValue(TableUtils.RegionColumn);
    }
    public string GetRegionFieldValue()
    {
      return this.GetValue(TableUtils.RegionColumn).ToString();
    }
    public void SetRegionFieldValue(ColumnValue val)
    {
      this.SetValue(val, TableUtils.RegionColumn);
    }
    public void SetRegionFieldValue(string val)
    {
      ColumnValue cVal = new ColumnValue(val);
      this.SetValue(cVal, TableUtils.RegionColumn);
    }

    public ColumnValue GetPostalCodeValue()
    {
      return this.GetValue(TableUtils.PostalCodeColumn);
    }
    public string GetPostalCodeFieldValue()
    {
      return this.GetValue(TableUtils.PostalCodeColumn).ToString();
    }
    public void SetPostalCodeFieldValue(ColumnValue val)
    {
      this.SetValue(val, TableUtils.PostalCodeColumn);
    }
    public void SetPostalCodeFieldValue(string val)
    {
      ColumnValue cVal = new ColumnValue(val);
      this.SetValue(cVal, TableUtils.PostalCodeColumn);
    }

    public ColumnValue GetCountryValue()
    {
      return this.GetValue(TableUtils.CountryColumn);
    }
    public string GetCountryFieldValue()
    {
      return this.GetValue(TableUtils.CountryColumn).ToString();
    }
    public void SetCountryFieldValue(ColumnValue val)
    {
      this.SetValue(val, TableUtils.CountryColumn);
    }
    public void SetCountryFieldValue(string val)
    {
      ColumnValue cVal = new ColumnValue(val);
      this.SetValue(cVal, TableUtils.CountryColumn);
    }

    /// <summary>
    /// The phone value is stored and returned as text with no parsing of digits or format.
    /// </summary>
    public ColumnValue GetPhoneValue()
    {
      return this.GetValue(TableUtils.PhoneColumn);
    }
    public string GetPhoneFieldValue()
    {
      return this.GetValue(TableUtils.PhoneColumn).ToString();
    }
    public void SetPhoneFieldValue(ColumnValue val)
    {
      this.SetValue(val, TableUtils.PhoneColumn);
    }
    public void SetPhoneFieldValue(string val)
    {
      ColumnValue cVal = new ColumnValue(val);
      this.SetValue(cVal, TableUtils.PhoneColumn);
    }

    /// <summary>
    /// The fax accessors close the set of column methods. Later members repeat the same columns as
    /// properties.
    /// </summary>
    public ColumnValue GetFaxValue()
    {
      return this.GetValue(TableUtils.FaxColumn);
    }
    public string GetFaxFieldValue()
    {
      return this.GetValue(TableUtils.FaxColumn).ToString();
    }
    public void SetFaxFieldValue(ColumnValue val)
    {
      this.SetValue(val, TableUtils.FaxColumn);
    }
    public void SetFaxFieldValue(string val)
    {
      ColumnValue cVal = new ColumnValue(val);
      this.SetValue(cVal, TableUtils.FaxColumn);
    }

    /// <summary>
    /// The property form of the customer ID. The getter calls ToString on the stored value, and the
    /// setter matches SetCustomerIDFieldValue(string).
    /// </summary>
    public String CustomerID
    {
      get
      {
        return this.GetValue(TableUtils.CustomerIDColumn).ToString();
      }
      
      set
      {
        ColumnValue val = new ColumnValue(value);
        this.SetValue(val, TableUtils.CustomerIDColumn);
      }
    }
    
      
    /// <summary>
    /// True only when the column holds a ColumnValue that is not null. A column that was never
    /// filled, or that holds a null value, gives false.
    /// </summary>
    public Boolean CustomerIDSpecified
    {
      get
      {
        ColumnValue val = this.GetValue(TableUtils.CustomerIDColumn);
        // The null check on the ColumnValue comes before IsNull, so a missing value gives false
        // instead of throwing.
        if (val != null && !val.IsNull)
          
          return true;
        else
          return false;
      }
    }
      

    /// <summary>
    /// Reads the default from the column definition on the shared table, not from this record, so
    /// all records return the same value.
    /// </summary>
    public String CustomerIDDefault
    {
      get
      {
        return TableUtils.CustomerIDColumn.DefaultValue;
      }
    }
      
    /// <summary>
    /// Setting CompanyName replaces the stored value with a new ColumnValue built from the string.
    /// </summary>
    public String CompanyName
    {
      get
      {
        return this.GetValue(TableUtils.CompanyNameColumn).ToString();
      }
      
      set
      {
        ColumnValue val = new ColumnValue(value);
        this.SetValue(val, TableUtils.CompanyNameColumn);
      }
    }
    
      
    /// <summary>
    /// Lets callers tell an empty company name apart from a column that has no value, which the
    /// string getter cannot show.
    /// </summary>
    public Boolean CompanyNameSpecified
    {
      get
      {
        ColumnValue val = this.GetValue(TableUtils.CompanyNameColumn);
        if (val != null && !val.IsNull)
          
          return true;
        else
          return false;
      }
    }
      

    public String CompanyNameDefault
    {
      get
      {
        return TableUtils.CompanyNameColumn.DefaultValue;
      }
    }
      
    /// <summary>
    /// Works like the other text properties, reading through GetValue and writing through SetValue
    /// on the contact name column.
    /// </summary>
    public String ContactName
    {
      get
      {
        return this.GetValue(TableUtils.ContactNameColumn).ToString();
      }
      
      set
      {
        ColumnValue val = new ColumnValue(value);
        this.SetValue(val, TableUtils.ContactNameColumn);
      }
    }
    
      
    public Boolean ContactNameSpecified
    {
      get
      {
        ColumnValue val = this.GetValue(TableUtils.ContactNameColumn);
        if (val != null && !val.IsNull)
          
          return true;
        else
          return false;
      }
    }
      

    public String ContactNameDefault
    {
      get
      {
        return TableUtils.ContactNameColumn.DefaultValue;
      }
    }
      
    /// <summary>
    /// The email property shares its column with the GetEmailAddress and SetEmailAddress methods,
    /// so a write through either is visible to both.
    /// </summary>
    public String EmailAddress
    {
      get
      {
        return this.GetValue(TableUtils.EmailAddressColumn).ToString();
      }
      
      set
      {
        ColumnValue val = new ColumnValue(value);
        this.SetValue(val, TableUtils.EmailAddressColumn);
      }
    }
    
      
    /// <summary>
    /// Uses the same non-null and not-IsNull test as the other Specified properties.
    /// </summary>
    public Boolean EmailAddressSpecified
    {
      get
      {
        ColumnValue val = this.GetValue(TableUtils.EmailAddressColumn);
        if (val != null && !val.IsNull)
          
          return true;
        else
          return false;
      }
    }
      

    public String EmailAddressDefault
    {
      get
      {
        return TableUtils.EmailAddressColumn.DefaultValue;
      }
    }
      
    public String ContactTitle
    {
      get
      {
        return this.GetValue(TableUtils.ContactTitleColumn).ToString();
      }
      
      set
      {
        ColumnValue val = new ColumnValue(value);
        this.SetValue(val, TableUtils.ContactTitleColumn);
      }
    }
    
      
    public Boolean ContactTitleSpecified
    {
      get
      {
        ColumnValue val = this.GetValue(TableUtils.ContactTitleColumn);
        if (val != null && !val.IsNull)
          
          return true;
        else
          return false;
      }
    }
      

    public String ContactTitleDefault
    {
      get
      {
        return TableUtils.ContactTitleColumn.DefaultValue;
      }
    }
      
    /// <summary>
    /// The getter and setter for Address go through TableUtils.AddressColumn.
    /// </summary>
    public String Address
    {
      get
      {
        return this.GetValue(TableUtils.AddressColumn).ToString();
      }
      
      set
      {
        ColumnValue val = new ColumnValue(value);
        this.SetValue(val, TableUtils.AddressColumn);
      }
    }
    
      
    public Boolean AddressSpecified
    {
      get
      {
        ColumnValue val = this.GetValue(TableUtils.AddressColumn);
        if (val != null && !val.IsNull)
          
          return true;
        else
          return false;
      }
    }
      

    public String AddressDefault
    {
      get
      {
        return TableUtils.AddressColumn.DefaultValue;
      }
    }
      
    /// <summary>
    /// The City property reads and writes the same stored value as GetCityFieldValue and
    /// SetCityFieldValue.
    /// </summary>
    public String City
    {
      get
      {
        return this.GetValue(TableUtils.CityColumn).ToString();
      }
      
      set
      {
        ColumnValue val = new ColumnValue(value);
        this.SetValue(val, TableUtils.CityColumn);
      }
    }
    
      
    public Boolean CitySpecified
    {
      get
      {
        ColumnValue val = this.GetValue(TableUtils.CityColumn);
        if (val != null && !val.IsNull)
          
          return true;
        else
          return false;
      }
    }
      

    public String CityDefault
    {
      get
      {
        return TableUtils.CityColumn.DefaultValue;
      }
    }
      
    public String Region
    {
      get
      {
        return this.GetValue(TableUtils.RegionColumn).ToString();
      }
      
      set
      {
        ColumnValue val = new ColumnValue(value);
        this.SetValue(val, TableUtils.RegionColumn);
      }
    }
    
      
    public Boolean RegionSpecified
    {
      get
      {
        ColumnValue val = this.GetValue(TableUtils.RegionColumn);
        if (val != null && !val.IsNull)
          
          return true;
        else
          return false;
      }
    }
      

    public String RegionDefault
    {
      get
      {
        return TableUtils.RegionColumn.DefaultValue;
      }
    }
      
    /// <summary>
    /// The postal code is kept as a string, so values with leading zeros or letters are stored as
    /// given.
    /// </summary>
    public String PostalCode
    {
      get
      {
        return this.GetValue(TableUtils.PostalCodeColumn).ToString();
      }
      
      set
      {
        ColumnValue val = new ColumnValue(value);
        this.SetValue(val, TableUtils.PostalCodeColumn);
      }
    }
    
      
    public Boolean PostalCodeSpecified
    {
      get
      {
        ColumnValue val = this.GetValue(TableUtils.PostalCodeColumn);
        if (val != null && !val.IsNull)
          
          return true;
        else
          return false;
      }
    }
      

    public String PostalCodeDefault
    {
      get
      {
        return TableUtils.PostalCodeColumn.DefaultValue;
      }
    }
      
    /// <summary>
    /// The country getter returns the stored value as text through ColumnValue.ToString().
    /// </summary>
    public String Country
    {
      get
      {
        return this.GetValue(TableUtils.CountryColumn).ToString();
      }
      
      set
      {
        ColumnValue val = new ColumnValue(value);
        this.SetValue(val, TableUtils.CountryColumn);
      }
    }
    
      
    public Boolean CountrySpecified
    {
      get
      {
        ColumnValue val = this.GetValue(TableUtils.CountryColumn);
        if (val != null && !val.IsNull)
          
          return true;
        else
          return false;
      }
    }
      

    public String CountryDefault
    {
      get
      {
        return TableUtils.CountryColumn.DefaultValue;
      }
    }
      
    /// <summary>
    /// The phone getter and setter share a column with the phone methods above.
    /// </summary>
    public String Phone
    {
      get
      {
        return this.GetValue(TableUtils.PhoneColumn).ToString();
      }
      
      set
      {
        ColumnValue val = new ColumnValue(value);
        this.SetValue(val, TableUtils.PhoneColumn);
      }
    }
    
      
    public Boolean PhoneSpecified
    {
      get
      {
        ColumnValue val = this.GetValue(TableUtils.PhoneColumn);
        if (val != null && !val.IsNull)
          
          return true;
        else
          return false;
      }
    }
      

    public String PhoneDefault
    {
      get
      {
        return TableUtils.PhoneColumn.DefaultValue;
      }
    }
      
    /// <summary>
    /// Last of the column properties. It follows the same get and set pattern as CustomerID.
    /// </summary>
    public String Fax
    {
      get
      {
        return this.GetValue(TableUtils.FaxColumn).ToString();
      }
      
      set
      {
        ColumnValue val = new ColumnValue(value);
        this.SetValue(val, TableUtils.FaxColumn);
      }
    }
    
      
    /// <summary>
    /// Gives false when the fax column has no value or a null value, and true otherwise.
    /// </summary>
    public Boolean FaxSpecified
    {
      get
      {
        ColumnValue val = this.GetValue(TableUtils.FaxColumn);
        if (val != null && !val.IsNull)
          
          return true;
        else
          return false;
      }
    }
      

    /// <summary>
    /// Like the other Default properties, this returns column metadata and does not depend on any
    /// record's data.
    /// </summary>
    public String FaxDefault
    {
      get
      {
        return TableUtils.FaxColumn.DefaultValue;
      }
    }
      
    // This static field provides access to the table's singleton instance.
    public static readonly CustomersTable TableUtils = CustomersTable.Instance;

  }

}
