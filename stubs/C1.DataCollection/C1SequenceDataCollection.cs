// Stand-in for the outside C1.DataCollection library, which can't be had here: a small working
// replacement with only the members that the ListView and the example app call.
using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;

namespace C1.DataCollection
{
    /// <summary>
    /// The items of several collections, one after the other; a change to the list of collections
    /// or to any of them is reported as a reset.
    /// </summary>
    public class C1SequenceDataCollection<T> : DataCollectionBase<T>
    {
        public C1SequenceDataCollection()
        {
            Collections.CollectionChanged += (s, e) =>
            {
                foreach (IDataCollection<T> c in e.OldItems ?? Array.Empty<object>())
                    c.CollectionChanged -= OnPartChanged;
                foreach (IDataCollection<T> c in e.NewItems ?? Array.Empty<object>())
                    c.CollectionChanged += OnPartChanged;
                OnReset();
            };
        }

        public ObservableCollection<IDataCollection<T>> Collections { get; } = new ObservableCollection<IDataCollection<T>>();

        public override int Count => Collections.Sum(c => c.Count);

        public override T this[int index]
        {
            get
            {
                foreach (var c in Collections)
                {
                    if (index < c.Count)
                        return c[index];
                    index -= c.Count;
                }
                throw new ArgumentOutOfRangeException(nameof(index));
            }
        }

        private void OnPartChanged(object sender, NotifyCollectionChangedEventArgs e) => OnReset();
    }
}
