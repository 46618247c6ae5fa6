/*
 * Exposes the Suppliers table through Web API POST actions that count matching rows, return a page
 * of records as JSON text, save one record sent as XML and delete one record by key. Each action
 * clears RRFNIApp on ApplicationSettings.Current, parses the request through MiscUtils and hands
 * the results to Business.BaseSuppliersTable or a SuppliersRecord. Saves and deletes run inside a
 * DbUtils transaction. A caught failure becomes a 500 response that carries only the exception
 * message.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Web.Http;

using BaseClasses;
using BaseClasses.Data;
using BaseClasses.Utils;
using BaseClasses.Web;
using BaseClasses.Web.UI.WebControls;
using Newtonsoft.Json;

    // API Controller methods for SuppliersTable
namespace RESTfulAPI.Controllers
{
    public class BaseSuppliersController : ApiController
    {
        
        /// <summary>
        /// Returns the matching row count as text, so 17 matches give a body of "17". Only postData
        /// and the search and security filters are parsed, so paging or sort values in the request
        /// leave the count unchanged.
        /// </summary>
        public virtual HttpResponseMessage PostGetCount(System.Net.Http.HttpRequestMessage request)
        {
			try{
			
                // This is cleared before any parsing or data access so the calls below see it as
                // false. It sits on the shared current settings and this method never restores it.
                BaseClasses.Configuration.ApplicationSettings.Current.RRFNIApp = false;
                List<KeyValuePair<string, string>> data = MiscUtils.ParseRequest(request);
                SqlBuilderColumnSelection postData = null;
                BaseFilter searchFilter = null, securityFilter = null;
                // Any output that ParseData leaves unassigned stays null and is passed to the
                // count call as null.
                MiscUtils.ParseData(data, ref postData, ref searchFilter, ref securityFilter);

                int count = Business.BaseSuppliersTable.PostGetRecordCount(postData, searchFilter, securityFilter);

                return Request.CreateResponse(HttpStatusCode.OK, count.ToString());
			}
			catch(Exception ex) {
				return Request.CreateErrorResponse(HttpStatusCode.InternalServerError, ex.Message);
			}
        }
        
        public virtual HttpResponseMessage PostGetRecordList(System.Net.Http.HttpRequestMessage request)
        {
       		try{
                BaseClasses.Configuration.ApplicationSettings.Current.RRFNIApp = false;
       			List<KeyValuePair<string, string>> data = MiscUtils.ParseRequest(request);
                SqlBuilderColumnSelection columnSelection = null, postData = null, securityColumns = null;
                BaseFilter searchFilter = null, securityFilter = null;
                GroupBy groupBy = null;
                OrderBy orderBy = null;
		        // Each ParseData output starts at null, 0 or false, so a value missing from the
		        // request reaches the table call as that default.
		        int startRow = 0, recordCount = 0, totalRecordCount = 0;
                bool enforceSecurity = false, autoCreate = false;
                bool disableStoreProc = false;

                MiscUtils.ParseData(data, ref columnSelection, ref postData, ref securityColumns, ref searchFilter, ref securityFilter, ref groupBy, ref orderBy, ref startRow, ref recordCount, ref totalRecordCount, ref enforceSecurity, ref autoCreate, ref disableStoreProc);

                // The flag is set on the adapter reached through SuppliersTable.Instance before
                // the query and is not reset by this method.
                Business.SuppliersTable.Instance.DataAdapter.DisableStoredProcedures = disableStoreProc;

                // totalRecordCount comes back through ref. The null takes the place of the
                // KeylessVirtualTable that PostGetDataSource can pass.
                ArrayList result = Business.BaseSuppliersTable.PostGetRecordList(columnSelection, postData, securityColumns, searchFilter, securityFilter, groupBy, orderBy, 
                    startRow, recordCount, ref totalRecordCount, enforceSecurity, null, autoCreate);
                
                // Appending the count after the records makes the JSON array end with one
                // {"Key":"totalRows","Value":...} entry. A 10-row page out of 95 matches yields 11
                // elements, and the last has Value "95".
                result.Add(new KeyValuePair<string, string>("totalRows", totalRecordCount.ToString()));

                string serialized = JsonConvert.SerializeObject(result, Newtonsoft.Json.Formatting.Indented);
                return Request.CreateResponse(HttpStatusCode.OK, serialized);
			}
			catch(Exception ex) {
				return Request.CreateErrorResponse(HttpStatusCode.InternalServerError, ex.Message);
			}
        }
        
        public virtual HttpResponseMessage PostEditRecord(System.Net.Http.HttpRequestMessage request)
        {
            string message = string.Empty;
            bool restEnabled = false;
            // The same ref local is passed here and again after the save, so the second call sees
            // whatever this call left in restEnabled.
            MiscUtils.ResetRestEnabled(ref restEnabled);
            BaseClasses.Configuration.ApplicationSettings.Current.RRFNIApp = false;
            string dataStr = MiscUtils.ParseRequestToString(request);
            Business.SuppliersRecord data = new Business.SuppliersRecord();
            // This runs before the try, so a deserialization failure is not turned into the 500
            // response below, and no transaction is open yet.
            data.DeSerializeFromXml(dataStr);
        
            try
            {
        		DbUtils.StartTransaction();
        
                data.Save();

                DbUtils.CommitTransaction();
            }
            catch (Exception ex)
            {
                DbUtils.RollBackTransaction();
                // The message is stored rather than returned so that EndTransaction and the second
                // ResetRestEnabled call run before the error response is built.
                message = ex.Message;
            }
            finally
            {
                DbUtils.EndTransaction();
            }
            
            MiscUtils.ResetRestEnabled(ref restEnabled);

            if (!string.IsNullOrEmpty(message))
            {
				return Request.CreateErrorResponse(HttpStatusCode.InternalServerError, message);
            }
            // Serialization happens after Save under a root element named rootnode, so the
            // response shows the record as it stands once saved.
            return Request.CreateResponse(HttpStatusCode.OK, data.SerializeXML("rootnode").OuterXml);
        }
 		// Delete a record in the SuppliersTable with the passed in Primary Keys
        public virtual HttpResponseMessage PostDeleteOneRecord(System.Net.Http.HttpRequestMessage request)
        {
            string message = string.Empty;
            bool restEnabled = false;
            MiscUtils.ResetRestEnabled(ref restEnabled);
            BaseClasses.Configuration.ApplicationSettings.Current.RRFNIApp = false;
       		List<KeyValuePair<string, string>> data = MiscUtils.ParseRequest(request);
			// If ParseData does not assign pk, it stays null and DeleteRecord receives null.
			KeyValue pk = null;
            // Extract the Primary key from the data
			MiscUtils.ParseData(data, ref pk);
            
            try
            {
        		DbUtils.StartTransaction();
                
                Business.BaseSuppliersTable.DeleteRecord(pk);
                
                DbUtils.CommitTransaction();
            }
            catch (Exception ex)
            {
                DbUtils.RollBackTransaction();
                message = ex.Message;
            }
            finally
            {
                DbUtils.EndTransaction();
            }
            
            MiscUtils.ResetRestEnabled(ref restEnabled);
            
            if (!string.IsNullOrEmpty(message))
            {
				return Request.CreateErrorResponse(HttpStatusCode.InternalServerError, message);
            }
            // A successful delete returns 200 with an empty body.
            return Request.CreateResponse(HttpStatusCode.OK, string.Empty);
        }
        
        // Get Data Source for DataGrid and ListView
        public virtual HttpResponseMessage PostGetDataSource(System.Net.Http.HttpRequestMessage request)
        {
        	try{
                BaseClasses.Configuration.ApplicationSettings.Current.RRFNIApp = false;
                List<KeyValuePair<string, string>> data = MiscUtils.ParseRequest(request);
                SqlBuilderColumnSelection columnSelection = null, postData = null, securityColumns = null;
                BaseFilter searchFilter = null, securityFilter = null;
                GroupBy groupBy = null;
                OrderBy orderBy = null;
                int startRow = 0, recordCount = 0, totalRecordCount = 0;
                KeylessVirtualTable kvTable = null;
                bool enforceSecurity = false, autoCreate = false;
                bool disableStoreProc = false;

                // RestfulUtils.ParseData follows this call, so any columnSelection, postData,
                // securityColumns or orderBy it assigns overrides the value set here. It is also
                // the only place kvTable can be set, which PostGetRecordList always leaves null.
                MiscUtils.ParseData(data, ref columnSelection, ref postData, ref securityColumns, ref searchFilter, ref securityFilter, ref groupBy, ref orderBy, ref startRow, ref recordCount, ref totalRecordCount, ref enforceSecurity, ref autoCreate, ref disableStoreProc);

                // Parse additional data passed from rest controller
                RESTfulAPI.Data.RestfulUtils.ParseData(data, ref columnSelection, ref postData, ref securityColumns, ref orderBy, ref kvTable);

                Business.SuppliersTable.Instance.DataAdapter.DisableStoredProcedures = disableStoreProc;

                ArrayList result = Business.BaseSuppliersTable.PostGetRecordList(columnSelection, postData, securityColumns, searchFilter, securityFilter, groupBy, orderBy, 
                    startRow, recordCount, ref totalRecordCount, enforceSecurity, kvTable, autoCreate);
                // As in PostGetRecordList, totalRows is the final element after the records.
                result.Add(new KeyValuePair<string, string>("totalRows", totalRecordCount.ToString()));
                
                string serialized = JsonConvert.SerializeObject(result, Newtonsoft.Json.Formatting.Indented);
                return Request.CreateResponse(HttpStatusCode.OK, serialized);
			}
			catch(Exception ex) {
				return Request.CreateErrorResponse(HttpStatusCode.InternalServerError, ex.Message);
			}
        }
	}

}
