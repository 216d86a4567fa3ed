/*
 * Holds the scroll state and the scrolling operations. The last known offsets live in a
 * C1ScrollViewerView and the viewport size lives in two properties; the scroll callback in the
 * Rendering partial updates both. The public ChangeView methods and ScrollIntoViewAsync never set
 * that state themselves. They ask the browser script to scroll, and the new offsets come back
 * through the same callback. Keyboard focus goes to a hidden input, and FocusAsync first waits for
 * initialization so the input has been rendered and captured.
 */
using System;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using System.Dynamic;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;

namespace C1.Blazor.Core
{
    public partial class C1ScrollViewer : C1View, IDependencyObject
    {
        private ElementReference ScrollableReference { get; set; }
        private ElementReference ContentReference { get; set; }
        private ElementReference TopHeaderReference { get; set; }
        private ElementReference LeftHeaderReference { get; set; }
        private ElementReference TopLeftHeaderReference { get; set; }

        /// <summary>
        /// The hidden input that receives focus and keystrokes; it is captured during rendering and
        /// then passed to the browser script at init.
        /// </summary>
        internal ElementReference HiddenTextBoxReference { get; set; }
        private C1ScrollViewerReference ComponentReference { get; set; }

        /// <summary>
        /// Replaced, never mutated, each time a scroll report arrives; the offset getters below
        /// read from it, so they lag the browser until the next report.
        /// </summary>
        private C1ScrollViewerView _currentView = new C1ScrollViewerView(0, 0, 1);
        private C1ScrollViewerView _lastNotifiedView = new C1ScrollViewerView(0, 0, 1);

        /// <summary>
        /// Gets the horizontal scroll position.
        /// </summary>
        public double HorizontalOffset
        {
            get
            {
                return _currentView.HorizontalOffset;
            }
        }
        /// <summary>
        /// Gets the vertical scroll position.
        /// </summary>
        public double VerticalOffset
        {
            get
            {
                return _currentView.VerticalOffset;
            }
        }
        /// <summary>
        /// Gets the height of the visible viewport.
        /// </summary>
        public double ViewportHeight { get; private set; }
        /// <summary>
        /// Gets the width of the visible viewport.
        /// </summary>
        public double ViewportWidth { get; private set; }
        /// <summary>
        /// Gets or sets the method that will handle the ViewportChanged event.
        /// </summary>
        [Parameter]
        public EventCallback ViewportChanged { get; set; }
        /// <summary>
        /// Gets or sets the method that will handle the SizeChanged event.
        /// </summary>
        [Parameter]
        public EventCallback<C1ScrollViewerSizeChangedEventArgs> SizeChanged { get; set; }
        /// <summary>
        /// Determines whether C1ScrollViewer inside structure is of server type or not. Use it to provide additional optimization for C1ScrollViewer instance.
        /// </summary>
        public bool IsInServer
        {
            // Only the WebAssembly host supplies an in-process runtime, so this is true when
            // interop calls cross a connection, as in server-side Blazor.
            get { return !(Js is IJSInProcessRuntime); }
        }

        [Parameter]
        public Action<KeyboardEventArgs> KeyDown { get; set; }
        [Parameter]
        public Action<ChangeEventArgs> Input { get; set; }
        /// <summary>
        /// Passed unchanged to the browser script during init.
        /// </summary>
        internal string JSOnScroll { get; set; }

        /// <summary>
        /// Tries to change the scrolling to the specified positions.
        /// </summary>
        /// <param name="horizontalOffset">A new position of the horizontal scrolling.</param>
        /// <param name="verticalOffset">A new position of the vertical scrolling.</param>
        public void ChangeView(double? horizontalOffset, double? verticalOffset)
        {
            // The task is not awaited, so this returns before the script runs and any failure is
            // not seen by the caller.
            ChangeViewAsync(horizontalOffset, verticalOffset);
        }
        /// <summary>
        /// Asynchronously tries to change the scrolling to the specified positions.
        /// </summary>
        /// <param name="horizontalOffset">A new position of the horizontal scrolling.</param>
        /// <param name="verticalOffset">A new position of the vertical scrolling.</param>
        public async Task ChangeViewAsync(double? horizontalOffset, double? verticalOffset)
        {
            // A null offset is sent as null, and the other axis is still passed along.
            await Js.InvokeAsync<object>("C1ScrollViewer.setScroll", ScrollableReference, horizontalOffset, verticalOffset);
        }
        /// <summary>
        /// Tries to change the scrolling so the specified rectangle is fully visible. The horizontal and vertical
        /// offsets may change for arbitrary values so that the visible rectangles is fully visible. The rectangle
        /// must be in viewport coordinates.
        /// </summary>
        /// <param name="rect">The rectangle to make visible.</param>
        internal async Task ScrollIntoViewAsync(C1Rect rect)
        {
            // Kept at 1, so the divisions below leave every value unchanged.
            int zoomFactor = 1;

            double left = ViewportWidth / zoomFactor;
            double top = ViewportHeight / zoomFactor;

            double curOffsetX = HorizontalOffset / zoomFactor;
            double curOffsetY = VerticalOffset / zoomFactor;

            // Bounds for the horizontal offset: rect.Right minus the viewport width is the
            // smallest offset that shows the right edge, rect.Left the largest that shows the left
            // edge; the current offset is the third argument.
            double destOffsetX = MathEx.Between(rect.Right - left, rect.Left, curOffsetX, true);
            double destOffsetY = MathEx.Between(rect.Bottom - top, rect.Top, curOffsetY, true);

            // No call is made when neither offset changes, which avoids an interop round trip.
            if (destOffsetX != curOffsetX || destOffsetY != curOffsetY)
            {
                // Only the axis that changes is sent. For example, with only destOffsetY changed
                // from 0 to 250, the script gets (null, 250) and the horizontal position is left
                // alone.
                await ChangeViewAsync(
                    destOffsetX == curOffsetX ? null : destOffsetX,
                    destOffsetY == curOffsetY ? null : destOffsetY);
            }
        }

        /// <summary>
        /// Set control focus to scroll by keyboard
        /// </summary>
        public override async Task<bool> FocusAsync()
        {
            // Waits until the viewer is initialized, so the hidden input has been rendered and its
            // reference captured before focus is requested.
            await AwaitInitialized();
            return await FocusAsync(Js, HiddenTextBoxReference, true, true);
        }
    }
}
