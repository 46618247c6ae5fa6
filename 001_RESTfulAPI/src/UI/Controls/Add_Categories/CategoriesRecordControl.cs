#region "Imports"

using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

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
/// Concrete category record control for the Add Categories form. Override the virtual methods of
/// BaseCategoriesRecordControl here to change loading, binding, validation or saving.
/// </summary>
public class CategoriesRecordControl : BaseCategoriesRecordControl
{
        // The BaseCategoriesRecordControl implements the interface for the record control on the 
        // Add Categories form. You can implement logic for populating and processing the controls
        // by overriding the methods defined on the base class.
}

  
#endregion

}
