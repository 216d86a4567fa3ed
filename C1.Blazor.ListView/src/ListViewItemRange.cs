/*
 * An immutable inclusive range of item indices, ordered so that Row is never greater than Row2;
 * for example, (7, 3) becomes 3..7. Equality compares both ends, and an int converts implicitly to
 * a one-item range.
 */
using System;

namespace C1.Blazor.ListView
{
    public class ListViewItemRange
    {
        public ListViewItemRange(int row) : this(row, row)
        {
        }

        public ListViewItemRange(int row, int row2)
        {
            Row = Math.Min(row, row2);
            Row2 = Math.Max(row, row2);
        }

        public int Row { get; }
        public int Row2 { get; }

        public static implicit operator ListViewItemRange(int row) => new ListViewItemRange(row, row);

        public override int GetHashCode()
        {
            return Row.GetHashCode() ^ Row2.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            return obj is ListViewItemRange r && Row == r.Row && Row2 == r.Row2;
        }
    }
}
