/*
 * Shows a fixed-size dialog with a multiline text box holding the message passed in, and buttons
 * that close it with OK or Cancel. The caller shows it with ShowDialog and, on OK, reads
 * AwayMessage, which returns the box's current text.
 */
using System.Drawing;
using System.Windows.Forms;
using Ralvobex.ContentSharing.Localization;

namespace EvteNix
{
    /// <summary>
    /// Edits the message that visitors see while the user is off line; AwayMessage is the text
    /// when the dialog ends with OK.
    /// </summary>
    public class SetAwayMessageForm : Form
    {
        private TextBox tbxAwayMessage;

        public SetAwayMessageForm(string awayMessage)
        {
            this.Text = local.getString("Form", "SetAwayMessage_Title");
            this.Icon = MelroRen.Images.Images.GetAppIcon();
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ClientSize = new Size(360, 200);

            Label lblMessage = new Label();
            lblMessage.Location = new Point(12, 12);
            lblMessage.AutoSize = true;
            lblMessage.Text = local.getString("Form", "SetAwayMessage_Label_DisplayName");
            tbxAwayMessage = new TextBox();
            tbxAwayMessage.Location = new Point(12, 34);
            tbxAwayMessage.Size = new Size(336, 118);
            tbxAwayMessage.Multiline = true;
            // A null message leaves the box empty, since TextBox treats null text as an empty
            // string.
            tbxAwayMessage.Text = awayMessage;

            Button btnSet = new Button();
            btnSet.Location = new Point(192, 164);
            btnSet.Text = local.getString("Form", "SetAwayMessagee_Button_Set");
            // Clicking this button closes the modal dialog and makes ShowDialog return OK.
            btnSet.DialogResult = DialogResult.OK;
            Button btnCancel = new Button();
            btnCancel.Location = new Point(274, 164);
            btnCancel.Text = local.getString("Form", "SetAwayMessage_Button_Cancel");
            btnCancel.DialogResult = DialogResult.Cancel;
            // Esc presses Cancel, closing the dialog with Cancel.
            this.CancelButton = btnCancel;
            this.Controls.AddRange(new Control[] { lblMessage, tbxAwayMessage, btnSet, btnCancel });
        }

        public string AwayMessage
        {
            // Read this after ShowDialog returns: closing a modal dialog does not dispose it, so
            // the text is still there until Dispose.
            get { return tbxAwayMessage.Text; }
        }
    }
}
