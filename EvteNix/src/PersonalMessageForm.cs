/*
 * Shows a small fixed-size dialog where the user types a personal message of at most 256
 * characters, optionally prefilled by the caller, and reports OK or Cancel through DialogResult.
 * The constructor builds the controls, subscribes to the shared language-change event and, outside
 * the designer, puts off the first localization until the Load event. OnLanguageChange then
 * replaces captions with localized strings each time the language changes. Callers read the text
 * back through Message after the dialog closes, and Dispose detaches the language handler before
 * releasing components.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Sylelor.ContentSharing.Common;
using Sylelor.ContentSharing.Common.Objects;
using Ralvobex.ContentSharing.Localization;
using MelroRen.Images;

namespace EvteNix
{
    public class PersonalMessageForm : Form
    {
        private System.ComponentModel.IContainer components;
        private MelroRen.General.PanelTitle pnlTitle;
        private TextBox tbxPersonalMessage;
        private MelroRen.ZaprButtons.ZpNormalButton btnCancel;
        private MelroRen.ZaprButtons.ZpNormalButton btnOK;
        private MelroRen.General.ZaprPanel ralvobexPanel1;
        private Sylelor.ContentSharing.Shell.AppShell _AppShell;

        protected override void Dispose(bool disposing)
        {
            Dispose_Language(disposing); 

            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tbxPersonalMessage = new System.Windows.Forms.TextBox();
            this.btnCancel = new MelroRen.ZaprButtons.ZpNormalButton();
            this.btnOK = new MelroRen.ZaprButtons.ZpNormalButton();
            this.pnlTitle = new MelroRen.General.PanelTitle();
            this.ralvobexPanel1 = new MelroRen.General.ZaprPanel();
            this.ralvobexPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tbxPersonalMessage
            // 
            this.tbxPersonalMessage.BackColor = System.Drawing.Color.White;
            this.tbxPersonalMessage.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tbxPersonalMessage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbxPersonalMessage.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.tbxPersonalMessage.ForeColor = System.Drawing.Color.FromArgb(((102)), ((102)), ((102)));
            this.tbxPersonalMessage.Location = new System.Drawing.Point(2, 2);
            this.tbxPersonalMessage.MaxLength = 256;
            this.tbxPersonalMessage.Multiline = true;
            this.tbxPersonalMessage.Name = "tbxPersonalMessage";
            this.tbxPersonalMessage.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbxPersonalMessage.Size = new System.Drawing.Size(334, 62);
            this.tbxPersonalMessage.TabIndex = 1;
            // 
            // btnCancel
            // 
            this.btnCancel.Active = true;
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.ButtonStyle = MelroRen.ZaprButtons.ZpNormalButton.ButtonStyles.ShowBorder;
            this.btnCancel.DisableForeColor = System.Drawing.Color.FromArgb(((192)), ((192)), ((192)));
            this.btnCancel.FocusColorWithMouse = System.Drawing.Color.FromArgb(((248)), ((183)), ((59)));
            this.btnCancel.FocusColorWithoutMouse = System.Drawing.Color.FromArgb(((152)), ((184)), ((233)));
            this.btnCancel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.btnCancel.ForeColor = System.Drawing.Color.Black;
            this.btnCancel.GradientStyle = MelroRen.ZaprButtons.ZpNormalButton.GradientStyles.OnlyMiddle;
            this.btnCancel.HoverBorderColor = System.Drawing.Color.FromArgb(((0)), ((51)), ((102)));
            this.btnCancel.HoverColorA = System.Drawing.Color.FromArgb(((226)), ((225)), ((218)));
            this.btnCancel.HoverColorB = System.Drawing.Color.FromArgb(((226)), ((225)), ((218)));
            this.btnCancel.ImageAligns = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnCancel.ImageDisable = null;
            this.btnCancel.ImageFocus = null;
            this.btnCancel.ImageHover = null;
            this.btnCancel.ImageNormal = null;
            this.btnCancel.Location = new System.Drawing.Point(285, 126);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.NormalBorderColor = System.Drawing.Color.FromArgb(((0)), ((51)), ((102)));
            this.btnCancel.NormalColorA = System.Drawing.Color.White;
            this.btnCancel.NormalColorB = System.Drawing.Color.FromArgb(((203)), ((203)), ((203)));
            this.btnCancel.Size = new System.Drawing.Size(65, 21);
            this.btnCancel.SmoothingQuality = MelroRen.ZaprButtons.ZpNormalButton.SmoothingQualities.High;
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.TextAligns = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.Active = true;
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.ButtonStyle = MelroRen.ZaprButtons.ZpNormalButton.ButtonStyles.ShowBorder;
            this.btnOK.DisableForeColor = System.Drawing.Color.FromArgb(((192)), ((192)), ((192)));
            this.btnOK.FocusColorWithMouse = System.Drawing.Color.FromArgb(((248)), ((183)), ((59)));
            this.btnOK.FocusColorWithoutMouse = System.Drawing.Color.FromArgb(((152)), ((184)), ((233)));
            this.btnOK.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.btnOK.ForeColor = System.Drawing.Color.Black;
            this.btnOK.GradientStyle = MelroRen.ZaprButtons.ZpNormalButton.GradientStyles.OnlyMiddle;
            this.btnOK.HoverBorderColor = System.Drawing.Color.FromArgb(((0)), ((51)), ((102)));
            this.btnOK.HoverColorA = System.Drawing.Color.FromArgb(((226)), ((225)), ((218)));
            this.btnOK.HoverColorB = System.Drawing.Color.FromArgb(((226)), ((225)), ((218)));
            this.btnOK.ImageAligns = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnOK.ImageDisable = null;
            this.btnOK.ImageFocus = null;
            this.btnOK.ImageHover = null;
            this.btnOK.ImageNormal = null;
            this.btnOK.Location = new System.Drawing.Point(214, 126);
            this.btnOK.Name = "btnOK";
            this.btnOK.NormalBorderColor = System.Drawing.Color.FromArgb(((0)), ((51)), ((102)));
            this.btnOK.NormalColorA = System.Drawing.Color.White;
            this.btnOK.NormalColorB = System.Drawing.Color.FromArgb(((203)), ((203)), ((203)));
            this.btnOK.Size = new System.Drawing.Size(65, 21);
            this.btnOK.SmoothingQuality = MelroRen.ZaprButtons.ZpNormalButton.SmoothingQualities.High;
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "Ok";
            this.btnOK.TextAligns = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // pnlTitle
            // 
            this.pnlTitle.Description = "";
            this.pnlTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTitle.HelpLink = "";
            this.pnlTitle.Location = new System.Drawing.Point(12, 14);
            this.pnlTitle.Name = "pnlTitle";
            this.pnlTitle.ShareInfo = "";
            this.pnlTitle.ShowLink = true;
            this.pnlTitle.Size = new System.Drawing.Size(338, 38);
            this.pnlTitle.TabIndex = 3;
            this.pnlTitle.TitleImageType = MelroRen.General.PanelTitle.IamgeType.Type_Message;
            this.pnlTitle.TitleName = "Personal Message";
            this.pnlTitle.ZaprURL = null;
            // 
            // ralvobexPanel1
            // 
            this.ralvobexPanel1.BorderColor = System.Drawing.Color.FromArgb(((188)), ((188)), ((188)));
            this.ralvobexPanel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ralvobexPanel1.Controls.Add(this.tbxPersonalMessage);
            this.ralvobexPanel1.Location = new System.Drawing.Point(12, 52);
            this.ralvobexPanel1.Name = "ralvobexPanel1";
            this.ralvobexPanel1.Padding = new System.Windows.Forms.Padding(2);
            this.ralvobexPanel1.Size = new System.Drawing.Size(338, 66);
            this.ralvobexPanel1.TabIndex = 0;
            // 
            // PersonalMessageForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((241)), ((241)), ((241)));
            this.ClientSize = new System.Drawing.Size(362, 164);
            this.Controls.Add(this.ralvobexPanel1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.pnlTitle);
            this.ForeColor = System.Drawing.Color.Black;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(368, 189);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(368, 189);
            this.Name = "PersonalMessageForm";
            this.Padding = new System.Windows.Forms.Padding(12, 14, 12, 14);
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Ralvobex - Personal Message";
            this.ralvobexPanel1.ResumeLayout(false);
            this.ralvobexPanel1.PerformLayout();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// The caller passes the starting text; null leaves the box empty.
        /// </summary>
        public PersonalMessageForm(string message)
        {
            InitializeComponent();
            _AppShell = EvteNix.Global.SingleInstance.GetAppShell();
            string zapraddress = _AppShell.GetPropertyValue(Sylelor.ContentSharing.Common.Library.DomainURL);
            // HelpLink is still empty after InitializeComponent, so this sets it to the domain URL
            // alone; OnLanguageChange on Load later overwrites it with the localized default link.
            pnlTitle.HelpLink = zapraddress + this.pnlTitle.HelpLink;

            this.Icon = MelroRen.Images.Images.GetAppIcon(); 

            if (message != null)
            {
               tbxPersonalMessage.Text = message; 
            }

            // Dispose_Language must undo this subscription, otherwise the event keeps a reference
            // to this form and calls into it after it is gone.
            local.evtLanguageChange.OnLanguageChange += new LanguageChangeEvent.LanguageChangeDelegate(OnLanguageChange);

            // Localization is skipped when the Visual Studio designer process hosts the form, so
            // design-time rendering never reaches the localization lookup.
            if (System.Diagnostics.Process.GetCurrentProcess().ProcessName != "devenv")
            {
                this.Load += new EventHandler(Load_InitLanguage); 
            }
        }

        protected void Dispose_Language(bool disposing)
        {
            if (disposing)
            {
                // A new delegate for the same target and method compares equal, so this removes
                // the handler added in the constructor.
                local.evtLanguageChange.OnLanguageChange -= new LanguageChangeEvent.LanguageChangeDelegate(OnLanguageChange); 
            }
        }

        private void Load_InitLanguage(object sender, EventArgs e)
        {
            OnLanguageChange();
            // Removing itself makes the initial localization run only on the first Load.
            this.Load -= new EventHandler(Load_InitLanguage);
        }

        public void OnLanguageChange()
        {
            this.Text = local.getString("Form", "PersonalMsg_Title");
            pnlTitle.TitleName = local.getString("Form", "PersonalMsg_Panel_Title");
            btnOK.Text = local.getString("Form", "PersonalMsg_Button_OK");
            btnCancel.Text = local.getString("Form", "PersonalMsg_Button_Cancel");
            pnlTitle.HelpLink = local.getString("Form", "Help_Link_Default");

            local.ApplyFontStyle(new object[] { tbxPersonalMessage }, "08"); 
        }

        public string Message
        {
            get
            {
                return tbxPersonalMessage.Text;
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Setting DialogResult on a modal form closes it and makes ShowDialog return this
            // value.
            this.DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }
    }
}
