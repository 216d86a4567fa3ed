/*
 * Unit tests pinning down how the style types turn CSS text into typed values and back. C1Style
 * parses a declaration string into typed properties and keeps the raw text per attribute. It
 * serialises in assignment order, with a semicolon after each declaration. The other tests cover
 * the value types it relies on: colours, lengths, grid spans, corner radii and thicknesses,
 * checked for parsing, formatting, rejection and value equality. One test changes shared state,
 * the current culture, and restores it in a finally block.
 */
using System.Collections.Generic;
using System.Globalization;
using C1.Blazor.Core;
using Xunit;

namespace C1.Blazor.Tests
{
    public class StyleTests
    {
        [Fact]
        public void Style_ParsesTypedPropertiesAndFormatsBack()
        {
            // The string converts implicitly, and "Width" fills the Width property, so attribute
            // names match regardless of case.
            C1Style style = "Width: 10px; margin: 1px 2px; border-width: 1px 2px 3px 4px; border-radius: 4px; display: inline-grid; grid-row: 2 / span 3";

            Assert.Equal(new C1StyleLength(10), style.Width);
            // C1Thickness takes left, top, right, bottom: CSS "1px 2px" means top/bottom 1 and
            // left/right 2, hence (2, 1, 2, 1).
            Assert.Equal(new C1Thickness(2, 1, 2, 1), style.Margin);
            // The four-value CSS order is top, right, bottom, left, so 1 2 3 4 becomes left 4, top
            // 1, right 2, bottom 3.
            Assert.Equal(new C1Thickness(4, 1, 2, 3), style.BorderWidth);
            Assert.True(style.BorderRadius.Value.IsUniform && style.BorderRadius.Value.IsCircle);
            Assert.Equal(new C1StyleLength(4), style.BorderRadius.Value.TopLeft.Horizontal);
            Assert.Equal(C1StyleDisplay.InlineGrid, style.Display);
            Assert.Equal(new C1StyleGridSpan(2, 3), style.GridRow);
            // The indexer returns the attribute text as written, not a reformatted thickness.
            Assert.Equal("1px 2px", style["margin"]);
            Assert.Null(style.Height);
            C1Style stacked = "z-index:auto;background-image:url(https://example.org/a.png)";
            // "auto" has no numeric z-index, so the typed property is null while the declaration
            // stays stored.
            Assert.Null(stacked.ZIndex);
            // Serialisation emits the stored text, keeping the colon inside the URL value intact.
            Assert.Equal("z-index:auto;background-image:url(https://example.org/a.png);", stacked.ToString());

            var built = new C1Style { Padding = new C1Thickness(4), BorderWidth = new C1Thickness(1, 2, 3, 4), Position = C1StylePosition.Sticky, ZIndex = 2 };
            // A uniform thickness collapses to one value, the four-sided one is written top,
            // right, bottom, left, and declarations follow initializer order.
            Assert.Equal("padding:4px;border-width:2px 3px 4px 1px;position:sticky;z-index:2;", built.ToString());
        }

        [Fact]
        public void Style_EqualsClonesAndRemovesValues()
        {
            var style = new C1Style { BackgroundColor = C1Color.Red, Width = 5 };
            var clone = (C1Style)style.Clone();

            Assert.NotSame(style, clone);
            Assert.Equal(style, clone);
            // The parsed text lists width first, so equality ignores declaration order and
            // compares colours by channel values.
            Assert.Equal(style, C1Style.Parse("width:5px;background-color:rgb(255,0,0)"));
            // The HashSet lookup needs GetHashCode to agree with this order-independent equality.
            Assert.Contains(C1Style.Parse("width:5px;background-color:rgb(255,0,0)"), new HashSet<C1Style> { style });
            clone.Width = 6;
            Assert.NotEqual(style, clone);
            // The clone owns its values: changing it leaves the original's width at 5.
            Assert.Equal(new C1StyleLength(5), style.Width);

            style.Width = null;
            // Assigning null through the indexer removes the attribute, as setting a typed
            // property to null does.
            style["background-color"] = null;
            Assert.True(style.IsEmpty);
        }

        [Fact]
        public void Style_AllowRepeatedAttributesKeepsEveryDeclaration()
        {
            // Initializers run in order, so the flag is already set when both position assignments
            // are recorded.
            var repeated = new C1Style { AllowRepeatedAttributes = true, ["position"] = "-webkit-sticky", Position = C1StylePosition.Sticky };
            var single = new C1Style { ["position"] = "-webkit-sticky", Position = C1StylePosition.Sticky };

            Assert.Equal("position:-webkit-sticky;position:sticky;", repeated.ToString());
            // Without the flag, the later assignment replaces the earlier one.
            Assert.Equal("position:sticky;", single.ToString());
        }

        [Theory]
        [InlineData("#F00", 255, 255, 0, 0)]
        [InlineData("#102030", 255, 16, 32, 48)]
        [InlineData("#80102030", 128, 16, 32, 48)]
        [InlineData("rgb(1,2,3)", 255, 1, 2, 3)]
        [InlineData("rgba(1,2,3,0.5)", 127, 1, 2, 3)]
        [InlineData("hsl(120,100%,50%)", 255, 0, 255, 0)]
        [InlineData("CornflowerBlue", 255, 100, 149, 237)]
        public void Color_ParsesEveryForm(string text, int a, int r, int g, int b)
        {
            Assert.True(C1Color.TryParse(text, out var color));
            Assert.Equal((a, r, g, b), (color.A, color.R, color.G, color.B));
        }

