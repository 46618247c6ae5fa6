/*
 * Wraps one sales-rep table row as a record object whose columns are read and written through
 * typed accessors. Each accessor fetches a column descriptor from the shared TableUtils instance
 * and passes it to the inherited GetValue, SetValue or SetString, so the base record class holds
 * the values themselves. Each column has a getter that returns the raw ColumnValue and another
 * that converts it to an int, string, DateTime, double or byte array. The parameterless
 * constructor hooks the read, inserting and updating events, and the inserting and updating
 * handlers run the matching validation method before returning. The properties repeat the typed
 * getters and setters and add Specified and Default views for each column.
 */
namespace RESTfulAPI.Business {
  using System;
  using BaseClasses;
  using BaseClasses.Data;
  using System.Security.Cryptography;
  using System.Security.Cryptography.X509Certificates;
  using System.ComponentModel;
  using System.Web;
  using System.IO.Compression;
  using System.Drawing;
  using System.Drawing.Imaging;
  using System.Data.OleDb;

  #region SalesRepRecord
  
  /// <summary>
  /// Record type bound to the sales-rep table; it keeps no column state of its own, and every value
  /// passes through the PrimaryKeyRecord storage reached by GetValue and SetValue.
  /// </summary>
  public class BaseSalesRepRecord : PrimaryKeyRecord
  {
    

    /// <summary>
    /// One table descriptor shared by every instance and by both constructors; every accessor below
    /// reads its column objects from here, so a column missing from it breaks each accessor that
    /// names that column.
    /// </summary>
    public static readonly SalesRepTable TableUtils = SalesRepTable.Instance;
    
    
    #region Constructors
    
    
    /// <summary>
    /// The base record is bound to the same shared table descriptor before the handlers are
    /// attached, so each event raised later by the base class reaches the virtual handlers below
    /// for this instance.
    /// </summary>
    protected BaseSalesRepRecord() : base(TableUtils)
    {
      // Inserting and updating get cancelable handlers, so validation can run before the row is
      // written; read gets a plain handler that runs after load.
      InsertingRecord += new InsertingRecordEventHandler(SalesRepRecord_InsertingRecord);
			UpdatingRecord += new UpdatingRecordEventHandler(SalesRepRecord_UpdatingRecord);
			ReadRecord += new ReadRecordEventHandler(SalesRepRecord_ReadRecord);
    }
     
    /// <summary>
    /// Builds a record from an existing one and the same table descriptor; this constructor
    /// attaches no event handlers, so the handlers in this class are not wired for records created
    /// this way.
    /// </summary>
    protected BaseSalesRepRecord(PrimaryKeyRecord record) : base(record, TableUtils)
    {
    }

    #endregion

    #region Public Methods

		/// <summary>
		/// This virtual method is called after a SalesRepRecord record has been read from the database.
		/// </summary>
    protected virtual void SalesRepRecord_ReadRecord(object sender, EventArgs e)
    {
      // The sender is cast to the derived SalesRepRecord type, so an override can act on the
      // loaded row; the null or read-only guard ends the handler before any such work.
      SalesRepRecord rec = (SalesRepRecord) sender;
      if (rec == null || rec.IsReadOnly)
        return;
    }

		/// <summary>
		///   This virtual method is called before a SalesRepRecord record is inserted into the database.
		/// </summary>
    protected virtual void SalesRepRecord_InsertingRecord(object sender, CancelEventArgs e)
    {
      SalesRepRecord rec = (SalesRepRecord) sender;
      // Validation runs before the null and read-only guard, so a validation exception stops the
      // insert even for a read-only record; the cancel argument is left as it is.
      Validate_Inserting();

      // Code added after this guard in an override runs only for a non-null, writable record.
      if (rec == null || rec.IsReadOnly)
        return;
    }

		/// <summary>
		///   This virtual method is called before a SalesRepRecord record is updated in the database.
		/// </summary>
    protected virtual void SalesRepRecord_UpdatingRecord(object sender, CancelEventArgs e)
    {
      SalesRepRecord rec = (SalesRepRecord) sender;
      // Same order as the insert path: Validate_Updating may throw before the read-only guard is
      // reached, which ends the update.
      Validate_Updating();

      if (rec == null || rec.IsReadOnly)
        return;
    }

