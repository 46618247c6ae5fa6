/*
 * Declares a single shared table object for order-detail rows and a record class that reads and
 * writes six columns through it. Order_DetailsTable.Instance is created once, and
 * BaseOrder_DetailsRecord.TableUtils points at that same object. Every getter, setter and property
 * passes the matching column descriptor from TableUtils to the inherited GetValue, SetValue or
 * SetString. Records made with the parameterless constructor subscribe to insert, update and read
 * events, and the insert and update handlers run a validation step that throws when it builds an
 * error message. Serializing the table writes only a helper type, so deserializing gives back the
 * existing Instance rather than a new table.
 */
using System;
using System.Web;
using System.Data.SqlTypes;
using System.Data.Common;
using RESTfulAPI.Data;
using BaseClasses.Data;

namespace RESTfulAPI.Business
{
//
// Order_DetailsTable Singleton class
//


[Serializable()]
public class Order_DetailsTable: BaseOrder_DetailsTable, System.Runtime.Serialization.ISerializable, BaseClasses.ISingleton
{
  #region "Singleton Methods and Constructor"
  
  /// <summary>
  /// The one shared table object, built when the type is first initialized. Every record reaches
  /// its column descriptors through this object via TableUtils.
  /// </summary>
  public static readonly Order_DetailsTable Instance = new Order_DetailsTable();

  /// <summary>
  /// Writes no table state into the stream. Only the helper type is recorded, so the table's
  /// contents do not depend on what was serialized.
  /// </summary>
  void System.Runtime.Serialization.ISerializable.GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
  {
    // On deserialization the formatter creates the helper named here and then calls its
    // GetRealObject, so the value the caller receives is whatever that method returns.
    info.SetType(typeof(Order_DetailsTable_SerializationHelper));
  }
  
  [Serializable()]
  private class Order_DetailsTable_SerializationHelper: System.Runtime.Serialization.IObjectReference
  {
      /// <summary>
      /// Called by the formatter after the helper is rebuilt. Because it returns Instance,
      /// references to the table stay identical to the existing singleton across a round trip.
      /// </summary>
      public virtual object GetRealObject(System.Runtime.Serialization.StreamingContext context)
      {
          return Order_DetailsTable.Instance;
      }
  }

  #endregion
  #region "Constructor"
  
  
  /// <summary>
  /// The constructor is public, so code may still build other table objects. Serialization and
  /// TableUtils, however, always use Instance.
  /// </summary>
  public Order_DetailsTable()
  {
  }
  
  #endregion
 }

  
//
// Base Order_Details Record Class
//
public class BaseOrder_DetailsRecord: PrimaryKeyRecord
{
  #region "Constructor"

  /// <summary>
  /// Passes the shared table to PrimaryKeyRecord so the base class knows the record's columns. It
  /// then hooks the three trigger handlers, which is why records created through this path get
  /// validation on insert and update.
  /// </summary>
  protected BaseOrder_DetailsRecord(): base(TableUtils)
  {
    this.InsertingRecord += new BaseClasses.IRecordWithTriggerEvents.InsertingRecordEventHandler(Order_DetailsRecord_InsertingRecord);
    this.UpdatingRecord += new BaseClasses.IRecordWithTriggerEvents.UpdatingRecordEventHandler(Order_DetailsRecord_UpdatingRecord);
    this.ReadRecord += new BaseClasses.IRecordWithTriggerEvents.ReadRecordEventHandler(Order_DetailsRecord_ReadRecord);
  }
  

  /// <summary>
  /// Copies from an existing record using the same table. Unlike the parameterless constructor, it
  /// subscribes no handlers here, so insert and update validation from this class is not attached
  /// by this path.
  /// </summary>
  protected BaseOrder_DetailsRecord(PrimaryKeyRecord record): base(record, TableUtils)
  {
  }

  #endregion

  #region "Tracked Events"

  protected virtual void Order_DetailsRecord_ReadRecord(Object sender, EventArgs e)
  {
    // A direct cast, so a sender of any other type throws InvalidCastException. A null sender
    // stays null, and the check below skips it.
    Order_DetailsRecord rec = (Order_DetailsRecord)sender;

    if (rec != null && rec.IsReadOnly == false)
    {
    }
  }

  protected virtual void Order_DetailsRecord_InsertingRecord(System.Object sender, System.ComponentModel.CancelEventArgs e)
  {
    // Same cast rule as the read handler: a sender of the wrong type throws, and a null sender
    // passes through as null.
    Order_DetailsRecord rec  = (Order_DetailsRecord)sender;



    // Validation runs before the null and read-only check, so it happens even when the sender is
    // null or read-only. An exception thrown here propagates out of the inserting event.
    Validate_Inserting();

    if (rec != null && rec.IsReadOnly == false)
    {
    }
  }

