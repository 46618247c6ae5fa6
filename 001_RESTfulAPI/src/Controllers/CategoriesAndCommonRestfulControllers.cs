/*
 * Exposes Web API POST actions that count, list, save and delete Categories rows through static
 * methods on RESTfulAPI.Business.BaseCategoriesTable. It also exposes generic count, list, save
 * and delete actions that take a JSON table or record description and pass it to
 * RESTfulAPI.Data.RestfulUtils. Each Base controller holds the logic, and each derived controller
 * only adds ActionName and HttpPost attributes and forwards to base. An action reads the request
 * body, turns it into query pieces or a record, makes one data call and answers 200 with a string
 * payload; failures it catches become 500 responses carrying the exception message.
 */
using System;
using System.Collections.Generic;
using System.Web.Http;
using System.Net;
using System.Net.Http;
using System.Xml;
using BaseClasses.Utils;
using BaseClasses.Data;
using BaseClasses.Data.SqlProvider;
using Newtonsoft.Json;
using RESTfulAPI.Business;


namespace RESTfulAPI.Controllers
{


/// <summary>
/// Calls StoredProcedures on Categories
/// </summary>

  public class BaseCategoriesController: System.Web.Http.ApiController 
  {
        
        /// <summary>
        /// Counts Categories rows. The request pairs are parsed into a column selection, a filter
        /// and a join, which go unchanged to BaseCategoriesTable.PostGetRecordCount, and the count
        /// is returned as its ToString text, so a count of 42 gives the body text 42.
        /// </summary>
        public virtual System.Net.Http.HttpResponseMessage PostGetCount(System.Net.Http.HttpRequestMessage request)
        {
            try
            {
                                // Assigned false before any parsing. Among the actions in this
                                // file, only PostGetRecordListForTable assigns true.
                                BaseClasses.Configuration.ApplicationSettings.Current.RRFNIApp = false;
                System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, string>> parameters = BaseClasses.Utils.MiscUtils.ParseRequest(request);
                      SqlBuilderColumnSelection columns = null;
                      BaseFilter filter = null;
                      BaseFilter join = null;
                                // This overload fills only these three locals through ref. Any
                                // local it does not set stays null and reaches the count call as
                                // null.
                                BaseClasses.Utils.MiscUtils.ParseData(parameters, ref columns, ref filter, ref join);


                // No transaction is opened here because the action only reads. No
                // DisableStoredProcedures flag is set either, unlike the listing actions.
                return Request.CreateResponse(System.Net.HttpStatusCode.OK, RESTfulAPI.Business.BaseCategoriesTable.PostGetRecordCount(columns, filter, join).ToString());
            }
            catch (System.Exception ex)
            {
                // An exception thrown by parsing or counting becomes a 500 whose body is only the
                // exception message.
                return this.Request.CreateErrorResponse(System.Net.HttpStatusCode.InternalServerError, ex.Message);
            }
        }
        
