#region ProductsRecord_special
using System;
using BaseClasses.Data; 

#endregion

namespace RESTfulAPI.Business {
	#region ProductsRecord
	/// <summary>
    /// The base class for the ProductsRecord class that
	/// implements all data operations and properties for that class.
	/// Represents a record of the Products table.
    /// You can add methods, properties or override methods in the derived class, to customize data access and validation.
	/// </summary>
	public class BaseProductsRecord : PrimaryKeyRecord
	{
		// Constructor A		
		protected BaseProductsRecord() : base(TableUtils) {
			// Trigger handlers are wired only in this constructor; a record built through the copy
			// constructor below does not subscribe to the inserting, updating or read events.
			this.InsertingRecord += new BaseClasses.IRecordWithTriggerEvents.InsertingRecordEventHandler(ProductsRecord_InsertingRecord);
			this.UpdatingRecord += new BaseClasses.IRecordWithTriggerEvents.UpdatingRecordEventHandler(ProductsRecord_UpdatingRecord);
			this.ReadRecord += new BaseClasses.IRecordWithTriggerEvents.ReadRecordEventHandler(ProductsRecord_ReadRecord);
		}			
		// Constructor B		
		protected BaseProductsRecord(PrimaryKeyRecord record) : base(record, TableUtils) {}
		
		// this event is called every time a new record is loaded. Currently, this is supported only by Dataset data sources which will be deprecated.
		protected virtual void ProductsRecord_ReadRecord(object sender, EventArgs e) {
			// The cast throws if the sender is not a ProductsRecord, so the null check on the next
			// line only covers a null sender.
			ProductsRecord rec = (ProductsRecord)sender;
			if (rec == null || rec.IsReadOnly) { return; }
			#region ProductsRecord_ReadRecord_method
			#endregion // ProductsRecord_ReadRecord_method
		}

        /// <summary>
        /// Validation runs before the read-only check, so a read-only record is still validated and
        /// can still throw on insert.
        /// </summary>
        protected virtual void ProductsRecord_InsertingRecord(object sender, System.ComponentModel.CancelEventArgs e) {
            ProductsRecord rec = (ProductsRecord)sender;
			// Validation looks at this record, not at the sender, so a handler raised for another
			// record validates the wrong one.
			Validate_Inserting();
			if (rec == null || rec.IsReadOnly) { return; }
			#region ProductsRecord_InsertingRecord_method
			#endregion // ProductsRecord_InsertingRecord_method
		}

      /// <summary>
      /// Same order as the insert handler: validate first, then leave early for a null or read-only
      /// record.
      /// </summary>
      protected virtual void ProductsRecord_UpdatingRecord(object sender, System.ComponentModel.CancelEventArgs e) {
            ProductsRecord rec = (ProductsRecord)sender;
			Validate_Updating();
			if (rec == null || rec.IsReadOnly) { return; }
			#region ProductsRecord_UpdatingRecord_method
			#endregion // ProductsRecord_UpdatingRecord_method
		}

		
		/// <summary>
		/// Validation routines
		/// Exceptions with the messages from the strings message1 and message2 are thrown if the functions return false.
		/// </summary>
		protected virtual void Validate_Inserting() {
			
			// Messages gathered from failed checks are joined here, each followed by CRLF; an
			// empty result means the record passes.
			String validateReturnMsg = "";
			String message1 = "";
			String message2 = "";
			
			// With message2 empty this is always false, and the reset that follows leaves message2
			// empty, so this check never adds to the result.
			bool validateReturn = (message2 != "");
			if (!validateReturn) message2 = "";
			
			// A check passes when its message is empty or reads "true" in any case; any other text
			// is taken as the failure message.
			validateReturn = (message1 == "") || (message1.ToLower() == "true");
			if (!validateReturn) validateReturnMsg = validateReturnMsg + message1 + "\r\n";
						
			// All failures are raised together in one exception, so the caller sees every message
			// at once rather than only the first.
			if (validateReturnMsg != "") 
				throw new Exception(validateReturnMsg);
		}
		
