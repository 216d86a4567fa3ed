/*
 * Declares the component's public parameters: the body content, three header templates and the
 * scroll bar visibility for each axis. No property here has a backing field; each reads and writes
 * its value through the dependency property registered for it in the DependencyProperties partial.
 * The render logic reads these values back to decide which header elements to emit and which
 * overflow rules to add.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using System.Dynamic;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;

namespace C1.Blazor.Core
{
    /// <summary>
    /// Represents a container with scrolling viewport.
    /// </summary>
    public partial class C1ScrollViewer : C1View
    {
        /// <summary>
        /// Gets or sets the content.
        /// </summary>
        [Parameter]
        public RenderFragment ChildContent
        {
            // The getter casts whatever the dependency property holds, so a value stored there
            // under another type would fail here rather than at assignment.
            get { return (RenderFragment)GetValue(ChildContentProperty); }
            set { SetValue(ChildContentProperty, value); }
        }
        /// <summary>
        /// Gets or sets the template for the top left header.
        /// </summary>
        [Parameter]
        public RenderFragment TopLeftHeader 
        {
            // When this is null, no top-left cell element is rendered, so its element reference is
            // never captured.
            get { return (RenderFragment)GetValue(TopLeftHeaderProperty); }
            set { SetValue(TopLeftHeaderProperty, value); }
        }
        /// <summary>
        /// Gets or sets the template for the top header.
        /// </summary>
        [Parameter]
        public RenderFragment TopHeader 
        {
            get { return (RenderFragment)GetValue(TopHeaderProperty); }
            set { SetValue(TopHeaderProperty, value); }
        }
        /// <summary>
        /// Gets or sets the template for the left header.
        /// </summary>
        [Parameter]
        public RenderFragment LeftHeader 
        {
            get { return (RenderFragment)GetValue(LeftHeaderProperty); }
            set { SetValue(LeftHeaderProperty, value); }
        }
        /// <summary>
        /// Gets or sets a value that indicates whether a horizontal scroll bar is displayed.
        /// </summary>
        [Parameter]
        public ScrollBarVisibility HorizontalScrollBarVisibility
        {
            // Only Visible and Hidden change the rendered overflow-x rule; any other value leaves
            // the style as it is.
            get { return (ScrollBarVisibility)GetValue(HorizontalScrollBarVisibilityProperty); }
            set { SetValue(HorizontalScrollBarVisibilityProperty, value); }
        }
        /// <summary>
        /// Gets or sets a value that indicates whether a vertical scroll bar is displayed.
        /// </summary>
        [Parameter]
        public ScrollBarVisibility VerticalScrollBarVisibility
        {
            get { return (ScrollBarVisibility)GetValue(VerticalScrollBarVisibilityProperty); }
            set { SetValue(VerticalScrollBarVisibilityProperty, value); }
        }
    }
}