        /// <summary>
        /// Returns one page of Categories rows as indented JSON. ParseData fills every ref local
        /// from the request pairs. The listing call receives them with a null virtual table and
        /// updates totalRows by ref, and that count is appended to the result list before it is
        /// serialized.
        /// </summary>
        public virtual System.Net.Http.HttpResponseMessage PostGetRecordList(System.Net.Http.HttpRequestMessage request)
        {
            try
            {
                               BaseClasses.Configuration.ApplicationSettings.Current.RRFNIApp = false;
                System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, string>> parameters = BaseClasses.Utils.MiscUtils.ParseRequest(request);
                      SqlBuilderColumnSelection columns = null;
                      SqlBuilderColumnSelection joinColumns = null;
                      SqlBuilderColumnSelection fkColumnSelection = null;
                      BaseFilter filter = null;
                      BaseFilter join = null;
                      GroupBy groupBy = null;
                      OrderBy orderBy = null;
                        int start = 0;
                        int pageSize = 0;
                        // totalRows is also passed by ref to the listing call, and the value that
                        // call leaves in it is the one sent to the client.
                        int totalRows = 0;
                        bool isDistinct = false;
                      bool distinctMode = false;
                                                bool disableStoredProcedures = false;
                                // Parsing must finish before the next line, which copies
                                // disableStoredProcedures onto the DataAdapter reached through
                                // CategoriesTable.Instance. The listing call below then runs with
                                // this request's choice.
                                BaseClasses.Utils.MiscUtils.ParseData(parameters, ref columns, ref joinColumns, ref fkColumnSelection, ref filter, ref join, ref groupBy, ref orderBy, ref start, ref pageSize, ref totalRows, ref isDistinct, ref distinctMode, ref disableStoredProcedures);
                ((BaseTable)CategoriesTable.Instance).DataAdapter.DisableStoredProcedures = disableStoredProcedures;

// The null argument is the virtual table slot that PostGetDataSource fills. Passing null keeps
// this a plain table listing.
System.Collections.ArrayList results =  RESTfulAPI.Business.BaseCategoriesTable.PostGetRecordList(columns, joinColumns, fkColumnSelection, filter, join, groupBy, orderBy, start, pageSize,  ref totalRows, isDistinct, null, distinctMode);              
                              // The count is the last element of the array. With 3 rows and
                              // totalRows at 57, the JSON array has 4 entries, and the last is
                              // {"Key":"totalRows","Value":"57"}, because Json.NET writes a
                              // KeyValuePair as Key and Value properties and the count was turned
                              // into a string.
                              results.Add(new KeyValuePair<string, string>("totalRows", totalRows.ToString()));
                              // The result list is serialized to indented JSON text here and
                              // handed to CreateResponse as a string value.
                              return Request.CreateResponse(HttpStatusCode.OK, Newtonsoft.Json.JsonConvert.SerializeObject(results, Newtonsoft.Json.Formatting.Indented));
            }
            catch (System.Exception ex)
            {
                return this.Request.CreateErrorResponse(System.Net.HttpStatusCode.InternalServerError, ex.Message);
            }
         }
        
        /// <summary>
        /// Saves one Categories record sent as XML. The raw body text is loaded into a new
        /// CategoriesRecord and saved inside a transaction. On success the record is written back
        /// as XML.
        /// </summary>
        public virtual System.Net.Http.HttpResponseMessage PostEditRecord(System.Net.Http.HttpRequestMessage request)
        {
            // Stays empty unless the save path throws, and this single value decides between the
            // 200 and 500 responses below.
            string __errorMessage = string.Empty;
            bool __rest_enabled = false;
            // First of two calls on the same local. The second runs after the transaction has
            // ended and before either response is built, so it is made whether the save succeeded
            // or failed.
            BaseClasses.Utils.MiscUtils.ResetRestEnabled(ref __rest_enabled);
                        BaseClasses.Configuration.ApplicationSettings.Current.RRFNIApp = false;

                          string parameters = BaseClasses.Utils.MiscUtils.ParseRequestToString(request);
                          RESTfulAPI.Business.CategoriesRecord rec = new RESTfulAPI.Business.CategoriesRecord();

                          // The record is filled from the body before the transaction starts, so a
                          // body that cannot be read never opens one.
                          rec.DeSerializeFromXml(parameters);
                              try
                {
                    // Order matters. StartTransaction comes before Save so the write belongs to
                    // the transaction, and CommitTransaction runs only if Save returned.
                    // RollBackTransaction runs on any exception, and EndTransaction sits in
                    // finally so it runs on both paths.
                    DbUtils.StartTransaction();
                    rec.Save();
                    DbUtils.CommitTransaction();
                }
                catch (Exception ex)
                {
                    DbUtils.RollBackTransaction();
                    // The message is kept rather than rethrown, so the transaction can be ended
                    // and the second ResetRestEnabled call made before the error response goes
                    // out.
                    __errorMessage = ex.Message;
                }
                finally
                {
                    DbUtils.EndTransaction();
                }
                                BaseClasses.Utils.MiscUtils.ResetRestEnabled(ref __rest_enabled);
                              // A non-empty message becomes a 500 with that text. Otherwise the
                              // save is reported as successful.
                              if (!string.IsNullOrEmpty(__errorMessage))
                              {
                                  return this.Request.CreateErrorResponse(HttpStatusCode.InternalServerError, __errorMessage);
                              }
                              // The body is the OuterXml of the record after Save, with its root
                              // element named rootnode.
                              return Request.CreateResponse(System.Net.HttpStatusCode.OK, rec.SerializeXML("rootnode").OuterXml);

            

             }
        
