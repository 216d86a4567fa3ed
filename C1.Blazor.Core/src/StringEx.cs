/*
 * Camel-case text helpers: one breaks an identifier into space-separated words, the other lowers
 * only its first letter.
 */
using System;
using System.Linq;
using System.Text;

namespace C1.Blazor.Core
{
    internal static class StringEx
    {
        /// <summary>
        /// A space goes before an uppercase letter only when the previous character was lowercase,
        /// so "fooBarBaz" becomes "Foo Bar Baz" while "HTMLParser" stays whole. Null or blank input
        /// yields an empty string, not null.
        /// </summary>
        public static string SplitCamel(this string s, bool capitalizeFirst = true)
        {
            var result = new StringBuilder();
            if (!string.IsNullOrWhiteSpace(s))
            {
                var prevLower = false;
                for (int i = 0; i < s.Length; i++)
                {
                    char ch = s[i];
                    if (char.IsUpper(ch) && prevLower)
                        result.Append(' ');
                    prevLower = char.IsLower(ch);
                    if (capitalizeFirst && result.Length == 0)
                        ch = char.ToUpper(ch);
                    result.Append(ch);
                }
            }
            return result.ToString();
        }

        /// <summary>
        /// Null or blank input, and any string not starting with an uppercase letter, comes back
        /// unchanged. Otherwise only the first character is lowered, so "URL" becomes "uRL".
        /// </summary>
        public static string ToCamel(this string s)
        {
            if (string.IsNullOrWhiteSpace(s))
                return s;

            var result = new StringBuilder();
            if (char.IsUpper(s[0]))
                result.Append(char.ToLowerInvariant(s[0]));
            else
                return s;

            result.Append(s.Substring(1));

            return result.ToString();
        }
    }
}
