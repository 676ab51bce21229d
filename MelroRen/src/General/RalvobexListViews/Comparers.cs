/*
 * Two comparers sort ListViewItems by the text of one column, for use as a list view's sorter.
 * Both go through CompareTexts, which compares case-insensitively in the current culture. They
 * differ only in how the direction is given: a WinForms SortOrder, which includes None, or the
 * two-value OrderType.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace MelroRen.General.RalvobexListViews
{
    /// <summary>
    /// Orders the items of a SharingListView by the text of one column.
    /// </summary>
    public class ShareListViewComparer : IComparer
    {
        private readonly int _column;
        private readonly SortOrder _order;

        public ShareListViewComparer(int column, SortOrder order)
        {
            _column = column;
            _order = order;
        }

        public int Compare(object x, object y)
        {
            // With no sort order every pair counts as equal, so this comparer puts no order on the
            // rows.
            if (_order == SortOrder.None) return 0;
            int result = ListViewItemComparer.CompareTexts((ListViewItem)x, (ListViewItem)y, _column);
            return _order == SortOrder.Descending ? -result : result;
        }
    }

    /// <summary>
    /// Orders list items by the text of one column, up (ASC) or down (DEC).
    /// </summary>
    public class ListViewItemComparer : IComparer
    {
        public enum OrderType
        {
            ASC,
            DEC
        }

        private readonly int _column;
        private readonly OrderType _order;

        public ListViewItemComparer(int column, OrderType order)
        {
            _column = column;
            _order = order;
        }

        public int Compare(object x, object y)
        {
            int result = CompareTexts((ListViewItem)x, (ListViewItem)y, _column);
            // DEC only negates the ascending result.
            return _order == OrderType.DEC ? -result : result;
        }

        internal static int CompareTexts(ListViewItem x, ListViewItem y, int column)
        {
            // A row with fewer sub-items than column + 1 counts as empty text, so in ascending
            // order it comes before any row with text in that column. Case is ignored: "Apple"
            // against "apple" gives 0.
            string a = column < x.SubItems.Count ? x.SubItems[column].Text : "";
            string b = column < y.SubItems.Count ? y.SubItems[column].Text : "";
            return string.Compare(a, b, StringComparison.CurrentCultureIgnoreCase);
        }
    }
}