        /// <summary>
        /// Deletes one Categories row chosen by primary key. A ParseData overload turns the request
        /// pairs into a KeyValue. The delete runs under the same start, commit or roll back, and
        /// end sequence as PostEditRecord, bracketed by the same pair of ResetRestEnabled calls.
        /// </summary>
        public virtual System.Net.Http.HttpResponseMessage PostDeleteOneRecord(System.Net.Http.HttpRequestMessage request)
        {
            string __errorMessage = string.Empty;
            bool __rest_enabled = false;
            BaseClasses.Utils.MiscUtils.ResetRestEnabled(ref __rest_enabled);
                        BaseClasses.Configuration.ApplicationSettings.Current.RRFNIApp = false;
                          System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, string>> parameters = BaseClasses.Utils.MiscUtils.ParseRequest(request);
                          KeyValue primaryKey = null;
                          // Only the primaryKey ref is filled here. Whatever KeyValue results,
                          // including null, is passed straight to DeleteRecord.
                          BaseClasses.Utils.MiscUtils.ParseData(parameters, ref primaryKey);
                              try
                {
                    DbUtils.StartTransaction();
                       RESTfulAPI.Business.BaseCategoriesTable.DeleteRecord(primaryKey);
                    DbUtils.CommitTransaction();
                }
                catch (Exception ex)
                {
                    DbUtils.RollBackTransaction();
                    __errorMessage = ex.Message;
                }
                finally
                {
                    DbUtils.EndTransaction();
                }
                                BaseClasses.Utils.MiscUtils.ResetRestEnabled(ref __rest_enabled);
                              if (!string.IsNullOrEmpty(__errorMessage))
                              {
                                  return this.Request.CreateErrorResponse(HttpStatusCode.InternalServerError, __errorMessage);
                              }
                              // A successful delete carries an empty body, so the client learns of
                              // it only from the 200 status.
                              return Request.CreateResponse(System.Net.HttpStatusCode.OK, string.Empty);

              }
        
