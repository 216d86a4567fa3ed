/*
 * A generic Blazor list component that shows a virtualized, selectable list of items inside a
 * scroll viewer. Most bindable values live in dependency properties, and their change callbacks
 * either rebuild the item collection or invalidate the panel so it redraws. Setting ItemsSource
 * wraps the source in a data collection; when the source is grouped, it flattens each group into a
 * header entry followed by that group's items. Items then drives all index-based work: styling,
 * content, selection and scrolling. The captured panel gets a back reference to this list, the
 * scroll viewer's size and viewport events update the panel's visible rectangle, and mouse and
 * keyboard input move a cursor index and a selection range.
 */
using C1.Blazor.Core;
using C1.DataCollection;

using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;

namespace C1.Blazor.ListView
{
    /// <summary>
    /// Represents a control that displays a collection of items that can be selected.
    /// </summary>
    public class C1ListView<T> : C1View, IDependencyObject
    {
        #region ctor

        public C1ListView()
        {
            // The default item template shows the value found at DisplayMemberPath as text. A null
            // path falls back to an empty path, and a null item or null value renders an empty
            // string.
            DefaultItemTemplate = (item) => builder =>
            {
                builder.AddContent(0, item?.GetPropertyValue<string>(DisplayMemberPath ?? "", new DefaultValueConverter(), null, null) ?? "");
            };
            // The default group header shows the group key in a bold span, or empty text when the
            // key is null.
            DefaultGroupTemplate = (group) => builder =>
            {
                builder.OpenElement(0, "span");
                builder.AddAttribute(1, "style", "font-weight:bold");
                builder.AddContent(2, group.Group?.ToString() ?? "");
                builder.CloseElement();
            };
        }
        #endregion ctor

        #region fields

        /// <summary>
        /// This is captured from the render tree through UpdatePanel, so the back reference on a
        /// replaced panel is cleared before the new panel is stored.
        /// </summary>
        ListViewVirtualStackPanel<T> Panel { get; set; }
        /// <summary>
        /// This is captured by reference during rendering and stays null until the first render,
        /// which is why the members that use it check for null.
        /// </summary>
        C1ScrollViewer ScrollViewer { get; set; }

        RenderFragment<object> DefaultItemTemplate { get; set; }
        RenderFragment<IDataCollectionGroup<object, object>> DefaultGroupTemplate { get; set; }

        /// <summary>
        /// The anchor index for keyboard navigation and shift-click range selection; -1 means there
        /// is no anchor yet.
        /// </summary>
        int CursorItem { get; set; } = -1;

        #endregion fields

        private void SetValue(DependencyProperty dp, object value)
        {
            dp.SetValue(this, value, true);
        }

        private object GetValue(DependencyProperty dp)
        {
            return dp.GetValue(this);
        }

        #region public

        /// <summary>
        /// Render template for data in box representation.
        /// </summary>
        [Parameter]
        public RenderFragment<T> ItemTemplate { get; set; }

        /// <summary>
        /// Occur when an item is loading.
        /// </summary>
        [Parameter]
        public EventHandler<ListViewItemStyleEventArgs> LoadingItem { get; set; }

        /// <summary>
        /// Handlers can set Cancel on the arguments, and the internal tap handler then skips
        /// changing the selection.
        /// </summary>
        protected virtual void OnItemTapped(ListViewInputEventArgs e)
        {
            ItemTapped?.Invoke(this, e);
        }


        protected virtual void OnItemDoubleTapped(ListViewInputEventArgs e)
        {
            ItemDoubleTapped?.Invoke(this, e);
        }

        protected virtual void OnLoadingItem(ListViewItemStyleEventArgs e)
        {
            LoadingItem?.Invoke(this, e);
        }

        [Parameter]
        public string DisplayMemberPath { get; set; }

        [Parameter]
        public RenderFragment<IDataCollectionGroup<object, object>> GroupTemplate { get; set; }


