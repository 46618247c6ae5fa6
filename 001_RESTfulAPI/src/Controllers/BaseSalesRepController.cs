/*
 * Serves POST endpoints over the sales rep data through SalesRepTable, BaseSalesRepTable and
 * SalesRepRecord: a count, two paged fetches, a save and a delete. Each handler starts by setting
 * ApplicationSettings.Current.RRFNIApp to false and reading the request into key/value pairs with
 * MiscUtils. Both fetches parse paging, filters and columns, write the stored-procedure flag onto
 * SalesRepTable.Instance, fetch, and append the row total before turning the list into JSON. Save
 * and delete put one database call inside a DbUtils transaction and call
 * MiscUtils.ResetRestEnabled on a local flag before and after it. Caught exceptions return 500
 * with the exception message.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Web.Http;
using Newtonsoft.Json;

using BaseClasses;
using BaseClasses.Data;
using BaseClasses.Utils;

using RESTfulAPI.Business;

namespace RESTfulAPI.Controllers
{

	
  
	/// <summary>
	/// Stateless apart from locals; all handlers are virtual so a derived controller can override
	/// them.
	/// </summary>
	public class BaseSalesRepController : System.Web.Http.ApiController
	{
		
		
		
		// base methods
		#region "GetCount"
		
			public virtual HttpResponseMessage PostGetCount(HttpRequestMessage request)
			{
				try
				{	
					// Set first in all five handlers, ahead of parsing and data access.
					BaseClasses.Configuration.ApplicationSettings.Current.RRFNIApp = false;
					List<KeyValuePair<string, string>> requestParams = MiscUtils.ParseRequest(request);
					SqlBuilderColumnSelection ascColumns = null;
					BaseFilter conditions = null;
					BaseFilter masterConditions = null; 
			
					// The three locals start null and take whatever ParseData builds; nothing else
					// feeds the count.
					MiscUtils.ParseData(requestParams, ref ascColumns, ref conditions, ref masterConditions);
					
					int count;
					
					count = Business.BaseSalesRepTable.PostGetRecordCount(ascColumns, conditions, masterConditions);
			
					// Sent as a string, so a count of 42 becomes "42".
					return request.CreateResponse(HttpStatusCode.OK, count.ToString());  
				}
				catch(Exception ex)
				{
					// Parsing or counting errors both end here as a 500 carrying ex.Message only.
					return request.CreateErrorResponse(HttpStatusCode.InternalServerError, ex.Message);
				}
			}
		#endregion
		#region "GetRecordList"
		
		/// <summary>
		/// Returns one page of sales rep records as indented JSON followed by the total row count.
		/// </summary>
		public virtual HttpResponseMessage PostGetRecordList(HttpRequestMessage request)
		{
			try
			{
					BaseClasses.Configuration.ApplicationSettings.Current.RRFNIApp = false;
					List<KeyValuePair<string, string>> requestParams = MiscUtils.ParseRequest(request);
					SqlBuilderColumnSelection ascColumns = null;
					SqlBuilderColumnSelection addlColumns = null;
					SqlBuilderColumnSelection formatColumns = null;
					BaseFilter conditions = null;
					BaseFilter masterConditions = null;
					GroupBy groupBy = null;
					OrderBy orderBy = null;
						int pageNumber = 0;
						int pageSize = 0;
						int totalRows = 0;
						
						bool formatResult = false;
						bool disableStoredProcedures = false;
						bool skipCategoryFetch = false;
						// totalRows begins at 0 and goes to the fetch by ref, which writes the
						// total back into it.
						MiscUtils.ParseData(requestParams, ref ascColumns, ref addlColumns, ref formatColumns, ref conditions, ref masterConditions, ref groupBy, ref orderBy, ref pageNumber, ref pageSize, ref totalRows, ref formatResult, ref skipCategoryFetch, ref disableStoredProcedures);
						
						BaseClasses.Data.BaseTable salesRepTableInstance = Business.SalesRepTable.Instance;
		        // This assignment changes the adapter of the object SalesRepTable.Instance
		        // returns, so the setting remains on it after the request.
		        salesRepTableInstance.DataAdapter.DisableStoredProcedures = disableStoredProcedures;
										
						
// fetch the records
						ArrayList records = Business.BaseSalesRepTable.PostGetRecordList(
														ascColumns,  addlColumns, formatColumns, conditions, masterConditions, groupBy, orderBy, pageNumber, pageSize, ref totalRows, formatResult, 
														(BaseClasses.Data.KeylessVirtualTable) null, 
														skipCategoryFetch);															
						// The total is the last element: 120 rows adds
						// {"Key":"totalRows","Value":"120"} after the records.
						records.Add(new KeyValuePair<string, string>("totalRows", totalRows.ToString()));
						string recordsOutput = Newtonsoft.Json.JsonConvert.SerializeObject(records, Newtonsoft.Json.Formatting.Indented);
						return request.CreateResponse(HttpStatusCode.OK, recordsOutput);


			}   // end try

			catch(Exception ex)
			{
				return request.CreateErrorResponse(HttpStatusCode.InternalServerError, ex.Message);
			}
		}
		#endregion
		#region "EditRecord"

		/// <summary>
		/// Saves one sales rep record given as XML in the body and returns it as XML.
		/// </summary>
		public virtual HttpResponseMessage PostEditRecord(HttpRequestMessage request)
		{
			string errorOccurred = "";
						
				bool restEnabled = false;
				// Paired with the call after the finally block on the same local, which runs on
				// both the success and the failure path.
				MiscUtils.ResetRestEnabled(ref restEnabled);
												
				BaseClasses.Configuration.ApplicationSettings.Current.RRFNIApp = false;
				
				string requestContent = MiscUtils.ParseRequestToString(request);
				RESTfulAPI.Business.SalesRepRecord salesRepRecord = new RESTfulAPI.Business.SalesRepRecord();
				
				// The new record takes all its values from the XML body before any transaction
				// starts.
				salesRepRecord.DeSerializeFromXml(requestContent);
								
		try
		{
			
				// A throw from Save skips CommitTransaction and reaches RollBackTransaction.
				BaseClasses.Utils.DbUtils.StartTransaction();
												
				salesRepRecord.Save();		
						
				BaseClasses.Utils.DbUtils.CommitTransaction();
		}
			
		catch(Exception ex)
		{
			BaseClasses.Utils.DbUtils.RollBackTransaction();
			// Only the message is stored; the response is chosen after ResetRestEnabled runs.
			errorOccurred = ex.Message;
		}
		finally
		{
			// Closes the transaction after commit or rollback alike.
			BaseClasses.Utils.DbUtils.EndTransaction();
		}
	
	MiscUtils.ResetRestEnabled(ref restEnabled);	
	
	if (!string.IsNullOrEmpty(errorOccurred))
	{
		return request.CreateErrorResponse(HttpStatusCode.InternalServerError, errorOccurred);
	}
	else
	{		
			// Serialized after Save under the root element rootnode, so the reply holds the
			// record's values as saved.
			return request.CreateResponse(HttpStatusCode.OK, salesRepRecord.SerializeXML("rootnode").OuterXml);

	}
						
		}


		#endregion
		#region "DeleteOneRecord"
		
		/// <summary>
		/// Deletes one sales rep record by a key taken from the request parameters; success returns
		/// 200 and an empty body.
		/// </summary>
		public virtual HttpResponseMessage PostDeleteOneRecord(HttpRequestMessage request)
		{
			string errorOccurred = "";
			KeyValue KeyValue = null;
			
						bool restEnabled = false;
						MiscUtils.ResetRestEnabled(ref restEnabled);
				
				BaseClasses.Configuration.ApplicationSettings.Current.RRFNIApp = false;
				
				List<KeyValuePair<string, string>> requestParams = MiscUtils.ParseRequest(request);
				// Writes the parsed key into the local KeyValue, named like its type.
				MiscUtils.ParseData(requestParams, ref KeyValue);
				
				
							
		try
		{
			
				BaseClasses.Utils.DbUtils.StartTransaction();
								
				// Same transaction steps as the save: start, delete, commit, rollback on any
				// exception, EndTransaction in finally.
				Business.BaseSalesRepTable.DeleteRecord(KeyValue);
			
				BaseClasses.Utils.DbUtils.CommitTransaction();
		}
		catch(Exception ex)
		{
			BaseClasses.Utils.DbUtils.RollBackTransaction();
			errorOccurred =  ex.Message;		
		}
		finally
		{
	  		BaseClasses.Utils.DbUtils.EndTransaction();
		}
		
		
	MiscUtils.ResetRestEnabled(ref restEnabled);
		
	
		if (!string.IsNullOrEmpty(errorOccurred))
		{
			return request.CreateErrorResponse(HttpStatusCode.InternalServerError, errorOccurred);
		}
		else
		{
			return request.CreateResponse(HttpStatusCode.OK, string.Empty);
		}
						
			
		}

		
		
		#endregion
		
		#region "GetData"
		
		/// <summary>
		/// Follows PostGetRecordList but adds a second parse that can provide virtual foreign keys.
		/// </summary>
		public virtual HttpResponseMessage PostGetDataSource(HttpRequestMessage request)
		{
			try
			{
				BaseClasses.Configuration.ApplicationSettings.Current.RRFNIApp = false;
					List<KeyValuePair<string, string>> requestParams = MiscUtils.ParseRequest(request);
					SqlBuilderColumnSelection ascColumns = null;
					SqlBuilderColumnSelection addlColumns = null;
					SqlBuilderColumnSelection formatColumns = null;
					BaseFilter conditions = null;
					BaseFilter masterConditions = null;
					GroupBy groupBy = null;
					OrderBy orderBy = null;
					int pageNumber = 0;
					int pageSize = 0;
					int totalRows = 0;
					bool formatResult = false;
					bool disableStoredProcedures = false;
					bool skipCategory = false;
					
					MiscUtils.ParseData(requestParams, ref ascColumns, ref addlColumns, ref formatColumns, ref conditions, ref masterConditions, ref groupBy, ref orderBy, ref pageNumber, ref pageSize, ref totalRows, ref formatResult, ref skipCategory, ref disableStoredProcedures);
					
                    KeylessVirtualTable virtualForeignKeys = null;
                    // Called after MiscUtils.ParseData with the same ref locals, so it works on
                    // the columns and order already parsed and may replace them; only this call
                    // sets virtualForeignKeys, which PostGetRecordList leaves null.
                    RESTfulAPI.Data.RestfulUtils.ParseData(requestParams, ref ascColumns, ref addlColumns, ref formatColumns, ref orderBy, ref virtualForeignKeys);

					BaseClasses.Data.BaseTable salesRepTableInstance = Business.SalesRepTable.Instance;
		        salesRepTableInstance.DataAdapter.DisableStoredProcedures = disableStoredProcedures;
			
					
// fetch the records	
				ArrayList records = Business.BaseSalesRepTable.PostGetRecordList(
					ascColumns,  addlColumns, formatColumns, conditions, masterConditions, groupBy, orderBy, pageNumber, pageSize, ref totalRows, formatResult, 
					virtualForeignKeys, 
					skipCategory);

						// As in PostGetRecordList, the row count travels as the last list item
						// after the records.
						records.Add(new KeyValuePair<string, string>("totalRows", totalRows.ToString()));
						string recordsOutput = Newtonsoft.Json.JsonConvert.SerializeObject(records, Newtonsoft.Json.Formatting.Indented); 	
						return request.CreateResponse(HttpStatusCode.OK, recordsOutput);
				
			}	// end try
			catch(Exception ex)
			{
				return request.CreateErrorResponse(HttpStatusCode.InternalServerError, ex.Message);
			}
		}

		#endregion
	}
}
