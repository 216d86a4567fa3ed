/*
 * Renders a clickable, centred div that flips a boolean checked state and shows the checked or
 * unchecked content or text. Each public parameter is backed by a registered DependencyProperty,
 * so reads and writes go through GetValue and SetValue with this button as the owner. A change to
 * IsChecked runs OnChecked, which invalidates the view so it renders again. A click runs OnClick,
 * which flips IsChecked through the same setter and then reports the new value through
 * IsCheckedChanged, so a parent can bind two ways. BuildRenderTree reads the current state on
 * every render to choose what to show.
 */
using Microsoft.AspNetCore.Components.Rendering;
using System;

namespace C1.Blazor.Core
{
    public class C1ToggleButton : C1View, IDependencyObject
	{
		/// <summary>
		/// IsChecked starts as true, so a new button shows its checked text or content until it is
		/// toggled or set. Its changed callback is the only registration here that calls OnChecked.
		/// </summary>
		public static readonly DependencyProperty IsCheckedProperty = DependencyPropertyEx.Register<C1ToggleButton, bool>(nameof(IsChecked), true, null, (s, o, n) => s.OnChecked());
		/// <summary>
		/// Defaults to ColorEx.Default, which is null.
		/// </summary>
		public static readonly DependencyProperty ColorProperty = DependencyPropertyEx.Register<C1ToggleButton, C1Color>(nameof(Color), ColorEx.Default, null, (s, o, n) => s.UpdateContent());
		public static readonly DependencyProperty BorderWidthProperty = DependencyPropertyEx.Register<C1ToggleButton, double>(nameof(BorderWidth), default, null, null);
		public static readonly DependencyProperty PaddingProperty = DependencyPropertyEx.Register<C1ToggleButton, C1Thickness>(nameof(Padding), ThicknessEx.Create(0), null, null);
        public static readonly DependencyProperty IsFocusableProperty = DependencyPropertyEx.Register<C1ToggleButton, bool>(nameof(IsFocusable), true, null, null);
        public static readonly DependencyProperty CheckedTextProperty = DependencyPropertyEx.Register<C1ToggleButton, string>(nameof(CheckedText), "", null, (s, o, n) => s.UpdateContent());
        public static readonly DependencyProperty UncheckedTextProperty = DependencyPropertyEx.Register<C1ToggleButton, string>(nameof(UncheckedText), "", null, (s, o, n) => s.UpdateContent());
        public static readonly DependencyProperty CheckedImageSourceProperty = DependencyPropertyEx.Register<C1ToggleButton, Uri>(nameof(CheckedImageSource), null, null, (s, o, n) => s.UpdateContent());
        public static readonly DependencyProperty UncheckedImageSourceProperty = DependencyPropertyEx.Register<C1ToggleButton, Uri>(nameof(UncheckedImageSource), null, null, (s, o, n) => s.UpdateContent());
        public static readonly DependencyProperty CheckedContentProperty = DependencyPropertyEx.Register<C1ToggleButton, Microsoft.AspNetCore.Components.RenderFragment>(nameof(CheckedContent), null, null, (s, o, n) => s.UpdateContent());
        public static readonly DependencyProperty UncheckedContentProperty = DependencyPropertyEx.Register<C1ToggleButton, Microsoft.AspNetCore.Components.RenderFragment>(nameof(UncheckedContent), null, null, (s, o, n) => s.UpdateContent());

		void SetValue(DependencyProperty dp, object value)
		{
			dp.SetValue(this, value, true);
		}

		object GetValue(DependencyProperty dp)
		{
			return dp.GetValue(this);
        }

		public C1ToggleButton()
		{
            Initialize();
        }

		void Initialize()
        {
            
		}

        [Microsoft.AspNetCore.Components.Parameter]
        public bool IsChecked
		{
			get { return (bool)GetValue(IsCheckedProperty); }
			set { SetValue(IsCheckedProperty, value); }
		}

        [Microsoft.AspNetCore.Components.Parameter]
		public C1Color Color
		{
			get { return (C1Color)GetValue(ColorProperty); }
			set { SetValue(ColorProperty, value); }
		}

        [Microsoft.AspNetCore.Components.Parameter]
		public double BorderWidth
		{
			get { return (double)GetValue(BorderWidthProperty); }
			set { SetValue(BorderWidthProperty, value); }
		}

