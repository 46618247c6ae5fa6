// Stand-in for the missing runtime library "BaseClasses": the text helpers that the controls' type-ahead suggestions
// use. Written from the project's calls.
using System;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Web;

namespace BaseClasses.Utils
{
    public static class StringUtils
    {
        /// <summary>
        /// Which end of a substring keeps its place while the other is moved to a word boundary. The controls write each
        /// meaning several ways; the spellings of one meaning share one value.
        /// </summary>
        public enum Direction
        {
            // the start stays, the end moves back to the end of a whole word
            Forward = 0, Forwards = 0, forward = 0, ForwardReadingDirection = 0, Right = 0, Rightwards = 0,
            LeftToRight = 0, DIRECTION_RIGHT = 0,
            // the end stays, the start moves on to the start of a whole word
            Backward = 1, Backwards = 1, backward = 1, BackwardsReadingDirection = 1, Left = 1, Leftwards = 1,
            RightToLeft = 1, DIRECTION_LEFT = 1,
            // both ends move inwards to whole words
            Both = 2, both = 2, Center = 2, Centered = 2, Middle = 2, MedianReadingDirection = 2, DIRECTION_MIDDLE = 2
        }

        public static string InvariantLCase(string s)
        {
            return s == null ? null : s.ToLower(CultureInfo.InvariantCulture);
        }

        public static bool InvariantEquals(string a, string b, bool ignoreCase)
        {
            return string.Compare(a, b, ignoreCase, CultureInfo.InvariantCulture) == 0;
        }

        /// <summary>The text of HTML: tags removed, line breaks kept, entities decoded.</summary>
        public static string ConvertHTMLToPlainText(string s)
        {
            if (s == null) return null;
            string t = Regex.Replace(s, @"<\s*(br|/p|/div|/li)\b[^>]*>", "\n", RegexOptions.IgnoreCase);
            t = Regex.Replace(t, "<[^>]*>", "");
            return HttpUtility.HtmlDecode(t);
        }

        /// <summary>
        /// The text from start to end (clamped to the string), with the moving end(s) (see Direction) brought to a word
        /// boundary so that no word is cut; when the range holds no boundary, it is cut as given.
        /// </summary>
        public static string GetSubstringWithWholeWords(this string s, int start, int end, Direction d)
        {
            if (s == null) return null;
            start = Math.Max(0, Math.Min(start, s.Length));
            end = Math.Max(start, Math.Min(end, s.Length));
            if (d != Direction.Backward && end < s.Length && !char.IsWhiteSpace(s[end]))
            {
                int i = end;
                while (i > start && !char.IsWhiteSpace(s[i - 1])) i--;
                if (i > start) end = i;
            }
            if (d != Direction.Forward && start > 0 && !char.IsWhiteSpace(s[start - 1]))
            {
                int i = start;
                while (i < end && !char.IsWhiteSpace(s[i])) i++;
                if (i < end) start = i;
            }
            return s.Substring(start, end - start).Trim();
        }
    }
}