    /// <summary>
    /// Collects validation failures into one message and throws a single exception holding them
    /// all, one per line; an empty message lets the insert go on.
    /// </summary>
    protected virtual void Validate_Inserting()
    {
      string validationMessage = "";
      string validationResult = "";
      string txt = "";
       
      // txt holds the text of a formula when one exists; with none, it stays empty and feeds
      // nothing into the result.
      if (txt == "") {
        // No formula is specified. Clear the text field.
        txt = "";
      }
      // A result counts as a failure only when it is non-empty and not "true" in any letter case:
      // "TRUE" lowers to "true" and passes, while "False" lowers to "false" and adds "False\r\n"
      // to the message.
      if ((validationResult != "") && (validationResult.ToLower() != "true")) {
        validationMessage += validationResult + "\r\n";
      }
      
      // An exception thrown here escapes the inserting handler and so ends the insert with the
      // collected text as its message.
      if (validationMessage != "")
        throw new System.Exception(validationMessage);
    }
    
    /// <summary>
    /// Mirror of Validate_Inserting for the update path; an override can give inserts and updates
    /// separate rules.
    /// </summary>
    protected virtual void Validate_Updating()
    {
      string validationMessage = "";
      string validationResult = "";
      string txt = "";
       
      if (txt == "") {
        // No formula is specified. Clear the text field.
        txt = "";
      }
      // The same failure test as on insert: an empty result or any casing of "true" adds nothing.
      if ((validationResult != "") && (validationResult.ToLower() != "true")) {
        validationMessage += validationResult + "\r\n";
      }
      
      if (validationMessage != "")
        throw new System.Exception(validationMessage);
    }
    
    /// <summary>
    /// Evaluates a formula against the given record and returns text: a null result gives "", a
    /// non-empty format routes the value through the shared formatter, and otherwise ToString is
    /// used. For example, if the evaluator returns 42 and format is empty, the answer is "42".
    /// </summary>
    public virtual string EvaluateFormula(string formula, BaseRecord dataSourceForEvaluate, string format)
    {
      // A fresh evaluator is made on each call, so no data source carries over between calls.
      RESTfulAPI.Data.BaseFormulaEvaluator fe = new RESTfulAPI.Data.BaseFormulaEvaluator();
      fe.DataSource = dataSourceForEvaluate;
      // The data source must be set before Evaluate, because the formula's field references are
      // resolved against it.
      object result = fe.Evaluate(formula);
      // A null result maps to the empty string, so callers never get null back from this method.
      if (result == null)
        return "";
      else if (!String.IsNullOrEmpty(format))
        return RESTfulAPI.Data.BaseFormulaUtilsGEN.Format(result, format);
      else
        return result.ToString();
      
    }
      
    /// <summary>
    /// Returns the raw ColumnValue so the caller can test IsNull before converting; the FieldValue
    /// variant below converts at once.
    /// </summary>
    public ColumnValue GetSalesRepIDValue()
    {
      return GetValue(TableUtils.SalesRepIDColumn);
    }
    
    /// <summary>
    /// Converts with ToInt32, so a caller who has to tell a stored null from a number should check
    /// SalesRepIDSpecified or the raw value first.
    /// </summary>
    public int GetSalesRepIDFieldValue()
    {
      return GetValue(TableUtils.SalesRepIDColumn).ToInt32();
    }

    public ColumnValue GetLastNameValue()
    {
      return GetValue(TableUtils.LastNameColumn);
    }
    
    public string GetLastNameFieldValue()
    {
      return GetValue(TableUtils.LastNameColumn).ToString();
    }

    /// <summary>
    /// The ColumnValue overload stores the given object as it is; the string overload below wraps
    /// its text in a new ColumnValue first.
    /// </summary>
    public void SetLastNameFieldValue(ColumnValue val)
    {
      SetValue(val, TableUtils.LastNameColumn);
    }

    /// <summary>
    /// Wrapping the text directly stores it as a string value with no parsing, which fits a text
    /// column; typed columns use SetString instead.
    /// </summary>
    public void SetLastNameFieldValue(String val)
    {
      ColumnValue columnVal = new ColumnValue(val);
      SetValue(columnVal, TableUtils.LastNameColumn);
    }

    public ColumnValue GetFirstNameValue()
    {
      return GetValue(TableUtils.FirstNameColumn);
    }
    
    public string GetFirstNameFieldValue()
    {
      return GetValue(TableUtils.FirstNameColumn).ToString();
    }

    public void SetFirstNameFieldValue(ColumnValue val)
    {
      SetValue(val, TableUtils.FirstNameColumn);
    }

