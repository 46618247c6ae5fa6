using System;
using System.ComponentModel;
using System.Data;
using BaseClasses;
using BaseClasses.Data;
using BaseClasses.Web.UI.WebControls;

using RESTfulAPI.Data;

namespace RESTfulAPI.Business
{

  /// <summary>
  /// The generated superclass for the <see cref="SuppliersRecord"></see> class.
  /// Provides access to the record data of the table named Suppliers.
  /// </summary>
  /// <remarks>
  ///   <para>Table: Suppliers</para>
  ///   <para>Columns:
  /// <list type="bullet">
  ///     <item>SupplierID (Int32)</item>
  ///     <item>CompanyName (String)</item>
  ///     <item>ContactName (String)</item>
  ///     <item>ContactTitle (String)</item>
  ///     <item>Address (String)</item>
  ///     <item>City (String)</item>
  ///     <item>Region (String)</item>
  ///     <item>PostalCode (String)</item>
  ///     <item>Country (String)</item>
  ///     <item>Phone (String)</item>
  ///     <item>Fax (String)</item>
  ///     <item>HomePage (String)</item>
  ///   </list>
  ///   </para></remarks>
  /// <seealso cref="SuppliersRecord"></seealso>
  public class BaseSuppliersRecord : BaseClasses.Data.PrimaryKeyRecord
  {

    #region "Convenience methods to get/set values of fields"


    #region "SupplierID"



    /// <summary>
    /// Convenience method for retrieving the value of the SupplierID column.
    /// </summary>
    /// <remarks>
    /// This method is a strongly typed Getter convenience method of the underlying data for the  
    /// column and does not make a round-trip to retrieve the  
    /// data.
    /// 
    /// </remarks>
    /// <returns>A ColumnValue object that contains, among other things, the value of the field</returns>
    public BaseClasses.Data.ColumnValue GetSupplierIDValue()
    {
      return this.GetValue(TableUtils.SupplierIDColumn);
    }
    


    /// <summary>
    /// Convenience method for retrieving the value of the SupplierID column.
    /// </summary>
    /// <remarks>
    /// This method is a strongly typed Getter convenience method of the underlying data for the  
    /// column and does not make a round-trip to retrieve the  
    /// data.
    ///  
    /// </remarks>
    /// <returns>the value of the field as an Int32</returns>
    public int GetSupplierIDFieldValue()
    {
      // ToInt32 is called straight on the GetValue result, so this throws if that result is null.
      return this.GetValue(TableUtils.SupplierIDColumn).ToInt32();
    }


    #endregion


    #region "CompanyName"



    /// <summary>
    /// Convenience method for retrieving the value of the CompanyName column.
    /// </summary>
    /// <remarks>
    /// This method is a strongly typed Getter convenience method of the underlying data for the  
    /// column and does not make a round-trip to retrieve the  
    /// data.
    /// 
    /// </remarks>
    /// <returns>A ColumnValue object that contains, among other things, the value of the field</returns>
    public BaseClasses.Data.ColumnValue GetCompanyNameValue()
    {
      return this.GetValue(TableUtils.CompanyNameColumn);
    }
    


    /// <summary>
    /// Convenience method for retrieving the value of the CompanyName column.
    /// </summary>
    /// <remarks>
    /// This method is a strongly typed Getter convenience method of the underlying data for the  
    /// column and does not make a round-trip to retrieve the  
    /// data.
    ///  
    /// </remarks>
    /// <returns>the value of the field as a String</returns>
    public string GetCompanyNameFieldValue()
    {
      // ToString is called straight on the GetValue result, so a null result throws here instead
      // of returning null.
      return this.GetValue(TableUtils.CompanyNameColumn).ToString();
    }


    /// <summary>
    /// Convenience method for setting the value of the CompanyName column.
    /// <remarks>
    /// This method is a strongly typed Setter convenience method of the
    /// underlying data for the  column and does not make a round-trip to write the
    /// data.
    /// 
    /// </remarks>
    /// <param name="val">A ColumnValue object that contains a value to set the field to</param>
    /// <seealso cref="CompanyName"/>
    /// <seealso cref="SetCompanyNameFieldValue(System.String)"/>
    /// </summary>
    public void SetCompanyNameFieldValue(BaseClasses.Data.ColumnValue val)
    {
      this.SetValue(val, TableUtils.CompanyNameColumn);
    }
    


    /// <summary>
    /// Convenience method for setting the value of the CompanyName column.
    /// <remarks>
    /// This method is a strongly typed Setter convenience method of the
    /// underlying data for the   column and does not make a round-trip to write the
    /// data.
    /// 
    /// </remarks>
    /// <param name="val">A String object that contains the new field value</param>
    /// <seealso cref="CompanyName"/>
    /// <seealso cref="SetCompanyNameFieldValue(System.String)"/>
    /// </summary>
    public void SetCompanyNameFieldValue(string val)
    {
      // The string is wrapped in a ColumnValue so both setter overloads store the value the same
      // way.
      BaseClasses.Data.ColumnValue cv = new BaseClasses.Data.ColumnValue(val);
      this.SetValue(cv, TableUtils.CompanyNameColumn);
    }


    #endregion


    #region "ContactName"



    /// <summary>
    /// Convenience method for retrieving the value of the ContactName column.
    /// </summary>
    /// <remarks>
    /// This method is a strongly typed Getter convenience method of the underlying data for the  
    /// column and does not make a round-trip to retrieve the  
    /// data.
    /// 
    /// </remarks>
    /// <returns>A ColumnValue object that contains, among other things, the value of the field</returns>
    public BaseClasses.Data.ColumnValue GetContactNameValue()
    {
      return this.GetValue(TableUtils.ContactNameColumn);
    }
    


    /// <summary>
    /// Convenience method for retrieving the value of the ContactName column.
    /// </summary>
    /// <remarks>
    /// This method is a strongly typed Getter convenience method of the underlying data for the  
    /// column and does not make a round-trip to retrieve the  
    /// data.
    ///  
    /// </remarks>
    /// <returns>the value of the field as a String</returns>
    public string GetContactNameFieldValue()
    {
      return this.GetValue(TableUtils.ContactNameColumn).ToString();
    }