  protected virtual void Order_DetailsRecord_UpdatingRecord(System.Object sender, System.ComponentModel.CancelEventArgs e)
  {
    Order_DetailsRecord rec  = (Order_DetailsRecord)sender;

    

    // Same ordering as insert: validation runs first, for every sender, before the read-only
    // check.
    Validate_Updating();

    if (rec != null && rec.IsReadOnly == false)
    {
    }
  }

  
  /// <summary>
  /// Builds errorMessage from a custom message and throws one Exception carrying it. With both
  /// custom strings empty as written, errorMessage stays empty and nothing is thrown.
  /// </summary>
  protected virtual void Validate_Inserting()
  {
    string errorMessage = "";
    
    string customErrorMessage = "";
    string customWarningMessage = "";
    if (customWarningMessage == "")
      customWarningMessage = "";
    
    // A custom message equal to "true" in any letter case counts as passing and is not added. Any
    // other non-empty text becomes an error line ending in CRLF.
    if (customErrorMessage != "" && customErrorMessage.ToLower() != "true")
      errorMessage += customErrorMessage + "\r\n";

    if (errorMessage != "")
      throw new Exception(errorMessage);
  }


  /// <summary>
  /// Same logic as Validate_Inserting, used for updates. With the strings as written it also never
  /// throws.
  /// </summary>
  protected virtual void Validate_Updating()
  {
    string errorMessage = "";
    
    string customErrorMessage = "";
    string customWarningMessage = "";
    if (customWarningMessage == "")
      customWarningMessage = "";
    
    if (customErrorMessage != "" && customErrorMessage.ToLower() != "true")
      errorMessage += customErrorMessage + "\r\n";

    if (errorMessage != "")
      throw new Exception(errorMessage);
  }

  #endregion


  #region "Default Creation Methods"
  
  
  /// <summary>
  /// Evaluates a formula against the given record and returns text. A null result gives an empty
  /// string, and a non-empty format string routes the result through BaseFormulaUtilsGEN.Format.
  /// For example, a result of 3 with no format returns "3".
  /// </summary>
  public virtual string EvaluateFormula(string formula, BaseRecord dataSourceForEvaluate, string format)
  {
    // A fresh evaluator is built on every call, so no data source or state carries over between
    // evaluations.
    BaseFormulaEvaluator evaluator = new BaseFormulaEvaluator();

    evaluator.DataSource = dataSourceForEvaluate;

    object result = evaluator.Evaluate(formula);

    if (result == null)
      return "";
    else if (!String.IsNullOrEmpty(format))
      return RESTfulAPI.Data.BaseFormulaUtilsGEN.Format(result, format);
    else
      return result.ToString();
  }

  #endregion



  #region "Getter Methods"

  /// <summary>
  /// Returns the raw ColumnValue wrapper, which lets a caller check IsNull. The FieldValue form
  /// below converts the value to int instead.
  /// </summary>
  public ColumnValue GetOrderIDValue()
  {
    return GetValue(TableUtils.OrderIDColumn);
  }

  public int GetOrderIDFieldValue()
  {
    // Converts the stored value with ToInt32. Use GetOrderIDValue when the column may be null and
    // the caller needs to tell that apart.
    return GetValue(TableUtils.OrderIDColumn).ToInt32();
  }

  #endregion
	
  #region "Setter Methods"
  
  
  public void SetOrderIDFieldValue(ColumnValue val)
  {
    SetValue(val, TableUtils.OrderIDColumn);
  }

  /// <summary>
  /// String input goes through SetString, which leaves parsing to the base class. The numeric
  /// overloads wrap the number in a ColumnValue directly.
  /// </summary>
  public void SetOrderIDFieldValue(String val)
  {
    SetString(val, TableUtils.OrderIDColumn);
  }

  public void SetOrderIDFieldValue(double val)
  {
    // Wraps the number as given, so no range check against the int column happens in this class.
    ColumnValue tmpColumnValue = new ColumnValue(val);
    SetValue(tmpColumnValue, TableUtils.OrderIDColumn);
  }

  public void SetOrderIDFieldValue(decimal val)
  {
    ColumnValue tmpColumnValue = new ColumnValue(val);
    SetValue(tmpColumnValue, TableUtils.OrderIDColumn);
  }