        /// <summary>
        /// Setting this goes through ItemsSourceProperty, whose change callback rebuilds
        /// DataCollection and Items and then refreshes the panel.
        /// </summary>
        [Parameter]
        public IEnumerable ItemsSource
        {
            get { return (IEnumerable)GetValue(ItemsSourceProperty); }
            set { SetValue(ItemsSourceProperty, value); }
        }
        /// <summary>
        /// Holds the source itself when it already is a data collection; otherwise it holds a
        /// C1DataCollection wrapping the source.
        /// </summary>
        public IDataCollection<object> DataCollection { get; private set; }

        /// <summary>
        /// The flattened view used for every index in this class. Without grouping it is the same
        /// object as DataCollection; with grouping, header entries are mixed in with the items.
        /// </summary>
        public IDataCollection<object> Items { get; private set; }

        /// <summary>
        /// Reports true while the scroll viewer has not been captured yet.
        /// </summary>
        internal bool IsInServer => ScrollViewer?.IsInServer ?? true;

        [Parameter]
        public ListViewSelectionMode SelectionMode
        {
            get { return (ListViewSelectionMode)GetValue(SelectionModeProperty); }
            set { SetValue(SelectionModeProperty, value); }
        }

        [Parameter]
        public double SeparatorWidth
        {
            get { return (double)GetValue(SeparatorWidthProperty); }
            set { SetValue(SeparatorWidthProperty, value); }
        }

        [Parameter]
        public ScrollBarVisibility ScrollBarVisibility
        {
            get { return (ScrollBarVisibility)GetValue(ScrollBarVisibilityProperty); }
            set { SetValue(ScrollBarVisibilityProperty, value); }
        }
        [Parameter]
        public C1Style ItemStyle { get; set; }

        [Parameter]
        public C1Color ItemBackgroundColor
        {
            get { return (C1Color)GetValue(ItemBackgroundColorProperty); }
            set { SetValue(ItemBackgroundColorProperty, value); }
        }

        [Parameter]
        public C1Color ItemTextColor
        {
            get { return (C1Color)GetValue(ItemTextColorProperty); }
            set { SetValue(ItemTextColorProperty, value); }
        }

        [Parameter]
        public C1Color AlternatingItemBackgroundColor
        {
            get { return (C1Color)GetValue(AlternatingItemBackgroundColorProperty); }
            set { SetValue(AlternatingItemBackgroundColorProperty, value); }
        }

        [Parameter]
        public C1Color AlternatingItemTextColor
        {
            get { return (C1Color)GetValue(AlternatingItemTextColorProperty); }
            set { SetValue(AlternatingItemTextColorProperty, value); }
        }

        [Parameter]
        public C1Color GroupBackgroundColor
        {
            get { return (C1Color)GetValue(GroupBackgroundColorProperty); }
            set { SetValue(GroupBackgroundColorProperty, value); }
        }

        [Parameter]
        public C1Color GroupTextColor
        {
            get { return (C1Color)GetValue(GroupTextColorProperty); }
            set { SetValue(GroupTextColorProperty, value); }
        }

        [Parameter]
        public C1Style SelectionStyle
        {
            get { return (C1Style)GetValue(SelectionStyleProperty); }
            set { SetValue(SelectionStyleProperty, value); }
        }

        /// <summary>
        /// An inclusive range from Row to Row2, where null means nothing is selected. Assigning
        /// this property directly only refreshes the panel; SelectionChanged is raised only from
        /// SelectAsync.
        /// </summary>
        [Parameter]
        public ListViewItemRange Selection
        {
            get { return (ListViewItemRange)GetValue(SelectionProperty); }
            set { SetValue(SelectionProperty, value); }
        }

        [Parameter]
        public EventCallback<ListViewItemRangeEventArgs> SelectionChanged { get; set; }

        /// <summary>
        /// Occurs when an item is tapped.
        /// </summary>
        [Parameter]
        public EventHandler<ListViewInputEventArgs> ItemTapped { get; set; }