    /// <summary>
    /// Convenience method for setting the value of the ContactName column.
    /// <remarks>
    /// This method is a strongly typed Setter convenience method of the
    /// underlying data for the  column and does not make a round-trip to write the
    /// data.
    /// 
    /// </remarks>
    /// <param name="val">A ColumnValue object that contains a value to set the field to</param>
    /// <seealso cref="ContactName"/>
    /// <seealso cref="SetContactNameFieldValue(System.String)"/>
    /// </summary>
    public void SetContactNameFieldValue(BaseClasses.Data.ColumnValue val)
    {
      this.SetValue(val, TableUtils.ContactNameColumn);
    }
    


    /// <summary>
    /// Convenience method for setting the value of the ContactName column.
    /// <remarks>
    /// This method is a strongly typed Setter convenience method of the
    /// underlying data for the   column and does not make a round-trip to write the
    /// data.
    /// 
    /// </remarks>
    /// <param name="val">A String object that contains the new field value</param>
    /// <seealso cref="ContactName"/>
    /// <seealso cref="SetContactNameFieldValue(System.String)"/>
    /// </summary>
    public void SetContactNameFieldValue(string val)
    {
      BaseClasses.Data.ColumnValue cv = new BaseClasses.Data.ColumnValue(val);
      this.SetValue(cv, TableUtils.ContactNameColumn);
    }


    #endregion


    #region "ContactTitle"



    /// <summary>
    /// Convenience method for retrieving the value of the ContactTitle column.
    /// </summary>
    /// <remarks>
    /// This method is a strongly typed Getter convenience method of the underlying data for the  
    /// column and does not make a round-trip to retrieve the  
    /// data.
    /// 
    /// </remarks>
    /// <returns>A ColumnValue object that contains, among other things, the value of the field</returns>
    public BaseClasses.Data.ColumnValue GetContactTitleValue()
    {
      return this.GetValue(TableUtils.ContactTitleColumn);
    }
    


    /// <summary>
    /// Convenience method for retrieving the value of the ContactTitle column.
    /// </summary>
    /// <remarks>
    /// This method is a strongly typed Getter convenience method of the underlying data for the  
    /// column and does not make a round-trip to retrieve the  
    /// data.
    ///  
    /// </remarks>
    /// <returns>the value of the field as a String</returns>
    public string GetContactTitleFieldValue()
    {
      return this.GetValue(TableUtils.ContactTitleColumn).ToString();
    }


    /// <summary>
    /// Convenience method for setting the value of the ContactTitle column.
    /// <remarks>
    /// This method is a strongly typed Setter convenience method of the
    /// underlying data for the  column and does not make a round-trip to write the
    /// data.
    /// 
    /// </remarks>
    /// <param name="val">A ColumnValue object that contains a value to set the field to</param>
    /// <seealso cref="ContactTitle"/>
    /// <seealso cref="SetContactTitleFieldValue(System.String)"/>
    /// </summary>
    public void SetContactTitleFieldValue(BaseClasses.Data.ColumnValue val)
    {
      this.SetValue(val, TableUtils.ContactTitleColumn);
    }
    


    /// <summary>
    /// Convenience method for setting the value of the ContactTitle column.
    /// <remarks>
    /// This method is a strongly typed Setter convenience method of the
    /// underlying data for the   column and does not make a round-trip to write the
    /// data.
    /// 
    /// </remarks>
    /// <param name="val">A String object that contains the new field value</param>
    /// <seealso cref="ContactTitle"/>
    /// <seealso cref="SetContactTitleFieldValue(System.String)"/>
    /// </summary>
    public void SetContactTitleFieldValue(string val)
    {
      BaseClasses.Data.ColumnValue cv = new BaseClasses.Data.ColumnValue(val);
      this.SetValue(cv, TableUtils.ContactTitleColumn);
    }


    #endregion


    #region "Address"



    /// <summary>
    /// Convenience method for retrieving the value of the Address column.
    /// </summary>
    /// <remarks>
    /// This method is a strongly typed Getter convenience method of the underlying data for the  
    /// column and does not make a round-trip to retrieve the  
    /// data.
    /// 
    /// </remarks>
    /// <returns>A ColumnValue object that contains, among other things, the value of the field</returns>
    public BaseClasses.Data.ColumnValue GetAddressValue()
    {
      return this.GetValue(TableUtils.AddressColumn);
    }
    


    /// <summary>
    /// Convenience method for retrieving the value of the Address column.
    /// </summary>
    /// <remarks>
    /// This method is a strongly typed Getter convenience method of the underlying data for the  
    /// column and does not make a round-trip to retrieve the  
    /// data.
    ///  
    /// </remarks>
    /// <returns>the value of the field as a String</returns>
    public string GetAddressFieldValue()
    {
      return this.GetValue(TableUtils.AddressColumn).ToString();
    }


    /// <summary>
    /// Convenience method for setting the value of the Address column.
    /// <remarks>
    /// This method is a strongly typed Setter convenience method of the
    /// underlying data for the  column and does not make a round-trip to write the
    /// data.
    /// 
    /// </remarks>
    /// <param name="val">A ColumnValue object that contains a value to set the field to</param>
    /// <seealso cref="Address"/>
    /// <seealso cref="SetAddressFieldValue(System.String)"/>
    /// </summary>
    public void SetAddressFieldValue(BaseClasses.Data.ColumnValue val)
    {
      this.SetValue(val, TableUtils.AddressColumn);
    }
    


    /// <summary>
    /// Convenience method for setting the value of the Address column.
    /// <remarks>
    /// This method is a strongly typed Setter convenience method of the
    /// underlying data for the   column and does not make a round-trip to write the
    /// data.
    /// 
    /// </remarks>
    /// <param name="val">A String object that contains the new field value</param>
    /// <seealso cref="Address"/>
    /// <seealso cref="SetAddressFieldValue(System.String)"/>
    /// </summary>
    public void SetAddressFieldValue(string val)
    {
      BaseClasses.Data.ColumnValue cv = new BaseClasses.Data.ColumnValue(val);
      this.SetValue(cv, TableUtils.AddressColumn);
    }


    #endregion


    #region "City"



