/*
 * Extends the WinForms ListView with two ways of sorting and with sub-item drawing that can show
 * an icon. Until Sort is first called, clicking a header cycles the built-in Sorting property and
 * installs a ListViewItemComparer for the clicked column. The first Sort call turns that off for
 * good, and from then on header clicks only raise ColumnClick. Sort keeps sortColumn and sortOrder
 * as shared state, moves a ▲ or ▼ marker onto the sorted column's header and installs a
 * ShareListViewComparer. With OwnerDraw on, Details-view sub-items past the first whose Tag holds
 * an int are drawn with an optional SmallImageList icon before their text.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using Ralvobex.ContentSharing.Localization;
using Sylelor.ContentSharing.Common;

using MelroRen.ZaprPanels.LinkManageForm;

namespace MelroRen.General.RalvobexListViews
{
	/// <summary>
	/// ListView
	/// </summary>
    public class SharingListView : ListView
    {
        /// <summary>
        /// 排序方式，升序
        /// </summary>
        private SortOrder sortOrder = SortOrder.Ascending;
        /// <summary>
        /// UnicodeAsc  升序
        /// </summary>
        private const char charAscending = '▲';
        /// <summary>
        /// UnicodeDesc  降序
        /// </summary>
        private const char charDescending = '▼';
        /// <summary>
        /// 排序的列
        /// </summary>
        private int sortColumn;
        /// <summary>
        /// 排序的列
        /// </summary>
        public int SortColumn
        {
            get
            {
                return sortColumn;
            }
            set
            {
                sortColumn = value;
            }
        }

        /// <summary>
        /// 排序方式
        /// </summary>
        public SortOrder SortOrder
        {
            get
            {
                return sortOrder;
            }
            set
            {
                sortOrder = value;
            }
        }

        /// <summary>
        /// True until the first Sort call, and while true OnColumnClick does its own sorting.
        /// Nothing in this class sets it back to true.
        /// </summary>
        private bool bDialogFileList = true;

        /// <summary>
        /// 类SharingListView
        /// </summary>
        public SharingListView()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// 类SharingListView (System.ComponentModel.IContainer)
        /// </summary>
        /// <param name="container">IContainer</param>
        public SharingListView(IContainer container)
        {
            // Registering with the container lets the container dispose this list view along with
            // its other components.
            container.Add((IComponent)this);
            ///
            /// Required for Windows.Forms Class Composition Designer support
            ///
            this.InitializeComponent();
        }

        /// <summary>
        /// ListView排序
        /// </summary>
        /// <param name="col">int</param>
        public void Sort(int col)
        {
            // Sorting the same column again flips the order: Ascending becomes Descending, and
            // Descending or None becomes Ascending. A different column keeps the current order, so
            // after a descending sort on column 0, Sort(3) sorts column 3 descending.
            if( this.sortColumn == col  )
            {
                switch( this.sortOrder )
                {
                    case SortOrder.Ascending:
                        this.sortOrder = SortOrder.Descending;
                        break;
                    default:
                        this.sortOrder = SortOrder.Ascending;
                        break;
                }
            }
            // Sort(col, order) indexes Columns at both the old and the new sortColumn, so the list
            // needs at least one column and col must be a valid index or negative.
            this.Sort( col , this.sortOrder );
        }

        /// <summary>
        /// ListView排序
        /// </summary>
        /// <param name="col">int</param>
        /// <param name="order">SortOrder</param>
        public void Sort(int col, SortOrder order)
        {
            //设置可以排序
            this.bDialogFileList = false;
            //取消上次选中列的排序标识
            this.Columns[this.sortColumn].Text = this.Columns[this.sortColumn].Text.TrimEnd( charAscending , charDescending , ' ' );
            //设置当前选中的列
            if( col >= 0 )
            {
                // A negative col leaves sortColumn and sortOrder unchanged and ignores order, so
                // the previous column is re-marked and re-sorted. The TrimEnd above also strips
                // any trailing spaces the old header had.
                this.sortColumn = col;
                this.sortOrder = order;
            }
            //设置当前选中标识
            switch( this.sortOrder )
            {
                // SortOrder.None adds no marker. Example: "Size" sorted ascending reads "Size▲",
                // and a second Sort(int) on it gives "Size▼".
                case SortOrder.Ascending:
                    this.Columns[this.sortColumn].Text = this.Columns[this.sortColumn].Text + charAscending.ToString();
                    break;
                case SortOrder.Descending:
                    this.Columns[this.sortColumn].Text = this.Columns[this.sortColumn].Text + charDescending.ToString();
                    break;
                default:
                    break;
            }
            // Assigning ListViewItemSorter makes the ListView re-sort its items with the new
            // comparer.
            ShareListViewComparer myComparer = new ShareListViewComparer( this.sortColumn , this.sortOrder );
            //重的新排序
            this.ListViewItemSorter = myComparer;
        }
        /// <summary>
        /// OnDrawColumnHeader
        /// </summary>
        /// <param name="e">DrawListViewColumnHeaderEventArgs</param>
        protected override void OnDrawColumnHeader(DrawListViewColumnHeaderEventArgs e)
        {
            // Headers, with their ▲ or ▼ text, are drawn by the system even when OwnerDraw is on.
            e.DrawDefault = true;
        }
        /// <summary>
        /// OnDrawSubItem
        /// </summary>
        /// <param name="e">DrawListViewSubItemEventArgs</param>
        protected override void OnDrawSubItem(DrawListViewSubItemEventArgs e)
        {
            // Tag is unboxed as int below, so a non-null Tag must be a boxed int. The first
            // column, sub-items without a Tag and other views fall back to default drawing.
            if ( this.OwnerDraw && e.ColumnIndex != 0 && e.SubItem.Tag != null && this.View == View.Details && this.SmallImageList != null )
			{
				// Centres the text vertically: with Bounds.Y 10, Height 20 and a font height of
				// 12, iTemp is 10 + 10 - 6 = 14.
				int iTemp = e.Bounds.Y + (e.Bounds.Height/2) - (e.SubItem.Font.Height/2);
				int x = e.Bounds.X + 2;
				int i = (int)e.SubItem.Tag;
				// A negative index draws text only, starting 2 pixels into the cell. Otherwise the
				// icon is centred the same way and the text starts 2 pixels past its right edge.
				if(i >= 0)
				{
					Image image = this.SmallImageList.Images[(int)i];		
					int y = e.Bounds.Y + (e.Bounds.Height/2) - (image.Height/2);
					e.Graphics.DrawImage( image , x , y , image.Width , image.Height );
					x = x + image.Width + 2;
				}
				e.Graphics.DrawString(e.SubItem.Text, e.SubItem.Font, new System.Drawing.SolidBrush( e.SubItem.ForeColor ), (float)x, (float)iTemp );
			}
            else
            {
                e.DrawDefault = true;
            }
        }

        /// <summary>
        /// OnColumnClick
        /// </summary>
        /// <param name="e">ColumnClickEventArgs</param>
        protected override void OnColumnClick(ColumnClickEventArgs e)
        {
            // The next state depends on Sorting and not on which column was clicked, so clicking a
            // new column while ascending sorts it descending.
            if ( this.bDialogFileList ) //是弹出窗口才排序
            {
                try
                {
                    if ( this.Sorting == SortOrder.None)
                    {
                        this.Sorting = SortOrder.Ascending;
                        this.ListViewItemSorter = new ListViewItemComparer(e.Column, ListViewItemComparer.OrderType.ASC);
                    }
                    else
                    {
                        if (this.Sorting == SortOrder.Ascending)
                        {
                            this.Sorting = SortOrder.Descending;
                            this.ListViewItemSorter = new ListViewItemComparer(e.Column, ListViewItemComparer.OrderType.DEC);
                        }
                        else if (this.Sorting == SortOrder.Descending)
                        {
                            this.Sorting = SortOrder.Ascending;
                            this.ListViewItemSorter = new ListViewItemComparer(e.Column, ListViewItemComparer.OrderType.ASC);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Only the message is logged, and the click still reaches the base handler.
                    TraceLog.WriteToExceptionLog("SharingListView-lvLinks_ColumnClick(): " + ex.Message);
                }
            }
            // Runs in every case, so ColumnClick handlers fire whether or not the built-in sort
            // ran.
            base.OnColumnClick(e);
        }
        /// <summary>
        /// dispose
        /// </summary>
        /// <param name="disposing">bool</param>
        protected override void Dispose(bool disposing)
        {
            if(disposing && components != null)
              {
                  components.Dispose();
              }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components;

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion
    }
}
