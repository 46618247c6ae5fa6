using System;
using System.Collections.Generic;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using BaseClasses.Data;
using BaseClasses.Resources;
using BaseClasses.Utils;

namespace RESTfulAPI.UI
{
    /// <summary>
    /// The base of the application's pages: resource texts, the encryption of URL parameters, the expressions of
    /// redirect URLs, transactions and the page-refresh check that the record and table controls ask their page for.
    /// </summary>
    public class BaseApplicationPage : Page
    {
        /// <summary>The application name the resource texts are kept under (the site assembly's name, "RESTfulAPI").</summary>
        public static readonly string ApplicationName = typeof(BaseApplicationPage).Assembly.GetName().Name;

        private static readonly byte[] UrlKey = SHA256.Create().ComputeHash(Encoding.UTF8.GetBytes(ApplicationName + " URL parameters"));
        private static readonly Regex Token = new Regex(@"\{([^{}]+)\}");
        private const string RefreshTicket = "RefreshTicket";

        private bool _isPageRefresh;

        public BaseApplicationPage()
        {
            IsUpdatesSessionNavigationHistory = true;
        }

        /// <summary>Set by a control when an action failed, so that no control reloads over the error.</summary>
        public bool ErrorOnPage { get; set; }

        /// <summary>True when the browser posted a form it had posted before (a refresh): actions must not run twice.</summary>
        public bool IsPageRefresh
        {
            get { return _isPageRefresh; }
        }

        /// <summary>Set before leaving the page: its record and table controls keep their state in the session.</summary>
        public bool ShouldSaveControlsToSession { get; set; }

        /// <summary>Whether the page records its address in the session's navigation history.</summary>
        public bool IsUpdatesSessionNavigationHistory { get; set; }

        // ---- resources ----

        /// <summary>The text of a key in the resources of the application; the key itself when they lack it.</summary>
        public string GetResourceValue(string key, string appName)
        {
            return AppResources.GetResourceValue(key, appName) ?? key;
        }

        public string GetResourceValue(string key)
        {
            return GetResourceValue(key, ApplicationName);
        }

        /// <summary>Replaces each "{Key}" that names a resource text with the text, e.g. "Name {Txt:Ascending}".</summary>
        public string ExpandResourceValue(string text)
        {
            if (text == null) return null;
            return Token.Replace(text, m => AppResources.GetResourceValue(m.Groups[1].Value, ApplicationName) ?? m.Value);
        }

        // ---- URL parameters ----

        /// <summary>The value encrypted (AES, random IV) into URL-safe text; null stays null.</summary>
        public string Encrypt(string s)
        {
            if (string.IsNullOrEmpty(s)) return s;
            using (Aes aes = Aes.Create())
            {
                aes.Key = UrlKey;
                aes.GenerateIV();
                byte[] plain = Encoding.UTF8.GetBytes(s);
                byte[] cipher;
                using (ICryptoTransform t = aes.CreateEncryptor()) cipher = t.TransformFinalBlock(plain, 0, plain.Length);
                byte[] all = new byte[aes.IV.Length + cipher.Length];
                aes.IV.CopyTo(all, 0);
                cipher.CopyTo(all, aes.IV.Length);
                return Convert.ToBase64String(all).TrimEnd('=').Replace('+', '-').Replace('/', '_');
            }
        }

        /// <summary>The value Encrypt made the text from; null and text that Encrypt did not make come back as they are.</summary>
        public string Decrypt(string s)
        {
            if (string.IsNullOrEmpty(s)) return s;
            try
            {
                string b = s.Replace('-', '+').Replace('_', '/');
                byte[] all = Convert.FromBase64String(b.PadRight(b.Length + (4 - b.Length % 4) % 4, '='));
                if (all.Length < 32 || all.Length % 16 != 0) return s;
                using (Aes aes = Aes.Create())
                {
                    aes.Key = UrlKey;
                    byte[] iv = new byte[16];
                    Array.Copy(all, iv, 16);
                    aes.IV = iv;
                    using (ICryptoTransform t = aes.CreateDecryptor())
                        return new UTF8Encoding(false, true).GetString(t.TransformFinalBlock(all, 16, all.Length - 16));
                }
            }
            catch (FormatException) { return s; }
            catch (CryptographicException) { return s; }
            catch (ArgumentException) { return s; }
        }

        /// <summary>Fills the expressions of a URL from a control (its record, or its selected row).</summary>
        public string EvaluateExpressions(string url, string arg, bool bEncrypt, Control ctl)
        {
            return EvaluateExpressions(url, arg, bEncrypt, ctl, true);
        }

