#region "Imports"

using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using BaseClasses.Data;
using BaseClasses.Utils;

using RESTfulAPI.Business;
using RESTfulAPI.Data;

#endregion

namespace RESTfulAPI.UI.Controls.Edit_Products
{
/// <summary>
/// Concrete product record control of the Edit Products form. Override the virtual methods of
/// BaseProductsRecordControl here to change loading, binding, validation or saving.
/// </summary>
public class ProductsRecordControl : BaseProductsRecordControl
{
}
}
