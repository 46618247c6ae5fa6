using System;
using BaseClasses;
using BaseClasses.Data;
using RESTfulAPI.Data;
using RESTfulAPI.Business;

namespace RESTfulAPI.Business
{
	#region SalesRepRolesRecord
	
	/// <summary>
	/// The base class for the <see cref="SalesRepRolesRecord"/> class.
	/// </summary>
	/// <remarks>
	/// Provides the base class for all logical enhancement to the <see cref="SalesRepRolesRecord"/> class.
	/// </remarks>
	
	public class BaseSalesRepRolesRecord : PrimaryKeyRecord
	{
		/// <summary>
		/// The default constructor.
		/// </summary>
		protected BaseSalesRepRolesRecord() : base(TableUtils)
		{
			// Subscribing here ties the checks to every insert and update; a derived constructor
			// that skips this base constructor would bypass Validate_Inserting and
			// Validate_Updating.
			this.InsertingRecord += new BaseClasses.IRecordWithTriggerEvents.InsertingRecordEventHandler(SalesRepRolesRecord_InsertingRecord);
			this.UpdatingRecord += new BaseClasses.IRecordWithTriggerEvents.UpdatingRecordEventHandler(SalesRepRolesRecord_UpdatingRecord);
			this.ReadRecord += new BaseClasses.IRecordWithTriggerEvents.ReadRecordEventHandler(SalesRepRolesRecord_ReadRecord);
		}
	
		
		/// <summary>
		/// The constructor used to create an "original" record for use in optimistic concurrency.
		/// </summary>
		protected BaseSalesRepRolesRecord(PrimaryKeyRecord record) : base(record, TableUtils)
		{
		}
		
		/// <summary>
		/// Every record shares this single table instance, so column metadata such as defaults is
		/// read from one place rather than per record.
		/// </summary>
		public static readonly SalesRepRolesTable TableUtils = SalesRepRolesTable.Instance;
		
		/// <summary>
		/// This is the ReadRecord event handler. You can set the Cancel property of the incoming 
		/// EventArgs parameter to true to abort record retrieval. Additional information about 
		/// the record being read is available in the EventArgs parameter.
		/// Use of this event handler violates n-tier architecture.
		/// </summary>
		protected virtual void SalesRepRolesRecord_ReadRecord(object sender, System.EventArgs e)
		{
			// The cast throws InvalidCastException if any sender other than a SalesRepRolesRecord
			// raises the event, so the null check below only covers a null sender.
			SalesRepRolesRecord rec = (SalesRepRolesRecord)sender;
			
			if (rec != null && !rec.IsReadOnly)
			{
			}
		}
		
		/// <summary>
		/// This is the InsertingRecord event handler.  You can set the Cancel property of the incoming 
		/// EventArgs parameter to true to abort the record insert.  Additional information about the
		/// record being inserted is available in the EventArgs parameter.
		/// Use of this event handler violates n-tier architecture.
		/// </summary>
		protected virtual void SalesRepRolesRecord_InsertingRecord(object sender, System.ComponentModel.CancelEventArgs e)
		{
			SalesRepRolesRecord rec = (SalesRepRolesRecord)sender;
			// Validation runs before the read-only check, so an exception thrown here aborts the
			// insert even for read-only records.
			Validate_Inserting();
	
			if (rec != null && !rec.IsReadOnly)
			{
			}
		}
		
		/// <summary>
		/// This is the UpdatingRecord event handler.  You can set the Cancel property of the incoming 
		/// EventArgs parameter to true to abort the record update.  Additional information about the
		/// record being updated is available in the EventArgs parameter.
		/// Use of this event handler violates n-tier architecture.
		/// </summary>
		protected virtual void SalesRepRolesRecord_UpdatingRecord(object sender, System.ComponentModel.CancelEventArgs e)
		{
			SalesRepRolesRecord rec = (SalesRepRolesRecord)sender;
			// As with inserts, validation runs first and any exception stops the update before the
			// read-only branch is reached.
			Validate_Updating();
	
			if (rec != null && !rec.IsReadOnly)
			{
			}
		}
		#region Methods
		
		protected virtual void Validate_Inserting()
		{
		    // Messages are joined with CRLF; a non-empty result is thrown as one exception, so
		    // several failures surface together.
		    string validationMessage = "";
		
		    string errMsg = "";
		    string globalErrMsg = "";
		
		    if (globalErrMsg.Equals(""))
		        globalErrMsg = "";
		
		    // A message equal to "true" in any letter case counts as a pass, so a check that
		    // returns "True" adds nothing.
		    if (!errMsg.Equals("") && errMsg.ToLower() != "true")
		        validationMessage += errMsg + "\r\n";
		
		    if (!validationMessage.Equals(""))
		        throw new System.Exception(validationMessage);
		
		}
		
		protected virtual void Validate_Updating()
		{
		    string validationMessage = "";
		
		    string errMsg = "";
		    string globalErrMsg = "";
		
		    if (globalErrMsg.Equals(""))
		        globalErrMsg = "";
		
		    if (!errMsg.Equals("") && errMsg.ToLower() != "true")
		        validationMessage += errMsg + "\r\n";
		
		    if (!validationMessage.Equals(""))
		        throw new System.Exception(validationMessage);
		}
		
