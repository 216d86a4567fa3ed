// Stand-in for the outside C1.DataCollection library, which can't be had here: a small working
// replacement with only the members that the ListView and the example app call.
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Threading.Tasks;

namespace C1.DataCollection
{
    /// <summary>
    /// A read-only, indexed list that reports its changes.
    /// </summary>
    public interface IDataCollection<out T> : IReadOnlyList<T>, INotifyCollectionChanged
    {
        /// <summary>
        /// The property paths the items are grouped by; empty when not grouped.
        /// </summary>
        IReadOnlyList<string> GetGroupDescriptions();

        /// <summary>
        /// Whether more items may still be loaded.
        /// </summary>
        bool CanLoadMoreItems();

        /// <summary>
        /// Loads the next items and appends them.
        /// </summary>
        Task LoadMoreItemsAsync();
    }

    /// <summary>
    /// The items of one group, with the key they share.
    /// </summary>
    public interface IDataCollectionGroup<out TSource, out TTarget> : IDataCollection<TTarget>
    {
        object Group { get; }
    }
}
