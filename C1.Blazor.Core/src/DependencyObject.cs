/*
 * Stores per-object property values and data bindings outside the objects themselves. Each
 * DependencyProperty keeps weak tables keyed by the owning IDependencyObject: one for local values
 * and one holding at most one Binding per owner. SetBinding reads the source path through
 * Binding.Execute and stores the result with SetValue. A source that raises PropertyChanged for
 * the bound path pushes new values the same way. A local SetValue either writes back to the source
 * (TwoWay) or detaches the binding, and the optional changing and changed callbacks fire around
 * every real change.
 */
using System;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;

namespace C1.Blazor.Core
{
    /// <summary>
    /// Owners never hold the values. An owner with no stored entry reads DefaultValue, and the weak
    /// tables drop an entry once its owner is garbage collected.
    /// </summary>
    public class DependencyProperty
    {
        internal object DefaultValue { get; private set; }

        /// <summary>
        /// Both callbacks receive (owner, old value, new value); either may be null and is then
        /// skipped.
        /// </summary>
        Action<object, object, object> _propertyChanging;
        Action<object, object, object> _propertyChanged;
        /// <summary>
        /// ConditionalWeakTable.Add throws when the key already exists, so every replacement below
        /// removes the old entry first.
        /// </summary>
        ConditionalWeakTable<object, object> _values = new ConditionalWeakTable<object, object>();
        ConditionalWeakTable<IDependencyObject, Binding> _bindings = new ConditionalWeakTable<IDependencyObject, Binding>();

        internal DependencyProperty(object defaultValue, Action<object, object, object> propertyChanging, Action<object, object, object> propertyChanged)
        {
            DefaultValue = defaultValue;
            _propertyChanging = propertyChanging;
            _propertyChanged = propertyChanged;
        }

        /// <summary>
        /// Values that are equal by Equals, or both null, return before any callback: setting 5
        /// when 5 is stored, or when nothing is stored and DefaultValue is 5, changes nothing.
        /// updateBindingSource is false when the value comes from the binding itself, so it neither
        /// writes back nor removes that binding.
        /// </summary>
        internal void SetValue(IDependencyObject o, object value, bool updateBindingSource = true)
        {
            object currentValue;
            if (!_values.TryGetValue(o, out currentValue))
            {
                currentValue = DefaultValue;
            }

            if (currentValue == null && value == null || currentValue != null && currentValue.Equals(value))
            {
                // No-op
                return;
            }

            if (_propertyChanging != null)
            {
                _propertyChanging(o, currentValue, value);
            }

            _values.Remove(o);
            _values.Add(o, value);

            Binding binding;
            if (updateBindingSource && _bindings.TryGetValue(o, out binding))
            {
                // TwoWay converts the value back to the type of the source property found through
                // the path, then writes it to the source. Any failure here is swallowed, after the
                // local value is already stored.
                if (binding.Mode == BindingMode.TwoWay)
                {
                    try
                    {
                        var pParam = Expression.Parameter(binding.Source.GetType(), "o");
                        var valueExpr = ExpressionEx.GetPropertyPathExpression(pParam, binding.Path);
                        var sourceType = valueExpr.Type;

                        if (binding.Converter != null)
                        {
                            value = binding.Converter.ConvertBack(value, sourceType, binding.ConverterParameter, binding.ConverterLanguage);
                        }
                        binding.Source.SetPropertyValue(binding.Path, value);
                    }
                    catch
                    {
                        // Simply ignore
                    }

                }
                else
                {
                    // A local value set on a OneWay or OneTime binding replaces it: the binding is
                    // unsubscribed and forgotten, so later source changes no longer arrive.
                    DetachNotifications(binding);
                    _bindings.Remove(o);
                }
            }

            // Runs last, after the value is stored and any write-back is attempted, so handlers
            // that call GetValue see the new value.
            if (_propertyChanged != null)
            {
                _propertyChanged(o, currentValue, value);
            }
        }

        /// <summary>
        /// Returns the stored value if there is one. Otherwise an ICloneable default is cloned and
        /// stored for this owner, so mutating the result never changes the shared default or other
        /// owners. The clone is stored without raising the callbacks.
        /// </summary>
        internal object GetValue(IDependencyObject o)
        {
            object value;
            if (_values.TryGetValue(o, out value))
            {
                return value;
            }

            var c = DefaultValue as ICloneable;
            if (c != null)
            {
                value = c.Clone();
                _values.Add(o, value);
                return value;
            }
            return DefaultValue;
        }

        /// <summary>
        /// Callbacks fire only when a local value was stored, with DefaultValue as the new value
        /// even if it equals the old one. Any binding is dropped either way.
        /// </summary>
        internal void ClearValue(IDependencyObject o)
        {
            object currentValue;
            if (_values.TryGetValue(o, out currentValue))
            {
                if (_propertyChanging != null)
                {
                    _propertyChanging(o, currentValue, DefaultValue);
                }

                _values.Remove(o);

                if (_propertyChanged != null)
                {
                    _propertyChanged(o, currentValue, DefaultValue);
                }
            }

            Binding binding;
            if (_bindings.TryGetValue(o, out binding))
            {
                DetachNotifications(binding);
                _bindings.Remove(o);
            }
        }

