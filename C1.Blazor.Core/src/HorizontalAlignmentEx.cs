/*
 * Maps horizontal alignment to CSS text-align and flex justify-content values, with shortcuts to
 * the enum members.
 */
namespace C1.Blazor.Core
{
    internal static class HorizontalAlignmentEx
	{
        public static C1HorizontalAlignment Center = C1HorizontalAlignment.Center;
        public static C1HorizontalAlignment Right = C1HorizontalAlignment.Right;
        public static C1HorizontalAlignment Left = C1HorizontalAlignment.Left;
        public static C1HorizontalAlignment Stretch = C1HorizontalAlignment.Stretch;

        /// <summary>
        /// Stretch becomes Justify for text. Any value outside the four cases falls back to Left.
        /// </summary>
        internal static C1StyleTextAlign ToTextAlignment(this C1HorizontalAlignment alignment)
        {
            switch (alignment)
            {
                case C1HorizontalAlignment.Left:
                    return C1StyleTextAlign.Left;
                case C1HorizontalAlignment.Center:
                    return C1StyleTextAlign.Center;
                case C1HorizontalAlignment.Right:
                    return C1StyleTextAlign.Right;
                case C1HorizontalAlignment.Stretch:
                    return C1StyleTextAlign.Justify;
            }
            return C1StyleTextAlign.Left;
        }

        /// <summary>
        /// Unlike the text mapping, Stretch maps to Center here. Left and Right map to the flex
        /// start and end, and unknown values map to FlexStart.
        /// </summary>
        internal static C1StyleJustifyContent ToJustifyContent(this C1HorizontalAlignment alignment)
        {
            switch (alignment)
            {
                case C1HorizontalAlignment.Left:
                    return C1StyleJustifyContent.FlexStart;
                case C1HorizontalAlignment.Center:
                    return C1StyleJustifyContent.Center;
                case C1HorizontalAlignment.Right:
                    return C1StyleJustifyContent.FlexEnd;
                case C1HorizontalAlignment.Stretch:
                    return C1StyleJustifyContent.Center;
                default:
                    return C1StyleJustifyContent.FlexStart;
            }
        }
    }
}
