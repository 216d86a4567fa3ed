/*
 * Holds the appearance of a bordered box. Background colour, padding, border thickness and border
 * colour are plain properties; border alignment is a registered dependency property. Each setter
 * stores a value only when it differs from the old one, then calls a matching internal hook. The
 * hooks here are empty, so derived types in the assembly override them to react. Alignment changes
 * reach their hook through the dependency property's change callback instead of a setter.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Microsoft.AspNetCore.Components;

namespace C1.Blazor.Core
{
    public class C1Border : ComponentBase, IDependencyObject, INotifyPropertyChanged
    {
        /// <summary>
        /// Initial state is the default colour for background and border and zero thickness for
        /// padding and border.
        /// </summary>
        private C1Color _backgroundColor = ColorEx.Default;
        private C1Thickness _padding = ThicknessEx.Create(0d);
        private C1Thickness _borderThickness = ThicknessEx.Create(0d);
        private C1Color _borderColor = ColorEx.Default;

        public C1Border()
        {
            Initialize();
        }

        private void Initialize()
        {
            BorderColor = ColorEx.Default;
        }

        private void InitializeUI()
        {
        }

        private void FinalizeUI()
        {
        }

        /// <summary>
        /// Route dependency property writes and reads through the property object, with this border
        /// as owner.
        /// </summary>
        private void SetValue(DependencyProperty dp, object value)
        {
            dp.SetValue(this, value, true);
        }

        private object GetValue(DependencyProperty dp)
        {
            return dp.GetValue(this);
        }

        public C1Color BackgroundColor
        {
            get { return _backgroundColor; }
            set
            {
                // Setting an equal value is a no-op, so the hook runs only on a real change.
                if (_backgroundColor != value)
                {
                    _backgroundColor = value;
                    OnBackgroundChanged();
                }
            }
        }

        [Parameter]
        public C1Thickness BorderThickness
        {
            get { return _borderThickness; }
            set
            {
                // Thicknesses are compared through ThicknessEx.Equals, not ==.
                if (!ThicknessEx.Equals(_borderThickness, value))
                {
                    _borderThickness = value;
                    OnBorderThicknessChanged();
                }
            }
        }

        [Parameter]
        public C1Color BorderColor
        {
            get { return _borderColor; }
            set
            {
                if (_borderColor != value)
                {
                    _borderColor = value;
                    OnBorderColorChanged();
                }
            }
        }

        [Parameter]
        public C1Thickness Padding
        {
            get { return _padding; }
            set
            {
                if (!ThicknessEx.Equals(_padding, value))
                {
                    _padding = value;
                    OnPaddingChanged();
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Fills in the calling member's name when none is given; the setters above call only their
        /// hooks, not this method.
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        internal virtual void OnBackgroundChanged()
        {
        }

        internal virtual void OnPaddingChanged()
        {
        }

        internal virtual void OnBorderThicknessChanged()
        {
        }

        internal virtual void OnBorderAlignmentChanged()
        {
        }

        internal virtual void OnBorderColorChanged()
        {
        }

        #region BorderAlignment DependencyProperty

        /// <summary>
        /// Defaults to BorderAlignment.Inner. The lambda receives the border with the old and new
        /// values and only forwards to OnBorderAlignmentChanged.
        /// </summary>
        public static readonly DependencyProperty BorderAlignmentProperty = DependencyPropertyEx.Register<C1Border, BorderAlignment>("BorderAlignment", BorderAlignment.Inner, null, (border, o, n) => border.OnBorderAlignmentChanged());

        #endregion
    }
}