        [Microsoft.AspNetCore.Components.Parameter]
		public C1Thickness Padding
		{
			get { return (C1Thickness)GetValue(PaddingProperty); }
			set { SetValue(PaddingProperty, value); }
		}

        [Microsoft.AspNetCore.Components.Parameter]
        public bool IsFocusable
        {
            get { return (bool)GetValue(IsFocusableProperty); }
            set { SetValue(IsFocusableProperty, value); }
        }

        [Microsoft.AspNetCore.Components.Parameter]
        public string CheckedText
        {
            get { return (string)GetValue(CheckedTextProperty); }
            set { SetValue(CheckedTextProperty, value); }
        }

        [Microsoft.AspNetCore.Components.Parameter]
        public string UncheckedText
        {
            get { return (string)GetValue(UncheckedTextProperty); }
            set { SetValue(UncheckedTextProperty, value); }
        }

        [Microsoft.AspNetCore.Components.Parameter]
        public Uri CheckedImageSource
        {
            get { return (Uri)GetValue(CheckedImageSourceProperty); }
            set { SetValue(CheckedImageSourceProperty, value); }
        }

        [Microsoft.AspNetCore.Components.Parameter]
        public Uri UncheckedImageSource
        {
            get { return (Uri)GetValue(UncheckedImageSourceProperty); }
            set { SetValue(UncheckedImageSourceProperty, value); }
        }

        [Microsoft.AspNetCore.Components.Parameter]
        public Microsoft.AspNetCore.Components.RenderFragment CheckedContent
        {
            get { return (Microsoft.AspNetCore.Components.RenderFragment)GetValue(CheckedContentProperty); }
            set { SetValue(CheckedContentProperty, value); }
        }

        [Microsoft.AspNetCore.Components.Parameter]
        public Microsoft.AspNetCore.Components.RenderFragment UncheckedContent
        {
            get { return (Microsoft.AspNetCore.Components.RenderFragment)GetValue(UncheckedContentProperty); }
            set { SetValue(UncheckedContentProperty, value); }
        }

        [Microsoft.AspNetCore.Components.Parameter]
        public Microsoft.AspNetCore.Components.EventCallback<bool> IsCheckedChanged { get; set; }

        void UpdateContent()
        {
        }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Sequence numbers are fixed per source position, as Blazor's diffing expects. The
            // checked and unchecked branches share 10 and 11 because only one of them runs per
            // render.
            builder.OpenElement(0, "div");
            // Style is set on every render to a centred flex layout, so any Display,
            // JustifyContent or AlignItems values placed on it earlier are replaced.
            Style.Display = C1StyleDisplay.Flex;
            Style.JustifyContent = C1StyleJustifyContent.Center;
            Style.AlignItems = C1StyleAlignItems.Center;
            builder.AddAttribute(1, "style", Style);
            // When the button is not focusable, tabindex -1 drops the div from the keyboard tab
            // order. Cancelling mousedown's default keeps a click from moving focus onto the div,
            // while the click itself still fires.
            if (!this.IsFocusable)
            {
                builder.AddAttribute(2, "tabindex", "-1");
                builder.AddAttribute(3, "onmousedown", "event.preventDefault()");
            }
            builder.AddAttribute(4, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, OnClick));

            // Custom content wins over text. Text is added only when no image source is set for
            // that state and the text is not null, empty or whitespace; otherwise the div renders
            // with no content.
            if (IsChecked)
            {
                if (this.CheckedContent != null) builder.AddContent(10, this.CheckedContent);
                else if (this.CheckedImageSource == null && !string.IsNullOrWhiteSpace(this.CheckedText)) builder.AddContent(11, this.CheckedText);
            }
            else
            {
                if (this.UncheckedContent != null) builder.AddContent(10, this.UncheckedContent);
                else if (this.UncheckedImageSource == null && !string.IsNullOrWhiteSpace(this.UncheckedText)) builder.AddContent(11, this.UncheckedText);
            }
            builder.CloseElement();
        }

        /// <summary>
        /// Runs from IsChecked's changed callback, so the new state gets drawn.
        /// </summary>
        void OnChecked()
		{
			Invalidate();
		}
		/// <summary>
		/// Flips IsChecked through its setter first, so the callback receives the new value. For
		/// example, a true button becomes false and IsCheckedChanged gets false.
		/// </summary>
		async System.Threading.Tasks.Task OnClick()
		{
            IsChecked = !IsChecked;
			await IsCheckedChanged.InvokeAsync(IsChecked);
        }
    }
}
