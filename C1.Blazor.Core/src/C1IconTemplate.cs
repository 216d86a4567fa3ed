/*
 * Exposes a catalog of icon templates: each public property takes a C1Style and returns a
 * RenderFragment that emits one icon component with that style, a fixed shape and a view box. Most
 * shapes are path-data string constants paired with a view-box rectangle and passed through
 * CreatePathIcon, which emits a C1PathIcon. Star5 instead computes five polygon vertices and emits
 * a C1PolygonIcon. The templates hold no per-call state, so the same property can be invoked with
 * different styles, and each call yields an independent fragment.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using System;

namespace C1.Blazor.Core
{
    public class C1IconTemplate
    {
        /// <summary>
        /// Path data for the non-triangle icons, passed unchanged as the C1PathIcon Data attribute.
        /// Each string's coordinates are drawn in the space of the matching *_VIEWBOX field below,
        /// so a path and its box must be changed together.
        /// </summary>
        private const string CLOSE_PATH = "M14.53 4.53l-1.06-1.06L9 7.94 4.53 3.47 3.47 4.53 7.94 9l-4.47 4.47 1.06 1.06L9 10.06l4.47 4.47 1.06-1.06L10.06 9z";
        private const string EDIT_PATH = "M1.5117188,9.0410156 L1.03125,10.96875 L2.9589844,10.488281 C2.9199219,10.308594 2.8564453,10.138672 2.7685547,9.9785156 C2.6806641,9.8183594 2.5742188,9.6757813 2.4492188,9.5507813 C2.3242188,9.4257813 2.1816406,9.3193359 2.0214844,9.2314453 C1.861328,9.1435547 1.6914061,9.0800781 1.5117188,9.0410156 z M8.25,2.0332031 L1.9101563,8.3671875 C2.3242188,8.5039063 2.6806641,8.7216797 2.9794922,9.0205078 C3.2783201,9.3193359 3.4960935,9.6757813 3.6328125,10.089844 L9.9667969,3.75 z M10.03125,0.75 C9.8828125,0.75 9.7529297,0.77050781 9.6416016,0.81152344 C9.5302734,0.85253906 9.4267578,0.90820313 9.3310547,0.97851563 C9.2353516,1.0488281 9.1445313,1.1289063 9.0585938,1.21875 C8.9726563,1.3085938 8.8808594,1.4023438 8.7832031,1.5 L10.5,3.2167969 C10.597656,3.1191406 10.691406,3.0273438 10.78125,2.9414063 C10.871094,2.8554688 10.951172,2.7646484 11.021484,2.6689453 C11.091797,2.5732422 11.147461,2.4697266 11.188477,2.3583984 C11.229492,2.2470703 11.25,2.1171875 11.25,1.96875 C11.25,1.8007813 11.217773,1.6435547 11.15332,1.4970703 C11.088867,1.3505859 11.000977,1.2216797 10.889648,1.1103516 C10.77832,0.99902344 10.649414,0.91113281 10.50293,0.84667969 C10.356445,0.78222656 10.199219,0.75 10.03125,0.75 z M10.037109,0 C10.306641,0 10.560547,0.051757813 10.798828,0.15527344 C11.037109,0.25878906 11.245117,0.39941406 11.422852,0.57714844 C11.600586,0.75488281 11.741211,0.96289063 11.844727,1.2011719 C11.948242,1.4394531 12,1.6933594 12,1.9628906 C12,2.2207031 11.951172,2.4707031 11.853516,2.7128906 C11.755859,2.9550781 11.613281,3.1699219 11.425781,3.3574219 L3.7089844,11.074219 L0,12 L0.92578125,8.2910156 L8.6425781,0.57421875 C8.8300781,0.38671875 9.0449219,0.24414063 9.2871094,0.14648438 C9.5292969,0.048828125 9.7792969,0 10.037109,0 z";
        private const string ASTERISK_PATH = "M5.625,0 L6.375,0 L6.375,5.3496094 L11.009766,2.671875 L11.384766,3.328125 L6.75,6 L11.384766,8.671875 L11.009766,9.328125 L6.375,6.6503906 L6.375,12 L5.625,12 L5.625,6.6503906 L0.99023438,9.328125 L0.61523438,8.671875 L5.25,6 L0.61523438,3.328125 L0.99023438,2.671875 L5.625,5.3496094 z";
        private const string ARROW_UP_PATH = "M6,0.03515625 L11.513672,5.5488281 10.986328,6.0761719 6.375,1.4648438 6.375,13.249968 5.625,13.249968 5.625,1.4648438 1.0136719,6.0761719 0.48632821,5.5488281 z";
        private const string ARROW_DOWN_PATH = "M5.8200994,0.03191798 L5.9252143,11.817633 10.495504,7.1649453 11.027561,7.6876123 5.5629587,13.250737 0,7.7859656 0.52265072,7.2538917 5.1751995,11.824322 5.0700846,0.038607212 z";
        private const string CHEVRON_UP_PATH = "M6,2.4667969 L11.982422,8.4550781 L11.455078,8.9824219 L6,3.5332031 L0.54492182,8.9824219 L0.017578125,8.4550781 z";
        private const string CHEVRON_DOWN_PATH = "M0.63867193,2.7363281 L6,8.0976563 L11.361328,2.7363281 L11.888672,3.2636719 L6,9.1523438 L0.11132813,3.2636719 z";
        private const string CHEVRON_LEFT_PATH = "M8.4550781,0.017578125 L8.9824219,0.54492182 L3.5332031,6 L8.9824219,11.455078 L8.4550781,11.982422 L2.4667969,6 z";
        private const string CHEVRON_RIGHT_PATH = "M3.5449219,0.017578125 L9.5332031,6 L3.5449219,11.982422 L3.0175781,11.455078 L8.4667969,6 L3.0175781,0.54492182 z";
        /// <summary>
        /// The eight compass-direction triangles from here through TRIANGLE_NORTH_WEST_PATH are all
        /// drawn inside the shared 130x130 TRIANGLE_VIEWBOX.
        /// </summary>
        private const string TRIANGLE_NORTH_PATH = "M15,100 L115,100 L65,15 z";
        private const string TRIANGLE_NORTH_EAST_PATH = "M12.59262,47.1967l70.71068,70.71068l24.74873,-95.45942l-95.45941,24.74874z";
        private const string TRIANGLE_EAST_PATH = "M30,15 L115,65 30,115 z";
        private const string TRIANGLE_SOUTH_EAST_PATH = "M83.3033,14.44797l-70.71068,70.71068l95.45942,24.74873l-24.74874,-95.45941z";
        private const string TRIANGLE_SOUTH_PATH = "M15,30 L65,115 L115,30 z";
        private const string TRIANGLE_SOUTH_WEST_PATH = "M120.05203,84.15865l-70.71068,-70.71068l-24.74873,95.45941l95.45941,-24.74873z";
        private const string TRIANGLE_WEST_PATH = "M100,15 L100,115 L15,65 z";
        private const string TRIANGLE_NORTH_WEST_PATH = "M47.34135,117.90738l70.71068,-70.71069l-95.45942,-24.74873l24.74874,95.45941z";
        /// <summary>
        /// The eight triangles from here through TRIANGLE_LEFT_UP_PATH use the larger shared
        /// 500x500 TRIANGLE_RECT_VIEWBOX, so their coordinates are on a different scale from the
        /// compass set above.
        /// </summary>
        private const string TRIANGLE_UP_PATH = "M250.58392,118.58291l212.83914,212.83914l-425.68183,-0.00354l212.84269,-212.83561l0,0.00001z";
        private const string TRIANGLE_RIGHT_UP_PATH = "M401.5,99.505l0,301l-301.00001,-301.00501l301.00001,0.00501z";
        private const string TRIANGLE_RIGHT_PATH = "M379.00174,250.00427l-212.83914,212.83914l0.00354,-425.68183l212.83561,212.84269l-0.00001,0z";
        private const string TRIANGLE_RIGHT_DOWN_PATH = "M401.4975,400.5025l-301,0l301.00501,-301.00001l-0.00501,301.00001z";
        private const string TRIANGLE_DOWN_PATH = "M250.58039,382.42209l-212.83914,-212.83914l425.68183,0.00354l-212.84269,212.83561l0,-0.00001z";
        private const string TRIANGLE_LEFT_DOWN_PATH = "M100.5,400.5l0,-301l301.00001,301.00501l-301.00001,-0.00501z";
        private const string TRIANGLE_LEFT_PATH = "M119.16263,250.00073l212.83914,-212.83914l-0.00354,425.68183l-212.83561,-212.84269l0.00001,0z";
        private const string TRIANGLE_LEFT_UP_PATH = "M100.5025,99.5025l301,0l-301.00501,301.00001l0.00501,-301.00001z";
        /// <summary>
        /// Shared builder for every path icon. It captures path, style and viewBox in a closure and
        /// returns a fragment that emits one C1PathIcon with three attributes. Nothing is rendered
        /// until Blazor invokes the returned delegate.
        /// </summary>
        private static RenderFragment CreatePathIcon(string path, C1Style style, C1Rect? viewBox = null) =>
            builder =>
            {
                // The sequence numbers 0 to 3 are fixed literals, as Blazor's render-tree diffing
                // expects, so repeated renders can match the component and its attributes position
                // by position.
                builder.OpenComponent<C1PathIcon>(0);
                builder.AddAttribute(1, "Style", style);
                // When no box is supplied, C1Rect.Empty is passed, which has infinite coordinates
                // and negative-infinite size rather than zeros. Every property in this class
                // passes an explicit box.
                builder.AddAttribute(2, "ViewBox", viewBox ?? C1Rect.Empty);
                // The path string is passed as-is. CreatePathIcon performs no parsing or
                // validation of it.
                builder.AddAttribute(3, "Data", path);
                builder.CloseComponent();
            };

        /// <summary>
        /// View boxes keyed to the paths above. These fields are read each time a template runs,
        /// not when the properties are initialized, so a change to one would affect later renders.
        /// </summary>
        private static C1Rect CLOSE_VIEWBOX = new C1Rect(0, 0, 18, 18);
        private static C1Rect EDIT_VIEWBOX = new C1Rect(0, 0, 12, 12);
        /// <summary>
        /// Some boxes start at a non-zero origin and have fractional sizes. The visible region is
        /// then exactly that rectangle, not one anchored at 0,0.
        /// </summary>
        private static C1Rect ASTERISK_VIEWBOX = new C1Rect(0.615234315395355224609375, 0, 10.76953125, 12);
        private static C1Rect ARROW_UP_VIEWBOX = new C1Rect(0.48632821440696716308593750, 0.0351562537252902984619140625, 11.02734375, 13.2148113250732421875);
        private static C1Rect ARROW_DOWN_VIEWBOX = new C1Rect(0, 0.031917978078126907348632812500, 11.02756118774414, 13.21881961822509765625);
        private static C1Rect CHEVRON_UP_VIEWBOX = new C1Rect(0.0175781268626451492309570312500, 2.466796875, 11.96484375, 6.515625);
        private static C1Rect CHEVRON_DOWN_VIEWBOX = new C1Rect(0.11132813, 2.7363281, 11.77734387, 6.4160157);
        private static C1Rect CHEVRON_LEFT_VIEWBOX = new C1Rect(2.466796875, 0.01757812686264514923095703125, 6.515625, 11.96484375);
        private static C1Rect CHEVRON_RIGHT_VIEWBOX = new C1Rect(3.0175781250000000000000000000, 0.01757812686264514923095703125, 6.515625, 11.96484375);
        /// <summary>
        /// Shared by all eight compass-direction triangles.
        /// </summary>
        private static C1Rect TRIANGLE_VIEWBOX = new C1Rect(0, 0, 130, 130);
        /// <summary>
        /// Shared by all eight Up, Right, Down and Left triangle variants.
        /// </summary>
        private static C1Rect TRIANGLE_RECT_VIEWBOX = new C1Rect(0, 0, 500, 500);

        /// <summary>
        /// Each template is a RenderFragment&lt;C1Style&gt;, a delegate from a style to a fragment.
        /// Callers invoke it, for example C1IconTemplate.Close(style), and render the result. The
        /// setter is private, so only this class can replace a template.
        /// </summary>
        public static RenderFragment<C1Style> Close { get; private set; } = new RenderFragment<C1Style>((style) => CreatePathIcon(CLOSE_PATH, style, CLOSE_VIEWBOX));
        public static RenderFragment<C1Style> Edit { get; private set; } = new RenderFragment<C1Style>((style) => CreatePathIcon(EDIT_PATH, style, EDIT_VIEWBOX));
        public static RenderFragment<C1Style> Asterisk { get; private set; } = new RenderFragment<C1Style>((style) => CreatePathIcon(ASTERISK_PATH, style, ASTERISK_VIEWBOX));
        public static RenderFragment<C1Style> ArrowUp { get; private set; } = new RenderFragment<C1Style>((style) => CreatePathIcon(ARROW_UP_PATH, style, ARROW_UP_VIEWBOX));
        public static RenderFragment<C1Style> ArrowDown { get; private set; } = new RenderFragment<C1Style>((style) => CreatePathIcon(ARROW_DOWN_PATH, style, ARROW_DOWN_VIEWBOX));
        public static RenderFragment<C1Style> ChevronUp { get; private set; } = new RenderFragment<C1Style>((style) => CreatePathIcon(CHEVRON_UP_PATH, style, CHEVRON_UP_VIEWBOX));
        public static RenderFragment<C1Style> ChevronDown { get; private set; } = new RenderFragment<C1Style>((style) => CreatePathIcon(CHEVRON_DOWN_PATH, style, CHEVRON_DOWN_VIEWBOX));
        public static RenderFragment<C1Style> ChevronLeft { get; private set; } = new RenderFragment<C1Style>((style) => CreatePathIcon(CHEVRON_LEFT_PATH, style, CHEVRON_LEFT_VIEWBOX));
        public static RenderFragment<C1Style> ChevronRight { get; private set; } = new RenderFragment<C1Style>((style) => CreatePathIcon(CHEVRON_RIGHT_PATH, style, CHEVRON_RIGHT_VIEWBOX));
        /// <summary>
        /// The triangle templates differ only in their path constant and in which of the two shared
        /// triangle boxes they use.
        /// </summary>
        public static RenderFragment<C1Style> TriangleNorth { get; private set; } = new RenderFragment<C1Style>((style) => CreatePathIcon(TRIANGLE_NORTH_PATH, style, TRIANGLE_VIEWBOX));
        public static RenderFragment<C1Style> TriangleNorthEast { get; private set; } = new RenderFragment<C1Style>((style) => CreatePathIcon(TRIANGLE_NORTH_EAST_PATH, style, TRIANGLE_VIEWBOX));
        public static RenderFragment<C1Style> TriangleEast { get; private set; } = new RenderFragment<C1Style>((style) => CreatePathIcon(TRIANGLE_EAST_PATH, style, TRIANGLE_VIEWBOX));
        public static RenderFragment<C1Style> TriangleSouthEast { get; private set; } = new RenderFragment<C1Style>((style) => CreatePathIcon(TRIANGLE_SOUTH_EAST_PATH, style, TRIANGLE_VIEWBOX));
        public static RenderFragment<C1Style> TriangleSouth { get; private set; } = new RenderFragment<C1Style>((style) => CreatePathIcon(TRIANGLE_SOUTH_PATH, style, TRIANGLE_VIEWBOX));
        public static RenderFragment<C1Style> TriangleSouthWest { get; private set; } = new RenderFragment<C1Style>((style) => CreatePathIcon(TRIANGLE_SOUTH_WEST_PATH, style, TRIANGLE_VIEWBOX));
        public static RenderFragment<C1Style> TriangleWest { get; private set; } = new RenderFragment<C1Style>((style) => CreatePathIcon(TRIANGLE_WEST_PATH, style, TRIANGLE_VIEWBOX));
        public static RenderFragment<C1Style> TriangleNorthWest { get; private set; } = new RenderFragment<C1Style>((style) => CreatePathIcon(TRIANGLE_NORTH_WEST_PATH, style, TRIANGLE_VIEWBOX));
        public static RenderFragment<C1Style> TriangleUp { get; private set; } = new RenderFragment<C1Style>((style) => CreatePathIcon(TRIANGLE_UP_PATH, style, TRIANGLE_RECT_VIEWBOX));
        public static RenderFragment<C1Style> TriangleRightUp { get; private set; } = new RenderFragment<C1Style>((style) => CreatePathIcon(TRIANGLE_RIGHT_UP_PATH, style, TRIANGLE_RECT_VIEWBOX));
        public static RenderFragment<C1Style> TriangleRight { get; private set; } = new RenderFragment<C1Style>((style) => CreatePathIcon(TRIANGLE_RIGHT_PATH, style, TRIANGLE_RECT_VIEWBOX));
        public static RenderFragment<C1Style> TriangleRightDown { get; private set; } = new RenderFragment<C1Style>((style) => CreatePathIcon(TRIANGLE_RIGHT_DOWN_PATH, style, TRIANGLE_RECT_VIEWBOX));
        public static RenderFragment<C1Style> TriangleDown { get; private set; } = new RenderFragment<C1Style>((style) => CreatePathIcon(TRIANGLE_DOWN_PATH, style, TRIANGLE_RECT_VIEWBOX));
        public static RenderFragment<C1Style> TriangleLeftDown { get; private set; } = new RenderFragment<C1Style>((style) => CreatePathIcon(TRIANGLE_LEFT_DOWN_PATH, style, TRIANGLE_RECT_VIEWBOX));
        public static RenderFragment<C1Style> TriangleLeft { get; private set; } = new RenderFragment<C1Style>((style) => CreatePathIcon(TRIANGLE_LEFT_PATH, style, TRIANGLE_RECT_VIEWBOX));
        public static RenderFragment<C1Style> TriangleLeftUp { get; private set; } = new RenderFragment<C1Style>((style) => CreatePathIcon(TRIANGLE_LEFT_UP_PATH, style, TRIANGLE_RECT_VIEWBOX));

        /// <summary>
        /// Builds a five-pointed star as a closed polygon. Vertices are computed each time the
        /// template is invoked with a style, then captured by the returned fragment.
        /// </summary>
        public static RenderFragment<C1Style> Star5 { get; private set; } = new RenderFragment<C1Style>((style) => {
            // A fixed 100x100 drawing space. Both the vertex positions and the emitted ViewBox
            // derive from this size.
            C1Size size = new C1Size(100, 100);

            // The centre of the drawing space, (50, 50). The vertices lie on a circle around it
            // with radius Width/2 horizontally and Height/2 vertically.
            var x = size.Width / 2.0;
            var y = size.Height / 2.0;
            // C1Point is a struct, but assigning points[i].X writes directly into the array
            // element, because array elements are variables rather than copies.
            C1Point[] points = new C1Point[5];
            for (var i = 0; i < 5; i++)
            {
                // The index (i*2)%5 visits the pentagon vertices in the order 0, 2, 4, 1, 3, so
                // consecutive polygon points skip one vertex and trace a star outline. For
                // example, i=0 gives angle 0 and X=50. i=1 uses step 2, angle 144 degrees,
                // sin≈0.588, so X≈79.39. The float cast rounds the value before it is stored in
                // the double X.
                points[i].X = (float)(x + Math.Sin(Math.PI * 2 / 5 * ((i * 2) % 5)) * size.Width / 2);
                // The cosine term is subtracted because Y grows downward. Step 0 gives Y=50-50=0,
                // the top-centre point (50, 0), and step 2 gives cos≈-0.809, so Y≈90.45.
                points[i].Y = (float)(y - Math.Cos(Math.PI * 2 / 5 * ((i * 2) % 5)) * size.Height / 2);
            }

            // The returned fragment closes over this call's points array, so every render of that
            // fragment reuses the same vertex values.
            return builder =>
             {
                 builder.OpenComponent<C1PolygonIcon>(0);
                 builder.AddAttribute(1, "Style", style);
                 // The box is built from size, so it always covers the full 100x100 space in which
                 // the vertices were computed.
                 builder.AddAttribute(2, "ViewBox", new C1Rect(0, 0, size.Width, size.Height));
                 // Closing the shape joins the last vertex back to the first, which completes the
                 // fifth edge of the star.
                 builder.AddAttribute(3, "IsClosed", true);
                 builder.AddAttribute(4, "Points", points);
                 builder.CloseComponent();
             };
        });

    }
}