		/// <summary>
		/// Validation routines
		/// Exceptions with the messages from the strings message1 and message2 are thrown if the functions return false.
		/// </summary>
		protected virtual void Validate_Updating() {
			
			// Same accumulation as on insert; the update path keeps its own copy so the two rule
			// sets can differ.
			String validateReturnMsg = "";
			String message1 = "";
			String message2 = "";
			
			// As on insert, an empty message2 makes this always false and leaves message2 empty.
			bool validateReturn = (message2 != "");
			if (!validateReturn) message2 = "";
			
			// Empty or "true" counts as a pass; other text is appended to the failure list
			// followed by CRLF.
			validateReturn = (message1 == "") || (message1.ToLower() == "true");
			if (!validateReturn) validateReturnMsg = validateReturnMsg + message1 + "\r\n";
						
			// A non-empty list means at least one check failed, and the exception text holds every
			// failure line.
			if (validateReturnMsg != "") 
				throw new Exception(validateReturnMsg);
		}
		
		
        /// <summary>
        /// A non-empty format is applied; else the result is the plain ToString of whatever the
        /// evaluator returns.
        /// </summary>
        public virtual string EvaluateFormula(string formula, BaseRecord dataSourceForEvaluate, string format) {
            // A new evaluator is built on each call, so no state carries over between formulas.
            RESTfulAPI.Data.BaseFormulaEvaluator eval = new RESTfulAPI.Data.BaseFormulaEvaluator();
            // Field names in the formula resolve against the record passed in, which need not be
            // this record.
            eval.DataSource = dataSourceForEvaluate;
            
            object value = eval.Evaluate(formula);
            // A null result is returned as an empty string, so callers cannot tell a null result
            // from an empty one.
            if (value == null) return "";
            if (!String.IsNullOrEmpty(format)) return RESTfulAPI.Data.BaseFormulaUtilsGEN.Format(value, format);
            return value.ToString();
        }
        
	
		/// <summary>
		/// This function gets the ColumnValue for the record's SetProductID field.
		/// </summary>
		public BaseClasses.Data.ColumnValue GetProductIDValue() {
			// This returns the raw ColumnValue, so the caller can check IsNull before converting
			// it.
			return this.GetValue(TableUtils.ProductIDColumn);
		}

		/// <summary>	
		/// This function gets the value for ProductID field for this record.
		/// </summary>
		public int GetProductIDFieldValue() {
			// The conversion runs straight away, so a null column yields whatever ToInt32 gives
			// for null, not an error from this method.
			return this.GetValue(TableUtils.ProductIDColumn).ToInt32();
		}
		
		/// <summary>
		/// This function gets the ColumnValue for the record's SetProductName field.
		/// </summary>
		public BaseClasses.Data.ColumnValue GetProductNameValue() {
			return this.GetValue(TableUtils.ProductNameColumn);
		}

		/// <summary>	
		/// This function gets the value for ProductName field for this record.
		/// </summary>
		public string GetProductNameFieldValue() {
			// Unlike the raw getter, this converts at once, so a null column cannot be told apart
			// from an empty one here.
			return this.GetValue(TableUtils.ProductNameColumn).ToString();
		}

		/// <summary>
		/// This function sets the value for ProductName field for this record.
		/// </summary>
		public void SetProductNameFieldValue(BaseClasses.Data.ColumnValue val) {
			this.SetValue(val, TableUtils.ProductNameColumn);
		}
		
		/// <summary>
		/// This function sets the value for ProductName field for this record.
		/// </summary>
		public void SetProductNameFieldValue(string val) {
			// Strings are wrapped directly as a ColumnValue; the numeric fields parse strings
			// through SetString instead.
			BaseClasses.Data.ColumnValue newVal = new BaseClasses.Data.ColumnValue(val);
			this.SetValue(newVal, TableUtils.ProductNameColumn);
		}
		
		/// <summary>
		/// This function gets the ColumnValue for the record's SetSupplierID field.
		/// </summary>
		public BaseClasses.Data.ColumnValue GetSupplierIDValue() {
			return this.GetValue(TableUtils.SupplierIDColumn);
		}

		/// <summary>	
		/// This function gets the value for SupplierID field for this record.
		/// </summary>
		public int GetSupplierIDFieldValue() {
			return this.GetValue(TableUtils.SupplierIDColumn).ToInt32();
		}

		/// <summary>
		/// This function sets the value for SupplierID field for this record.
		/// </summary>
		public void SetSupplierIDFieldValue(BaseClasses.Data.ColumnValue val) {
			this.SetValue(val, TableUtils.SupplierIDColumn);
		}
		
		/// <summary>
		/// This function sets the value for SupplierID field for this record.
		/// </summary>
		public void SetSupplierIDFieldValue(string val) {
			// SetString converts the text to the column's type, which differs from wrapping it as
			// a ColumnValue.
			this.SetString(val, TableUtils.SupplierIDColumn);
		}
		
