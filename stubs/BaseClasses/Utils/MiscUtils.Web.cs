// Stand-in for the missing runtime library "BaseClasses": the control helpers that the WebForms controls call (finding
// controls, script alerts, the selection of list controls and quick selectors, uploaded files). Written from the
// project's calls.
using System;
using System.Collections.Generic;
using System.IO;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using BaseClasses.Web.UI.WebControls;

namespace BaseClasses.Utils
{
    public static partial class MiscUtils
    {
        /// <summary>The value a list shows for "nothing selected".</summary>
        private const string PleaseSelectValue = "--PLEASE_SELECT--";

        /// <summary>The first control with the id in the tree under parent (parent included), depth first; null if none.</summary>
        public static Control FindControlRecursively(Control parent, string id)
        {
            if (parent == null || string.IsNullOrEmpty(id)) return null;
            if (parent.ID == id) return parent;
            foreach (Control c in parent.Controls)
            {
                Control found = FindControlRecursively(c, id);
                if (found != null) return found;
            }
            return null;
        }

        /// <summary>Every control with the id in the tree under parent, depth first.</summary>
        public static Control[] FindControlsRecursively(Control parent, string id)
        {
            List<Control> found = new List<Control>();
            Collect(parent, id, found);
            return found.ToArray();
        }

        private static void Collect(Control parent, string id, List<Control> found)
        {
            if (parent == null) return;
            if (parent.ID == id) found.Add(parent);
            foreach (Control c in parent.Controls) Collect(c, id, found);
        }

        /// <summary>The nearest control above c whose id is name; null if none.</summary>
        public static Control GetParentControlObject(Control c, string name)
        {
            for (Control p = c == null ? null : c.Parent; p != null; p = p.Parent)
                if (p.ID == name) return p;
            return null;
        }

        /// <summary>Shows msg in a script alert when the page is next shown; one alert per key and page.</summary>
        public static void RegisterJScriptAlert(Control c, string key, string msg)
        {
            string script = "alert(" + HttpUtility.JavaScriptStringEncode(msg ?? "", true) + ");";
            ScriptManager sm = c.Page == null ? null : ScriptManager.GetCurrent(c.Page);
            if (sm != null && sm.IsInAsyncPostBack)
                ScriptManager.RegisterStartupScript(c.Page, typeof(MiscUtils), key, script, true);
            else if (c.Page != null)
                c.Page.ClientScript.RegisterStartupScript(typeof(MiscUtils), key, script, true);
        }

        /// <summary>Makes item the only and selected item of the selector.</summary>
        public static void ResetSelectedItem(QuickSelector c, ListItem item)
        {
            c.Items.Clear();
            c.Items.Add(item);
            c.SelectedIndex = 0;
        }

        /// <summary>Selects the item with the value; false when the list has none.</summary>
        public static bool SetSelectedValue(ListControl c, string v)
        {
            ListItem item = c.Items.FindByValue(v ?? "");
            if (item == null) return false;
            c.ClearSelection();
            item.Selected = true;
            return true;
        }

        /// <summary>Selects the item that shows the text; false when the list has none.</summary>
        public static bool SetSelectedDisplayText(QuickSelector c, string v)
        {
            ListItem item = c.Items.FindByText(v ?? "");
            if (item == null) return false;
            c.ClearSelection();
            item.Selected = true;
            return true;
        }

        /// <summary>Whether the selector holds a real value (not empty, not "please select").</summary>
        public static bool IsValueSelected(QuickSelector c)
        {
            ListItem item = c.SelectedItem;
            return item != null && item.Value != "" && item.Value != PleaseSelectValue;
        }

        /// <summary>
        /// The value the user chose in the selector, as the request posted it (the popup may add a value the list did not
        /// hold); "" for none or "please select".
        /// </summary>
        public static string GetValueSelectedPageRequest(QuickSelector c)
        {
            string v = HttpContext.Current == null ? null : HttpContext.Current.Request.Form[c.UniqueID];
            if (v == null && c.SelectedItem != null) v = c.SelectedItem.Value;
            return v == null || v == PleaseSelectValue ? "" : v;
        }

        /// <summary>The value selected in the list, or the given one when nothing is selected.</summary>
        public static string GetSelectedValue(DropDownList c, string v)
        {
            return c.SelectedItem != null && c.SelectedValue != "" ? c.SelectedValue : v;
        }

        /// <summary>The bytes of an uploaded file.</summary>
        public static byte[] GetFileContent(HttpPostedFile f)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                f.InputStream.Position = 0;
                f.InputStream.CopyTo(ms);
                return ms.ToArray();
            }
        }
    }
}
