/*
 * Models an immutable four-channel byte color and turns color strings into instances of it. A
 * large set of static properties holds predefined named colors built through FromARGB, and the
 * named-color branch of TryParse finds them again by reflection, matching the lower-cased input
 * against property names. Parse and the implicit string conversion both delegate to TryParse and
 * yield null when it fails, so callers assigning a string must be ready for a null color. ToString
 * writes the channels back out in rgb or rgba function form, while Equals, GetHashCode and the
 * equality operators compare all four channels by value rather than by reference.
 */
using System;
using System.Globalization;
using System.Linq;

namespace C1.Blazor.Core
{
    /// <summary>
    /// Represents an ARGB (Alpha, Red, Green, Blue) color.
    /// </summary>
    /// <remarks>
    /// ARGB color is immutable.
    /// The only way to modify is recreate the color using <see cref="FromARGB"/> or <see cref="Parse"/> static methods.
    /// </remarks>
    public class C1Color : ICloneable
    {
        #region statics

        /// <summary>
        /// Each predefined color is created once during static initialization, and the same
        /// instance is returned on every read, including when TryParse resolves a name; sharing is
        /// harmless because no member changes the channels after construction. Transparent is the
        /// only entry in this list with alpha 0; every other entry uses alpha 255.
        /// </summary>
        public static C1Color Transparent { get; private set; } = FromARGB(0, 0, 0, 0);
        public static C1Color AliceBlue { get; private set; } = FromARGB(255, 240, 248, 255);
        public static C1Color AntiqueWhite { get; private set; } = FromARGB(255, 250, 235, 215);
        public static C1Color Aqua { get; private set; } = FromARGB(255, 0, 255, 255);
        public static C1Color Aquamarine { get; private set; } = FromARGB(255, 127, 255, 212);
        public static C1Color Azure { get; private set; } = FromARGB(255, 240, 255, 255);
        public static C1Color Beige { get; private set; } = FromARGB(255, 245, 245, 220);
        public static C1Color Bisque { get; private set; } = FromARGB(255, 255, 228, 196);
        public static C1Color Black { get; private set; } = FromARGB(255, 0, 0, 0);
        public static C1Color BlanchedAlmond { get; private set; } = FromARGB(255, 255, 235, 205);
        public static C1Color Blue { get; private set; } = FromARGB(255, 0, 0, 255);
        public static C1Color BlueViolet { get; private set; } = FromARGB(255, 138, 43, 226);
        public static C1Color Brown { get; private set; } = FromARGB(255, 165, 42, 42);
        public static C1Color BurlyWood { get; private set; } = FromARGB(255, 222, 184, 135);
        public static C1Color CadetBlue { get; private set; } = FromARGB(255, 95, 158, 160);
        public static C1Color Chartreuse { get; private set; } = FromARGB(255, 127, 255, 0);
        public static C1Color Chocolate { get; private set; } = FromARGB(255, 210, 105, 30);
        public static C1Color Coral { get; private set; } = FromARGB(255, 255, 127, 80);
        public static C1Color CornflowerBlue { get; private set; } = FromARGB(255, 100, 149, 237);
        public static C1Color Cornsilk { get; private set; } = FromARGB(255, 255, 248, 220);
        public static C1Color Crimson { get; private set; } = FromARGB(255, 220, 20, 60);
        /// <summary>
        /// Cyan has the same channel values as Aqua, as Magenta does with Fuchsia and each Grey
        /// spelling does with its Gray twin; they are separate objects, but == and Equals compare
        /// by value, so each pair counts as equal.
        /// </summary>
        public static C1Color Cyan { get; private set; } = FromARGB(255, 0, 255, 255);
        public static C1Color DarkBlue { get; private set; } = FromARGB(255, 0, 0, 139);
        public static C1Color DarkCyan { get; private set; } = FromARGB(255, 0, 139, 139);
        public static C1Color DarkGoldenRod { get; private set; } = FromARGB(255, 184, 134, 11);
        public static C1Color DarkGray { get; private set; } = FromARGB(255, 169, 169, 169);
        public static C1Color DarkGrey { get; private set; } = FromARGB(255, 169, 169, 169);
        public static C1Color DarkGreen { get; private set; } = FromARGB(255, 0, 100, 0);
        public static C1Color DarkKhaki { get; private set; } = FromARGB(255, 189, 183, 107);
        public static C1Color DarkMagenta { get; private set; } = FromARGB(255, 139, 0, 139);
        public static C1Color DarkOliveGreen { get; private set; } = FromARGB(255, 85, 107, 47);
        public static C1Color DarkOrange { get; private set; } = FromARGB(255, 255, 140, 0);
        public static C1Color DarkOrchid { get; private set; } = FromARGB(255, 153, 50, 204);
        public static C1Color DarkRed { get; private set; } = FromARGB(255, 139, 0, 0);
        public static C1Color DarkSalmon { get; private set; } = FromARGB(255, 233, 150, 122);
        public static C1Color DarkSeaGreen { get; private set; } = FromARGB(255, 143, 188, 143);
        public static C1Color DarkSlateBlue { get; private set; } = FromARGB(255, 72, 61, 139);
        public static C1Color DarkSlateGray { get; private set; } = FromARGB(255, 47, 79, 79);
        public static C1Color DarkSlateGrey { get; private set; } = FromARGB(255, 47, 79, 79);
        public static C1Color DarkTurquoise { get; private set; } = FromARGB(255, 0, 206, 209);
        public static C1Color DarkViolet { get; private set; } = FromARGB(255, 148, 0, 211);
        public static C1Color DeepPink { get; private set; } = FromARGB(255, 255, 20, 147);
        public static C1Color DeepSkyBlue { get; private set; } = FromARGB(255, 0, 191, 255);
        public static C1Color DimGray { get; private set; } = FromARGB(255, 105, 105, 105);
        public static C1Color DimGrey { get; private set; } = FromARGB(255, 105, 105, 105);
        public static C1Color DodgerBlue { get; private set; } = FromARGB(255, 30, 144, 255);
        public static C1Color FireBrick { get; private set; } = FromARGB(255, 178, 34, 34);
        public static C1Color FloralWhite { get; private set; } = FromARGB(255, 255, 250, 240);
        public static C1Color ForestGreen { get; private set; } = FromARGB(255, 34, 139, 34);
        public static C1Color Fuchsia { get; private set; } = FromARGB(255, 255, 0, 255);
        public static C1Color Gainsboro { get; private set; } = FromARGB(255, 220, 220, 220);
        public static C1Color GhostWhite { get; private set; } = FromARGB(255, 248, 248, 255);
        public static C1Color Gold { get; private set; } = FromARGB(255, 255, 215, 0);
        public static C1Color GoldenRod { get; private set; } = FromARGB(255, 218, 165, 32);
        public static C1Color Gray { get; private set; } = FromARGB(255, 128, 128, 128);
        public static C1Color Grey { get; private set; } = FromARGB(255, 128, 128, 128);
        public static C1Color Green { get; private set; } = FromARGB(255, 0, 128, 0);
        public static C1Color GreenYellow { get; private set; } = FromARGB(255, 173, 255, 47);
        public static C1Color HoneyDew { get; private set; } = FromARGB(255, 240, 255, 240);
        public static C1Color HotPink { get; private set; } = FromARGB(255, 255, 105, 180);
        public static C1Color IndianRed { get; private set; } = FromARGB(255, 205, 92, 92);
        public static C1Color Indigo { get; private set; } = FromARGB(255, 75, 0, 130);
        public static C1Color Ivory { get; private set; } = FromARGB(255, 255, 255, 240);
        public static C1Color Khaki { get; private set; } = FromARGB(255, 240, 230, 140);
        public static C1Color Lavender { get; private set; } = FromARGB(255, 230, 230, 250);
        public static C1Color LavenderBlush { get; private set; } = FromARGB(255, 255, 240, 245);
        public static C1Color LawnGreen { get; private set; } = FromARGB(255, 124, 252, 0);
        public static C1Color LemonChiffon { get; private set; } = FromARGB(255, 255, 250, 205);
        public static C1Color LightBlue { get; private set; } = FromARGB(255, 173, 216, 230);
        public static C1Color LightCoral { get; private set; } = FromARGB(255, 240, 128, 128);
        public static C1Color LightCyan { get; private set; } = FromARGB(255, 224, 255, 255);
        public static C1Color LightGoldenRodYellow { get; private set; } = FromARGB(255, 250, 250, 210);
        public static C1Color LightGray { get; private set; } = FromARGB(255, 211, 211, 211);
        public static C1Color LightGrey { get; private set; } = FromARGB(255, 211, 211, 211);
        public static C1Color LightGreen { get; private set; } = FromARGB(255, 144, 238, 144);
        public static C1Color LightPink { get; private set; } = FromARGB(255, 255, 182, 193);
        public static C1Color LightSalmon { get; private set; } = FromARGB(255, 255, 160, 122);
        public static C1Color LightSeaGreen { get; private set; } = FromARGB(255, 32, 178, 170);
        public static C1Color LightSkyBlue { get; private set; } = FromARGB(255, 135, 206, 250);
        public static C1Color LightSlateGray { get; private set; } = FromARGB(255, 119, 136, 153);
        public static C1Color LightSlateGrey { get; private set; } = FromARGB(255, 119, 136, 153);
        public static C1Color LightSteelBlue { get; private set; } = FromARGB(255, 176, 196, 222);
        public static C1Color LightYellow { get; private set; } = FromARGB(255, 255, 255, 224);
        public static C1Color Lime { get; private set; } = FromARGB(255, 0, 255, 0);
        public static C1Color LimeGreen { get; private set; } = FromARGB(255, 50, 205, 50);
        public static C1Color Linen { get; private set; } = FromARGB(255, 250, 240, 230);
        public static C1Color Magenta { get; private set; } = FromARGB(255, 255, 0, 255);
        public static C1Color Maroon { get; private set; } = FromARGB(255, 128, 0, 0);
        public static C1Color MediumAquaMarine { get; private set; } = FromARGB(255, 102, 205, 170);
        public static C1Color MediumBlue { get; private set; } = FromARGB(255, 0, 0, 205);
        public static C1Color MediumOrchid { get; private set; } = FromARGB(255, 186, 85, 211);
        public static C1Color MediumPurple { get; private set; } = FromARGB(255, 147, 112, 219);
        public static C1Color MediumSeaGreen { get; private set; } = FromARGB(255, 60, 179, 113);
        public static C1Color MediumSlateBlue { get; private set; } = FromARGB(255, 123, 104, 238);
        public static C1Color MediumSpringGreen { get; private set; } = FromARGB(255, 0, 250, 154);
        public static C1Color MediumTurquoise { get; private set; } = FromARGB(255, 72, 209, 204);
        public static C1Color MediumVioletRed { get; private set; } = FromARGB(255, 199, 21, 133);
        public static C1Color MidnightBlue { get; private set; } = FromARGB(255, 25, 25, 112);
        public static C1Color MintCream { get; private set; } = FromARGB(255, 245, 255, 250);
        public static C1Color MistyRose { get; private set; } = FromARGB(255, 255, 228, 225);
        public static C1Color Moccasin { get; private set; } = FromARGB(255, 255, 228, 181);
        public static C1Color NavajoWhite { get; private set; } = FromARGB(255, 255, 222, 173);
        public static C1Color Navy { get; private set; } = FromARGB(255, 0, 0, 128);
        public static C1Color OldLace { get; private set; } = FromARGB(255, 253, 245, 230);
        public static C1Color Olive { get; private set; } = FromARGB(255, 128, 128, 0);
        public static C1Color OliveDrab { get; private set; } = FromARGB(255, 107, 142, 35);
        public static C1Color Orange { get; private set; } = FromARGB(255, 255, 165, 0);
        public static C1Color OrangeRed { get; private set; } = FromARGB(255, 255, 69, 0);
        public static C1Color Orchid { get; private set; } = FromARGB(255, 218, 112, 214);
        public static C1Color PaleGoldenRod { get; private set; } = FromARGB(255, 238, 232, 170);
        public static C1Color PaleGreen { get; private set; } = FromARGB(255, 152, 251, 152);
        public static C1Color PaleTurquoise { get; private set; } = FromARGB(255, 175, 238, 238);
        public static C1Color PaleVioletRed { get; private set; } = FromARGB(255, 219, 112, 147);
        public static C1Color PapayaWhip { get; private set; } = FromARGB(255, 255, 239, 213);
        public static C1Color PeachPuff { get; private set; } = FromARGB(255, 255, 218, 185);
        public static C1Color Peru { get; private set; } = FromARGB(255, 205, 133, 63);
        public static C1Color Pink { get; private set; } = FromARGB(255, 255, 192, 203);
        public static C1Color Plum { get; private set; } = FromARGB(255, 221, 160, 221);
        public static C1Color PowderBlue { get; private set; } = FromARGB(255, 176, 224, 230);
        public static C1Color Purple { get; private set; } = FromARGB(255, 128, 0, 128);
        public static C1Color RebeccaPurple { get; private set; } = FromARGB(255, 102, 51, 153);
        public static C1Color Red { get; private set; } = FromARGB(255, 255, 0, 0);
        public static C1Color RosyBrown { get; private set; } = FromARGB(255, 188, 143, 143);
        public static C1Color RoyalBlue { get; private set; } = FromARGB(255, 65, 105, 225);
        public static C1Color SaddleBrown { get; private set; } = FromARGB(255, 139, 69, 19);
        public static C1Color Salmon { get; private set; } = FromARGB(255, 250, 128, 114);
        public static C1Color SandyBrown { get; private set; } = FromARGB(255, 244, 164, 96);
        public static C1Color SeaGreen { get; private set; } = FromARGB(255, 46, 139, 87);
        public static C1Color SeaShell { get; private set; } = FromARGB(255, 255, 245, 238);
        public static C1Color Sienna { get; private set; } = FromARGB(255, 160, 82, 45);
        public static C1Color Silver { get; private set; } = FromARGB(255, 192, 192, 192);
        public static C1Color SkyBlue { get; private set; } = FromARGB(255, 135, 206, 235);
        public static C1Color SlateBlue { get; private set; } = FromARGB(255, 106, 90, 205);
        public static C1Color SlateGray { get; private set; } = FromARGB(255, 112, 128, 144);
        public static C1Color SlateGrey { get; private set; } = FromARGB(255, 112, 128, 144);
        public static C1Color Snow { get; private set; } = FromARGB(255, 255, 250, 250);
        public static C1Color SpringGreen { get; private set; } = FromARGB(255, 0, 255, 127);
        public static C1Color SteelBlue { get; private set; } = FromARGB(255, 70, 130, 180);
        public static C1Color Tan { get; private set; } = FromARGB(255, 210, 180, 140);
        public static C1Color Teal { get; private set; } = FromARGB(255, 0, 128, 128);
        public static C1Color Thistle { get; private set; } = FromARGB(255, 216, 191, 216);
        public static C1Color Tomato { get; private set; } = FromARGB(255, 255, 99, 71);
        public static C1Color Turquoise { get; private set; } = FromARGB(255, 64, 224, 208);
        public static C1Color Violet { get; private set; } = FromARGB(255, 238, 130, 238);
        public static C1Color Wheat { get; private set; } = FromARGB(255, 245, 222, 179);
        public static C1Color White { get; private set; } = FromARGB(255, 255, 255, 255);
        public static C1Color WhiteSmoke { get; private set; } = FromARGB(255, 245, 245, 245);
        public static C1Color Yellow { get; private set; } = FromARGB(255, 255, 255, 0);
        /// <summary>
        /// Last predefined color; a new public static entry added to this list becomes reachable by
        /// name through TryParse with no further change, because the lookup enumerates properties
        /// by reflection.
        /// </summary>
        public static C1Color YellowGreen { get; private set; } = FromARGB(255, 154, 205, 50);
        #endregion

