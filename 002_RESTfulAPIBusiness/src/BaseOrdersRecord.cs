/*
 * Wraps one row of the orders table as a typed record. Every getter, setter and property reads or
 * writes through the base record's GetValue, SetValue or SetString, passing a column object taken
 * from the shared OrdersTable instance held in TableUtils. The parameterless constructor hooks
 * three of the base record's trigger events, so that inserts and updates route through the
 * overridable Validate_Inserting and Validate_Updating hooks. EvaluateFormula runs a formula
 * against any record and formats the result. For each column the class offers a raw ColumnValue
 * getter, a converted getter, setter overloads, and a property trio of value, Specified flag and
 * Default text.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlTypes;
using BaseClasses;
using BaseClasses.Data;
using BaseClasses.Data.SqlProvider;
using BaseClasses.Utils;


using RESTfulAPI.Data;
using RESTfulAPI.Business;

namespace RESTfulAPI.Business
{
/// <summary>
/// The generated superclass for the <see cref="OrdersRecord"></see> class.
/// Provides access to the schema information and record data of a database table or view.
/// Please use the <see cref="OrdersRecord"/> subclass instead.
/// </summary>
/// <seealso cref="OrdersRecord"/>
		
	public class BaseOrdersRecord : PrimaryKeyRecord
	{


		/// <summary>
		/// One table description shared by every instance and read once from OrdersTable.Instance.
		/// Both constructors hand it to the base class, and every column object used for reading or
		/// writing comes from it.
		/// </summary>
		public static readonly OrdersTable TableUtils = OrdersTable.Instance;

		// constructors
		

	

		protected BaseOrdersRecord() : base(TableUtils)
		{
		// These three subscriptions are made only in this constructor. The copy constructor below
		// adds none of them, so this class links Validate_Inserting and Validate_Updating only to
		// records built here.
		base.InsertingRecord += new IRecordWithTriggerEvents.InsertingRecordEventHandler(OrdersRecord_InsertingRecord);
              base.UpdatingRecord += new IRecordWithTriggerEvents.UpdatingRecordEventHandler(OrdersRecord_UpdatingRecord);
              base.ReadRecord += new IRecordWithTriggerEvents.ReadRecordEventHandler(OrdersRecord_ReadRecord);
        }
		/// <summary>
		/// Builds a record from an existing PrimaryKeyRecord together with the shared table. Unlike
		/// the parameterless constructor, it subscribes no trigger handlers.
		/// </summary>
		protected BaseOrdersRecord(PrimaryKeyRecord record)
		    : base(record, TableUtils)
		{
		 }


		/// <summary>
		/// Handler for the base ReadRecord event. The sender is cast to OrdersRecord, so a sender
		/// of any other type throws InvalidCastException. A null sender passes the cast and is then
		/// stopped by the null check.
		/// </summary>
		protected virtual void OrdersRecord_ReadRecord(Object sender, EventArgs e)
		{

			OrdersRecord thisRecord = (OrdersRecord)sender;

    			if (thisRecord != null && !thisRecord.IsReadOnly)
                {
                }

            }

		/// <summary>
		/// Handler for the base InsertingRecord event, which this method receives as a
		/// CancelEventArgs.
		/// </summary>
		protected virtual void OrdersRecord_InsertingRecord(Object sender, CancelEventArgs e)
		{

			OrdersRecord thisRecord = (OrdersRecord)sender;

               // Validate_Inserting runs before the null and read-only checks, so an override is
               // called even when the record is read-only. An exception thrown by the override
               // ends this handler at this point.
               Validate_Inserting();

    			if (thisRecord != null && !thisRecord.IsReadOnly)
                {
                }

        }

		/// <summary>
		/// Handler for the base UpdatingRecord event, built the same way as the inserting handler.
		/// </summary>
		protected virtual void OrdersRecord_UpdatingRecord(Object sender, CancelEventArgs e)
		{

			OrdersRecord thisRecord = (OrdersRecord)sender;

               // Validate_Updating runs before the null and read-only checks, so an override is
               // called for read-only records as well.
               Validate_Updating();

    			if (thisRecord != null && !thisRecord.IsReadOnly)
                {
                }

        }
		/// <summary>
		/// Hook for checks made before an insert. The body here does nothing. An override runs each
		/// time InsertingRecord fires on a record built with the parameterless constructor.
		/// </summary>
		protected virtual void Validate_Inserting()
		{
		
		}
		    
		/// <summary>
		/// Hook for checks made before an update. It is called from OrdersRecord_UpdatingRecord
		/// under the same conditions as Validate_Inserting.
		/// </summary>
		protected virtual void Validate_Updating()
		{
		
		}
		
		
		/// <summary>
        ///		Evaluates formula using specified parameters.
        /// </summary>
        public virtual string EvaluateFormula(string formula, BaseRecord dataSourceForEvaluate, string format)
        {
            // A new evaluator is created on each call, so no evaluator state carries over from one
            // formula to the next.
            BaseFormulaEvaluator evaluator = new BaseFormulaEvaluator();
            // The data source need not be this record; any BaseRecord passed in supplies the
            // values the formula reads.
            evaluator.DataSource = dataSourceForEvaluate;

            // The result may be null, which the checks below turn into an empty string.
            object result = evaluator.Evaluate(formula);

            // There are three outcomes. A non-null result with a non-empty format goes through
            // BaseFormulaUtilsGEN.Format. A non-null result with a null or empty format uses
            // ToString, so an int result 12 with format "" returns "12". A null result returns ""
            // whatever the format is.
            if(result != null && !String.IsNullOrEmpty(format))
                return RESTfulAPI.Data.BaseFormulaUtilsGEN.Format(result, format);
            if(result != null)
                return result.ToString();
            else
                return "";

        }
	

		//////////////////////////////////////////////



		public ColumnValue GetOrderIDValue()
		{
			// Returns the raw ColumnValue, which lets callers test IsNull before converting;
			// OrderIDSpecified makes the same test.
			return this.GetValue(TableUtils.OrderIDColumn);
		}

		
		/// <summary>
		/// Converts with ToInt32. OrderID has no Set...FieldValue methods; the OrderID property
		/// setter is the only writer for this column in this class.
		/// </summary>
		public int GetOrderIDFieldValue()
		{
			return GetValue(TableUtils.OrderIDColumn).ToInt32();
		}



		public ColumnValue GetCustomerIDValue()
		{
			// Raw value of the customer column, unconverted.
			return this.GetValue(TableUtils.CustomerIDColumn);
		}
		
		public string GetCustomerIDFieldValue()
		{
			// Text form obtained through ColumnValue.ToString.
			return GetValue(TableUtils.CustomerIDColumn).ToString();
		}

		public void SetCustomerIDFieldValue(ColumnValue val)
		{
		   // Stores the given ColumnValue as it is, with no conversion.
		   SetValue(val, TableUtils.CustomerIDColumn);
		}


		public void SetCustomerIDFieldValue(string val)
		{
			// Text columns wrap the string directly in a new ColumnValue. Numeric and date columns
			// instead send their string overloads through SetString.
			ColumnValue val2 = new ColumnValue(val);
			SetValue(val2, TableUtils.CustomerIDColumn);
		}



		public ColumnValue GetSalesRepIDValue()
		{
			return this.GetValue(TableUtils.SalesRepIDColumn);
		}

		
		public int GetSalesRepIDFieldValue()
		{
			// Converts with ToInt32, the same conversion the SalesRepID property getter uses.
			return GetValue(TableUtils.SalesRepIDColumn).ToInt32();
		}

		public void SetSalesRepIDFieldValue(ColumnValue val)
		{
		   // Stores the given ColumnValue unchanged.
		   SetValue(val, TableUtils.SalesRepIDColumn);
		}


		public void SetSalesRepIDFieldValue(String val)
		{   
			// String input goes through the base SetString together with the column, not through
			// the ColumnValue constructor.
			SetString(val, TableUtils.SalesRepIDColumn);
		}

		public void SetSalesRepIDFieldValue(double val)
		{
			// There is no int overload. By C# overload rules an int argument picks the long
			// version, because long converts implicitly to both double and decimal but neither
			// converts back. For example, SetSalesRepIDFieldValue(5) calls the long overload.
			ColumnValue val2 = new ColumnValue(val);
			SetValue(val2, TableUtils.SalesRepIDColumn);
		}

		public void SetSalesRepIDFieldValue(decimal val)
		{
			// The decimal is wrapped as it is; this method does no conversion of its own.
			ColumnValue val2 = new ColumnValue(val);
			SetValue(val2, TableUtils.SalesRepIDColumn);
		}

		public void SetSalesRepIDFieldValue(long val)
		{
			// The long overload is also the target for int arguments.
			ColumnValue val2 = new ColumnValue(val);
			SetValue(val2, TableUtils.SalesRepIDColumn);
		}



		public ColumnValue GetOrderDateValue()
		{
			// Raw value of the order date column.
			return this.GetValue(TableUtils.OrderDateColumn);
		}

		
		public DateTime GetOrderDateFieldValue()
		{
			// Converts with ToDateTime.
			return GetValue(TableUtils.OrderDateColumn).ToDateTime();
		}

		public void SetOrderDateFieldValue(ColumnValue val)
		{
		   SetValue(val, TableUtils.OrderDateColumn);
		}

		
		public void SetOrderDateFieldValue(String val)
		{   
			// Date text goes through SetString rather than being wrapped, as the numeric columns
			// do.
			SetString(val, TableUtils.OrderDateColumn);
		}

		public void SetOrderDateFieldValue(DateTime val)
		{
			// Wraps the DateTime directly in a ColumnValue.
			ColumnValue val2 = new ColumnValue(val);
			SetValue(val2, TableUtils.OrderDateColumn);
		}



		public ColumnValue GetRequiredDateValue()
		{
			// Raw value of the required date column.
			return this.GetValue(TableUtils.RequiredDateColumn);
		}

		
		public DateTime GetRequiredDateFieldValue()
		{
			// Converts with ToDateTime.
			return GetValue(TableUtils.RequiredDateColumn).ToDateTime();
		}

		public void SetRequiredDateFieldValue(ColumnValue val)
		{
		   SetValue(val, TableUtils.RequiredDateColumn);
		}

		
		public void SetRequiredDateFieldValue(String val)
		{   
			// Date text goes through SetString.
			SetString(val, TableUtils.RequiredDateColumn);
		}

		public void SetRequiredDateFieldValue(DateTime val)
		{
			// Wraps the DateTime directly.
			ColumnValue val2 = new ColumnValue(val);
			SetValue(val2, TableUtils.RequiredDateColumn);
		}



		public ColumnValue GetShippedDateValue()
		{
			// Raw value of the shipped date column. Callers can check IsNull on it before
			// converting.
			return this.GetValue(TableUtils.ShippedDateColumn);
		}

		
		public DateTime GetShippedDateFieldValue()
		{
			// Converts with ToDateTime.
			return GetValue(TableUtils.ShippedDateColumn).ToDateTime();
		}

		public void SetShippedDateFieldValue(ColumnValue val)
		{
		   SetValue(val, TableUtils.ShippedDateColumn);
		}

		
		public void SetShippedDateFieldValue(String val)
		{   
			// Date text goes through SetString.
			SetString(val, TableUtils.ShippedDateColumn);
		}

		public void SetShippedDateFieldValue(DateTime val)
		{
			// Wraps the DateTime directly.
			ColumnValue val2 = new ColumnValue(val);
			SetValue(val2, TableUtils.ShippedDateColumn);
		}



		public ColumnValue GetShipViaValue()
		{
			// Raw value of the ShipVia column.
			return this.GetValue(TableUtils.ShipViaColumn);
		}

		
		public int GetShipViaFieldValue()
		{
			// Converts with ToInt32.
			return GetValue(TableUtils.ShipViaColumn).ToInt32();
		}

		public void SetShipViaFieldValue(ColumnValue val)
		{
		   SetValue(val, TableUtils.ShipViaColumn);
		}


		public void SetShipViaFieldValue(String val)
		{   
			// Text goes through SetString.
			SetString(val, TableUtils.ShipViaColumn);
		}

		public void SetShipViaFieldValue(double val)
		{
			// As with SalesRepID, there is no int overload, so an int argument resolves to the
			// long version.
			ColumnValue val2 = new ColumnValue(val);
			SetValue(val2, TableUtils.ShipViaColumn);
		}

		public void SetShipViaFieldValue(decimal val)
		{
			ColumnValue val2 = new ColumnValue(val);
			SetValue(val2, TableUtils.ShipViaColumn);
		}

		public void SetShipViaFieldValue(long val)
		{
			ColumnValue val2 = new ColumnValue(val);
			SetValue(val2, TableUtils.ShipViaColumn);
		}



		public ColumnValue GetFreightValue()
		{
			// Raw value of the freight column.
			return this.GetValue(TableUtils.FreightColumn);
		}

		
		public decimal GetFreightFieldValue()
		{
			// Converts with ToDecimal.
			return GetValue(TableUtils.FreightColumn).ToDecimal();
		}

		public void SetFreightFieldValue(ColumnValue val)
		{
		   SetValue(val, TableUtils.FreightColumn);
		}


		public void SetFreightFieldValue(String val)
		{   
			// Text goes through SetString.
			SetString(val, TableUtils.FreightColumn);
		}

		public void SetFreightFieldValue(double val)
		{
			// The double reaches ColumnValue unchanged; this method does no conversion to decimal
			// itself.
			ColumnValue val2 = new ColumnValue(val);
			SetValue(val2, TableUtils.FreightColumn);
		}

		public void SetFreightFieldValue(decimal val)
		{
			ColumnValue val2 = new ColumnValue(val);
			SetValue(val2, TableUtils.FreightColumn);
		}

		public void SetFreightFieldValue(long val)
		{
			// An int argument resolves to this long overload.
			ColumnValue val2 = new ColumnValue(val);
			SetValue(val2, TableUtils.FreightColumn);
		}



		public ColumnValue GetShipNameValue()
		{
			// Raw value of the ship name column.
			return this.GetValue(TableUtils.ShipNameColumn);
		}
		
		public string GetShipNameFieldValue()
		{
			// Text form obtained through ToString.
			return GetValue(TableUtils.ShipNameColumn).ToString();
		}

		public void SetShipNameFieldValue(ColumnValue val)
		{
		   SetValue(val, TableUtils.ShipNameColumn);
		}


		public void SetShipNameFieldValue(string val)
		{
			// Wraps the string directly; there is no SetString step for this text column.
			ColumnValue val2 = new ColumnValue(val);
			SetValue(val2, TableUtils.ShipNameColumn);
		}



		public ColumnValue GetShipAddressValue()
		{
			// Raw value of the ship address column.
			return this.GetValue(TableUtils.ShipAddressColumn);
		}
		
		public string GetShipAddressFieldValue()
		{
			return GetValue(TableUtils.ShipAddressColumn).ToString();
		}

		public void SetShipAddressFieldValue(ColumnValue val)
		{
		   SetValue(val, TableUtils.ShipAddressColumn);
		}


		public void SetShipAddressFieldValue(string val)
		{
			// Wraps the string directly.
			ColumnValue val2 = new ColumnValue(val);
			SetValue(val2, TableUtils.ShipAddressColumn);
		}



		public ColumnValue GetShipCityValue()
		{
			// Raw value of the ship city column.
			return this.GetValue(TableUtils.ShipCityColumn);
		}
		
		public string GetShipCityFieldValue()
		{
			return GetValue(TableUtils.ShipCityColumn).ToString();
		}

		public void SetShipCityFieldValue(ColumnValue val)
		{
		   SetValue(val, TableUtils.ShipCityColumn);
		}


		public void SetShipCityFieldValue(string val)
		{
			// Wraps the string directly.
			ColumnValue val2 = new ColumnValue(val);
			SetValue(val2, TableUtils.ShipCityColumn);
		}



		public ColumnValue GetShipRegionValue()
		{
			// Raw value of the ship region column.
			return this.GetValue(TableUtils.ShipRegionColumn);
		}
		
		public string GetShipRegionFieldValue()
		{
			return GetValue(TableUtils.ShipRegionColumn).ToString();
		}

		public void SetShipRegionFieldValue(ColumnValue val)
		{
		   SetValue(val, TableUtils.ShipRegionColumn);
		}


		public void SetShipRegionFieldValue(string val)
		{
			// Wraps the string directly.
			ColumnValue val2 = new ColumnValue(val);
			SetValue(val2, TableUtils.ShipRegionColumn);
		}



		public ColumnValue GetShipPostalCodeValue()
		{
			// Raw value of the ship postal code column.
			return this.GetValue(TableUtils.ShipPostalCodeColumn);
		}
		
		public string GetShipPostalCodeFieldValue()
		{
			return GetValue(TableUtils.ShipPostalCodeColumn).ToString();
		}

		public void SetShipPostalCodeFieldValue(ColumnValue val)
		{
		   SetValue(val, TableUtils.ShipPostalCodeColumn);
		}


		public void SetShipPostalCodeFieldValue(string val)
		{
			// Wraps the string directly.
			ColumnValue val2 = new ColumnValue(val);
			SetValue(val2, TableUtils.ShipPostalCodeColumn);
		}



		public ColumnValue GetShipCountryValue()
		{
			// Raw value of the ship country column.
			return this.GetValue(TableUtils.ShipCountryColumn);
		}
		
		public string GetShipCountryFieldValue()
		{
			return GetValue(TableUtils.ShipCountryColumn).ToString();
		}

		public void SetShipCountryFieldValue(ColumnValue val)
		{
		   SetValue(val, TableUtils.ShipCountryColumn);
		}


		public void SetShipCountryFieldValue(string val)
		{
			// Wraps the string directly.
			ColumnValue val2 = new ColumnValue(val);
			SetValue(val2, TableUtils.ShipCountryColumn);
		}



		public ColumnValue GetCreatedByValue()
		{
			// Raw value of the CreatedBy column.
			return this.GetValue(TableUtils.CreatedByColumn);
		}

		
		public int GetCreatedByFieldValue()
		{
			// Converts with ToInt32.
			return GetValue(TableUtils.CreatedByColumn).ToInt32();
		}

		public void SetCreatedByFieldValue(ColumnValue val)
		{
		   SetValue(val, TableUtils.CreatedByColumn);
		}


		public void SetCreatedByFieldValue(String val)
		{   
			// Text goes through SetString.
			SetString(val, TableUtils.CreatedByColumn);
		}

		public void SetCreatedByFieldValue(double val)
		{
			ColumnValue val2 = new ColumnValue(val);
			SetValue(val2, TableUtils.CreatedByColumn);
		}

		public void SetCreatedByFieldValue(decimal val)
		{
			ColumnValue val2 = new ColumnValue(val);
			SetValue(val2, TableUtils.CreatedByColumn);
		}

		public void SetCreatedByFieldValue(long val)
		{
			// An int argument resolves to this long overload.
			ColumnValue val2 = new ColumnValue(val);
			SetValue(val2, TableUtils.CreatedByColumn);
		}



		public ColumnValue GetCreatedOnValue()
		{
			// Raw value of the CreatedOn column.
			return this.GetValue(TableUtils.CreatedOnColumn);
		}

		
		public DateTime GetCreatedOnFieldValue()
		{
			// Converts with ToDateTime.
			return GetValue(TableUtils.CreatedOnColumn).ToDateTime();
		}

		public void SetCreatedOnFieldValue(ColumnValue val)
		{
		   SetValue(val, TableUtils.CreatedOnColumn);
		}

		
		public void SetCreatedOnFieldValue(String val)
		{   
			// Date text goes through SetString.
			SetString(val, TableUtils.CreatedOnColumn);
		}

		public void SetCreatedOnFieldValue(DateTime val)
		{
			ColumnValue val2 = new ColumnValue(val);
			SetValue(val2, TableUtils.CreatedOnColumn);
		}



		public ColumnValue GetUpdatedByValue()
		{
			// Raw value of the UpdatedBy column.
			return this.GetValue(TableUtils.UpdatedByColumn);
		}

		
		public int GetUpdatedByFieldValue()
		{
			// Converts with ToInt32.
			return GetValue(TableUtils.UpdatedByColumn).ToInt32();
		}

		public void SetUpdatedByFieldValue(ColumnValue val)
		{
		   SetValue(val, TableUtils.UpdatedByColumn);
		}


		public void SetUpdatedByFieldValue(String val)
		{   
			// Text goes through SetString.
			SetString(val, TableUtils.UpdatedByColumn);
		}

		public void SetUpdatedByFieldValue(double val)
		{
			ColumnValue val2 = new ColumnValue(val);
			SetValue(val2, TableUtils.UpdatedByColumn);
		}

		public void SetUpdatedByFieldValue(decimal val)
		{
			ColumnValue val2 = new ColumnValue(val);
			SetValue(val2, TableUtils.UpdatedByColumn);
		}

		public void SetUpdatedByFieldValue(long val)
		{
			// An int argument resolves to this long overload.
			ColumnValue val2 = new ColumnValue(val);
			SetValue(val2, TableUtils.UpdatedByColumn);
		}



		public ColumnValue GetUpdatedOnValue()
		{
			// Raw value of the UpdatedOn column.
			return this.GetValue(TableUtils.UpdatedOnColumn);
		}

		
		public DateTime GetUpdatedOnFieldValue()
		{
			// Converts with ToDateTime.
			return GetValue(TableUtils.UpdatedOnColumn).ToDateTime();
		}

		public void SetUpdatedOnFieldValue(ColumnValue val)
		{
		   SetValue(val, TableUtils.UpdatedOnColumn);
		}

		
		public void SetUpdatedOnFieldValue(String val)
		{   
			// Date text goes through SetString.
			SetString(val, TableUtils.UpdatedOnColumn);
		}

		public void SetUpdatedOnFieldValue(DateTime val)
		{
			ColumnValue val2 = new ColumnValue(val);
			SetValue(val2, TableUtils.UpdatedOnColumn);
		}



		/// <summary>
		/// Property form of the OrderID column. The getter matches GetOrderIDFieldValue, and the
		/// setter wraps the int in a new ColumnValue.
		/// </summary>
		public int OrderID
		{
			get
			{
				return GetValue(TableUtils.OrderIDColumn).ToInt32();
			}

			set
			{
				ColumnValue val2 = new ColumnValue(value);
				SetValue(val2, TableUtils.OrderIDColumn);
			}
		}

        /// <summary>
        /// True only when GetValue returns a ColumnValue that is non-null and not IsNull. Check it
        /// before reading OrderID when the stored value may be database null.
        /// </summary>
        public bool OrderIDSpecified
		{
		   get
		   {
		   
			ColumnValue val = GetValue(TableUtils.OrderIDColumn);
			if (val != null && ! val.IsNull)
			{				
                return true;
			}
			else
			{
				return false;
			}
          }
		}

		/// <summary>
		/// Returns the DefaultValue text declared on the table's column object, not this record's
		/// current value.
		/// </summary>
		public string OrderIDDefault
		{
			get
			{
				return TableUtils.OrderIDColumn.DefaultValue;
			}
		}


		/// <summary>
		/// Property form of CustomerID; the setter wraps the string directly.
		/// </summary>
		public string CustomerID
		{
			get
			{
				return GetValue(TableUtils.CustomerIDColumn).ToString();
			}

			set
			{
				ColumnValue val2 = new ColumnValue(value);
				SetValue(val2, TableUtils.CustomerIDColumn);
			}
		}

        /// <summary>
        /// Same null test as OrderIDSpecified, applied to the customer column.
        /// </summary>
        public bool CustomerIDSpecified
		{
		   get
		   {
		   
			ColumnValue val = GetValue(TableUtils.CustomerIDColumn);
			if (val != null && ! val.IsNull)
			{				
                return true;
			}
			else
			{
				return false;
			}
          }
		}

		public string CustomerIDDefault
		{
			get
			{
				return TableUtils.CustomerIDColumn.DefaultValue;
			}
		}


		/// <summary>
		/// Property form of SalesRepID. Its setter takes an int and wraps it, unlike the long,
		/// double and decimal setter overloads above.
		/// </summary>
		public int SalesRepID
		{
			get
			{
				return GetValue(TableUtils.SalesRepIDColumn).ToInt32();
			}

			set
			{
				ColumnValue val2 = new ColumnValue(value);
				SetValue(val2, TableUtils.SalesRepIDColumn);
			}
		}

        /// <summary>
        /// False when the value is missing or database null.
        /// </summary>
        public bool SalesRepIDSpecified
		{
		   get
		   {
		   
			ColumnValue val = GetValue(TableUtils.SalesRepIDColumn);
			if (val != null && ! val.IsNull)
			{				
                return true;
			}
			else
			{
				return false;
			}
          }
		}

		public string SalesRepIDDefault
		{
			get
			{
				return TableUtils.SalesRepIDColumn.DefaultValue;
			}
		}


		/// <summary>
		/// Property form of OrderDate, reading with ToDateTime.
		/// </summary>
		public DateTime OrderDate
		{
			get
			{
				return GetValue(TableUtils.OrderDateColumn).ToDateTime();
			}

			set
			{
				ColumnValue val2 = new ColumnValue(value);
				SetValue(val2, TableUtils.OrderDateColumn);
			}
		}

        /// <summary>
        /// Same null test, applied to the order date column.
        /// </summary>
        public bool OrderDateSpecified
		{
		   get
		   {
		   
			ColumnValue val = GetValue(TableUtils.OrderDateColumn);
			if (val != null && ! val.IsNull)
			{				
                return true;
			}
			else
			{
				return false;
			}
          }
		}

		public string OrderDateDefault
		{
			get
			{
				return TableUtils.OrderDateColumn.DefaultValue;
			}
		}


		/// <summary>
		/// Property form of RequiredDate.
		/// </summary>
		public DateTime RequiredDate
		{
			get
			{
				return GetValue(TableUtils.RequiredDateColumn).ToDateTime();
			}

			set
			{
				ColumnValue val2 = new ColumnValue(value);
				SetValue(val2, TableUtils.RequiredDateColumn);
			}
		}

        /// <summary>
        /// Same null test, applied to the required date column.
        /// </summary>
        public bool RequiredDateSpecified
		{
		   get
		   {
		   
			ColumnValue val = GetValue(TableUtils.RequiredDateColumn);
			if (val != null && ! val.IsNull)
			{				
                return true;
			}
			else
			{
				return false;
			}
          }
		}

		public string RequiredDateDefault
		{
			get
			{
				return TableUtils.RequiredDateColumn.DefaultValue;
			}
		}


		/// <summary>
		/// Property form of ShippedDate.
		/// </summary>
		public DateTime ShippedDate
		{
			get
			{
				return GetValue(TableUtils.ShippedDateColumn).ToDateTime();
			}

			set
			{
				ColumnValue val2 = new ColumnValue(value);
				SetValue(val2, TableUtils.ShippedDateColumn);
			}
		}

        /// <summary>
        /// Same null test, applied to the shipped date column.
        /// </summary>
        public bool ShippedDateSpecified
		{
		   get
		   {
		   
			ColumnValue val = GetValue(TableUtils.ShippedDateColumn);
			if (val != null && ! val.IsNull)
			{				
                return true;
			}
			else
			{
				return false;
			}
          }
		}

		public string ShippedDateDefault
		{
			get
			{
				return TableUtils.ShippedDateColumn.DefaultValue;
			}
		}


		/// <summary>
		/// Property form of ShipVia; the setter wraps an int.
		/// </summary>
		public int ShipVia
		{
			get
			{
				return GetValue(TableUtils.ShipViaColumn).ToInt32();
			}

			set
			{
				ColumnValue val2 = new ColumnValue(value);
				SetValue(val2, TableUtils.ShipViaColumn);
			}
		}

        /// <summary>
        /// Same null test, applied to the ShipVia column.
        /// </summary>
        public bool ShipViaSpecified
		{
		   get
		   {
		   
			ColumnValue val = GetValue(TableUtils.ShipViaColumn);
			if (val != null && ! val.IsNull)
			{				
                return true;
			}
			else
			{
				return false;
			}
          }
		}

		public string ShipViaDefault
		{
			get
			{
				return TableUtils.ShipViaColumn.DefaultValue;
			}
		}


		/// <summary>
		/// Property form of Freight, reading with ToDecimal.
		/// </summary>
		public decimal Freight
		{
			get
			{
				return GetValue(TableUtils.FreightColumn).ToDecimal();
			}

			set
			{
				ColumnValue val2 = new ColumnValue(value);
				SetValue(val2, TableUtils.FreightColumn);
			}
		}

        /// <summary>
        /// Same null test, applied to the freight column.
        /// </summary>
        public bool FreightSpecified
		{
		   get
		   {
		   
			ColumnValue val = GetValue(TableUtils.FreightColumn);
			if (val != null && ! val.IsNull)
			{				
                return true;
			}
			else
			{
				return false;
			}
          }
		}

		public string FreightDefault
		{
			get
			{
				return TableUtils.FreightColumn.DefaultValue;
			}
		}


		/// <summary>
		/// Property form of ShipName.
		/// </summary>
		public string ShipName
		{
			get
			{
				return GetValue(TableUtils.ShipNameColumn).ToString();
			}

			set
			{
				ColumnValue val2 = new ColumnValue(value);
				SetValue(val2, TableUtils.ShipNameColumn);
			}
		}

        /// <summary>
        /// Same null test, applied to the ship name column.
        /// </summary>
        public bool ShipNameSpecified
		{
		   get
		   {
		   
			ColumnValue val = GetValue(TableUtils.ShipNameColumn);
			if (val != null && ! val.IsNull)
			{				
                return true;
			}
			else
			{
				return false;
			}
          }
		}

		public string ShipNameDefault
		{
			get
			{
				return TableUtils.ShipNameColumn.DefaultValue;
			}
		}


		/// <summary>
		/// Property form of ShipAddress.
		/// </summary>
		public string ShipAddress
		{
			get
			{
				return GetValue(TableUtils.ShipAddressColumn).ToString();
			}

			set
			{
				ColumnValue val2 = new ColumnValue(value);
				SetValue(val2, TableUtils.ShipAddressColumn);
			}
		}

        /// <summary>
        /// Same null test, applied to the ship address column.
        /// </summary>
        public bool ShipAddressSpecified
		{
		   get
		   {
		   
			ColumnValue val = GetValue(TableUtils.ShipAddressColumn);
			if (val != null && ! val.IsNull)
			{				
                return true;
			}
			else
			{
				return false;
			}
          }
		}

		public string ShipAddressDefault
		{
			get
			{
				return TableUtils.ShipAddressColumn.DefaultValue;
			}
		}


		/// <summary>
		/// Property form of ShipCity.
		/// </summary>
		public string ShipCity
		{
			get
			{
				return GetValue(TableUtils.ShipCityColumn).ToString();
			}

			set
			{
				ColumnValue val2 = new ColumnValue(value);
				SetValue(val2, TableUtils.ShipCityColumn);
			}
		}

        /// <summary>
        /// Same null test, applied to the ship city column.
        /// </summary>
        public bool ShipCitySpecified
		{
		   get
		   {
		   
			ColumnValue val = GetValue(TableUtils.ShipCityColumn);
			if (val != null && ! val.IsNull)
			{				
                return true;
			}
			else
			{
				return false;
			}
          }
		}

		public string ShipCityDefault
		{
			get
			{
				return TableUtils.ShipCityColumn.DefaultValue;
			}
		}


		/// <summary>
		/// Property form of ShipRegion.
		/// </summary>
		public string ShipRegion
		{
			get
			{
				return GetValue(TableUtils.ShipRegionColumn).ToString();
			}

			set
			{
				ColumnValue val2 = new ColumnValue(value);
				SetValue(val2, TableUtils.ShipRegionColumn);
			}
		}

        /// <summary>
        /// Same null test, applied to the ship region column.
        /// </summary>
        public bool ShipRegionSpecified
		{
		   get
		   {
		   
			ColumnValue val = GetValue(TableUtils.ShipRegionColumn);
			if (val != null && ! val.IsNull)
			{				
                return true;
			}
			else
			{
				return false;
			}
          }
		}

		public string ShipRegionDefault
		{
			get
			{
				return TableUtils.ShipRegionColumn.DefaultValue;
			}
		}


		/// <summary>
		/// Property form of ShipPostalCode.
		/// </summary>
		public string ShipPostalCode
		{
			get
			{
				return GetValue(TableUtils.ShipPostalCodeColumn).ToString();
			}

			set
			{
				ColumnValue val2 = new ColumnValue(value);
				SetValue(val2, TableUtils.ShipPostalCodeColumn);
			}
		}

        /// <summary>
        /// Same null test, applied to the postal code column.
        /// </summary>
        public bool ShipPostalCodeSpecified
		{
		   get
		   {
		   
			ColumnValue val = GetValue(TableUtils.ShipPostalCodeColumn);
			if (val != null && ! val.IsNull)
			{				
                return true;
			}
			else
			{
				return false;
			}
          }
		}

		public string ShipPostalCodeDefault
		{
			get
			{
				return TableUtils.ShipPostalCodeColumn.DefaultValue;
			}
		}


		/// <summary>
		/// Property form of ShipCountry.
		/// </summary>
		public string ShipCountry
		{
			get
			{
				return GetValue(TableUtils.ShipCountryColumn).ToString();
			}

			set
			{
				ColumnValue val2 = new ColumnValue(value);
				SetValue(val2, TableUtils.ShipCountryColumn);
			}
		}

        /// <summary>
        /// Same null test, applied to the ship country column.
        /// </summary>
        public bool ShipCountrySpecified
		{
		   get
		   {
		   
			ColumnValue val = GetValue(TableUtils.ShipCountryColumn);
			if (val != null && ! val.IsNull)
			{				
                return true;
			}
			else
			{
				return false;
			}
          }
		}

		public string ShipCountryDefault
		{
			get
			{
				return TableUtils.ShipCountryColumn.DefaultValue;
			}
		}


		/// <summary>
		/// Property form of CreatedBy; the setter wraps an int.
		/// </summary>
		public int CreatedBy
		{
			get
			{
				return GetValue(TableUtils.CreatedByColumn).ToInt32();
			}

			set
			{
				ColumnValue val2 = new ColumnValue(value);
				SetValue(val2, TableUtils.CreatedByColumn);
			}
		}

        /// <summary>
        /// Same null test, applied to the CreatedBy column.
        /// </summary>
        public bool CreatedBySpecified
		{
		   get
		   {
		   
			ColumnValue val = GetValue(TableUtils.CreatedByColumn);
			if (val != null && ! val.IsNull)
			{				
                return true;
			}
			else
			{
				return false;
			}
          }
		}

		public string CreatedByDefault
		{
			get
			{
				return TableUtils.CreatedByColumn.DefaultValue;
			}
		}


		/// <summary>
		/// Property form of CreatedOn.
		/// </summary>
		public DateTime CreatedOn
		{
			get
			{
				return GetValue(TableUtils.CreatedOnColumn).ToDateTime();
			}

			set
			{
				ColumnValue val2 = new ColumnValue(value);
				SetValue(val2, TableUtils.CreatedOnColumn);
			}
		}

        /// <summary>
        /// Same null test, applied to the CreatedOn column.
        /// </summary>
        public bool CreatedOnSpecified
		{
		   get
		   {
		   
			ColumnValue val = GetValue(TableUtils.CreatedOnColumn);
			if (val != null && ! val.IsNull)
			{				
                return true;
			}
			else
			{
				return false;
			}
          }
		}

		public string CreatedOnDefault
		{
			get
			{
				return TableUtils.CreatedOnColumn.DefaultValue;
			}
		}


		/// <summary>
		/// Property form of UpdatedBy; the setter wraps an int.
		/// </summary>
		public int UpdatedBy
		{
			get
			{
				return GetValue(TableUtils.UpdatedByColumn).ToInt32();
			}

			set
			{
				ColumnValue val2 = new ColumnValue(value);
				SetValue(val2, TableUtils.UpdatedByColumn);
			}
		}

        /// <summary>
        /// Same null test, applied to the UpdatedBy column.
        /// </summary>
        public bool UpdatedBySpecified
		{
		   get
		   {
		   
			ColumnValue val = GetValue(TableUtils.UpdatedByColumn);
			if (val != null && ! val.IsNull)
			{				
                return true;
			}
			else
			{
				return false;
			}
          }
		}

		public string UpdatedByDefault
		{
			get
			{
				return TableUtils.UpdatedByColumn.DefaultValue;
			}
		}


		/// <summary>
		/// Property form of UpdatedOn.
		/// </summary>
		public DateTime UpdatedOn
		{
			get
			{
				return GetValue(TableUtils.UpdatedOnColumn).ToDateTime();
			}

			set
			{
				ColumnValue val2 = new ColumnValue(value);
				SetValue(val2, TableUtils.UpdatedOnColumn);
			}
		}

        /// <summary>
        /// Same null test, applied to the UpdatedOn column.
        /// </summary>
        public bool UpdatedOnSpecified
		{
		   get
		   {
		   
			ColumnValue val = GetValue(TableUtils.UpdatedOnColumn);
			if (val != null && ! val.IsNull)
			{				
                return true;
			}
			else
			{
				return false;
			}
          }
		}

		/// <summary>
		/// Returns the UpdatedOn column's declared default text from the shared table, not the
		/// stored value.
		/// </summary>
		public string UpdatedOnDefault
		{
			get
			{
				return TableUtils.UpdatedOnColumn.DefaultValue;
			}
		}

}

}
