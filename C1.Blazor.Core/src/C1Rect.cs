using System;

namespace C1.Blazor.Core
{
#nullable enable

    /// <summary>
    /// Structure that contains position and dimensions of the rectangle.
    /// </summary>
    public struct C1Rect
    {
        /// <summary>
        /// Contains empty rectangle.
        /// </summary>
        public static C1Rect Empty { get; } = new C1Rect(double.PositiveInfinity,
            double.PositiveInfinity, double.NegativeInfinity, double.NegativeInfinity);

        /// <summary>
        /// Returns a string that represents the rectangle.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return $"{base.ToString()}({Left}, {Top}, {Width}, {Height})";
        }

        /// <summary>
        /// Creates instance of C1Rect
        /// </summary>
        /// <param name="location"></param>
        /// <param name="size"></param>
        public C1Rect(C1Point location, C1Size size)
        {
            X = location.X;
            Y = location.Y;
            Width = size.Width;
            Height = size.Height;
        }

        /// <summary>
        /// Creates instance of C1Rect
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="width"></param>
        /// <param name="height"></param>
        public C1Rect(double x, double y, double width, double height)
        {
            X = x;
            Y = y;
            Width = width;
            Height = height;
        }

        /// <summary>
        /// Gets coordinate of bottom side.
        /// </summary>
        public double Bottom => Y + Height;
        
        /// <summary>
        /// Gets or sets the height of the rectangle.
        /// </summary>
        public double Height { get; set; }

        /// <summary>
        /// Gets whether the rectangle is empty or not.
        /// </summary>
        public bool IsEmpty => this == C1Rect.Empty;

        /// <summary>
        /// Gets coordinate of left bound.
        /// </summary>
        public double Left => X;

        /// <summary>
        /// Gets coordinate of right bound.
        /// </summary>
        public double Right => X + Width;

        /// <summary>
        /// Gets coordinate of top bound.
        /// </summary>
        public double Top => Y;
        
        /// <summary>
        /// Gets or sets the width of the rectangle.
        /// </summary>
        public double Width { get; set; }


        /// <summary>
        /// Gets or sets the X coordinate of the corner of this rectangle.
        /// </summary>
        public double X { get; set; }

        /// <summary>
        /// Gets or sets the Y coordinate of the corner of this rectangle
        /// </summary>
        public double Y { get; set; }

        /// <summary>
        /// Determines whether rectangle contains point.
        /// </summary>
        /// <param name="point"></param>
        /// <returns></returns>
        public bool Contains(C1Point point)
        {
            return point.X >= Left && point.X <= Right
                && point.Y >= Top && point.Y <= Bottom;
        }

        /// <summary>
        /// Determines whether the specified System.Object is equal to the current instance of C1Rect.
        /// </summary>
        /// <param name="o"></param>
        /// <returns></returns>
        public override bool Equals(object? o)
        {
            if (o is C1Rect rect)
            {
                return rect.X == X && rect.Y == Y && rect.Width == Width && rect.Height == Height;
            }
            return false;
        }

        /// <summary>
        /// Returns the hash code for the current instance of the rectangle.
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode() => 
            X.GetHashCode() ^ Y.GetHashCode() ^ Width.GetHashCode() ^ Height.GetHashCode();

        /// <summary>
        /// Updates the actual rectangle to the intersection.
        /// </summary>
        /// <param name="rect"></param>
        public void Intersect(C1Rect rect)
        {
            double x1 = MathEx.Between(Left, Right, rect.Left, true);
            double y1 = MathEx.Between(Top, Bottom, rect.Top, true);
            double x2 = MathEx.Between(x1, Right, rect.Right, true);
            double y2 = MathEx.Between(y1, Bottom, rect.Bottom, true);

            // NOTE: We need to limit our dimensions to the received rects dimensions
            Width = MathEx.Between(0, Width, x2 - x1, true);
            Height = MathEx.Between(0, Height, y2 - y1, true);

            X = x1;
            Y = y1;
        }

        /// <summary>
        /// Updated the actual rectangle to the union of this and received rect.
        /// </summary>
        /// <param name="rect"></param>
        public void Union(C1Rect rect)
        {
            C1Rect boundingRectangle = Union(this, rect);
            X = boundingRectangle.Left;
            Y = boundingRectangle.Top;
            Width = boundingRectangle.Right - boundingRectangle.Left;
            Height = boundingRectangle.Bottom - boundingRectangle.Top;
        }

        /// <summary>
        /// Updates the actual rectangle to include the received point.
        /// </summary>
        /// <param name="point"></param>
        public void Union(C1Point point)
        {
            Union(new C1Rect(point.X, point.Y, 0, 0));
        }

        /// <summary>
        /// Inflate the actual rectangle by the received width and height.
        /// </summary>
        /// <param name="width"></param>
        /// <param name="height"></param>
        public void Inflate(double width, double height)
        {
            X -= width;
            Y -= height;
            Width += 2 * width;
            Height += 2 * height;
        }

        /// <summary>
        /// Inflates the rectangle by the size.
        /// </summary>
        /// <param name="size"></param>
        public void Inflate(C1Size size)
        {
            Inflate(size.Width, size.Height);
        }

        /// <summary>
        /// Returns boolean value indicating whether or not the rectangles have the 
        /// same position, width, and height.
        /// </summary>
        /// <param name="rect1"></param>
        /// <param name="rect2"></param>
        /// <returns></returns>
        public static bool operator ==(C1Rect rect1, C1Rect rect2)
        {
            return rect1.X == rect2.X && rect1.Y == rect2.Y
                && rect1.Width == rect2.Width && rect1.Height == rect2.Height;
        }

        /// <summary>
        /// Returns boolean value indicating whether or not the rectangles haven't the 
        /// same position, width, or height.
        /// </summary>
        /// <param name="rect1"></param>
        /// <param name="rect2"></param>
        /// <returns></returns>
        public static bool operator !=(C1Rect rect1, C1Rect rect2)
        {
            return !(rect1 == rect2);
        }

        /// <summary>
        /// Method calculates union 2 rectangle.
        /// </summary>
        /// <param name="rect1"></param>
        /// <param name="rect2"></param>
        /// <returns></returns>
        public static C1Rect Union(C1Rect rect1, C1Rect rect2)
        {
            if (rect1.IsEmpty) return rect2;
            if (rect2.IsEmpty) return rect1;
            double x = Math.Min(rect1.X, rect2.X);
            double y = Math.Min(rect1.Y, rect2.Y);
            double right = Math.Max(rect1.Right, rect2.Right);
            double bottom = Math.Max(rect1.Bottom, rect2.Bottom);
            return new C1Rect(x, y, right - x, bottom - y);
        }
    }
}
