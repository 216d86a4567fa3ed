/*
 * Renders the viewer and connects it to the browser script. Rendering builds a scrollable div
 * holding a zero-size hidden input for keyboard focus and an inline grid. The body content sits in
 * cell (2,2), and optional sticky headers fill row 1, column 1 and the shared corner.
 * Initialization reads the current viewport and then hands the captured element references and a
 * callback object to the script. After that, scroll and keyboard events come back through
 * OnScroll, OnKeyDown and OnInput, which raise this component's events and callbacks.
 */
using System;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using System.Dynamic;
using System.Threading.Tasks;
using Microsoft.JSInterop;

namespace C1.Blazor.Core
{
    public partial class C1ScrollViewer : C1View
    {
        public C1ScrollViewer()
        {
            // Rendered as tabindex="-1", which lets script focus the root div while keeping it out
            // of the Tab order.
            TabIndex = -1;
        }

        protected override async Task InitializeAsync()
        {
            // Seeds _currentView and the viewport size before the script is attached, and may
            // raise ViewportChanged or SizeChanged if they differ from the defaults.
            await UpdateViewportAsync();

            ComponentReference = new C1ScrollViewerReference(this);
            // The references come from the capture callbacks in BuildRenderTree. A header whose
            // template was null was never rendered, so its reference is the default value.
            await Js.InvokeVoidAsync("C1ScrollViewer.init", 
                ScrollableReference, 
                ContentReference, 
                TopHeaderReference, 
                LeftHeaderReference,
                TopLeftHeaderReference,
                HiddenTextBoxReference,
                JSOnScroll,
                DotNetObjectReference.Create(ComponentReference));
        }

        private void InitializeUI()
        {

        }

        private void FinalizeUI()
        {
            
        }

        /// <summary>
        /// Property values live on the dependency property rather than in a field; the getters
        /// above go through GetValue.
        /// </summary>
        private void SetValue(DependencyProperty dp, object value)
        {
            dp.SetValue(this, value, true);
        }
        
        private object GetValue(DependencyProperty dp)
        {
            return dp.GetValue(this);
        }

        /// <summary>
        /// Sequence numbers are fixed literals per source position, which Blazor's diffing uses to
        /// match elements between renders; gaps such as 4 and 11–14 are harmless.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            // For example, Class "grid" yields "c1ScrollViewer grid"; a null or whitespace Class
            // yields just "c1ScrollViewer".
            builder.AddAttribute(1, "class", $"c1ScrollViewer{(String.IsNullOrWhiteSpace(Class) ? "" : $" {Class}")}");
            // Style is modified in place, so these rules are added to whatever style entries the
            // component already holds.
            if (VerticalScrollBarVisibility == ScrollBarVisibility.Visible)
            {
                Style["overflow-y"] = "scroll";
            }
            else if (VerticalScrollBarVisibility == ScrollBarVisibility.Hidden)
            {
                Style["overflow-y"] = "hidden";
            }

            if (HorizontalScrollBarVisibility == ScrollBarVisibility.Visible)
            {
                Style["overflow-x"] = "scroll";
            }
            else if (HorizontalScrollBarVisibility == ScrollBarVisibility.Hidden)
            {
                Style["overflow-x"] = "hidden";
            }

            builder.AddAttribute(2, "style", Style);

            if (TabIndex!=null)
            {
                builder.AddAttribute(3, "tabindex", TabIndex.Value.ToString());
            }

            builder.AddElementReferenceCapture(5, r => ScrollableReference = r);
            // hidden input to get keyboard input
            builder.OpenElement(6, "div");
            // A fixed, zero-size, overflow-hidden box keeps the input focusable without showing it
            // or shifting the layout.
            builder.AddAttribute(7, "style", new C1Style() 
                { 
                    Position = C1StylePosition.Fixed, 
                    Width = 0, Height = 0,
                    ["overflow"] = "hidden"
                });
            builder.OpenElement(8, "input");
            // inputmode none asks browsers not to raise an on-screen keyboard when the input takes
            // focus.
            builder.AddAttribute(9, "inputmode", "none");
            builder.AddElementReferenceCapture(10, c => HiddenTextBoxReference = c);
            builder.CloseElement();
            builder.CloseElement();

            builder.OpenElement(15, "div");
            // Two max-content tracks fit the headers to their content, and the auto tracks give
            // the rest to the body; MinWidth fills the parent when the content is narrower.
            builder.AddAttribute(16, "style", new C1Style() { 
                MinWidth = C1StyleLength.FitParent, 
                Display = C1StyleDisplay.InlineGrid,
                GridTemplateRows = "max-content auto",
                GridTemplateColumns = "max-content auto"
            });