        #region ctors

        /// <summary>
        /// All public creation goes through FromARGB, Clone or TryParse, which call this
        /// constructor or the copy constructor below; because the parameters are bytes, every
        /// channel is already confined to 0-255 here.
        /// </summary>
        private C1Color(byte a, byte r, byte g, byte b)
        {
            A = a;
            R = r;
            G = g;
            B = b;
        }

        /// <summary>
        /// Copy constructor used by Clone; it copies the four channel bytes, so the clone equals
        /// the source under == while being a distinct reference.
        /// </summary>
        private C1Color(C1Color color)
        {
            A = color.A;
            R = color.R;
            G = color.G;
            B = color.B;
        }
        #endregion

        #region properties

        /// <summary>
        /// Alpha channel, where 0 is fully transparent and 255 opaque; ToString picks its format on
        /// whether this is 255. The private setters of the four channels are assigned only by the
        /// constructors in this class, which keeps instances unchanged once built.
        /// </summary>
        public byte A { get; private set; }
        public byte R { get; private set; }
        public byte G { get; private set; }
        public byte B { get; private set; }
        #endregion

        #region methods
        /// <summary>
        /// Creates a color from specified ARGB values.
        /// </summary>
        /// <param name="a">Specifies the transparency of the color.</param>
        /// <param name="r">Specifies the red value. The value can be 0-255.</param>
        /// <param name="g">Specifies the green value. The value can be 0-255.</param>
        /// <param name="b">Specifies the blue value. The value can be 0-255.</param>
        /// <returns>The new color.</returns>
        public static C1Color FromARGB(byte a, byte r, byte g, byte b)
        {
            // Always allocates a new instance, so two calls with identical arguments give objects
            // that are equal by value but not by reference.
            return new C1Color(a, r, g, b);
        }