    /// <summary>
    /// Convenience method for retrieving the value of the City column.
    /// </summary>
    /// <remarks>
    /// This method is a strongly typed Getter convenience method of the underlying data for the  
    /// column and does not make a round-trip to retrieve the  
    /// data.
    /// 
    /// </remarks>
    /// <returns>A ColumnValue object that contains, among other things, the value of the field</returns>
    public BaseClasses.Data.ColumnValue GetCityValue()
    {
      return this.GetValue(TableUtils.CityColumn);
    }
    


    /// <summary>
    /// Convenience method for retrieving the value of the City column.
    /// </summary>
    /// <remarks>
    /// This method is a strongly typed Getter convenience method of the underlying data for the  
    /// column and does not make a round-trip to retrieve the  
    /// data.
    ///  
    /// </remarks>
    /// <returns>the value of the field as a String</returns>
    public string GetCityFieldValue()
    {
      return this.GetValue(TableUtils.CityColumn).ToString();
    }


    /// <summary>
    /// Convenience method for setting the value of the City column.
    /// <remarks>
    /// This method is a strongly typed Setter convenience method of the
    /// underlying data for the  column and does not make a round-trip to write the
    /// data.
    /// 
    /// </remarks>
    /// <param name="val">A ColumnValue object that contains a value to set the field to</param>
    /// <seealso cref="City"/>
    /// <seealso cref="SetCityFieldValue(System.String)"/>
    /// </summary>
    public void SetCityFieldValue(BaseClasses.Data.ColumnValue val)
    {
      this.SetValue(val, TableUtils.CityColumn);
    }
    


    /// <summary>
    /// Convenience method for setting the value of the City column.
    /// <remarks>
    /// This method is a strongly typed Setter convenience method of the
    /// underlying data for the   column and does not make a round-trip to write the
    /// data.
    /// 
    /// </remarks>
    /// <param name="val">A String object that contains the new field value</param>
    /// <seealso cref="City"/>
    /// <seealso cref="SetCityFieldValue(System.String)"/>
    /// </summary>
    public void SetCityFieldValue(string val)
    {
      BaseClasses.Data.ColumnValue cv = new BaseClasses.Data.ColumnValue(val);
      this.SetValue(cv, TableUtils.CityColumn);
    }


    #endregion


    #region "Region"



    /// <summary>
    /// Convenience method for retrieving the value of the Region column.
    /// </summary>
    /// <remarks>
    /// This method is a strongly typed Getter convenience method of the underlying data for the  
    /// column and does not make a round-trip to retrieve the  
    /// data.
    /// 
    /// </remarks>
    /// <returns>A ColumnValue object that contains, among other things, the value of the field</returns>
    public BaseClasses.Data.ColumnValue GetRegionValue()
    {
      return this.GetValue(TableUtils.RegionColumn);
    }
    


    /// <summary>
    /// Convenience method for retrieving the value of the Region column.
    /// </summary>
    /// <remarks>
    /// This method is a strongly typed Getter convenience method of the underlying data for the  
    /// column and does not make a round-trip to retrieve the  
    /// data.
    ///  
    /// </remarks>
    /// <returns>the value of the field as a String</returns>
    public string GetRegionFieldValue()
    {
      return this.GetValue(TableUtils.RegionColumn).ToString();
    }


    /// <summary>
    /// Convenience method for setting the value of the Region column.
    /// <remarks>
    /// This method is a strongly typed Setter convenience method of the
    /// underlying data for the  column and does not make a round-trip to write the
    /// data.
    /// 
    /// </remarks>
    /// <param name="val">A ColumnValue object that contains a value to set the field to</param>
    /// <seealso cref="Region"/>
    /// <seealso cref="SetRegionFieldValue(System.String)"/>
    /// </summary>
    public void SetRegionFieldValue(BaseClasses.Data.ColumnValue val)
    {
      this.SetValue(val, TableUtils.RegionColumn);
    }
    


    /// <summary>
    /// Convenience method for setting the value of the Region column.
    /// <remarks>
    /// This method is a strongly typed Setter convenience method of the
    /// underlying data for the   column and does not make a round-trip to write the
    /// data.
    /// 
    /// </remarks>
    /// <param name="val">A String object that contains the new field value</param>
    /// <seealso cref="Region"/>
    /// <seealso cref="SetRegionFieldValue(System.String)"/>
    /// </summary>
    public void SetRegionFieldValue(string val)
    {
      BaseClasses.Data.ColumnValue cv = new BaseClasses.Data.ColumnValue(val);
      this.SetValue(cv, TableUtils.RegionColumn);
    }


    #endregion


    #region "PostalCode"



    /// <summary>
    /// Convenience method for retrieving the value of the PostalCode column.
    /// </summary>
    /// <remarks>
    /// This method is a strongly typed Getter convenience method of the underlying data for the  
    /// column and does not make a round-trip to retrieve the  
    /// data.
    /// 
    /// </remarks>
    /// <returns>A ColumnValue object that contains, among other things, the value of the field</returns>
    public BaseClasses.Data.ColumnValue GetPostalCodeValue()
    {
      return this.GetValue(TableUtils.PostalCodeColumn);
    }
    


    /// <summary>
    /// Convenience method for retrieving the value of the PostalCode column.
    /// </summary>
    /// <remarks>
    /// This method is a strongly typed Getter convenience method of the underlying data for the  
    /// column and does not make a round-trip to retrieve the  
    /// data.
    ///  
    /// </remarks>
    /// <returns>the value of the field as a String</returns>
    public string GetPostalCodeFieldValue()
    {
      return this.GetValue(TableUtils.PostalCodeColumn).ToString();
    }


    /// <summary>
    /// Convenience method for setting the value of the PostalCode column.
    /// <remarks>
    /// This method is a strongly typed Setter convenience method of the
    /// underlying data for the  column and does not make a round-trip to write the
    /// data.
    /// 
    /// </remarks>
    /// <param name="val">A ColumnValue object that contains a value to set the field to</param>
    /// <seealso cref="PostalCode"/>
    /// <seealso cref="SetPostalCodeFieldValue(System.String)"/>
    /// </summary>
    public void SetPostalCodeFieldValue(BaseClasses.Data.ColumnValue val)
    {
      this.SetValue(val, TableUtils.PostalCodeColumn);
    }
    


