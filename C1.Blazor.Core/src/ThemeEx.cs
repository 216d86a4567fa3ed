/*
 * Supplies fixed default colours for component surfaces such as headers, borders, selection,
 * cursor and editors. Each public property reads a Lazy field whose factory runs once, on first
 * access, after which the value stays cached for the life of the process. Some factories read
 * other properties (IsDark, ForegroundColor), so those values are resolved first through their own
 * Lazy. That dependency chain must stay acyclic, because a Lazy that re-enters itself while
 * creating its value throws InvalidOperationException.
 */
using System;

namespace C1.Blazor.Core
{
    internal static class ThemeEx
    {
        public static bool IsDark => _isDark.Value;
        public static C1Color BackgroundColor => _backgroundColor.Value;
        public static C1Color ForegroundColor => _foregroundColor.Value;
        public static C1Color AccentBackground => _accentBackgroundColor.Value;
        public static C1Color AccentForeground => _accentForegroundColor.Value;
        public static C1Color SelectionBackgroundColor => _selectionBackgroundColor.Value;
        /// <summary>
        /// The selection and cursor foregrounds have no cache of their own; both return
        /// ForegroundColor.
        /// </summary>
        public static C1Color SelectionForegroundColor => ForegroundColor;
        public static C1Color CursorBackgroundColor => _cursorBackgroundColor.Value;
        public static C1Color CursorForegroundColor => ForegroundColor;
        public static C1Color EditorBackgroundColor => _editorBackgroundColor.Value;
        public static C1Color EditorForegroundColor => _editorForegroundColor.Value;
        public static C1Color HeaderBackgroundColor => _headerBackgroundColor.Value;
        public static C1Color HeaderForegroundColor => _headerForegroundColor.Value;
        public static C1Color BorderColor => _borderColor.Value;
        public static C1Color SecondBackgroundColor => _secondBackgroundColor.Value;

        /// <summary>
        /// This always returns false, so every IsDark check below takes its second branch.
        /// </summary>
        private static bool GetIsDark()
        {
            return false;
        }

        private static C1Color GetBackgroundColor() 
        {
            return C1Color.White;
        }

        private static C1Color GetForegroundColor()
        {
            return C1Color.Black;
        }

        private static C1Color GetAccentBackgroundColor()
        {
            return ColorEx.FromARGB(255, 212, 234, 241);
        }

        private static C1Color GetAccentForegroundColor()
        {
            return C1Color.Black;
        }

        /// <summary>
        /// Uses the same ARGB arguments as the accent background but is held in its own Lazy, so
        /// the two can be changed independently.
        /// </summary>
        private static C1Color GetSelectionBackgroundColor()
        {
            return ColorEx.FromARGB(255, 212, 234, 241);
        }

        private static C1Color GetCursorBackgroundColor()
        {
            return ColorEx.FromARGB(255, 186, 221, 233);
        }

        private static C1Color GetEditorBackgroundColor()
        {
            return C1Color.White;
        }

        private static C1Color GetEditorForegroundColor()
        {
            return C1Color.Black;
        }

        /// <summary>
        /// Reading IsDark forces _isDark to resolve first. The border and second-background
        /// factories follow the same pattern.
        /// </summary>
        private static C1Color GetHeaderBackgroundColor()
        {
            return IsDark ? ColorEx.FromARGB(255, 21, 21, 22) : ColorEx.FromARGB(255, 239, 239, 243);
        }

        private static C1Color GetHeaderForegroundColor()
        {
           // Derived from ForegroundColor with only the alpha replaced by 153, so it follows any
           // change to the foreground factory.
           return ColorEx.WithAlpha(ForegroundColor, 153);
        }

        private static C1Color GetBorderColor()
        {
            return IsDark ? ColorEx.FromARGB(255, 38, 38, 38) : ColorEx.FromARGB(255, 199, 199, 204);
        }

        private static C1Color GetSecondBackgroundColor()
        {
            return IsDark ? ColorEx.FromARGB(255, 169, 169, 169) : ColorEx.FromARGB(255, 211, 211, 211);
        }

        /// <summary>
        /// Built with the default thread-safety mode, so concurrent first reads still run each
        /// factory only once. These fields are set by the type initializer before any property
        /// returns, even though they are declared after the methods.
        /// </summary>
        private static Lazy<bool> _isDark = new Lazy<bool>(GetIsDark);
        private static Lazy<C1Color> _backgroundColor = new Lazy<C1Color>(GetBackgroundColor);
        private static Lazy<C1Color> _foregroundColor = new Lazy<C1Color>(GetForegroundColor);
        private static Lazy<C1Color> _accentBackgroundColor = new Lazy<C1Color>(GetAccentBackgroundColor);
        private static Lazy<C1Color> _accentForegroundColor = new Lazy<C1Color>(GetAccentForegroundColor);
        private static Lazy<C1Color> _selectionBackgroundColor = new Lazy<C1Color>(GetSelectionBackgroundColor);
        private static Lazy<C1Color> _cursorBackgroundColor = new Lazy<C1Color>(GetCursorBackgroundColor);
        private static Lazy<C1Color> _editorBackgroundColor = new Lazy<C1Color>(GetEditorBackgroundColor);
        private static Lazy<C1Color> _editorForegroundColor = new Lazy<C1Color>(GetEditorForegroundColor);
        private static Lazy<C1Color> _headerBackgroundColor = new Lazy<C1Color>(GetHeaderBackgroundColor);
        private static Lazy<C1Color> _headerForegroundColor = new Lazy<C1Color>(GetHeaderForegroundColor);
        private static Lazy<C1Color> _borderColor = new Lazy<C1Color>(GetBorderColor);
        private static Lazy<C1Color> _secondBackgroundColor = new Lazy<C1Color>(GetSecondBackgroundColor);
    }
}
