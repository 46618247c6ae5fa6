// Stand-in for the missing runtime library "BaseClasses": the quick selector, a drop-down list whose value a popup page
// may also choose (see MiscUtils.GetValueSelectedPageRequest); it shows item texts cut to the field's maximum length.
using System.Collections.Specialized;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace BaseClasses.Web.UI.WebControls
{
    public class QuickSelector : DropDownList
    {
        /// <summary>The longest item text shown; 0 shows texts whole.</summary>
        public void SetFieldMaxLength(int n)
        {
            ViewState["FieldMaxLength"] = n;
        }

        private int FieldMaxLength
        {
            get { object o = ViewState["FieldMaxLength"]; return o == null ? 0 : (int)o; }
        }

        /// <summary>
        /// A value chosen in the popup page is added to the list in the browser, so the list may lack the posted value: it is
        /// added, shown by the text that the popup's script posts beside it ("[name].text.[value]", else by its value, until
        /// the list is bound again), and selected. The site's event validation checks only the list types that declare it
        /// themselves, which this one does not.
        /// </summary>
        protected override bool LoadPostData(string postDataKey, NameValueCollection postCollection)
        {
            string v = postCollection[postDataKey];
            if (v != null && Items.FindByValue(v) == null) Items.Add(new ListItem(postCollection[postDataKey + ".text." + v] ?? v, v));
            return base.LoadPostData(postDataKey, postCollection);
        }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            int max = FieldMaxLength;
            foreach (ListItem item in Items)
            {
                string text = max > 0 && item.Text.Length > max ? item.Text.Substring(0, max) + "..." : item.Text;
                writer.WriteBeginTag("option");
                if (item.Selected) writer.WriteAttribute("selected", "selected");
                writer.WriteAttribute("value", item.Value, true);
                writer.Write(HtmlTextWriter.TagRightChar);
                HttpUtility.HtmlEncode(text, writer);
                writer.WriteEndTag("option");
                writer.WriteLine();
            }
        }
    }
}
