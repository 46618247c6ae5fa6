namespace RESTfulAPI.UI.Controls.Edit_Roles
{
  /// <summary>
  /// A row of the <see cref="SalesRepTableControl"/>; the shared functionality is implemented in
  /// <see cref="BaseSalesRepTableControlRow"/>.
  /// </summary>
  public class SalesRepTableControlRow : BaseSalesRepTableControlRow
  {
  }
}
