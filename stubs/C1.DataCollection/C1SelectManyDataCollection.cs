// Stand-in for the outside C1.DataCollection library, which can't be had here: a small working
// replacement with only the members that the ListView and the example app call.
using System;
using System.Collections.Specialized;
using System.Threading.Tasks;

namespace C1.DataCollection
{
    /// <summary>
    /// The items of the collections that a selector gives for each source item, one after the
    /// other. Selected again when the source changes; a change to the source or to a selected
    /// collection is reported as a reset. Loading more is passed to the source.
    /// </summary>
    public class C1SelectManyDataCollection<TSource, TTarget> : DataCollectionBase<TTarget>
    {
        private readonly IDataCollection<TSource> _source;
        private readonly Func<int, TSource, IDataCollection<TTarget>> _selector;
        private C1SequenceDataCollection<TTarget> _items;

        public C1SelectManyDataCollection(IDataCollection<TSource> source, Func<int, TSource, IDataCollection<TTarget>> selector)
        {
            _source = source;
            _selector = selector;
            Select();
            source.CollectionChanged += (s, e) =>
            {
                Select();
                OnReset();
            };
        }

        public override int Count => _items.Count;

        public override TTarget this[int index] => _items[index];

        public override bool CanLoadMoreItems() => _source.CanLoadMoreItems();

        public override Task LoadMoreItemsAsync() => _source.LoadMoreItemsAsync();

        private void Select()
        {
            if (_items != null)
                _items.CollectionChanged -= OnItemsChanged;
            _items = new C1SequenceDataCollection<TTarget>();
            for (int i = 0; i < _source.Count; i++)
                _items.Collections.Add(_selector(i, _source[i]));
            _items.CollectionChanged += OnItemsChanged;
        }

        private void OnItemsChanged(object sender, NotifyCollectionChangedEventArgs e) => OnCollectionChanged(e);
    }
}
