#region "Imports"

using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using BaseClasses.Data;
using BaseClasses.Utils;

using RESTfulAPI.Business;
using RESTfulAPI.Data;

#endregion

namespace RESTfulAPI.UI.Controls.Add_Products
{
/// <summary>
/// Concrete product record control of the Add Products form. Override the virtual methods of
/// BaseProductsRecordControl here to change loading, binding, validation or saving.
/// </summary>
public class ProductsRecordControl : BaseProductsRecordControl
{
}
}
