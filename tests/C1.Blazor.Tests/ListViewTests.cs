/*
 * Renders C1ListView over plain lists, an ObservableCollection and grouped or incrementally loaded
 * C1DataCollection sources. With 40px rows and a 200px viewport, only a window of rows exists in
 * the markup. The tests check which rows show, grouping headers, selection by click, shift-click
 * and keys, row styles and events. They also cover live insertions and removals, loading more
 * items and the scroll API. RenderList waits for the expected number of rows before each test
 * asserts, Rows and Texts read the .list-view-row elements, and Key sends a key press through
 * ScrollViewerCallbacks.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using AngleSharp.Dom;
using Bunit;
using C1.Blazor.Core;
using C1.Blazor.ListView;
using C1.DataCollection;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using Xunit;

namespace C1.Blazor.Tests
{
    /// <summary>
    /// The script reports a 300 x 200 viewport, so with the default 40px rows, rows 0 to 5 show.
    /// </summary>
    public class ListViewTests : BrowserContext
    {
        public class Person
        {
            public string Name { get; set; }
            public string City { get; set; }
        }

        /// <summary>
        /// Cities repeat Rome, Oslo, Lima by index, so People(2, from: 2) gives Person 2 in Lima
        /// and Person 3 in Rome.
        /// </summary>
        private static List<Person> People(int count, int from = 0) =>
            Enumerable.Range(from, count).Select(i => new Person { Name = $"Person {i}", City = new[] { "Rome", "Oslo", "Lima" }[i % 3] }).ToList();

        /// <summary>
        /// The cast lets lists, observable collections and data collections all fill ItemsSource.
        /// The rows argument is the visible row count to wait for.
        /// </summary>
        private IRenderedComponent<C1ListView<T>> RenderList<T>(object source, Action<ComponentParameterCollectionBuilder<C1ListView<T>>> parameters = null, int rows = 6)
        {
            var cut = Render<C1ListView<T>>(p =>
            {
                p.Add(x => x.ItemsSource, (System.Collections.IEnumerable)source);
                parameters?.Invoke(p);
            });
            cut.WaitForAssertion(() => Assert.Equal(rows, Rows(cut).Count));
            return cut;
        }

        private static IReadOnlyList<IElement> Rows<T>(IRenderedComponent<C1ListView<T>> cut) => cut.FindAll(".list-view-row");

        private static string Texts<T>(IRenderedComponent<C1ListView<T>> cut) => string.Join("|", Rows(cut).Select(r => r.TextContent));

        /// <summary>
        /// The key name fills both key and code, and the sixth argument sets ShiftKey.
        /// </summary>
        private Task Key(IRenderedComponent<IComponent> cut, string key, bool shift = false) =>
            cut.InvokeAsync(() => ScrollViewerCallbacks.OnScrollViewerKeyDownAsync(key, key, 0, false, false, shift, false, false));

        [Fact]
        public void ShowItems_RendersOnlyTheRowsInTheViewportWithTheMemberText()
        {
            // Of 1000 items only rows 0 to 5 exist in the markup, while the grid template below
            // reserves room for all 1000 rows.
            var cut = RenderList<Person>(People(1000), p => p.Add(x => x.DisplayMemberPath, "Name"));

            Assert.Equal("Person 0|Person 1|Person 2|Person 3|Person 4|Person 5", Texts(cut));
            Assert.Contains("grid-template-rows:repeat(1000,40px)", cut.Find(".list-view-row").ParentElement.GetAttribute("style"));
            Assert.Equal(200, cut.Instance.ViewportHeight);
        }

        [Fact]
        public async Task ShowItems_FollowsTheScrollAndTheItemHeight()
        {
            // At 20px a 200px viewport reaches rows 0 to 10, which makes 11 rows. The row style
            // attribute carries no height.
            var cut = RenderList<string>(Enumerable.Range(0, 1000).Select(i => $"Item {i}"), p => p.Add(x => x.ItemStyle, "height:20px"), rows: 11);
            Assert.Equal("Item 10", Rows(cut).Last().TextContent);
            Assert.DoesNotContain("height", Rows(cut)[0].GetAttribute("style"));

            // Offset 400 divided by 20px puts row 20 at the top, and 600 divided by 20 makes row
            // 30 the last.
            await cut.InvokeAsync(() => ScrollViewerCallbacks.OnScrollViewerScroll(0, 400, 300, 200));
            cut.WaitForAssertion(() => Assert.Equal("Item 20", Rows(cut)[0].TextContent));
            Assert.Equal("Item 30", Rows(cut).Last().TextContent);
        }

        [Fact]
        public void ShowItems_UsesTheItemTemplate()
        {
            var cut = RenderList<Person>(People(3), p => p.Add(x => x.ItemTemplate, person => b => b.AddMarkupContent(0, $"<i>{person.City}</i>")), rows: 3);

            Assert.Equal("<i>Rome</i>", Rows(cut)[0].InnerHtml);
            Assert.Equal("Rome|Oslo|Lima", Texts(cut));
        }

        [Fact]
        public void Groups_ShowAHeaderRowBeforeTheItemsOfEachGroup()
        {
            // The six people fall into Rome (0, 3), Oslo (1, 4) and Lima (2, 5), in order of first
            // appearance. The viewport holds six rows and ends before the Lima header.
            var data = new C1DataCollection<Person>(People(6));
            data.GroupBy("City");
            var cut = RenderList<Person>(data, p => p
                .Add(x => x.DisplayMemberPath, "Name")
                .Add(x => x.GroupBackgroundColor, C1Color.Gray)
                .Add(x => x.GroupTextColor, C1Color.White));

            Assert.Equal("Rome|Person 0|Person 3|Oslo|Person 1|Person 4", Texts(cut));
            // Without a group template, the header text is a bold span.
            Assert.Equal("font-weight:bold", Rows(cut)[0].QuerySelector("span").GetAttribute("style"));
            // Row 3 is the Oslo header, which gets the group colors. Row 1 is an item, which does
            // not.
            Assert.Contains("background-color:rgb(128,128,128);color:rgb(255,255,255)", Rows(cut)[3].GetAttribute("style"));
            Assert.DoesNotContain("rgb(128,128,128)", Rows(cut)[1].GetAttribute("style"));
        }

        [Fact]
        public void Groups_UseTheGroupTemplate()
        {
            var data = new C1DataCollection<Person>(People(3));
            data.GroupBy("City");
            // Each city has one person, so each header is followed by one item, and row 4 is the
            // Lima header.
            var cut = RenderList<Person>(data, p => p.Add(x => x.GroupTemplate, g => b => b.AddContent(0, $"{g.Group} ({g.Count})")), rows: 6);

            Assert.Equal("Rome (1)", Rows(cut)[0].TextContent);
            Assert.Equal("Lima (1)", Rows(cut)[4].TextContent);
        }

        [Fact]
        public void Selection_ClickSelectsAndShiftClickExtendsInRangeMode()
        {
            var changes = new List<ListViewItemRange>();
            var cut = RenderList<Person>(People(20), p => p
                .Add(x => x.SelectionMode, ListViewSelectionMode.Range)
                .Add(x => x.SelectionChanged, (ListViewItemRangeEventArgs e) => changes.Add(e.Range)));

            // The plain click sets the anchor at row 1, and the shift-click extends the selection
            // from it to row 3.
            Rows(cut)[1].Click();
            Rows(cut)[3].Click(new MouseEventArgs { ShiftKey = true });

            Assert.Equal(new[] { new ListViewItemRange(1), new ListViewItemRange(1, 3) }, changes);
            Assert.Equal(new ListViewItemRange(1, 3), cut.Instance.Selection);
            // rgb(212,234,241) is the selection background when no SelectionStyle is given.
            var selected = Rows(cut).Select(r => r.GetAttribute("style").Contains("background-color:rgb(212,234,241)")).ToArray();
            Assert.Equal(new[] { false, true, true, true, false, false }, selected);
            Assert.NotEmpty(JSInterop.Invocations["C1View.focus"]);
        }

        [Fact]
        public void Selection_SingleModeIgnoresShiftAndNoneSelectsNothing()
        {
            var single = RenderList<Person>(People(20));
            Rows(single)[1].Click();
            Rows(single)[3].Click(new MouseEventArgs { ShiftKey = true });
            // In single mode the shift-click simply moves the selection to row 3.
            Assert.Equal(new ListViewItemRange(3), single.Instance.Selection);

            var changes = 0;
            var none = RenderList<Person>(People(20), p => p
                .Add(x => x.SelectionMode, ListViewSelectionMode.None)
                .Add(x => x.SelectionChanged, (ListViewItemRangeEventArgs e) => changes++));
            Rows(none)[1].Click();
            Assert.Null(none.Instance.Selection);
            Assert.Equal(0, changes);
        }

        [Fact]
        public async Task Selection_SelectAndSelectionStyle()
        {
            var cut = RenderList<Person>(People(20), p => p.Add(x => x.SelectionStyle, new C1Style { BackgroundColor = C1Color.Yellow }));

            // Select goes through the renderer's dispatcher, and the new style shows on row 2
            // after a render.
            await cut.InvokeAsync(() => cut.Instance.Select(2));

            cut.WaitForAssertion(() => Assert.Contains("background-color:rgb(255,255,0)", Rows(cut)[2].GetAttribute("style")));
            Assert.DoesNotContain("rgb(255,255,0)", Rows(cut)[1].GetAttribute("style"));
        }

        [Fact]
        public async Task Keyboard_MovesTheSelectionAndScrollsItIntoView()
        {
            var cut = RenderList<Person>(People(1000), p => p.Add(x => x.SelectionMode, ListViewSelectionMode.Range));
            Rows(cut)[0].Click();

            // Row 1 ends at 80px, which is inside the viewport, so this move makes no scroll call.
            await Key(cut, "ArrowDown");
            Assert.Equal(new ListViewItemRange(1), cut.Instance.Selection);
            // A page is five 40px rows, so the selection moves from row 1 to row 6.
            await Key(cut, "PageDown");
            Assert.Equal(new ListViewItemRange(6), cut.Instance.Selection);
            // Shift extends from the anchor at row 6 up to row 5.
            await Key(cut, "ArrowUp", shift: true);
            Assert.Equal(new ListViewItemRange(5, 6), cut.Instance.Selection);
            await Key(cut, "End");
            Assert.Equal(new ListViewItemRange(999), cut.Instance.Selection);
            // Shift-Home keeps the anchor at 999 and reaches row 0, which lies inside 0 to 200 and
            // needs no scroll.
            await Key(cut, "Home", shift: true);
            Assert.Equal(new ListViewItemRange(0, 999), cut.Instance.Selection);

            // The script never reports these scrolls back, so each is taken from offset 0 with a
            // 200px viewport: row 6 ends at 280px, row 5 at 240px and row 999 at 40000px.
            Assert.Equal(new (double?, double?)[] { (null, 80), (null, 40), (null, 39800) }, ScrollCalls);
        }

        [Fact]
        public void ItemStyles_AlternateAndLetLoadingItemChangeARow()
        {
            var cut = RenderList<Person>(People(20), p => p
                .Add(x => x.ItemBackgroundColor, C1Color.White)
                .Add(x => x.AlternatingItemBackgroundColor, C1Color.Silver)
                .Add(x => x.AlternatingItemTextColor, C1Color.Navy)
                .Add(x => x.SeparatorWidth, 2)
                .Add(x => x.LoadingItem, (s, e) => { if (e.Range.Row == 2) e.ItemStyle.Color = C1Color.Red; }));

            // Even rows take ItemBackgroundColor. Odd rows take the alternating colors.
            // LoadingItem then changes row 2's text to red.
            var styles = Rows(cut).Select(r => r.GetAttribute("style")).ToArray();
            Assert.Contains("background-color:rgb(255,255,255)", styles[0]);
            Assert.Contains("background-color:rgb(192,192,192);color:rgb(0,0,128)", styles[1]);
            Assert.Contains("color:rgb(255,0,0)", styles[2]);
            // A separator width of 2 gives top and bottom borders of 2px and margins of 1px.
            Assert.Contains("border-width:2px 0 2px 0;margin:1px 0 1px 0", styles[0]);
        }

        [Fact]
        public void ItemEvents_CancelledTapSelectsNothingAndDoubleTapReportsTheRow()
        {
            var doubleTapped = new List<int>();
            var cut = RenderList<Person>(People(20), p => p
                .Add(x => x.ItemTapped, (s, e) => e.Cancel = e.Range.Row == 1)
                .Add(x => x.ItemDoubleTapped, (s, e) => doubleTapped.Add(e.Range.Row)));

            Rows(cut)[1].Click();
            Assert.Null(cut.Instance.Selection);
            Rows(cut)[2].Click();
            Assert.Equal(new ListViewItemRange(2), cut.Instance.Selection);
            Rows(cut)[4].DoubleClick();
            Assert.Equal(new[] { 4 }, doubleTapped);
        }

        [Fact]
        public async Task LiveData_AddingAndRemovingUpdatesRowsAndSelection()
        {
            var source = new ObservableCollection<Person>(People(3));
            var cut = RenderList<Person>(source, p => p.Add(x => x.DisplayMemberPath, "Name"), rows: 3);
            // Selects Person 2 at index 2.
            Rows(cut)[2].Click();

            // An insert before the selected item moves the selection down to index 3.
            await cut.InvokeAsync(() => source.Insert(0, new Person { Name = "New" }));
            cut.WaitForAssertion(() => Assert.Equal("New|Person 0|Person 1|Person 2", Texts(cut)));
            Assert.Equal(new ListViewItemRange(3), cut.Instance.Selection);

            // Index 3 is where Person 2 stood, so the selection moves on to 4.
            await cut.InvokeAsync(() => source.Insert(3, new Person { Name = "Mid" }));
            cut.WaitForAssertion(() => Assert.Equal("New|Person 0|Person 1|Mid|Person 2", Texts(cut)));
            Assert.Equal(new ListViewItemRange(4), cut.Instance.Selection);

            // An append after the selected item leaves the selection at 4, and the six items now
            // fill six rows.
            await cut.InvokeAsync(() => source.Add(new Person { Name = "Last" }));
            cut.WaitForAssertion(() => Assert.Equal(6, Rows(cut).Count));
            Assert.Equal(new ListViewItemRange(4), cut.Instance.Selection);

            // Removing an item before the selection clears the selection instead of moving it.
            await cut.InvokeAsync(() => source.RemoveAt(0));
            cut.WaitForAssertion(() => Assert.Equal("Person 0|Person 1|Mid|Person 2|Last", Texts(cut)));
            Assert.Null(cut.Instance.Selection);
        }

        [Fact]
        public async Task LiveData_GroupedSourceRegroups()
        {
            var source = new ObservableCollection<Person>(People(2));
            var data = new C1DataCollection<Person>(source);
            data.GroupBy("City");
            var cut = RenderList<Person>(data, p => p.Add(x => x.DisplayMemberPath, "Name"), rows: 4);

            // Ann joins the existing Rome group after Person 0, which brings the list from four
            // rows to five.
            await cut.InvokeAsync(() => source.Add(new Person { Name = "Ann", City = "Rome" }));

            cut.WaitForAssertion(() => Assert.Equal("Rome|Person 0|Ann|Oslo|Person 1", Texts(cut)));
        }

        [Fact]
        public async Task LoadMore_ShowsTheActivityRowThenTheNextItems()
        {
            // RunContinuationsAsynchronously keeps SetResult from running the loader's
            // continuation inline.
            var gate = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
            int calls = 0;
            var data = new C1DataCollection<Person>(People(2));
            // Each call is counted. The loader returns Person 2 and Person 3 with false, after
            // which no further load is made and no activity row remains.
            data.MoreItemsLoader = async () =>
            {
                calls++;
                await gate.Task;
                return (People(2, from: 2), false);
            };

            // The two items are followed by a third row holding the activity image while more
            // items can be loaded.
            var cut = RenderList<Person>(data, p => p.Add(x => x.DisplayMemberPath, "Name"), rows: 3);
            Assert.NotNull(Rows(cut)[2].QuerySelector("img"));
            // A scroll report starts the loader, which then waits on the gate.
            await cut.InvokeAsync(() => ScrollViewerCallbacks.OnScrollViewerScroll(0, 10, 300, 200));
            Assert.Equal(1, calls);

            await cut.InvokeAsync(() => gate.SetResult(true));

            cut.WaitForAssertion(() => Assert.Equal("Person 0|Person 1|Person 2|Person 3", Texts(cut)));
            Assert.Empty(cut.FindAll("img"));
            Assert.Equal(1, calls);
        }

        [Fact]
        public async Task ScrollApi_ScrollsIntoViewChangesViewAndFocuses()
        {
            var cut = RenderList<Person>(People(100));

            // Row 12 ends at 13 times 40, which is 520px, and 520 minus 200 is 320. The request to
            // 100 is then recorded as given, with a null horizontal offset.
            await cut.InvokeAsync(() => cut.Instance.ScrollIntoViewAsync(new ListViewItemRange(10, 12)));
            await cut.InvokeAsync(() => cut.Instance.ChangeViewAsync(100));
            Assert.True(await cut.InvokeAsync(() => cut.Instance.FocusAsync()));

            Assert.Equal(new (double?, double?)[] { (null, 320), (null, 100) }, ScrollCalls);
            Assert.Single(JSInterop.Invocations["C1View.focus"]);
        }
    }
}
