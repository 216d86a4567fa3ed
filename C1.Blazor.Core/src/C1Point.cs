using System;

namespace C1.Blazor.Core
{
#nullable enable

    /// <summary>
    /// Structure that represent a point.
    /// </summary>
    public struct C1Point
    {
        /// <summary>
        /// Create instance of C1Point
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        public C1Point(double x, double y)
        {
            X = x;
            Y = y;
        }

        /// <summary>
        /// Gets or sets position of a point by axis-x.
        /// </summary>
        public double X { get; set; }

        /// <summary>
        /// Gets or sets position of a point by axis-y.
        /// </summary>
        public double Y { get; set; }

        /// <summary>
        /// Determines whether the specified System.Object is equal to the current instance of C1Point.
        /// </summary>
        /// <param name="o"></param>
        /// <returns></returns>
        public override bool Equals(object? o)
        {
            if (o is C1Point other)
            {
                return (other.X == X) && (other.Y == Y);
            }
            return false;
        }

        /// <summary>
        /// Returns the hash code for the current instance of the C1Point object.
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode() => X.GetHashCode() ^ Y.GetHashCode();

        /// <summary>
        /// Returns a string that represents the point.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return $"({X},{Y})";
        }

        /// <summary>
        /// Compares two C1Point values  to determine if they are the same.
        /// </summary>
        /// <param name="point1"></param>
        /// <param name="point2"></param>
        /// <returns></returns>
        public static bool operator ==(C1Point point1, C1Point point2)
        {
            return point1.X == point2.X && point1.Y == point2.Y;
        }

        /// <summary>
        /// Compares two C1Point values  to determine if they are not the same.
        /// </summary>
        /// <param name="point1"></param>
        /// <param name="point2"></param>
        /// <returns></returns>
        public static bool operator !=(C1Point point1, C1Point point2)
        {
            return !(point1 == point2);
        }
    }
}