		/// <summary>
		/// This function sets the value for SupplierID field for this record.
		/// </summary>
		public void SetSupplierIDFieldValue(double val) {
			// The double, decimal and long overloads all store into the int column, so the range
			// and rounding follow the column conversion.
			BaseClasses.Data.ColumnValue newVal = new BaseClasses.Data.ColumnValue(val);
			this.SetValue(newVal, TableUtils.SupplierIDColumn);
		}
		
		/// <summary>
		/// This function sets the value for SupplierID field for this record.
		/// </summary>
		public void SetSupplierIDFieldValue(decimal val) {
			BaseClasses.Data.ColumnValue newVal = new BaseClasses.Data.ColumnValue(val);
			this.SetValue(newVal, TableUtils.SupplierIDColumn);
		}
		
		/// <summary>
		/// This function sets the value for SupplierID field for this record.
		/// </summary>
		public void SetSupplierIDFieldValue(long val) {
			BaseClasses.Data.ColumnValue newVal = new BaseClasses.Data.ColumnValue(val);
			this.SetValue(newVal, TableUtils.SupplierIDColumn);
		}
		
		/// <summary>
		/// This function gets the ColumnValue for the record's SetCategoryID field.
		/// </summary>
		public BaseClasses.Data.ColumnValue GetCategoryIDValue() {
			return this.GetValue(TableUtils.CategoryIDColumn);
		}

		/// <summary>	
		/// This function gets the value for CategoryID field for this record.
		/// </summary>
		public int GetCategoryIDFieldValue() {
			return this.GetValue(TableUtils.CategoryIDColumn).ToInt32();
		}

		/// <summary>
		/// This function sets the value for CategoryID field for this record.
		/// </summary>
		public void SetCategoryIDFieldValue(BaseClasses.Data.ColumnValue val) {
			this.SetValue(val, TableUtils.CategoryIDColumn);
		}
		
		/// <summary>
		/// This function sets the value for CategoryID field for this record.
		/// </summary>
		public void SetCategoryIDFieldValue(string val) {
			// The text is parsed according to the column's type, as for SupplierID.
			this.SetString(val, TableUtils.CategoryIDColumn);
		}
		
		/// <summary>
		/// This function sets the value for CategoryID field for this record.
		/// </summary>
		public void SetCategoryIDFieldValue(double val) {
			// Any numeric type is accepted, although the getter reads the column back as int.
			BaseClasses.Data.ColumnValue newVal = new BaseClasses.Data.ColumnValue(val);
			this.SetValue(newVal, TableUtils.CategoryIDColumn);
		}
		
		/// <summary>
		/// This function sets the value for CategoryID field for this record.
		/// </summary>
		public void SetCategoryIDFieldValue(decimal val) {
			BaseClasses.Data.ColumnValue newVal = new BaseClasses.Data.ColumnValue(val);
			this.SetValue(newVal, TableUtils.CategoryIDColumn);
		}
		
		/// <summary>
		/// This function sets the value for CategoryID field for this record.
		/// </summary>
		public void SetCategoryIDFieldValue(long val) {
			BaseClasses.Data.ColumnValue newVal = new BaseClasses.Data.ColumnValue(val);
			this.SetValue(newVal, TableUtils.CategoryIDColumn);
		}
		
		/// <summary>
		/// This function gets the ColumnValue for the record's SetQuantityPerUnit field.
		/// </summary>
		public BaseClasses.Data.ColumnValue GetQuantityPerUnitValue() {
			return this.GetValue(TableUtils.QuantityPerUnitColumn);
		}

		/// <summary>	
		/// This function gets the value for QuantityPerUnit field for this record.
		/// </summary>
		public string GetQuantityPerUnitFieldValue() {
			return this.GetValue(TableUtils.QuantityPerUnitColumn).ToString();
		}

		/// <summary>
		/// This function sets the value for QuantityPerUnit field for this record.
		/// </summary>
		public void SetQuantityPerUnitFieldValue(BaseClasses.Data.ColumnValue val) {
			this.SetValue(val, TableUtils.QuantityPerUnitColumn);
		}
		
		/// <summary>
		/// This function sets the value for QuantityPerUnit field for this record.
		/// </summary>
		public void SetQuantityPerUnitFieldValue(string val) {
			// QuantityPerUnit is text, so the string is wrapped as it stands rather than parsed
			// through SetString.
			BaseClasses.Data.ColumnValue newVal = new BaseClasses.Data.ColumnValue(val);
			this.SetValue(newVal, TableUtils.QuantityPerUnitColumn);
		}
		