        public string EvaluateExpressions(string url, string arg, bool bEncrypt, Control ctl, bool includeSession)
        {
            BaseApplicationControl c = ctl as BaseApplicationControl;
            if (c != null) return c.EvaluateExpressions(url, arg, bEncrypt, includeSession);
            return EvaluateTokens(url, null, null, bEncrypt, includeSession);
        }

        /// <summary>
        /// Fills what the calling control left of a URL: "{ControlID:...}" from that control of the page, then
        /// "{URL:name}" and "{Session:name}".
        /// </summary>
        public string ModifyRedirectUrl(string url, string arg, bool bEncrypt)
        {
            if (url == null) return null;
            List<string> owners = new List<string>();
            foreach (Match m in Token.Matches(url))
            {
                string owner = TokenOwner(m.Groups[1].Value);
                if (owner != null && !owners.Contains(owner)) owners.Add(owner);
            }
            foreach (string owner in owners)
            {
                BaseApplicationControl c = FindControlRecursively(owner) as BaseApplicationControl;
                if (c != null) url = c.EvaluateExpressions(url, arg, bEncrypt);
            }
            return EvaluateTokens(url, null, null, bEncrypt, true);
        }

        /// <summary>The control id a token names before its first ':', or null (plain tokens, URL:, Session:, FV:).</summary>
        internal static string TokenOwner(string token)
        {
            string[] parts = token.Split(':');
            if (parts.Length < 2 || IsPageToken(parts[0]) || parts[0] == "FV") return null;
            return parts[0];
        }