  public void SetOrderIDFieldValue(long val)
  {
    ColumnValue tmpColumnValue = new ColumnValue(val);
    SetValue(tmpColumnValue, TableUtils.OrderIDColumn);
  }

  #endregion

  #region "Getter Methods"

  public ColumnValue GetProductIDValue()
  {
    return GetValue(TableUtils.ProductIDColumn);
  }

  public int GetProductIDFieldValue()
  {
    // Same pattern as OrderID: converts the stored value with ToInt32.
    return GetValue(TableUtils.ProductIDColumn).ToInt32();
  }

  #endregion
	
  #region "Setter Methods"
  
  
  public void SetProductIDFieldValue(ColumnValue val)
  {
    SetValue(val, TableUtils.ProductIDColumn);
  }

  public void SetProductIDFieldValue(String val)
  {
    SetString(val, TableUtils.ProductIDColumn);
  }

  public void SetProductIDFieldValue(double val)
  {
    ColumnValue tmpColumnValue = new ColumnValue(val);
    SetValue(tmpColumnValue, TableUtils.ProductIDColumn);
  }

  public void SetProductIDFieldValue(decimal val)
  {
    ColumnValue tmpColumnValue = new ColumnValue(val);
    SetValue(tmpColumnValue, TableUtils.ProductIDColumn);
  }

  public void SetProductIDFieldValue(long val)
  {
    ColumnValue tmpColumnValue = new ColumnValue(val);
    SetValue(tmpColumnValue, TableUtils.ProductIDColumn);
  }

  #endregion

  #region "Getter Methods"

  public ColumnValue GetUnitPriceValue()
  {
    return GetValue(TableUtils.UnitPriceColumn);
  }

  public decimal GetUnitPriceFieldValue()
  {
    // Read as decimal, the same type the Amount getter uses.
    return GetValue(TableUtils.UnitPriceColumn).ToDecimal();
  }

  #endregion
	
  #region "Setter Methods"
  
  
  public void SetUnitPriceFieldValue(ColumnValue val)
  {
    SetValue(val, TableUtils.UnitPriceColumn);
  }

  public void SetUnitPriceFieldValue(String val)
  {
    SetString(val, TableUtils.UnitPriceColumn);
  }

  public void SetUnitPriceFieldValue(double val)
  {
    ColumnValue tmpColumnValue = new ColumnValue(val);
    SetValue(tmpColumnValue, TableUtils.UnitPriceColumn);
  }

  public void SetUnitPriceFieldValue(decimal val)
  {
    ColumnValue tmpColumnValue = new ColumnValue(val);
    SetValue(tmpColumnValue, TableUtils.UnitPriceColumn);
  }

  public void SetUnitPriceFieldValue(long val)
  {
    ColumnValue tmpColumnValue = new ColumnValue(val);
    SetValue(tmpColumnValue, TableUtils.UnitPriceColumn);
  }

  #endregion

  #region "Getter Methods"

  public ColumnValue GetQuantityValue()
  {
    return GetValue(TableUtils.QuantityColumn);
  }

  public short GetQuantityFieldValue()
  {
    // Read back as a 16-bit value, although the setters accept double, decimal and long. The Int16
    // conversion is left to ColumnValue.
    return GetValue(TableUtils.QuantityColumn).ToInt16();
  }

  #endregion
	
  #region "Setter Methods"
  
  
  public void SetQuantityFieldValue(ColumnValue val)
  {
    SetValue(val, TableUtils.QuantityColumn);
  }

  public void SetQuantityFieldValue(String val)
  {
    SetString(val, TableUtils.QuantityColumn);
  }

  public void SetQuantityFieldValue(double val)
  {
    ColumnValue tmpColumnValue = new ColumnValue(val);
    SetValue(tmpColumnValue, TableUtils.QuantityColumn);
  }

  public void SetQuantityFieldValue(decimal val)
  {
    ColumnValue tmpColumnValue = new ColumnValue(val);
    SetValue(tmpColumnValue, TableUtils.QuantityColumn);
  }

  public void SetQuantityFieldValue(long val)
  {
    ColumnValue tmpColumnValue = new ColumnValue(val);
    SetValue(tmpColumnValue, TableUtils.QuantityColumn);
  }

  #endregion

  #region "Getter Methods"

  public ColumnValue GetDiscountValue()
  {
    return GetValue(TableUtils.DiscountColumn);
  }

  public float GetDiscountFieldValue()
  {
    // Read back as a float, so a discount set as 0.15m comes back as the nearest float rather than
    // exactly 0.15.
    return GetValue(TableUtils.DiscountColumn).ToSingle();
  }