    public void SetFirstNameFieldValue(String val)
    {
      ColumnValue columnVal = new ColumnValue(val);
      SetValue(columnVal, TableUtils.FirstNameColumn);
    }

    public ColumnValue GetTitle0Value()
    {
      return GetValue(TableUtils.Title0Column);
    }
    
    public string GetTitle0FieldValue()
    {
      return GetValue(TableUtils.Title0Column).ToString();
    }

    public void SetTitle0FieldValue(ColumnValue val)
    {
      SetValue(val, TableUtils.Title0Column);
    }

    public void SetTitle0FieldValue(String val)
    {
      ColumnValue columnVal = new ColumnValue(val);
      SetValue(columnVal, TableUtils.Title0Column);
    }

    public ColumnValue GetEmailAddressValue()
    {
      return GetValue(TableUtils.EmailAddressColumn);
    }
    
    public string GetEmailAddressFieldValue()
    {
      return GetValue(TableUtils.EmailAddressColumn).ToString();
    }

    public void SetEmailAddressFieldValue(ColumnValue val)
    {
      SetValue(val, TableUtils.EmailAddressColumn);
    }

    public void SetEmailAddressFieldValue(String val)
    {
      ColumnValue columnVal = new ColumnValue(val);
      SetValue(columnVal, TableUtils.EmailAddressColumn);
    }

    public ColumnValue GetBirthDateValue()
    {
      return GetValue(TableUtils.BirthDateColumn);
    }
    
    /// <summary>
    /// Converts the stored value with ToDateTime; check BirthDateSpecified first when a null date
    /// must be told apart from a real one.
    /// </summary>
    public System.DateTime GetBirthDateFieldValue()
    {
      return GetValue(TableUtils.BirthDateColumn).ToDateTime();
    }

    public void SetBirthDateFieldValue(ColumnValue val)
    {
      SetValue(val, TableUtils.BirthDateColumn);
    }

    /// <summary>
    /// Text for a date column goes through SetString with the column descriptor, rather than being
    /// wrapped as a text ColumnValue, so the base class handles turning the text into the column's
    /// value.
    /// </summary>
    public void SetBirthDateFieldValue(String val)
    {
      SetString(val, TableUtils.BirthDateColumn);
    }

    public void SetBirthDateFieldValue(System.DateTime val)
    {
      ColumnValue columnVal = new ColumnValue(val);
      SetValue(columnVal, TableUtils.BirthDateColumn);
    }

    public ColumnValue GetHireDateValue()
    {
      return GetValue(TableUtils.HireDateColumn);
    }
    
    public System.DateTime GetHireDateFieldValue()
    {
      return GetValue(TableUtils.HireDateColumn).ToDateTime();
    }

    public void SetHireDateFieldValue(ColumnValue val)
    {
      SetValue(val, TableUtils.HireDateColumn);
    }

    public void SetHireDateFieldValue(String val)
    {
      SetString(val, TableUtils.HireDateColumn);
    }

    public void SetHireDateFieldValue(System.DateTime val)
    {
      ColumnValue columnVal = new ColumnValue(val);
      SetValue(columnVal, TableUtils.HireDateColumn);
    }

    public ColumnValue GetAddressValue()
    {
      return GetValue(TableUtils.AddressColumn);
    }
    
    public string GetAddressFieldValue()
    {
      return GetValue(TableUtils.AddressColumn).ToString();
    }

    public void SetAddressFieldValue(ColumnValue val)
    {
      SetValue(val, TableUtils.AddressColumn);
    }

    public void SetAddressFieldValue(String val)
    {
      ColumnValue columnVal = new ColumnValue(val);
      SetValue(columnVal, TableUtils.AddressColumn);
    }

    public ColumnValue GetCityValue()
    {
      return GetValue(TableUtils.CityColumn);
    }
    
    public string GetCityFieldValue()
    {
      return GetValue(TableUtils.CityColumn).ToString();
    }

    public void SetCityFieldValue(ColumnValue val)
    {
      SetValue(val, TableUtils.CityColumn);
    }

    public void SetCityFieldValue(String val)
    {
      ColumnValue columnVal = new ColumnValue(val);
      SetValue(columnVal, TableUtils.CityColumn);
    }

    public ColumnValue GetRegionValue()
    {
      return GetValue(TableUtils.RegionColumn);
    }
    
    public string GetRegionFieldValue()
    {
      return GetValue(TableUtils.RegionColumn).ToString();
    }

