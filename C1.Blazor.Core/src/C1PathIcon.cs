/*
 * Draws an icon from an SVG path string set through the Data parameter; ActualData passes it
 * unchanged into the base class's path element.
 */
namespace C1.Blazor.Core
{
    public class C1PathIcon : C1VectorIcon
    {
        [Microsoft.AspNetCore.Components.Parameter]
        public string Data
        {
            get { return (string)GetValue(DataProperty); }
            set { SetValue(DataProperty, value); }
        }
        public static readonly DependencyProperty DataProperty =
            DependencyPropertyEx.Register<C1PathIcon, string>(nameof(Data), "", null, (s, o, n) =>
            {
                // Each new Data value triggers UpdateGeometry.
                s.UpdateGeometry();
            });
        protected override string ActualData
        {
            get { return Data; }
        }
    }
}
