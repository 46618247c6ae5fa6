/*
 * Maps one row of the Shippers table, with its ShipperID, CompanyName and Phone columns, onto a
 * record object built on PrimaryKeyRecord. Every accessor reads or writes through GetValue and
 * SetValue. Each call passes a column object taken from the static TableUtils, so all instances
 * address the same table metadata. The parameterless constructor subscribes handlers for the read,
 * inserting and updating events. The inserting and updating handlers call Validate_Inserting and
 * Validate_Updating, and derived classes can override these virtual handlers and validators.
 */
using System;
using System.Data;
using System.Data.Common;

using BaseClasses;
using BaseClasses.Data;
using BaseClasses.Data.SqlProvider;
using BaseClasses.Collections;
using RESTfulAPI.Data;

namespace RESTfulAPI.Business
{
    /// <summary>
    /// The generated base class for the <see cref="ShippersRecord"/> object.
    /// </summary>
    /// <remarks>
    /// To customize, derive from this class and use that as the base class for
    /// <see cref="ShippersRecord"/>.
    /// </remarks>
    public class BaseShippersRecord : PrimaryKeyRecord
    {
        
      #region Constructors
      
        /// <summary>
        /// Only this constructor subscribes the three event handlers. ShippersRecord's own
        /// constructor chains here, so every record built with new ShippersRecord() has them
        /// attached.
        /// </summary>
        protected BaseShippersRecord() : base(TableUtils)
        {
                    this.InsertingRecord += new IRecordWithTriggerEvents.InsertingRecordEventHandler(ShippersRecord_InsertingRecord);
          this.UpdatingRecord += new IRecordWithTriggerEvents.UpdatingRecordEventHandler(ShippersRecord_UpdatingRecord);
          this.ReadRecord += new IRecordWithTriggerEvents.ReadRecordEventHandler(ShippersRecord_ReadRecord);
        }
        
        /// <summary>
        /// Copies from an existing record but attaches no event handlers, so records built this way
        /// do not run the validation that the inserting and updating handlers call.
        /// </summary>
        protected BaseShippersRecord(PrimaryKeyRecord record) : base(record, TableUtils)
        {
        }
        
      #endregion


      #region Public Static Fields
      
        /// <summary>
        /// Being static and readonly, it is set once before any instance exists, which lets both
        /// constructors pass it to the base class; it holds the ShippersTable singleton shared by
        /// every record.
        /// </summary>
        public static readonly ShippersTable TableUtils = ShippersTable.Instance;

      #endregion
      
      #region Event handlers
      
        protected virtual void ShippersRecord_ReadRecord(object sender, EventArgs e)
        {
          // The cast throws InvalidCastException for a sender of another type, while a null sender
          // passes through as null, which the test below checks.
          ShippersRecord record = (ShippersRecord)sender;

          if (record != null && ! record.IsReadOnly)
          {    
          }
        }
        
        protected virtual void ShippersRecord_InsertingRecord(object sender, System.ComponentModel.CancelEventArgs e)
        {
          ShippersRecord record = (ShippersRecord)sender;
          
          // Validation runs before the null and read-only checks, so it applies even when the
          // sender is null or read-only; an exception thrown by it propagates out of this handler
          // to whoever raised the event.
          this.Validate_Inserting();

          if (record != null && ! record.IsReadOnly)
          {    
          }
        }
        
        protected virtual void ShippersRecord_UpdatingRecord(object sender, System.ComponentModel.CancelEventArgs e)
        {
          ShippersRecord record = (ShippersRecord)sender;
          
          // As in the inserting handler, validation comes first and any exception it throws is not
          // caught here.
          this.Validate_Updating();

          if (record != null && ! record.IsReadOnly)
          {    
          }
        }
        
      #endregion
      
      #region Validation Functions
        
        
        protected virtual void Validate_Inserting()
        {
          string errorMessage = "";
          string validationResult = "";
          string prepopulatedValue = "";
              
          if (prepopulatedValue == "")
          {
            prepopulatedValue = "";                
          }
                

          // A result counts as passing when it is empty or equals true in any casing, such as
          // "True"; anything else is appended with a CRLF so several messages can be joined.
          if (validationResult != "" && validationResult.ToLower() != "true")
          {
            errorMessage += validationResult + "\r\n";
          }
          
          if (errorMessage != "") 
          {
            // All collected messages surface together in one plain Exception.
            throw new System.Exception(errorMessage);
          }
        }
        
        protected virtual void Validate_Updating()
        {
          string errorMessage = "";
          string validationResult = "";
          string prepopulatedValue = "";
              
          if (prepopulatedValue == "")
          {
            prepopulatedValue = "";                
          }
                

          if (validationResult != "" && validationResult.ToLower() != "true")
          {
            errorMessage += validationResult + "\r\n";
          }
          
          if (errorMessage != "") 
          {
            throw new System.Exception(errorMessage);
          }
        }
      #endregion
      
