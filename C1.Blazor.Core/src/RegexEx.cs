/*
 * Whole-word regex templates meant for string.Format, where the {0} slot takes the search term,
 * plus a check that a set of matches holds the term exactly.
 */
using System.Text.RegularExpressions;

namespace C1.Blazor.Core
{
    internal static class RegexEx
    {
        public const string REGEX_CONTAINS_PATTERN = @"\b{0}\b";
        public const string REGEX_STARTSWITH_PATTERN = @"^(\b{0}\b)";
        public const string REGEX_ENDSWITH_PATTERN = @"(\b{0}(\b|.))$";

        /// <summary>
        /// Equals here is ordinal and case-sensitive, so a match that differs only in letter case
        /// does not count.
        /// </summary>
        public static bool IsMatchWord(MatchCollection matches, string query)
        {
            foreach (Match m in matches)
            {
                if (m.Value.Equals(query))
                {
                    return true;
                }
            }
            return false;
        }
    }
}
