/*
 * Event arguments that let handlers postpone completion: a handler takes a deferral and later
 * calls Complete, while the raising code can await WaitDeferralsAsync, which is handled by the
 * shared awaiter.
 */
using System;
using System.Threading.Tasks;

namespace C1.Blazor.Core
{
    public class AsyncEventArgs : EventArgs
    {
        protected AsyncEventArgsDeferralsAwaiter Awaiter { get; } = new AsyncEventArgsDeferralsAwaiter();

        internal AsyncEventArgs()
        {
        }

        public AsyncEventArgsDeferral GetDeferral()
        {
            return Awaiter.GetDeferral();
        }

        internal Task WaitDeferralsAsync()
        {
            return Awaiter.WaitDeferralsAsync();
        }
    }

    public sealed class AsyncEventArgsDeferral
    {
        internal AsyncEventArgsDeferral()
        {
        }

        public void Complete()
        {
            // Raises Completed with a fresh EventArgs; with no subscriber it does nothing.
            Completed?.Invoke(this, new EventArgs());
        }

        internal event EventHandler Completed;
    }

    /// <summary>
    /// Counts the deferrals handed out for one event and completes its task once all of them are
    /// complete.
    /// </summary>
    public sealed class AsyncEventArgsDeferralsAwaiter
    {
        private readonly object _lock = new object();
        private int _pending;
        private TaskCompletionSource<bool> _allCompleted;

        internal AsyncEventArgsDeferralsAwaiter()
        {
        }

        internal AsyncEventArgsDeferral GetDeferral()
        {
            var deferral = new AsyncEventArgsDeferral();
            lock (_lock)
            {
                _pending++;
            }
            deferral.Completed += OnDeferralCompleted;
            return deferral;
        }

        /// <summary>
        /// Completes at once when no deferral is pending.
        /// </summary>
        internal Task WaitDeferralsAsync()
        {
            lock (_lock)
            {
                if (_pending == 0)
                    return Task.CompletedTask;
                _allCompleted ??= new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
                return _allCompleted.Task;
            }
        }

        private void OnDeferralCompleted(object sender, EventArgs e)
        {
            // A deferral counts once, however often Complete is called on it.
            ((AsyncEventArgsDeferral)sender).Completed -= OnDeferralCompleted;
            TaskCompletionSource<bool> allCompleted = null;
            lock (_lock)
            {
                if (--_pending == 0)
                {
                    allCompleted = _allCompleted;
                    _allCompleted = null;
                }
            }
            allCompleted?.TrySetResult(true);
        }
    }
}
