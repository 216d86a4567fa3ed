/*
 * Renders a loading image as one img element, with the view's class and style and a packaged
 * animated picture.
 */
using System.ComponentModel;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace C1.Blazor.Core
{
    public class C1ActivityIndicator : C1View, INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        [Inject]
        private NavigationManager Navigator { get; set; }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "img");
            // The class attribute is left out when Class is null, empty or whitespace.
            if (!string.IsNullOrWhiteSpace(Class))
                builder.AddAttribute(1, "class", this.Class);
            builder.AddAttribute(2, "style", this.Style);
            // The relative path is resolved against the app's base address and only the path part
            // is kept. With an app base path of /app/, src becomes
            // /app/_content/C1.Blazor.Core/activity_indicator.gif.
            builder.AddAttribute(3, "src", Navigator.ToAbsoluteUri("_content/C1.Blazor.Core/activity_indicator.gif").AbsolutePath);
            builder.CloseElement();
        }
    }
}
