using System.Collections;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace RESTfulAPI.UI
{
    /// <summary>The base of the record controls (a record's form) and of the rows of the table controls.</summary>
    public class BaseApplicationRecordControl : BaseApplicationControl
    {
        /// <summary>True while the control shows a record that is not yet in the database.</summary>
        public bool IsNewRecord { get; set; }

        /// <summary>
        /// What the user entered in the control's fields, by field id (text, checked state, selected value), so that a
        /// table can show an unsaved row again after it reloads.
        /// </summary>
        public Hashtable PreservedUIData()
        {
            Hashtable data = new Hashtable();
            Preserve(this, data);
            return data;
        }

        private static void Preserve(Control parent, Hashtable data)
        {
            foreach (Control c in parent.Controls)
            {
                if (!string.IsNullOrEmpty(c.ID))
                {
                    if (c is ICheckBoxControl) data[c.ID] = ((ICheckBoxControl)c).Checked;
                    else if (c is ListControl) data[c.ID] = ((ListControl)c).SelectedItem == null ? null : ((ListControl)c).SelectedItem.Value;
                    else if (c is IEditableTextControl) data[c.ID] = ((IEditableTextControl)c).Text;
                }
                Preserve(c, data);
            }
        }
    }
}
