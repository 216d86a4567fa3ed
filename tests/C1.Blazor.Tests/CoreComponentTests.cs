/*
 * Renders the core Blazor components and checks their markup, the events they raise and the script
 * calls they make. The scroll viewer tests work in both directions. ScrollViewerCallbacks deliver
 * scroll, size, key and input reports into the rendered component. JSInterop.Invocations and
 * ScrollCalls record what the component asked the script to do. The toggle button, icon and
 * behavior tests check rendering and event flow only.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Bunit;
using C1.Blazor.Core;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using Xunit;

namespace C1.Blazor.Tests
{
    /// <summary>
    /// Render, JSInterop, ScrollCalls and DisposeComponentsAsync come from BrowserContext, so each
    /// test starts from that context's reported 300 by 200 viewport.
    /// </summary>
    public class CoreComponentTests : BrowserContext
    {
        [Fact]
        public async Task ScrollViewer_RendersHeadersAndReportsScrollAndSize()
        {
            // The lambdas passed below increment these counters, so each event's raise count can
            // be asserted at every step.
            int viewportChanges = 0, sizeChanges = 0;
            var cut = Render<C1ScrollViewer>(p => p
                .Add(x => x.ChildContent, (RenderFragment)(b => b.AddContent(0, "body")))
                .Add(x => x.TopHeader, (RenderFragment)(b => b.AddContent(0, "top")))
                .Add(x => x.LeftHeader, (RenderFragment)(b => b.AddContent(0, "left")))
                .Add(x => x.VerticalScrollBarVisibility, ScrollBarVisibility.Visible)
                .Add(x => x.ViewportChanged, () => viewportChanges++)
                .Add(x => x.SizeChanged, (C1ScrollViewerSizeChangedEventArgs _) => sizeChanges++));

            // ScrollBarVisibility.Visible shows up as overflow-y:scroll in the inline style of the
            // .c1ScrollViewer element.
            Assert.Contains("overflow-y:scroll", cut.Find(".c1ScrollViewer").GetAttribute("style"));
            Assert.Contains("body", cut.Markup);
            Assert.Contains("top", cut.Markup);
            Assert.Contains("left", cut.Markup);
            Assert.DoesNotContain("z-index:3", cut.Markup); // no top-left corner without its template

            // The viewport size arrives after the first render, so the assertion is retried until
            // the width reads 300.
            cut.WaitForAssertion(() => Assert.Equal(300, cut.Instance.ViewportWidth));
            // That first size report raises SizeChanged once.
            Assert.Equal(1, sizeChanges);
            Assert.Equal(0, viewportChanges); // the first viewport is at offset 0, as the view starts

            // The arguments are horizontal offset, vertical offset, width and height. The size
            // stays 300 by 200 while the offsets move from 0 to 15 and 120, so only
            // ViewportChanged is raised.
            await cut.InvokeAsync(() => ScrollViewerCallbacks.OnScrollViewerScroll(15, 120, 300, 200));
            Assert.Equal((15d, 120d), (cut.Instance.HorizontalOffset, cut.Instance.VerticalOffset));
            Assert.Equal((1, 1), (viewportChanges, sizeChanges));

            // The offsets stay the same and the size shrinks to 250 by 180, so only SizeChanged is
            // raised. ViewportChanged stays at 1.
            await cut.InvokeAsync(() => ScrollViewerCallbacks.OnScrollViewerScroll(15, 120, 250, 180));
            Assert.Equal((1, 2), (viewportChanges, sizeChanges));
            Assert.Equal(180, cut.Instance.ViewportHeight);
        }

        [Fact]
        public async Task ScrollViewer_ScrollsFocusesAndPassesKeysAndInput()
        {
            var keys = new List<KeyboardEventArgs>();
            var inputs = new List<object>();
            var cut = Render<C1ScrollViewer>(p => p
                .Add(x => x.KeyDown, keys.Add)
                .Add(x => x.Input, e => inputs.Add(e.Value)));
            // Waits until the component has called C1ScrollViewer.init, so the calls below come
            // after its script setup.
            cut.WaitForAssertion(() => Assert.NotEmpty(JSInterop.Invocations["C1ScrollViewer.init"]));

            // A null horizontal offset leaves that axis alone, and the request is recorded as the
            // pair (null, 50).
            await cut.InvokeAsync(() => cut.Instance.ChangeViewAsync(null, 50));
            Assert.Equal(new (double?, double?)[] { (null, 50) }, ScrollCalls);

            // FocusAsync reports success. The first argument of the focus call is skipped, and the
            // two that follow are compared.
            Assert.True(await cut.InvokeAsync(() => cut.Instance.FocusAsync()));
            var focus = JSInterop.Invocations["C1View.focus"].Single();
            Assert.Equal(new object[] { true, true }, focus.Arguments.Skip(1));

            // The code argument is null, yet the asserted Code is "a", so the key is used in its
            // place. The fifth argument sets CtrlKey.
            await ScrollViewerCallbacks.OnScrollViewerKeyDownAsync("a", null, 0, false, true, false, false, false);
            // The input text reaches the Input handler as e.Value.
            await ScrollViewerCallbacks.OnScrollViewerInputAsync("x");
            Assert.Equal(("a", "a", true), (keys.Single().Key, keys.Single().Code, keys.Single().CtrlKey));
            Assert.Equal(new object[] { "x" }, inputs);
        }

        [Fact]
        public async Task ScrollViewer_ScrollIntoViewMovesOnlyTheAxisThatChanges()
        {
            var cut = Render<C1ScrollViewer>();
            // With no content the viewport height still reads the reported 200.
            cut.WaitForAssertion(() => Assert.Equal(200, cut.Instance.ViewportHeight));

            // C1Rect takes x, y, width, height, so this rectangle spans y 400 to 450 and has zero
            // width, which leaves the horizontal axis untouched.
            await cut.InvokeAsync(() => cut.Instance.ScrollIntoViewAsync(new C1Rect(0, 400, 0, 50)));
            // The first scroll is never reported back, so the offset is still 0. Rows 100 to 150
            // lie within 0 to 200 and need no call.
            await cut.InvokeAsync(() => cut.Instance.ScrollIntoViewAsync(new C1Rect(0, 100, 0, 50)));

            // 450 - 200 brings the bottom edge in; a rectangle already in view costs no call.
            Assert.Equal(new (double?, double?)[] { (null, 250) }, ScrollCalls);
        }

        [Fact]
        public void ToggleButton_ClickFlipsTextAndRaisesIsCheckedChanged()
        {
            var reported = new List<bool>();
            // No IsChecked is given and the first text is "On", so the button starts checked.
            var cut = Render<C1ToggleButton>(p => p
                .Add(x => x.CheckedText, "On")
                .Add(x => x.UncheckedText, "Off")
                .Add(x => x.IsCheckedChanged, (bool v) => reported.Add(v)));

            Assert.Equal("On", cut.Find("div").TextContent);
            // A focusable button, which is the default, renders no tabindex attribute.
            Assert.False(cut.Find("div").HasAttribute("tabindex"));
            cut.Find("div").Click();
            Assert.Equal("Off", cut.Find("div").TextContent);
            cut.Find("div").Click();
            Assert.Equal("On", cut.Find("div").TextContent);
            // Each click flips the state and reports the new value: false first, then true.
            Assert.Equal(new[] { false, true }, reported);
        }

        [Fact]
        public void ToggleButton_ContentWinsOverTextAndNotFocusableLeavesTabOrder()
        {
            // UncheckedContent is rendered in place of UncheckedText, and IsFocusable false sets
            // tabindex to -1.
            var cut = Render<C1ToggleButton>(p => p
                .Add(x => x.IsChecked, false)
                .Add(x => x.IsFocusable, false)
                .Add(x => x.UncheckedText, "Off")
                .Add(x => x.UncheckedContent, (RenderFragment)(b => b.AddMarkupContent(0, "<b>no</b>"))));

            Assert.Equal("<b>no</b>", cut.Find("div").InnerHtml);
            Assert.Equal("-1", cut.Find("div").GetAttribute("tabindex"));
        }

        [Fact]
        public void ActivityIndicator_ShowsThePackagedImage()
        {
            // The Class parameter lands on the img element, which is how the selector finds it.
            var cut = Render<C1ActivityIndicator>(p => p.Add(x => x.Class, "busy"));

            Assert.Equal("/_content/C1.Blazor.Core/activity_indicator.gif", cut.Find("img.busy").GetAttribute("src"));
        }

        [Fact]
        public void PathIcon_WithViewBoxRendersItsPath()
        {
            // Because a ViewBox is given, the bounding box is never requested from the script.
            var cut = Render<C1PathIcon>(p => p
                .Add(x => x.Data, "M0,0 L10,10")
                .Add(x => x.ViewBox, new C1Rect(0, 0, 18, 18)));

            Assert.Equal("0 0 18 18", cut.Find("svg").GetAttribute("viewBox"));
            Assert.Equal("M0,0 L10,10", cut.Find("path").GetAttribute("d"));
            Assert.Empty(JSInterop.Invocations["C1Icon.getPathBoundingBox"]);
        }

        [Fact]
        public void PolygonIcon_WithoutViewBoxAsksTheScriptForTheBounds()
        {
            // The mocked script call answers for exactly the path string that the points are
            // turned into. IsClosed false keeps a closing z off that string.
            JSInterop.Setup<double[]>("C1Icon.getPathBoundingBox", "M0,0 10,0 5,8").SetResult(new double[] { 0, 0, 10, 8 });

            var cut = Render<C1PolygonIcon>(p => p
                .Add(x => x.Points, C1PointArrayTypeConverter.Parse("0,0 10,0 5,8"))
                .Add(x => x.IsClosed, false));

            // The bounds come back from the script after the first render, so the view box is
            // awaited.
            cut.WaitForAssertion(() => Assert.Equal("0 0 10 8", cut.Find("svg").GetAttribute("viewBox")));
            Assert.Equal("M0,0 10,0 5,8", cut.Find("path").GetAttribute("d"));
        }

        [Fact]
        public void IconTemplate_GivesReadyIcons()
        {
            // The Close template uses an 18 by 18 view box, and the style Width of 16 becomes
            // width:16px on the svg.
            var close = Render(C1IconTemplate.Close(new C1Style { Width = 16 }));
            Assert.Equal("0 0 18 18", close.Find("svg").GetAttribute("viewBox"));
            Assert.Contains("width:16px", close.Find("svg").GetAttribute("style"));

            var star = Render(C1IconTemplate.Star5(new C1Style()));
            var d = star.Find("path").GetAttribute("d");
            Assert.StartsWith("M50,0 ", d);
            Assert.EndsWith("z", d);
            // The star path splits into exactly five space-separated parts.
            Assert.Equal(5, d.Split(' ').Length);
        }

        [Fact]
        public async Task Behavior_AttachesToTheCascadingComponentAndDetachesOnDispose()
        {
            // The target is never rendered. It reaches the behavior only as the cascaded value.
            var target = new C1ToggleButton();
            var cut = Render(b =>
            {
                b.OpenComponent<CascadingValue<C1ToggleButton>>(0);
                b.AddAttribute(1, "Value", target);
                b.AddAttribute(2, "ChildContent", (RenderFragment)(c => { c.OpenComponent<RecordingBehavior>(0); c.CloseComponent(); }));
                b.CloseComponent();
            });
            var behavior = cut.FindComponent<RecordingBehavior>().Instance;
            Assert.Same(target, behavior.Attached);
            Assert.Null(behavior.Detached);

            // Disposing the rendered components calls OnDetachingFrom with the same instance the
            // behavior was attached to.
            await DisposeComponentsAsync();
            Assert.Same(target, behavior.Detached);
        }

        /// <summary>
        /// Keeps the view passed to each hook so the test can compare it by reference.
        /// </summary>
        private class RecordingBehavior : C1Behavior<C1ToggleButton>
        {
            public C1ToggleButton Attached, Detached;

            protected override void OnAttachedTo(C1ToggleButton view) => Attached = view;

            protected override void OnDetachingFrom(C1ToggleButton view) => Detached = view;
        }
    }
}