        private static bool IsPageToken(string prefix)
        {
            return string.Equals(prefix, "URL", StringComparison.OrdinalIgnoreCase) || string.Equals(prefix, "Session", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Replaces the tokens of a URL that owner (null: the page) can fill: "{PK}" (the record's key as XML),
        /// "{FV:Column}" or "{Column}" (a column's value), each optionally written "{OwnerID:...}", and "{URL:name}",
        /// "{Session:name}" (when includeSession). Values are encrypted when bEncrypt; tokens it cannot fill stay.
        /// </summary>
        internal string EvaluateTokens(string url, Control owner, BaseRecord rec, bool bEncrypt, bool includeSession)
        {
            if (url == null) return null;
            return Token.Replace(url, m =>
            {
                string value = TokenValue(m.Groups[1].Value, owner, rec, includeSession);
                if (value == null) return m.Value;
                return Uri.EscapeDataString(bEncrypt ? Encrypt(value) : value);
            });
        }

        private string TokenValue(string token, Control owner, BaseRecord rec, bool includeSession)
        {
            string[] parts = token.Split(':');
            if (parts.Length == 2 && string.Equals(parts[0], "URL", StringComparison.OrdinalIgnoreCase))
                return UrlParameter(parts[1]);
            if (parts.Length == 2 && string.Equals(parts[0], "Session", StringComparison.OrdinalIgnoreCase))
            {
                if (!includeSession || SessionState == null) return null;
                object v = SessionState[parts[1]];
                return v == null ? "" : v.ToString();
            }
            string owned = TokenOwner(token);
            if (owner == null || (owned != null && owned != owner.ID)) return null;
            if (owned != null) token = token.Substring(owned.Length + 1);

            PrimaryKeyRecord pk = rec as PrimaryKeyRecord;
            if (pk == null) return null;
            if (token == "PK")
            {
                KeyValue id = pk.GetID();
                return id == null ? "" : id.ToXmlString();
            }
            string column = token.StartsWith("FV:", StringComparison.Ordinal) ? token.Substring(3) : token;
            foreach (BaseColumn col in pk.TableAccess.TableDefinition.ColumnList)
                if (col.Name == column || col.InternalName == column || col.CodeName == column)
                    return pk.GetValue(col).ToString();
            return null;
        }

        /// <summary>A parameter of the page's address, decrypted when it was encrypted; "" when missing.</summary>
        internal string UrlParameter(string name)
        {
            return Decrypt(Context.Request.QueryString[name]) ?? "";
        }

        // ---- controls ----

        public Control FindControlRecursively(string id)
        {
            return MiscUtils.FindControlRecursively(this, id);
        }

        /// <summary>Whether a user can type or choose in the control (checkChildren: or in one of the controls it holds).</summary>
        public bool IsControlEditable(Control ctl, bool checkChildren)
        {
            WebControl w = ctl as WebControl;
            if (w != null && !w.Enabled) return false;
            TextBox tb = ctl as TextBox;
            if (tb != null) return !tb.ReadOnly;
            if (ctl is CheckBox || ctl is ListControl || ctl is FileUpload || ctl is IEditableTextControl
                || ctl is HtmlTextArea || ctl is HtmlSelect || (ctl is HtmlInputControl && !(ctl is HtmlInputHidden)))
                return true;
            if (checkChildren)
                foreach (Control c in ctl.Controls)
                    if (c.Visible && IsControlEditable(c, true)) return true;
            return false;
        }

        /// <summary>
        /// Loads and binds a control after the record it depends on is bound (a record control calls it for its child
        /// table), by the control's own LoadData() and DataBind().
        /// </summary>
        public virtual void SetControl(string controlId)
        {
            Control c = FindControlRecursively(controlId);
            if (c == null) return;
            MethodInfo load = c.GetType().GetMethod("LoadData", Type.EmptyTypes);
            try
            {
                if (load != null) load.Invoke(c, null);
            }
            catch (TargetInvocationException ex)
            {
                throw ex.InnerException;
            }
            c.DataBind();
        }

        /// <summary>
        /// Asked before rows show foreign keys as their display values. Each row reads its display value through its
        /// table's GetDFKA, so nothing is fetched ahead here.
        /// </summary>
        public void PregetDfkaRecords(BaseColumn col, BaseRecord[] records)
        {
        }

        // ---- transactions ----

        /// <summary>Makes the work of the current transaction permanent (hides Page.CommitTransaction, an event).</summary>
        public new void CommitTransaction(object sender)
        {
            DbUtils.CommitTransaction();
        }

        public void RollBackTransaction(object sender)
        {
            DbUtils.RollBackTransaction();
        }

        // ---- session ----

        /// <summary>The session of the request, or null where the page has none.</summary>
        private System.Web.SessionState.HttpSessionState SessionState
        {
            get { HttpContext c = Context ?? HttpContext.Current; return c == null ? null : c.Session; }
        }

        /// <summary>The theme chosen for the session ("SelectedTheme"); empty keeps the configured one.</summary>
        public string GetSelectedTheme()
        {
            return SessionState == null ? "" : (SessionState["SelectedTheme"] as string ?? "");
        }

        /// <summary>Adds this page's address to the session's navigation history (most recent last).</summary>
        protected virtual void UpdateSessionNavigationHistory()
        {
            if (SessionState == null) return;
            List<string> history = SessionState["NavigationHistory"] as List<string>;
            if (history == null) SessionState["NavigationHistory"] = history = new List<string>();
            history.Remove(Request.RawUrl);
            history.Add(Request.RawUrl);
            if (history.Count > 20) history.RemoveAt(0);
        }

        /// <summary>The page the user came to this one from (the history's entry before this page's), or the start page.</summary>
        public string PreviousPageUrl()
        {
            List<string> history = SessionState == null ? null : SessionState["NavigationHistory"] as List<string>;
            int i = history == null ? -1 : history.LastIndexOf(Request.RawUrl);
            return i > 0 ? history[i - 1] : ResolveUrl("~/Default.aspx");
        }

        // ---- life cycle ----

        protected override void OnLoad(EventArgs e)
        {
            // A posted form carries the ticket it was rendered with; after the page's next rendering the session holds
            // a newer one, so an older ticket means the same form was posted again.
            if (IsPostBack && SessionState != null)
            {
                string posted = ViewState[RefreshTicket] as string;
                _isPageRefresh = posted != null && posted != SessionState[RefreshTicket + AppRelativeVirtualPath] as string;
            }
            if (!IsPostBack && IsUpdatesSessionNavigationHistory)
                UpdateSessionNavigationHistory();
            base.OnLoad(e);
        }

        protected override void OnPreRenderComplete(EventArgs e)
        {
            base.OnPreRenderComplete(e);
            if (SessionState == null) return;
            string ticket = Guid.NewGuid().ToString("N");
            ViewState[RefreshTicket] = ticket;
            SessionState[RefreshTicket + AppRelativeVirtualPath] = ticket;
        }

        protected override void OnUnload(EventArgs e)
        {
            if (ShouldSaveControlsToSession)
                SaveControls(this);
            base.OnUnload(e);
        }

        private static void SaveControls(Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                BaseApplicationControl ac = c as BaseApplicationControl;
                if (ac != null) ac.SaveStateToSession();
                SaveControls(c);
            }
        }
    }
}
