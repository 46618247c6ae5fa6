/*
 * Concrete row control, inheriting all behaviour from BaseOrder_DetailsTableControlRow unchanged.
 */
namespace RESTfulAPI.UI.Controls.Show_Order_Details_Table
{
public class Order_DetailsTableControlRow : BaseOrder_DetailsTableControlRow
{
        public Order_DetailsTableControlRow()
        {
        }
}
}
