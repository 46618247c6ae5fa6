#region Using directives

using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using BaseClasses;
using BaseClasses.Utils;
using BaseClasses.Data;
using BaseClasses.Data.SqlProvider;
using BaseClasses.Web.UI;
using BaseClasses.Web.UI.WebControls;

using RESTfulAPI.Business;
using RESTfulAPI.Data;
using RESTfulAPI.UI;

#endregion

namespace RESTfulAPI.UI.Controls.Edit_Categories
{
#region ProductsTableControl

//
// Control definition. Code is split into two sides: here the one which 
// persists and will not be overwritten by the generator and "base"
// which will be overwritten.
//
public class ProductsTableControl: BaseProductsTableControl
{
    /// <summary>
    /// Holds no logic of its own; all table behaviour comes from BaseProductsTableControl, and this
    /// empty constructor only chains to it.
    /// </summary>
    public ProductsTableControl():base()  
    {
    }
} // ProductsTableControl
#endregion

  
  
}
