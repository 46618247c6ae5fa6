namespace RESTfulAPI.UI.Controls.Show_Categories_Table
{


/// <summary>
/// An empty subclass. Overrides of the base table's virtual members belong here.
/// </summary>
public class CategoriesTableControl
        : BaseCategoriesTableControl
{
}

}
