/*
 * Hosts a tool panel above a scrollable list of collapsible group panels, where each group panel
 * wraps a table of shared items. Group panels are stored in htGroup under the group ID's string
 * form, and every public method finds its panel there, treating a missing key as "no such group".
 * AddShare, RemoveShare and ClearShare keep the table rows, the group's own folder/file counts and
 * the tool panel's totals changing together. Events from child tables, buttons and panels go to
 * private handlers that re-raise them through this control's public events. Group -1 is created
 * and expanded in the constructor and again by ClearGroup, and the list height is recomputed
 * whenever a group is added or removed or the view is laid out.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using BSE.Windows.Forms;
using Sylelor.ContentSharing.Common;
using Ralvobex.ContentSharing.Localization;
using MelroRen.RalvobexButtons;
using System.Diagnostics;

namespace MelroRen.ZaprPanels.LoginForm.SharePanel
{
    public partial class SharePanel : UserControl
    {
        /// <summary>
        /// File/Folder take the values 0 and 1, and TypeFile/TypeFolder are aliases of the same
        /// values; AddShare and RemoveShare cast the Data of a row's first cell to this enum to
        /// decide which count to change.
        /// </summary>
        public enum ShareItemType
        {
            File = 0,
            Folder,
            TypeFile = File,
            TypeFolder = Folder,
        }
        /// <summary>
        /// Members take the implicit values 0, 1 and 2.
        /// </summary>
        public enum ShareItemSecure
        {
            Public,
            General,
            Secure,
        }

        /// <summary>
        /// Used both as each group panel's caption height and, in ReCalcXPanderListSize, as the
        /// space reserved per panel caption, so the two uses stay in step only through this one
        /// constant.
        /// </summary>
        private const int CaptionHeight = 22;
        /// <summary>
        /// Least height, in pixels, left for expanded content below all captions before the list
        /// grows past the visible view.
        /// </summary>
        private const int MinListViewHeight = 150;

        /// <summary>
        /// Hashtable's indexer returns null for an absent key, which is how lookups here detect an
        /// unknown group without throwing.
        /// </summary>
        private Hashtable htGroup;

        /// <summary>
        /// Raised once per row so subscribers can refresh that row's tooltip text, both when a row
        /// is added and on every language change.
        /// </summary>
        public delegate void ShareItemTooltip_OnLanguageChange(XPTable.Models.Row row);
        public event ShareItemTooltip_OnLanguageChange evtShareItemTooltipLanguage;

        public SharePanel()
        {
            // Must run before AddGroupPanel, which adds into xPanelList created here.
            InitializeComponent();

            htGroup = new Hashtable();
            AddGroupPanel(-1, local.getString("Form", "LoginPanel_GroupSharePanel_Caption_MySharingSpace"));
            try
            {
                int GroupID = -1;
                // Looks up the panel just added for group -1; the null check returns early if it
                // is not there.
                XPanderPanelEx xPanel = (XPanderPanelEx)htGroup[GroupID.ToString()];
                if (xPanel == null) return;
                xPanelList.Expand(xPanel);
            }
            catch (Exception ex)
            {
                Trace.WriteLine("[Exception] -  MelroRen.ZaprPanels.LoginForm.SharePanel::SharePanel");
                Trace.WriteLine("\t" + ex.Message);
            }
        }
        /// <summary>
        /// 當語系變更時激發此動作
        /// </summary>
        public void OnLanguageChange()
        {
            pnlToolFrm.OnLanguageChange();

            // Updates each group panel's own texts and then raises the tooltip event for every row
            // in that panel's table; the cast requires every panel in the list to be an
            // XPanderPanelEx, as AddGroupPanel creates them.
            foreach (XPanderPanel xp in xPanelList.XPanderPanels)
            {
                XPanderPanelEx xpSharePanel = (XPanderPanelEx)xp;
                xpSharePanel.OnLanguageChange();

                //通知 User Control 變更語系
                if (this.evtShareItemTooltipLanguage != null)
                {
                    foreach (XPTable.Models.Row row in xpSharePanel.Table.TableModel.Rows)
                    {
                        this.evtShareItemTooltipLanguage(row);
                    }
                }
            }
        }

        #region evtGroupLinkClick dlg

        public delegate void SharePanelGroupLinkClick(int groupID);
        public event SharePanelGroupLinkClick evtGroupLinkClick;
        #endregion

        /// <summary>
        /// Returns the first panel whose Expand flag is set, scanning in list order, or null when
        /// no panel is expanded.
        /// </summary>
        public XPanderPanelEx GetCurrentGroupPanel()
        {
            XPanderPanelEx currentXPanel;

            foreach (XPanderPanel xPanel in xPanelList.XPanderPanels)
            {
                if (xPanel.Expand)
                {
                    currentXPanel = (XPanderPanelEx)xPanel;
                    return currentXPanel;
                }
            }
            return null;
        }
        public bool HasGroupPanel(int groupID)
        {
            XPanderPanelEx xPanel = (XPanderPanelEx)htGroup[groupID.ToString()];
            return (xPanel != null);
        }

        /// <summary>
        /// Gives each new group panel the same custom Office2007 caption, border and background
        /// colors; AddGroupPanel calls it before the panel is added to the list.
        /// </summary>
        private void SetXPanderPanelColor(XPanderPanelEx xPanel)
        {
            xPanel.ColorScheme = ColorScheme.Custom;
            xPanel.PanelStyle = PanelStyle.Office2007;
            xPanel.CustomColors.BackColor = Color.White;
            xPanel.CustomColors.BorderColor = Color.FromArgb(146, 173, 182);
            xPanel.CustomColors.CaptionCheckedGradientBegin = Color.FromArgb(212, 239, 255);
            xPanel.CustomColors.CaptionCheckedGradientEnd = Color.FromArgb(212, 239, 255);
            xPanel.CustomColors.CaptionCheckedGradientMiddle = Color.FromArgb(193, 233, 253);
            xPanel.CustomColors.CaptionCloseIcon = Color.Black;
            xPanel.CustomColors.CaptionExpandIcon = Color.Black;
            xPanel.CustomColors.CaptionGradientBegin = Color.FromArgb(234, 234, 234);
            xPanel.CustomColors.CaptionGradientEnd = Color.FromArgb(255, 255, 255);
            xPanel.CustomColors.CaptionGradientMiddle = Color.FromArgb(234, 234, 234);
            xPanel.CustomColors.CaptionPressedGradientBegin = Color.FromArgb(212, 239, 253);
            xPanel.CustomColors.CaptionPressedGradientEnd = Color.FromArgb(193, 233, 253);
            xPanel.CustomColors.CaptionPressedGradientMiddle = Color.FromArgb(212, 239, 255);
            xPanel.CustomColors.CaptionSelectedGradientBegin = Color.FromArgb(212, 239, 255);
            xPanel.CustomColors.CaptionSelectedGradientEnd = Color.FromArgb(212, 239, 255);
            xPanel.CustomColors.CaptionSelectedGradientMiddle = Color.FromArgb(212, 239, 255);
            xPanel.CustomColors.CaptionSelectedText = Color.Black;
            xPanel.CustomColors.CaptionText = Color.Black;
            xPanel.CustomColors.FlatCaptionGradientBegin = Color.Black;
            xPanel.CustomColors.FlatCaptionGradientEnd = Color.Black;
            xPanel.CustomColors.InnerBorderColor= SystemColors.Window;
        }
        /// <summary>
        /// A group ID already in htGroup is ignored, so calling this twice with the same ID keeps
        /// the first panel and its name.
        /// </summary>
        public void AddGroupPanel(int groupID, string name)
        {
            XPanderPanelEx xPanel = (XPanderPanelEx)htGroup[groupID.ToString()];
            if (xPanel != null) return;

            GroupSharePanel group = new GroupSharePanel(groupID);
            group.Dock = DockStyle.Fill;
            XPTable.Models.Column col;
            // Column order sets the indexes SortGroup accepts: 0 is Name and 1 is Date for every
            // group, and only group -1 gets a third column, so sortColumn may be 0 to 2 there and
            // 0 to 1 elsewhere.
            col = new XPTable.Models.ImageColumn("Name");
            group.tblShareInfo.ColumnModel.Columns.Add(col);
            col.Comparer = typeof(Column_FileName_Comparer);
            
            col = new XPTable.Models.TextColumn("Date");
            group.tblShareInfo.ColumnModel.Columns.Add(col);
            col.Comparer = typeof(Column_LastModify_Compare);

            if (groupID == -1)
            {
                col = new XPTable.Models.ImageColumn("");
                group.tblShareInfo.ColumnModel.Columns.Add(col);
                col.Comparer = typeof(Column_Secure_Compare);
            }

            xPanel = new XPanderPanelEx(groupID, group);
            xPanel.Text = name;
            xPanel.CaptionHeight = CaptionHeight;
            SetXPanderPanelColor(xPanel);

            xPanel.Padding = new Padding(0, 0, 0, 1);

            // Each child event goes to a private handler that re-raises it through this control's
            // matching public event, so callers subscribe once here instead of to each group.
            xPanel.evtDragDropFiles += new XPanderPanelEx.XPanderPanelEx_Event_DragDropFile(xPanel_evtDragDropFiles);
            group.tblShareInfo.CellDoubleClick += new XPTable.Events.CellMouseEventHandler(ShareListView_CellDoubleClick);
            group.tblShareInfo.TableModel.Table.KeyDown += new KeyEventHandler(ShareListView_KeyDown);
            group.evtNewSort += new GroupSharePanel.ShareListViewNewShare(ShareListView_NewSort);
            xPanel.PanelExpanding += new EventHandler<XPanderStateChangeEventArgs>(xPanel_PanelExpanding);
            group.tblShareInfo.TableModel.SelectionChanged += new XPTable.Events.SelectionEventHandler(ShareTable_SelectionChanged);

            // Sets the panel's language-dependent texts before it becomes visible in the list.
            xPanel.OnLanguageChange();
            xPanelList.Controls.Add(xPanel);
            
            // Registered only after the early return above, so Hashtable.Add cannot meet a
            // duplicate key here.
            this.htGroup.Add(groupID.ToString(), xPanel);
            xPanel.pnlGroupShare.btnGroupLink.Click += new EventHandler(GroupSharePanel_GroupLink_Click);
            // Another caption now takes space, so the list height is recomputed.
            ReCalcXPanderListSize();
        }

        #region evtNewSort dlg

        public delegate void ShareListViewNewShare(int groupID, int sortColumn, SortOrder sortOrder);
        public event ShareListViewNewShare evtNewSort;
        private void ShareListView_NewSort(int groupID, int sortColumn, SortOrder sortOrder)
        {
            if (evtNewSort != null) evtNewSort(groupID, sortColumn, sortOrder);
        }
        #endregion

        /// <summary>
        /// Edit, copy-URL and delete act on a selected item, so they are enabled only while the
        /// current table has a selection.
        /// </summary>
        private void ChangeToolBarState(bool bEnable)
        {
            pnlToolFrm.btnShareEdit.Active = bEnable;
            pnlToolFrm.btnShareCopyUrl.Active = bEnable;
            pnlToolFrm.btnShareDel.Active = bEnable;
        }

        /// <summary>
        /// Checks the currently expanded panel rather than the sender, so a selection change in any
        /// table sets the toolbar from whichever group is open.
        /// </summary>
        private void ShareTable_SelectionChanged(object sender, XPTable.Events.SelectionEventArgs e)
        {
            XPanderPanelEx xPanel = GetCurrentGroupPanel();
            if (xPanel != null)
            {
                if (xPanel.Table.TableModel.Selections.SelectedItems.Length > 0)
                {
                    ChangeToolBarState(true);
                }
                else
                {
                    ChangeToolBarState(false);
                }
            }
        }

        /// <summary>
        /// Only expansions are handled; the toolbar then reflects the selection of the panel being
        /// opened, and collapse events leave it unchanged.
        /// </summary>
        private void xPanel_PanelExpanding(object sender, XPanderStateChangeEventArgs e)
        {
            if ((sender is XPanderPanelEx) && (e.Expand))
            {
                XPanderPanelEx xPanel = (XPanderPanelEx)sender;
                if (xPanel.Table.TableModel.Selections.SelectedItems.Length > 0)
                {
                    ChangeToolBarState(true);
                }
                else
                {
                    ChangeToolBarState(false);
                }
            }
        }
        private void GroupSharePanel_GroupLink_Click(object sender, EventArgs e)
        {
            if ((evtGroupLinkClick!= null)&&(sender is ZpImageButton))
            {
                ZpImageButton btn = (ZpImageButton)sender;
                // The unboxing cast needs the button's Tag to hold a boxed int, read here as the
                // group ID.
                evtGroupLinkClick((int)btn.Tag);
            }
        }

        /// <summary>
        /// ClearShare runs first so the tool panel totals lose this group's counts before the panel
        /// and its key are removed; an unknown ID does nothing.
        /// </summary>
        public void RemoveGroupPanel(int groupID)
        {
            XPanderPanelEx xPanel = (XPanderPanelEx)htGroup[groupID.ToString()];
            if (xPanel == null) return;
            ClearShare(xPanel.GroupID);
            xPanelList.Controls.Remove(xPanel);
            this.htGroup.Remove(groupID.ToString());
            ReCalcXPanderListSize();
        }
        /// <summary>
        /// Resets every table and count, removes all group panels, then rebuilds and expands group
        /// -1. Any exception is swallowed without logging, leaving whatever state was reached.
        /// </summary>
        public void ClearGroup()
        {
            try
            {
                ClearAllShare();
                XPanderPanelEx xPanel;
                foreach (DictionaryEntry item in htGroup)
                {
                    xPanel = (XPanderPanelEx)item.Value;
                    xPanelList.Controls.Remove(xPanel);
                }

                htGroup.Clear();
                AddGroupPanel(-1, local.getString("Form", "LoginPanel_GroupSharePanel_Caption_MySharingSpace"));
                int GroupID = -1;
                xPanel = (XPanderPanelEx)htGroup[GroupID.ToString()];
                if (xPanel == null) return;
                xPanelList.Expand(xPanel);
            }
            catch (Exception)
            {
            }
        }

        #region ShareListView_CellDoubleClick dlg

        public event XPTable.Events.CellMouseEventHandler evtCellDoubleClick;
        private void ShareListView_CellDoubleClick(object sender, XPTable.Events.CellMouseEventArgs e)
        {
            if (evtCellDoubleClick != null) evtCellDoubleClick(sender, e);
        }

        #endregion
        #region ShareListView_KeyDown dlg

        public event KeyEventHandler evtShareListViewKeyDown;
        private void ShareListView_KeyDown(object sender, KeyEventArgs e)
        {
            if (evtShareListViewKeyDown!=null) evtShareListViewKeyDown(sender, e);
        }

        /// <summary>
        /// Returns false for an unknown group or on any exception. The row is added and announced
        /// to tooltip subscribers before its type is read, so a first cell whose Data is not a
        /// boxed ShareItemType leaves the row in the table with counts unchanged and returns false.
        /// </summary>
        public bool AddShare(int groupID, XPTable.Models.Row row)
        {
            try
            {
                XPanderPanelEx xPanel = (XPanderPanelEx)htGroup[groupID.ToString()];
                if (xPanel == null) return false;
                xPanel.Table.TableModel.Rows.Add(row);

                //通知 User Control 變更語系
                if (this.evtShareItemTooltipLanguage != null)
                {
                    this.evtShareItemTooltipLanguage(row);
                }
                            
                XPTable.Models.Cell cell = row.Cells[0];
                // A folder adds (1, 0) and anything else adds (0, 1), applied both to the group's
                // counts and the tool panel's totals so the two stay consistent.
                if ((ShareItemType)cell.Data == ShareItemType.Folder)
                {
                    xPanel.pnlGroupShare.ShareCountChange(1, 0);
                    pnlToolFrm.ShareCountChange(1, 0);
                }
                else
                {
                    xPanel.pnlGroupShare.ShareCountChange(0, 1);
                    pnlToolFrm.ShareCountChange(0, 1);
                }
                return true;
            }
            catch (Exception ex)
            {
                Trace.WriteLine("[Exception] -  MelroRen.ZaprPanels.LoginForm.SharePanel::AddGroupShare");
                Trace.WriteLine("\t" + ex.Message);
                return false;
            }
        }
        /// <summary>
        /// Mirrors AddShare with negative deltas; the counts are decreased whatever Rows.Remove
        /// did, so the row passed should be one that is in that group's table.
        /// </summary>
        public bool RemoveShare(int groupID, XPTable.Models.Row row)
        {
            try
            {
                XPanderPanelEx xPanel = (XPanderPanelEx)htGroup[groupID.ToString()];
                if (xPanel == null) return false;
                
                //refresh on user control
                xPanel.Table.TableModel.Rows.Remove(row);

                XPTable.Models.Cell cell = row.Cells[0];
                if ((ShareItemType)cell.Data == ShareItemType.Folder)
                {
                    xPanel.pnlGroupShare.ShareCountChange(-1, 0);
                    pnlToolFrm.ShareCountChange(-1, 0);
                }
                else
                {
                    xPanel.pnlGroupShare.ShareCountChange(0, -1);
                    pnlToolFrm.ShareCountChange(0, -1);
                }
                return true;
            }
            catch (Exception ex)
            {
                Trace.WriteLine("[Exception] -  MelroRen.ZaprPanels.LoginForm.SharePanel::RemoveGroupShare");
                Trace.WriteLine("\t" + ex.Message);
                return false;
            }

        }

        /// <summary>
        /// Clear share items in the corresponding group panel.
        /// </summary>
        /// <param name="groupID"></param>
        public bool ClearShare(int groupID)
        {
            try
            {
                XPanderPanelEx xPanel = (XPanderPanelEx)htGroup[groupID.ToString()];
                if (xPanel == null) return false;
                xPanel.Table.TableModel.Rows.Clear();
                xPanel.Table.TableModel.Selections.Clear();

                int decFolderCount = xPanel.pnlGroupShare.FolderShareCount;
                int decFileCount = xPanel.pnlGroupShare.FileShareCount;
                xPanel.pnlGroupShare.ShareCountClear();
                pnlToolFrm.ShareCountChange(-decFolderCount, -decFileCount);
                return true;
            }
            catch (Exception ex)
            {
                Trace.WriteLine("[Exception] -  MelroRen.ZaprPanels.LoginForm.SharePanel::ClearShare");
                Trace.WriteLine("\t" + ex.Message);
                return false;
            }
        }
        /// <summary>
        /// The tool panel's totals are cleared inside the loop, once per group, so with no groups
        /// in htGroup they are left as they are.
        /// </summary>
        public void ClearAllShare()
        {
            try
            {
                XPanderPanelEx xPanel;
                foreach (DictionaryEntry item in htGroup)
                {
                    xPanel = (XPanderPanelEx)item.Value;
                    xPanel.Table.TableModel.Rows.Clear();
                    xPanel.Table.TableModel.Selections.Clear();
                    xPanel.pnlGroupShare.ShareCountClear();
                    pnlToolFrm.ShareCountClear();
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine("[Exception] -  MelroRen.ZaprPanels.LoginForm.SharePanel::ClearAllShare");
                Trace.WriteLine("\t" + ex.Message);
            }
        }

        /// <summary>
        /// Does nothing for an unknown group, a column index outside the table's columns, or
        /// SortOrder.None.
        /// </summary>
        public void SortGroup(int groupID, int sortColumn, SortOrder sortOrder)
        {
            XPanderPanelEx xPanel = (XPanderPanelEx)htGroup[groupID.ToString()];
            if (xPanel == null) return;
            if (sortColumn < 0 || sortColumn >= xPanel.Table.ColumnModel.Columns.Count) return;
            if (sortOrder == SortOrder.None) return;
            xPanel.Table.Sort(sortColumn, sortOrder);
        }

        /// <summary>
        /// Reapplies each table's current sort column with the order stored on that column, for
        /// example after rows were added; a negative SortingColumn means the table is not sorted
        /// and is skipped.
        /// </summary>
        public void Resort()
        {
            try
            {
                XPanderPanelEx xPanel;
                XPTable.Models.Column col;
                foreach (DictionaryEntry item in htGroup)
                {
                    xPanel = (XPanderPanelEx)item.Value;
                    if (xPanel.Table.SortingColumn >= 0)
                    {
                        col = xPanel.Table.ColumnModel.Columns[xPanel.Table.SortingColumn];
                        xPanel.Table.Sort(xPanel.Table.SortingColumn, col.SortOrder);
                    }
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine("[Exception] -  MelroRen.ZaprPanels.LoginForm.SharePanel::Resort");
                Trace.WriteLine("\t" + ex.Message);
            }

        }
        #endregion
        #region evtDragDropFiles dlg

        public delegate void SharePanel_Event_DragDropFile(int groupID, string[] arrFiles);
        public event SharePanel_Event_DragDropFile evtDragDropFiles;
        /// <summary>
        /// Relays files dropped on a group panel together with that panel's group ID.
        /// </summary>
        private void xPanel_evtDragDropFiles(int groupID, string[] arrFiles)
        {
            if (evtDragDropFiles != null) evtDragDropFiles(groupID, arrFiles);
        }

        /// <summary>
        /// Keeps at least MinListViewHeight for content below the captions. With a view height of
        /// 315 and 2 panels, captions take 44 and 271 is left, so the list is set to 315. With a
        /// view height of 200 and 3 panels, captions take 66 and 134 is left, so the list becomes
        /// 150 + 66 = 216, taller than the view, which pnlShareView can scroll because it has
        /// AutoScroll set. Nothing happens while hidden or with no panels.
        /// </summary>
        private void ReCalcXPanderListSize()
        {
            if (this.Visible && this.xPanelList.XPanderPanels.Count>0)
            {
                int shareViewHeight = pnlShareView.Bounds.Height;
                int captionHeights = (this.xPanelList.XPanderPanels.Count * SharePanel.CaptionHeight);
                int listHeight = shareViewHeight - captionHeights;
                Rectangle rect = xPanelList.Bounds;
                if (listHeight < SharePanel.MinListViewHeight)
                {
                    xPanelList.SetBounds(rect.X, rect.Y, rect.Width, SharePanel.MinListViewHeight + captionHeights);
                }
                else
                {
                    xPanelList.SetBounds(rect.X, rect.Y, rect.Width, shareViewHeight);
                }
            }
        }

        /// <summary>
        /// Recomputes the list height on every layout of the view, for example after a resize.
        /// </summary>
        private void pnlShareView_Layout(object sender, LayoutEventArgs e)
        {
            ReCalcXPanderListSize();
        }

        #endregion
    }
}
