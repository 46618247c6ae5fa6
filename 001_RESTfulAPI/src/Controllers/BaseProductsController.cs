/*
 * Serves the Products table over HTTP POST: counting rows, listing a page of rows, listing through
 * a data source, saving one record sent as XML, and deleting one record by key. Each method takes
 * the request through MiscUtils into string arguments or raw text, builds filter, column, paging
 * or key objects through ref parameters, and passes them to ProductsTable, or to BaseProductsTable
 * for deletes. The read methods catch any exception and return a 500 with its message. The write
 * methods wrap database work in a DbUtils transaction and decide the status from a stored error
 * string. ProductsController supplies the POST and action-name attributes and calls these methods.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Web;
using System.Net;
using System.Net.Http;
using System.Web.Http;
using System.Web.SessionState;
using Newtonsoft.Json;
using System.Xml;

using RESTfulAPI.Business;
using RESTfulAPI.Data;

using BaseClasses;
using BaseClasses.Configuration;
using BaseClasses.Data;
using BaseClasses.Utils;

namespace RESTfulAPI.Controllers
{
	public partial class BaseProductsController : ApiController
	{
        
		/// <summary>
		/// Get the count of records that satisfy the filter.
		/// </summary>
		/// <param name="request">Full HTTP request with body in application/json</param>
		public virtual HttpResponseMessage PostGetCount(HttpRequestMessage request)
		{
			try
			{
				// Like every method in this controller, this one sets RRFNIApp on
				// ApplicationSettings.Current to false before reading the request.
				ApplicationSettings.Current.RRFNIApp = false;
				List<KeyValuePair<string, string>> requestArguments = MiscUtils.ParseRequest(request);

				BaseClasses.Data.SqlBuilderColumnSelection columns = null;
				BaseClasses.Data.BaseFilter filter = null;
				BaseClasses.Data.BaseFilter pageFilter = null;

				// ParseData fills columns, filter and pageFilter through ref; those it does not
				// set stay null for the count.
				MiscUtils.ParseData(requestArguments, ref columns, ref filter, ref pageFilter);
				
				// The count is returned as ToString text, for example 8 is sent as "8".
				return request.CreateResponse(HttpStatusCode.OK, ProductsTable.PostGetRecordCount(columns, filter, pageFilter).ToString());
			}
			catch (Exception ex)
			{
				// One handler covers parsing, filter building and counting, so the 500 body
				// carries only the exception message.
				return request.CreateErrorResponse(HttpStatusCode.InternalServerError, ex.Message);
			}
		}
					
		/// <summary>
		/// Get a list of records based on the filter.
		/// </summary>
		/// <param name="request">Full HTTP request with body in application/json</param>
		public virtual HttpResponseMessage PostGetRecordList(HttpRequestMessage request)
		{
			try
			{
				ApplicationSettings.Current.RRFNIApp = false;
				List<KeyValuePair<string, string>> requestArguments = MiscUtils.ParseRequest(request);

				// The options begin at null, 0 or false and are set by ParseData through ref;
				// untouched ones reach the query with those defaults.
				BaseClasses.Data.SqlBuilderColumnSelection joinedColumns = null;
				BaseClasses.Data.SqlBuilderColumnSelection keyColumns = null;
				BaseClasses.Data.SqlBuilderColumnSelection meanwhileKeyColumns = null;
				BaseClasses.Data.BaseFilter filter = null;
				BaseClasses.Data.BaseFilter meanwhileFilter = null;
				BaseClasses.Data.GroupBy groupBy = null;
				BaseClasses.Data.OrderBy orderBy = null;
				int pageIndex = default(int);
				int pageSize = default(int);
				// totalRows is filled by PostGetRecordList through ref, so the reported total need
				// not equal the number of returned items.
				int totalRows = default(int);
				bool countTotalRows = default(bool);
				bool loadJoinedRecords = default(bool);
				bool disableStoredProcedures = default(bool);

                MiscUtils.ParseData(
                    requestArguments,
                    ref joinedColumns,
                    ref keyColumns,
                    ref meanwhileKeyColumns,
                    ref filter,
                    ref meanwhileFilter,
                    ref groupBy,
                    ref orderBy,
                    ref pageIndex,
                    ref pageSize,
                    ref totalRows,
                    ref countTotalRows,
                    ref loadJoinedRecords,
                    ref disableStoredProcedures);

				// The flag from this request is written to ProductsTable.Instance.DataAdapter
				// before the query and is not restored here.
				ProductsTable.Instance.DataAdapter.DisableStoredProcedures = disableStoredProcedures;

				// null in the virtual-table position is the difference from PostGetDataSource.
				ArrayList list = ProductsTable.PostGetRecordList(
                                    joinedColumns,
                                    keyColumns,
                                    meanwhileKeyColumns,
                                    filter,
                                    meanwhileFilter,
                                    groupBy,
                                    orderBy,
                                    pageIndex, 
                                    pageSize, 
                                    ref totalRows,
                                    countTotalRows,
                                    null,
                                    loadJoinedRecords);
                    // The total joins the list as its last element: 2 items with totalRows 2 give
                    // a 3-element array ending in {"Key":"totalRows","Value":"2"}.
                    list.Add(new KeyValuePair<string, string>("totalRows", totalRows.ToString()));
                    return request.CreateResponse(HttpStatusCode.OK, JsonConvert.SerializeObject(list, Newtonsoft.Json.Formatting.Indented));
                }

                catch (Exception ex)
                {
                    return request.CreateErrorResponse(HttpStatusCode.InternalServerError, ex.Message);
                }
		}

		/// <summary>
		/// EditRecord operation
		/// </summary>
		/// <param name="request">Full HTTP request with the record as XML in the body</param>
		public virtual HttpResponseMessage PostEditRecord(HttpRequestMessage request)
		{
			// error is the only signal the final branch reads to pick 500 or 200.
			string error = string.Empty;
			bool restEnabled = false;
			// The same local goes to ResetRestEnabled here and after EndTransaction, so the two
			// calls enclose the save.
			MiscUtils.ResetRestEnabled(ref restEnabled);
			ApplicationSettings.Current.RRFNIApp = false;
			// The body is read and deserialized from XML before the try, so failures there escape
			// this method's handling and no transaction starts.
			string requestContent = MiscUtils.ParseRequestToString(request);
			RESTfulAPI.Business.ProductsRecord record = new RESTfulAPI.Business.ProductsRecord();
			record.DeSerializeFromXml(requestContent);
			
			try
			{
				// A failure in Save or Commit reaches the rollback, and EndTransaction in finally
				// runs on both paths.
				DbUtils.StartTransaction();
				record.Save();
				DbUtils.CommitTransaction();
			}
			catch (Exception ex)
			{
				// The exception is rolled back and swallowed, keeping only its message, so the
				// second ResetRestEnabled call still runs.
				DbUtils.RollBackTransaction();
				error = ex.Message;
			}
			finally
			{
				DbUtils.EndTransaction();
			}

			MiscUtils.ResetRestEnabled(ref restEnabled);

			if (!string.IsNullOrEmpty(error))
			{
				return request.CreateErrorResponse(HttpStatusCode.InternalServerError, error);
			}
			else
			{
				// The record after Save is serialized as XML under a rootnode root, and its
				// OuterXml text is the body.
				return request.CreateResponse(HttpStatusCode.OK, record.SerializeXML("rootnode").OuterXml);
			}
		}

		/// <summary>
		/// DeleteOneRecord operation
		/// </summary>
		/// <param name="request">Full HTTP request with body in application/json</param>
		public virtual HttpResponseMessage PostDeleteOneRecord(HttpRequestMessage request)
		{
			string error = string.Empty;
			bool restEnabled = false;
			MiscUtils.ResetRestEnabled(ref restEnabled);
			ApplicationSettings.Current.RRFNIApp = false;
			List<KeyValuePair<string, string>> requestArguments = MiscUtils.ParseRequest(request);

			BaseClasses.Data.KeyValue keyValue = null;
			// The key is parsed from the JSON arguments outside the try, before any transaction.
			MiscUtils.ParseData(requestArguments, ref keyValue);
            
			try
			{
				DbUtils.StartTransaction();
				// The delete goes through the static DeleteRecord on BaseProductsTable, not
				// ProductsTable.
				BaseProductsTable.DeleteRecord(keyValue);
				DbUtils.CommitTransaction();
			}
			catch (Exception ex)
			{
				DbUtils.RollBackTransaction();
				error = ex.Message;
			}
			finally
			{
				DbUtils.EndTransaction();
			}

			MiscUtils.ResetRestEnabled(ref restEnabled);

			if (!string.IsNullOrEmpty(error))
			{
				return request.CreateErrorResponse(HttpStatusCode.InternalServerError, error);
			}
			else
			{
				// On success the response is 200 with an empty string.
				return request.CreateResponse(HttpStatusCode.OK, string.Empty);
			}
		}
		
		/// <summary>
		/// Get a list of records from a data source based on the filter.
		/// </summary>
		/// <param name="request">Full HTTP request with body in application/json</param>
		public virtual HttpResponseMessage PostGetDataSource(HttpRequestMessage request)
		{
			try
			{
				ApplicationSettings.Current.RRFNIApp = false;
				List<KeyValuePair<string, string>> requestArguments = MiscUtils.ParseRequest(request);

				BaseClasses.Data.SqlBuilderColumnSelection joinedColumns = null;
				BaseClasses.Data.SqlBuilderColumnSelection keyColumns = null;
				BaseClasses.Data.SqlBuilderColumnSelection meanwhileKeyColumns = null;
				BaseClasses.Data.BaseFilter filter = null;
				BaseClasses.Data.BaseFilter meanwhileFilter = null;
				BaseClasses.Data.GroupBy groupBy = null;
				BaseClasses.Data.OrderBy orderBy = null;
				int pageIndex = default(int);
				int pageSize = default(int);
				int totalRows = default(int);
				bool countTotalRows = default(bool);
				BaseClasses.Data.KeylessVirtualTable virtualTable = null;
				bool loadJoinedRecords = default(bool);
				bool disableStoredProcedures = default(bool);

                MiscUtils.ParseData(
                    requestArguments,
                    ref joinedColumns,
                    ref keyColumns,
                    ref meanwhileKeyColumns,
                    ref filter,
                    ref meanwhileFilter,
                    ref groupBy,
                    ref orderBy,
                    ref pageIndex,
                    ref pageSize,
                    ref totalRows,
                    ref countTotalRows,
                    ref loadJoinedRecords,
                    ref disableStoredProcedures);

				// RestfulUtils.ParseData runs second on the same ref locals, so its assignments to
				// the column selections or orderBy win, and only it can set virtualTable.
				RestfulUtils.ParseData(requestArguments, ref joinedColumns, ref keyColumns, ref meanwhileKeyColumns, ref orderBy, ref virtualTable);
				ProductsTable.Instance.DataAdapter.DisableStoredProcedures = disableStoredProcedures;

				// Same query as PostGetRecordList, with virtualTable passed where that method
				// passes null.
				ArrayList list = ProductsTable.PostGetRecordList(
                                    joinedColumns,
                                    keyColumns,
                                    meanwhileKeyColumns,
                                    filter,
                                    meanwhileFilter,
                                    groupBy,
                                    orderBy,
                                    pageIndex, 
                                    pageSize, 
                                    ref totalRows, 
                                    countTotalRows,
                                    virtualTable,
                                    loadJoinedRecords);
                // The total is appended as the final key/value element of the array.
                list.Add(new KeyValuePair<string, string>("totalRows", totalRows.ToString()));
                return request.CreateResponse(HttpStatusCode.OK, JsonConvert.SerializeObject(list, Newtonsoft.Json.Formatting.Indented));			}

			catch (Exception ex)
			{
				return request.CreateErrorResponse(HttpStatusCode.InternalServerError, ex.Message);
			}
		}
		
		
	}
}
