/*
 * Declares a row control that adds no members, inheriting everything from
 * BaseCategoriesTableControlRow.
 */
namespace RESTfulAPI.UI.Controls.Show_Categories_Table
{
  

public class CategoriesTableControlRow
        : BaseCategoriesTableControlRow
{
}

}
