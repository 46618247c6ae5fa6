#region "Imports"

using System.Web;

using BaseClasses.Data;
using BaseClasses.Utils;

using RESTfulAPI.Business;
using RESTfulAPI.Data;

#endregion

namespace RESTfulAPI.UI.Controls.Add_Products
{
/// <summary>
/// The order lines of the product on the Add Products form. BaseProductsRecordControl finds it by the id
/// "Order_DetailsTableControl" and casts it to this type; all its behaviour comes from BaseOrder_DetailsTableControl.
/// </summary>
public class Order_DetailsTableControl : BaseOrder_DetailsTableControl
{
}
}
