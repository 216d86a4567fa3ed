/*
 * Converts the white-space enum to its CSS keyword and back, in the same shape as the other style
 * converters. Null in gives null out, and an unmapped value gives "". TryParse matches exact
 * lower-case keywords and falls back to Normal. Parse returns null on failure.
 */
namespace C1.Blazor.Core
{
    internal static class C1StyleWhiteSpaceEx
    {
        public static string ToString(this C1StyleWhiteSpace? wordWrap)
        {
            if (!wordWrap.HasValue)
                return null;
            return ToString(wordWrap.Value);
        }

        /// <summary>
        /// NoWrap becomes "nowrap" with no hyphen, while PreLine and PreWrap become "pre-line" and
        /// "pre-wrap".
        /// </summary>
        public static string ToString(this C1StyleWhiteSpace wordWrap)
        {
            switch (wordWrap)
            {
                case C1StyleWhiteSpace.Normal:
                    return "normal";
                case C1StyleWhiteSpace.NoWrap:
                    return "nowrap";
                case C1StyleWhiteSpace.Pre:
                    return "pre";
                case C1StyleWhiteSpace.PreLine:
                    return "pre-line";
                case C1StyleWhiteSpace.PreWrap:
                    return "pre-wrap";
                default:
                    return "";
            }
        }

        /// <summary>
        /// The match is ordinal and case-sensitive, so null or "NoWrap" fails. Each keyword
        /// ToString emits parses back to its member.
        /// </summary>
        public static bool TryParse(string text, out C1StyleWhiteSpace wordWrap)
        {
            switch (text)
            {
                case "normal":
                    wordWrap = C1StyleWhiteSpace.Normal;
                    return true;
                case "nowrap":
                    wordWrap = C1StyleWhiteSpace.NoWrap;
                    return true;
                case "pre":
                    wordWrap = C1StyleWhiteSpace.Pre;
                    return true;
                case "pre-line":
                    wordWrap = C1StyleWhiteSpace.PreLine;
                    return true;
                case "pre-wrap":
                    wordWrap = C1StyleWhiteSpace.PreWrap;
                    return true;
            }
            wordWrap = C1StyleWhiteSpace.Normal;
            return false;
        }

        public static C1StyleWhiteSpace? Parse(string text)
        {
            C1StyleWhiteSpace result;
            if (TryParse(text, out result))
            {
                return result;
            }
            return null;
        }
    }
}