        /// <summary>
        /// Converts a string into color.
        /// </summary>
        /// <param name="colorString">
        /// String in hexadecimal form "#AARRGGBB", "#RRGGBB" or "#RGB", in form "rgb(r,g,b)", "rgba(r,g,b,a)" or "hsl(h,s,l)"
        /// with values separated by commas, or color name.
        /// </param>
        /// <returns>The color represented by the string.</returns>
        public static implicit operator C1Color(string colorString)
        {
            // Because the conversion is implicit, assigning a string to a C1Color variable runs
            // the full TryParse logic, and an unrecognized string produces null instead of
            // throwing.
            return Parse(colorString);
        }

        /// <summary>
        /// Converts a string into color.
        /// </summary>
        /// <param name="c">
        /// String in hexadecimal form "#AARRGGBB", "#RRGGBB" or "#RGB", in form "rgb(r,g,b)", "rgba(r,g,b,a)" or "hsl(h,s,l)"
        /// with values separated by commas, or color name.
        /// </param>
        /// <returns>
        /// The color represented by the string.
        /// If the conversion failed, returns null.
        /// </returns>
        public static C1Color Parse(string c)
        {
            // The boolean result of TryParse is discarded; on failure TryParse has already set
            // color to null, which is what Parse then returns. For example, Parse("nocolor")
            // returns null, while Parse("#ff0000") returns opaque red.
            C1Color color;
            TryParse(c, out color);
            return color;
        }

