using System.Linq;
using Bunit;
using C1.Blazor.Core;
using Microsoft.JSInterop;

namespace C1.Blazor.Tests
{
    /// <summary>
    /// A bUnit context whose JS runtime answers the script functions the components call, with a
    /// 300 x 200 viewport at offset 0.
    /// </summary>
    public abstract class BrowserContext : BunitContext
    {
        protected BrowserContext()
        {
            JSInterop.Setup<double[]>("C1ScrollViewer.getViewport", _ => true).SetResult(new double[] { 0, 0, 300, 200 });
            JSInterop.SetupVoid("C1ScrollViewer.init", _ => true).SetVoidResult();
            JSInterop.Setup<object>("C1ScrollViewer.setScroll", _ => true).SetResult(null);
            JSInterop.Setup<bool>("C1View.focus", _ => true).SetResult(true);
        }

        /// <summary>
        /// The callback object that the last scroll viewer handed to C1ScrollViewer.init.
        /// </summary>
        protected C1ScrollViewer.C1ScrollViewerReference ScrollViewerCallbacks =>
            ((DotNetObjectReference<C1ScrollViewer.C1ScrollViewerReference>)JSInterop.Invocations["C1ScrollViewer.init"].Last().Arguments[7]).Value;

        /// <summary>
        /// The (x, y) offsets of every C1ScrollViewer.setScroll call.
        /// </summary>
        protected (double?, double?)[] ScrollCalls =>
            JSInterop.Invocations["C1ScrollViewer.setScroll"].Select(i => ((double?)i.Arguments[1], (double?)i.Arguments[2])).ToArray();
    }
}
