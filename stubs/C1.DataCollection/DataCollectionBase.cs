// Stand-in for the outside C1.DataCollection library, which can't be had here: a small working
// replacement with only the members that the ListView and the example app call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Threading.Tasks;

namespace C1.DataCollection
{
    /// <summary>
    /// What every collection here shares: enumeration through the indexer, the change event, and
    /// no grouping or loading unless a collection says otherwise.
    /// </summary>
    public abstract class DataCollectionBase<T> : IDataCollection<T>
    {
        public abstract int Count { get; }

        public abstract T this[int index] { get; }

        public event NotifyCollectionChangedEventHandler CollectionChanged;

        public virtual IReadOnlyList<string> GetGroupDescriptions() => Array.Empty<string>();

        public virtual bool CanLoadMoreItems() => false;

        public virtual Task LoadMoreItemsAsync() => Task.CompletedTask;

        public IEnumerator<T> GetEnumerator()
        {
            for (int i = 0; i < Count; i++)
                yield return this[i];
        }

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        protected void OnCollectionChanged(NotifyCollectionChangedEventArgs e) => CollectionChanged?.Invoke(this, e);

        protected void OnReset() => OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
    }
}
