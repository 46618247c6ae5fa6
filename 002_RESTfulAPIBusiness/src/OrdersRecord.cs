using System;
using BaseClasses;
using RESTfulAPI.Business;

namespace RESTfulAPI.Business
{
	/// <summary>
	/// The record class for working with Orders <see cref="Orders"/> business objects.
	/// </summary>
	[Serializable()]
	public class OrdersRecord : BaseOrdersRecord
	{
	}

}
