namespace RESTfulAPI.UI.Controls.Edit_Roles
{
  #region Section 1: Using Directives

  
  using BaseClasses;
  using BaseClasses.Data;
  using BaseClasses.Utils;
  using BaseClasses.Web.UI.WebControls;

  using RESTfulAPI.Business;

  #endregion

  #region Skeleton

  /// <summary>
  /// Encapsulates the user-interface and control-specific code for the <see cref="SalesRepTableControl"/> control.
  /// </summary>
  /// <remarks>
  ///   The shared functionality is implemented in <see cref="BaseSalesRepTableControl"/>.
  /// </remarks>
  public class SalesRepTableControl : BaseSalesRepTableControl
  {
        // The BaseSalesRepTableControl implements code that is shared among all SalesRepTableControl controls.
        // Override its methods in this class to customize the behavior.
  }

  #endregion Skeleton
}
