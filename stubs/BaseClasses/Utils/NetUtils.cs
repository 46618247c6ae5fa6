// Stand-in for the missing runtime library "BaseClasses": the web helper that the image popups call.
using System.Web;

namespace BaseClasses.Utils
{
    public static class NetUtils
    {
        /// <summary>Text made safe to show as HTML: markup characters encoded, line breaks shown as breaks.</summary>
        public static string EncodeStringForHtmlDisplay(string s)
        {
            if (s == null) return "";
            return HttpUtility.HtmlEncode(s).Replace("\r\n", "<br />").Replace("\n", "<br />");
        }
    }
}
