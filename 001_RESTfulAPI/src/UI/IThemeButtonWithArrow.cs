using System.Web.UI.WebControls;

namespace RESTfulAPI.UI
{
    /// <summary>A theme button with an arrow image beside it (the tables' Actions and Filters buttons).</summary>
    public interface IThemeButtonWithArrow
    {
        LinkButton Button { get; }

        Image ArrowImage { get; }
    }
}
