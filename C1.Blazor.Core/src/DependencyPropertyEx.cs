/*
 * Builds DependencyProperty instances from a default value and optional typed changing and changed
 * callbacks. Each callback is wrapped so that the untyped owner and values are cast to C and P,
 * and a missing callback becomes a no-op. Only the default and the two wrappers reach the
 * constructor; the expression or name argument is not passed on.
 */
using System;
using System.Linq.Expressions;

namespace C1.Blazor.Core
{
    internal static class DependencyPropertyEx
	{
        public static DependencyProperty Register<C, P>(Expression<Func<C, P>> expr, P defaultValue, Action<C, P, P> propertyChanging = null, Action<C, P, P> propertyChanged = null) where C : IDependencyObject
        {
            return new DependencyProperty(
                defaultValue,
                (b, o, n) => { if (propertyChanging != null) propertyChanging((C)b, (P)o, (P)n); },
                (b, o, n) => { if (propertyChanged != null) propertyChanged((C)b, (P)o, (P)n); });
        }

        public static DependencyProperty Register<C, P>(string propertyName, P defaultValue, Action<C, P, P> propertyChanging = null, Action<C, P, P> propertyChanged = null) where C : IDependencyObject
        {
            return new DependencyProperty(
                defaultValue,
                (b, o, n) => { if (propertyChanging != null) propertyChanging((C)b, (P)o, (P)n); },
                (b, o, n) => { if (propertyChanged != null) propertyChanged((C)b, (P)o, (P)n); });
        }
    }
}