        /// <summary>
        /// Occurs when an item is double tapped.
        /// </summary>
        [Parameter]
        public EventHandler<ListViewInputEventArgs> ItemDoubleTapped { get; set; }

        /// <summary>
        /// Completes at once, doing nothing, if the scroll viewer has not been captured yet.
        /// </summary>
        public Task ChangeViewAsync(double verticalOffset)
        {
            if (ScrollViewer == null) return Task.CompletedTask;
            return ScrollViewer.ChangeViewAsync(null, verticalOffset);
        }

        /// <summary>
        /// Waits for initialization first because the scroll viewer reference only exists once
        /// rendering has captured it.
        /// </summary>
        public override async Task<bool> FocusAsync()
        {
            await AwaitInitialized();
            return await ScrollViewer.FocusAsync();
        }
        #endregion

        #region APIs

        /// <summary>
        /// Uses the implicit int conversion to make a one-item range. It assigns Selection
        /// directly, so it skips AdjustRange and SelectionChanged, and it works even when
        /// SelectionMode is None.
        /// </summary>
        public void Select(int index)
        {
            Selection = index;
        }

        /// <summary>
        /// Uses the ItemStyle height only when that height is an absolute pixel length; anything
        /// else gives 40. For example, 32px gives 32, while a percentage height gives 40. Scroll
        /// targets and page sizes are computed from this value, so it has to match the height of
        /// the rendered rows.
        /// </summary>
        public double ItemHeight
        {
            get
            {
                if (ItemStyle?.Height is C1StyleLength l && l.Unit == C1StyleLengthUnit.PX && l.Kind == C1StyleLengthKind.Length)
                {
                    return l.Value;
                }
                return 40;
            }
        }

        /// <summary>
        /// Reports 0 before the scroll viewer is captured.
        /// </summary>
        public double ViewportHeight => ScrollViewer?.ViewportHeight ?? 0;

        #endregion API

        #region overrides
        /// <summary>
        /// Passes the first viewport to the panel. This does nothing if the panel or the scroll
        /// viewer has not been captured yet.
        /// </summary>
        protected override Task InitializeAsync()
        {
            UpdatePanelViewport();
            return Task.CompletedTask;
        }

        /// <summary>
        /// Renders the scroll viewer with the virtual panel as its child content. Both references
        /// are captured here, so they stay null until this first runs.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<C1ScrollViewer>(0);
            builder.AddAttribute(1, "Class", "c1view");
            builder.AddAttribute(2, "Style", Style);
            builder.AddAttribute(3, "VerticalScrollBarVisibility", ScrollBarVisibility);
            // A resize and a scroll both recompute the panel viewport, so the rows the panel
            // prepares follow what is on screen.
            builder.AddAttribute(4, "SizeChanged", EventCallback.Factory.Create<C1ScrollViewerSizeChangedEventArgs>(this, UpdatePanelViewport));
            builder.AddAttribute(5, "ViewportChanged", EventCallback.Factory.Create(this, UpdatePanelViewport));
            builder.AddAttribute(6, "KeyDown", new Action<KeyboardEventArgs>(OnKeyDown));
            builder.AddAttribute(7, "ChildContent", new RenderFragment((builder2) =>
            {
                builder2.OpenComponent<ListViewVirtualStackPanel<T>>(8);
                // The capture goes through UpdatePanel so that the panel's back reference is kept
                // in step.
                builder2.AddComponentReferenceCapture(9, r => UpdatePanel(r as ListViewVirtualStackPanel<T>));
                builder2.CloseComponent();
            }));
            builder.AddComponentReferenceCapture(10, r => ScrollViewer = r as C1ScrollViewer);
            builder.CloseComponent();
        }

        /// <summary>
        /// Detaches the old panel before attaching the new one, so only the current panel points
        /// back to this list.
        /// </summary>
        private void UpdatePanel(ListViewVirtualStackPanel<T> panel)
        {
            if (Panel != null)
            {
                Panel.ListView = null;
            }
            Panel = panel;
            if (Panel != null)
            {
                Panel.ListView = this;
            }
        }

