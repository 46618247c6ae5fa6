/*
 * Concrete serializable record type whose column access and event handling come from its base
 * class.
 */
using System;
using BaseClasses;
using BaseClasses.Data;
using RESTfulAPI.Data;
using RESTfulAPI.Business;

namespace RESTfulAPI.Business
{
	[Serializable]
	public class SalesRepRolesRecord : BaseSalesRepRolesRecord
	{        
		/// <summary>
		/// The base constructor wires the inserting, updating and read event handlers.
		/// </summary>
		public SalesRepRolesRecord() : base()
		{
		}
	}
}
