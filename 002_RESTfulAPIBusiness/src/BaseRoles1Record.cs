/*
 * Defines a record for a roles table holding an integer role id and a string role name, bound to
 * the shared Roles1Table instance. Typed getters, setters and properties read and write values
 * through that table's column objects. The parameterless constructor wires insert, update and read
 * events to handlers that run the validation hooks. A formula helper evaluates expressions against
 * a supplied record.
 */
using System;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.ComponentModel;
using System.Data.Common;

using BaseClasses;
using BaseClasses.Data;
using BaseClasses.Data.SqlProvider;

using RESTfulAPI.Data;
namespace RESTfulAPI.Business
{
// Base class for the Roles1Record class.
public class BaseRoles1Record : PrimaryKeyRecord
{

/// <summary>
/// Shared by every instance and passed to both base constructors, so all column lookups below
/// resolve against this one table object.
/// </summary>
public static readonly Roles1Table TableUtils = Roles1Table.Instance;

// Constructors
    
    protected BaseRoles1Record() : base(TableUtils)
    {
      // Only this constructor subscribes the handlers, so a record built by the copying
      // constructor below gets no insert, update or read handling from this class.
      InsertingRecord += new InsertingRecordEventHandler(Roles1Record_InsertingRecord);
      UpdatingRecord += new UpdatingRecordEventHandler(Roles1Record_UpdatingRecord);
        
      ReadRecord += new ReadRecordEventHandler(Roles1Record_ReadRecord);
    }
    
    protected BaseRoles1Record(PrimaryKeyRecord record) : base (record, TableUtils)
    {
    
    }
    

// Event Handlers
	
    
    protected virtual void Roles1Record_ReadRecord(object sender, EventArgs e)
    {
        // The cast throws if the sender is some other type, while a null sender passes through and
        // is caught by the check below.
        Roles1Record rec = (Roles1Record)sender;
        
        if(rec == null || rec.IsReadOnly)
            return;
        
    }
    
	
    
    protected virtual void Roles1Record_InsertingRecord(object sender, System.ComponentModel.CancelEventArgs e)
    {
        Roles1Record rec = (Roles1Record)sender;
        
        // Validation runs before the null and read-only check, so it also applies to read-only
        // records and can abort the insert by throwing.
        Validate_Inserting();
        
        if(rec == null || rec.IsReadOnly)
            return;
        
    }
    
    
    protected virtual void Roles1Record_UpdatingRecord(object sender, System.ComponentModel.CancelEventArgs e)
    {
        Roles1Record rec = (Roles1Record)sender;
        
        // As on insert, validation comes before the read-only check, and an exception here stops
        // the update.
        Validate_Updating();
        
        if(rec == null || rec.IsReadOnly)
            return;
        
    }
    

// Validation Methods
    
    protected virtual void Validate_Inserting()
    {
        string message = "";
        string errorMessage = "";

        string requiredFieldErrorMessage = "";
        bool columnValueMatch;
        
        if(requiredFieldErrorMessage == "")
            requiredFieldErrorMessage = "";
        // An empty error message, or the text true in any letter case, counts as a match; any
        // other text is collected with a CRLF separator.
        columnValueMatch = (errorMessage == "" || errorMessage.ToLower() == "true");
        if (!columnValueMatch)
            message += errorMessage + "\r\n";
        // All collected text is raised as one plain Exception, which the inserting and updating
        // handlers let propagate.
        if (message != "")
            throw new Exception(message);
        
    }
    
    
    protected virtual void Validate_Updating()
    {
        string message = "";
        string errorMessage = "";

        string requiredFieldErrorMessage = "";
        bool columnValueMatch;
        
        if(requiredFieldErrorMessage == "")
            requiredFieldErrorMessage = "";
        columnValueMatch = (errorMessage == "" || errorMessage.ToLower() == "true");
        if (!columnValueMatch)
            message += errorMessage + "\r\n";
        if (message != "")
            throw new Exception(message);
        
    }

// Formula feature
		
    public virtual string EvaluateFormula(string formula, BaseClasses.Data.BaseRecord dataSourceForEvaluate, string format)
    {
      RESTfulAPI.Data.BaseFormulaEvaluator eval = new RESTfulAPI.Data.BaseFormulaEvaluator();
      eval.DataSource = dataSourceForEvaluate;
      // The evaluator reads column values from the record passed in, which need not be this one.
      object value = eval.Evaluate(formula);
      // A null result becomes an empty string; otherwise a non-empty format is applied by the
      // formatter, and a null or empty format falls back to ToString.
      if(value == null) return "";
      if(!String.IsNullOrEmpty(format)) return RESTfulAPI.Data.BaseFormulaUtilsGEN.Format(value, format);
      return value.ToString();
    }
    

// Functions to convert record to primitive value datatype
		
        
   	public BaseClasses.Data.ColumnValue GetRoleIdValue()
    {
        return GetValue(TableUtils.RoleIdColumn);
    }
    
    public int GetRoleIdFieldValue()
    {
        // Reads the same column as GetRoleIdValue, converted to an int for callers that want the
        // primitive.
        return GetValue(TableUtils.RoleIdColumn).ToInt32();
    }
    
        
   	public BaseClasses.Data.ColumnValue GetRoleNameValue()
    {
        return GetValue(TableUtils.RoleNameColumn);
    }
    
    public string GetRoleNameFieldValue()
    {
        return GetValue(TableUtils.RoleNameColumn).ToString();
    }
        

    public void SetRoleNameFieldValue(BaseClasses.Data.ColumnValue val)
    {
        SetValue(val, TableUtils.RoleNameColumn);
    }
    
    /// <summary>
    /// Wraps the string in a ColumnValue so it takes the same SetValue path as the overload above.
    /// </summary>
    public void SetRoleNameFieldValue(string val)
    {
	BaseClasses.Data.ColumnValue cv = new BaseClasses.Data.ColumnValue(val);
        SetValue(cv, TableUtils.RoleNameColumn);
    }
        
  #region Public Properties
   
    
    // RoleId

    public int RoleId
    {
        get
        {
            return GetValue(TableUtils.RoleIdColumn).ToInt32();
        }
        set
        {
	    BaseClasses.Data.ColumnValue cv = new BaseClasses.Data.ColumnValue(value);
            SetValue(cv, TableUtils.RoleIdColumn);
        }
    }
        
    public bool RoleIdSpecified
    {
        get
        {
            BaseClasses.Data.ColumnValue val = GetValue(TableUtils.RoleIdColumn);
            // True only when a value object exists and it is not marked null.
            return val != null && !val.IsNull;
        }       
    }
    
    public string RoleIdDefault
    {
        get
        {
            // Returns the column's declared default as text, not the record's current value.
            return TableUtils.RoleIdColumn.DefaultValue;
        }       
    }
    
    
    // RoleName

    public string RoleName
    {
        get
        {
            return GetValue(TableUtils.RoleNameColumn).ToString();
        }
        set
        {
	    BaseClasses.Data.ColumnValue cv = new BaseClasses.Data.ColumnValue(value);
            SetValue(cv, TableUtils.RoleNameColumn);
        }
    }
        
    public bool RoleNameSpecified
    {
        get
        {
            BaseClasses.Data.ColumnValue val = GetValue(TableUtils.RoleNameColumn);
            return val != null && !val.IsNull;
        }       
    }
    
    public string RoleNameDefault
    {
        get
        {
            return TableUtils.RoleNameColumn.DefaultValue;
        }       
    }
    

 
  #endregion


} // End of BaseRoles1Record

}
