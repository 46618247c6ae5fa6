using System.Web;
using System.Web.SessionState;
using System.Net.Http;
using System.Web.Http;

using RESTfulAPI.Business;
using RESTfulAPI.Data;

using BaseClasses;
using BaseClasses.Data;
using BaseClasses.Utils;

namespace RESTfulAPI.Controllers
{
	public partial class Roles1Controller : BaseRoles1Controller
	{
		/// <summary>
		/// Get the count of records that satisfy the filter.
		/// </summary>
		/// <param name="request">Full HTTP request with body in application/json</param>
		[HttpPost]
		[ActionName("PostGetCount")]
		public override HttpResponseMessage PostGetCount(HttpRequestMessage request)
		{
			return base.PostGetCount(request);
		}
					
		/// <summary>
		/// Get a list of records based on the filter.
		/// </summary>
		/// <param name="request">Full HTTP request with body in application/json</param>
		[HttpPost]
		[ActionName("PostGetRecordList")]
		public override HttpResponseMessage PostGetRecordList(HttpRequestMessage request)
		{
			return base.PostGetRecordList(request);
		}

		/// <summary>
		/// EditRecord operation
		/// </summary>
		/// <param name="request">Full HTTP request with the record as XML in the body</param>
		[HttpPost]
		[ActionName("PostEditRecord")]
		public override HttpResponseMessage PostEditRecord(HttpRequestMessage request)
		{
			return base.PostEditRecord(request);
		}

		/// <summary>
		/// DeleteOneRecord operation
		/// </summary>
		/// <param name="request">Full HTTP request with body in application/json</param>
		[HttpPost]
		[ActionName("PostDeleteOneRecord")]
		public override HttpResponseMessage PostDeleteOneRecord(HttpRequestMessage request)
		{
			return base.PostDeleteOneRecord(request);
		}
		
		/// <summary>
		/// Get a list of records from a data source based on the filter.
		/// </summary>
		/// <param name="request">Full HTTP request with body in application/json</param>
		[HttpPost]
		[ActionName("PostGetDataSource")]
		public override HttpResponseMessage PostGetDataSource(HttpRequestMessage request)
		{
			return base.PostGetDataSource(request);
		}
		
		
	}
}
