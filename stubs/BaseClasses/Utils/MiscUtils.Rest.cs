// Stand-in for the missing runtime library "BaseClasses": the parsing of the REST requests that the API controllers
// receive. A request's body is one JSON object whose members are text: the filters, selections, grouping, sort order
// and key as the XML forms of those objects, the page and the flags as plain values (see the README, "REST API").
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Net.Http;
using System.Threading.Tasks;
using BaseClasses.Data;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace BaseClasses.Utils
{
    public static partial class MiscUtils
    {
        [ThreadStatic]
        private static bool _restEnabled;

        /// <summary>The body of the request as text (a record's XML, a JSON object).</summary>
        public static string ParseRequestToString(HttpRequestMessage request)
        {
            if (request.Content == null) return "";
            // Read on the thread pool, so that waiting here cannot block the request's own context.
            return Task.Run(() => request.Content.ReadAsStringAsync()).Result ?? "";
        }

        /// <summary>The members of the JSON object in the body, as names with their text; an empty body has none.</summary>
        public static List<KeyValuePair<string, string>> ParseRequest(HttpRequestMessage request)
        {
            List<KeyValuePair<string, string>> args = new List<KeyValuePair<string, string>>();
            string body = ParseRequestToString(request);
            if (body.Trim().Length == 0) return args;
            JObject o;
            using (JsonTextReader reader = new JsonTextReader(new System.IO.StringReader(body)) { DateParseHandling = DateParseHandling.None })
                o = JObject.Load(reader, new JsonLoadSettings { DuplicatePropertyNameHandling = DuplicatePropertyNameHandling.Error });
            foreach (JProperty p in o.Properties())
            {
                JValue v = p.Value as JValue;
                if (v == null) throw new ArgumentException("The member " + p.Name + " of the request must be text, a number or true/false.");
                args.Add(new KeyValuePair<string, string>(p.Name, v.Value == null ? null : Convert.ToString(v.Value, CultureInfo.InvariantCulture)));
            }
            return args;
        }

        /// <summary>The columns, and the join and filter of a count: members requestedSelection, join, filter.</summary>
        public static void ParseData(List<KeyValuePair<string, string>> args, ref SqlBuilderColumnSelection selection, ref BaseFilter join, ref BaseFilter filter)
        {
            string v;
            if (TryGet(args, "requestedSelection", out v)) selection = SqlBuilderColumnSelection.FromXmlString(v);
            if (TryGet(args, "join", out v)) join = BaseFilter.FromXmlString(v);
            if (TryGet(args, "filter", out v)) filter = BaseFilter.FromXmlString(v);
        }

        /// <summary>
        /// The arguments of a record list, each from the member of its name: the three selections, join, filter,
        /// groupBy, orderBy, pageIndex (from 0) and pageSize (0: all rows), and the flags fromDataSource,
        /// isGetColumnValues, disableStoredProcedures. What the request does not name keeps its value; totalCount is
        /// the list's answer, not an argument.
        /// </summary>
        public static void ParseData(List<KeyValuePair<string, string>> args, ref SqlBuilderColumnSelection requestedSelection, ref SqlBuilderColumnSelection workingSelection, ref SqlBuilderColumnSelection distinctSelection, ref BaseFilter join, ref BaseFilter filter, ref GroupBy groupBy, ref OrderBy orderBy, ref int pageIndex, ref int pageSize, ref int totalCount, ref bool fromDataSource, ref bool isGetColumnValues, ref bool disableStoredProcedures)
        {
            string v;
            ParseData(args, ref requestedSelection, ref join, ref filter);
            if (TryGet(args, "workingSelection", out v)) workingSelection = SqlBuilderColumnSelection.FromXmlString(v);
            if (TryGet(args, "distinctSelection", out v)) distinctSelection = SqlBuilderColumnSelection.FromXmlString(v);
            if (TryGet(args, "groupBy", out v)) groupBy = GroupBy.FromXmlString(v);
            if (TryGet(args, "orderBy", out v)) orderBy = OrderBy.FromXmlString(v);
            pageIndex = Int(args, "pageIndex", pageIndex);
            pageSize = Int(args, "pageSize", pageSize);
            fromDataSource = Bool(args, "fromDataSource", fromDataSource);
            isGetColumnValues = Bool(args, "isGetColumnValues", isGetColumnValues);
            disableStoredProcedures = Bool(args, "disableStoredProcedures", disableStoredProcedures);
        }

        /// <summary>The key of a record, from the member key: the XML form of a KeyValue (none: the key stays).</summary>
        public static void ParseData(List<KeyValuePair<string, string>> args, ref KeyValue key)
        {
            string v;
            if (!TryGet(args, "key", out v)) return;
            if (!KeyValue.IsXmlKey(v)) throw new ArgumentException("The key must be given in its XML form, <KeyValue>...</KeyValue>: " + v);
            key = KeyValue.XmlToKey(v);
        }

        /// <summary>
        /// Swaps the REST-enabled state of the current request with the caller's value: the second call with the same
        /// variable puts back the state that the first call found.
        /// </summary>
        public static void ResetRestEnabled(ref bool restEnabled)
        {
            bool found = _restEnabled;
            _restEnabled = restEnabled;
            restEnabled = found;
        }

        /// <summary>The text of the named member when the request gives it with a value.</summary>
        private static bool TryGet(List<KeyValuePair<string, string>> args, string name, out string value)
        {
            value = null;
            foreach (KeyValuePair<string, string> a in args)
                if (string.Equals(a.Key, name, StringComparison.OrdinalIgnoreCase) && !string.IsNullOrWhiteSpace(a.Value)) value = a.Value;
            return value != null;
        }

        private static int Int(List<KeyValuePair<string, string>> args, string name, int absent)
        {
            string v;
            if (!TryGet(args, name, out v)) return absent;
            int i;
            if (!int.TryParse(v.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out i))
                throw new FormatException(name + " must be a whole number: " + v);
            return i;
        }

        private static bool Bool(List<KeyValuePair<string, string>> args, string name, bool absent)
        {
            string v;
            if (!TryGet(args, name, out v)) return absent;
            bool b;
            if (!bool.TryParse(v.Trim(), out b)) throw new FormatException(name + " must be true or false: " + v);
            return b;
        }
    }
}