    /// <summary>
    /// Convenience method for setting the value of the PostalCode column.
    /// <remarks>
    /// This method is a strongly typed Setter convenience method of the
    /// underlying data for the   column and does not make a round-trip to write the
    /// data.
    /// 
    /// </remarks>
    /// <param name="val">A String object that contains the new field value</param>
    /// <seealso cref="PostalCode"/>
    /// <seealso cref="SetPostalCodeFieldValue(System.String)"/>
    /// </summary>
    public void SetPostalCodeFieldValue(string val)
    {
      BaseClasses.Data.ColumnValue cv = new BaseClasses.Data.ColumnValue(val);
      this.SetValue(cv, TableUtils.PostalCodeColumn);
    }


    #endregion


    #region "Country"



    /// <summary>
    /// Convenience method for retrieving the value of the Country column.
    /// </summary>
    /// <remarks>
    /// This method is a strongly typed Getter convenience method of the underlying data for the  
    /// column and does not make a round-trip to retrieve the  
    /// data.
    /// 
    /// </remarks>
    /// <returns>A ColumnValue object that contains, among other things, the value of the field</returns>
    public BaseClasses.Data.ColumnValue GetCountryValue()
    {
      return this.GetValue(TableUtils.CountryColumn);
    }
    


    /// <summary>
    /// Convenience method for retrieving the value of the Country column.
    /// </summary>
    /// <remarks>
    /// This method is a strongly typed Getter convenience method of the underlying data for the  
    /// column and does not make a round-trip to retrieve the  
    /// data.
    ///  
    /// </remarks>
    /// <returns>the value of the field as a String</returns>
    public string GetCountryFieldValue()
    {
      return this.GetValue(TableUtils.CountryColumn).ToString();
    }


    /// <summary>
    /// Convenience method for setting the value of the Country column.
    /// <remarks>
    /// This method is a strongly typed Setter convenience method of the
    /// underlying data for the  column and does not make a round-trip to write the
    /// data.
    /// 
    /// </remarks>
    /// <param name="val">A ColumnValue object that contains a value to set the field to</param>
    /// <seealso cref="Country"/>
    /// <seealso cref="SetCountryFieldValue(System.String)"/>
    /// </summary>
    public void SetCountryFieldValue(BaseClasses.Data.ColumnValue val)
    {
      this.SetValue(val, TableUtils.CountryColumn);
    }
    


    /// <summary>
    /// Convenience method for setting the value of the Country column.
    /// <remarks>
    /// This method is a strongly typed Setter convenience method of the
    /// underlying data for the   column and does not make a round-trip to write the
    /// data.
    /// 
    /// </remarks>
    /// <param name="val">A String object that contains the new field value</param>
    /// <seealso cref="Country"/>
    /// <seealso cref="SetCountryFieldValue(System.String)"/>
    /// </summary>
    public void SetCountryFieldValue(string val)
    {
      BaseClasses.Data.ColumnValue cv = new BaseClasses.Data.ColumnValue(val);
      this.SetValue(cv, TableUtils.CountryColumn);
    }


    #endregion


    #region "Phone"



    /// <summary>
    /// Convenience method for retrieving the value of the Phone column.
    /// </summary>
    /// <remarks>
    /// This method is a strongly typed Getter convenience method of the underlying data for the  
    /// column and does not make a round-trip to retrieve the  
    /// data.
    /// 
    /// </remarks>
    /// <returns>A ColumnValue object that contains, among other things, the value of the field</returns>
    public BaseClasses.Data.ColumnValue GetPhoneValue()
    {
      return this.GetValue(TableUtils.PhoneColumn);
    }
    


    /// <summary>
    /// Convenience method for retrieving the value of the Phone column.
    /// </summary>
    /// <remarks>
    /// This method is a strongly typed Getter convenience method of the underlying data for the  
    /// column and does not make a round-trip to retrieve the  
    /// data.
    ///  
    /// </remarks>
    /// <returns>the value of the field as a String</returns>
    public string GetPhoneFieldValue()
    {
      return this.GetValue(TableUtils.PhoneColumn).ToString();
    }


    /// <summary>
    /// Convenience method for setting the value of the Phone column.
    /// <remarks>
    /// This method is a strongly typed Setter convenience method of the
    /// underlying data for the  column and does not make a round-trip to write the
    /// data.
    /// 
    /// </remarks>
    /// <param name="val">A ColumnValue object that contains a value to set the field to</param>
    /// <seealso cref="Phone"/>
    /// <seealso cref="SetPhoneFieldValue(System.String)"/>
    /// </summary>
    public void SetPhoneFieldValue(BaseClasses.Data.ColumnValue val)
    {
      this.SetValue(val, TableUtils.PhoneColumn);
    }
    


    /// <summary>
    /// Convenience method for setting the value of the Phone column.
    /// <remarks>
    /// This method is a strongly typed Setter convenience method of the
    /// underlying data for the   column and does not make a round-trip to write the
    /// data.
    /// 
    /// </remarks>
    /// <param name="val">A String object that contains the new field value</param>
    /// <seealso cref="Phone"/>
    /// <seealso cref="SetPhoneFieldValue(System.String)"/>
    /// </summary>
    public void SetPhoneFieldValue(string val)
    {
      BaseClasses.Data.ColumnValue cv = new BaseClasses.Data.ColumnValue(val);
      this.SetValue(cv, TableUtils.PhoneColumn);
    }


    #endregion


    #region "Fax"



    /// <summary>
    /// Convenience method for retrieving the value of the Fax column.
    /// </summary>
    /// <remarks>
    /// This method is a strongly typed Getter convenience method of the underlying data for the  
    /// column and does not make a round-trip to retrieve the  
    /// data.
    /// 
    /// </remarks>
    /// <returns>A ColumnValue object that contains, among other things, the value of the field</returns>
    public BaseClasses.Data.ColumnValue GetFaxValue()
    {
      return this.GetValue(TableUtils.FaxColumn);
    }
    


