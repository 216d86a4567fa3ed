/*
 * Base for behaviours that add logic to a component of type T without subclassing it. The target
 * arrives as a cascading value. OnInitialized attaches to it and Dispose detaches from it, each
 * passing straight to the overridable OnAttachedTo and OnDetachingFrom hooks.
 */
using Microsoft.AspNetCore.Components;

namespace C1.Blazor.Core
{
    public abstract class C1Behavior<T> : ComponentBase, System.IDisposable
        where T : ComponentBase
    {
        /// <summary>
        /// Attaches behavior to an object (or which inherits from it).
        /// </summary>
        /// <param name="view">The object to attach to.</param>
        public void Attach(T view)
        {
            OnAttachedTo(view);
        }

        /// <summary>
        /// Detaches behavior from a component.
        /// </summary>
        /// <param name="o">The object to detach from.</param>
        public void Detach(T o)
        {
            OnDetachingFrom(o);
        }

        /// <summary>
        /// When overridden in a derived class, is invoked whenever attachment to an object occurs.
        /// </summary>
        /// <param name="view">The object to which to attach.</param>
        protected virtual void OnAttachedTo(T view)
        {
        }

        /// <summary>
        /// When overridden in a derived class, is invoked when the behavior is detached from its current object.
        /// </summary>
        /// <param name="view">The object to detach from.</param>
        protected virtual void OnDetachingFrom(T view)
        {
        }

        /// <summary>
        /// Gets the object to which this behavior is attached.
        /// </summary>
        /// <value>The object to which the behavior is attached.</value>
        [CascadingParameter]
        protected T AssociatedObject { get; set; }

        protected override void OnInitialized()
        {
            // Runs once when this behaviour initialises. If no cascading value of type T is
            // present, AssociatedObject is null and the hook receives null.
            Attach(AssociatedObject);
        }

        /// <summary>
        /// Detaches behavior from its object.
        /// </summary>
        public void Dispose()
        {
            // Detaches from whatever AssociatedObject holds at this moment, which can differ from
            // the attached object if the cascading value changed since.
            Detach(AssociatedObject);
        }
    }
}
