/*
 * Describes corner rounding for a box. C1CornerRadius holds four corners in CSS border-radius
 * order, clockwise from top-left. Each C1CornerValue holds a horizontal and a vertical length, so
 * a corner can be elliptical. Both are value types compared field by field. Numbers and lengths
 * convert implicitly, filling every corner and both axes with the same length. Summary properties
 * report whether all corners agree, are all zero, are all circular, or all use absolute lengths.
 */
namespace C1.Blazor.Core
{
    public struct C1CornerRadius
    {
        /// <summary>
        /// One value for all corners: 8px gives 8px horizontal and vertical everywhere.
        /// </summary>
        public C1CornerRadius(C1CornerValue uniformLength) : this(uniformLength, uniformLength, uniformLength, uniformLength)
        {
        }

        /// <summary>
        /// The argument order is top-left, top-right, bottom-right, bottom-left.
        /// </summary>
        public C1CornerRadius(C1CornerValue topLeft, C1CornerValue topRight, C1CornerValue bottomRight, C1CornerValue bottomLeft)
        {
            TopLeft = topLeft;
            TopRight = topRight;
            BottomRight = bottomRight;
            BottomLeft = bottomLeft;
        }

        /// <summary>
        /// These are settable on a struct, so assigning through a copy, such as one returned by a
        /// property, changes only that copy.
        /// </summary>
        public C1CornerValue BottomLeft { get; set; }

        public C1CornerValue TopLeft { get; set; }

        public C1CornerValue BottomRight { get; set; }

        public C1CornerValue TopRight { get; set; }

        public bool IsUniform
        {
            get
            {
                // All four corners must be equal on both axes; they may still be elliptical, so
                // four corners of 10px by 5px are uniform but not circular.
                return TopLeft == BottomRight && TopLeft == TopRight && TopLeft == BottomLeft;
            }
        }

        public bool IsCircle
        {
            get
            {
                // Each corner needs equal axes, but the corners need not match each other: 2px,
                // 8px, 2px, 8px, each with equal axes, counts as circular.
                return TopLeft.IsCircle && TopRight.IsCircle && BottomRight.IsCircle && BottomLeft.IsCircle;
            }
        }

        public bool IsZero
        {
            get
            {
                // True only when all eight lengths compare equal to 0.
                return TopLeft.IsZero && TopRight.IsZero && BottomRight.IsZero && BottomLeft.IsZero;
            }
        }

        public bool IsAbsolute
        {
            get
            {
                // True only if all eight lengths report IsAbsolute.
                return TopLeft.IsAbsolute && TopRight.IsAbsolute && BottomRight.IsAbsolute && BottomLeft.IsAbsolute;
            }
        }

        public override bool Equals(object obj)
        {
            if (obj is C1CornerRadius o)
            {
                return o.TopLeft == TopLeft && o.TopRight == TopRight && o.BottomRight == BottomRight && o.BottomLeft == BottomLeft;
            }
            return false;
        }

        public override int GetHashCode()
        {
            return TopLeft.GetHashCode() ^ TopRight.GetHashCode() ^ BottomRight.GetHashCode() ^ BottomLeft.GetHashCode();
        }

        public static bool operator ==(C1CornerRadius c1, C1CornerRadius c2)
        {
            return c1.TopLeft == c2.TopLeft && c1.TopRight == c2.TopRight && c1.BottomRight == c2.BottomRight && c1.BottomLeft == c2.BottomLeft;
        }

        public static bool operator !=(C1CornerRadius c1, C1CornerRadius c2)
        {
            return !(c1 == c2);
        }

        public static implicit operator C1CornerRadius(double uniformLength)
        {
            // A bare number is taken as pixels: 4 gives 4px on every corner and axis.
            return new C1CornerRadius(new C1StyleLength(uniformLength, C1StyleLengthUnit.PX));
        }

        public static implicit operator C1CornerRadius(C1StyleLength uniformLength)
        {
            return new C1CornerRadius(uniformLength);
        }

        public static implicit operator C1CornerRadius(C1CornerValue uniformLength)
        {
            return new C1CornerRadius(uniformLength);
        }
    }

    public struct C1CornerValue
    {
        /// <summary>
        /// Uses one length for both axes, giving a circular corner.
        /// </summary>
        public C1CornerValue(C1StyleLength length) : this(length, length)
        {
        }

        public C1CornerValue(C1StyleLength horizontal, C1StyleLength vertical)
        {
            Horizontal = horizontal;
            Vertical = vertical;
        }

        public C1StyleLength Horizontal { get; }

        public C1StyleLength Vertical { get; }

        public bool IsZero
        {
            get
            {
                return Horizontal == 0 && Vertical == 0;
            }
        }

        public bool IsCircle
        {
            get
            {
                // Both axes equal: 6px by 6px is circular, 6px by 3px is not.
                return Horizontal == Vertical;
            }
        }

        public bool IsAbsolute
        {
            get
            {
                return Horizontal.IsAbsolute && Vertical.IsAbsolute;
            }
        }

        public static implicit operator C1CornerValue(double length)
        {
            // The number becomes a C1StyleLength by that type's implicit conversion and is used
            // for both axes.
            return new C1CornerValue(length);
        }

        public static implicit operator C1CornerValue(C1StyleLength length)
        {
            return new C1CornerValue(length);
        }

        public static bool operator ==(C1CornerValue c1, C1CornerValue c2)
        {
            return c1.Horizontal == c2.Horizontal && c1.Vertical == c2.Vertical;
        }

        public static bool operator !=(C1CornerValue c1, C1CornerValue c2)
        {
            return !(c1 == c2);
        }

        public override bool Equals(object obj)
        {
            if (obj is C1CornerValue o)
            {
                return o.Horizontal == Horizontal && o.Vertical == Vertical;
            }
            return false;
        }

        public override int GetHashCode()
        {
            return Horizontal.GetHashCode() ^ Vertical.GetHashCode();
        }
    }
}
