/*
 * Draws only the rows that fall inside the viewport of a virtualized list. It uses a one-column
 * CSS grid with one track per item, so the grid has the full list's height while each drawn row is
 * placed on its own track. Setting Viewport triggers a render. Row style, content and clicks are
 * passed to the owning ListView. When more items can be loaded and the viewport reaches past the
 * last item, an activity row is added and loading is started.
 */
using C1.Blazor.Core;
using C1.DataCollection;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using System;

namespace C1.Blazor.ListView
{
    /// <summary>
    /// Hosts <see cref="C1ListView{TItem}"/>'s items when virtualizing is enabled.
    /// </summary>
    public class ListViewVirtualStackPanel<TItem> : ComponentBase
    {
        C1Rect _viewport;

        internal C1Rect Viewport
        {
            get => _viewport;
            set
            {
                // Skipping an unchanged viewport avoids a render on every repeated assignment of
                // the same rectangle.
                if (_viewport == value) return;
                _viewport = value;
                this.StateHasChanged();
            }
        }

        internal C1ListView<TItem> ListView { get; set; }

        /// <summary>
        /// Null until ListView is set, in which case nothing is rendered.
        /// </summary>
        private IDataCollection<object> Items => this.ListView?.Items;

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            if (Items != null)
            {
                var viewport = Viewport;

                // A zero height gives no visible range, so nothing is drawn yet.
                if (viewport.Height > 0)
                {
                    var itemHeight = this.ListView.ItemHeight;

                    var showProgress = Items.CanLoadMoreItems();

                    var loadProgressHeight = 43;

                    builder.OpenElement(0, "div");

                    var style = new C1Style();

                    style.Display = C1StyleDisplay.Grid;
                    style.GridTemplateColumns = "1fr";
                    // With 3 items of height 40 and more to load, this gives repeat(3,…40…)
                    // followed by one extra track of 43 for the activity row.
                    style.GridTemplateRows = $"repeat({Items.Count},{new C1StyleLength(itemHeight)})" + (showProgress ? $" {new C1StyleLength(loadProgressHeight)}" : "");

                    builder.AddAttribute(1, "style", style);

                    // With itemHeight 40, a viewport from 100 to 300 gives floor(2.5)=2 and
                    // ceil(7.5)=8, and Between receives 0 and Count - 1 as its bounds.
                    int firstIndex = MathEx.Between(0, Items.Count - 1, (int)Math.Floor(viewport.Top / itemHeight));
                    int lastIndex = MathEx.Between(0, Items.Count - 1, (int)Math.Ceiling(viewport.Bottom / itemHeight), true);

                    for (int visibleIndex = firstIndex; visibleIndex <= lastIndex; visibleIndex++)
                    {
                        // The for variable is shared across iterations, so the click lambdas below
                        // must capture this per-row copy or they would all see the final index.
                        int index = visibleIndex;
                        var item = Items[index];

                        builder.OpenElement(2, "div");
                        // Keying by index lets Blazor match rows between renders as the visible
                        // window shifts.
                        builder.SetKey(index);
                        builder.AddAttribute(3, "class", "list-view-row");

                        C1Style itemStyle = new C1Style(this.ListView.ItemStyle);

                        // A separator width other than 1 replaces the item style's border width,
                        // with a margin of half that width.
                        if (this.ListView.SeparatorWidth != 1)
                        {
                            itemStyle.BorderWidth = ThicknessEx.Create(0, this.ListView.SeparatorWidth);
                            itemStyle.Margin = ThicknessEx.Create(0, this.ListView.SeparatorWidth / 2);
                        }

                        // Runs after the base style so the ListView can override any of it per
                        // index.
                        PrepareItemStyle(index, itemStyle);

                        // The grid track sets the row height, so any height the style carries is
                        // dropped.
                        itemStyle.Height = null;

                        // Grid rows count from 1, so item 0 goes on row 1.
                        itemStyle.GridRow = (C1StyleGridSpan)(index + 1);
                        builder.AddAttribute(4, "style", itemStyle);
                        builder.AddAttribute(5, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, (MouseEventArgs e) => OnClick(e, index)));
                        builder.AddAttribute(6, "ondblclick", EventCallback.Factory.Create<MouseEventArgs>(this, (MouseEventArgs e) => OnDoubleClick(e, index)));

                        var fragment = GetItemContent(index);

                        builder.AddContent(7, fragment);
                        builder.CloseElement();
                    }

                    if (Items.CanLoadMoreItems())
                    {
                        // With 10 items of height 40, a viewport bottom of 420 passes 400 and
                        // shows the row.
                        if (viewport.Bottom > Items.Count * itemHeight)
                        {
                            builder.OpenElement(20, "div");
                            builder.AddAttribute(21, "class", "list-view-row");

                            var progressStyle = new C1Style
                            {
                                Padding = ThicknessEx.Create(8),
                                JustifyContent = C1StyleJustifyContent.Center,
                                BorderWidth = new C1Thickness(0),
                            };

                            // Uses the extra track that the template adds after the item tracks.
                            progressStyle.GridRow = (C1StyleGridSpan)(Items.Count + 1);
                            builder.AddAttribute(22, "style", progressStyle);

                            builder.OpenComponent<C1ActivityIndicator>(23);
                            builder.AddAttribute(24, "style", new C1Style { Height = C1StyleLength.FitParent });
                            builder.CloseComponent();

                            builder.CloseElement();

                            // Loading starts while this row renders, and the returned task is not
                            // awaited here.
                            Items.LoadMoreItemsAsync();
                        }

                    }

                    builder.CloseElement();
                }
            }
        }

        private void PrepareItemStyle(int index, C1Style style)
        {
            this.ListView.PrepareItemStyle(index, style);
        }

        RenderFragment GetItemContent(int index)
        {
           return this.ListView.GetItemContent(index);
        }

        private void OnClick(MouseEventArgs originalArgs, int index)
        {
            this.ListView.OnItemTapped(originalArgs, index);
        }

        private void OnDoubleClick(MouseEventArgs originalArgs, int index)
        {
            this.ListView.OnItemDoubleTapped(originalArgs, index);
        }

        /// <summary>
        /// Lets the ListView request a render without a viewport change.
        /// </summary>
        internal void Invalidate()
        {
            this.StateHasChanged();
        }
    }
}