    /// <summary>
    /// Convenience method for retrieving the value of the Fax column.
    /// </summary>
    /// <remarks>
    /// This method is a strongly typed Getter convenience method of the underlying data for the  
    /// column and does not make a round-trip to retrieve the  
    /// data.
    ///  
    /// </remarks>
    /// <returns>the value of the field as a String</returns>
    public string GetFaxFieldValue()
    {
      return this.GetValue(TableUtils.FaxColumn).ToString();
    }


    /// <summary>
    /// Convenience method for setting the value of the Fax column.
    /// <remarks>
    /// This method is a strongly typed Setter convenience method of the
    /// underlying data for the  column and does not make a round-trip to write the
    /// data.
    /// 
    /// </remarks>
    /// <param name="val">A ColumnValue object that contains a value to set the field to</param>
    /// <seealso cref="Fax"/>
    /// <seealso cref="SetFaxFieldValue(System.String)"/>
    /// </summary>
    public void SetFaxFieldValue(BaseClasses.Data.ColumnValue val)
    {
      this.SetValue(val, TableUtils.FaxColumn);
    }
    


    /// <summary>
    /// Convenience method for setting the value of the Fax column.
    /// <remarks>
    /// This method is a strongly typed Setter convenience method of the
    /// underlying data for the   column and does not make a round-trip to write the
    /// data.
    /// 
    /// </remarks>
    /// <param name="val">A String object that contains the new field value</param>
    /// <seealso cref="Fax"/>
    /// <seealso cref="SetFaxFieldValue(System.String)"/>
    /// </summary>
    public void SetFaxFieldValue(string val)
    {
      BaseClasses.Data.ColumnValue cv = new BaseClasses.Data.ColumnValue(val);
      this.SetValue(cv, TableUtils.FaxColumn);
    }


    #endregion


    #region "HomePage"



    /// <summary>
    /// Convenience method for retrieving the value of the HomePage column.
    /// </summary>
    /// <remarks>
    /// This method is a strongly typed Getter convenience method of the underlying data for the  
    /// column and does not make a round-trip to retrieve the  
    /// data.
    /// 
    /// </remarks>
    /// <returns>A ColumnValue object that contains, among other things, the value of the field</returns>
    public BaseClasses.Data.ColumnValue GetHomePageValue()
    {
      return this.GetValue(TableUtils.HomePageColumn);
    }
    


    /// <summary>
    /// Convenience method for retrieving the value of the HomePage column.
    /// </summary>
    /// <remarks>
    /// This method is a strongly typed Getter convenience method of the underlying data for the  
    /// column and does not make a round-trip to retrieve the  
    /// data.
    ///  
    /// </remarks>
    /// <returns>the value of the field as a String</returns>
    public string GetHomePageFieldValue()
    {
      return this.GetValue(TableUtils.HomePageColumn).ToString();
    }


    /// <summary>
    /// Convenience method for setting the value of the HomePage column.
    /// <remarks>
    /// This method is a strongly typed Setter convenience method of the
    /// underlying data for the  column and does not make a round-trip to write the
    /// data.
    /// 
    /// </remarks>
    /// <param name="val">A ColumnValue object that contains a value to set the field to</param>
    /// <seealso cref="HomePage"/>
    /// <seealso cref="SetHomePageFieldValue(System.String)"/>
    /// </summary>
    public void SetHomePageFieldValue(BaseClasses.Data.ColumnValue val)
    {
      this.SetValue(val, TableUtils.HomePageColumn);
    }
    


    /// <summary>
    /// Convenience method for setting the value of the HomePage column.
    /// <remarks>
    /// This method is a strongly typed Setter convenience method of the
    /// underlying data for the   column and does not make a round-trip to write the
    /// data.
    /// 
    /// </remarks>
    /// <param name="val">A String object that contains the new field value</param>
    /// <seealso cref="HomePage"/>
    /// <seealso cref="SetHomePageFieldValue(System.String)"/>
    /// </summary>
    public void SetHomePageFieldValue(string val)
    {
      BaseClasses.Data.ColumnValue cv = new BaseClasses.Data.ColumnValue(val);
      this.SetValue(cv, TableUtils.HomePageColumn);
    }


    #endregion



    #endregion


    #region "Convenience methods to get/set values of fields by name"

    // These methods can be used to avoid datatype casting. 

    #region "SupplierID"



    /// <summary>
    /// Sets the value of the SupplierID column in the Record instance.
    /// This is a strongly typed version of the ColumnValue-based setter method.
    /// </summary>
    /// <value>An Int32 representing the value to set the field to.</value>
    public int SupplierID
    {
      get
      {
        // Same conversion as GetSupplierIDFieldValue; a null GetValue result throws here.
        return this.GetValue(TableUtils.SupplierIDColumn).ToInt32();
      }
      set
      {
        // Setting the key only changes the in-memory record; nothing is written until the record
        // is saved.
        BaseClasses.Data.ColumnValue cv = new BaseClasses.Data.ColumnValue(value);
        this.SetValue(cv, TableUtils.SupplierIDColumn);
      }
    }

    
    /// <summary>
    /// Determines whether the SupplierID column has been 
    /// set to a non-null value.
    /// </summary>
    public bool SupplierIDSpecified
    {
      get
      {
        ColumnValue cv = this.GetValue(TableUtils.SupplierIDColumn);
        // A missing value and a value marked null both count as not specified.
        if (cv == null || cv.IsNull)
          {
            return false;
          }
        return true;
      }
    }

    
    /// <summary>
    /// Returns the default value for the SupplierID column.
    /// </summary>
    public string SupplierIDDefault
    {
      get
      {
        // The default comes from the column definition on the shared table and is returned as
        // text, even for this Int32 column.
        return TableUtils.SupplierIDColumn.DefaultValue;
      }
	  }
                          #endregion


    #region "CompanyName"