        /// <summary>
        /// Lists Categories rows like PostGetRecordList, then runs a second parse that can also
        /// supply a KeylessVirtualTable. That table is passed to the listing call in place of null.
        /// </summary>
        public virtual System.Net.Http.HttpResponseMessage PostGetDataSource(System.Net.Http.HttpRequestMessage request)
        {
            try
            {
                BaseClasses.Configuration.ApplicationSettings.Current.RRFNIApp = false;
                System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, string>> parameters = BaseClasses.Utils.MiscUtils.ParseRequest(request);
                      SqlBuilderColumnSelection columns = null;
                      SqlBuilderColumnSelection joinColumns = null;
                      SqlBuilderColumnSelection fkColumnSelection = null;
                      BaseFilter filter = null;
                      BaseFilter join = null;
                      GroupBy groupBy = null;
                      OrderBy orderBy = null;
                        int start = 0;
                        int pageSize = 0;
                        int totalRows = 0;
                        bool isDistinct = false;
                      KeylessVirtualTable virtualTable = null;
                      bool distinctMode = false;
                                                bool disableStoredProcedures = false;
                                BaseClasses.Utils.MiscUtils.ParseData(parameters, ref columns, ref joinColumns, ref fkColumnSelection, ref filter, ref join, ref groupBy, ref orderBy, ref start, ref pageSize, ref totalRows, ref isDistinct, ref distinctMode, ref disableStoredProcedures);

                    // Runs after MiscUtils.ParseData on the same ref locals, so any columns, join
                    // columns, foreign key selection or ordering it assigns replaces what the
                    // first parse set. Filter, join, groupBy, paging and the distinct flags come
                    // only from the first parse.
                    RESTfulAPI.Data.RestfulUtils.ParseData(parameters, ref columns, ref joinColumns, ref fkColumnSelection, ref orderBy, ref virtualTable);
                ((BaseTable)CategoriesTable.Instance).DataAdapter.DisableStoredProcedures = disableStoredProcedures;

System.Collections.ArrayList results =  RESTfulAPI.Business.BaseCategoriesTable.PostGetRecordList(columns, joinColumns, fkColumnSelection, filter, join, groupBy, orderBy, start, pageSize,  ref totalRows, isDistinct, virtualTable, distinctMode);              
                              // As in PostGetRecordList, totalRows is appended last, after the
                              // listing call has updated it by ref.
                              results.Add(new KeyValuePair<string, string>("totalRows", totalRows.ToString()));
                              return Request.CreateResponse(HttpStatusCode.OK, Newtonsoft.Json.JsonConvert.SerializeObject(results, Newtonsoft.Json.Formatting.Indented));
            }
            catch (System.Exception ex)
            {
                return this.Request.CreateErrorResponse(System.Net.HttpStatusCode.InternalServerError, ex.Message);
            }
        }
        }
    
#region CategoriesController
    
/// <summary>
/// Controller class for Web API. 
/// </summary>
/// <remarks>
/// This class is a place holder for the calls: CategoriesController and can be customized.
/// </remarks>
/// <seealso cref="BaseCategoriesController" />

  public class CategoriesController : BaseCategoriesController
  {
    
#region PostGetCount
        /// <summary>
        ///  Action Post Method
        /// </summary>
        /// <remarks>
        /// Called by Client to execute request and fetch RecordCount object, the command calls the method PostGetRecordCount in Business/BaseCategoriesTable   
        /// </remarks>
        /// <param name="request">Http Request Message </param>       
        /// <returns> System.Net.Http.HttpResponseMessage</returns>
        /// <seealso cref="BaseCategoriesController"/>





  [System.Web.Http.ActionName("PostGetCount"), System.Web.Http.HttpPost ]
        public override System.Net.Http.HttpResponseMessage PostGetCount(System.Net.Http.HttpRequestMessage request)
        {
                // Forwards unchanged. The ActionName and HttpPost attributes above are what make
                // the base logic reachable as a POST action under this name.
                return base.PostGetCount(request);
        }
  #endregion  
             
#region PostGetRecordList
        /// <summary>
        /// Post Method
        /// </summary>
        ///		
        /// <remarks>
        ///  Performs REST enabled Record Listing, calls  PostGetRecordList in Business/BaseCategoriesTable   
        ///</remarks>
        ///
        /// <param name="request">Http Request Message </param>
        /// <returns>System.Net.Http.HttpResponseMessage</returns>
        /// <seealso cref="BaseCategoriesController"/>





  [System.Web.Http.ActionName("PostGetRecordList"), System.Web.Http.HttpPost ]
       public override System.Net.Http.HttpResponseMessage PostGetRecordList(System.Net.Http.HttpRequestMessage request)
        {
                // Pass-through. The paging, the totalRows entry and the stored procedure flag are
                // all handled in the base method.
                return base.PostGetRecordList(request);
        }
  #endregion  
            

#region PostEditRecord
        /// <summary>
        /// Action Post
        /// </summary>
        /// <remarks>
        /// Called by Client to Perform Transactional Edit operation, the command calls methods in Business/BaseCategoriesTable   
        /// </remarks>
        /// <param name="request">Http Request Message </param>       
        /// <returns>System.Net.Http.HttpResponseMessage </returns>
        /// <seealso cref="BaseCategoriesController"/>





