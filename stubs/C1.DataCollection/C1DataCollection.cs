// Stand-in for the outside C1.DataCollection library, which can't be had here: a small working
// replacement with only the members that the ListView and the example app call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Threading.Tasks;

namespace C1.DataCollection
{
    /// <summary>
    /// Wraps any enumerable and follows its changes when it raises them. Once grouped, its items
    /// are the groups; with a loader set, it can load more items on demand.
    /// </summary>
    public class C1DataCollection<T> : DataCollectionBase<object>
    {
        private readonly IEnumerable _source;
        private List<T> _items;
        private string _groupPath;
        private List<DataCollectionGroup<T>> _groups;
        private Task _loading;
        private bool _noMoreItems;

        public C1DataCollection(IEnumerable source)
        {
            _source = source;
            _items = source.Cast<T>().ToList();
            if (source is INotifyCollectionChanged notifier)
                notifier.CollectionChanged += OnSourceChanged;
        }

        /// <summary>
        /// Fetches the next items, and says whether more may come after them.
        /// </summary>
        public Func<Task<(IEnumerable<T> Items, bool HasMore)>> MoreItemsLoader { get; set; }

        public override int Count => _groups?.Count ?? _items.Count;

        public override object this[int index] => _groups != null ? _groups[index] : _items[index];

        public override IReadOnlyList<string> GetGroupDescriptions() => _groupPath == null ? Array.Empty<string>() : new[] { _groupPath };

        /// <summary>
        /// Groups the items by the value at a property path, such as "Address.City"; the groups
        /// keep the order in which their keys are first seen.
        /// </summary>
        public void GroupBy(string propertyPath)
        {
            _groupPath = propertyPath;
            Regroup();
            OnReset();
        }

        public override bool CanLoadMoreItems() => MoreItemsLoader != null && !_noMoreItems;

        /// <summary>
        /// While a load runs, its task is returned and no second load starts.
        /// </summary>
        public override Task LoadMoreItemsAsync()
        {
            if (!CanLoadMoreItems())
                return Task.CompletedTask;
            if (_loading == null || _loading.IsCompleted)
                _loading = LoadAsync();
            return _loading;
        }

        private async Task LoadAsync()
        {
            await Task.Yield();
            var (next, hasMore) = await MoreItemsLoader();
            var items = next.ToList();
            _noMoreItems = !hasMore;
            if (items.Count > 0)
            {
                int index = _items.Count;
                _items.AddRange(items);
                OnItemsChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, items, index));
            }
            else
            {
                // Nothing was added, yet a view may have to drop its loading row.
                OnReset();
            }
        }

        private void OnSourceChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == NotifyCollectionChangedAction.Reset)
            {
                _items = _source.Cast<T>().ToList();
            }
            else
            {
                if (e.OldItems != null)
                    _items.RemoveRange(e.OldStartingIndex, e.OldItems.Count);
                if (e.NewItems != null)
                    _items.InsertRange(e.NewStartingIndex, e.NewItems.Cast<T>());
            }
            OnItemsChanged(e);
        }

        private void OnItemsChanged(NotifyCollectionChangedEventArgs e)
        {
            if (_groupPath == null)
            {
                OnCollectionChanged(e);
                return;
            }
            Regroup();
            OnReset();
        }

        private void Regroup()
        {
            _groups = new List<DataCollectionGroup<T>>();
            var names = _groupPath.Split('.');
            foreach (var item in _items)
            {
                var key = names.Aggregate((object)item, (o, name) => o?.GetType().GetProperty(name)?.GetValue(o));
                var group = _groups.FirstOrDefault(g => Equals(g.Group, key));
                if (group == null)
                    _groups.Add(group = new DataCollectionGroup<T>(key));
                group.Items.Add(item);
            }
        }
    }

    internal class DataCollectionGroup<T> : DataCollectionBase<T>, IDataCollectionGroup<T, T>
    {
        public DataCollectionGroup(object group)
        {
            Group = group;
        }

        public object Group { get; }

        public List<T> Items { get; } = new List<T>();

        public override int Count => Items.Count;

        public override T this[int index] => Items[index];
    }
}
