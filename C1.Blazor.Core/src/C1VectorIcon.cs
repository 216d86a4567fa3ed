using C1.Blazor.Core;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.JSInterop;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;

namespace C1.Blazor.Core
{
	/// <summary>
	/// Represents a base class for icons rendered as SVG paths.
	/// </summary>
	public abstract class C1VectorIcon : C1Icon
    {
		#region Constructor

		private C1Rect ActualViewBox { get; set; } = C1Rect.Empty;

		/// <summary>
		/// Initializes a new instance of the <see cref="C1VectorIcon"/> class.
		/// </summary>
		public C1VectorIcon()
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
        protected override void InitializeUI()
        {
            UpdateGeometry();
        }

        /// <summary>
        /// Releases the visual part of the control.
        /// </summary>
        protected override void FinalizeUI()
        {
        }

        #endregion UI Element

        #region Object Model

        /// <summary>
        /// Gets or sets the ViewBox rectangle value.
        /// </summary>
        /// <remarks>
        /// Use the ViewBox attribute to specify the aspect to use when the
        /// Icon is resized to fit its container..
        /// </remarks>
        [Microsoft.AspNetCore.Components.Parameter]
        public C1Rect ViewBox
        {
            get { return (C1Rect)GetValue(ViewBoxProperty); }
            set { SetValue(ViewBoxProperty, value); }
        }

        /// <summary>
        /// Gets or sets the Data of icon.
        /// </summary>
        protected virtual string ActualData
        {
            get
            {
				return null;
            }
        }
		#endregion

		#region Overrides

		protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
			if (!ViewBox.IsEmpty)
			{
				this.ActualViewBox = this.ViewBox;
			}
            // widths of 0 or less break in IE's implementation, breaks in Chrome as well

            builder.OpenElement(0, "svg");
            builder.AddAttribute(1, "style", new C1Style(this.Style) { StrokeWidth = Math.Max(0, ActualStrokeThickness)});
            builder.AddAttribute(2, "viewBox", 
                this.RenderBox.X.ToString(CultureInfo.InvariantCulture) + " "
               + this.RenderBox.Y.ToString(CultureInfo.InvariantCulture) + " "
               + this.RenderBox.Width.ToString(CultureInfo.InvariantCulture) + " "
               + this.RenderBox.Height.ToString(CultureInfo.InvariantCulture));
            builder.OpenElement(3, "path");
            builder.AddAttribute(4, "d", ActualData);
            builder.AddAttribute(7, "fill", "currentColor");
            builder.CloseElement();
            builder.CloseElement();
        }

        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
			await base.OnAfterRenderAsync(firstRender);
			if (ActualViewBox.IsEmpty && !string.IsNullOrWhiteSpace(ActualData))
			{
                var bounds = await Js.InvokeAsync<double[]>("C1Icon.getPathBoundingBox", ActualData);
                ActualViewBox = new C1Rect(bounds[0], bounds[1], bounds[2], bounds[3]);
                StateHasChanged();
                System.Console.WriteLine($"You can improve the rendering of C1VectorIcon if set the ViewBox=\"@(new {ActualViewBox})\" in the icon with data \"{ActualData}\"");
            }
        }
        #endregion

        #region Dependency Properties

        #region DEPENDENCY PROPERTIES REGISTRATION

        /// <summary>
        /// Identifies the <see cref="ViewBox"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ViewBoxProperty =
            DependencyPropertyEx.Register<C1VectorIcon, C1Rect>(nameof(ViewBox), RectEx.Empty, null, (s, o, n) =>
            {
                s.OnViewBoxChanged();
            });
        #endregion

        #endregion

        #region Private

        #region Event Handlers

        private void OnViewBoxChanged()
        {
            UpdateActualViewBox();
            UpdatePath();
        }   

        private void OnStrokeThicknessChanged()
        {
            UpdatePath();
        }     

        private void OnStrokeColorChanged()
        {
            UpdatePath();
        }

        #endregion

        #region Private Methods

        private C1Rect RenderBox
        {
            get
            {
                var rect = ActualViewBox;
                if (!rect.IsFinite())
                {
                    return new C1Rect(0, 0, 0, 0);
                }
                rect.Inflate(ActualStrokeThickness, ActualStrokeThickness);
                return rect;
            }
        }

        private double ActualStrokeThickness
        {
            get
            {
                var k = (float)Math.Max(this.ActualViewBox.Width / DEFAULT_WIDTH, this.ActualViewBox.Height / DEFAULT_HEIGHT);
                return Math.Max(0, this.Style.StrokeWidth.GetValueOrDefault()) * k;
            }
        }

        internal virtual bool IsFilled
        {
            get
            {
                return true;
            }
        }

        private void UpdateActualViewBox()
        {
            this.ActualViewBox = this.ViewBox;
        }

        private void UpdatePath()
        {
        }

        protected void UpdateGeometry()
        {
        }

        #endregion
        #endregion
    }
}
