using System;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace RESTfulAPI.UI
{
    /// <summary>The theme button with an arrow (Shared/ThemeButtonWithArrow.ascx): a link button and its arrow image.</summary>
    public class ThemeButtonWithArrow : UserControl, IThemeButtonWithArrow
    {
        public LinkButton Button
        {
            get { return (LinkButton)FindControl("_Button"); }
        }

        public Image ArrowImage
        {
            get { return (Image)FindControl("_Arrow"); }
        }

        /// <summary>The button's text, as the markup that places it gives it.</summary>
        public string Text
        {
            get { return (string)ViewState["Text"] ?? ""; }
            set { ViewState["Text"] = value; }
        }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            Button.Text = Text;
        }
    }
}
