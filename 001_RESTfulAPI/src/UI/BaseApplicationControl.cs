using System;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using BaseClasses.Data;

namespace RESTfulAPI.UI
{
    /// <summary>
    /// What the record and table controls share: a container control that markup holds (its child markup becomes its
    /// child controls), the page typed as BaseApplicationPage, the reload flags, the expressions of redirect URLs and
    /// the state it keeps in the session while the user is on another page.
    /// </summary>
    public abstract class BaseApplicationControl : Control
    {
        private static readonly Regex Token = new Regex(@"\{([^{}]+)\}");

        /// <summary>The record (record control) or the records (table control) the control shows.</summary>
        protected object _DataSource;

        /// <summary>Set when the control's data changed in this request; it reloads before it is shown.</summary>
        public bool DataChanged { get; set; }

        /// <summary>Set when the control must read its data afresh before it is shown.</summary>
        public bool ResetData { get; set; }

        public new BaseApplicationPage Page
        {
            get { return base.Page as BaseApplicationPage; }
        }

        protected HttpServerUtility Server
        {
            get { return Context.Server; }
        }

        public Control FindControlRecursively(string id)
        {
            return BaseClasses.Utils.MiscUtils.FindControlRecursively(this, id);
        }

        // ---- expressions of redirect URLs ----

        public virtual string ModifyRedirectUrl(string url, string arg, bool bEncrypt)
        {
            return Page.EvaluateExpressions(url, arg, bEncrypt, this);
        }

        public virtual string ModifyRedirectUrl(string url, string arg, bool bEncrypt, bool includeSession)
        {
            return Page.EvaluateExpressions(url, arg, bEncrypt, this, includeSession);
        }

        /// <summary>Fills the URL's expressions from the control's own record; the generated controls override it.</summary>
        public virtual string EvaluateExpressions(string url, string arg, bool bEncrypt)
        {
            return EvaluateExpressions(url, arg, null, bEncrypt);
        }

        public virtual string EvaluateExpressions(string url, string arg, bool bEncrypt, bool includeSession)
        {
            return EvaluateExpressions(url, arg, null, bEncrypt, includeSession);
        }

        /// <summary>Fills "{PK}", "{FV:Column}" / "{Column}" (also written "{ThisID:...}"), "{URL:name}" and "{Session:name}" from rec.</summary>
        public string EvaluateExpressions(string url, string arg, BaseRecord rec, bool bEncrypt)
        {
            return EvaluateExpressions(url, arg, rec, bEncrypt, true);
        }

        public string EvaluateExpressions(string url, string arg, BaseRecord rec, bool bEncrypt, bool includeSession)
        {
            return Page.EvaluateTokens(url, this, rec, bEncrypt, includeSession);
        }

        /// <summary>Whether the URL holds an expression this control fills (a record expression, plain or with its ID).</summary>
        public bool AreAnyUrlParametersForMe(string url, string arg)
        {
            if (url == null) return false;
            foreach (Match m in Token.Matches(url))
            {
                string token = m.Groups[1].Value;
                string owner = BaseApplicationPage.TokenOwner(token);
                if (owner == ID) return true;
                if (owner == null && !token.StartsWith("URL:", StringComparison.OrdinalIgnoreCase)
                    && !token.StartsWith("Session:", StringComparison.OrdinalIgnoreCase))
                    return true;
            }
            return false;
        }

        // ---- state kept in the session ----

        /// <summary>Keeps the control's state (sort, page, ...) in the session; the generated controls add theirs.</summary>
        protected virtual void SaveControlsToSession()
        {
        }

        /// <summary>Removes what SaveControlsToSession kept, once the control has used it.</summary>
        protected virtual void ClearControlsFromSession()
        {
        }

        internal void SaveStateToSession()
        {
            SaveControlsToSession();
        }

        private HttpSessionState SessionState
        {
            get { return Context == null ? null : Context.Session; }
        }

        /// <summary>The session key of a value of control c on this page: the page, c's unique id and the value's name.</summary>
        private string SessionKey(Control c, string key)
        {
            string page = base.Page == null ? "" : base.Page.AppRelativeVirtualPath;
            return page + "_" + c.UniqueID + (key == null ? "" : "_" + key);
        }

        public void SaveToSession(Control c, string value)
        {
            SaveToSession(c, null, value);
        }

        public void SaveToSession(Control c, string key, string value)
        {
            SessionState[SessionKey(c, key)] = value;
        }

        public string GetFromSession(Control c)
        {
            return GetFromSession(c, null, null);
        }

        public string GetFromSession(Control c, string key, string defaultValue)
        {
            return SessionState[SessionKey(c, key)] as string ?? defaultValue;
        }

        public bool InSession(Control c)
        {
            return InSession(c, null);
        }

        public bool InSession(Control c, string key)
        {
            return SessionState != null && SessionState[SessionKey(c, key)] != null;
        }

        public void RemoveFromSession(Control c)
        {
            RemoveFromSession(c, null);
        }

        public void RemoveFromSession(Control c, string key)
        {
            SessionState.Remove(SessionKey(c, key));
        }
    }
}