		/// <summary>
		/// This function gets the ColumnValue for the record's SetUnitPrice field.
		/// </summary>
		public BaseClasses.Data.ColumnValue GetUnitPriceValue() {
			return this.GetValue(TableUtils.UnitPriceColumn);
		}

		/// <summary>	
		/// This function gets the value for UnitPrice field for this record.
		/// </summary>
		public decimal GetUnitPriceFieldValue() {
			// The price is read as decimal, which avoids the binary rounding a double would bring.
			return this.GetValue(TableUtils.UnitPriceColumn).ToDecimal();
		}

		/// <summary>
		/// This function sets the value for UnitPrice field for this record.
		/// </summary>
		public void SetUnitPriceFieldValue(BaseClasses.Data.ColumnValue val) {
			this.SetValue(val, TableUtils.UnitPriceColumn);
		}
		
		/// <summary>
		/// This function sets the value for UnitPrice field for this record.
		/// </summary>
		public void SetUnitPriceFieldValue(string val) {
			// A price given as text is converted by SetString according to the column type.
			this.SetString(val, TableUtils.UnitPriceColumn);
		}
		
		/// <summary>
		/// This function sets the value for UnitPrice field for this record.
		/// </summary>
		public void SetUnitPriceFieldValue(double val) {
			// A double goes into the decimal price column, so any binary rounding in the double
			// carries into the stored price.
			BaseClasses.Data.ColumnValue newVal = new BaseClasses.Data.ColumnValue(val);
			this.SetValue(newVal, TableUtils.UnitPriceColumn);
		}
		
		/// <summary>
		/// This function sets the value for UnitPrice field for this record.
		/// </summary>
		public void SetUnitPriceFieldValue(decimal val) {
			BaseClasses.Data.ColumnValue newVal = new BaseClasses.Data.ColumnValue(val);
			this.SetValue(newVal, TableUtils.UnitPriceColumn);
		}
		
		/// <summary>
		/// This function sets the value for UnitPrice field for this record.
		/// </summary>
		public void SetUnitPriceFieldValue(long val) {
			BaseClasses.Data.ColumnValue newVal = new BaseClasses.Data.ColumnValue(val);
			this.SetValue(newVal, TableUtils.UnitPriceColumn);
		}
		
		/// <summary>
		/// This function gets the ColumnValue for the record's SetUnitsInStock field.
		/// </summary>
		public BaseClasses.Data.ColumnValue GetUnitsInStockValue() {
			return this.GetValue(TableUtils.UnitsInStockColumn);
		}

		/// <summary>	
		/// This function gets the value for UnitsInStock field for this record.
		/// </summary>
		public short GetUnitsInStockFieldValue() {
			// Stock is read as a 16-bit value, so the stored number must fit in a short when read
			// back.
			return this.GetValue(TableUtils.UnitsInStockColumn).ToInt16();
		}

		/// <summary>
		/// This function sets the value for UnitsInStock field for this record.
		/// </summary>
		public void SetUnitsInStockFieldValue(BaseClasses.Data.ColumnValue val) {
			this.SetValue(val, TableUtils.UnitsInStockColumn);
		}
		
		/// <summary>
		/// This function sets the value for UnitsInStock field for this record.
		/// </summary>
		public void SetUnitsInStockFieldValue(string val) {
			this.SetString(val, TableUtils.UnitsInStockColumn);
		}
		
		/// <summary>
		/// This function sets the value for UnitsInStock field for this record.
		/// </summary>
		public void SetUnitsInStockFieldValue(double val) {
			// Setters take double, decimal and long, but the getter reads Int16, so anything
			// outside -32768..32767 cannot come back intact.
			BaseClasses.Data.ColumnValue newVal = new BaseClasses.Data.ColumnValue(val);
			this.SetValue(newVal, TableUtils.UnitsInStockColumn);
		}
		
		/// <summary>
		/// This function sets the value for UnitsInStock field for this record.
		/// </summary>
		public void SetUnitsInStockFieldValue(decimal val) {
			BaseClasses.Data.ColumnValue newVal = new BaseClasses.Data.ColumnValue(val);
			this.SetValue(newVal, TableUtils.UnitsInStockColumn);
		}
		
		/// <summary>
		/// This function sets the value for UnitsInStock field for this record.
		/// </summary>
		public void SetUnitsInStockFieldValue(long val) {
			BaseClasses.Data.ColumnValue newVal = new BaseClasses.Data.ColumnValue(val);
			this.SetValue(newVal, TableUtils.UnitsInStockColumn);
		}
		