    /// <summary>
    /// Sets the value of the CompanyName column in the Record instance.
    /// This is a strongly typed version of the ColumnValue-based setter method.
    /// </summary>
    /// <value>A String representing the value to set the field to.</value>
    public string CompanyName
    {
      get
      {
        // Reading a null GetValue result throws rather than giving null; check
        // CompanyNameSpecified first when the field may be unset.
        return this.GetValue(TableUtils.CompanyNameColumn).ToString();
      }
      set
      {
        BaseClasses.Data.ColumnValue cv = new BaseClasses.Data.ColumnValue(value);
        this.SetValue(cv, TableUtils.CompanyNameColumn);
      }
    }

    
    /// <summary>
    /// Determines whether the CompanyName column has been 
    /// set to a non-null value.
    /// </summary>
    public bool CompanyNameSpecified
    {
      get
      {
        ColumnValue cv = this.GetValue(TableUtils.CompanyNameColumn);
        // Both a missing value and a null-marked value count as not specified.
        if (cv == null || cv.IsNull)
          {
            return false;
          }
        return true;
      }
    }

    
    /// <summary>
    /// Returns the default value for the CompanyName column.
    /// </summary>
    public string CompanyNameDefault
    {
      get
      {
        // Read from the shared column definition, so every record reports the same default.
        return TableUtils.CompanyNameColumn.DefaultValue;
      }
	  }
                          #endregion


    #region "ContactName"



    /// <summary>
    /// Sets the value of the ContactName column in the Record instance.
    /// This is a strongly typed version of the ColumnValue-based setter method.
    /// </summary>
    /// <value>A String representing the value to set the field to.</value>
    public string ContactName
    {
      get
      {
        // Throws if GetValue gives null; test ContactNameSpecified first when that can happen.
        return this.GetValue(TableUtils.ContactNameColumn).ToString();
      }
      set
      {
        BaseClasses.Data.ColumnValue cv = new BaseClasses.Data.ColumnValue(value);
        this.SetValue(cv, TableUtils.ContactNameColumn);
      }
    }

    
    /// <summary>
    /// Determines whether the ContactName column has been 
    /// set to a non-null value.
    /// </summary>
    public bool ContactNameSpecified
    {
      get
      {
        ColumnValue cv = this.GetValue(TableUtils.ContactNameColumn);
        // A missing or null-marked value counts as not specified.
        if (cv == null || cv.IsNull)
          {
            return false;
          }
        return true;
      }
    }

    
    /// <summary>
    /// Returns the default value for the ContactName column.
    /// </summary>
    public string ContactNameDefault
    {
      get
      {
        return TableUtils.ContactNameColumn.DefaultValue;
      }
	  }
                          #endregion


    #region "ContactTitle"



    /// <summary>
    /// Sets the value of the ContactTitle column in the Record instance.
    /// This is a strongly typed version of the ColumnValue-based setter method.
    /// </summary>
    /// <value>A String representing the value to set the field to.</value>
    public string ContactTitle
    {
      get
      {
        // Throws if GetValue gives null; test ContactTitleSpecified first when that can happen.
        return this.GetValue(TableUtils.ContactTitleColumn).ToString();
      }
      set
      {
        BaseClasses.Data.ColumnValue cv = new BaseClasses.Data.ColumnValue(value);
        this.SetValue(cv, TableUtils.ContactTitleColumn);
      }
    }

    
    /// <summary>
    /// Determines whether the ContactTitle column has been 
    /// set to a non-null value.
    /// </summary>
    public bool ContactTitleSpecified
    {
      get
      {
        ColumnValue cv = this.GetValue(TableUtils.ContactTitleColumn);
        // A missing or null-marked value counts as not specified.
        if (cv == null || cv.IsNull)
          {
            return false;
          }
        return true;
      }
    }

    
    /// <summary>
    /// Returns the default value for the ContactTitle column.
    /// </summary>
    public string ContactTitleDefault
    {
      get
      {
        return TableUtils.ContactTitleColumn.DefaultValue;
      }
	  }
                          #endregion


    #region "Address"



    /// <summary>
    /// Sets the value of the Address column in the Record instance.
    /// This is a strongly typed version of the ColumnValue-based setter method.
    /// </summary>
    /// <value>A String representing the value to set the field to.</value>
    public string Address
    {
      get
      {
        // Throws if GetValue gives null; test AddressSpecified first when that can happen.
        return this.GetValue(TableUtils.AddressColumn).ToString();
      }
      set
      {
        BaseClasses.Data.ColumnValue cv = new BaseClasses.Data.ColumnValue(value);
        this.SetValue(cv, TableUtils.AddressColumn);
      }
    }

    
    /// <summary>
    /// Determines whether the Address column has been 
    /// set to a non-null value.
    /// </summary>
    public bool AddressSpecified
    {
      get
      {
        ColumnValue cv = this.GetValue(TableUtils.AddressColumn);
        // A missing or null-marked value counts as not specified.
        if (cv == null || cv.IsNull)
          {
            return false;
          }
        return true;
      }
    }

    
    /// <summary>
    /// Returns the default value for the Address column.
    /// </summary>
    public string AddressDefault
    {
      get
      {
        return TableUtils.AddressColumn.DefaultValue;
      }
	  }
                          #endregion


    #region "City"



    /// <summary>
    /// Sets the value of the City column in the Record instance.
    /// This is a strongly typed version of the ColumnValue-based setter method.
    /// </summary>
    /// <value>A String representing the value to set the field to.</value>
    public string City
    {
      get
      {
        // Throws if GetValue gives null; test CitySpecified first when that can happen.
        return this.GetValue(TableUtils.CityColumn).ToString();
      }
      set
      {
        BaseClasses.Data.ColumnValue cv = new BaseClasses.Data.ColumnValue(value);
        this.SetValue(cv, TableUtils.CityColumn);
      }
    }

    
    /// <summary>
    /// Determines whether the City column has been 
    /// set to a non-null value.
    /// </summary>
    public bool CitySpecified
    {
      get
      {
        ColumnValue cv = this.GetValue(TableUtils.CityColumn);
        // A missing or null-marked value counts as not specified.
        if (cv == null || cv.IsNull)
          {
            return false;
          }
        return true;
      }
    }

    
    /// <summary>
    /// Returns the default value for the City column.
    /// </summary>
    public string CityDefault
    {
      get
      {
        return TableUtils.CityColumn.DefaultValue;
      }
	  }
                          #endregion


    #region "Region"



