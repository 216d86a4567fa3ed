using System;

namespace C1.Blazor.Core
{
    /// <summary>
    /// Represents the complete description of a typeface.
    /// </summary>
    public class C1Font
    {
        private Func<double> _getFontSize;
        private Func<string> _getFontFamily;
        private Func<string> _getFontWeight;
        private Func<string> _getFontStyle;

        /// <summary>
        /// Initializes a new instance of the <see cref="C1Font"/> class.
        /// </summary>
        public C1Font(Func<double> getFontSize, Func<string> getFontFamily, Func<string> getFontWeight, Func<string> getFontStyle)
        {
            _getFontSize = getFontSize;
            _getFontFamily = getFontFamily;
            _getFontWeight = getFontWeight;
            _getFontStyle = getFontStyle;
        }

        /// <summary>
        /// Occurs when the Font changed.
        /// </summary>
        public event EventHandler Changed;

        /// <summary>
        /// Gets the size of the font.
        /// </summary>
        public double FontSize
        {
            get { return _getFontSize(); }
        }

        /// <summary>
        /// Gets the base font family.
        /// </summary>
        public string FontFamily
        {
            get { return _getFontFamily(); }
        }

        /// <summary>
        /// Gets a value indicating whether Font is a bold weight.
        /// </summary>
        public bool? IsBold
        {
            get { var fontWeight = _getFontWeight(); return fontWeight != null ? fontWeight == "bold" : null; }
        }

        /// <summary>
        /// Gets a value indicating whether Font is an italic style.
        /// </summary>
        public bool? IsItalic
        {
            get { var fontStyle = _getFontStyle(); return fontStyle != null ? fontStyle == "italic" : null; }
        }

        /// <summary>      
        /// Raises the <see cref="Changed"/> event.
        /// </summary>
        protected internal virtual void OnChanged()
        {
            if (Changed != null)
            {
                Changed(this, new EventArgs());
            }
        }

        /// <summary>
        /// Creates a C1Font.
        /// </summary>
        /// <param name="fontSize">The size of the font.</param>
        /// <param name="fontFamily">The base font family.</param>
        /// <param name="isBold">Indicates whether Font is a bold weight.</param>
        /// <param name="isItalic">Indicates whether Font is an italic weight.</param>
        /// <returns></returns>
        public static C1Font Create(double? fontSize = null, string fontFamily = null, bool? isBold = null, bool? isItalic = null)
        {
            return Create(
                () => fontSize != null ? fontSize.GetValueOrDefault() : double.NaN,
                () => fontFamily,
                () => isBold,
                () => isItalic);
        }

        /// <summary>
        /// Creates a C1Font.
        /// </summary>
        /// <param name="getFontSize">Function to get the font size.</param>
        /// <param name="getFontFamily">Function to get the base font family.</param>
        /// <param name="getIsBold">Function to get a value indicating whether Font is a bold weight.</param>
        /// <param name="getIsItalic">Function to get a value indicating whether Font is an italic weight.</param>
        /// <returns></returns>
        public static C1Font Create(Func<double> getFontSize = null, Func<string> getFontFamily = null, Func<bool?> getIsBold = null, Func<bool?> getIsItalic = null)
        {
            return new C1Font(
                () => getFontSize?.Invoke() ?? double.NaN,
                () => getFontFamily?.Invoke(),
                () => getIsBold?.Invoke() is bool isBold ? (isBold ? "bold" : "normal") : null,
                () => getIsItalic?.Invoke() is bool isItalic ? (isItalic ? "italic" : "normal") : null);
        }

        /// <summary>
        /// Cascades a chain of C1Font using the font property values priority.
        /// </summary>
        /// <param name="fonts">The chain of C1Font to cascade.</param>
        /// <returns></returns>
        public static C1Font Cascade(params C1Font[] fonts)
        {
            return Create(
                () =>
                {
                    foreach (var font in fonts)
                    {
                        if (font == null)
                            continue;
                        var fontSize = font.FontSize;
                        if (fontSize.IsFinite())
                            return fontSize;
                    }
                    return double.NaN;
                },
                () =>
                {
                    foreach (var font in fonts)
                    {
                        if (font == null)
                            continue;
                        var fontFamily = font.FontFamily;
                        if (fontFamily != null)
                            return fontFamily;
                    }
                    return null;
                },
                () =>
                {
                    foreach (var font in fonts)
                    {
                        if (font == null)
                            continue;
                        var isBold = font.IsBold;
                        if (isBold != null)
                            return isBold;
                    }
                    return false;
                },
                () =>
                {
                    foreach (var font in fonts)
                    {
                        if (font == null)
                            continue;
                        var isItalic = font.IsItalic;
                        if (isItalic != null)
                            return isItalic;
                    }
                    return false;
                });
        }
    }
}
