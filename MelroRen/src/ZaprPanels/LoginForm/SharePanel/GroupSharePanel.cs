/*
 * Shows one group's shared items in an XPTable grid, with folder and file counters and a link
 * button in a footer strip. The constructor stores the group id, gives the table empty column and
 * table models, and forwards each column sort to evtNewSort subscribers with the group id, column
 * index and sort order. Counters change only through ShareCountClear and ShareCountChange, and
 * both then refresh the labels on the UI thread. The title reads "Label" until OnLanguageChange
 * sets the localized texts.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using XPTable.Models;
using XPTable.Renderers;
using XPTable.Events;
using Ralvobex.ContentSharing.Localization;

namespace MelroRen.ZaprPanels.LoginForm.SharePanel
{
    public partial class GroupSharePanel : UserControl
    {
        private int _groupID;

        /// <summary>
        /// Running totals; the labels only show them after UpdateShareCountLabel runs.
        /// </summary>
        private int iFolderShareCount, iFileShareCount;

        public int GroupID
        {
            get
            {
                return _groupID;
            }
        }
        public int FolderShareCount
        {
            get
            {
                return iFolderShareCount;
            }
        }
        public int FileShareCount
        {
            get
            {
                return iFileShareCount;
            }
        }
        public GroupSharePanel(int groupID)
        {
            InitializeComponent();

            _groupID = groupID;
            tblShareInfo.EnableToolTips = true;
            // Fresh models leave the table empty until a caller adds columns and rows.
            tblShareInfo.ColumnModel = new ColumnModel();
            tblShareInfo.TableModel = new TableModel();
            tblShareInfo.HeaderRenderer = new XPTable.Renderers.XPHeaderRenderer();
            tblShareInfo.NoItemsText = "";

            tblShareInfo.BeginSort += new ColumnEventHandler(this.ShareListView_BeginSort);
        }

        public delegate void ShareListViewNewShare(int groupID, int sortColumn, SortOrder sortOrder);
        ShareListViewNewShare d;
        public event ShareListViewNewShare evtNewSort
        {
            // Synchronized locks on this instance, so adding and removing subscribers on different
            // threads cannot lose a handler.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                d += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                d -= value;
            }
        }

        /// <summary>
        /// Runs when the table begins sorting a column, and does nothing when no one has
        /// subscribed.
        /// </summary>
        private void ShareListView_BeginSort(object sender, ColumnEventArgs e)
        {
            //save current gui-chosen sortorder...
            if (d != null)
            {
                d(_groupID, e.Index, e.Column.SortOrder);
            }
        }
        public void OnLanguageChange()
        {
            lblTitle.Text = local.getString("Form", "LoginPanel_GroupSharePanel_Label_Shared");
            // A group id of -1 selects the personal-space tooltip instead of the group-link one.
            if (GroupID == -1)
            {
                toolTip1.SetToolTip(btnGroupLink, local.getString("Form", "PanelLogin_MySpace"));
            }
            else
            {
                toolTip1.SetToolTip(btnGroupLink, local.getString("Form", "LoginPanel_GroupSharePanel_Button_GroupLink_Tooltip"));
            }
        }
        public void ShareCountClear()
        {
            iFolderShareCount = 0;
            iFileShareCount = 0;

            UpdateShareCountLabel();
        }
        /// <summary>
        /// Deltas are added unchecked and may be negative: totals of 2 and 5 with (-1, 3) become 1
        /// and 8.
        /// </summary>
        public void ShareCountChange(int deltaFolder, int deltaFile)
        {
            iFolderShareCount += deltaFolder;
            iFileShareCount += deltaFile;

            UpdateShareCountLabel();
        }

        private void UpdateShareCountLabel()
        {
            // Off the UI thread, Invoke re-runs this method on the control's thread and blocks
            // until the labels are set.
            if (this.InvokeRequired)
            {
                Delegate_ShareCountLabel_Update d = new Delegate_ShareCountLabel_Update(UpdateShareCountLabel);
                this.Invoke(d);
            }
            else
            {
                lblFolderShareCount.Text = iFolderShareCount.ToString();
                lblFileShareCount.Text = iFileShareCount.ToString();
            }
        }
        internal delegate void Delegate_ShareCountLabel_Update();
    }
}
