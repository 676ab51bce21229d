/*
 * Holds the three link buttons side by side in a 200 by 30 bar. The owner reaches each button
 * through a read-only property to attach its own handlers. EnableButtons and DisableButtons switch
 * the Active state of all three together.
 */
using System.Drawing;
using System.Windows.Forms;
using MelroRen.RalvobexButtons;

namespace MelroRen.ZaprPanels.LinkManageForm.ControlBars
{
    /// <summary>
    /// The link manager's buttons: edit, copy URL and delete the selected links.
    /// </summary>
    public class ControlBar : UserControl
    {
        /// <summary>
        /// Created with the bar and readonly, so the properties return the same buttons for the
        /// bar's lifetime and handlers attached to them stay in place.
        /// </summary>
        private readonly ZpImageButton btnEdit = new ZpImageButton();
        private readonly ZpImageButton btnCopyUrl = new ZpImageButton();
        private readonly ZpImageButton btnDelete = new ZpImageButton();

        public ControlBar()
        {
            // ButtomName picks which of ZpImageButton's button kinds each one is.
            btnEdit.ButtomName = ZpImageButton.ButtonType.EditLink;
            btnCopyUrl.ButtomName = ZpImageButton.ButtonType.CopyURL;
            btnDelete.ButtomName = ZpImageButton.ButtonType.DeleteLink;
            FlowLayoutPanel row = new FlowLayoutPanel();
            row.Dock = DockStyle.Fill;
            row.Controls.AddRange(new Control[] { btnEdit, btnCopyUrl, btnDelete });
            foreach (ZpImageButton b in new[] { btnEdit, btnCopyUrl, btnDelete })
            {
                // The hand cursor marks each button as clickable.
                b.Cursor = Cursors.Hand;
            }
            Controls.Add(row);
            Size = new Size(200, 30);
        }

        public ZpImageButton ButtonEdit
        {
            get { return btnEdit; }
        }

        public ZpImageButton ButtonCopyUrl
        {
            get { return btnCopyUrl; }
        }

        public ZpImageButton ButtonDelete
        {
            get { return btnDelete; }
        }

        public void EnableButtons()
        {
            btnEdit.Active = true;
            btnCopyUrl.Active = true;
            btnDelete.Active = true;
        }

        public void DisableButtons()
        {
            btnEdit.Active = false;
            btnCopyUrl.Active = false;
            btnDelete.Active = false;
        }
    }
}
