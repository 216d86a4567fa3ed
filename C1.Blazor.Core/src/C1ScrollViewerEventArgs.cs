/*
 * Event-argument types for the viewer. Only the view-changing type carries data, the proposed next
 * view. All three constructors are internal, so only this assembly can create instances.
 */
using System;

namespace C1.Blazor.Core
{
    /// <summary>
    /// Provides data for the ViewChanging event.
    /// </summary>
    public class C1ScrollViewerViewChangingEventArgs : EventArgs
    {
        internal C1ScrollViewerViewChangingEventArgs(C1ScrollViewerView nextView)
        {
            // The view is stored as given; a null is kept as null.
            this.NextView = nextView;
        }

        /// <summary>
        /// Gets the view state of the C1ScrollViewer.
        /// </summary>
        public C1ScrollViewerView NextView { get; private set; }
    }

    /// <summary>
    /// Provides data for the ViewChanged event.
    /// </summary>
    public class C1ScrollViewerViewChangedEventArgs : EventArgs
    {
        internal C1ScrollViewerViewChangedEventArgs()
        {
        }
    }

    /// <summary>
    /// Provides data for the SizeChanged event.
    /// </summary>
    public class C1ScrollViewerSizeChangedEventArgs : EventArgs
    {
        internal C1ScrollViewerSizeChangedEventArgs()
        {
        }
    }
}