  #endregion
	
  #region "Setter Methods"
  
  
  public void SetDiscountFieldValue(ColumnValue val)
  {
    SetValue(val, TableUtils.DiscountColumn);
  }

  public void SetDiscountFieldValue(String val)
  {
    SetString(val, TableUtils.DiscountColumn);
  }

  public void SetDiscountFieldValue(double val)
  {
    ColumnValue tmpColumnValue = new ColumnValue(val);
    SetValue(tmpColumnValue, TableUtils.DiscountColumn);
  }

  public void SetDiscountFieldValue(decimal val)
  {
    ColumnValue tmpColumnValue = new ColumnValue(val);
    SetValue(tmpColumnValue, TableUtils.DiscountColumn);
  }

  public void SetDiscountFieldValue(long val)
  {
    ColumnValue tmpColumnValue = new ColumnValue(val);
    SetValue(tmpColumnValue, TableUtils.DiscountColumn);
  }

  #endregion

  #region "Getter Methods"

  public ColumnValue GetAmountValue()
  {
    return GetValue(TableUtils.AmountColumn);
  }

  public decimal GetAmountFieldValue()
  {
    // Amount is an ordinary settable column here. Nothing in this class computes it from price,
    // quantity or discount.
    return GetValue(TableUtils.AmountColumn).ToDecimal();
  }

  #endregion
	
  #region "Setter Methods"
  
  
  public void SetAmountFieldValue(ColumnValue val)
  {
    SetValue(val, TableUtils.AmountColumn);
  }

  public void SetAmountFieldValue(String val)
  {
    SetString(val, TableUtils.AmountColumn);
  }

  public void SetAmountFieldValue(double val)
  {
    ColumnValue tmpColumnValue = new ColumnValue(val);
    SetValue(tmpColumnValue, TableUtils.AmountColumn);
  }

  public void SetAmountFieldValue(decimal val)
  {
    ColumnValue tmpColumnValue = new ColumnValue(val);
    SetValue(tmpColumnValue, TableUtils.AmountColumn);
  }

  public void SetAmountFieldValue(long val)
  {
    ColumnValue tmpColumnValue = new ColumnValue(val);
    SetValue(tmpColumnValue, TableUtils.AmountColumn);
  }

  #endregion

  #region "Convenience methods to get/set values of fields by name"

  #region OrderID

  /// <summary>
  /// Typed shortcut over the same column used by GetOrderIDFieldValue and SetOrderIDFieldValue. The
  /// setter wraps the int in a new ColumnValue.
  /// </summary>
  public Int32 OrderID
  {
    get
    {
      return GetValue(TableUtils.OrderIDColumn).ToInt32();
    }
    set
    {
      SetValue(new ColumnValue(value), TableUtils.OrderIDColumn);
    }
  }
	
  /// <summary>
  /// True only when a ColumnValue exists and is not null. A field that was never set and a field
  /// set to null both give false.
  /// </summary>
  public bool OrderIDSpecified
  {
    get
    {
      ColumnValue val = GetValue(TableUtils.OrderIDColumn);
      if (val != null && !val.IsNull)
      {
        // A non-null value has been set for this field
        return true;
      }
      else
      {
        // Either the value has never been set for this field, or a null value was deliberately specified for this field
        return false;
      }
    }
  }

  /// <summary>
  /// Returns the column's default as stored in the table descriptor, as a string, not as the typed
  /// value.
  /// </summary>
  public string OrderIDDefault
  {
    get
    {
      return TableUtils.OrderIDColumn.DefaultValue;
    }
  }
  #endregion

  #region ProductID

  /// <summary>
  /// Typed shortcut over the ProductID column, matching the int getter and setters above.
  /// </summary>
  public Int32 ProductID
  {
    get
    {
      return GetValue(TableUtils.ProductIDColumn).ToInt32();
    }
    set
    {
      SetValue(new ColumnValue(value), TableUtils.ProductIDColumn);
    }
  }
	
  /// <summary>
  /// Same null rule as OrderIDSpecified, applied to ProductID.
  /// </summary>
  public bool ProductIDSpecified
  {
    get
    {
      ColumnValue val = GetValue(TableUtils.ProductIDColumn);
      if (val != null && !val.IsNull)
      {
        // A non-null value has been set for this field
        return true;
      }
      else
      {
        // Either the value has never been set for this field, or a null value was deliberately specified for this field
        return false;
      }
    }
  }

  public string ProductIDDefault
  {
    get
    {
      return TableUtils.ProductIDColumn.DefaultValue;
    }
  }
  #endregion