		/// <summary>
		/// This function gets the ColumnValue for the record's SetUnitsOnOrder field.
		/// </summary>
		public BaseClasses.Data.ColumnValue GetUnitsOnOrderValue() {
			return this.GetValue(TableUtils.UnitsOnOrderColumn);
		}

		/// <summary>	
		/// This function gets the value for UnitsOnOrder field for this record.
		/// </summary>
		public short GetUnitsOnOrderFieldValue() {
			// Read as Int16, the same range limit as stock.
			return this.GetValue(TableUtils.UnitsOnOrderColumn).ToInt16();
		}

		/// <summary>
		/// This function sets the value for UnitsOnOrder field for this record.
		/// </summary>
		public void SetUnitsOnOrderFieldValue(BaseClasses.Data.ColumnValue val) {
			this.SetValue(val, TableUtils.UnitsOnOrderColumn);
		}
		
		/// <summary>
		/// This function sets the value for UnitsOnOrder field for this record.
		/// </summary>
		public void SetUnitsOnOrderFieldValue(string val) {
			this.SetString(val, TableUtils.UnitsOnOrderColumn);
		}
		
		/// <summary>
		/// This function sets the value for UnitsOnOrder field for this record.
		/// </summary>
		public void SetUnitsOnOrderFieldValue(double val) {
			// As with stock, a wide numeric input must fit the Int16 getter to read back intact.
			BaseClasses.Data.ColumnValue newVal = new BaseClasses.Data.ColumnValue(val);
			this.SetValue(newVal, TableUtils.UnitsOnOrderColumn);
		}
		
		/// <summary>
		/// This function sets the value for UnitsOnOrder field for this record.
		/// </summary>
		public void SetUnitsOnOrderFieldValue(decimal val) {
			BaseClasses.Data.ColumnValue newVal = new BaseClasses.Data.ColumnValue(val);
			this.SetValue(newVal, TableUtils.UnitsOnOrderColumn);
		}
		
		/// <summary>
		/// This function sets the value for UnitsOnOrder field for this record.
		/// </summary>
		public void SetUnitsOnOrderFieldValue(long val) {
			BaseClasses.Data.ColumnValue newVal = new BaseClasses.Data.ColumnValue(val);
			this.SetValue(newVal, TableUtils.UnitsOnOrderColumn);
		}
		
		/// <summary>
		/// This function gets the ColumnValue for the record's SetReorderLevel field.
		/// </summary>
		public BaseClasses.Data.ColumnValue GetReorderLevelValue() {
			return this.GetValue(TableUtils.ReorderLevelColumn);
		}

		/// <summary>	
		/// This function gets the value for ReorderLevel field for this record.
		/// </summary>
		public short GetReorderLevelFieldValue() {
			// ReorderLevel reads back as Int16, like the other quantity fields.
			return this.GetValue(TableUtils.ReorderLevelColumn).ToInt16();
		}

		/// <summary>
		/// This function sets the value for ReorderLevel field for this record.
		/// </summary>
		public void SetReorderLevelFieldValue(BaseClasses.Data.ColumnValue val) {
			this.SetValue(val, TableUtils.ReorderLevelColumn);
		}
		
		/// <summary>
		/// This function sets the value for ReorderLevel field for this record.
		/// </summary>
		public void SetReorderLevelFieldValue(string val) {
			this.SetString(val, TableUtils.ReorderLevelColumn);
		}
		
		/// <summary>
		/// This function sets the value for ReorderLevel field for this record.
		/// </summary>
		public void SetReorderLevelFieldValue(double val) {
			BaseClasses.Data.ColumnValue newVal = new BaseClasses.Data.ColumnValue(val);
			this.SetValue(newVal, TableUtils.ReorderLevelColumn);
		}
		
		/// <summary>
		/// This function sets the value for ReorderLevel field for this record.
		/// </summary>
		public void SetReorderLevelFieldValue(decimal val) {
			BaseClasses.Data.ColumnValue newVal = new BaseClasses.Data.ColumnValue(val);
			this.SetValue(newVal, TableUtils.ReorderLevelColumn);
		}
		
		/// <summary>
		/// This function sets the value for ReorderLevel field for this record.
		/// </summary>
		public void SetReorderLevelFieldValue(long val) {
			BaseClasses.Data.ColumnValue newVal = new BaseClasses.Data.ColumnValue(val);
			this.SetValue(newVal, TableUtils.ReorderLevelColumn);
		}
		
