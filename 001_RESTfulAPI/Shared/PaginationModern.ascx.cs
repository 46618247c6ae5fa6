using System;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace RESTfulAPI.UI
{
    /// <summary>The pager of the tables (Shared/PaginationModern.ascx).</summary>
    public class PaginationModern : UserControl, IPaginationModern
    {
        public ImageButton FirstPage
        {
            get { return (ImageButton)FindControl("_FirstPage"); }
        }

        public ImageButton PreviousPage
        {
            get { return (ImageButton)FindControl("_PreviousPage"); }
        }

        public ImageButton NextPage
        {
            get { return (ImageButton)FindControl("_NextPage"); }
        }

        public ImageButton LastPage
        {
            get { return (ImageButton)FindControl("_LastPage"); }
        }

        public TextBox CurrentPage
        {
            get { return (TextBox)FindControl("_CurrentPage"); }
        }

        public TextBox PageSize
        {
            get { return (TextBox)FindControl("_PageSize"); }
        }

        public LinkButton PageSizeButton
        {
            get { return (LinkButton)FindControl("_PageSizeButton"); }
        }

        /// <summary>The page size the user typed (a text that is not a number throws, and the table reports it).</summary>
        public int GetCurrentPageSize()
        {
            return Convert.ToInt32(PageSize.Text.Trim());
        }
    }
}
