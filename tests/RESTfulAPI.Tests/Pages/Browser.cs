using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Web;

namespace RESTfulAPI.Tests.Pages
{
    /// <summary>
    /// Uses the site's pages as a browser does: keeps the session cookie, and posts the page's form back with every
    /// field it holds (__VIEWSTATE, __EVENTVALIDATION, ...), what the user changed, and the button clicked.
    /// </summary>
    public sealed class Browser : IDisposable
    {
        private static readonly Regex Input = new Regex(@"<input\b([^>]*)>", RegexOptions.IgnoreCase);
        private static readonly Regex Select = new Regex(@"<select\b([^>]*)>(.*?)</select>", RegexOptions.IgnoreCase | RegexOptions.Singleline);
        private static readonly Regex Option = new Regex(@"<option\b([^>]*)>", RegexOptions.IgnoreCase);
        private static readonly Regex TextArea = new Regex(@"<textarea\b([^>]*)>(.*?)</textarea>", RegexOptions.IgnoreCase | RegexOptions.Singleline);
        private static readonly Regex Attribute = new Regex(@"([\w:-]+)=""([^""]*)""");

        private readonly HttpClient _client;

        public Browser(string baseUrl)
        {
            _client = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer(), AllowAutoRedirect = false })
            {
                BaseAddress = new Uri(baseUrl),
                // the first request of a page compiles it
                Timeout = TimeSpan.FromMinutes(5),
            };
        }

        public Uri Url { get; private set; }

        public HttpStatusCode Status { get; private set; }

        public string Html { get; private set; }

        /// <summary>Where the last request was sent on (its Location), or null.</summary>
        public string RedirectedTo { get; private set; }

        /// <summary>The messages of the script alerts that the page shows.</summary>
        public IEnumerable<string> Alerts
        {
            get { return Regex.Matches(Html, @"alert\((""(?:[^""\\]|\\.)*"")\)").Cast<Match>().Select(m => Regex.Unescape(m.Groups[1].Value.Trim('"'))); }
        }

        public Browser Get(string url)
        {
            return Send(new HttpRequestMessage(HttpMethod.Get, url));
        }

        /// <summary>The form's name (or postback target) of the control whose name ends with "$" + suffix (e.g. "ctl01$ProductName").</summary>
        public string Name(string suffix)
        {
            string[] names = Regex.Matches(Html, @"(?:name=""|__doPostBack\(&#39;)([^""&]*\$" + Regex.Escape(suffix) + @")(?:""|&#39;)").Cast<Match>()
                .Select(m => m.Groups[1].Value).Distinct().ToArray();
            if (names.Length != 1)
                throw new ArgumentException("The page has " + names.Length + " controls named ..$" + suffix + ": " + Url);
            return names[0];
        }

        /// <summary>The value of the text field, hidden field or list with the name suffix.</summary>
        public string Value(string suffix)
        {
            string name = Name(suffix);
            return Fields().Where(f => f.Key == name).Select(f => f.Value).FirstOrDefault();
        }

        /// <summary>A table page's rows all on one page (the page tests share one database, so a row may be past page 1).</summary>
        public Browser AllRows()
        {
            return Click("_PageSizeButton", new Dictionary<string, string> { { "_PageSize", "1000" }, { "_CurrentPage", "1" } }, postBack: true);
        }

        /// <summary>
        /// Clicks a submit or image button (by name suffix), or with postBack raises the postback of a control (as its
        /// script does), posting the form with the changed values ("suffix", "value"; a null value leaves a check box
        /// unchecked) and the files (name suffix -> file name and bytes).
        /// </summary>
        public Browser Click(string button, Dictionary<string, string> values = null, Dictionary<string, KeyValuePair<string, byte[]>> files = null, bool postBack = false)
        {
            List<KeyValuePair<string, string>> fields = Fields();
            foreach (KeyValuePair<string, string> v in values ?? new Dictionary<string, string>())
            {
                // a whole name is posted as it is: also a field that the page's script adds
                string name = v.Key.StartsWith("ctl00$PageContent$") ? v.Key : Name(v.Key);
                fields.RemoveAll(f => f.Key == name);
                if (v.Value != null) fields.Add(new KeyValuePair<string, string>(name, v.Value));
            }
            string clicked = Name(button);
            if (postBack)
            {
                fields.RemoveAll(f => f.Key == "__EVENTTARGET");
                fields.Add(new KeyValuePair<string, string>("__EVENTTARGET", clicked));
            }
            else if (Regex.IsMatch(Html, @"<input type=""image"" name=""" + Regex.Escape(clicked) + @""""))
            {
                fields.Add(new KeyValuePair<string, string>(clicked + ".x", "4"));
                fields.Add(new KeyValuePair<string, string>(clicked + ".y", "4"));
            }
            else
            {
                fields.Add(new KeyValuePair<string, string>(clicked, "x"));
            }

            MultipartFormDataContent form = new MultipartFormDataContent();
            foreach (KeyValuePair<string, string> f in fields)
                form.Add(new StringContent(f.Value), Quote(f.Key));
            foreach (KeyValuePair<string, KeyValuePair<string, byte[]>> f in files ?? new Dictionary<string, KeyValuePair<string, byte[]>>())
                form.Add(new ByteArrayContent(f.Value.Value), Quote(Name(f.Key)), Quote(f.Value.Key));
            string action = HttpUtility.HtmlDecode(Regex.Match(Html, @"<form [^>]*action=""([^""]*)""").Groups[1].Value);
            return Send(new HttpRequestMessage(HttpMethod.Post, new Uri(Url, action)) { Content = form });
        }

        private static string Quote(string s)
        {
            return "\"" + s + "\"";
        }

        /// <summary>The fields a browser posts: hidden and text inputs, checked boxes, each list's selected option, text areas.</summary>
        private List<KeyValuePair<string, string>> Fields()
        {
            List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
            foreach (Match m in Input.Matches(Html))
            {
                Dictionary<string, string> a = Attributes(m.Groups[1].Value);
                string type = a.ContainsKey("type") ? a["type"].ToLowerInvariant() : "text";
                if (!a.ContainsKey("name") || a.ContainsKey("disabled") || new[] { "submit", "image", "button", "file" }.Contains(type)) continue;
                if ((type == "checkbox" || type == "radio") && !a.ContainsKey("checked")) continue;
                fields.Add(new KeyValuePair<string, string>(a["name"], a.ContainsKey("value") ? a["value"] : type == "checkbox" ? "on" : ""));
            }
            foreach (Match m in Select.Matches(Html))
            {
                Dictionary<string, string> a = Attributes(m.Groups[1].Value);
                List<Dictionary<string, string>> options = Option.Matches(m.Groups[2].Value).Cast<Match>().Select(o => Attributes(o.Groups[1].Value)).ToList();
                Dictionary<string, string> chosen = options.FirstOrDefault(o => o.ContainsKey("selected")) ?? options.FirstOrDefault();
                if (chosen != null) fields.Add(new KeyValuePair<string, string>(a["name"], chosen["value"]));
            }
            foreach (Match m in TextArea.Matches(Html))
            {
                Dictionary<string, string> a = Attributes(m.Groups[1].Value);
                // as a browser does, the newline that follows the start tag is not part of the text
                if (a.ContainsKey("name")) fields.Add(new KeyValuePair<string, string>(a["name"], Regex.Replace(HttpUtility.HtmlDecode(m.Groups[2].Value), @"^\r?\n", "")));
            }
            return fields;
        }

        private static Dictionary<string, string> Attributes(string tag)
        {
            Dictionary<string, string> a = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            foreach (Match m in Attribute.Matches(tag))
                a[m.Groups[1].Value] = HttpUtility.HtmlDecode(m.Groups[2].Value);
            return a;
        }

        /// <summary>Sends the request and, as a browser does, follows where it is sent on.</summary>
        private Browser Send(HttpRequestMessage request)
        {
            RedirectedTo = null;
            HttpResponseMessage r = _client.SendAsync(request).Result;
            if (r.StatusCode == HttpStatusCode.Found)
            {
                RedirectedTo = r.Headers.Location.OriginalString;
                Uri next = new Uri(request.RequestUri.IsAbsoluteUri ? request.RequestUri : new Uri(_client.BaseAddress, request.RequestUri), r.Headers.Location);
                string redirect = RedirectedTo;
                Send(new HttpRequestMessage(HttpMethod.Get, next));
                RedirectedTo = redirect;
                return this;
            }
            Url = request.RequestUri.IsAbsoluteUri ? request.RequestUri : new Uri(_client.BaseAddress, request.RequestUri);
            Status = r.StatusCode;
            Html = r.Content.ReadAsStringAsync().Result;
            return this;
        }

        /// <summary>What the site sends for the address (as the page gives it, HTML-encoded): the answer and its bytes.</summary>
        public HttpResponseMessage Download(string url, out byte[] body)
        {
            HttpResponseMessage r = _client.GetAsync(new Uri(Url, HttpUtility.HtmlDecode(url))).Result;
            body = r.Content.ReadAsByteArrayAsync().Result;
            return r;
        }

        public void Dispose()
        {
            _client.Dispose();
        }
    }
}
