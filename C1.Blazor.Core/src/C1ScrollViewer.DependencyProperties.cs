/*
 * Registers the dependency properties that back the public parameters, and defines the object the
 * browser script calls into. Each registration supplies a default and a change callback on the
 * viewer. The nested reference class is wrapped in a DotNetObjectReference during init. Its
 * JSInvokable methods turn the raw numbers and strings sent from the browser into view, size,
 * keyboard and change arguments, and pass them to the viewer.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using System.Dynamic;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;

namespace C1.Blazor.Core
{
    public partial class C1ScrollViewer
    {
        /// <summary>
        /// The default is null; the callback receives the viewer and the old and new values.
        /// </summary>
        public static readonly DependencyProperty ChildContentProperty =
        DependencyPropertyEx.Register<C1ScrollViewer, RenderFragment>(p => p.ChildContent, null, null,
            (sv, o, n) => sv.UpdateContentAndHeaders());

        public static readonly DependencyProperty TopLeftHeaderProperty =
        DependencyPropertyEx.Register<C1ScrollViewer, RenderFragment>(p => p.TopLeftHeader, null, null,
            (sv, o, n) => sv.UpdateContentAndHeaders());

        public static readonly DependencyProperty TopHeaderProperty =
        DependencyPropertyEx.Register<C1ScrollViewer, RenderFragment>(p => p.TopHeader, null, null,
            (sv, o, n) => sv.UpdateContentAndHeaders());

        public static readonly DependencyProperty LeftHeaderProperty =
        DependencyPropertyEx.Register<C1ScrollViewer, RenderFragment>(p => p.LeftHeader, null, null, 
            (sv, o, n) => sv.UpdateContentAndHeaders());

        /// <summary>
        /// The default is Auto, so BuildRenderTree adds no overflow-y rule unless the value is set.
        /// </summary>
        public static readonly DependencyProperty VerticalScrollBarVisibilityProperty =
        DependencyPropertyEx.Register<C1ScrollViewer, ScrollBarVisibility>(p => p.VerticalScrollBarVisibility, 
            ScrollBarVisibility.Auto, null,
            (sv, o, n) => sv.UpdateVerticalScrollBarVisibility());

        public static readonly DependencyProperty HorizontalScrollBarVisibilityProperty =
        DependencyPropertyEx.Register<C1ScrollViewer, ScrollBarVisibility>(p => p.HorizontalScrollBarVisibility, 
            ScrollBarVisibility.Auto, null,
            (sv, o, n) => sv.UpdateHorizontalScrollBarVisibility());

        /// <summary>
        /// Keeps its viewer for the lifetime of the script's handle, so the viewer stays reachable
        /// from the script through this object.
        /// </summary>
        public class C1ScrollViewerReference
        {
            private C1ScrollViewer ScrollViewer;
            
            internal C1ScrollViewerReference(C1ScrollViewer scrollViewer)
            {
                ScrollViewer = scrollViewer;
            }
            
            [JSInvokable]
            public Task OnScrollViewerScroll(double x, double y, double width, double height)
            {
                // The script reports no zoom, so the view is always built with a zoom factor of 1
                // to match what UpdateViewportAsync builds.
                return ScrollViewer.OnScroll(new C1ScrollViewerView(x, y, 1), new C1Size(width, height));
            }


            [JSInvokable]
            public Task OnScrollViewerKeyDownAsync(string key, string code, float location, bool repeat,
                bool ctrlKey, bool shiftKey, bool altKey, bool metaKey)
            {
                // When the script sends a null code, Code falls back to the key, so key "a" with
                // no code gives Code "a".
                KeyboardEventArgs keyboardEventArgs = new KeyboardEventArgs()
                {
                    Key = key, Code = code ?? key,
                    Location = location,
                    Repeat = repeat,
                    CtrlKey = ctrlKey,
                    ShiftKey = shiftKey,
                    AltKey = altKey,
                    MetaKey = metaKey
                };
                ScrollViewer.OnKeyDown(keyboardEventArgs);
                // The handlers are synchronous Actions, so an already-completed task is returned.
                return Task.CompletedTask;
            }

            [JSInvokable]
            public Task OnScrollViewerInputAsync(string data)
            {
                // The raw text from the hidden input becomes the Value of the change arguments.
                ChangeEventArgs e = new ChangeEventArgs()
                {
                    Value = data
                };

                ScrollViewer.OnInput(e);

                return Task.CompletedTask;
            }

        }

    }
}
