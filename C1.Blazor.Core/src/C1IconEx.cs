namespace C1.Blazor.Core
{
    /// <summary>
    /// Class serves as package of extension and simplifies work with icon.
    /// </summary>
    static internal class C1IconEx
    {
        /// <summary>
        /// Method returns color of foreground
        /// </summary>
        /// <param name="icon"></param>
        /// <returns></returns>
        public static C1Color GetForeground(this C1Icon icon) => icon.Style.Color;

        /// <summary>
        /// Method sets up color of foreground
        /// </summary>
        /// <param name="icon"></param>
        /// <param name="color"></param>
        public static void SetForeground(this C1Icon icon, C1Color color) => icon.Style.Color = color;

        /// <summary>
        ///  Method sets up stroke color to path icon
        /// </summary>
        /// <param name="icon"></param>
        /// <param name="color"></param>
        public static void SetStrokeColor(this C1VectorIcon icon, C1Color color) => icon.Style.Stroke = color;
    }
}
