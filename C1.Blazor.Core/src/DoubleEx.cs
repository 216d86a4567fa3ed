/*
 * Double comparison helpers.
 */
using System;

namespace C1.Blazor.Core
{
    internal static class DoubleEx
	{
        /// <summary>
        /// An absolute tolerance, so for large values the comparison is effectively exact. Near
        /// 1e6, adjacent doubles already differ by about 1e-10.
        /// </summary>
        const double Epsilon = 1e-15;

        public static bool ApproximateEquals(this double src, double dest)
        {
            return Math.Abs(src - dest) <= Epsilon;
        }

        /// <summary>
        /// NaN never equals NaN, and infinity minus infinity gives NaN, which fails the tolerance
        /// test. That is why matching NaNs and same-signed infinities are checked before the
        /// approximate comparison.
        /// </summary>
        public static bool EqualsOrBothNanOrInfinity(double x, double y)
        {
            if (double.IsNaN(x) && double.IsNaN(y))
                return true;
            if (double.IsPositiveInfinity(x) && double.IsPositiveInfinity(y))
                return true;
            if (double.IsNegativeInfinity(x) && double.IsNegativeInfinity(y))
                return true;
            return x.ApproximateEquals(y);
        }

        internal static bool IsFinite(this double value)
        {
            return !double.IsNaN(value) && !double.IsInfinity(value);
        }
    }
}
