// Stand-in for the outside XPTable control library, which no package registry serves. Only the
// types and members that the program calls: a Table shows its columns and rows (in a details
// list), reports the selection and double clicks, and sorts its rows with the comparer type that
// a column names.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using XPTable.Events;

namespace XPTable.Models
{
    public class Cell
    {
        public Cell()
        {
        }

        public Cell(string text)
        {
            Text = text;
        }

        public Cell(string text, Image image)
        {
            Text = text;
            Image = image;
        }

        public string Text;
        public Image Image;
        public object Data;
        public string ToolTipText;
    }

    public class CellCollection : Collection<Cell>
    {
    }

    public class Row
    {
        private readonly CellCollection _cells = new CellCollection();

        public CellCollection Cells
        {
            get { return _cells; }
        }

        public object Tag;
    }

    public class RowCollection : IEnumerable
    {
        private readonly TableModel _model;
        internal readonly List<Row> Items = new List<Row>();

        internal RowCollection(TableModel model)
        {
            _model = model;
        }

        public int Count
        {
            get { return Items.Count; }
        }

        public Row this[int index]
        {
            get { return Items[index]; }
        }

        public void Add(Row row)
        {
            Items.Add(row);
            _model.Changed();
        }

        public void Remove(Row row)
        {
            Items.Remove(row);
            _model.Selections.Remove(row);
            _model.Changed();
        }

        public void Clear()
        {
            Items.Clear();
            _model.Changed();
        }

        public IEnumerator GetEnumerator()
        {
            return Items.ToArray().GetEnumerator();
        }
    }

    public class Selection
    {
        private readonly TableModel _model;
        private readonly List<Row> _rows = new List<Row>();

        internal Selection(TableModel model)
        {
            _model = model;
        }

        public Row[] SelectedItems
        {
            get { return _rows.ToArray(); }
        }

        public void Clear()
        {
            if (_rows.Count == 0) return;
            _rows.Clear();
            _model.RaiseSelectionChanged();
        }

        internal void Set(IEnumerable<Row> rows)
        {
            _rows.Clear();
            _rows.AddRange(rows);
            _model.RaiseSelectionChanged();
        }

        internal void Remove(Row row)
        {
            if (_rows.Remove(row)) _model.RaiseSelectionChanged();
        }
    }

    public class TableModel
    {
        private readonly RowCollection _rows;
        private readonly Selection _selections;
        internal Table Owner;

        public event SelectionEventHandler SelectionChanged;

        public TableModel()
        {
            _rows = new RowCollection(this);
            _selections = new Selection(this);
        }

        public RowCollection Rows
        {
            get { return _rows; }
        }

        public Selection Selections
        {
            get { return _selections; }
        }

        public Table Table
        {
            get { return Owner; }
        }

        internal void Changed()
        {
            if (Owner != null) Owner.RefreshRows();
        }

        internal void RaiseSelectionChanged()
        {
            if (SelectionChanged != null) SelectionChanged(this, new SelectionEventArgs(this));
        }
    }

    public abstract class Column
    {
        protected Column(string text)
        {
            Text = text;
            SortOrder = SortOrder.None;
        }

        private string _text;
        internal Table Owner;

        public string Text
        {
            get { return _text; }
            set
            {
                _text = value;
                if (Owner != null) Owner.RefreshColumns();
            }
        }

        /// <summary>The IComparer type that sorts the rows by this column.</summary>
        public Type Comparer;

        public SortOrder SortOrder;
    }

    public class TextColumn : Column
    {
        public TextColumn(string text) : base(text)
        {
        }
    }

    public class ImageColumn : Column
    {
        public ImageColumn(string text) : base(text)
        {
        }
    }

    public class ColumnCollection : IEnumerable
    {
        private readonly ColumnModel _model;
        private readonly List<Column> _items = new List<Column>();

        internal ColumnCollection(ColumnModel model)
        {
            _model = model;
        }

        public int Count
        {
            get { return _items.Count; }
        }

        public Column this[int index]
        {
            get { return _items[index]; }
        }

        public void Add(Column column)
        {
            _items.Add(column);
            column.Owner = _model.Owner;
            if (_model.Owner != null) _model.Owner.RefreshColumns();
        }

        public IEnumerator GetEnumerator()
        {
            return _items.GetEnumerator();
        }
    }

