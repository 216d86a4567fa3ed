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
}