  #region UnitPrice

  /// <summary>
  /// Decimal shortcut over UnitPrice. The setter stores the decimal without rounding in this class.
  /// </summary>
  public Decimal UnitPrice
  {
    get
    {
      return GetValue(TableUtils.UnitPriceColumn).ToDecimal();
    }
    set
    {
      SetValue(new ColumnValue(value), TableUtils.UnitPriceColumn);
    }
  }
	
  public bool UnitPriceSpecified
  {
    get
    {
      ColumnValue val = GetValue(TableUtils.UnitPriceColumn);
      if (val != null && !val.IsNull)
      {
        // A non-null value has been set for this field
        return true;
      }
      else
      {
        // Either the value has never been set for this field, or a null value was deliberately specified for this field
        return false;
      }
    }
  }

  public string UnitPriceDefault
  {
    get
    {
      return TableUtils.UnitPriceColumn.DefaultValue;
    }
  }
  #endregion

  #region Quantity

  /// <summary>
  /// Int16 shortcut. Callers must pass a short, so out-of-range values are caught at compile time
  /// for this path only.
  /// </summary>
  public Int16 Quantity
  {
    get
    {
      return GetValue(TableUtils.QuantityColumn).ToInt16();
    }
    set
    {
      SetValue(new ColumnValue(value), TableUtils.QuantityColumn);
    }
  }
	
  /// <summary>
  /// Same null rule as OrderIDSpecified, applied to Quantity.
  /// </summary>
  public bool QuantitySpecified
  {
    get
    {
      ColumnValue val = GetValue(TableUtils.QuantityColumn);
      if (val != null && !val.IsNull)
      {
        // A non-null value has been set for this field
        return true;
      }
      else
      {
        // Either the value has never been set for this field, or a null value was deliberately specified for this field
        return false;
      }
    }
  }

  public string QuantityDefault
  {
    get
    {
      return TableUtils.QuantityColumn.DefaultValue;
    }
  }
  #endregion

  #region Discount

  /// <summary>
  /// Single-precision shortcut for Discount. This matches GetDiscountFieldValue's float conversion.
  /// </summary>
  public Single Discount
  {
    get
    {
      return GetValue(TableUtils.DiscountColumn).ToSingle();
    }
    set
    {
      SetValue(new ColumnValue(value), TableUtils.DiscountColumn);
    }
  }
	
  public bool DiscountSpecified
  {
    get
    {
      ColumnValue val = GetValue(TableUtils.DiscountColumn);
      if (val != null && !val.IsNull)
      {
        // A non-null value has been set for this field
        return true;
      }
      else
      {
        // Either the value has never been set for this field, or a null value was deliberately specified for this field
        return false;
      }
    }
  }

  public string DiscountDefault
  {
    get
    {
      return TableUtils.DiscountColumn.DefaultValue;
    }
  }
  #endregion

  #region Amount

  /// <summary>
  /// Decimal shortcut for Amount, matching GetAmountFieldValue.
  /// </summary>
  public Decimal Amount
  {
    get
    {
      return GetValue(TableUtils.AmountColumn).ToDecimal();
    }
    set
    {
      SetValue(new ColumnValue(value), TableUtils.AmountColumn);
    }
  }
	
  /// <summary>
  /// Same null rule as OrderIDSpecified, applied to Amount.
  /// </summary>
  public bool AmountSpecified
  {
    get
    {
      ColumnValue val = GetValue(TableUtils.AmountColumn);
      if (val != null && !val.IsNull)
      {
        // A non-null value has been set for this field
        return true;
      }
      else
      {
        // Either the value has never been set for this field, or a null value was deliberately specified for this field
        return false;
      }
    }
  }

  public string AmountDefault
  {
    get
    {
      return TableUtils.AmountColumn.DefaultValue;
    }
  }
  #endregion

#endregion

  /// <summary>
  /// Shared by every record and identical to Order_DetailsTable.Instance. All column descriptors
  /// used above come from this one object.
  /// </summary>
  public static readonly Order_DetailsTable TableUtils = Order_DetailsTable.Instance;
}

  
//
// Order_Details Record Class
//
[Serializable()]
public class Order_DetailsRecord: BaseOrder_DetailsRecord
{
  #region "Constructors"
  
  
  /// <summary>
  /// Implicitly calls the protected parameterless base constructor, so records built this way get
  /// the insert, update and read handlers attached.
  /// </summary>
  public Order_DetailsRecord()
  {
  }

  #endregion
}


}
