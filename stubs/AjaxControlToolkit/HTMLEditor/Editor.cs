// Stand-in for AjaxControlToolkit's HTML editor: a plain WebForms control that edits its Content (HTML text) in a text
// area. Like the editor it stands in for, it posts the text encoded (here with encodeURIComponent into a hidden field),
// so that the site's request validation lets the HTML through.
using System;
using System.Collections.Specialized;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace AjaxControlToolkit.HTMLEditor
{
    public class Editor : WebControl, IPostBackDataHandler
    {
        /// <summary>The HTML text being edited.</summary>
        public string Content
        {
            get { return (string)ViewState["Content"] ?? ""; }
            set { ViewState["Content"] = value; }
        }

        protected override void Render(HtmlTextWriter writer)
        {
            writer.AddAttribute(HtmlTextWriterAttribute.Id, ClientID + "_Text");
            writer.AddAttribute(HtmlTextWriterAttribute.Rows, "8");
            writer.AddAttribute(HtmlTextWriterAttribute.Cols, "60");
            writer.AddAttribute("oninput", "document.getElementById('" + ClientID + "').value = encodeURIComponent(this.value);");
            if (ControlStyleCreated) ControlStyle.AddAttributesToRender(writer, this);
            writer.RenderBeginTag(HtmlTextWriterTag.Textarea);
            writer.WriteEncodedText(Content);
            writer.RenderEndTag();
            writer.AddAttribute(HtmlTextWriterAttribute.Type, "hidden");
            writer.AddAttribute(HtmlTextWriterAttribute.Id, ClientID);
            writer.AddAttribute(HtmlTextWriterAttribute.Name, UniqueID);
            writer.AddAttribute(HtmlTextWriterAttribute.Value, Uri.EscapeDataString(Content));
            writer.RenderBeginTag(HtmlTextWriterTag.Input);
            writer.RenderEndTag();
        }

        public bool LoadPostData(string postDataKey, NameValueCollection postCollection)
        {
            string posted = postCollection[postDataKey];
            if (posted == null) return false;
            posted = Uri.UnescapeDataString(posted);
            if (posted == Content) return false;
            Content = posted;
            return true;
        }

        public void RaisePostDataChangedEvent()
        {
        }
    }
}
