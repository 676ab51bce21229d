using System;
using System.Windows.Forms;
using XPTable.Models;

namespace MelroRen.ZaprPanels.LoginForm.SharePanel
{
    /// <summary>
    /// Orders a group's shares by file name.
    /// </summary>
    public class Column_FileName_Comparer : XPTable.Sorting.ComparerBase
    {
        public Column_FileName_Comparer(TableModel tableModel, int column, SortOrder sortOrder)
            : base(tableModel, column, sortOrder)
        {
        }
    }

    /// <summary>
    /// Orders a group's shares by their last change (the cell's Data holds the DateTime).
    /// </summary>
    public class Column_LastModify_Compare : XPTable.Sorting.ComparerBase
    {
        public Column_LastModify_Compare(TableModel tableModel, int column, SortOrder sortOrder)
            : base(tableModel, column, sortOrder)
        {
        }

        protected override int CompareCells(Cell x, Cell y)
        {
            DateTime a = x != null && x.Data is DateTime ? (DateTime)x.Data : DateTime.MinValue;
            DateTime b = y != null && y.Data is DateTime ? (DateTime)y.Data : DateTime.MinValue;
            return a.CompareTo(b);
        }
    }

    /// <summary>
    /// Orders a group's shares by security (the cell's Data holds a SharePanel.ShareItemSecure).
    /// </summary>
    public class Column_Secure_Compare : XPTable.Sorting.ComparerBase
    {
        public Column_Secure_Compare(TableModel tableModel, int column, SortOrder sortOrder)
            : base(tableModel, column, sortOrder)
        {
        }

        protected override int CompareCells(Cell x, Cell y)
        {
            int a = x != null && x.Data != null ? (int)x.Data : -1;
            int b = y != null && y.Data != null ? (int)y.Data : -1;
            return a.CompareTo(b);
        }
    }
}