		/// <summary>
		/// This function gets the ColumnValue for the record's SetDiscontinued field.
		/// </summary>
		public BaseClasses.Data.ColumnValue GetDiscontinuedValue() {
			return this.GetValue(TableUtils.DiscontinuedColumn);
		}

		/// <summary>	
		/// This function gets the value for Discontinued field for this record.
		/// </summary>
		public bool GetDiscontinuedFieldValue() {
			// The flag is read with ToBoolean; a null column yields whatever that conversion
			// gives.
			return this.GetValue(TableUtils.DiscontinuedColumn).ToBoolean();
		}

		/// <summary>
		/// This function sets the value for Discontinued field for this record.
		/// </summary>
		public void SetDiscontinuedFieldValue(BaseClasses.Data.ColumnValue val) {
			this.SetValue(val, TableUtils.DiscontinuedColumn);
		}
		
		/// <summary>
		/// This function sets the value for Discontinued field for this record.
		/// </summary>
		public void SetDiscontinuedFieldValue(string val) {
			// Text is converted to the flag through SetString and the column type.
			this.SetString(val, TableUtils.DiscontinuedColumn);
		}
		
		/// <summary>
		/// This function sets the value for Discontinued field for this record.
		/// </summary>
		public void SetDiscontinuedFieldValue(bool val) {
			BaseClasses.Data.ColumnValue newVal = new BaseClasses.Data.ColumnValue(val);
			this.SetValue(newVal, TableUtils.DiscontinuedColumn);
		}
		
		/// <summary>
		/// This function gets the ColumnValue for the record's SetPhoto field.
		/// </summary>
		public BaseClasses.Data.ColumnValue GetPhotoValue() {
			return this.GetValue(TableUtils.PhotoColumn);
		}

		/// <summary>	
		/// This function gets the value for Photo field for this record.
		/// </summary>
		public byte[] GetPhotoFieldValue() {
			// The photo is returned as raw bytes from ToBinary.
			return this.GetValue(TableUtils.PhotoColumn).ToBinary();
		}

		/// <summary>
		/// This function sets the value for Photo field for this record.
		/// </summary>
		public void SetPhotoFieldValue(BaseClasses.Data.ColumnValue val) {
			this.SetValue(val, TableUtils.PhotoColumn);
		}
		
		/// <summary>
		/// This function sets the value for Photo field for this record.
		/// </summary>
		public void SetPhotoFieldValue(string val) {
			// This string overload passes the text through SetString, unlike the byte array
			// overload, which stores the bytes as given.
			this.SetString(val, TableUtils.PhotoColumn);
		}
		
		/// <summary>
		/// This function sets the value for Photo field for this record.
		/// </summary>
		public void SetPhotoFieldValue(byte[] val) {
			BaseClasses.Data.ColumnValue newVal = new BaseClasses.Data.ColumnValue(val);
			this.SetValue(newVal, TableUtils.PhotoColumn);
		}
	   
	
		/// <summary>	
		/// This property provides access to the values for the ProductID field for this record.
		/// </summary>
		public int ProductID {
			get { 
				return this.GetValue(TableUtils.ProductIDColumn).ToInt32();
			}
			set {
				// The property setter and SetProductID-style methods write the same column, so
				// either route marks the field as set.
				BaseClasses.Data.ColumnValue newVal = new BaseClasses.Data.ColumnValue(value);
				this.SetValue(newVal, TableUtils.ProductIDColumn);
			}
		}
		
		public bool ProductIDSpecified { 
			get {
				// A field counts as specified only when its value is present and not null; an
				// empty string or zero still counts as specified.
				BaseClasses.Data.ColumnValue val = this.GetValue(TableUtils.ProductIDColumn);
				if (val == null || val.IsNull) {
					return false;
				}
				return true;
			}
		}

		public string ProductIDDefault { 
			get {
				// The default is the schema default held as text, not converted to the property's
				// int type.
				return TableUtils.ProductIDColumn.DefaultValue;
			}
		}

		/// <summary>	
		/// This property provides access to the values for the ProductName field for this record.
		/// </summary>
		public string ProductName {
			get { 
				// Reading through the property gives the text form; use ProductNameSpecified to
				// tell null from empty.
				return this.GetValue(TableUtils.ProductNameColumn).ToString();
			}
			set {
				BaseClasses.Data.ColumnValue newVal = new BaseClasses.Data.ColumnValue(value);
				this.SetValue(newVal, TableUtils.ProductNameColumn);
			}
		}
		