		/// <summary>
		/// A non-empty format is applied through the formula utilities; else the result is the raw
		/// ToString of the evaluated value.
		/// </summary>
		public virtual string EvaluateFormula(string formula
				, BaseClasses.Data.BaseRecord dataSourceForEvaluate
				, string format)
		{
			BaseFormulaEvaluator eval = new BaseFormulaEvaluator();
			eval.DataSource = dataSourceForEvaluate;
			object evalResult = eval.Evaluate(formula);
			// A null evaluation result becomes an empty string, so callers never receive null.
			if (evalResult == null)
				return "";
			if (!String.IsNullOrEmpty(format))
				return RESTfulAPI.Data.BaseFormulaUtilsGEN.Format(evalResult, format);
			return evalResult.ToString();
		}
		
        
        
		public ColumnValue GetSalesRepIdValue()
		{
			return GetValue(TableUtils.SalesRepIdColumn);
		}
		
		public int GetSalesRepIdFieldValue()
		{
			// Reading an unset column converts through ToInt32; check SalesRepIdSpecified first to
			// tell a missing value from a real one.
			return GetValue(TableUtils.SalesRepIdColumn).ToInt32();
		}
		
		public void SetSalesRepIdFieldValue(ColumnValue val)
		{
			SetValue(val, TableUtils.SalesRepIdColumn);
		}
		
		public void SetSalesRepIdFieldValue(string val)
		{
			SetString(val, TableUtils.SalesRepIdColumn);
		}
		
		/// <summary>
		/// Double, decimal and long overloads all wrap the value in a ColumnValue, leaving any
		/// narrowing to int to the column layer.
		/// </summary>
		public void SetSalesRepIdFieldValue(double val)
		{
			ColumnValue cv = new ColumnValue(val);
			SetValue(cv, TableUtils.SalesRepIdColumn);
		}
		
		public void SetSalesRepIdFieldValue(decimal val)
		{
			ColumnValue cv = new ColumnValue(val);
			SetValue(cv, TableUtils.SalesRepIdColumn);
		}
		
		public void SetSalesRepIdFieldValue(long val)
		{
			ColumnValue cv = new ColumnValue(val);
			SetValue(cv, TableUtils.SalesRepIdColumn);
		}
		
        
        
		public ColumnValue GetRoleIdValue()
		{
			return GetValue(TableUtils.RoleIdColumn);
		}
		
		public int GetRoleIdFieldValue()
		{
			// Same conversion as the rep id; use RoleIdSpecified to tell a missing value from a
			// real one.
			return GetValue(TableUtils.RoleIdColumn).ToInt32();
		}
		
		public void SetRoleIdFieldValue(ColumnValue val)
		{
			SetValue(val, TableUtils.RoleIdColumn);
		}
		
		public void SetRoleIdFieldValue(string val)
		{
			SetString(val, TableUtils.RoleIdColumn);
		}
		
		public void SetRoleIdFieldValue(double val)
		{
			ColumnValue cv = new ColumnValue(val);
			SetValue(cv, TableUtils.RoleIdColumn);
		}
		
		public void SetRoleIdFieldValue(decimal val)
		{
			ColumnValue cv = new ColumnValue(val);
			SetValue(cv, TableUtils.RoleIdColumn);
		}
		
		public void SetRoleIdFieldValue(long val)
		{
			ColumnValue cv = new ColumnValue(val);
			SetValue(cv, TableUtils.RoleIdColumn);
		}
		#endregion

		#region Public Properties
		
		public int SalesRepId
		{
			get
			{
				return GetValue(TableUtils.SalesRepIdColumn).ToInt32();
			}
			set
			{
				ColumnValue cv = new ColumnValue(value);
				SetValue(cv, TableUtils.SalesRepIdColumn);
			}
		}

		public bool SalesRepIdSpecified
		{
			get
			{
				ColumnValue val = GetValue(TableUtils.SalesRepIdColumn);
				
				// Both a null ColumnValue and one holding a database null count as not specified.
				if (val == null || val.IsNull)
					return false;
				
				return true;
			}
		}

		public string SalesRepIdDefault
		{
			get
			{
				// The default is returned as the column's declared string, not converted to int.
				return TableUtils.SalesRepIdColumn.DefaultValue;
			}
		}

		public int RoleId
		{
			get
			{
				return GetValue(TableUtils.RoleIdColumn).ToInt32();
			}
			set
			{
				ColumnValue cv = new ColumnValue(value);
				SetValue(cv, TableUtils.RoleIdColumn);
			}
		}

		public bool RoleIdSpecified
		{
			get
			{
				ColumnValue val = GetValue(TableUtils.RoleIdColumn);
				
				if (val == null || val.IsNull)
					return false;
				
				return true;
			}
		}

		public string RoleIdDefault
		{
			get
			{
				return TableUtils.RoleIdColumn.DefaultValue;
			}
		}
		#endregion
	}
	#endregion
}
