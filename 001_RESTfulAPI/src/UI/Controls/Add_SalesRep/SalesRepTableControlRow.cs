/*
 * Declares an empty subclass of BaseSalesRepTableControlRow, so this row takes all its behavior
 * from that base class.
 */
using System.Web.Security;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.DynamicData;

namespace RESTfulAPI.UI.Controls.Add_SalesRep
{
    public class SalesRepTableControlRow : BaseSalesRepTableControlRow
    {
    }
}
