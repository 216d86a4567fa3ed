/*
 * Holds a grid placement as a start line and a span count, and converts it to and from the CSS
 * grid-row or grid-column text form. Integers and strings convert implicitly, strings through
 * TryParse. ToString writes the short form back, so parsing its output gives an equal value.
 * Equality and hashing depend on Index and Span only.
 */
using System;

namespace C1.Blazor.Core
{
    public struct C1StyleGridSpan
    {
        public C1StyleGridSpan(int index, int span)
        {
            Index = index;
            Span = span;
        }

        public int Index { get; }

        public int Span { get; }

        /// <summary>
        /// An integer becomes a one-track placement: 3 gives Index 3, Span 1.
        /// </summary>
        public static implicit operator C1StyleGridSpan(int index)
        {
            return new C1StyleGridSpan(index, 1);
        }

        /// <summary>
        /// On a failed parse the result is the default value, Index 0 and Span 0, because TryParse
        /// always assigns its out argument. Null text throws, since TryParse calls Split on it.
        /// </summary>
        public static implicit operator C1StyleGridSpan(string spanString)
        {
            C1StyleGridSpan span = new C1StyleGridSpan(0, 1);
            TryParse(spanString, out span);
            return span;
        }

        /// <summary>
        /// Splits on "/" and drops empty parts. The first part is the start index; int.TryParse
        /// allows surrounding spaces. The second part is either "span n", taken as the count, or an
        /// end line, where the count is end minus start. So "2 / span 3" gives (2, 3), "2 / 5"
        /// gives (2, 3), "4" gives (4, 1), and "x / 5" fails.
        /// </summary>
        public static bool TryParse(string text, out C1StyleGridSpan span)
        {
            string[] items = text.Split(new[] { "/" }, StringSplitOptions.RemoveEmptyEntries);
            int index;
            if (items.Length > 0 && int.TryParse(items[0], out index))
            {
                int s = 1;
                if (items.Length > 1)
                {
                    int n = items[1].IndexOf("span");
                    // The text after the four letters of "span" is the count. If it does not
                    // parse, int.TryParse sets s to 0, whereas a bad end line below leaves s at 1.
                    if (n >= 0)
                        int.TryParse(items[1].Substring(n + 4), out s);
                    else
                    {
                        // The count is the distance between lines, so an end before the start
                        // gives a negative span: "5 / 2" gives Span -3.
                        int i;
                        if (int.TryParse(items[1], out i))
                            s = i - index;
                    }
                }
                span = new C1StyleGridSpan(index, s);
                return true;
            }
            span = default(C1StyleGridSpan);
            return false;
        }

        public static C1StyleGridSpan? Parse(string text)
        {
            C1StyleGridSpan result;
            if (TryParse(text, out result))
                return result;
            return null;
        }

        public static bool operator ==(C1StyleGridSpan c1, C1StyleGridSpan c2)
        {
            return c1.Index == c2.Index && c1.Span == c2.Span;
        }

        public static bool operator !=(C1StyleGridSpan c1, C1StyleGridSpan c2)
        {
            return !(c1 == c2);
        }

        public override bool Equals(object obj)
        {
            if (obj is C1StyleGridSpan o)
            {
                return o.Index == Index && o.Span == Span;
            }
            return false;
        }

        public override int GetHashCode()
        {
            return Index.GetHashCode() ^ Span.GetHashCode();
        }

        /// <summary>
        /// Span 1 is written as the bare index, for example "4"; otherwise the form is "2 / span
        /// 3", which TryParse reads back to the same value.
        /// </summary>
        public override string ToString()
        {
            if (Span == 1)
                return Index.ToString();
            return $"{Index} / span {Span}";
        }
    }
}
