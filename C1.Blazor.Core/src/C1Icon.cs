namespace C1.Blazor.Core
{
	/// <summary>
	/// Represents a base class for icon controls.
	/// </summary>
	public abstract class C1Icon : C1View, IDependencyObject
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="C1Icon"/> class.
        /// </summary>
        public C1Icon()
        {
            Initialize();
        }

        /// <summary>
        /// Initializes the logical part of the control.
        /// </summary>
        private void Initialize()
        {
        }
        #endregion

        #region UI Element

        /// <summary>
        /// Initializes the visual part of the control.
        /// </summary>
        protected virtual void InitializeUI()
        {
            
        }

        /// <summary>
        /// Releases the visual part of the control.
        /// </summary>
        protected virtual void FinalizeUI()
        {
        }

        #endregion UI Element

        #region Dependency Properties Helpers Methods

        /// <summary>
        /// Updates the value of a dependency property.
        /// </summary>
        /// <param name="dp">A <see cref="DependencyProperty"/> identifier.</param>
        /// <param name="value">The new value of the property.</param>
        /// <remarks>
        /// This method is ignores the test for property validity because all
        /// properties are already validated in the wrapper property setter.
        /// Setting the value to <c>null</c> restores the default value.
        /// </remarks>
        protected void SetValue(DependencyProperty dp, object value)
        {
            dp.SetValue(this, value, true);
        }

        /// <summary>
        /// Gets the value of the dependency property.
        /// </summary>
        /// <param name="dp">A <see cref="DependencyProperty"/> identifier.</param>
        /// <returns>The value that was previously set or the default valus otherwise.</returns>
        protected object GetValue(DependencyProperty dp)
        {
            return dp.GetValue(this);
        }

        #endregion

        #region Overrides

        internal void SetRenderSize(double width, double height)
        {
            this.Style.Width = width;
            this.Style.Height = height;
        }

        #endregion

        #region Private area

        #region Internal variables

        protected static double DEFAULT_WIDTH = 40;

        protected static double DEFAULT_HEIGHT = 40;

        private static double DEFAULT_RENDER_WIDTH = DEFAULT_WIDTH;

        private static double DEFAULT_RENDER_HEIGHT = DEFAULT_HEIGHT;

        #endregion

        #endregion
    }
}