    public void SetRegionFieldValue(ColumnValue val)
    {
      SetValue(val, TableUtils.RegionColumn);
    }

    public void SetRegionFieldValue(String val)
    {
      ColumnValue columnVal = new ColumnValue(val);
      SetValue(columnVal, TableUtils.RegionColumn);
    }

    public ColumnValue GetPostalCodeValue()
    {
      return GetValue(TableUtils.PostalCodeColumn);
    }
    
    public string GetPostalCodeFieldValue()
    {
      return GetValue(TableUtils.PostalCodeColumn).ToString();
    }

    public void SetPostalCodeFieldValue(ColumnValue val)
    {
      SetValue(val, TableUtils.PostalCodeColumn);
    }

    public void SetPostalCodeFieldValue(String val)
    {
      ColumnValue columnVal = new ColumnValue(val);
      SetValue(columnVal, TableUtils.PostalCodeColumn);
    }

    public ColumnValue GetCountryValue()
    {
      return GetValue(TableUtils.CountryColumn);
    }
    
    public string GetCountryFieldValue()
    {
      return GetValue(TableUtils.CountryColumn).ToString();
    }

    public void SetCountryFieldValue(ColumnValue val)
    {
      SetValue(val, TableUtils.CountryColumn);
    }

    public void SetCountryFieldValue(String val)
    {
      ColumnValue columnVal = new ColumnValue(val);
      SetValue(columnVal, TableUtils.CountryColumn);
    }

    /// <summary>
    /// Latitude is read back as a double, whichever numeric overload stored it.
    /// </summary>
    public ColumnValue GetLatitudeValue()
    {
      return GetValue(TableUtils.LatitudeColumn);
    }
    
    public double GetLatitudeFieldValue()
    {
      return GetValue(TableUtils.LatitudeColumn).ToDouble();
    }

    public void SetLatitudeFieldValue(ColumnValue val)
    {
      SetValue(val, TableUtils.LatitudeColumn);
    }

    /// <summary>
    /// As with the date columns, text is passed to SetString so the column descriptor decides how
    /// it becomes a number.
    /// </summary>
    public void SetLatitudeFieldValue(String val)
    {
      SetString(val, TableUtils.LatitudeColumn);
    }

    public void SetLatitudeFieldValue(double val)
    {
      ColumnValue columnVal = new ColumnValue(val);
      SetValue(columnVal, TableUtils.LatitudeColumn);
    }

    public void SetLatitudeFieldValue(decimal val)
    {
      ColumnValue columnVal = new ColumnValue(val);
      SetValue(columnVal, TableUtils.LatitudeColumn);
    }

    public void SetLatitudeFieldValue(long val)
    {
      ColumnValue columnVal = new ColumnValue(val);
      SetValue(columnVal, TableUtils.LatitudeColumn);
    }

    public ColumnValue GetLongitudeValue()
    {
      return GetValue(TableUtils.LongitudeColumn);
    }
    
    public double GetLongitudeFieldValue()
    {
      return GetValue(TableUtils.LongitudeColumn).ToDouble();
    }

    public void SetLongitudeFieldValue(ColumnValue val)
    {
      SetValue(val, TableUtils.LongitudeColumn);
    }

    /// <summary>
    /// Same text path as latitude: SetString with the longitude column descriptor.
    /// </summary>
    public void SetLongitudeFieldValue(String val)
    {
      SetString(val, TableUtils.LongitudeColumn);
    }

    public void SetLongitudeFieldValue(double val)
    {
      ColumnValue columnVal = new ColumnValue(val);
      SetValue(columnVal, TableUtils.LongitudeColumn);
    }

    public void SetLongitudeFieldValue(decimal val)
    {
      ColumnValue columnVal = new ColumnValue(val);
      SetValue(columnVal, TableUtils.LongitudeColumn);
    }

    public void SetLongitudeFieldValue(long val)
    {
      ColumnValue columnVal = new ColumnValue(val);
      SetValue(columnVal, TableUtils.LongitudeColumn);
    }

    public ColumnValue GetHomePhoneValue()
    {
      return GetValue(TableUtils.HomePhoneColumn);
    }
    
    public string GetHomePhoneFieldValue()
    {
      return GetValue(TableUtils.HomePhoneColumn).ToString();
    }

    public void SetHomePhoneFieldValue(ColumnValue val)
    {
      SetValue(val, TableUtils.HomePhoneColumn);
    }

