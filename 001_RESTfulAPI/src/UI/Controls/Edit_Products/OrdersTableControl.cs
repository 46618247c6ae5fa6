using RESTfulAPI.Business;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace RESTfulAPI.UI.Controls.Edit_Products {
    //
    // Represents a user interface for managing the records of the Order entity.
    //
    public class OrdersTableControl : BaseOrdersTableControl {
    }
}
