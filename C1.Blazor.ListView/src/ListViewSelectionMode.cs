namespace C1.Blazor.ListView
{
    /// <summary>
    /// Represents the selection mode in the <see cref="C1ListView{TItem}"/>.
    /// </summary>
    public enum ListViewSelectionMode
    {
        /// <summary>
        /// Nothing can be selected in the <see cref="C1ListView{TItem}"/>.
        /// </summary>
        None,

        /// <summary>
        /// A single item can be selected in the <see cref="C1ListView{TItem}"/>.
        /// </summary>
        Single,

        /// <summary>
        /// One or more items can be selected in the <see cref="C1ListView{TItem}"/>.
        /// </summary>
        Range
    }
}