    public void SetHomePhoneFieldValue(String val)
    {
      ColumnValue columnVal = new ColumnValue(val);
      SetValue(columnVal, TableUtils.HomePhoneColumn);
    }

    public ColumnValue GetExtensionValue()
    {
      return GetValue(TableUtils.ExtensionColumn);
    }
    
    public string GetExtensionFieldValue()
    {
      return GetValue(TableUtils.ExtensionColumn).ToString();
    }

    public void SetExtensionFieldValue(ColumnValue val)
    {
      SetValue(val, TableUtils.ExtensionColumn);
    }

    public void SetExtensionFieldValue(String val)
    {
      ColumnValue columnVal = new ColumnValue(val);
      SetValue(columnVal, TableUtils.ExtensionColumn);
    }

    public ColumnValue GetReportsToValue()
    {
      return GetValue(TableUtils.ReportsToColumn);
    }
    
    /// <summary>
    /// The stored manager reference comes back through ToInt32, while the setters below also accept
    /// double, decimal and long values for the same column.
    /// </summary>
    public int GetReportsToFieldValue()
    {
      return GetValue(TableUtils.ReportsToColumn).ToInt32();
    }

    public void SetReportsToFieldValue(ColumnValue val)
    {
      SetValue(val, TableUtils.ReportsToColumn);
    }

    /// <summary>
    /// Text for this numeric column goes through SetString, like the other non-text columns.
    /// </summary>
    public void SetReportsToFieldValue(String val)
    {
      SetString(val, TableUtils.ReportsToColumn);
    }

    public void SetReportsToFieldValue(double val)
    {
      ColumnValue columnVal = new ColumnValue(val);
      SetValue(columnVal, TableUtils.ReportsToColumn);
    }

    public void SetReportsToFieldValue(decimal val)
    {
      ColumnValue columnVal = new ColumnValue(val);
      SetValue(columnVal, TableUtils.ReportsToColumn);
    }

    public void SetReportsToFieldValue(long val)
    {
      ColumnValue columnVal = new ColumnValue(val);
      SetValue(columnVal, TableUtils.ReportsToColumn);
    }

    public ColumnValue GetPasswordValue()
    {
      return GetValue(TableUtils.PasswordColumn);
    }
    
    public string GetPasswordFieldValue()
    {
      return GetValue(TableUtils.PasswordColumn).ToString();
    }

    public void SetPasswordFieldValue(ColumnValue val)
    {
      SetValue(val, TableUtils.PasswordColumn);
    }

    public void SetPasswordFieldValue(String val)
    {
      ColumnValue columnVal = new ColumnValue(val);
      SetValue(columnVal, TableUtils.PasswordColumn);
    }

    public ColumnValue GetPhotoValue()
    {
      return GetValue(TableUtils.PhotoColumn);
    }
    
    /// <summary>
    /// Returns the stored bytes through ToBinary; the raw GetPhotoValue form lets a caller test for
    /// null first.
    /// </summary>
    public byte[] GetPhotoFieldValue()
    {
      return GetValue(TableUtils.PhotoColumn).ToBinary();
    }

    public void SetPhotoFieldValue(ColumnValue val)
    {
      SetValue(val, TableUtils.PhotoColumn);
    }

    /// <summary>
    /// A string for the binary column is handed to SetString, so the base class decides how the
    /// text becomes stored bytes.
    /// </summary>
    public void SetPhotoFieldValue(String val)
    {
      SetString(val, TableUtils.PhotoColumn);
    }

    /// <summary>
    /// The byte array is wrapped in a ColumnValue and stored as binary.
    /// </summary>
    public void SetPhotoFieldValue(byte[] val)
    {
      ColumnValue columnVal = new ColumnValue(val);
      SetValue(columnVal, TableUtils.PhotoColumn);
    }

    public ColumnValue GetNotesValue()
    {
      return GetValue(TableUtils.NotesColumn);
    }
    
    public string GetNotesFieldValue()
    {
      return GetValue(TableUtils.NotesColumn).ToString();
    }

    public void SetNotesFieldValue(ColumnValue val)
    {
      SetValue(val, TableUtils.NotesColumn);
    }

    public void SetNotesFieldValue(String val)
    {
      ColumnValue columnVal = new ColumnValue(val);
      SetValue(columnVal, TableUtils.NotesColumn);
    }


    #endregion

