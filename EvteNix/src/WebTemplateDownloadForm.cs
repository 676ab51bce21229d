/*
 * Shows a small progress dialog that, once loaded, downloads one template package over HTTP on a
 * thread-pool thread into the public memory stream. The worker reads the response in chunks,
 * pushes progress to the bar through Invoke and finally sets the dialog result through
 * SetDownloadResult. Pressing Cancel sets the result to Cancel, which stops the read loop at its
 * next check and keeps any later OK from replacing it. A caller should read mem only after an OK
 * result, when it has been rewound to its start.
 */
namespace EvteNix
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.IO;
    using System.Net;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;
    using System.Windows.Forms.VisualStyles;
    using Ralvobex.ContentSharing.Localization;
    using Sylelor.ContentSharing.Common;
    using Sylelor.ContentSharing.Networking;
    using MelroRen.ZaprButtons;
    using MelroRen.ZaprPanels;

    public class WebTemplateDownloadForm : Form
    {
        private IContainer components = null;
        private Label label1;
        private ProgressBar progressBar1;
        private ZpNormalButton btnCancel;
        private int userID;
        private string password;
        private string sTemplateKey;
        /// <summary>
        /// Null until the download starts; then holds the whole response body.
        /// </summary>
        public MemoryStream mem = null;
        private Handler_UpdateProgress _UpdateProgress;

        protected override void Dispose(bool disposing)
        {
            this.Dispose_Language(disposing);
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.progressBar1 = new ProgressBar();
            this.btnCancel = new ZpNormalButton();
            base.SuspendLayout();
            this.label1.BorderStyle = BorderStyle.FixedSingle;
            this.label1.Dock = DockStyle.Top;
            this.label1.Location = new Point(0, 0);
            this.label1.Margin = new Padding(3);
            this.label1.Name = "label1";
            this.label1.Size = new Size(0x1a1, 0x12);
            this.label1.TabIndex = 1;
            this.label1.Text = "Downloading Templates";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.progressBar1.Dock = DockStyle.Top;
            this.progressBar1.Location = new Point(0, 0x12);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new Size(0x1a1, 0x17);
            this.progressBar1.TabIndex = 2;
            this.btnCancel.Active = true;
            this.btnCancel.ButtonStyle = ZpNormalButton.ButtonStyles.Focus;
            this.btnCancel.DisableForeColor = Color.FromArgb(0xc0, 0xc0, 0xc0);
            this.btnCancel.FocusColorWithMouse = Color.FromArgb(0xf8, 0xb7, 0x3b);
            this.btnCancel.FocusColorWithoutMouse = Color.FromArgb(0x98, 0xb8, 0xe9);
            this.btnCancel.Font = new Font("Verdana", 10f, FontStyle.Bold);
            this.btnCancel.GradientStyle = ZpNormalButton.GradientStyles.Horizontal;
            this.btnCancel.HoverBorderColor = Color.FromArgb(0, 0x33, 0x66);
            this.btnCancel.HoverColorA = Color.FromArgb(0xe2, 0xe1, 0xda);
            this.btnCancel.HoverColorB = Color.FromArgb(0xe2, 0xe1, 0xda);
            this.btnCancel.ImageAligns = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnCancel.ImageDisable = null;
            this.btnCancel.ImageFocus = null;
            this.btnCancel.ImageHover = null;
            this.btnCancel.ImageNormal = null;
            this.btnCancel.Location = new Point(0x9b, 0x2f);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.NormalBorderColor = Color.FromArgb(0, 0x33, 0x66);
            this.btnCancel.NormalColorA = Color.White;
            this.btnCancel.NormalColorB = Color.FromArgb(0xcb, 0xcb, 0xcb);
            this.btnCancel.Size = new Size(0x6b, 20);
            this.btnCancel.SmoothingQuality = ZpNormalButton.SmoothingQualities.High;
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.TextAligns = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(0xf1, 0xf1, 0xf1);
            base.ClientSize = new Size(0x1a1, 0x49);
            base.ControlBox = false;
            base.Controls.Add(this.btnCancel);
            base.Controls.Add(this.progressBar1);
            base.Controls.Add(this.label1);
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "WebTemplateDownloadForm";
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "WebTemplateDownloadForm";
            base.Load += new EventHandler(this.WebTemplateDownloadForm_Load);
            base.ResumeLayout(false);
        }

        /// <summary>
        /// A negative argument leaves that part of the bar unchanged. The worker first sends (-1,
        /// length) to set Maximum, then (bytesSoFar, -1). When the length is unknown it arrives as
        /// -1, so Maximum stays as it is and grows to match the value: with Maximum 100, a value of
        /// 1024 raises Maximum to 1024 before setting it.
        /// </summary>
        private void UpdateProgress(long iValue, long iMax)
        {
            if (iMax >= 0L)
            {
                this.progressBar1.Maximum = (int) iMax;
            }
            if (iValue >= 0L)
            {
                if (iValue > this.progressBar1.Maximum)
                {
                    this.progressBar1.Maximum = (int) iValue;
                }
                this.progressBar1.Value = (int) iValue;
            }
        }

        /// <summary>
        /// Stores the id, password and key for the worker, and creates the progress delegate once
        /// so each chunk's Invoke reuses it.
        /// </summary>
        public WebTemplateDownloadForm(int userID, string password, string sTemplateKey)
        {
            this.InitializeComponent();
            base.Icon = MelroRen.Images.Images.GetAppIcon();
            this.userID = userID;
            this.password = password;
            this.sTemplateKey = sTemplateKey;
            this._UpdateProgress = new Handler_UpdateProgress(this.UpdateProgress);
            local.evtLanguageChange.OnLanguageChange += new LanguageChangeEvent.LanguageChangeDelegate(this.OnLanguageChange);
            if (Process.GetCurrentProcess().ProcessName != "devenv")
            {
                base.Load += new EventHandler(this.Load_InitLanguage);
            }
        }

        protected void Dispose_Language(bool disposing)
        {
            if (disposing)
            {
                local.evtLanguageChange.OnLanguageChange -= new LanguageChangeEvent.LanguageChangeDelegate(this.OnLanguageChange);
            }
        }

        private void Load_InitLanguage(object sender, EventArgs e)
        {
            this.OnLanguageChange();
            base.Load -= new EventHandler(this.Load_InitLanguage);
        }

        public void OnLanguageChange()
        {
            this.Text = local.getString("Form", "WebTemplateDownload_Title");
            this.btnCancel.Text = local.getString("Form", "WebTemplateDownload_Button_Cancel");
            this.label1.Text = local.getString("Form", "WebTemplateDownload_Label");
        }

        private void WebTemplateDownloadForm_DownloadPackage()
        {
            try
            {
                // Password and template key are escaped as query values; nulls become empty
                // strings.
                string requestUriString = string.Format("{0}://{1}:{2}/WebService/GetWebTemplateFile.aspx?userId={3}&password={4}&templateNameKey={5}", new object[] { "http", "www.templates.example", "80", this.userID, Uri.EscapeDataString(this.password ?? string.Empty), Uri.EscapeDataString(this.sTemplateKey ?? string.Empty) });
                HttpWebRequest request = (HttpWebRequest) WebRequest.Create(requestUriString);
                request.KeepAlive = false;
                HttpWebResponse response = (HttpWebResponse) request.GetResponse();
                long num = response.ContentLength;
                base.Invoke(this._UpdateProgress, new object[] { -1, num });
                Stream responseStream = response.GetResponseStream();
                this.mem = new MemoryStream();
                long num2 = 0L;
                byte[] buffer = new byte[0x400];
                // Reads at most 1024 bytes per pass and stops at end of stream or once the dialog
                // result is Cancel. Each chunk updates the bar synchronously, so the worker waits
                // for the UI thread every time.
                for (int i = responseStream.Read(buffer, 0, buffer.Length); (i > 0) && (base.DialogResult != DialogResult.Cancel); i = responseStream.Read(buffer, 0, buffer.Length))
                {
                    num2 += i;
                    this.mem.Write(buffer, 0, i);
                    base.Invoke(this._UpdateProgress, new object[] { num2, -1 });
                }
                responseStream.Close();
                response.Close();
                // Rewinds so the caller reads from the first byte; a cancelled run also reaches
                // this point, but SetDownloadResult ignores its OK.
                this.mem.Seek(0L, SeekOrigin.Begin);
                this.SetDownloadResult(DialogResult.OK);
            }
            catch (Exception exception)
            {
                // Any failure in the request or the read is shown and ends the dialog with Cancel.
                MessageBox.Show(exception.Message);
                this.SetDownloadResult(DialogResult.Cancel);
            }
        }

        /// <summary>
        /// From the worker it re-enters itself on the UI thread. If the form's handle is already
        /// gone, Invoke throws InvalidOperationException and the result is dropped. A Cancel that
        /// is already set is never overwritten.
        /// </summary>
        private void SetDownloadResult(DialogResult result)
        {
            if (base.InvokeRequired)
            {
                try
                {
                    base.Invoke(new MethodInvoker(delegate { this.SetDownloadResult(result); }));
                }
                catch (InvalidOperationException)
                {
                }
                return;
            }
            if (base.DialogResult != DialogResult.Cancel)
            {
                base.DialogResult = result;
            }
        }

        /// <summary>
        /// Queues the download so the Load handler returns and the dialog can paint and respond to
        /// Cancel.
        /// </summary>
        private void WebTemplateDownloadForm_Load(object sender, EventArgs e)
        {
            BeginDownloadTemplate method = new BeginDownloadTemplate(this.WebTemplateDownloadForm_DownloadPackage);
            System.Threading.ThreadPool.QueueUserWorkItem(delegate { method(); });
        }

        /// <summary>
        /// Setting DialogResult closes a modal dialog and is also the signal the read loop checks.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            base.DialogResult = DialogResult.Cancel;
        }

        private delegate void BeginDownloadTemplate();

        private delegate void Handler_UpdateProgress(long iValue, long iMax);

        private delegate void WebTemplateDownloadForm_UpdateProgress(long iValue, long iMax);
    }
}
