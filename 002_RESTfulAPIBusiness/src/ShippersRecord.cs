using System;
using RESTfulAPI.Data;


namespace RESTfulAPI.Business
{
    /// <summary>
    /// The Record class for the Shippers table.
    /// </summary>
    [Serializable()]
    public class ShippersRecord : BaseShippersRecord
    {
        
      #region Constructors
      
        /// <summary>
        /// Public parameterless constructor that goes through the base constructor that wires up
        /// validation on insert and update.
        /// </summary>
        public ShippersRecord() : base()
        {
        }

      #endregion

    }
}