    #region Public Properties
    
    
    /// <summary>
    /// Property form of the typed accessors: the getter converts with ToInt32 and the setter wraps
    /// the int in a new ColumnValue, the same steps as the method pairs above.
    /// </summary>
    public int SalesRepID {
      get {
        return GetValue(TableUtils.SalesRepIDColumn).ToInt32();
      }
      set {
        ColumnValue columnValue = new ColumnValue(value);
        SetValue(columnValue, TableUtils.SalesRepIDColumn);
      }
    }
    
    /// <summary>
    /// True only when a ColumnValue exists and is not flagged null; this is how a caller tells an
    /// unset column from one whose converted value merely looks empty.
    /// </summary>
    public bool SalesRepIDSpecified {
      get {
        ColumnValue columnValue = GetValue(TableUtils.SalesRepIDColumn);
        return columnValue != null && ! columnValue.IsNull;
      }
    }

    /// <summary>
    /// Returns the column's declared default as text, straight from the table descriptor, not the
    /// current record value; every Default property below works the same way for its own column.
    /// </summary>
    public string SalesRepIDDefault {
      get {
        return TableUtils.SalesRepIDColumn.DefaultValue;
      }
    }
    
    public string LastName {
      get {
        return GetValue(TableUtils.LastNameColumn).ToString();
      }
      set {
        ColumnValue columnValue = new ColumnValue(value);
        SetValue(columnValue, TableUtils.LastNameColumn);
      }
    }
    
    public bool LastNameSpecified {
      get {
        ColumnValue columnValue = GetValue(TableUtils.LastNameColumn);
        return columnValue != null && ! columnValue.IsNull;
      }
    }

    public string LastNameDefault {
      get {
        return TableUtils.LastNameColumn.DefaultValue;
      }
    }
    
    public string FirstName {
      get {
        return GetValue(TableUtils.FirstNameColumn).ToString();
      }
      set {
        ColumnValue columnValue = new ColumnValue(value);
        SetValue(columnValue, TableUtils.FirstNameColumn);
      }
    }
    
    public bool FirstNameSpecified {
      get {
        ColumnValue columnValue = GetValue(TableUtils.FirstNameColumn);
        return columnValue != null && ! columnValue.IsNull;
      }
    }

    public string FirstNameDefault {
      get {
        return TableUtils.FirstNameColumn.DefaultValue;
      }
    }
    
    public string Title0 {
      get {
        return GetValue(TableUtils.Title0Column).ToString();
      }
      set {
        ColumnValue columnValue = new ColumnValue(value);
        SetValue(columnValue, TableUtils.Title0Column);
      }
    }
    
    public bool Title0Specified {
      get {
        ColumnValue columnValue = GetValue(TableUtils.Title0Column);
        return columnValue != null && ! columnValue.IsNull;
      }
    }

    public string Title0Default {
      get {
        return TableUtils.Title0Column.DefaultValue;
      }
    }
    
    public string EmailAddress {
      get {
        return GetValue(TableUtils.EmailAddressColumn).ToString();
      }
      set {
        ColumnValue columnValue = new ColumnValue(value);
        SetValue(columnValue, TableUtils.EmailAddressColumn);
      }
    }
    
    public bool EmailAddressSpecified {
      get {
        ColumnValue columnValue = GetValue(TableUtils.EmailAddressColumn);
        return columnValue != null && ! columnValue.IsNull;
      }
    }

    public string EmailAddressDefault {
      get {
        return TableUtils.EmailAddressColumn.DefaultValue;
      }
    }
    
    /// <summary>
    /// The setter wraps the DateTime itself, while the getter converts through ToDateTime, so
    /// reading a null column still yields a DateTime; use BirthDateSpecified to find out whether
    /// one was stored.
    /// </summary>
    public System.DateTime BirthDate {
      get {
        return GetValue(TableUtils.BirthDateColumn).ToDateTime();
      }
      set {
        ColumnValue columnValue = new ColumnValue(value);
        SetValue(columnValue, TableUtils.BirthDateColumn);
      }
    }
    
    public bool BirthDateSpecified {
      get {
        ColumnValue columnValue = GetValue(TableUtils.BirthDateColumn);
        return columnValue != null && ! columnValue.IsNull;
      }
    }

    public string BirthDateDefault {
      get {
        return TableUtils.BirthDateColumn.DefaultValue;
      }
    }
    
    public System.DateTime HireDate {
      get {
        return GetValue(TableUtils.HireDateColumn).ToDateTime();
      }
      set {
        ColumnValue columnValue = new ColumnValue(value);
        SetValue(columnValue, TableUtils.HireDateColumn);
      }
    }
    
