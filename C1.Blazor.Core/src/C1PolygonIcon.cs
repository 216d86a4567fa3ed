/*
 * Turns a point array into an SVG path so the base vector icon draws a polygon, or an open
 * polyline when IsClosed is false. Points and IsClosed both call UpdateGeometry on change, and
 * ActualData rebuilds the string on each read.
 */
using System.Linq;

namespace C1.Blazor.Core
{
	public class C1PolygonIcon : C1VectorIcon
    {

        [Microsoft.AspNetCore.Components.Parameter]
        public bool IsClosed
        {
            get { return (bool)GetValue(IsClosedProperty); }
            set { SetValue(IsClosedProperty, value); }
        }

        /// <summary>
        /// Defaults to true, so the shape closes unless told otherwise.
        /// </summary>
        public static readonly DependencyProperty IsClosedProperty =
            DependencyPropertyEx.Register<C1PolygonIcon, bool>(nameof(IsClosed), true, null, (s, o, n) =>
            {
                s.UpdateGeometry();
            });

        [Microsoft.AspNetCore.Components.Parameter]
        public C1Point[] Points
        {
            get { return (C1Point[])GetValue(PointsProperty); }
            set { SetValue(PointsProperty, value); }
        }


        public static readonly DependencyProperty PointsProperty =
            DependencyPropertyEx.Register<C1PolygonIcon, C1Point[]>(
                nameof(Points), null, null, (s, o, n) =>
                {
                    s.UpdateGeometry();
                });

        protected override string ActualData
        {
            get
            {
                // With no points ActualData is null, so the base class skips its bounding-box
                // lookup.
                if (this.Points == null)
                    return null;
                // Invariant culture keeps a dot as the decimal separator; points (0,0) and (4,2)
                // with IsClosed give "M0,0 4,2z", where pairs after the first act as implicit
                // line-to commands.
                return "M" + string.Join(" ", this.Points.Select(p => p.X.ToString(System.Globalization.CultureInfo.InvariantCulture) 
                        + "," 
                        + p.Y.ToString(System.Globalization.CultureInfo.InvariantCulture)
                    )) + (this.IsClosed ? "z" : "");
            }
        }
    }

    
}