            builder.OpenElement(20, "div");
            builder.AddAttribute(21, "style", new C1Style()
            {
                GridColumn = 2,
                GridRow = 2
            });
            builder.AddElementReferenceCapture(22, r => ContentReference = r);
            builder.AddContent(23, ChildContent);
            builder.CloseElement();

            if (TopHeader != null)
            {
                builder.OpenElement(30, "div");
                // AllowRepeatedAttributes lets both position declarations be emitted, the -webkit-
                // prefixed one first and then the standard sticky, so either kind of browser pins
                // the header.
                builder.AddAttribute(31, "style", new C1Style()
                {
                    AllowRepeatedAttributes = true,
                    ["position"] = "-webkit-sticky",
                    Position = C1StylePosition.Sticky,
                    Top = 0,
                    Display = C1StyleDisplay.InlineBlock,
                    ZIndex = 2,
                    GridColumn = 2,
                    GridRow = 1
                });
                builder.AddElementReferenceCapture(32, r => TopHeaderReference = r);
                builder.AddContent(33, TopHeader);
                builder.CloseElement();
            }

            if (LeftHeader != null)
            {
                builder.OpenElement(40, "div");
                builder.AddAttribute(41, "style", new C1Style()
                {
                    AllowRepeatedAttributes = true,
                    ["position"] = "-webkit-sticky",
                    Position = C1StylePosition.Sticky,
                    Left = 0,
                    ZIndex = 1,
                    GridColumn = 1,
                    GridRow = 2
                });
                builder.AddElementReferenceCapture(42, r => LeftHeaderReference = r);
                builder.AddContent(43, LeftHeader);
                builder.CloseElement();
            }

            if (TopLeftHeader != null)
            {
                builder.OpenElement(50, "div");
                builder.AddAttribute(51, "style", new C1Style()
                {
                    AllowRepeatedAttributes = true,
                    ["position"] = "-webkit-sticky",
                    Position = C1StylePosition.Sticky, 
                    Top = 0,
                    Left = 0,
                    ZIndex = 3,
                    GridColumn = 1,
                    GridRow = 1
                });
                builder.AddElementReferenceCapture(52, r => TopLeftHeaderReference = r);
                builder.AddContent(53, TopLeftHeader);
                builder.CloseElement();
            }

            // Closes the grid and then the scrollable root, matching the opens at sequence 15 and 0.
            builder.CloseElement();
            builder.CloseElement();
        }

        #region private methods
        private void DisconnectContentAndHeaders()
        {
        }

        private void UpdateContentAndHeaders()
        {

        }

        private void UpdateVerticalScrollBarVisibility()
        {
        }

        private void UpdateHorizontalScrollBarVisibility()
        {
        }

        private void UpdateZoomFactor()
        {
        }

        private void UpdateZoomMode()
        {
        }

        /// <summary>
        /// The two checks are independent. For example, a scroll from (0,0) to (0,120) with the
        /// viewport still 800×600 raises only ViewportChanged, while a resize with no scroll raises
        /// only SizeChanged.
        /// </summary>
        private async Task OnScroll(C1ScrollViewerView view, C1Size viewportSize)
        {
            // Uses the overloaded != operator, so views are compared by their offsets and zoom,
            // not by reference.
            if (_currentView != view)
            {
                // The field is updated before the callback, so handlers reading HorizontalOffset
                // or VerticalOffset see the new values.
                _currentView = view;
                await this.ViewportChanged.InvokeAsync(null);
            }

            if (viewportSize.Width != ViewportWidth || viewportSize.Height != ViewportHeight)
            {
                ViewportWidth = viewportSize.Width;
                ViewportHeight = viewportSize.Height;
                // Handlers receive null arguments rather than an event-args instance.
                await this.SizeChanged.InvokeAsync(null);
            }
        }

        private async Task UpdateViewportAsync()
        {
            // The script returns four numbers: horizontal offset, vertical offset, viewport width
            // and viewport height, in that order.
            var viewport = await Js.InvokeAsync<double[]>("C1ScrollViewer.getViewport", ScrollableReference);
            await OnScroll(new C1ScrollViewerView(viewport[0], viewport[1], 1), new C1Size(viewport[2], viewport[3]));
        }

        private void OnKeyDown(KeyboardEventArgs e)
        {
            // Runs synchronously on the caller's thread; nothing happens when no handler was
            // supplied.
            KeyDown?.Invoke(e);
        }

        private void OnInput(ChangeEventArgs e)
        {
            Input?.Invoke(e);
        }
        #endregion
    }
}
