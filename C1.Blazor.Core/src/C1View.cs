/*
 * Base class for the components: it runs a one-time asynchronous setup after the first render,
 * offers a focus hook, and batches redraw requests. OnAfterRenderAsync starts InitializeAsync once
 * and then completes the task that AwaitInitialized returns. Invalidate redraws only after setup
 * and only while no deferral is open. DeferInvalidation opens a counted deferral on each given
 * view and redraws each once on release. Internal helpers read or clear the renderer's non-public
 * batch flag and invoke its pending-render step by reflection.
 */
using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.JSInterop;
using System.Collections.Generic;
using System.Reflection;

namespace C1.Blazor.Core
{
    public abstract class C1View : ComponentBase
    {
        public C1View()
        {
            // Style starts as a new C1Style, so it is non-null unless a parent passes null.
            Style = new C1Style();
        }

        private TaskCompletionSource<bool> Initialization = new TaskCompletionSource<bool>();

        public bool IsInitialized { get; private set; }

        [Parameter]
        public C1Style Style { get; set; }

        [Parameter]
        public string Class { get; set; }

        [Parameter]
        public int? TabIndex { get; set; }

        [Parameter]
        public object Tag { get; set; }

        [Inject]
        protected IJSRuntime Js { get; set; }

        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            // The flag is set before the await, so renders during InitializeAsync do not start it
            // again. If InitializeAsync throws, the task is never completed and callers of
            // AwaitInitialized keep waiting.
            if (!IsInitialized)
            {
                IsInitialized = true;
                await InitializeAsync();
                Initialization.TrySetResult(true);
            }
        }

        /// <summary>
        /// Called on first time rendering after onboarding JavaScript calls are setup.
        /// </summary>
        protected virtual Task InitializeAsync()
        {
            return Task.FromResult(true);
        }

        /// <summary>
        /// Synchronize method to wait until the component initialized.
        /// </summary>
        protected internal Task AwaitInitialized()
        {
            return this.Initialization.Task;
        }

        /// <summary>
        /// Synchronizely call the Js to set keyboard focus.
        /// Prefere the overridable FocusAsync() instead of this.
        /// </summary>
        public bool Focus()
        {
            // Does not wait: it returns the result only if FocusAsync has already finished; a
            // pending, faulted or cancelled task gives false.
            var task = this.FocusAsync();
            if (task.Status != TaskStatus.RanToCompletion)
                return false;

            return task.Result;
        }

        /// <summary>
        /// Override and implement this method, if the compontent is focusable.
        /// </summary>
        public virtual Task<bool> FocusAsync()
        {
            return Task.FromResult(false);
        }

        /// <summary>
        /// Directly uses the JS runtime to focus this compoenent.
        /// </summary>
        internal async Task<bool> FocusAsync(IJSRuntime jsRuntime, ElementReference elementReference, bool? selectAll = true, bool? preventScroll = null)
        {
            // Passes the element, selectAll and preventScroll in that order to the script function
            // "C1View.focus" and returns the bool it reports.
            return await jsRuntime.InvokeAsync<bool>("C1View.focus", elementReference, selectAll, preventScroll);
        }

        #region Performance / Resource Friendly Invalidation (Rendering)

        // capable to batch the several state has changed calls
        // if the component state render changed multiple times in a very short amount of time it will just once render at the end
        internal void Invalidate()
        {
            // A request made while a deferral is open is dropped, not queued; releasing the last
            // deferral redraws instead.
            if (this.InvalidateEnabled && IsInitialized)
                this.StateHasChanged();
        }

        private int InvalidateCount { get; set; }
        private bool InvalidateEnabled { get { return InvalidateCount == 0; } }

        /// <summary>
        /// Adds one to the counter; the returned object subtracts one on Dispose and redraws at
        /// zero. With two nested deferrals the count reaches 2, the first Dispose gives 1 and no
        /// redraw, and the second gives 0 and one redraw. Every Dispose call subtracts, so dispose
        /// each deferral exactly once.
        /// </summary>
        private IDisposable DelayInvalidate()
        {
            InvalidateCount++;

            return new InvalidateDeferral(() =>
            {
                InvalidateCount--;
                if (InvalidateEnabled && IsInitialized)
                    this.StateHasChanged();
            });
        }

        /// <summary>
        /// Null entries are skipped. In a using block, each listed view redraws at most once at the
        /// end, however many Invalidate calls happen inside.
        /// </summary>
        internal IDisposable DeferInvalidation(params C1View[] components)
        {
            var deferrals = new List<IDisposable>();
            foreach (var c in components)
            {
                if (!ReferenceEquals(null, c))
                  deferrals.Add(c.DelayInvalidate());
            }
                

            return new InvalidateDeferral(() =>
            {
                foreach (var deferral in deferrals)
                    deferral.Dispose();
            });
        }

        private class InvalidateDeferral : IDisposable
        {
            Action _disposed;
            public InvalidateDeferral(Action disposed)
            {
                this._disposed = disposed;
            }
            public void Dispose()
            {
                this._disposed?.Invoke();
            }
        }

        #endregion

        #region Private GetterSetters

        /// <summary>
        /// Reads the private "_isBatchInProgress" field declared on the renderer's base class;
        /// there is no renderer before attachment, giving false.
        /// </summary>
        internal bool IsBatchInProgress()
        {
            var renderer = GetRenderer();
            if (renderer == null)
                return false;
            
            var isBatch = renderer.GetType().BaseType.GetField("_isBatchInProgress", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(renderer);
            return (bool)isBatch;
        }

        internal void SetBatchInProgress(bool isBatchInProgress)
        {
            var renderer = GetRenderer();
            if (renderer == null)
                return;
            
            renderer.GetType().BaseType.GetField("_isBatchInProgress", BindingFlags.NonPublic | BindingFlags.Instance)?.SetValue(renderer, isBatchInProgress);
        }

        internal void ProcessPendingRender()
        {
            var renderer = GetRenderer();
            if (renderer == null)
                return;

            // Clears the batch flag before invoking the renderer's private ProcessPendingRender,
            // so that step runs with no batch marked in progress.
            SetBatchInProgress(false);
            renderer.GetType().BaseType.GetMethod("ProcessPendingRender", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(renderer, null);
        }

        internal object GetRenderer()
        {
            // Reads ComponentBase's private render handle, then the handle's renderer. Before
            // attachment the handle is a default struct with a null renderer, which is why every
            // caller checks for null.
            var rh = typeof(ComponentBase).GetField("_renderHandle", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(this);
            return typeof(RenderHandle).GetField("_renderer", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(rh);
        }

        #endregion

        /// <summary>
        /// Yields only this view, when includeSelf is true; views with children override it to add
        /// them.
        /// </summary>
        internal virtual IEnumerable<ComponentBase> GetChildren(bool includeSelf = true, bool recursive = true)
        {
            if (includeSelf)
                yield return this;
        }
    }
}
