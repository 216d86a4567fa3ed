/*
 * Rectangle helpers that widen a C1Rect in place, either per side or through C1Rect's own Inflate,
 * check that its position and size are finite, and forward unions to C1Rect.
 */
namespace C1.Blazor.Core
{
    internal static class RectEx
    {
        public static C1Rect Empty => C1Rect.Empty;

        internal static void Inflate(ref C1Rect rect, double width, double height) { rect.Inflate((float)width, (float)height); }
        /// <summary>
        /// Each side moves outward by its own amount: X 10 and Width 20 with left 2 and right 3
        /// become X 8 and Width 25. Negative amounts pull the sides in.
        /// </summary>
        internal static void Inflate(ref C1Rect rect, double left, double top, double right, double bottom)
        {
            rect.X -= left;
            rect.Y -= top;
            rect.Width += left + right;
            rect.Height += top + bottom;
        }

        internal static bool IsFinite(this C1Rect rect)
        {
            return DoubleEx.IsFinite(rect.Top) && DoubleEx.IsFinite(rect.Left) && DoubleEx.IsFinite(rect.Width) && DoubleEx.IsFinite(rect.Height);
        }

        internal static C1Rect Union(C1Rect rect1, C1Rect rect2)
        {
            return C1Rect.Union(rect1, rect2);
        }
    }
}
