/*
 * A modal dialog for choosing a portrait picture. Browse opens a file dialog and passes the chosen
 * name to ChooseFile, which previews the picture, records it in SelectedFile and only then enables
 * OK. The caller reads DialogResult: OK together with SelectedFile, or Retry from the
 * default-thumbnail button. That button is shown only when the constructor is asked for it.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Ralvobex.ContentSharing.Localization;

namespace MelroRen.RalvobexBrowser
{
    /// <summary>
    /// Picks the user's portrait: Browse chooses a picture, OK returns it (DialogResult.OK,
    /// SelectedFile), Default Thumbnail asks for the default picture back (DialogResult.Retry).
    /// </summary>
    public class RalvobexDiyHeadForm : Form
    {
        private PictureBox pctPreview;
        private Button btnOK;
        private string _SelectedFile = "";

        public RalvobexDiyHeadForm(bool showDefaultThumbnail)
        {
            this.Text = local.getString("Form", "DiyHead_Panel_Title");
            this.Icon = MelroRen.Images.Images.GetAppIcon();
            this.ClientSize = new Size(360, 240);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;

            pctPreview = new PictureBox();
            pctPreview.Location = new Point(12, 12);
            pctPreview.Size = new Size(160, 160);
            pctPreview.SizeMode = PictureBoxSizeMode.Zoom;
            pctPreview.BorderStyle = BorderStyle.FixedSingle;

            Button btnBrowse = new Button();
            btnBrowse.Location = new Point(190, 12);
            btnBrowse.AutoSize = true;
            btnBrowse.Text = local.getString("Form", "DiyHead_Button_Browse");
            btnBrowse.Click += delegate
            {
                using (OpenFileDialog dialog = new OpenFileDialog())
                {
                    // The same extension pattern serves as both description and filter, so the
                    // dialog lists only these picture types.
                    dialog.Filter = "*.jpg;*.jpeg;*.png;*.gif;*.bmp|*.jpg;*.jpeg;*.png;*.gif;*.bmp";
                    // A cancelled file dialog leaves the current choice unchanged.
                    if (dialog.ShowDialog(this) == DialogResult.OK) ChooseFile(dialog.FileName);
                }
            };
            Button btnDefault = new Button();
            btnDefault.Location = new Point(190, 48);
            btnDefault.AutoSize = true;
            btnDefault.Text = local.getString("Form", "DiyHead_Button_DefaultThumbnail");
            // Setting the button's DialogResult makes a click close the modal dialog with Retry,
            // with no click handler.
            btnDefault.DialogResult = DialogResult.Retry;
            btnDefault.Visible = showDefaultThumbnail;

            FlowLayoutPanel bottom = new FlowLayoutPanel();
            bottom.Dock = DockStyle.Bottom;
            bottom.Height = 34;
            bottom.FlowDirection = FlowDirection.RightToLeft;
            Button btnCancel = new Button();
            btnCancel.Text = local.getString("Form", "DiyHead_Button_Cancel");
            btnCancel.DialogResult = DialogResult.Cancel;
            btnOK = new Button();
            btnOK.Text = local.getString("Form", "DiyHead_Button_OK");
            btnOK.DialogResult = DialogResult.OK;
            // OK stays disabled until ChooseFile succeeds, so it can only be clicked once
            // SelectedFile holds a picture's path.
            btnOK.Enabled = false;
            bottom.Controls.AddRange(new Control[] { btnCancel, btnOK });
            this.CancelButton = btnCancel;

            this.Controls.AddRange(new Control[] { pctPreview, btnBrowse, btnDefault, bottom });
        }

        /// <summary>
        /// The picture chosen, full path; empty until one is chosen.
        /// </summary>
        public string SelectedFile
        {
            get { return _SelectedFile; }
        }

        /// <summary>
        /// Shows the picture and makes it the choice; a file that is no picture is refused.
        /// </summary>
        public bool ChooseFile(string fileName)
        {
            try
            {
                // The picture is copied into a new Bitmap and the loaded image is disposed at
                // once. This way the preview does not keep the file open, which Image.FromFile
                // does for as long as its image lives.
                using (Image image = Image.FromFile(fileName))
                    pctPreview.Image = new Bitmap(image);
            }
            catch (Exception)
            {
                // A file that cannot be loaded as a picture leaves the previous preview,
                // SelectedFile and OK state as they were.
                return false;
            }
            _SelectedFile = fileName;
            btnOK.Enabled = true;
            return true;
        }
    }
}