        /// <summary>
        /// Removes the binding only if it equals the stored one by Mode, Source and Path. The value
        /// then falls back to the default through ClearValue, which finds no binding left.
        /// </summary>
        internal void RemoveBinding(IDependencyObject target, Binding binding)
        {
            Binding b;
            if (_bindings.TryGetValue(target, out b))
            {
                if (b.Equals(binding))
                {
                    DetachNotifications(b);
                    _bindings.Remove(target);
                    ClearValue(target);
                }
            }
        }

        /// <summary>
        /// With overwriteIfAlreadySet false, an existing binding is kept and nothing changes.
        /// Otherwise the old subscription is removed and the new one attached. The source's current
        /// value is then applied with updateBindingSource false, so this first push neither writes
        /// back nor removes the binding just stored.
        /// </summary>
        internal void SetBinding(IDependencyObject target, Binding binding, bool overwriteIfAlreadySet = true)
        {
            Binding oldBinding;
            if (_bindings.TryGetValue(target, out oldBinding))
            {
                if (!overwriteIfAlreadySet)
                    return;
                DetachNotifications(oldBinding);
            }
            AttachNotifications(target, binding);
            _bindings.Remove(target);
            _bindings.Add(target, binding);
            SetValue(target, binding.Execute(typeof(object)), false);
        }

        /// <summary>
        /// OneTime bindings and sources without INotifyPropertyChanged get no subscription. The
        /// handler is kept on the binding so DetachNotifications can remove the same delegate. It
        /// reacts only when PropertyName equals the whole Path string.
        /// </summary>
        private void AttachNotifications(IDependencyObject target, Binding binding)
        {
            if (binding.Mode != BindingMode.OneTime)
            {
                var n = binding.Source as INotifyPropertyChanged;
                if (n != null)
                {
                    binding.OnSourcePropertyChanged = delegate (object s, PropertyChangedEventArgs e)
                    {
                        if (e.PropertyName == binding.Path)
                        {
                            SetValue(target, binding.Execute(typeof(object)), updateBindingSource: false);
                        }
                    };
                    n.PropertyChanged += binding.OnSourcePropertyChanged;
                }
            }
        }

        /// <summary>
        /// Mirrors AttachNotifications: only a handler stored on the binding is unsubscribed.
        /// </summary>
        private static void DetachNotifications(Binding binding)
        {
            if (binding.Mode != BindingMode.OneTime)
            {
                var n = binding.Source as INotifyPropertyChanged;
                if (n != null && binding.OnSourcePropertyChanged != null)
                {
                    n.PropertyChanged -= binding.OnSourcePropertyChanged;
                }
            }
        }
    }

    internal static class IDependencyObjectEx
    {
        /// <summary>
        /// Builds the Binding from a lambda such as o =&gt; o.Name. ConverterParameter and
        /// ConverterLanguage stay null.
        /// </summary>
        public static void SetBinding<T>(this IDependencyObject target, DependencyProperty dp, T source, 
            Expression<Func<T, object>> expr, 
            IValueConverter converter = null, 
            bool overwriteIfAlreadySet = true, 
            BindingMode mode = BindingMode.OneWay)
        {
            dp.SetBinding(target, new Binding()
            {
                Source = source,
                Path = expr.GetPropertyPath(),
                Converter = converter,
                Mode = mode
            }, overwriteIfAlreadySet);
        }

        /// <summary>
        /// The probe Binding needs only the fields that Binding.Equals compares, so no converter is
        /// passed.
        /// </summary>
        public static void RemoveBinding<T>(this IDependencyObject target, DependencyProperty dp, T source, Expression<Func<T, object>> expr, 
            BindingMode mode = BindingMode.OneWay)
        {
            dp.RemoveBinding(target, new Binding() { Source = source, Path = expr.GetPropertyPath(), Mode = mode });
        }
    }

    /// <summary>
    /// Describes one source property path bound to a target dependency property.
    /// </summary>
    internal class Binding
    {
        public IValueConverter Converter { get; set; }

        public System.Globalization.CultureInfo ConverterLanguage { get; set; }

        public BindingMode Mode { get; set; }

        public object ConverterParameter { get; set; }

        public string Path { get; set; }

        public object Source { get; set; }

        internal PropertyChangedEventHandler OnSourcePropertyChanged { get; set; }

        /// <summary>
        /// Reads the path from Source and passes the result through Converter when one is set.
        /// targetType reaches only the converter.
        /// </summary>
        internal object Execute(Type targetType)
        {
            object value = Source.GetPropertyValue<object>(Path);
            if (Converter != null)
            {
                return Converter.Convert(value, targetType, ConverterParameter, ConverterLanguage);
            }
            return value;
        }

        /// <summary>
        /// Source is compared by reference and Path by string value. Converter and its parameter
        /// and language are ignored.
        /// </summary>
        public override bool Equals(object obj)
        {
            var other = obj as Binding;
            if (other == null)
            {
                return false;
            }
            if (other.Mode == Mode && other.Source == Source && other.Path == Path)
            {
                return true;
            }
            return false;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

    }
}
