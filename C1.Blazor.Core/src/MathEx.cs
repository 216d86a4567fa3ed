/*
 * Small numeric helpers: the earlier or later of two dates by tick count, a modulo that never goes
 * negative for a positive divisor, the maximum of a non-empty list, and clamping a value into a
 * range with a choice of which bound wins when the bounds cross.
 */
using System;

namespace C1.Blazor.Core
{
    internal static class MathEx
    {
        /// <summary>
        /// Only Ticks is compared and carried over, so the result's Kind is Unspecified whatever
        /// the inputs held; Max below works the same way.
        /// </summary>
        public static DateTime Min(DateTime date1, DateTime date2)
        {
            return new DateTime(Math.Min(date1.Ticks, date2.Ticks));
        }

        public static DateTime Max(DateTime date1, DateTime date2)
        {
            return new DateTime(Math.Max(date1.Ticks, date2.Ticks));
        }

        /// <summary>
        /// For m &gt; 0 the result lies in [0, m): x = -7, m = 3 gives r = -1, then -1 + 3 = 2. A
        /// zero m throws DivideByZeroException from the % operator.
        /// </summary>
        public static int AbsMod(int x, int m)
        {
            var r = x % m;
            return r >= 0 ? r : r + m;
        }

        /// <summary>
        /// Empty input throws ArgumentException, and a null array fails on Length.
        /// </summary>
        internal static double Max(params double[] values)
        {
            if(values.Length < 1)
            {
                throw new ArgumentException("values should have at least one element");
            }

            var max = double.MinValue;
            foreach (var v in values)
                max = Math.Max(max, v);

            return max;
        }

        internal static int Max(params int[] values)
        {
            if(values.Length < 1)
            {
                throw new ArgumentException("values should have at least one element");
            }

            var max = int.MinValue;
            foreach (var v in values)
                max = Math.Max(max, v);

            return max;
        }

        /// <summary>
        /// maxPriority only matters when min &gt; max. With min 10, max 5 and value 7, true returns
        /// 5 because the upper bound is applied last, and false returns 10.
        /// </summary>
        internal static int Between(int min, int max, int value, bool maxPriority = true)
        {
            return maxPriority ? Math.Min(max, Math.Max(min, value)) : Math.Max(min, Math.Min(max, value));
        }

        internal static double Between(double min, double max, double value, bool maxPriority = true)
        {
            return maxPriority? Math.Min(max, Math.Max(min, value)) : Math.Max(min, Math.Min(max, value));
        }

        
        internal static float Between(float min, float max, float value, bool maxPriority = true)
        {
            return maxPriority ? Math.Min(max, Math.Max(min, value)) : Math.Max(min, Math.Min(max, value));
        }
    }
}