        private void OnItemsSourceChanging(IEnumerable o, IEnumerable n)
        {

        }

        /// <summary>
        /// Unsubscribes from the previous Items first, so change events from the old collection
        /// stop reaching this list.
        /// </summary>
        private void OnItemsSourceChanged(IEnumerable oldSource, IEnumerable newSource)
        {
            if (Items != null)
            {
                Items.CollectionChanged -= OnCollectionChanged;
            }

            DataCollection = newSource as IDataCollection<object> ?? new C1DataCollection<object>(newSource);
            if (DataCollection.GetGroupDescriptions().Count > 0)
            {
                // Each group expands into a sequence: a one-element wrapper holding the group
                // itself, which becomes its header, followed by the group's items. For example,
                // group A with two items and group B with one item give index 0 header A, indices
                // 1-2 A's items, index 3 header B and index 4 B's item.
                Items = new C1SelectManyDataCollection<object, object>(DataCollection, (index, item) =>
                {
                    var g = item as IDataCollectionGroup<object, object>;
                    var l = new C1SequenceDataCollection<object>();
                    l.Collections.Add(new C1WrapDataCollection<IDataCollectionGroup<object, object>>(new IDataCollectionGroup<object, object>[] { g }));
                    l.Collections.Add(g);
                    return l;
                });
            }
            else
            {
                Items = DataCollection;
            }
            Items.CollectionChanged += OnCollectionChanged;
            // Rebuilding Items changes every index, so the panel has to redraw.
            Refresh();
        }