  [System.Web.Http.ActionName("PostEditRecord"), System.Web.Http.HttpPost ]
        public override System.Net.Http.HttpResponseMessage PostEditRecord(System.Net.Http.HttpRequestMessage request)
        {
                // Pass-through. The transaction handling and the XML echo of the saved record live
                // in the base method.
                return base.PostEditRecord(request);
        }
  #endregion  
             
#region PostDeleteOneRecord
    /// <summary>
    /// POST Action Method
    /// </summary>	
    /// <remarks> 
    /// Called by Client to Perform Transactional delete operation on PK selection, the command calls methods in Business/BaseCategoriesTable   
    /// </remarks>
    /// <param name="request">Http Request Message </param>
    /// <returns>System.Net.Http.HttpResponseMessage </returns>
    /// <seealso cref="BaseCategoriesController"/>





    [System.Web.Http.ActionName("PostDeleteOneRecord"), System.Web.Http.HttpPost ]
        public override System.Net.Http.HttpResponseMessage PostDeleteOneRecord(System.Net.Http.HttpRequestMessage request)
        {
                // Pass-through. The primary key parsing and the transactional delete live in the
                // base method.
                return base.PostDeleteOneRecord(request);
        }
  #endregion  
             
#region PostGetDataSource
        /// <summary>
        /// Post Method
        /// </summary>
        /// <remarks>
        /// Called by Client to execute request and receive dataset collection, the command mcalls the method PostGetRecordList in Business/BaseCategoriesTable 
        ///	</remarks>
        /// <param name="request">Http Request Message </param>
        /// <returns>System.Net.Http.HttpResponseMessage</returns>
        /// <seealso cref="BaseCategoriesController"/>





  [System.Web.Http.ActionName("PostGetDataSource"), System.Web.Http.HttpPost ]
       public override System.Net.Http.HttpResponseMessage PostGetDataSource(System.Net.Http.HttpRequestMessage request)
        {
                // Pass-through. The second, virtual-table-aware parse lives in the base method.
                return base.PostGetDataSource(request);
        }
  #endregion  
             
  #endregion CategoriesController
  
  }
}
namespace RESTfulAPI.Controllers
{


/// <summary>
/// Provides RESTful method exposure for your Web Application
/// </summary>

  public class BaseCommonRestfulController: System.Web.Http.ApiController 
  {


    
        /// <summary>
        /// Counts rows for a table described in JSON. The raw body is deserialized into a
        /// JSONTable, and RestfulUtils.GetRecordCount produces the number returned as text. Unlike
        /// the other actions in this controller, it neither assigns RRFNIApp nor calls
        /// ResetRestEnabled.
        /// </summary>
        public virtual System.Net.Http.HttpResponseMessage PostGetCountForTable(System.Net.Http.HttpRequestMessage request)
        {
            try
            {

            string parameters = BaseClasses.Utils.MiscUtils.ParseRequestToString(request);
        object inputparam;

                            // The value is held as object and cast back to JSONTable below. A body
                            // that Json.NET cannot read as a JSONTable throws here and becomes a
                            // 500.
                            inputparam = JsonConvert.DeserializeObject<BaseClasses.Data.JSONTable>(parameters);



                return Request.CreateResponse(System.Net.HttpStatusCode.OK, RESTfulAPI.Data.RestfulUtils.GetRecordCount((JSONTable)inputparam).ToString());
            }
            catch (System.Exception ex)
            {
                return this.Request.CreateErrorResponse(System.Net.HttpStatusCode.InternalServerError, ex.Message);
            }
        }
    