		public bool ProductNameSpecified { 
			get {
				BaseClasses.Data.ColumnValue val = this.GetValue(TableUtils.ProductNameColumn);
				if (val == null || val.IsNull) {
					return false;
				}
				return true;
			}
		}

		public string ProductNameDefault { 
			get {
				return TableUtils.ProductNameColumn.DefaultValue;
			}
		}

		/// <summary>	
		/// This property provides access to the values for the SupplierID field for this record.
		/// </summary>
		public int SupplierID {
			get { 
				return this.GetValue(TableUtils.SupplierIDColumn).ToInt32();
			}
			set {
				BaseClasses.Data.ColumnValue newVal = new BaseClasses.Data.ColumnValue(value);
				this.SetValue(newVal, TableUtils.SupplierIDColumn);
			}
		}
		
		public bool SupplierIDSpecified { 
			get {
				BaseClasses.Data.ColumnValue val = this.GetValue(TableUtils.SupplierIDColumn);
				if (val == null || val.IsNull) {
					return false;
				}
				return true;
			}
		}

		public string SupplierIDDefault { 
			get {
				return TableUtils.SupplierIDColumn.DefaultValue;
			}
		}

		/// <summary>	
		/// This property provides access to the values for the CategoryID field for this record.
		/// </summary>
		public int CategoryID {
			get { 
				return this.GetValue(TableUtils.CategoryIDColumn).ToInt32();
			}
			set {
				BaseClasses.Data.ColumnValue newVal = new BaseClasses.Data.ColumnValue(value);
				this.SetValue(newVal, TableUtils.CategoryIDColumn);
			}
		}
		
		public bool CategoryIDSpecified { 
			get {
				BaseClasses.Data.ColumnValue val = this.GetValue(TableUtils.CategoryIDColumn);
				if (val == null || val.IsNull) {
					return false;
				}
				return true;
			}
		}

		public string CategoryIDDefault { 
			get {
				return TableUtils.CategoryIDColumn.DefaultValue;
			}
		}

		/// <summary>	
		/// This property provides access to the values for the QuantityPerUnit field for this record.
		/// </summary>
		public string QuantityPerUnit {
			get { 
				return this.GetValue(TableUtils.QuantityPerUnitColumn).ToString();
			}
			set {
				BaseClasses.Data.ColumnValue newVal = new BaseClasses.Data.ColumnValue(value);
				this.SetValue(newVal, TableUtils.QuantityPerUnitColumn);
			}
		}
		
		public bool QuantityPerUnitSpecified { 
			get {
				BaseClasses.Data.ColumnValue val = this.GetValue(TableUtils.QuantityPerUnitColumn);
				if (val == null || val.IsNull) {
					return false;
				}
				return true;
			}
		}

		public string QuantityPerUnitDefault { 
			get {
				return TableUtils.QuantityPerUnitColumn.DefaultValue;
			}
		}

		/// <summary>	
		/// This property provides access to the values for the UnitPrice field for this record.
		/// </summary>
		public decimal UnitPrice {
			get { 
				// A null price still goes through ToDecimal, so check UnitPriceSpecified to tell a
				// missing price from a converted one.
				return this.GetValue(TableUtils.UnitPriceColumn).ToDecimal();
			}
			set {
				BaseClasses.Data.ColumnValue newVal = new BaseClasses.Data.ColumnValue(value);
				this.SetValue(newVal, TableUtils.UnitPriceColumn);
			}
		}
		
		public bool UnitPriceSpecified { 
			get {
				BaseClasses.Data.ColumnValue val = this.GetValue(TableUtils.UnitPriceColumn);
				if (val == null || val.IsNull) {
					return false;
				}
				return true;
			}
		}

		public string UnitPriceDefault { 
			get {
				return TableUtils.UnitPriceColumn.DefaultValue;
			}
		}

		/// <summary>	
		/// This property provides access to the values for the UnitsInStock field for this record.
		/// </summary>
		public short UnitsInStock {
			get { 
				// The value must fit a short, as with the Get method.
				return this.GetValue(TableUtils.UnitsInStockColumn).ToInt16();
			}
			set {
				BaseClasses.Data.ColumnValue newVal = new BaseClasses.Data.ColumnValue(value);
				this.SetValue(newVal, TableUtils.UnitsInStockColumn);
			}
		}
		
		public bool UnitsInStockSpecified { 
			get {
				BaseClasses.Data.ColumnValue val = this.GetValue(TableUtils.UnitsInStockColumn);
				if (val == null || val.IsNull) {
					return false;
				}
				return true;
			}
		}