        /// <summary>
        /// Converts a string into color.
        /// </summary>
        /// <param name="c">
        /// String in hexadecimal form "#AARRGGBB", "#RRGGBB" or "#RGB", in form "rgb(r,g,b)", "rgba(r,g,b,a)" or "hsl(h,s,l)"
        /// with values separated by commas, or color name.
        /// </param>
        /// <param name="color">The color represented by the string, or a null color if the conversion failed.</param>
        /// <returns>Boolean value indicating whether the conversion succeeded or failed.</returns>
        public static bool TryParse(string c, out C1Color color)
        {
            // Lower-casing first lets hex digits, function prefixes such as "RGB(" and color names
            // match regardless of case; a null input becomes the empty string, which matches no
            // branch and ends at the final failure return.
            c = c?.ToLower() ?? string.Empty;

            // The hex branch requires the string to start with '#' and every following character
            // to be a hex digit; "#" alone passes this test because the remainder is empty, then
            // fails the length checks below.
            if (c.IndexOf("#") == 0 && c.Skip(1).All(Uri.IsHexDigit))
            {
                // Lengths count the leading '#', so 4 means the short three-digit form. Each digit
                // is doubled before parsing: "#abc" becomes "aa", "bb" and "cc", giving red 170,
                // green 187 and blue 204, with alpha forced to 255.
                if(c.Length == 4)
                {
                    var r = byte.Parse(c.Substring(1, 1) + c.Substring(1, 1), NumberStyles.HexNumber);
                    var g = byte.Parse(c.Substring(2, 1) + c.Substring(2, 1), NumberStyles.HexNumber);
                    var b = byte.Parse(c.Substring(3, 1) + c.Substring(3, 1), NumberStyles.HexNumber);
                    color = new C1Color(255, r, g, b);
                    return true;
                }
                else if (c.Length == 7)
                {
                    // Six-digit form: two characters per channel starting at index 1, 3 and 5,
                    // with alpha fixed at 255; "#ff8000" gives red 255, green 128, blue 0.
                    var r = byte.Parse(c.Substring(1, 2), NumberStyles.HexNumber);
                    var g = byte.Parse(c.Substring(3, 2), NumberStyles.HexNumber);
                    var b = byte.Parse(c.Substring(5, 2), NumberStyles.HexNumber);
                    color = new C1Color(255, r, g, b);
                    return true;
                }
                else if (c.Length == 9)
                {
                    // Eight-digit form puts alpha first, as "#AARRGGBB", so "#80ff0000" is red
                    // with alpha 128.
                    var a = byte.Parse(c.Substring(1, 2), NumberStyles.HexNumber);
                    var r = byte.Parse(c.Substring(3, 2), NumberStyles.HexNumber);
                    var g = byte.Parse(c.Substring(5, 2), NumberStyles.HexNumber);
                    var b = byte.Parse(c.Substring(7, 2), NumberStyles.HexNumber);
                    color = new C1Color(a, r, g, b);
                    return true;
                }
                // Any other digit count, such as five or ten characters including '#', fails here
                // without trying the other branches.
                color = null;
                return false;
            }
            else if (c.IndexOf("rgb") == 0)
            {
                // This prefix test also accepts "rgba", since it only checks that the string
                // begins with "rgb"; both forms share one parser, and the number of values decides
                // whether alpha is present.
                var start = c.IndexOf('(');
                var end = c.IndexOf(')');
                if (start > -1 && end > -1)
                {
                    // Takes the text strictly between the first '(' and the first ')'; anything
                    // after the ')' is ignored.
                    var substring = c.Substring(start + 1, (end - (start + 1)));
                    // RemoveEmptyEntries drops empty pieces, so "rgb(1,,2,3)" yields the three
                    // values 1, 2 and 3.
                    var splittedValues = substring.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                    // At least three values are required; the first three must parse as integers
                    // and any further values as floating-point numbers, all with invariant culture
                    // so the decimal separator is '.'. These number styles allow surrounding
                    // spaces, so "rgb(10, 20, 30)" is accepted. If the test fails, control drops
                    // to the shared failure return at the end of the method.
                    if (splittedValues.Length > 2
                        && splittedValues.Take(3).All(v => int.TryParse(v, NumberStyles.Integer, CultureInfo.InvariantCulture, out _))
                        && splittedValues.Skip(3).All(v => double.TryParse(v, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out _)))
                    {
                        var r = int.Parse(splittedValues[0], CultureInfo.InvariantCulture.NumberFormat);
                        var g = int.Parse(splittedValues[1], CultureInfo.InvariantCulture.NumberFormat);
                        var b = int.Parse(splittedValues[2], CultureInfo.InvariantCulture.NumberFormat);
                        // Alpha in this form is a fraction where 1 means opaque; it defaults to 1
                        // when only three values are given, and values after the fourth are
                        // validated above but never used.
                        var a = splittedValues.Length > 3 ? double.Parse(splittedValues[3], CultureInfo.InvariantCulture.NumberFormat) : 1;
                        // The alpha fraction is scaled to a byte by truncation:
                        // "rgba(255,0,0,0.5)" gives 0.5 * 255 = 127.5, stored as alpha 127, and
                        // the default of 1 gives 255.
                        color = new C1Color((byte)(a * 255), (byte)r, (byte)g, (byte)b);
                        return true;
                    }
                }
            }
            else if (c.IndexOf("hsl") == 0)
            {
                // Same extraction as the rgb branch: the text between the first '(' and first ')',
                // split on commas with empty pieces dropped.
                var start = c.IndexOf('(');
                var end = c.IndexOf(')');
                if (start > -1 && end > -1)
                {
                    var substring = c.Substring(start + 1, (end - (start + 1)));
                    var splittedValues = substring.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                    // Only saturation and lightness may carry a trailing '%'; the hue at index 0
                    // must be a plain integer, so a hue written as "120deg" fails validation.
                    if (splittedValues.Length > 2
                        && splittedValues.Take(3).Select((v, i) => i == 0 ? v : v.TrimEnd('%')).All(v => int.TryParse(v, NumberStyles.Integer, CultureInfo.InvariantCulture, out _))
                        && splittedValues.Skip(3).All(v => double.TryParse(v, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out _)))
                    {
                        // Hue is read in degrees and divided by 360 to become a fraction of a full
                        // turn: 120 becomes about 0.333, and 360 becomes 1.0.
                        var h = int.Parse(splittedValues[0], CultureInfo.InvariantCulture.NumberFormat) / 360d;
                        // With a percent sign the number is divided by 100, so "100%" becomes 1.0
                        // and "50%" becomes 0.5; without one the integer is passed through
                        // unscaled, so a bare "1" already means full saturation.
                        var s = splittedValues[1].EndsWith("%") ? int.Parse(splittedValues[1].TrimEnd('%'), CultureInfo.InvariantCulture.NumberFormat) / 100d
                            : int.Parse(splittedValues[1], CultureInfo.InvariantCulture.NumberFormat);
                        // Lightness follows the same rule as saturation: "50%" becomes 0.5, while
                        // a bare "1" stays 1.
                        var l = splittedValues[2].EndsWith("%") ? int.Parse(splittedValues[2].TrimEnd('%'), CultureInfo.InvariantCulture.NumberFormat) / 100d
                            : int.Parse(splittedValues[2], CultureInfo.InvariantCulture.NumberFormat);
                        // The optional fourth value is a fractional alpha exactly as in the rgb
                        // branch, defaulting to 1 for opaque.
                        var a = splittedValues.Length > 3 ? double.Parse(splittedValues[3], CultureInfo.InvariantCulture.NumberFormat) : 1;
                        double r, g, b;
                        // ColorEx.FromHSL receives hue, saturation and lightness as fractions and
                        // hands the channels back through out parameters.
                        ColorEx.FromHSL(h, s, l, out r, out g, out b);
                        // The returned channels are multiplied by 255 and truncated to bytes, so
                        // the code treats them as fractions where 1.0 maps to 255; alpha is scaled
                        // the same way, so "hsl(0,100%,50%,0.5)" gets alpha 127.
                        color = new C1Color((byte)(a * 255), (byte)(r * 255), (byte)(g * 255), (byte)(b * 255));
                        return true;
                    }
                }
            }
            else
            {
                //check named color
                var properties = typeof(C1Color).GetProperties();
                // Scans the public properties of the class and compares each lower-cased name with
                // the already lower-cased input, so "CornflowerBlue", "cornflowerblue" and
                // "CORNFLOWERBLUE" all resolve to the same property; the loop returns at the first
                // match.
                foreach (var p in properties)
                {
                    if (p.ReflectedType != typeof(C1Color)) continue;
                    if (p.Name.ToLower() == c)
                    {
                        // GetValue is called with a null target, which reads a static property;
                        // the result is the shared predefined instance, not a copy.
                        color = (C1Color)p.GetValue(null);
                        return true;
                    }
                }
            }
            // Shared failure exit for the rgb and hsl branches when their parentheses or values
            // don't validate, and for names that match no property.
            color = null;
            return false;
        }

