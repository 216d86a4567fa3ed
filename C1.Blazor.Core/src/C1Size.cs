namespace C1.Blazor.Core
{
    /// <summary>
    /// Structure that contains the width and height of an object.
    /// </summary>
    public struct C1Size
    {
        /// <summary>
        /// Creates instance of C1Size.
        /// </summary>
        public C1Size(double width, double height)
        {
            Width = width;
            Height = height;
        }

        /// <summary>
        /// Gets or sets the width.
        /// </summary>
        public double Width { get; set; }

        /// <summary>
        /// Gets or sets the height.
        /// </summary>
        public double Height { get; set; }
    }
}
