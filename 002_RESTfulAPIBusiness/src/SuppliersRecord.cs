using System;
using BaseClasses.Data;

using RESTfulAPI.Data;

namespace RESTfulAPI.Business
{
  /// <summary>
  /// The 'Record' class that is used to manage data from the 'Suppliers' table.
  /// </summary>
  /// <remarks>
  ///   <para>Table: Suppliers</para>
  /// <br />Primary keys: 
  /// <ul>
  /// 
  ///     <li>SupplierID (Int32)</li>
  /// </ul></remarks>
  /// <seealso cref="SuppliersTable"/>
  [Serializable()]
  public class SuppliersRecord : BaseSuppliersRecord
  {

	// All of the functionality of this class is in 
	// the BaseSuppliersRecord class.

  }

}
