namespace RESTfulAPI.UI.Controls.Edit_Roles
{
  #region Section 1: Using Directives

  
  using BaseClasses;
  using BaseClasses.Data;
  using BaseClasses.Data.SqlProvider;
  using BaseClasses.Utils;
  using BaseClasses.Web.UI.WebControls;
  
  using RESTfulAPI.Business;
  using RESTfulAPI.Data;

  #endregion

  #region Section 3: Skeleton


  /// <summary>
  /// Record control for editing a role; the data loading, binding, saving and deleting are all
  /// inherited from BaseRoles1RecordControl and can be overridden here.
  /// </summary>
  public class Roles1RecordControl : BaseRoles1RecordControl
  {

        // The BaseRoles1RecordControl implements the LoadData, DataBind and other
        // methods to load and display the data in a record control.

        // This is the ideal place to add your code customizations. For example, you can override the LoadData, 
        // DataBind, 
        // and other methods to set custom properties. Likewise, you can handle the DataBinding 
        // event to customize the rendering.
       
  }
  #endregion skeleton
}