      #region DB Functions      
      
        /// <summary>
        /// A fresh evaluator per call, so no state carries between formulas; a non-empty format is
        /// applied. A null result becomes an empty string.
        /// </summary>
        public virtual string EvaluateFormula(string formula, BaseRecord dataSourceForEvaluate, string format)
        {
          RESTfulAPI.Data.BaseFormulaEvaluator evaluator = new RESTfulAPI.Data.BaseFormulaEvaluator();
  
          evaluator.DataSource = dataSourceForEvaluate;
          
          object result = evaluator.Evaluate(formula);
          
          // With an empty or null format the result's own ToString is returned, for example a
          // numeric result of 12.5 gives "12.5" in the current culture; a non-empty format routes
          // through BaseFormulaUtilsGEN.Format instead.
          if (result == null)
            return "";
          else if (!String.IsNullOrEmpty(format))
            return RESTfulAPI.Data.BaseFormulaUtilsGEN.Format(result, format);
          else
            return result.ToString();
        }
        
      #endregion            
      
      #region Column Value Accessors 
      
        public  ColumnValue GetShipperIDValue()
        {
          return this.GetValue(TableUtils.ShipperIDColumn);
        }
        
        
        /// <summary>
        /// Converts through ToInt32; what a null column yields is decided by ColumnValue, not here,
        /// so check ShipperIDSpecified first when the value may be missing.
        /// </summary>
        public int GetShipperIDFieldValue()
        {
          return this.GetValue(TableUtils.ShipperIDColumn).ToInt32();
        }     
      
        public  ColumnValue GetCompanyNameValue()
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
        /// Wraps the string in a new ColumnValue and then makes the same SetValue call as the
        /// ColumnValue overload.
        /// </summary>
        public void SetCompanyNameFieldValue(string val)
        {
          ColumnValue v = new ColumnValue(val);
          this.SetValue(v, TableUtils.CompanyNameColumn);
        }
      
        public  ColumnValue GetPhoneValue()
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
          ColumnValue v = new ColumnValue(val);
          this.SetValue(v, TableUtils.PhoneColumn);
        }
      #endregion
            
      #region Public Properties

        /// <summary>
        /// Reads and writes the same column as GetShipperIDFieldValue; the setter wraps the int in
        /// a new ColumnValue before storing it.
        /// </summary>
        public int ShipperID
        {
          get
          {
            return this.GetValue(TableUtils.ShipperIDColumn).ToInt32();                     
          }
          set
          {
            ColumnValue val = new ColumnValue(value);
            this.SetValue(val, TableUtils.ShipperIDColumn);
          }
        }

        
        /// <summary>
        /// True only when a value object exists and is not a database null; the Specified
        /// properties for the other two columns use the same test.
        /// </summary>
        public bool ShipperIDSpecified
        {
          get
          {
            ColumnValue val = this.GetValue(TableUtils.ShipperIDColumn);
            return ( val != null && !val.IsNull );
          }
        }

        
        /// <summary>
        /// Returns the column's DefaultValue string from the shared table metadata, not anything
        /// stored in this record.
        /// </summary>
        public string ShipperIDDefault
        {
          get
          { 
            return TableUtils.ShipperIDColumn.DefaultValue;
          }
        }
 

        /// <summary>
        /// Takes the same path as GetCompanyNameFieldValue and the string overload of
        /// SetCompanyNameFieldValue.
        /// </summary>
        public string CompanyName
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
        
        
        public bool CompanyNameSpecified
        {
          get
          {
            ColumnValue val = this.GetValue(TableUtils.CompanyNameColumn);
            return ( val != null && !val.IsNull );
          }
        }
        
        
        public string CompanyNameDefault
        {
          get
          { 
            return TableUtils.CompanyNameColumn.DefaultValue;
          }
        }

        /// <summary>
        /// Takes the same path as GetPhoneFieldValue and the string overload of SetPhoneFieldValue.
        /// </summary>
        public string Phone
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
        
        
        public bool PhoneSpecified
        {
          get
          {
            ColumnValue val = this.GetValue(TableUtils.PhoneColumn);
            return ( val != null && !val.IsNull );
          }
        }
        
        
        /// <summary>
        /// Like the other Default properties, this comes from the table metadata and is the same
        /// for every record.
        /// </summary>
        public string PhoneDefault
        {
          get
          { 
            return TableUtils.PhoneColumn.DefaultValue;
          }
        }
 

      #endregion

    }
}
