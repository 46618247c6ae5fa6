using System.Web.UI.WebControls;

namespace RESTfulAPI.UI
{
    /// <summary>The pager of a table: first, previous, next and last page, the current page and the page size.</summary>
    public interface IPaginationModern
    {
        ImageButton FirstPage { get; }

        ImageButton PreviousPage { get; }

        ImageButton NextPage { get; }

        ImageButton LastPage { get; }

        /// <summary>The page shown, from 1; the user may type another and press PageSizeButton.</summary>
        TextBox CurrentPage { get; }

        TextBox PageSize { get; }

        /// <summary>Applies the page size and page the user typed.</summary>
        LinkButton PageSizeButton { get; }

        int GetCurrentPageSize();
    }
}
