using System;
using System.Web;
using BaseClasses.Data;

namespace RESTfulAPI.UI
{
    /// <summary>
    /// Shared/ExportFieldValue.aspx?Table=..&amp;Field=..&amp;Record=..[&amp;Filename=..]: sends the bytes of a column of a
    /// record, with the table's code name, the column and the record's key encrypted (the key as XML or as the plain
    /// value, URL-encoded). With a file name the bytes come as a download of that name, else as an image. Also builds
    /// the popups that the pages' rollovers ask for (GetImage, GetRecordFieldValue).
    /// </summary>
    public class ExportFieldValue : BaseApplicationPage
    {
        public ExportFieldValue()
        {
            IsUpdatesSessionNavigationHistory = false;
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            PrimaryKeyTable table = DatabaseObjects.GetTableObject(Decrypt(Request.QueryString["Table"])) as PrimaryKeyTable;
            BaseColumn col = table == null ? null : table.TableDefinition.ColumnList.GetByUniqueName(Decrypt(Request.QueryString["Field"]));
            byte[] bytes = col == null ? null : Value(table, Decrypt(Request.QueryString["Record"]), col).ToBinary();
            if (bytes == null)
            {
                Response.StatusCode = 404;
                return;
            }
            string fileName = Request.QueryString["Filename"];
            if (string.IsNullOrEmpty(fileName))
            {
                Response.ContentType = ImageType(bytes);
            }
            else
            {
                Response.ContentType = MimeMapping.GetMimeMapping(fileName);
                Response.AddHeader("Content-Disposition", "attachment; filename=\"" + fileName.Replace("\"", "") + "\"");
            }
            Response.BinaryWrite(bytes);
        }

        /// <summary>The value of the column in the record of the key (XML, or the plain value URL-encoded); none if no such record.</summary>
        private static ColumnValue Value(PrimaryKeyTable table, string key, BaseColumn col)
        {
            if (string.IsNullOrEmpty(key)) return new ColumnValue(null);
            if (!KeyValue.IsXmlKey(key)) key = HttpUtility.UrlDecode(key);
            try
            {
                return ((PrimaryKeyRecord)table.GetRecordData(key, false)).GetValue(col);
            }
            catch (InvalidOperationException)
            {
                return new ColumnValue(null);
            }
        }

        /// <summary>The image type the bytes start with (PNG, JPEG, GIF, BMP); other bytes go as they are.</summary>
        private static string ImageType(byte[] b)
        {
            if (b.Length > 3 && b[0] == 0x89 && b[1] == 'P' && b[2] == 'N' && b[3] == 'G') return "image/png";
            if (b.Length > 2 && b[0] == 0xFF && b[1] == 0xD8) return "image/jpeg";
            if (b.Length > 3 && b[0] == 'G' && b[1] == 'I' && b[2] == 'F') return "image/gif";
            if (b.Length > 1 && b[0] == 'B' && b[1] == 'M') return "image/bmp";
            return "application/octet-stream";
        }

        /// <summary>The popup of an image: its title, a close link and the image this page sends (the arguments encrypted).</summary>
        public static string ImagePopup(string table, string record, string field, string title, string closeText, int height, int width, bool scrollBars)
        {
            string url = "../Shared/ExportFieldValue.aspx?Table=" + Uri.EscapeDataString(table) + "&Field=" + Uri.EscapeDataString(field)
                + "&Record=" + Uri.EscapeDataString(record);
            return Popup(title, closeText, height, width, scrollBars, "<img src=\"" + HttpUtility.HtmlAttributeEncode(url) + "\" alt=\"\" />");
        }

        /// <summary>
        /// The popup of a column's value (e.g. a description shown shortened) of the record of a table, the table given
        /// by its class name ("Namespace.Class, Assembly") and the record by its key (URL-encoded).
        /// </summary>
        public static string ValuePopup(string tableClassName, string record, string field, string title, string closeText, int height, int width, bool scrollBars)
        {
            Type t = Type.GetType(tableClassName);
            if (t == null || !typeof(PrimaryKeyTable).IsAssignableFrom(t))
                throw new ArgumentException("No table " + tableClassName + ".");
            PrimaryKeyTable table = PrimaryKeyTable.GetInstance(tableClassName);
            BaseColumn col = table.TableDefinition.ColumnList.GetByUniqueName(field);
            if (col == null)
                throw new ArgumentException("Table " + tableClassName + " has no column " + field + ".");
            PrimaryKeyRecord rec = (PrimaryKeyRecord)table.GetRecordData(HttpUtility.UrlDecode(record), false);
            return Popup(title, closeText, height, width, scrollBars, rec.Format(col));
        }

        private static string Popup(string title, string closeText, int height, int width, bool scrollBars, string content)
        {
            return "<div class=\"popupTitle\"><b>" + HttpUtility.HtmlEncode(title) + "</b> <a href=\"#\" onclick=\"gPersist=false;detailRolloverPopupClose();return false;\">"
                + HttpUtility.HtmlEncode(closeText) + "</a></div><div style=\"max-height:" + height + "px;max-width:" + width + "px;overflow:"
                + (scrollBars ? "auto" : "hidden") + "\">" + content + "</div>";
        }
    }
}