    public bool HireDateSpecified {
      get {
        ColumnValue columnValue = GetValue(TableUtils.HireDateColumn);
        return columnValue != null && ! columnValue.IsNull;
      }
    }

    public string HireDateDefault {
      get {
        return TableUtils.HireDateColumn.DefaultValue;
      }
    }
    
    public string Address {
      get {
        return GetValue(TableUtils.AddressColumn).ToString();
      }
      set {
        ColumnValue columnValue = new ColumnValue(value);
        SetValue(columnValue, TableUtils.AddressColumn);
      }
    }
    
    public bool AddressSpecified {
      get {
        ColumnValue columnValue = GetValue(TableUtils.AddressColumn);
        return columnValue != null && ! columnValue.IsNull;
      }
    }

    public string AddressDefault {
      get {
        return TableUtils.AddressColumn.DefaultValue;
      }
    }
    
    public string City {
      get {
        return GetValue(TableUtils.CityColumn).ToString();
      }
      set {
        ColumnValue columnValue = new ColumnValue(value);
        SetValue(columnValue, TableUtils.CityColumn);
      }
    }
    
    public bool CitySpecified {
      get {
        ColumnValue columnValue = GetValue(TableUtils.CityColumn);
        return columnValue != null && ! columnValue.IsNull;
      }
    }

    public string CityDefault {
      get {
        return TableUtils.CityColumn.DefaultValue;
      }
    }
    
    public string Region {
      get {
        return GetValue(TableUtils.RegionColumn).ToString();
      }
      set {
        ColumnValue columnValue = new ColumnValue(value);
        SetValue(columnValue, TableUtils.RegionColumn);
      }
    }
    
    public bool RegionSpecified {
      get {
        ColumnValue columnValue = GetValue(TableUtils.RegionColumn);
        return columnValue != null && ! columnValue.IsNull;
      }
    }

    public string RegionDefault {
      get {
        return TableUtils.RegionColumn.DefaultValue;
      }
    }
    
    public string PostalCode {
      get {
        return GetValue(TableUtils.PostalCodeColumn).ToString();
      }
      set {
        ColumnValue columnValue = new ColumnValue(value);
        SetValue(columnValue, TableUtils.PostalCodeColumn);
      }
    }
    
    public bool PostalCodeSpecified {
      get {
        ColumnValue columnValue = GetValue(TableUtils.PostalCodeColumn);
        return columnValue != null && ! columnValue.IsNull;
      }
    }

    public string PostalCodeDefault {
      get {
        return TableUtils.PostalCodeColumn.DefaultValue;
      }
    }
    
    public string Country {
      get {
        return GetValue(TableUtils.CountryColumn).ToString();
      }
      set {
        ColumnValue columnValue = new ColumnValue(value);
        SetValue(columnValue, TableUtils.CountryColumn);
      }
    }
    
    public bool CountrySpecified {
      get {
        ColumnValue columnValue = GetValue(TableUtils.CountryColumn);
        return columnValue != null && ! columnValue.IsNull;
      }
    }

    public string CountryDefault {
      get {
        return TableUtils.CountryColumn.DefaultValue;
      }
    }
    
    /// <summary>
    /// The setter wraps a double only; the decimal and long setter methods above reach the same
    /// column through their own ColumnValue constructors.
    /// </summary>
    public double Latitude {
      get {
        return GetValue(TableUtils.LatitudeColumn).ToDouble();
      }
      set {
        ColumnValue columnValue = new ColumnValue(value);
        SetValue(columnValue, TableUtils.LatitudeColumn);
      }
    }
    
    public bool LatitudeSpecified {
      get {
        ColumnValue columnValue = GetValue(TableUtils.LatitudeColumn);
        return columnValue != null && ! columnValue.IsNull;
      }
    }

    public string LatitudeDefault {
      get {
        return TableUtils.LatitudeColumn.DefaultValue;
      }
    }
    
    public double Longitude {
      get {
        return GetValue(TableUtils.LongitudeColumn).ToDouble();
      }
      set {
        ColumnValue columnValue = new ColumnValue(value);
        SetValue(columnValue, TableUtils.LongitudeColumn);
      }
    }
    
    public bool LongitudeSpecified {
      get {
        ColumnValue columnValue = GetValue(TableUtils.LongitudeColumn);
        return columnValue != null && ! columnValue.IsNull;
      }
    }

    public string LongitudeDefault {
      get {
        return TableUtils.LongitudeColumn.DefaultValue;
      }
    }
    
