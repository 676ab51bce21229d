using System.Drawing;
using System.Windows.Forms;
using MelroRen.RalvobexButtons;
using Ralvobex.ContentSharing.Localization;

namespace MelroRen.ZaprPanels.LoginForm.SharePanel
{
    /// <summary>
    /// The share panel's tool row: new share, add share, join a group, edit, copy URL and delete
    /// the selected shares, and the numbers of shared folders and files.
    /// </summary>
    public class ToolPanel : UserControl
    {
        /// <summary>
        /// These buttons are public so the owning panel can hook their clicks and switch Active.
        /// The array below fixes their left-to-right order.
        /// </summary>
        public ZpImageButton btnShareNew = new ZpImageButton();
        public ZpImageButton btnAddShare = new ZpImageButton();
        public ZpImageButton btnGroupJoin = new ZpImageButton();
        public ZpImageButton btnShareEdit = new ZpImageButton();
        public ZpImageButton btnShareCopyUrl = new ZpImageButton();
        public ZpImageButton btnShareDel = new ZpImageButton();
        private readonly Label lblFolderCount = new Label();
        private readonly Label lblFileCount = new Label();
        private readonly ToolTip toolTip = new ToolTip();
        private int _folders, _files;

        public ToolPanel()
        {
            btnShareNew.ButtomName = ZpImageButton.ButtonType.NewShare;
            btnAddShare.ButtomName = ZpImageButton.ButtonType.AddShare;
            btnGroupJoin.ButtomName = ZpImageButton.ButtonType.GroupJoin;
            btnShareEdit.ButtomName = ZpImageButton.ButtonType.EditLink;
            btnShareCopyUrl.ButtomName = ZpImageButton.ButtonType.CopyURL;
            btnShareDel.ButtomName = ZpImageButton.ButtonType.DeleteLink;
            // Edit, copy URL and delete act on the selected shares, so they start inactive.
            btnShareEdit.Active = false;
            btnShareCopyUrl.Active = false;
            btnShareDel.Active = false;

            FlowLayoutPanel buttons = new FlowLayoutPanel();
            buttons.Dock = DockStyle.Top;
            buttons.Height = 40;
            foreach (ZpImageButton b in new[] { btnShareNew, btnAddShare, btnGroupJoin, btnShareEdit, btnShareCopyUrl, btnShareDel })
            {
                b.Cursor = Cursors.Hand;
                buttons.Controls.Add(b);
            }
            FlowLayoutPanel counts = new FlowLayoutPanel();
            counts.Dock = DockStyle.Fill;
            PictureBox folder = new PictureBox();
            folder.Image = Images_A.ico_folder;
            folder.Size = new Size(18, 18);
            PictureBox file = new PictureBox();
            file.Image = Images_A.ico_file;
            file.Size = new Size(18, 18);
            lblFolderCount.AutoSize = true;
            lblFileCount.AutoSize = true;
            counts.Controls.AddRange(new Control[] { folder, lblFolderCount, file, lblFileCount });
            // Docking is laid out from the last-added control back. The buttons are added last, so
            // they take the top 40 pixels first and counts fills the rest. Adding them the other
            // way round lets the fill cover the button row.
            Controls.Add(counts);
            Controls.Add(buttons);
            // Shows 0 and 0 until the first change comes in.
            ShowCounts();
        }

        /// <summary>
        /// Tooltips are set only here, so none show until this has run once. It must run again
        /// after each language switch.
        /// </summary>
        public void OnLanguageChange()
        {
            toolTip.SetToolTip(btnShareNew, local.getString("Form", "LoginPanel_ShareToolPanel_Button_ShareNew_Tooltip"));
            toolTip.SetToolTip(btnAddShare, local.getString("Form", "LoginPanel_ShareToolPanel_Button_AddShare_Tooltip"));
            toolTip.SetToolTip(btnGroupJoin, local.getString("Form", "LoginPanel_ShareToolPanel_Button_GroupJoin_Tooltip"));
            toolTip.SetToolTip(btnShareEdit, local.getString("Form", "LoginPanel_ShareToolPanel_Button_ShareEdit_Tooltip"));
            toolTip.SetToolTip(btnShareCopyUrl, local.getString("Form", "LoginPanel_ShareToolPanel_Button_ShareCopyUrl_Tooltip"));
            toolTip.SetToolTip(btnShareDel, local.getString("Form", "LoginPanel_ShareToolPanel_Button_ShareDel_Tooltip"));
            btnShareNew.OnLanguageChange();
        }

        /// <summary>
        /// Adds to the numbers of shared folders and files (negative numbers take away).
        /// </summary>
        public void ShareCountChange(int folders, int files)
        {
            // There is no lower bound: taking away more than was added leaves a negative number on
            // the label.
            _folders += folders;
            _files += files;
            ShowCounts();
        }

        public void ShareCountClear()
        {
            _folders = 0;
            _files = 0;
            ShowCounts();
        }

        private void ShowCounts()
        {
            // Count changes can come from other threads. Invoke runs ShowCounts on the UI thread
            // and waits for it. Before the handle exists InvokeRequired is false, which lets the
            // constructor call this directly.
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(ShowCounts));
                return;
            }
            lblFolderCount.Text = _folders.ToString();
            lblFileCount.Text = _files.ToString();
        }
    }
}
