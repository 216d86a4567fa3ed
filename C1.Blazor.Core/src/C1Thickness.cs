/*
 * The widths of the four sides of a box, as used for margin, padding and border width. A value
 * type compared side by side.
 */
namespace C1.Blazor.Core
{
    /// <summary>
    /// Describes the thickness of a frame around a rectangle.
    /// </summary>
    public struct C1Thickness
    {
        /// <summary>
        /// Creates a thickness with the same length on every side.
        /// </summary>
        public C1Thickness(double uniformLength) : this(uniformLength, uniformLength, uniformLength, uniformLength)
        {
        }

        /// <summary>
        /// Creates a thickness with a length for each side.
        /// </summary>
        public C1Thickness(double left, double top, double right, double bottom)
        {
            Left = left;
            Top = top;
            Right = right;
            Bottom = bottom;
        }

        public double Left { get; }

        public double Top { get; }

        public double Right { get; }

        public double Bottom { get; }

        /// <summary>
        /// Gets whether all four sides have the same length.
        /// </summary>
        public bool IsUniform => Left == Top && Left == Right && Left == Bottom;

        public static bool operator ==(C1Thickness t1, C1Thickness t2)
        {
            return t1.Left == t2.Left && t1.Top == t2.Top && t1.Right == t2.Right && t1.Bottom == t2.Bottom;
        }

        public static bool operator !=(C1Thickness t1, C1Thickness t2)
        {
            return !(t1 == t2);
        }

        public override bool Equals(object obj)
        {
            return obj is C1Thickness t && this == t;
        }

        public override int GetHashCode()
        {
            return Left.GetHashCode() ^ Top.GetHashCode() ^ Right.GetHashCode() ^ Bottom.GetHashCode();
        }
    }
}
