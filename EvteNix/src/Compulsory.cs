/*
 * Shows a fixed dialog naming the newer version, saying it must be installed, and giving the
 * version's message. OK hands the update URL to the shell, logs any failure, and closes the dialog
 * with OK whether the download opened or not.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Ralvobex.ContentSharing.Localization;
using Sylelor.ContentSharing.Common;

namespace EvteNix
{
    /// <summary>
    /// Tells that this version must be replaced by the newer one before the program can run:
    /// the new version, its message, and OK, which opens the new version's download.
    /// </summary>
    public class Compulsory : Form
    {
        /// <summary>
        /// Kept so the click handler can read the update URL.
        /// </summary>
        private ZaprVersion _LatestVersion;

        public Compulsory(ZaprVersion latestVersion)
        {
            _LatestVersion = latestVersion;
            this.Text = local.getString("Form", "CompulsoryForm_Title");
            this.Icon = MelroRen.Images.Images.GetAppIcon();
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ClientSize = new Size(380, 200);

            Label lblVersion = new Label();
            lblVersion.Location = new Point(12, 12);
            lblVersion.Size = new Size(356, 40);
            // Produces two lines: the "have new version" text, a space and the version number,
            // then the must-update text.
            lblVersion.Text = local.getString("Form", "CompulsoryForm_Have_New_Version") + " " + latestVersion.VersionNumber
                + Environment.NewLine + local.getString("Form", "CompulsoryForm_Must_Update_Version");
            Label lblMessage = new Label();
            lblMessage.Location = new Point(12, 58);
            lblMessage.Size = new Size(356, 90);
            lblMessage.Text = latestVersion.Message;

            Button btnOk = new Button();
            btnOk.Location = new Point(293, 164);
            btnOk.Text = local.getString("Form", "CompulsoryForm_Ok");
            btnOk.Click += new EventHandler(btnOk_Click);
            // Enter presses OK; no CancelButton is set, so Esc has no button to press.
            this.AcceptButton = btnOk;
            this.Controls.AddRange(new Control[] { lblVersion, lblMessage, btnOk });
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            try
            {
                // Process.Start with a URL lets the shell open it with its default handler, e.g. a
                // browser for an http link.
                System.Diagnostics.Process.Start(_LatestVersion.UpdateFileUrl);
            }
            catch (Exception ex)
            {
                // A failure to open the URL is only logged; the user sees no message.
                TraceLog.WriteToExceptionLog("Compulsory-Update: " + ex.Message);
            }
            // Runs after the try in either case, so the dialog closes with OK even when nothing
            // opened.
            this.DialogResult = DialogResult.OK;
        }
    }
}
