/*
 * Declares the suppliers table row control as a subclass of BaseSuppliersTableControlRow that adds
 * nothing beyond an empty constructor.
 */
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using RESTfulAPI.UI;
using RESTfulAPI.Data;
using RESTfulAPI.Business;

namespace RESTfulAPI.UI.Controls.Show_Suppliers_Table {
  // CodeBehind class for SuppliersTableControlRow
  public class SuppliersTableControlRow : BaseSuppliersTableControlRow {
    
    /// <summary>
    /// Does no work of its own, so any row behavior is inherited from the base class.
    /// </summary>
    public SuppliersTableControlRow() {
    }
  }
  
}