    /// <summary>
    /// Sets the value of the Region column in the Record instance.
    /// This is a strongly typed version of the ColumnValue-based setter method.
    /// </summary>
    /// <value>A String representing the value to set the field to.</value>
    public string Region
    {
      get
      {
        // Throws if GetValue gives null; test RegionSpecified first when that can happen.
        return this.GetValue(TableUtils.RegionColumn).ToString();
      }
      set
      {
        BaseClasses.Data.ColumnValue cv = new BaseClasses.Data.ColumnValue(value);
        this.SetValue(cv, TableUtils.RegionColumn);
      }
    }

    
    /// <summary>
    /// Determines whether the Region column has been 
    /// set to a non-null value.
    /// </summary>
    public bool RegionSpecified
    {
      get
      {
        ColumnValue cv = this.GetValue(TableUtils.RegionColumn);
        // A missing or null-marked value counts as not specified.
        if (cv == null || cv.IsNull)
          {
            return false;
          }
        return true;
      }
    }

    
    /// <summary>
    /// Returns the default value for the Region column.
    /// </summary>
    public string RegionDefault
    {
      get
      {
        return TableUtils.RegionColumn.DefaultValue;
      }
	  }
                          #endregion


    #region "PostalCode"



    /// <summary>
    /// Sets the value of the PostalCode column in the Record instance.
    /// This is a strongly typed version of the ColumnValue-based setter method.
    /// </summary>
    /// <value>A String representing the value to set the field to.</value>
    public string PostalCode
    {
      get
      {
        // Throws if GetValue gives null; test PostalCodeSpecified first when that can happen.
        return this.GetValue(TableUtils.PostalCodeColumn).ToString();
      }
      set
      {
        BaseClasses.Data.ColumnValue cv = new BaseClasses.Data.ColumnValue(value);
        this.SetValue(cv, TableUtils.PostalCodeColumn);
      }
    }

    
    /// <summary>
    /// Determines whether the PostalCode column has been 
    /// set to a non-null value.
    /// </summary>
    public bool PostalCodeSpecified
    {
      get
      {
        ColumnValue cv = this.GetValue(TableUtils.PostalCodeColumn);
        // A missing or null-marked value counts as not specified.
        if (cv == null || cv.IsNull)
          {
            return false;
          }
        return true;
      }
    }

    
    /// <summary>
    /// Returns the default value for the PostalCode column.
    /// </summary>
    public string PostalCodeDefault
    {
      get
      {
        return TableUtils.PostalCodeColumn.DefaultValue;
      }
	  }
                          #endregion


    #region "Country"



    /// <summary>
    /// Sets the value of the Country column in the Record instance.
    /// This is a strongly typed version of the ColumnValue-based setter method.
    /// </summary>
    /// <value>A String representing the value to set the field to.</value>
    public string Country
    {
      get
      {
        // Throws if GetValue gives null; test CountrySpecified first when that can happen.
        return this.GetValue(TableUtils.CountryColumn).ToString();
      }
      set
      {
        BaseClasses.Data.ColumnValue cv = new BaseClasses.Data.ColumnValue(value);
        this.SetValue(cv, TableUtils.CountryColumn);
      }
    }

    
    /// <summary>
    /// Determines whether the Country column has been 
    /// set to a non-null value.
    /// </summary>
    public bool CountrySpecified
    {
      get
      {
        ColumnValue cv = this.GetValue(TableUtils.CountryColumn);
        // A missing or null-marked value counts as not specified.
        if (cv == null || cv.IsNull)
          {
            return false;
          }
        return true;
      }
    }

    
    /// <summary>
    /// Returns the default value for the Country column.
    /// </summary>
    public string CountryDefault
    {
      get
      {
        return TableUtils.CountryColumn.DefaultValue;
      }
	  }
                          #endregion


    #region "Phone"



    /// <summary>
    /// Sets the value of the Phone column in the Record instance.
    /// This is a strongly typed version of the ColumnValue-based setter method.
    /// </summary>
    /// <value>A String representing the value to set the field to.</value>
    public string Phone
    {
      get
      {
        // Throws if GetValue gives null; test PhoneSpecified first when that can happen.
        return this.GetValue(TableUtils.PhoneColumn).ToString();
      }
      set
      {
        BaseClasses.Data.ColumnValue cv = new BaseClasses.Data.ColumnValue(value);
        this.SetValue(cv, TableUtils.PhoneColumn);
      }
    }

    
    /// <summary>
    /// Determines whether the Phone column has been 
    /// set to a non-null value.
    /// </summary>
    public bool PhoneSpecified
    {
      get
      {
        ColumnValue cv = this.GetValue(TableUtils.PhoneColumn);
        // A missing or null-marked value counts as not specified.
        if (cv == null || cv.IsNull)
          {
            return false;
          }
        return true;
      }
    }

    
    /// <summary>
    /// Returns the default value for the Phone column.
    /// </summary>
    public string PhoneDefault
    {
      get
      {
        return TableUtils.PhoneColumn.DefaultValue;
      }
	  }
                          #endregion


    #region "Fax"



    /// <summary>
    /// Sets the value of the Fax column in the Record instance.
    /// This is a strongly typed version of the ColumnValue-based setter method.
    /// </summary>
    /// <value>A String representing the value to set the field to.</value>
    public string Fax
    {
      get
      {
        // Throws if GetValue gives null; test FaxSpecified first when that can happen.
        return this.GetValue(TableUtils.FaxColumn).ToString();
      }
      set
      {
        BaseClasses.Data.ColumnValue cv = new BaseClasses.Data.ColumnValue(value);
        this.SetValue(cv, TableUtils.FaxColumn);
      }
    }

    
    /// <summary>
    /// Determines whether the Fax column has been 
    /// set to a non-null value.
    /// </summary>
    public bool FaxSpecified
    {
      get
      {
        ColumnValue cv = this.GetValue(TableUtils.FaxColumn);
        // A missing or null-marked value counts as not specified.
        if (cv == null || cv.IsNull)
          {
            return false;
          }
        return true;
      }
    }

    
    /// <summary>
    /// Returns the default value for the Fax column.
    /// </summary>
    public string FaxDefault
    {
      get
      {
        return TableUtils.FaxColumn.DefaultValue;
      }
	  }
                          #endregion


    #region "HomePage"



