/*
 * Declares the products table on the Add Categories form, which the categories record control
 * locates by the ID "ProductsTableControl", resets on page refresh and saves after the category
 * record.
 */
#region "Imports"

using System.Net.Http;
using System.Net.Http.Formatting;
using System.Web;
using System.Web.Http;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Xml.Serialization;
using BaseClasses;
using BaseClasses.Data;
using BaseClasses.Data.SqlProvider;
using BaseClasses.Utils;
using BaseClasses.Web.UI.WebControls;

using RESTfulAPI.Business;
using RESTfulAPI.Data;

#endregion
  

namespace RESTfulAPI.UI.Controls.Add_Categories
{
#region "Section 1: Place your customizations here"

    
/// <summary>
/// Adds no members, so every behavior comes from BaseProductsTableControl; override its methods
/// here.
/// </summary>
public class ProductsTableControl : BaseProductsTableControl
{
        // The BaseProductsTableControl implements the UI for the Products table.
}

  
#endregion


}
