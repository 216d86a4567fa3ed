/*
 * Builds C1Thickness values from shorthand forms that take one, two or four lengths, and parses
 * the same shorthand from text.
 */
using System;
using System.Collections.Generic;

namespace C1.Blazor.Core
{
    internal static class ThicknessEx
    {
        public static C1Thickness Create(double uniformLength)
        {
            return Create(uniformLength, uniformLength, uniformLength, uniformLength);
        }

        /// <summary>
        /// horizontal fills left and right, and vertical fills top and bottom.
        /// </summary>
        public static C1Thickness Create(double horizontal, double vertical)
        {
            return Create(horizontal, vertical, horizontal, vertical);
        }

        public static C1Thickness Create(double left, double top, double right, double bottom)
        {
            return new C1Thickness(left, top, right, bottom);
        }

        public static bool Equals(C1Thickness thickness1, C1Thickness thickness2)
        {
            return thickness1 == thickness2;
        }

        /// <summary>
        /// Splits on commas and spaces and silently drops tokens that do not parse, including the
        /// empty ones left by ", ". For example, "4, 8" yields 4 and 8, giving left/right 4 and
        /// top/bottom 8. One, two or four numbers succeed. Null text or any other count returns
        /// false with a zero thickness. Parsing uses the current culture.
        /// </summary>
        internal static bool TryParse(string text, out C1Thickness thickness)
        {
            var tokens = text?.Split(',', ' ');
            if (tokens != null)
            {
                var lengths = new List<double>();

                foreach (var token in tokens)
                {
                    if (double.TryParse(token, out var length))
                    {
                        lengths.Add(length);
                    }
                }

                switch (lengths.Count)
                {
                    case 1:
                        thickness = Create(lengths[0]);
                        return true;
                    case 2:
                        thickness = Create(lengths[0], lengths[1]);
                        return true;
                    case 4:
                        thickness = Create(lengths[0], lengths[1], lengths[2], lengths[3]);
                        return true;
                }
            }

            thickness = Create(0);
            return false;
        }
    }
}
