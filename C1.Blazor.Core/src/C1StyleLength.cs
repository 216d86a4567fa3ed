using System;
using System.Globalization;

namespace C1.Blazor.Core
{
    /// <summary>
    /// Measurement of length.
    /// </summary>
    public struct C1StyleLength
    {
        private C1StyleLength(C1StyleLengthKind kind)
        {
            Kind = kind;
            Value = 1;
            Unit = C1StyleLengthUnit.PX;
        }

        /// <summary>
        /// Creates new instance of <see cref="C1StyleLength"/>.
        /// </summary>
        /// <param name="value">Value of length.</param>
        /// <param name="unit">Unit of length measurement.</param>
        public C1StyleLength(double value, C1StyleLengthUnit unit = C1StyleLengthUnit.PX)
        {
            Kind = C1StyleLengthKind.Length;
            Value = value;
            Unit = unit;
        }

        /// <summary>
        /// Gets length kind.
        /// </summary>
        public C1StyleLengthKind Kind { get; }

        /// <summary>
        /// Gets length measurement unit.
        /// </summary>
        public C1StyleLengthUnit Unit { get; }

        /// <summary>
        /// Gets length value.
        /// </summary>
        public double Value { get; }

        /// <summary>
        /// Indicates whether width is absolute value (in pixels).
        /// </summary>
        public bool IsAbsolute
        {
            get
            {
                return Kind == C1StyleLengthKind.Length && Unit == C1StyleLengthUnit.PX;
            }
        }

        /// <summary>
        /// Converts length value to new instance of <see cref="C1StyleLength"/>.
        /// </summary>
        /// <param name="lengthValue">Length value in pixels.</param>
        public static implicit operator C1StyleLength(double lengthValue)
        {
            return new C1StyleLength(lengthValue, C1StyleLengthUnit.PX);
        }

        /// <summary>
        /// Converts length string to new instance of <see cref="C1StyleLength"/>.
        /// </summary>
        /// <param name="lengthString">String representation of length.</param>
        public static implicit operator C1StyleLength(string lengthString)
        {
            C1StyleLength result;
            if (!TryParse(lengthString, out result))
                result = new C1StyleLength(C1StyleLengthKind.Auto);
            return result;
        }

        /// <summary>
        /// Attemps to parse string representation of length.
        /// </summary>
        /// <param name="text">String representation of length.</param>
        /// <param name="length">Length, if it parsed successfuly.</param>
        /// <returns>True if parsed successfuly, otherwise false.</returns>
        public static bool TryParse(string text, out C1StyleLength length)
        {
            if (string.IsNullOrWhiteSpace(text))
            {
                length = default(C1StyleLength);
                return false;
            }

            text = text.Trim();

            if (text == "auto")
            {
                length = C1StyleLength.Auto;
                return true;
            }
            else if (text == "min-content")
            {
                length = C1StyleLength.MinContent;
                return true;
            }
            else if (text == "max-content")
            {
                length = C1StyleLength.MaxContent;
                return true;
            }
            else
            {
                int digitChars = 0;
                for (int i = 0; i < text.Length; i++)
                {
                    var ch = text[i];
                    if (!Char.IsDigit(ch) && (ch != '.') && (ch != '-'))
                        break;
                    digitChars++;
                }

                string digits = text.Substring(0, digitChars);
                string units = text.Substring(digits.Length);

                double value;
                if (double.TryParse(digits, NumberStyles.Float, CultureInfo.InvariantCulture, out value))
                {
                    C1StyleLengthUnit unit;
                    if (C1StyleLengthUnitEx.TryParse(units, out unit))
                        length = new C1StyleLength(value, unit);
                    else
                        length = new C1StyleLength(value, C1StyleLengthUnit.PX);
                    return true;
                }
            }

            length = default(C1StyleLength);
            return false;
        }

        /// <summary>
        /// Attempts to parse string representation of length.
        /// </summary>
        /// <param name="text">String representation of length.</param>
        /// <returns>Length, if it parsed successfully.</returns>
        public static C1StyleLength? Parse(string text)
        {
            C1StyleLength length;
            if (TryParse(text, out length))
                return length;
            return null;
        }

        /// <summary>
        /// Compares two instances of <see cref="C1StyleLength"/>.
        /// </summary>
        /// <param name="c1">First length to compare.</param>
        /// <param name="c2">Second length to compare.</param>
        /// <returns>True if the are equal, otherwise false.</returns>
        public static bool operator ==(C1StyleLength c1, C1StyleLength c2)
        {
            return c1.Kind == c2.Kind && c1.Unit == c2.Unit && c1.Value == c2.Value;
        }

        /// <summary>
        /// Compares two instances of <see cref="C1StyleLength"/>.
        /// </summary>
        /// <param name="c1">First length to compare.</param>
        /// <param name="c2">Second length to compare.</param>
        /// <returns>True if the are not equal, otherwise false.</returns>
        public static bool operator !=(C1StyleLength c1, C1StyleLength c2)
        {
            return !(c1 == c2);
        }

        /// <summary>
        /// Determine whether the specified object is equal to the length.
        /// </summary>
        /// <param name="obj">The object to compare with the current length.</param>
        public override bool Equals(object obj)
        {
            if (obj is C1StyleLength l)
            {
                return l.Kind == Kind && l.Unit == Unit && l.Value == Value;
            }
            return false;
        }

        /// <summary>
        /// Get the hash code of the length.
        /// </summary>
        /// <returns>A hash code in the form of integer.</returns>
        public override int GetHashCode()
        {
            return Kind.GetHashCode() ^ Unit.GetHashCode() ^ Value.GetHashCode();
        }

        /// <summary>
        /// Gets string representation of length.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            if (Kind == C1StyleLengthKind.Auto)
                return "auto";
            if (Kind == C1StyleLengthKind.MinContent)
                return "min-content";
            if (Kind == C1StyleLengthKind.MaxContent)
                return "max-content";

            if (Value == 0)
                return "0";
            return Value.ToString(CultureInfo.InvariantCulture) + C1StyleLengthUnitEx.ToString(Unit);
        }

        /// <summary>
        /// Gets automatically calculated length.
        /// </summary>
        public static C1StyleLength Auto { get; private set; } = new C1StyleLength(C1StyleLengthKind.Auto);

        /// <summary>
        /// Gets minimal content length.
        /// </summary>
        public static C1StyleLength MinContent { get; private set; } = new C1StyleLength(C1StyleLengthKind.MinContent);

        /// <summary>
        /// Gets maximal content length.
        /// </summary>
        public static C1StyleLength MaxContent { get; private set; } = new C1StyleLength(C1StyleLengthKind.MaxContent);

        /// <summary>
        /// Gets length equal to 100%.
        /// </summary>
        public static C1StyleLength FitParent { get; private set; } = new C1StyleLength(100.0, C1StyleLengthUnit.PERCENTAGE);

    }
}
