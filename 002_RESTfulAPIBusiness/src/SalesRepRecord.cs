/*
 * Serializable record class that inherits everything from BaseSalesRepRecord and adds only a
 * parameterless constructor.
 */
using System;

namespace RESTfulAPI.Business {
  [Serializable]
  public class SalesRepRecord : BaseSalesRepRecord {
    public SalesRepRecord() { }
  }
}
