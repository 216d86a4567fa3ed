/*
 * An immutable value for one scroll state: two offsets and a zoom factor. The equality operators,
 * Equals and GetHashCode together give it value semantics. This is what lets the viewer tell a
 * real scroll apart from a repeated report with the same numbers.
 */
using System;

namespace C1.Blazor.Core
{
    /// <summary>
    /// Represents the horizontal, vertical and zoom offsets of the content when using a C1ScrollViewer.
    /// </summary>
    public class C1ScrollViewerView
    {
        internal C1ScrollViewerView(double horizontalOffset, double verticalOffset, double zoomFactor)
        {
            this.HorizontalOffset = horizontalOffset;
            this.VerticalOffset = verticalOffset;
            this.ZoomFactor = zoomFactor;
        }
        /// <summary>
        /// Gets the horizontal offset of the content.
        /// </summary>
        public double HorizontalOffset { get; private set; }
        /// <summary>
        /// Gets the vertical offset of the content.
        /// </summary>
        public double VerticalOffset { get; private set; }
        /// <summary>
        /// Gets the zoom factor currently applied to the content.
        /// </summary>
        public double ZoomFactor { get; private set; }

        /// <summary>
        /// Two nulls are equal and a null never equals an instance; otherwise Equals does the
        /// comparison.
        /// </summary>
        public static bool operator ==(C1ScrollViewerView view1, C1ScrollViewerView view2)
        {
            if (view1 is null)
            {
                return view2 is null;
            }
            else
            {
                return view1.Equals(view2);
            }
        }

        public static bool operator !=(C1ScrollViewerView view1, C1ScrollViewerView view2)
        {
            return !(view1 == view2);
        }

        public override int GetHashCode()
        {
            // XOR of the three field hashes, so views that Equals reports as equal always hash
            // alike.
            return HorizontalOffset.GetHashCode() ^
                VerticalOffset.GetHashCode() ^
                ZoomFactor.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            var view2 = obj as C1ScrollViewerView;
            if (view2 is null)
            {
                return false;
            }

            // Exact double comparison with no tolerance, so 10.0 and 10.0000001 count as different
            // views and trigger ViewportChanged.
            return HorizontalOffset == view2.HorizontalOffset &&
                VerticalOffset == view2.VerticalOffset &&
                ZoomFactor == view2.ZoomFactor;
        }
    }
}