    public class ColumnModel
    {
        private readonly ColumnCollection _columns;
        internal Table Owner;

        public ColumnModel()
        {
            _columns = new ColumnCollection(this);
        }

        public ColumnCollection Columns
        {
            get { return _columns; }
        }
    }

    /// <summary>
    /// Shows the column model's columns and the table model's rows; a click on a header sorts by
    /// that column, the other way each time.
    /// </summary>
    public class Table : Control, ISupportInitialize
    {
        private readonly ListView _list = new ListView();
        private readonly ImageList _images = new ImageList();
        private ColumnModel _columnModel;
        private TableModel _tableModel;
        private bool _refreshing;

        public event ColumnEventHandler BeginSort;
        public event CellMouseEventHandler CellDoubleClick;

        public Table()
        {
            _list.View = View.Details;
            _list.HideSelection = false;
            _list.Dock = DockStyle.Fill;
            _list.SmallImageList = _images;
            _list.FullRowSelect = true;
            _list.ShowItemToolTips = true;
            _list.ColumnClick += List_ColumnClick;
            _list.SelectedIndexChanged += List_SelectedIndexChanged;
            _list.DoubleClick += List_DoubleClick;
            _list.KeyDown += (s, e) => OnKeyDown(e);
            Controls.Add(_list);
            SortingColumn = -1;
        }

        public BorderStyle BorderStyle
        {
            get { return _list.BorderStyle; }
            set { _list.BorderStyle = value; }
        }

        public bool FullRowSelect
        {
            get { return _list.FullRowSelect; }
            set { _list.FullRowSelect = value; }
        }

        public bool MultiSelect
        {
            get { return _list.MultiSelect; }
            set { _list.MultiSelect = value; }
        }

        public bool EnableToolTips
        {
            get { return _list.ShowItemToolTips; }
            set { _list.ShowItemToolTips = value; }
        }

        /// <summary>
        /// This stub never reads NoItemsText, so an empty table shows no text. XPTable instead
        /// draws this text when the table has no rows.
        /// </summary>
        public string NoItemsText;

        /// <summary>
        /// This stub ignores HeaderRenderer and always shows the ListView's own headers. In
        /// XPTable, this renderer draws the column headers.
        /// </summary>
        public object HeaderRenderer;

        public int SortingColumn { get; private set; }

        public ColumnModel ColumnModel
        {
            get { return _columnModel; }
            set
            {
                _columnModel = value;
                if (value != null)
                {
                    value.Owner = this;
                    foreach (Column c in value.Columns) c.Owner = this;
                }
                RefreshColumns();
            }
        }

        public TableModel TableModel
        {
            get { return _tableModel; }
            set
            {
                _tableModel = value;
                if (value != null) value.Owner = this;
                RefreshRows();
            }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        /// <summary>Sorts the rows with the column's comparer.</summary>
        public void Sort(int column, SortOrder order)
        {
            if (_columnModel == null || _tableModel == null || column < 0 || column >= _columnModel.Columns.Count) return;
            Column col = _columnModel.Columns[column];
            IComparer comparer = null;
            if (col.Comparer != null)
            {
                comparer = (IComparer)Activator.CreateInstance(col.Comparer, new object[] { _tableModel, column, order });
            }
            else
            {
                comparer = new XPTable.Sorting.ComparerBase(_tableModel, column, order);
            }
            _tableModel.Rows.Items.Sort((a, b) => comparer.Compare(a, b));
            foreach (Column c in _columnModel.Columns) c.SortOrder = SortOrder.None;
            col.SortOrder = order;
            SortingColumn = column;
            RefreshRows();
        }

        internal void RefreshColumns()
        {
            _list.Columns.Clear();
            if (_columnModel == null) return;
            foreach (Column c in _columnModel.Columns)
            {
                _list.Columns.Add(c.Text ?? "", 100);
            }
            RefreshRows();
        }

        internal void RefreshRows()
        {
            if (_tableModel == null) return;
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(RefreshRows));
                return;
            }
            _refreshing = true;
            try
            {
                List<Row> selected = new List<Row>(_tableModel.Selections.SelectedItems);
                _list.BeginUpdate();
                _list.Items.Clear();
                _images.Images.Clear();
                foreach (Row row in _tableModel.Rows.Items)
                {
                    ListViewItem item = new ListViewItem(row.Cells.Count > 0 ? row.Cells[0].Text ?? "" : "");
                    item.Tag = row;
                    for (int i = 1; i < row.Cells.Count; i++) item.SubItems.Add(row.Cells[i].Text ?? "");
                    // This stub shows only the first cell's image and tooltip. XPTable draws each
                    // cell, including the images of an ImageColumn.
                    if (row.Cells.Count > 0)
                    {
                        item.ToolTipText = row.Cells[0].ToolTipText;
                        if (row.Cells[0].Image != null)
                        {
                            _images.Images.Add(row.Cells[0].Image);
                            item.ImageIndex = _images.Images.Count - 1;
                        }
                    }
                    _list.Items.Add(item);
                    item.Selected = selected.Contains(row);
                }
                _list.EndUpdate();
            }
            finally
            {
                _refreshing = false;
            }
        }