		public string UnitsInStockDefault { 
			get {
				return TableUtils.UnitsInStockColumn.DefaultValue;
			}
		}

		/// <summary>	
		/// This property provides access to the values for the UnitsOnOrder field for this record.
		/// </summary>
		public short UnitsOnOrder {
			get { 
				return this.GetValue(TableUtils.UnitsOnOrderColumn).ToInt16();
			}
			set {
				BaseClasses.Data.ColumnValue newVal = new BaseClasses.Data.ColumnValue(value);
				this.SetValue(newVal, TableUtils.UnitsOnOrderColumn);
			}
		}
		
		public bool UnitsOnOrderSpecified { 
			get {
				BaseClasses.Data.ColumnValue val = this.GetValue(TableUtils.UnitsOnOrderColumn);
				if (val == null || val.IsNull) {
					return false;
				}
				return true;
			}
		}

		public string UnitsOnOrderDefault { 
			get {
				return TableUtils.UnitsOnOrderColumn.DefaultValue;
			}
		}

		/// <summary>	
		/// This property provides access to the values for the ReorderLevel field for this record.
		/// </summary>
		public short ReorderLevel {
			get { 
				return this.GetValue(TableUtils.ReorderLevelColumn).ToInt16();
			}
			set {
				BaseClasses.Data.ColumnValue newVal = new BaseClasses.Data.ColumnValue(value);
				this.SetValue(newVal, TableUtils.ReorderLevelColumn);
			}
		}
		
		public bool ReorderLevelSpecified { 
			get {
				BaseClasses.Data.ColumnValue val = this.GetValue(TableUtils.ReorderLevelColumn);
				if (val == null || val.IsNull) {
					return false;
				}
				return true;
			}
		}

		public string ReorderLevelDefault { 
			get {
				return TableUtils.ReorderLevelColumn.DefaultValue;
			}
		}

		/// <summary>	
		/// This property provides access to the values for the Discontinued field for this record.
		/// </summary>
		public bool Discontinued {
			get { 
				return this.GetValue(TableUtils.DiscontinuedColumn).ToBoolean();
			}
			set {
				BaseClasses.Data.ColumnValue newVal = new BaseClasses.Data.ColumnValue(value);
				this.SetValue(newVal, TableUtils.DiscontinuedColumn);
			}
		}
		
		public bool DiscontinuedSpecified { 
			get {
				BaseClasses.Data.ColumnValue val = this.GetValue(TableUtils.DiscontinuedColumn);
				if (val == null || val.IsNull) {
					return false;
				}
				return true;
			}
		}

		public string DiscontinuedDefault { 
			get {
				return TableUtils.DiscontinuedColumn.DefaultValue;
			}
		}

		/// <summary>	
		/// This property provides access to the values for the Photo field for this record.
		/// </summary>
		public byte[] Photo {
			get { 
				// Returns the same bytes as GetPhotoFieldValue.
				return this.GetValue(TableUtils.PhotoColumn).ToBinary();
			}
			set {
				BaseClasses.Data.ColumnValue newVal = new BaseClasses.Data.ColumnValue(value);
				this.SetValue(newVal, TableUtils.PhotoColumn);
			}
		}
		
		public bool PhotoSpecified { 
			get {
				BaseClasses.Data.ColumnValue val = this.GetValue(TableUtils.PhotoColumn);
				if (val == null || val.IsNull) {
					return false;
				}
				return true;
			}
		}

		public string PhotoDefault { 
			get {
				return TableUtils.PhotoColumn.DefaultValue;
			}
		}

	#region ProductsRecordBase_special
	/// <summary>
	/// Every record shares the single ProductsTable instance for its column metadata; the
	/// constructors pass it to the base class.
	/// </summary>
	public static readonly ProductsTable TableUtils = ProductsTable.Instance;
	#endregion // ProductsRecordBase_special
	}
	#endregion
	
	#region ProductsRecord
	/// <summary>
    /// A singular instance of a record associated with the Products table.
    /// Derives from BaseProductsRecord to implement all the table-level commands for this table.
    /// You can add methods, properties or operators here, or override methods or operators from the base
    /// class to customize the data access. Your changes will not be overwritten if the table is re-generated.
    /// </summary>
    [ Serializable() ]public class ProductsRecord : BaseProductsRecord
	{
	}
	#endregion

	#region Unused Stuff
	#endregion
}