        [Fact]
        public void Color_FormatsComparesAndRejects()
        {
            Assert.Equal("rgb(255,0,0)", C1Color.Parse("red").ToString());
            // Alpha 128/255 ≈ 0.502 is written as .5, with no leading zero.
            Assert.Equal("rgba(1,2,3,.5)", C1Color.FromARGB(128, 1, 2, 3).ToString());
            Assert.True(C1Color.Parse("#FF0000") == C1Color.Red);
            Assert.True(C1Color.Red != C1Color.Parse("#FE0000"));
            Assert.False(C1Color.Red == null);
            // A five-digit hex is rejected, and the out value is null on failure.
            Assert.False(C1Color.TryParse("#12345", out var bad));
            Assert.Null(bad);
            Assert.False(C1Color.TryParse("#zzzzzz", out bad));
            Assert.Null(bad);
            // Parse returns null for an unknown name instead of throwing.
            Assert.Null(C1Color.Parse("nocolour"));
        }

        [Theory]
        [InlineData("12.5em", 12.5, C1StyleLengthUnit.EM, C1StyleLengthKind.Length)]
        [InlineData("50%", 50, C1StyleLengthUnit.PERCENTAGE, C1StyleLengthKind.Length)]
        [InlineData("7", 7, C1StyleLengthUnit.PX, C1StyleLengthKind.Length)]
        [InlineData("-3px", -3, C1StyleLengthUnit.PX, C1StyleLengthKind.Length)]
        [InlineData("auto", 1, C1StyleLengthUnit.PX, C1StyleLengthKind.Auto)]
        [InlineData("max-content", 1, C1StyleLengthUnit.PX, C1StyleLengthKind.MaxContent)]
        public void StyleLength_Parses(string text, double value, C1StyleLengthUnit unit, C1StyleLengthKind kind)
        {
            var length = C1StyleLength.Parse(text).Value;
            Assert.Equal((value, unit, kind), (length.Value, length.Unit, length.Kind));
        }

        [Fact]
        public void StyleLength_FormatsAndRejects()
        {
            Assert.Equal("1.5rem", new C1StyleLength(1.5, C1StyleLengthUnit.REM).ToString());
            Assert.Equal("100%", C1StyleLength.FitParent.ToString());
            // Zero is written without a unit, whatever the unit.
            Assert.Equal("0", new C1StyleLength(0, C1StyleLengthUnit.EM).ToString());
            Assert.Equal("min-content", C1StyleLength.MinContent.ToString());
            Assert.Null(C1StyleLength.Parse("wide"));
            Assert.Null(C1StyleLength.Parse(" "));
            Assert.True(new C1StyleLength(2) == "2px");
            // Unlike Parse, the explicit conversion falls back to Auto for unreadable text.
            Assert.Equal(C1StyleLength.Auto, (C1StyleLength)"wide");
        }

        [Fact]
        public void StyleLength_ParsesFractionsWhateverTheCulture()
        {
            var culture = CultureInfo.CurrentCulture;
            // German culture uses a comma as decimal separator, so this checks that "12.5" is
            // still read with a period.
            CultureInfo.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                Assert.Equal(new C1StyleLength(12.5, C1StyleLengthUnit.EM), C1StyleLength.Parse("12.5em"));
            }
            finally
            {
                CultureInfo.CurrentCulture = culture;
            }
        }

        [Fact]
        public void GridSpan_ParsesSpanAndEndLineForms()
        {
            Assert.Equal(new C1StyleGridSpan(2, 3), C1StyleGridSpan.Parse("2 / span 3"));
            // An end-line form becomes a span: 5 − 2 = 3.
            Assert.Equal(new C1StyleGridSpan(2, 3), C1StyleGridSpan.Parse("2 / 5"));
            // A lone start line means a span of 1.
            Assert.Equal(new C1StyleGridSpan(4, 1), (C1StyleGridSpan)"4");
            Assert.Null(C1StyleGridSpan.Parse("x / 5"));
            Assert.Equal("2 / span 3", new C1StyleGridSpan(2, 3).ToString());
            Assert.Equal("4", ((C1StyleGridSpan)4).ToString());
        }

        [Fact]
        public void CornerRadiusAndThickness_CompareByValue()
        {
            C1CornerRadius uniform = 4;
            var elliptic = new C1CornerRadius(new C1CornerValue(10, 5));
            var mixed = new C1CornerRadius(2, 8, 2, 8);

            Assert.True(uniform.IsUniform && uniform.IsCircle && uniform.IsAbsolute && !uniform.IsZero);
            // Horizontal 10 and vertical 5 give every corner the same ellipse: uniform but not
            // circular.
            Assert.True(elliptic.IsUniform && !elliptic.IsCircle);
            // Corners differ, yet each has equal radii on both axes, so IsCircle holds without
            // IsUniform.
            Assert.True(!mixed.IsUniform && mixed.IsCircle);
            Assert.True(((C1CornerRadius)0).IsZero);
            Assert.Equal(new C1CornerRadius(new C1StyleLength(4)), uniform);
            // Em-based radii are relative, so not absolute.
            Assert.False(new C1CornerRadius(new C1CornerValue(new C1StyleLength(4, C1StyleLengthUnit.EM))).IsAbsolute);

            Assert.True(new C1Thickness(3).IsUniform);
            Assert.False(new C1Thickness(1, 2, 1, 2).IsUniform);
            Assert.True(new C1Thickness(1, 2, 3, 4) == new C1Thickness(1, 2, 3, 4));
            Assert.True(new C1Thickness(1, 2, 3, 4) != new C1Thickness(4, 3, 2, 1));
            Assert.Equal(new C1Thickness(3).GetHashCode(), new C1Thickness(3).GetHashCode());
        }
    }
}
