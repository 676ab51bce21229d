/*
 * Builds a fixed-size dialog from its arguments: an icon taken by index from PanelTitle's images,
 * the text, a help link shown only when one is given, and a right-to-left row of buttons chosen by
 * the buttons value. AddButtons creates the localized buttons in reverse so the first pair ends up
 * leftmost, and makes that first button the accept button and any Cancel-result button the cancel
 * button. The caller reads the pressed button from ShowDialog's result, where Delete, Repair and
 * Overwrite all come back as Yes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using MelroRen.General;
using Ralvobex.ContentSharing.Localization;
using Sylelor.ContentSharing.Common;

namespace MelroRen.ErrorMessage
{
    /// <summary>
    /// The program's message box: a picture, the message, an optional help link and the buttons
    /// that ZpMessageBoxButtons names. ShowDialog returns the button pressed.
    /// </summary>
    public class ErrorMessageForm : Form
    {
        private PictureBox pctImage;
        private Label lblText;
        private LinkLabel lklblHelp;
        private FlowLayoutPanel pnlButtons;
        private string _HelpLink;

        public ErrorMessageForm(ErrorMessages.ZpMessageBoxButtons buttons, string title, string text, PanelTitle.IamgeType imageType, string helpLink, int errorCode)
        {
            _HelpLink = helpLink;
            this.Text = title;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ClientSize = new Size(380, 150);

            pctImage = new PictureBox();
            pctImage.Location = new Point(12, 12);
            pctImage.Size = new Size(32, 32);
            pctImage.SizeMode = PictureBoxSizeMode.CenterImage;
            // The PanelTitle is created only to fetch its images and is disposed right after. The
            // numeric value of imageType is used as the index, so it must lie within the list.
            using (PanelTitle panelTitle = new PanelTitle())
                pctImage.Image = panelTitle.GetPanelTitleImageList()[(int)imageType];

            lblText = new Label();
            lblText.Location = new Point(56, 12);
            lblText.Size = new Size(312, 76);
            lblText.Text = text;

            lklblHelp = new LinkLabel();
            lklblHelp.Location = new Point(56, 90);
            lklblHelp.AutoSize = true;
            lklblHelp.Text = local.getString("Form", "PanelTitle_Link_Help");
            // A null or empty helpLink hides the link, so the click handler only ever starts a
            // non-empty link.
            lklblHelp.Visible = !String.IsNullOrEmpty(helpLink);
            // Process.Start hands the link to the shell, which opens it with the default program
            // for its kind.
            lklblHelp.LinkClicked += delegate { System.Diagnostics.Process.Start(_HelpLink); };

            pnlButtons = new FlowLayoutPanel();
            pnlButtons.FlowDirection = FlowDirection.RightToLeft;
            pnlButtons.Dock = DockStyle.Bottom;
            pnlButtons.Height = 38;

            // Delete, Repair and Overwrite return DialogResult.Yes, and OkClose's Close returns
            // Cancel. Any value not listed here gets a single OK.
            switch (buttons)
            {
                case ErrorMessages.ZpMessageBoxButtons.YesNoCancel:
                    AddButtons("Yes", DialogResult.Yes, "No", DialogResult.No, "Cancel", DialogResult.Cancel);
                    break;
                case ErrorMessages.ZpMessageBoxButtons.YesNo:
                    AddButtons("Yes", DialogResult.Yes, "No", DialogResult.No);
                    break;
                case ErrorMessages.ZpMessageBoxButtons.OkCancel:
                    AddButtons("OK", DialogResult.OK, "Cancel", DialogResult.Cancel);
                    break;
                case ErrorMessages.ZpMessageBoxButtons.DeleteCancel:
                    AddButtons("Delete", DialogResult.Yes, "Cancel", DialogResult.Cancel);
                    break;
                case ErrorMessages.ZpMessageBoxButtons.OkClose:
                    AddButtons("OK", DialogResult.OK, "Close", DialogResult.Cancel);
                    break;
                case ErrorMessages.ZpMessageBoxButtons.RepairCancel:
                    AddButtons("Repair", DialogResult.Yes, "Cancel", DialogResult.Cancel);
                    break;
                case ErrorMessages.ZpMessageBoxButtons.OverwriteCancel:
                    AddButtons("Overwrite", DialogResult.Yes, "Cancel", DialogResult.Cancel);
                    break;
                default:
                    AddButtons("OK", DialogResult.OK);
                    break;
            }

            this.Controls.Add(pctImage);
            this.Controls.Add(lblText);
            this.Controls.Add(lklblHelp);
            this.Controls.Add(pnlButtons);
        }

        // Pairs of button name (its text is Form_ErrorMsg_BtnText_<name>) and result, first pair
        // leftmost; a Cancel button also answers Esc.
        private void AddButtons(params object[] pairs)
        {
            // Walks the pairs from last to first because the panel flows right to left. For Yes,
            // No, Cancel (six items) i runs 4, 2, 0, so Cancel is added first and sits rightmost,
            // and Yes is added last and sits leftmost.
            for (int i = pairs.Length - 2; i >= 0; i -= 2)
            {
                Button button = new Button();
                button.Text = local.getString("Form", "ErrorMsg_BtnText_" + pairs[i]);
                // Odd positions must hold DialogResult values, or the unboxing cast throws
                // InvalidCastException.
                button.DialogResult = (DialogResult)pairs[i + 1];
                pnlButtons.Controls.Add(button);
                // i == 0 is the first pair, so Enter presses the leftmost button.
                if (i == 0) this.AcceptButton = button;
                // When no button has the Cancel result, as in the single-OK case, no cancel button
                // is set for Esc.
                if (button.DialogResult == DialogResult.Cancel) this.CancelButton = button;
            }
        }
    }
}