    /// <summary>
    /// Sets the value of the HomePage column in the Record instance.
    /// This is a strongly typed version of the ColumnValue-based setter method.
    /// </summary>
    /// <value>A String representing the value to set the field to.</value>
    public string HomePage
    {
      get
      {
        // Throws if GetValue gives null; test HomePageSpecified first when that can happen.
        return this.GetValue(TableUtils.HomePageColumn).ToString();
      }
      set
      {
        BaseClasses.Data.ColumnValue cv = new BaseClasses.Data.ColumnValue(value);
        this.SetValue(cv, TableUtils.HomePageColumn);
      }
    }

    
    /// <summary>
    /// Determines whether the HomePage column has been 
    /// set to a non-null value.
    /// </summary>
    public bool HomePageSpecified
    {
      get
      {
        ColumnValue cv = this.GetValue(TableUtils.HomePageColumn);
        // A missing or null-marked value counts as not specified.
        if (cv == null || cv.IsNull)
          {
            return false;
          }
        return true;
      }
    }

    
    /// <summary>
    /// Returns the default value for the HomePage column.
    /// </summary>
    public string HomePageDefault
    {
      get
      {
        return TableUtils.HomePageColumn.DefaultValue;
      }
	  }
                          #endregion



    #endregion


    /// <summary>
    /// Constructors are protected to prevent developers from instantiating
    /// this class directly. 
    /// You should use the CreateNew method of the SuppliersTable
    /// instead.
    /// </summary>
    protected BaseSuppliersRecord() : base(SuppliersTable.Instance)
    {
      // Handlers are wired only in the parameterless constructor; records built through the copy
      // constructor raise these events without these handlers attached.
      this.InsertingRecord += this.SuppliersRecord_InsertingRecord;
      // Update validation runs through this handler, so removing it skips Validate_Updating for
      // records made by this constructor.
      this.UpdatingRecord += this.SuppliersRecord_UpdatingRecord;
      // The read handler currently has an empty body, so this subscription has no effect beyond
      // the cast inside it.
      this.ReadRecord += this.SuppliersRecord_ReadRecord;
    }


    /// <summary>
    /// Constructors are protected to prevent developers from instantiating
    /// this class directly. 
    /// You should use the methods of the <see cref="SuppliersTable"/>
    /// to retrieve records from the database.
    /// </summary>
    protected BaseSuppliersRecord(BaseClasses.Data.PrimaryKeyRecord record)
      : 
      base(record, SuppliersTable.Instance)
    {
    }

    
    /// <summary>
    /// Handles the ReadRecord event of the record.
    /// </summary>
    protected virtual void SuppliersRecord_ReadRecord(object sender, System.EventArgs e)
    {
      // The sender is cast, not tested with as, so raising this event from a record that is not a
      // SuppliersRecord throws InvalidCastException before the null check.
      SuppliersRecord rec = (SuppliersRecord)sender;
      if (rec != null && !rec.IsReadOnly)
      {
      }
    }

    
    /// <summary>
    /// Handles the InsertingRecord event of the record and validates its data.
    /// </summary>
    protected virtual void SuppliersRecord_InsertingRecord(object sender, System.ComponentModel.CancelEventArgs e)
    {
      SuppliersRecord rec = (SuppliersRecord)sender;
      // Validation runs before the read-only check, so a read-only record is still validated and
      // an exception here stops the insert.
      this.Validate_Inserting();
      if (rec != null && !rec.IsReadOnly)
      {
      }
    }


    /// <summary>
    /// Handles the UpdatingRecord event of the record and validates its data.
    /// </summary>
    protected virtual void SuppliersRecord_UpdatingRecord(object sender, System.ComponentModel.CancelEventArgs e)
    {
      SuppliersRecord rec = (SuppliersRecord)sender;
      // Same order as on insert: validation runs first, for read-only records too, and its
      // exception stops the update.
      this.Validate_Updating();
      if (rec != null && !rec.IsReadOnly)
      {
      }
    }


    /// <summary>
    /// Stub method provided in the base code to support the validation 
    /// functionality.
    /// </summary>
    protected virtual void Validate_Inserting()
    {
      string error = "";
      string validationResult = "";
      // A result of empty or "true" (any case) counts as passing; any other text is collected as
      // an error line.
      if (validationResult != "" && validationResult.ToLower() != "true")
      {
        // Each failure is followed by CRLF, so the message of several failures lists one per line.
        error += validationResult + "\r\n";
      }
      if (!error.Equals(""))
      {
        // Failure is signalled by throwing a plain Exception, not by setting Cancel on the event
        // arguments.
        throw new Exception(error);
      }
    }

  
    /// <summary>
    /// Stub method provided in the base code to support the validation 
    /// functionality.
    /// </summary>
    protected virtual void Validate_Updating()
    {
      string error = "";
      string validationResult = "";
      // Same rule as on insert: empty or "true" in any case passes.
      if (validationResult != "" && validationResult.ToLower() != "true")
      {
        error += validationResult + "\r\n";
      }
      if (!error.Equals(""))
      {
        // The thrown message holds every collected failure, each ending in CRLF.
        throw new Exception(error);
      }
    }


    /// <summary>
    /// Evaluate a formula in the scope of this specific record, and return the
    /// result.
    /// </summary>
    public virtual string EvaluateFormula(string formula, BaseClasses.Data.BaseRecord dataSourceForEvaluate, string format)
    {
      // A new evaluator is built on every call, so no state carries over between formulas.
      BaseFormulaEvaluator evaluator = new BaseFormulaEvaluator();
      // Fields are resolved against the record passed in, not this record; this one is used only
      // when callers pass it.
      evaluator.DataSource = dataSourceForEvaluate;
      object result = evaluator.Evaluate(formula);
      if (result == null)
      {
        // A null result becomes an empty string, so callers never get null back.
        return "";
      }
      else
      {
        // A non-empty format is applied through the formula utilities; otherwise plain
        // ToString is used.
        if (!String.IsNullOrEmpty(format))
        {
          return BaseFormulaUtilsGEN.Format(result, format);
        }
        return result.ToString();
      }
    }


    /// <summary>
    /// A static strongly typed convenience property for the 
    /// SuppliersTable for easier access to various schema items.
    /// <seealso cref="SuppliersTable.Instance"/>
    /// </summary>
    public static readonly SuppliersTable TableUtils = SuppliersTable.Instance;

  }

}