        /// <summary>
        /// Keeps CursorItem and Selection pointing at the same logical items after the collection
        /// changes, then redraws. For an insert, a cursor at or after the insert point shifts by
        /// the number of inserted items. A selection that starts at or after the insert point
        /// shifts the same way, and an insert inside a selection clears it. For example, with
        /// selection 3..5, inserting two items at 1 gives 5..7, inserting at 4 clears the
        /// selection, and inserting at 6 leaves it as is.
        /// </summary>
        private async void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    if (CursorItem >= e.NewStartingIndex)
                    {
                        CursorItem += e.NewItems.Count;
                    }
                    if (Selection != null)
                    {
                        if (e.NewStartingIndex <= Selection.Row)
                        {
                            await SelectAsync(new ListViewItemRange(Selection.Row + e.NewItems.Count, Selection.Row2 + e.NewItems.Count));
                        }
                        else if (e.NewStartingIndex <= Selection.Row2)
                        {
                            await SelectAsync(null);
                        }
                    }
                    break;
                case NotifyCollectionChangedAction.Remove:
                case NotifyCollectionChangedAction.Replace:
                case NotifyCollectionChangedAction.Move:
                case NotifyCollectionChangedAction.Reset:
                    // After a remove, replace, move or reset, old indices may no longer match, so
                    // the cursor is kept between -1 and the last index and the selection is
                    // cleared.
                    CursorItem = MathEx.Between(-1, Items.Count - 1, CursorItem);
                    await SelectAsync(null);
                    break;
            }
            Refresh();
        }

        /// <summary>
        /// AdjustRange turns null into null in every mode, so any change of mode clears the
        /// selection and raises SelectionChanged if a selection existed.
        /// </summary>
        private void OnSelectionModeChanged()
        {
            SelectAsync(null); // ensure range 
        }
        #endregion

        #region private utilities

        private void UpdatePanelViewport()
        {

            if (Panel != null && ScrollViewer != null)
            {
                C1Rect viewport = new C1Rect(ScrollViewer.HorizontalOffset, ScrollViewer.VerticalOffset, ScrollViewer.ViewportWidth, ScrollViewer.ViewportHeight);
                // On the server, the viewport grows vertically by the viewport height or 500,
                // whichever is larger, with the extra split above and below, so rows beyond the
                // visible area are prepared ahead of time. For example, top 1000 and height 300
                // give top 750 and height 800.
                Panel.Viewport = IsInServer ? AugmentViewport(viewport, 0, Math.Max(ScrollViewer.ViewportHeight, 500)) : viewport;
            }
        }

        /// <summary>
        /// Grows the rectangle by the given amounts, half on each side, and keeps the left and top
        /// edges at 0 or above. Clamping does not shrink the added size: top 100 grown by 500 gives
        /// top 0, with the full 500 added to the height.
        /// </summary>
        private static C1Rect AugmentViewport(C1Rect viewport, double augmentWidth, double augmentHeight)
        {
            var x = Math.Max(0, viewport.Left - augmentWidth / 2);
            var y = Math.Max(0, viewport.Top - augmentHeight / 2);
            var width = viewport.Width + augmentWidth;
            var height = viewport.Height + augmentHeight;
            return new C1Rect(x, y, width, height);
        }

        /// <summary>
        /// Raises ItemTapped first. If it is not cancelled, a shift-click in Range mode with an
        /// existing anchor selects from the anchor to the tapped index; any other tap moves the
        /// anchor and selects only the tapped item. Focus is requested either way, and the
        /// selection task is not awaited.
        /// </summary>
        internal void OnItemTapped(MouseEventArgs originalArgs, int index)
        {
            var e = new ListViewInputEventArgs(new C1InputEventArgs(originalArgs), new ListViewItemRange(index));
            OnItemTapped(e);
            if (!e.Cancel)
            {
                if (originalArgs.ShiftKey && CursorItem >= 0 && SelectionMode == ListViewSelectionMode.Range)
                {
                    // The anchor stays where it is, so repeated shift-clicks keep extending from
                    // the same item.
                    SelectAsync(new ListViewItemRange(Math.Min(CursorItem, index), Math.Max(CursorItem, index)));
                }
                else
                {
                    CursorItem = index;
                    SelectAsync(index);
                }
            }
            Focus();
        }

        /// <summary>
        /// A double tap only raises the event; it does not change the selection or the cursor.
        /// </summary>
        internal void OnItemDoubleTapped(MouseEventArgs originalArgs, int index)
        {
            var e = new ListViewInputEventArgs(new C1InputEventArgs(originalArgs), new ListViewItemRange(index));
            OnItemDoubleTapped(e);
        }

        /// <summary>
        /// Normalizes the range for the current SelectionMode, then assigns Selection and awaits
        /// SelectionChanged with the adjusted range. Clearing a selection that is already null
        /// raises no event.
        /// </summary>
        private async Task SelectAsync(ListViewItemRange range)
        {
            range = AdjustRange(range);
            if (Selection != range)
            {
                Selection = range;
                await SelectionChanged.InvokeAsync(new ListViewItemRangeEventArgs(range));
            }
        }

        /// <summary>
        /// Returns null for a null range or for SelectionMode None, and returns the range unchanged
        /// in Range mode. In any other mode it keeps only the first row; for example, 3..7 becomes
        /// 3..3.
        /// </summary>
        private ListViewItemRange AdjustRange(ListViewItemRange range)
        {
            if (range == null || SelectionMode == ListViewSelectionMode.None)
            {
                return null;
            }
            if (SelectionMode == ListViewSelectionMode.Range)
            {
                return range;
            }
            return new ListViewItemRange(range.Row);
        }

        public void ScrollIntoView(ListViewItemRange range)
        {
            ScrollIntoViewAsync(range);
        }

        /// <summary>
        /// Converts row indices to pixels using ItemHeight. For example, rows 10..12 with a height
        /// of 40 give top 400 and height 120. The range must not be null, because its rows are read
        /// without a check.
        /// </summary>
        public Task ScrollIntoViewAsync(ListViewItemRange range)
        {
            if (ScrollViewer == null) return Task.CompletedTask;
            C1Rect rect = new C1Rect(0, range.Row * ItemHeight, 0, (range.Row2 - range.Row + 1) * ItemHeight);
            return ScrollViewer.ScrollIntoViewAsync(rect);
        }

        /// <summary>
        /// Both ends of the range count as selected.
        /// </summary>
        private bool IsItemSelected(int index)
        {
            return Selection != null && Selection.Row <= index && index <= Selection.Row2;
        }

        /// <summary>
        /// Applies colors in this order: group colors or colors by row parity, then LoadingItem
        /// handlers, then SelectionStyle. So the selection style wins over any change a handler
        /// makes. Parity comes from the Items index, so group headers also count when rows
        /// alternate.
        /// </summary>
        internal void PrepareItemStyle(int index, C1Style style)
        {
            if (Items[index] is IDataCollectionGroup<object, object>)
            {
                style.BackgroundColor = GroupBackgroundColor;
                style.Color = GroupTextColor;
            }
            else if (index % 2 == 0)
            {
                style.BackgroundColor = ItemBackgroundColor;
                style.Color = ItemTextColor;
            }
            else
            {
                style.BackgroundColor = AlternatingItemBackgroundColor;
                style.Color = AlternatingItemTextColor;
            }
            OnLoadingItem(new ListViewItemStyleEventArgs(new ListViewItemRange(index), style));
            if (IsItemSelected(index))
            {
                style.Apply(SelectionStyle);
            }
        }

        /// <summary>
        /// Group headers use GroupTemplate or the default header template. Other items use
        /// ItemTemplate, which casts the item to T and throws if the item is not a T, or the
        /// default item template. A null item gives a null fragment.
        /// </summary>
        internal RenderFragment GetItemContent(int index)
        {
            var item = Items[index];
            if (item != null)
            {
                if (item is IDataCollectionGroup<object, object> g)
                {
                    return (GroupTemplate ?? DefaultGroupTemplate)(g);
                }
                else if (ItemTemplate == null)
                {
                    return DefaultItemTemplate(item);
                }
                else
                {
                    return ItemTemplate((T)item);
                }
            }
            return null;
        }

        private void Refresh()
        {
            Panel?.Invalidate();
        }

        /// <summary>
        /// Turns navigation keys into Navigate steps and ignores all other keys. Home and End pass
        /// ctrl as true to jump the whole length. Page keys move by the number of whole items that
        /// fit in the viewport; for example, a 300px viewport with 40px items moves 7 items.
        /// </summary>
        private async void OnKeyDown(KeyboardEventArgs e)
        {
            string key = e.GetKey();
            bool shift = e.IsShiftPressed();
            bool ctrl = e.IsCtrlPressed();
            int pageItem = (int)Math.Floor(ScrollViewer.ViewportHeight / ItemHeight);
            if (key == KeyboardEx.Down)
            {
                await Navigate(1, shift, ctrl);
            }
            else if (key == KeyboardEx.Up)
            {
                await Navigate(-1, shift, ctrl);
            }
            else if (key == KeyboardEx.Home)
            {
                await Navigate(-1, shift, true);
            }
            else if (key == KeyboardEx.End)
            {
                await Navigate(1, shift, true);
            }
            else if (key == KeyboardEx.PageUp)
            {
                await Navigate(-pageItem, shift, false);
            }
            else if (key == KeyboardEx.PageDown)
            {
                await Navigate(pageItem, shift, false);
            }
        }

        /// <summary>
        /// Ctrl turns the step into plus or minus the item count, which lands on the first or last
        /// item once clamped. Shift in Range mode with a current selection extends the selection
        /// and keeps the anchor. Otherwise the cursor moves from the end of the selection, or from
        /// the cursor if nothing is selected, and that single item is selected. The item that moved
        /// is then scrolled into view.
        /// </summary>
        private async Task Navigate(int direction, bool shift, bool ctrl)
        {
            if (ctrl)
            {
                direction = Math.Sign(direction) * Items.Count;
            }
            int scrollingItem = CursorItem;
            if (shift && Selection != null && SelectionMode == ListViewSelectionMode.Range)
            {
                // The end away from the anchor is the one that moves. For example, with the anchor
                // at 5 and selection 5..8, Down gives 9 and selects 5..9. With the anchor at 5 and
                // selection 2..5, Up gives 1 and selects 1..5.
                scrollingItem = MathEx.Between(0, Items.Count - 1, Selection.Row >= CursorItem ? Selection.Row2 + direction : Selection.Row + direction);
                await SelectAsync(new ListViewItemRange(CursorItem, scrollingItem));
            }
            else
            {
                // For example, with no selection and the cursor at -1, Down gives 0. With
                // selection 3..6, Down gives 7.
                CursorItem = MathEx.Between(0, Items.Count - 1, (Selection?.Row2 ?? CursorItem) + direction);
                scrollingItem = CursorItem;
                await SelectAsync(CursorItem);
            }
            // The int goes through the implicit conversion to a one-item range.
            await ScrollIntoViewAsync(scrollingItem);
        }
        #endregion private utilities

        #region DependencyProperties

        /// <summary>
        /// Gets or sets the data collection used to generate the content of the <see cref="C1ListView{T}"/>.
        /// </summary>
        public static readonly DependencyProperty ItemsSourceProperty = DependencyPropertyEx.Register<C1ListView<T>, IEnumerable>("ItemsSource",
          null,
          (listView, o, n) => listView.OnItemsSourceChanging(o, n),
          (s, o, n) => s.OnItemsSourceChanged(o, n));

        /// <summary>
        /// Gets or sets whether items in the <see cref="C1ListView{T}"/> can be selected, and how to select them.
        /// </summary>
        public static readonly DependencyProperty SelectionModeProperty = DependencyPropertyEx.Register<C1ListView<T>, ListViewSelectionMode>("SelectionMode",
          ListViewSelectionMode.Single, null,
          (listView, o, n) => listView.OnSelectionModeChanged());

        /// <summary>
        /// Gets or sets the width of a separator.
        /// </summary>
        public static readonly DependencyProperty SeparatorWidthProperty = DependencyPropertyEx.Register<C1ListView<T>, double>("SeparatorWidth",
          1.0d, null,
          (listView, o, n) => listView.Refresh());

        /// <summary>
        /// Gets or sets a value that indicates the vertical scrollbar visibility.
        /// </summary>
        public static readonly DependencyProperty ScrollBarVisibilityProperty = DependencyPropertyEx.Register<C1ListView<T>, ScrollBarVisibility>("ScrollBarVisibility",
          ScrollBarVisibility.Auto, null,
          (listView, o, n) => listView.Refresh());

        /// <summary>
        /// Gets or sets the background color of items.
        /// </summary>
        /// <remarks>
        /// Background color of some items can be overridden by other color properties.
        /// </remarks>
        public static readonly DependencyProperty ItemBackgroundColorProperty = DependencyPropertyEx.Register<C1ListView<T>, C1Color>("ItemBackgroundColor",
          ColorEx.Default, null,
          (listView, o, n) => listView.Refresh());

        /// <summary>
        /// Gets or sets the text color of items.
        /// </summary>
        /// <remarks>
        /// Text color of some items can be overridden by other color properties.
        /// </remarks>
        public static readonly DependencyProperty ItemTextColorProperty = DependencyPropertyEx.Register<C1ListView<T>, C1Color>("ItemTextColor",
          ColorEx.Default, null,
          (listView, o, n) => listView.Refresh());

        /// <summary>
        /// Gets or sets the background color of even items.
        /// </summary>
        /// <remarks>
        /// Background color of some even items can be overridden by other color properties.
        /// </remarks>
        public static readonly DependencyProperty AlternatingItemBackgroundColorProperty = DependencyPropertyEx.Register<C1ListView<T>, C1Color>("AlternatingItemBackgroundColor",
          ColorEx.Default, null,
          (listView, o, n) => listView.Refresh());

        /// <summary>
        /// Gets or sets the text color of even items.
        /// </summary>
        /// <remarks>
        /// Text color of some even items can be overridden by other color properties.
        /// </remarks>
        public static readonly DependencyProperty AlternatingItemTextColorProperty = DependencyPropertyEx.Register<C1ListView<T>, C1Color>("AlternatingItemTextColor",
          ColorEx.Default, null,
          (listView, o, n) => listView.Refresh());

        /// <summary>
        /// Gets or sets the background color of header items.
        /// </summary>
        /// <remarks>
        /// Background color of some header items can be overridden by other color properties.
        /// </remarks>
        public static readonly DependencyProperty GroupBackgroundColorProperty = DependencyPropertyEx.Register<C1ListView<T>, C1Color>("GroupBackgroundColor",
          ColorEx.Default, null,
          (listView, o, n) => listView.Refresh());

        /// <summary>
        /// Gets or sets the text color of header items.
        /// </summary>
        /// <remarks>
        /// Text color of some header items can be overridden by other color properties.
        /// </remarks>
        public static readonly DependencyProperty GroupTextColorProperty = DependencyPropertyEx.Register<C1ListView<T>, C1Color>("GroupTextColor",
          ColorEx.Default, null,
          (listView, o, n) => listView.Refresh());

        /// <summary>
        /// Gets or sets the style of selected items.
        /// </summary>
        public static readonly DependencyProperty SelectionStyleProperty = DependencyPropertyEx.Register<C1ListView<T>, C1Style>("SelectionStyle",
          new C1Style()
          {
              BackgroundColor = ThemeEx.SelectionBackgroundColor,
              Color = ThemeEx.SelectionForegroundColor
          }, null,
          (listView, o, n) => listView.Refresh());


        /// <summary>
        /// A change only refreshes the panel; SelectionAsync raises SelectionChanged on its own.
        /// </summary>
        public static readonly DependencyProperty SelectionProperty = DependencyPropertyEx.Register<C1ListView<T>, ListViewItemRange>("Selection", null, null, (listView, o, n) => listView.Refresh());

        #endregion DependencyProperties

    }

    /// <summary>
    /// Provides information about the <see cref="C1ListView{T}.ItemTapped"/> and <see cref="C1ListView{T}.ItemDoubleTapped"/> events.
    /// </summary>
    public class ListViewInputEventArgs : ListViewItemRangeEventArgs
    {
        /// <summary>
        /// Wraps the original mouse event and a one-item range for the tapped index.
        /// </summary>
        internal ListViewInputEventArgs(C1InputEventArgs @event, ListViewItemRange range) : base(range)
        {
            Event = @event;
        }

        /// <summary>
        /// Gets an arguments of original event.
        /// </summary>
        public C1InputEventArgs Event { get; }
    }

    /// <summary>
    /// Defines arguments used by cancellable events associated with a <see cref="ListViewItemRange"/> instance.
    /// </summary>
    public class ListViewItemRangeEventArgs : CancelEventArgs
    {
        /// <summary>
        /// Intializes a new instance of the <see cref="ListViewItemRangeEventArgs"/> class.
        /// </summary>
        /// <param name="range">The item range associated with this event.</param>
        internal ListViewItemRangeEventArgs(ListViewItemRange range)
        {
            Range = range;
        }

        /// <summary>
        /// Gets the item range that is associated with this event.
        /// </summary>
        public ListViewItemRange Range { get; private set; }
    }

    /// <summary>
    /// Provides information about the LoadingItem event.
    /// </summary>
    public class ListViewItemStyleEventArgs : ListViewItemRangeEventArgs
    {
        internal ListViewItemStyleEventArgs(ListViewItemRange range, C1Style style) : base(range)
        {
            // Holds the same style instance that PrepareItemStyle is filling, so changes made by a
            // LoadingItem handler carry into the item's style before the selection style is
            // applied.
            ItemStyle = style;
        }

        /// <summary>
        /// Gets a settings of style.
        /// </summary>
        public C1Style ItemStyle { get; }
    }
}
