using System;
using Ralvobex.ContentSharing.Localization;

namespace MelroRen.ZaprPanels.ShareWizard
{
    partial class ShareWizardPanel5 : System.Windows.Forms.UserControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private MelroRen.General.ZaprPanel pnlBody;
        private System.Windows.Forms.TextBox tbxPersonalMessage;
        private System.Windows.Forms.Label lblBodyTitle;
        private MelroRen.General.ZaprPanel zaprPanel1;

        /// <summary>
        /// Initializes a new instance of the <see cref="ShareWizardPanel5"/> class.
        /// </summary>
        public ShareWizardPanel5()
        {
            InitializeComponent();

            // Feedback: When change language, it does not change wording, 
            // no matter it is in Wizard panel or separate tab panel.
            local.evtLanguageChange.OnLanguageChange += new LanguageChangeEvent.LanguageChangeDelegate(OnLanguageChange);
            // Feedback: The language still can not be changed when user click on 'Send...' menu 
            // on explorer, but the LanguageChange event is ok, it causes the wording changed.
            if (System.Diagnostics.Process.GetCurrentProcess().ProcessName != "devenv")
            {
                this.Load += new EventHandler(this.Load_InitLanguage);
            }
        }

        #region Form Language

        protected void Dispose_Language(bool disposing)
        {
            if (disposing)
            {
                // Unbind OnLanguageChange event when disposing.
                local.evtLanguageChange.OnLanguageChange -= new LanguageChangeEvent.LanguageChangeDelegate(OnLanguageChange);
            }
        }

        private void Load_InitLanguage(object sender, EventArgs e)
        {
            OnLanguageChange();
            this.Load -= new EventHandler(this.Load_InitLanguage);
        }

        /// <summary>
        /// Called when [language change].
        /// </summary>
        public void OnLanguageChange()
        {
            this.lblBodyTitle.Text = local.getString("Form", "ShareWizard_5_Panel_Title");
            local.ApplyFontStyle(new object[] { this.lblBodyTitle }, "06");

			local.ApplyFontStyle(new object[] { this.tbxPersonalMessage }, "08");
        }

        #endregion
        public string PersonalMessage
        {
            get { return tbxPersonalMessage.Text; }
            set { tbxPersonalMessage.Text = value; }
        }

        public System.Windows.Forms.TextBox TextBoxPersonalMessage
        {
            get { return tbxPersonalMessage; }
        }
        #region Component Designer generated code

        protected override void Dispose(bool disposing)
        {
            Dispose_Language(disposing);

            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.pnlBody = new MelroRen.General.ZaprPanel();
            this.zaprPanel1 = new MelroRen.General.ZaprPanel();
            this.tbxPersonalMessage = new System.Windows.Forms.TextBox();
            this.lblBodyTitle = new System.Windows.Forms.Label();
            this.pnlBody.SuspendLayout();
            this.zaprPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlBody
            // 
            this.pnlBody.BackColor = System.Drawing.Color.White;
            this.pnlBody.BackColor2 = System.Drawing.Color.White;
            this.pnlBody.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(188)))), ((int)(((byte)(188)))), ((int)(((byte)(188)))));
            this.pnlBody.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlBody.Controls.Add(this.zaprPanel1);
            this.pnlBody.Controls.Add(this.lblBodyTitle);
            this.pnlBody.CurveMode = MelroRen.General.CornerCurveMode.None;
            this.pnlBody.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlBody.GradientMode = MelroRen.General.LinearGradientMode.Vertical;
            this.pnlBody.Location = new System.Drawing.Point(0, 0);
            this.pnlBody.Name = "pnlBody";
            this.pnlBody.Size = new System.Drawing.Size(421, 176);
            this.pnlBody.TabIndex = 0;
            // 
            // zaprPanel1
            // 
            this.zaprPanel1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(188)))), ((int)(((byte)(188)))), ((int)(((byte)(188)))));
            this.zaprPanel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.zaprPanel1.Controls.Add(this.tbxPersonalMessage);
            this.zaprPanel1.Location = new System.Drawing.Point(14, 49);
            this.zaprPanel1.Name = "zaprPanel1";
            this.zaprPanel1.Padding = new System.Windows.Forms.Padding(3);
            this.zaprPanel1.Size = new System.Drawing.Size(393, 82);
            this.zaprPanel1.TabIndex = 1;
            // 
            // tbxPersonalMessage
            // 
            this.tbxPersonalMessage.BackColor = System.Drawing.Color.White;
            this.tbxPersonalMessage.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tbxPersonalMessage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbxPersonalMessage.Font = new System.Drawing.Font("MS PGothic", 9F);
            this.tbxPersonalMessage.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(85)))), ((int)(((byte)(85)))), ((int)(((byte)(85)))));
            this.tbxPersonalMessage.Location = new System.Drawing.Point(3, 3);
            this.tbxPersonalMessage.MaxLength = 256;
            this.tbxPersonalMessage.Multiline = true;
            this.tbxPersonalMessage.Name = "tbxPersonalMessage";
            this.tbxPersonalMessage.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbxPersonalMessage.Size = new System.Drawing.Size(387, 76);
            this.tbxPersonalMessage.TabIndex = 0;
            // 
            // lblBodyTitle
            // 
            this.lblBodyTitle.Font = new System.Drawing.Font("宋体", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblBodyTitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(113)))), ((int)(((byte)(113)))), ((int)(((byte)(113)))));
            this.lblBodyTitle.Location = new System.Drawing.Point(11, 14);
            this.lblBodyTitle.Name = "lblBodyTitle";
            this.lblBodyTitle.Size = new System.Drawing.Size(355, 30);
            this.lblBodyTitle.TabIndex = 0;
            this.lblBodyTitle.Text = "Personal Message";
            // 
            // ShareWizardPanel5
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlBody);
            this.Name = "ShareWizardPanel5";
            this.Size = new System.Drawing.Size(421, 176);
            this.pnlBody.ResumeLayout(false);
            this.zaprPanel1.ResumeLayout(false);
            this.zaprPanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

    }
}
