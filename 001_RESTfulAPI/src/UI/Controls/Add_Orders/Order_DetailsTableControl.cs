/*
 * Declares a table control for order details that adds nothing to the behavior it inherits.
 */
#region "Imports"

using System.Web;

using BaseClasses;
using BaseClasses.Data;
using BaseClasses.Utils;

using RESTfulAPI.Business;
using RESTfulAPI.Data;

#endregion

namespace RESTfulAPI.UI.Controls.Add_Orders
{
public class Order_DetailsTableControl : BaseOrder_DetailsTableControl
{
        /// <summary>
        /// Empty, so only the inherited parameterless base constructor runs.
        /// </summary>
        public Order_DetailsTableControl()
        {
        }
}
}
