/*
 * List view row that carries a typed Value and exposes its cells through Columns, indexed by
 * ColumnHeader. Reading a column first pads the row with empty sub-items up to that column's
 * index, so any header's cell can be read or written without setting up sub-items beforehand.
 */
using System;
using System.Windows.Forms;

namespace ProcessManager2.Common
{
    public class RenrovanListViewItem<T> : ListViewItem
    {
        public readonly ListAccessor<ListViewItem.ListViewSubItem, ColumnHeader> Columns;
        public readonly T Value;

        public RenrovanListViewItem(T item)
        {
            Ensure.NotMissing("item", item);

            Columns = new RenrovanListViewItemAccessor(this);
            Value = item;
        }

        private ListViewItem.ListViewSubItem GetSubItem(int index)
        {
            // For example, with two sub-items and column index 3, this adds two empty ones so that
            // indexes 0 to 3 exist.
            while (SubItems.Count <= index)
            {
                SubItems.Add("");
            }

            return SubItems[index];
        }

        private ListViewItem.ListViewSubItem GetSubItem(ColumnHeader header)
        {
            Ensure.NotMissing("header", header);
            // Uses the header's Index, its position in the list view's column collection, not its
            // display order.
            return GetSubItem(header.Index);
        }

        private class RenrovanListViewItemAccessor : ListAccessor<ListViewSubItem, ColumnHeader>
        {
            private readonly RenrovanListViewItem<T> _item;

            public RenrovanListViewItemAccessor(RenrovanListViewItem<T> item)
            {
                Ensure.NotMissing("item", item);
                _item = item;
            }

            /// <summary>
            /// Reading through this indexer can add sub-items to the row as a side effect.
            /// </summary>
            public ListViewItem.ListViewSubItem this[ColumnHeader column]
            {
                get
                {
                    Ensure.NotMissing("column", column);
                    return _item.GetSubItem(column);
                }
            }
        }
    }
}