        private void List_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            Column col = _columnModel.Columns[e.Column];
            SortOrder order = col.SortOrder == SortOrder.Ascending ? SortOrder.Descending : SortOrder.Ascending;
            col.SortOrder = order;
            if (BeginSort != null) BeginSort(this, new ColumnEventArgs(col, e.Column));
            Sort(e.Column, order);
        }

        private void List_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_refreshing || _tableModel == null) return;
            List<Row> rows = new List<Row>();
            foreach (ListViewItem item in _list.SelectedItems) rows.Add((Row)item.Tag);
            _tableModel.Selections.Set(rows);
        }

        private void List_DoubleClick(object sender, EventArgs e)
        {
            if (_list.FocusedItem == null || CellDoubleClick == null) return;
            int row = _tableModel.Rows.Items.IndexOf((Row)_list.FocusedItem.Tag);
            // This stub always reports column 0. XPTable reports the column of the cell under the
            // mouse.
            CellDoubleClick(this, new CellMouseEventArgs(this, row, 0));
        }
    }
}

namespace XPTable.Sorting
{
    /// <summary>
    /// Compares two rows by the text of one column; a column's Comparer type derives from it and
    /// takes the same constructor arguments.
    /// </summary>
    public class ComparerBase : IComparer
    {
        protected readonly XPTable.Models.TableModel TableModel;
        protected readonly int Column;
        protected readonly SortOrder SortOrder;

        public ComparerBase(XPTable.Models.TableModel tableModel, int column, SortOrder sortOrder)
        {
            TableModel = tableModel;
            Column = column;
            SortOrder = sortOrder;
        }

        public int Compare(object a, object b)
        {
            XPTable.Models.Cell x = CellOf(a), y = CellOf(b);
            int result = CompareCells(x, y);
            return SortOrder == SortOrder.Descending ? -result : result;
        }

        protected virtual int CompareCells(XPTable.Models.Cell x, XPTable.Models.Cell y)
        {
            return string.Compare(x == null ? "" : x.Text, y == null ? "" : y.Text, StringComparison.CurrentCultureIgnoreCase);
        }

        private XPTable.Models.Cell CellOf(object row)
        {
            XPTable.Models.Row r = (XPTable.Models.Row)row;
            return Column < r.Cells.Count ? r.Cells[Column] : null;
        }
    }
}

namespace XPTable.Renderers
{
    public class XPHeaderRenderer
    {
    }
}

namespace XPTable.Events
{
    public delegate void CellMouseEventHandler(object sender, CellMouseEventArgs e);
    public delegate void SelectionEventHandler(object sender, SelectionEventArgs e);
    public delegate void ColumnEventHandler(object sender, ColumnEventArgs e);

    public class CellMouseEventArgs : EventArgs
    {
        public CellMouseEventArgs(XPTable.Models.Table table, int row, int column)
        {
            Table = table;
            Row = row;
            Column = column;
        }

        public XPTable.Models.Table Table { get; private set; }
        public int Row { get; private set; }
        public int Column { get; private set; }
    }

    public class SelectionEventArgs : EventArgs
    {
        public SelectionEventArgs(XPTable.Models.TableModel model)
        {
            TableModel = model;
        }

        public XPTable.Models.TableModel TableModel { get; private set; }
    }

    public class ColumnEventArgs : EventArgs
    {
        public ColumnEventArgs(XPTable.Models.Column column, int index)
        {
            Column = column;
            Index = index;
        }

        public XPTable.Models.Column Column { get; private set; }
        public int Index { get; private set; }
    }
}
