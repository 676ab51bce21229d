namespace EvteNix
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.Reflection;
    using System.Windows.Forms;
    using MelroRen.General;
    using MelroRen.Images;
    using Ralvobex.ContentSharing.Localization;
    using MelroRen.ZaprButtons;
    using EvteNix.Properties;

    public class AboutForm : Form
    {
        private ZpNormalButton btnClose;
        private IContainer components;
        /// <summary>
        /// Panel 4 holds the logo, panels 2 and 3 are five-pixel spacers around the version label,
        /// and panel 1 holds the two links.
        /// </summary>
        private FlickerFreePanel flickerFreePanel1;
        private FlickerFreePanel flickerFreePanel2;
        private FlickerFreePanel flickerFreePanel3;
        private FlickerFreePanel flickerFreePanel4;
        private Label lblCopyRight;
        private Label lblVersion;
        private LinkLabel lklbLicense;
        private LinkLabel lklbPrivacy;
        private PictureBox pictureBox1;
        private ZaprPanel zaprPanel1;

        public AboutForm()
        {
            this.InitializeComponent();
            this.Icon = Images.GetAppIcon();
            // Replaces the designer placeholder "Zapr (v1.0.000)" with the real version before any
            // language text is applied.
            this.DisplayVersionDetails();
            // The handler is removed again in Dispose_Language; without that, the shared language
            // event would keep this form alive and call into a disposed form.
            local.evtLanguageChange.OnLanguageChange += new LanguageChangeEvent.LanguageChangeDelegate(this.OnLanguageChange);
            // The designer runs inside devenv, where the localization lookup is not wanted, so
            // language text is only applied when running as the real client.
            if (Process.GetCurrentProcess().ProcessName != "devenv")
            {
                this.Load += new EventHandler(this.Load_InitLanguage);
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            base.Close();
        }

        private void DisplayVersionDetails()
        {
            string separator = ",";
            char[] separators = separator.ToCharArray();
            string[] parts = null;
            parts = this.GetAssemblyInfo().Split(separators);
            this.lblVersion.Text = "Zapr (" + parts[1].Replace(" ", "").Replace("Version=", "") + ")";
        }

        protected override void Dispose(bool disposing)
        {
            // Unhooking first means no language change can reach the form while its controls are
            // being released.
            this.Dispose_Language(disposing);
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        protected void Dispose_Language(bool disposing)
        {
            if (disposing)
            {
                // A fresh delegate still removes the handler added in the constructor, because
                // delegates compare equal by target and method.
                local.evtLanguageChange.OnLanguageChange -= new LanguageChangeEvent.LanguageChangeDelegate(this.OnLanguageChange);
            }
        }

        private string GetAssemblyInfo()
        {
            return Assembly.GetExecutingAssembly().FullName;
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            this.btnClose = new ZpNormalButton();
            this.pictureBox1 = new PictureBox();
            this.lblVersion = new Label();
            this.lklbLicense = new LinkLabel();
            this.lklbPrivacy = new LinkLabel();
            this.lblCopyRight = new Label();
            this.zaprPanel1 = new ZaprPanel();
            this.flickerFreePanel1 = new FlickerFreePanel(this.components);
            this.flickerFreePanel3 = new FlickerFreePanel(this.components);
            this.flickerFreePanel2 = new FlickerFreePanel(this.components);
            this.flickerFreePanel4 = new FlickerFreePanel(this.components);
            ((ISupportInitialize)this.pictureBox1).BeginInit();
            this.zaprPanel1.SuspendLayout();
            this.flickerFreePanel1.SuspendLayout();
            this.flickerFreePanel4.SuspendLayout();
            base.SuspendLayout();
            this.btnClose.Active = true;
            this.btnClose.ButtonStyle = ZpNormalButton.ButtonStyles.Contained;
            this.btnClose.DisableForeColor = Color.FromArgb(0xc0, 0xc0, 0xc0);
            this.btnClose.FocusColorWithMouse = Color.FromArgb(0xf8, 0xb7, 0x3b);
            this.btnClose.FocusColorWithoutMouse = Color.FromArgb(0x98, 0xb8, 0xe9);
            this.btnClose.Font = new Font("Tahoma", 8.25f);
            this.btnClose.ForeColor = Color.Black;
            this.btnClose.GradientStyle = ZpNormalButton.GradientStyles.Horizontal;
            this.btnClose.HoverBorderColor = Color.FromArgb(0, 0x33, 0x66);
            this.btnClose.HoverColorA = Color.FromArgb(0xe2, 0xe1, 0xda);
            this.btnClose.HoverColorB = Color.FromArgb(0xe2, 0xe1, 0xda);
            this.btnClose.ImageAligns = ContentAlignment.MiddleCenter;
            this.btnClose.ImageDisable = null;
            this.btnClose.ImageFocus = null;
            this.btnClose.ImageHover = null;
            this.btnClose.ImageNormal = null;
            this.btnClose.Location = new Point(0x89, 0x27);
            this.btnClose.Name = "btnClose";
            this.btnClose.NormalBorderColor = Color.FromArgb(0, 0x33, 0x66);
            this.btnClose.NormalColorA = Color.White;
            this.btnClose.NormalColorB = Color.FromArgb(0xcb, 0xcb, 0xcb);
            this.btnClose.Size = new Size(0x41, 0x17);
            this.btnClose.SmoothingQuality = ZpNormalButton.SmoothingQualities.Best;
            this.btnClose.TabIndex = 0;
            this.btnClose.Text = "Ok";
            this.btnClose.TextAligns = ContentAlignment.MiddleCenter;
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            this.pictureBox1.Image = Resources.Ralvobex_Logo;
            this.pictureBox1.Location = new Point(0x56, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(130, 0x3e);
            this.pictureBox1.SizeMode = PictureBoxSizeMode.CenterImage;
            this.pictureBox1.TabIndex = 13;
            this.pictureBox1.TabStop = false;
            this.lblVersion.Dock = DockStyle.Top;
            this.lblVersion.ForeColor = Color.FromArgb(0x71, 0x71, 0x71);
            this.lblVersion.Location = new Point(10, 0x4d);
            this.lblVersion.Name = "lblVersion";
            this.lblVersion.Size = new Size(0x11d, 14);
            this.lblVersion.TabIndex = 15;
            this.lblVersion.Text = "Zapr (v1.0.000)";
            this.lblVersion.TextAlign = ContentAlignment.MiddleCenter;
            this.lklbLicense.DisabledLinkColor = Color.FromArgb(0x71, 0x71, 0x71);
            this.lklbLicense.LinkColor = Color.FromArgb(0x71, 0x71, 0x71);
            this.lklbLicense.Location = new Point(0x9a, 3);
            this.lklbLicense.Name = "lklbLicense";
            this.lklbLicense.Size = new Size(130, 20);
            this.lklbLicense.TabIndex = 1;
            this.lklbLicense.TabStop = true;
            this.lklbLicense.Text = "User License";
            this.lklbLicense.TextAlign = ContentAlignment.MiddleLeft;
            this.lklbLicense.LinkClicked += new LinkLabelLinkClickedEventHandler(this.lklbLicense_LinkClicked);
            this.lklbPrivacy.LinkColor = Color.FromArgb(0x71, 0x71, 0x71);
            this.lklbPrivacy.Location = new Point(0, 3);
            this.lklbPrivacy.Name = "lklbPrivacy";
            this.lklbPrivacy.Size = new Size(130, 20);
            this.lklbPrivacy.TabIndex = 0;
            this.lklbPrivacy.TabStop = true;
            this.lklbPrivacy.Text = "Privacy Policy";
            this.lklbPrivacy.TextAlign = ContentAlignment.MiddleRight;
            this.lklbPrivacy.LinkClicked += new LinkLabelLinkClickedEventHandler(this.lklbPrivacy_LinkClicked);
            this.lblCopyRight.Dock = DockStyle.Bottom;
            this.lblCopyRight.ForeColor = Color.FromArgb(0x71, 0x71, 0x71);
            this.lblCopyRight.Location = new Point(10, 0x7a);
            this.lblCopyRight.Name = "lblCopyRight";
            this.lblCopyRight.Size = new Size(0x11d, 0x12);
            this.lblCopyRight.TabIndex = 18;
            this.lblCopyRight.Text = "Copyright © 2008 Zapr. All rights reserved.";
            this.lblCopyRight.TextAlign = ContentAlignment.MiddleCenter;
            this.zaprPanel1.BorderColor = Color.FromArgb(0xbc, 0xbc, 0xbc);
            this.zaprPanel1.BorderStyle = BorderStyle.FixedSingle;
            this.zaprPanel1.Controls.Add(this.flickerFreePanel1);
            this.zaprPanel1.Controls.Add(this.flickerFreePanel3);
            this.zaprPanel1.Controls.Add(this.lblVersion);
            this.zaprPanel1.Controls.Add(this.flickerFreePanel2);
            this.zaprPanel1.Controls.Add(this.lblCopyRight);
            this.zaprPanel1.Controls.Add(this.flickerFreePanel4);
            this.zaprPanel1.Dock = DockStyle.Fill;
            this.zaprPanel1.Location = new Point(12, 14);
            this.zaprPanel1.Name = "zaprPanel1";
            this.zaprPanel1.Padding = new Padding(10);
            this.zaprPanel1.Size = new Size(0x131, 150);
            this.zaprPanel1.TabIndex = 1;
            this.flickerFreePanel1.Controls.Add(this.lklbPrivacy);
            this.flickerFreePanel1.Controls.Add(this.lklbLicense);
            this.flickerFreePanel1.Dock = DockStyle.Fill;
            this.flickerFreePanel1.Location = new Point(10, 0x60);
            this.flickerFreePanel1.Name = "flickerFreePanel1";
            this.flickerFreePanel1.Size = new Size(0x11d, 0x1a);
            this.flickerFreePanel1.TabIndex = 0x13;
            this.flickerFreePanel3.Dock = DockStyle.Top;
            this.flickerFreePanel3.Location = new Point(10, 0x5b);
            this.flickerFreePanel3.Name = "flickerFreePanel3";
            this.flickerFreePanel3.Size = new Size(0x11d, 5);
            this.flickerFreePanel3.TabIndex = 0x15;
            this.flickerFreePanel2.Dock = DockStyle.Top;
            this.flickerFreePanel2.Location = new Point(10, 0x48);
            this.flickerFreePanel2.Name = "flickerFreePanel2";
            this.flickerFreePanel2.Size = new Size(0x11d, 5);
            this.flickerFreePanel2.TabIndex = 20;
            this.flickerFreePanel4.Controls.Add(this.pictureBox1);
            this.flickerFreePanel4.Dock = DockStyle.Top;
            this.flickerFreePanel4.Location = new Point(10, 10);
            this.flickerFreePanel4.Name = "flickerFreePanel4";
            this.flickerFreePanel4.Size = new Size(0x11d, 0x3e);
            this.flickerFreePanel4.TabIndex = 0;
            this.AutoScaleDimensions = new SizeF(7f, 14f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(0xf1, 0xf1, 0xf1);
            base.ClientSize = new Size(0x149, 0xb2);
            base.Controls.Add(this.zaprPanel1);
            base.Controls.Add(this.btnClose);
            this.Font = new Font("Tahoma", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            base.MaximizeBox = false;
            this.MaximumSize = new Size(0x151, 0xcd);
            base.MinimizeBox = false;
            this.MinimumSize = new Size(0x151, 0xcd);
            base.Name = "AboutForm";
            base.Padding = new Padding(12, 14, 12, 14);
            base.ShowInTaskbar = false;
            base.SizeGripStyle = SizeGripStyle.Hide;
            base.StartPosition = FormStartPosition.CenterParent;
            ((ISupportInitialize)this.pictureBox1).EndInit();
            this.zaprPanel1.ResumeLayout(false);
            this.flickerFreePanel1.ResumeLayout(false);
            this.flickerFreePanel4.ResumeLayout(false);
            base.ResumeLayout(false);
        }

        private void lklbLicense_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Both links build their address from the same localized web root, so a language can
            // point to its own site.
            string urlRoot = local.getString("Url", "WebRoot_Local") + "/license.aspx";
            Process.Start(urlRoot);
        }

        private void lklbPrivacy_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            string urlRoot = local.getString("Url", "WebRoot_Local") + "/privacy.aspx";
            Process.Start(urlRoot);
        }

        private void Load_InitLanguage(object sender, EventArgs e)
        {
            // Runs once on first load to show the current language, then unhooks itself so a later
            // Load does not apply it again.
            this.OnLanguageChange();
            this.Load -= new EventHandler(this.Load_InitLanguage);
        }

        public void OnLanguageChange()
        {
            this.Text = local.getString("Form", "About_Title");
            // The version label is rebuilt here as well, since the label text is set by code and
            // not taken from the language strings.
            this.DisplayVersionDetails();
            this.lklbLicense.Text = local.getString("Form", "About_LinkLabel_UserLicense");
            this.lklbPrivacy.Text = local.getString("Form", "About_LinkLabel_PrivacyPolicy");
            this.btnClose.Text = local.getString("Form", "About_Button_OK");
            // Only these four labels get the language font style; the button and title keep their
            // own fonts.
            local.ApplyFontStyle(new object[] { this.lblVersion, this.lklbLicense, this.lklbPrivacy, this.lblCopyRight }, "09");
        }
    }
}