        /// <summary>
        /// Returns a String that represents the current object.
        /// </summary>
        /// <returns>String that represents the current object.</returns>
        public override string ToString()
        {
            // Opaque colors are written without alpha; any other alpha value switches to the
            // four-value rgba form.
            if(A != 255)
            {
                // Alpha is written as a fraction with invariant culture, so the separator is '.';
                // the custom format "#.0" keeps one decimal and drops a leading zero, so alpha 128
                // (128/255 ≈ 0.502) prints as ".5", giving "rgba(r,g,b,.5)", and alpha 0 prints as
                // ".0".
                return String.Format(CultureInfo.InvariantCulture, "rgba({0},{1},{2},{3:#.0})", R, G, B, A / 255d);
            }
            // Only integer byte values are formatted here, so culture does not change the result;
            // opaque red prints as "rgb(255,0,0)".
            return String.Format("rgb({0},{1},{2})", R, G, B);
        }

        /// <summary>
        /// Determines whether this instance is equal to the specified object.
        /// </summary>
        /// <param name="o">The object to compare to this instance.</param>
        /// <returns>true if value is a Color with the same ARGB values as this instance; otherwise, false.</returns>
        public override bool Equals(object o)
        {
            // The pattern match rejects null and any object that is not a C1Color, returning false
            // for both.
            if(o is C1Color c)
            {
                return c.R == R && c.G == G && c.B == B && c.A == A;
            }
            return false;
        }