        /// <summary>
        /// Lists rows for a JSON-described table through RestfulUtils.GetRecords and returns the
        /// list as indented JSON. No totalRows entry is appended to this list.
        /// </summary>
        public virtual System.Net.Http.HttpResponseMessage PostGetRecordListForTable(System.Net.Http.HttpRequestMessage request)
        {
            try
            {
bool __rest_enabled =  false;
BaseClasses.Utils.MiscUtils.ResetRestEnabled(ref __rest_enabled);
                            // This is the only action in the file that assigns true to RRFNIApp.
                            // The others that touch it assign false.
                            BaseClasses.Configuration.ApplicationSettings.Current.RRFNIApp = true;

            string parameters = BaseClasses.Utils.MiscUtils.ParseRequestToString(request);
        object inputparam;

                            inputparam = JsonConvert.DeserializeObject<BaseClasses.Data.JSONTable>(parameters);



System.Collections.ArrayList results = RESTfulAPI.Data.RestfulUtils.GetRecords((JSONTable)inputparam);
    // The second call on the same flag comes after GetRecords has returned and before the result
    // is serialized.
    BaseClasses.Utils.MiscUtils.ResetRestEnabled(ref __rest_enabled);
                return Request.CreateResponse(System.Net.HttpStatusCode.OK, Newtonsoft.Json.JsonConvert.SerializeObject(results, Newtonsoft.Json.Formatting.Indented));
            }
            catch (System.Exception ex)
            {
                return this.Request.CreateErrorResponse(System.Net.HttpStatusCode.InternalServerError, ex.Message);
            }
        }
    
        /// <summary>
        /// Saves a record described by a JSONRecord through RestfulUtils.SaveRecord. That call
        /// returns the text sent back on success and can report failure through the errorMessage
        /// ref. No DbUtils transaction calls appear in this action.
        /// </summary>
        public virtual System.Net.Http.HttpResponseMessage PostEditForRecord(System.Net.Http.HttpRequestMessage request)
        {
            string errorMessage = string.Empty;
            bool __rest_enabled =  false;
            BaseClasses.Utils.MiscUtils.ResetRestEnabled(ref __rest_enabled);
                        BaseClasses.Configuration.ApplicationSettings.Current.RRFNIApp = false;

                string parameters = BaseClasses.Utils.MiscUtils.ParseRequestToString(request);
                          string retval;

                            JSONRecord record = Newtonsoft.Json.JsonConvert.DeserializeObject<BaseClasses.Data.JSONRecord>(parameters);
                          retval = RESTfulAPI.Data.RestfulUtils.SaveRecord(record, ref errorMessage);
            BaseClasses.Utils.MiscUtils.ResetRestEnabled(ref __rest_enabled);
                              // A non-empty errorMessage takes precedence over retval, so any
                              // value returned alongside an error is not sent.
                              if (!string.IsNullOrEmpty(errorMessage))
                              {
                                  return this.Request.CreateErrorResponse(HttpStatusCode.InternalServerError, errorMessage);
                              }
                              return Request.CreateResponse(System.Net.HttpStatusCode.OK, retval);
                }
    
        /// <summary>
        /// Deletes the record described by the JSON body through RestfulUtils.DeleteRecord. Failure
        /// is read only from errorMessage, and success returns a 200 with an empty body.
        /// </summary>
        public virtual System.Net.Http.HttpResponseMessage PostDeleteForRecord(System.Net.Http.HttpRequestMessage request)
        {
            string errorMessage = string.Empty;
            bool __rest_enabled =  false;
            BaseClasses.Utils.MiscUtils.ResetRestEnabled(ref __rest_enabled);
                        BaseClasses.Configuration.ApplicationSettings.Current.RRFNIApp = false;

                string parameters = BaseClasses.Utils.MiscUtils.ParseRequestToString(request);

                            JSONRecord record = Newtonsoft.Json.JsonConvert.DeserializeObject<BaseClasses.Data.JSONRecord>(parameters);
                          RESTfulAPI.Data.RestfulUtils.DeleteRecord(record, ref errorMessage);
            BaseClasses.Utils.MiscUtils.ResetRestEnabled(ref __rest_enabled);
                              // The check comes after the second ResetRestEnabled call, so that
                              // call is made on both outcomes.
                              if (!string.IsNullOrEmpty(errorMessage))
                              {
                                  return this.Request.CreateErrorResponse(HttpStatusCode.InternalServerError, errorMessage);
                              }
                              return Request.CreateResponse(System.Net.HttpStatusCode.OK, string.Empty);
                }
    }

#region CommonRestfulController

/// <summary>
/// Controller class for Web API.
/// </summary>
/// <remarks>
/// This class is a place holder for the calls: CommonRestfulController and can be customized
/// </remarks>
/// <seealso cref="BaseCommonRestfulController" />