    public string HomePhone {
      get {
        return GetValue(TableUtils.HomePhoneColumn).ToString();
      }
      set {
        ColumnValue columnValue = new ColumnValue(value);
        SetValue(columnValue, TableUtils.HomePhoneColumn);
      }
    }
    
    public bool HomePhoneSpecified {
      get {
        ColumnValue columnValue = GetValue(TableUtils.HomePhoneColumn);
        return columnValue != null && ! columnValue.IsNull;
      }
    }

    public string HomePhoneDefault {
      get {
        return TableUtils.HomePhoneColumn.DefaultValue;
      }
    }
    
    public string Extension {
      get {
        return GetValue(TableUtils.ExtensionColumn).ToString();
      }
      set {
        ColumnValue columnValue = new ColumnValue(value);
        SetValue(columnValue, TableUtils.ExtensionColumn);
      }
    }
    
    public bool ExtensionSpecified {
      get {
        ColumnValue columnValue = GetValue(TableUtils.ExtensionColumn);
        return columnValue != null && ! columnValue.IsNull;
      }
    }

    public string ExtensionDefault {
      get {
        return TableUtils.ExtensionColumn.DefaultValue;
      }
    }
    
    /// <summary>
    /// The property accepts an int, while the method overloads also take double, decimal, long or
    /// text for the same column.
    /// </summary>
    public int ReportsTo {
      get {
        return GetValue(TableUtils.ReportsToColumn).ToInt32();
      }
      set {
        ColumnValue columnValue = new ColumnValue(value);
        SetValue(columnValue, TableUtils.ReportsToColumn);
      }
    }
    
    public bool ReportsToSpecified {
      get {
        ColumnValue columnValue = GetValue(TableUtils.ReportsToColumn);
        return columnValue != null && ! columnValue.IsNull;
      }
    }

    public string ReportsToDefault {
      get {
        return TableUtils.ReportsToColumn.DefaultValue;
      }
    }
    
    public string Password {
      get {
        return GetValue(TableUtils.PasswordColumn).ToString();
      }
      set {
        ColumnValue columnValue = new ColumnValue(value);
        SetValue(columnValue, TableUtils.PasswordColumn);
      }
    }
    
    public bool PasswordSpecified {
      get {
        ColumnValue columnValue = GetValue(TableUtils.PasswordColumn);
        return columnValue != null && ! columnValue.IsNull;
      }
    }

    public string PasswordDefault {
      get {
        return TableUtils.PasswordColumn.DefaultValue;
      }
    }
    
    /// <summary>
    /// Reads through ToBinary and writes by wrapping the array, the same as GetPhotoFieldValue and
    /// the byte[] setter.
    /// </summary>
    public byte[] Photo {
      get {
        return GetValue(TableUtils.PhotoColumn).ToBinary();
      }
      set {
        ColumnValue columnValue = new ColumnValue(value);
        SetValue(columnValue, TableUtils.PhotoColumn);
      }
    }
    
    /// <summary>
    /// Checks the raw value for null before any conversion, so an unset photo reports false here.
    /// </summary>
    public bool PhotoSpecified {
      get {
        ColumnValue columnValue = GetValue(TableUtils.PhotoColumn);
        return columnValue != null && ! columnValue.IsNull;
      }
    }

    public string PhotoDefault {
      get {
        return TableUtils.PhotoColumn.DefaultValue;
      }
    }
    
    /// <summary>
    /// Plain text column: the getter uses ToString and the setter wraps the string without parsing.
    /// </summary>
    public string Notes {
      get {
        return GetValue(TableUtils.NotesColumn).ToString();
      }
      set {
        ColumnValue columnValue = new ColumnValue(value);
        SetValue(columnValue, TableUtils.NotesColumn);
      }
    }
    
    /// <summary>
    /// True only for a non-null ColumnValue that is not flagged null, like the other Specified
    /// checks.
    /// </summary>
    public bool NotesSpecified {
      get {
        ColumnValue columnValue = GetValue(TableUtils.NotesColumn);
        return columnValue != null && ! columnValue.IsNull;
      }
    }

    /// <summary>
    /// The declared default comes from the table descriptor as a string and does not reflect what
    /// this record holds.
    /// </summary>
    public string NotesDefault {
      get {
        return TableUtils.NotesColumn.DefaultValue;
      }
    }
    
    #endregion
    
    #region Private Members
    #endregion
  }
  #endregion
}
