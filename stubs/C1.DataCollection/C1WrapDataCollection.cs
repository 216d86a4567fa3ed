// Stand-in for the outside C1.DataCollection library, which can't be had here: a small working
// replacement with only the members that the ListView and the example app call.
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;

namespace C1.DataCollection
{
    /// <summary>
    /// Shows an enumerable as a data collection, passing on the changes it raises.
    /// </summary>
    public class C1WrapDataCollection<T> : DataCollectionBase<T>
    {
        private readonly IReadOnlyList<T> _items;

        public C1WrapDataCollection(IEnumerable<T> source)
        {
            _items = source as IReadOnlyList<T> ?? source.ToList();
            if (source is INotifyCollectionChanged notifier)
                notifier.CollectionChanged += (s, e) => OnCollectionChanged(e);
        }

        public override int Count => _items.Count;

        public override T this[int index] => _items[index];
    }
}