  public class CommonRestfulController : BaseCommonRestfulController
  {
    #region PostGetCountForTable

        /// <summary>
        /// Action Post Method
        /// </summary>
        /// <remarks>
        /// Called by Client to execute request and fetch RecordCount object, the command calls the method GetRecordCount in Data/RestfulUtils
        /// </remarks>
        /// <param name="request">Http Request Message </param>
        /// <returns> System.Net.Http.HttpResponseMessage</returns>
        /// <seealso cref="BaseCommonRestfulController"/>
[System.Web.Http.ActionName("PostGetCountForTable"), System.Web.Http.HttpPost ]
        public override System.Net.Http.HttpResponseMessage PostGetCountForTable(System.Net.Http.HttpRequestMessage request)
        {
            // Pure pass-through. The route name and verb come from the attributes, the behaviour
            // from the base class.
            return base.PostGetCountForTable(request);
        }
  #endregion

  #region PostGetRecordListForTable
        /// <summary>
        /// Post Method
        /// </summary>
        ///
        /// <remarks>
        ///  Performs REST enabled Record Listing, calls  GetRecords in Data/RestfulUtils
        ///</remarks>
        ///
        /// <param name="request">Http Request Message </param>
        /// <returns>System.Net.Http.HttpResponseMessage</returns>
        /// <seealso cref="BaseCommonRestfulController"/>
[System.Web.Http.ActionName("PostGetRecordListForTable"), System.Web.Http.HttpPost ]
        public override System.Net.Http.HttpResponseMessage PostGetRecordListForTable(System.Net.Http.HttpRequestMessage request)
        {
            // Pass-through to the JSON table listing, which runs with RRFNIApp set to true.
            return base.PostGetRecordListForTable(request);
        }
  #endregion

  #region PostEditForRecord
        /// <summary>
        /// Action Post
        /// </summary>
        /// <remarks>
        /// Called by Client to Perform Edit operation, the command calls the method SaveRecord in Data/RestfulUtils
        /// </remarks>
        /// <param name="request">Http Request Message </param>
        /// <returns>System.Net.Http.HttpResponseMessage </returns>
        /// <seealso cref="BaseCommonRestfulController"/>
[System.Web.Http.ActionName("PostEditForRecord"), System.Web.Http.HttpPost ]
        public override System.Net.Http.HttpResponseMessage PostEditForRecord(System.Net.Http.HttpRequestMessage request)
        {
            // Pass-through. Save errors arrive as the errorMessage text set in the base method.
            return base.PostEditForRecord(request);
        }
  #endregion


  #region PostDeleteForRecord
    /// <summary>
    /// POST Action Method
    /// </summary>
    /// <remarks>
    /// Called by Client to Perform delete operation, the command calls the method DeleteRecord in Data/RestfulUtils
    /// </remarks>
    /// <param name="request">Http Request Message </param>
    /// <returns>System.Net.Http.HttpResponseMessage </returns>
    /// <seealso cref="BaseCommonRestfulController"/>
    [System.Web.Http.ActionName("PostDeleteForRecord"), System.Web.Http.HttpPost ]
        public override System.Net.Http.HttpResponseMessage PostDeleteForRecord(System.Net.Http.HttpRequestMessage request)
        {
            // Pass-through. The base method answers with an empty 200 body or a 500 carrying the
            // error text.
            return base.PostDeleteForRecord(request);
        }
  #endregion

  #endregion CommonRestfulController
  
  }
}