        /// <summary>
        /// Computes the hash code for this object.
        /// </summary>
        /// <returns>The hash code for this object.</returns>
        public override int GetHashCode()
        {
            // Combines the four channel bytes with XOR, and a byte's hash code is its own value;
            // equal colors always get equal hashes, as Equals requires. For opaque black the
            // channels 0, 0, 0 and 255 give 255.
            return R.GetHashCode() ^ G.GetHashCode() ^ B.GetHashCode() ^ A.GetHashCode();
        }
        /// <summary>
        /// Clones the C1Color object.
        /// </summary>
        /// <returns>A clone of current C1Color object.</returns>
        public object Clone()
        {
            // Returns a new instance with the same channels; since instances are not changed after
            // construction, the copy is equal to the source under Equals and ==. The result is
            // typed as object to satisfy ICloneable, so callers must cast it.
            return new C1Color(this);
        }
        #endregion

        /// <summary>
        /// Compare two colors, return true when two colors are equal
        /// </summary>
        /// <param name="color1">color 1</param>
        /// <param name="color2">color 2</param>
        /// <returns>True when two colors are equal</returns>
        public static bool operator ==(C1Color color1, C1Color color2)
        {
            // The casts to object force a reference comparison; using == on C1Color operands here
            // would call this operator again and recurse. This first check also makes two null
            // references compare equal.
            if ((object)color1 == (object)color2)
            {
                return true;
            }

            // Ensure that neither color is null
            if ((object)color1 == null || (object)color2 == null)
            {
                return false;
            }

            // Same four-channel comparison as Equals, so == and Equals agree for any two non-null
            // colors.
            return color1.R == color2.R && color1.G == color2.G && color1.B == color2.B && color1.A == color2.A;
        }

        /// <summary>
        /// Compare two colors, return false when two colors are equal
        /// </summary>
        /// <param name="color1">color 1</param>
        /// <param name="color2">color 2</param>
        /// <returns>False when two colors are equal</returns>
        public static bool operator !=(C1Color color1, C1Color color2)
        {
            // Defined as the negation of ==, so null handling and the channel comparison stay in
            // one place.
            return !(color1 == color2);
        }
    }

}
