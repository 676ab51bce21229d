/*
 * Modal dialog for editing a contact's nick name, which the caller supplies to pre-fill the box.
 * The OK button or the Return key sets DialogResult.OK with no check beyond the text box's
 * 32-character limit, and the caller then reads the trimmed NickName. Cancel or Escape sets
 * DialogResult.Cancel. Texts are localized on Load and on every language-change event, and the
 * handler is removed on dispose. The record id, user info and app shell are stored when the form
 * is built.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

using Sylelor.ContentSharing.Common;
using Sylelor.ContentSharing.Shell;
using MelroRen.ZaprButtons;
using Ralvobex.ContentSharing.Localization;
using EvteNix.Global;

namespace EvteNix
{
    public class SetNickNameForm : System.Windows.Forms.Form
    {
        private int _ZWSUserRecordID = 0;

        private AppShell _AppShell = null;

        private UserInstanceInfo _UserInstanceInfo = null;
        private bool _IsMessageOn = false;
        private EvteNix.Global.ErrorMessage.ErrorMessage _MessageController;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        private TextBox tbxNickName;
        private MelroRen.General.PanelTitle pnlTitle;
        private ZpNormalButton btnOK;
        private ZpNormalButton btnCancel;
        private Panel panel1;
        private MelroRen.General.ZaprPanel ralvobexPanel2;

        public SetNickNameForm(String nickName, int zWSRecordID, UserInstanceInfo userInstanceInfo)
        {
            InitializeComponent();

            // Hides the title panel's help link, overriding the designer's ShowLink = true.
            pnlTitle.ShowLink = false;
            _MessageController = new EvteNix.Global.ErrorMessage.ErrorMessage(this);

            this.Icon = MelroRen.Images.Images.GetAppIcon();
            _AppShell = Global.SingleInstance.GetAppShell();

            tbxNickName.Text = nickName;
            _ZWSUserRecordID = zWSRecordID;
            _UserInstanceInfo = userInstanceInfo;

            // The handler is subscribed here and removed in Dispose_Language. It is first applied
            // on Load unless the process is named devenv.
            local.evtLanguageChange.OnLanguageChange += new LanguageChangeEvent.LanguageChangeDelegate(OnLanguageChange);
            if (System.Diagnostics.Process.GetCurrentProcess().ProcessName != "devenv")
                this.Load += new EventHandler(Load_InitLanguage);
        }

        protected void Dispose_Language(bool disposing)
        {
            if (disposing)
            {
                local.evtLanguageChange.OnLanguageChange -= new LanguageChangeEvent.LanguageChangeDelegate(OnLanguageChange);
            }
        }

        private void Load_InitLanguage(object sender, EventArgs e)
        {
            OnLanguageChange();
            this.Load -= new EventHandler(Load_InitLanguage);
        }

        public void OnLanguageChange()
        {
            this.Text = local.getString("Form", "SetNickName_Title");
            pnlTitle.TitleName = local.getString("Form", "SetNickName_Panel_Title");
            btnOK.Text = local.getString("Form", "SetNickName_Button_OK");
            btnCancel.Text = local.getString("Form", "SetNickName_Button_Cancel");

            pnlTitle.HelpLink = local.getString("Form", "Help_Link_Default");

            local.ApplyFontStyle(new object[] { tbxNickName }, "08");
        }

        public String NickName
        {
            // Trims on read, so "  nick1 " comes back as "nick1" and an all-blank entry yields an
            // empty string.
            get { return tbxNickName.Text.Trim(); }
            set { tbxNickName.Text = value; }
        }

        private void tbxNickName_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // While _IsMessageOn is true, one key-up is ignored and the flag is cleared. Otherwise
            // Return confirms and Escape cancels. The OK button's KeyUp is wired here as well.
            if (!_IsMessageOn)
            {
                _IsMessageOn = false;
                if (e.KeyCode == Keys.Return)
                {
                    SetNickName();
                }
                if (e.KeyCode == Keys.Escape)
                {
                    this.DialogResult = DialogResult.Cancel;
                }
            }
            else
                _IsMessageOn = false;
        }

        /// <summary>
        /// Performs no validation. Setting DialogResult closes the modal dialog and leaves reading
        /// the value to the caller.
        /// </summary>
        private void SetNickName()
        {
            this.DialogResult = DialogResult.OK;
        }

        private void btnOK_Click(object sender, System.EventArgs e)
        {
            SetNickName();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        #region Windows Form Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
            // Removes the language-change handler before the components are disposed.
            Dispose_Language(disposing);

            if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.tbxNickName = new System.Windows.Forms.TextBox();
            this.btnCancel = new MelroRen.ZaprButtons.ZpNormalButton();
            this.btnOK = new MelroRen.ZaprButtons.ZpNormalButton();
            this.pnlTitle = new MelroRen.General.PanelTitle();
            this.panel1 = new System.Windows.Forms.Panel();
            this.ralvobexPanel2 = new MelroRen.General.ZaprPanel();
            this.panel1.SuspendLayout();
            this.ralvobexPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // tbxNickName
            // 
            this.tbxNickName.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tbxNickName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbxNickName.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbxNickName.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(86)))), ((int)(((byte)(86)))), ((int)(((byte)(86)))));
            this.tbxNickName.Location = new System.Drawing.Point(1, 3);
            this.tbxNickName.MaxLength = 32;
            this.tbxNickName.Name = "tbxNickName";
            this.tbxNickName.Size = new System.Drawing.Size(281, 14);
            this.tbxNickName.TabIndex = 1;
            this.tbxNickName.KeyUp += new System.Windows.Forms.KeyEventHandler(this.tbxNickName_KeyUp);
            // 
            // btnCancel
            // 
            this.btnCancel.Active = true;
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.ButtonStyle = MelroRen.ZaprButtons.ZpNormalButton.ButtonStyles.ImageOnly;
            this.btnCancel.DisableForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.btnCancel.FocusColorWithMouse = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(183)))), ((int)(((byte)(59)))));
            this.btnCancel.FocusColorWithoutMouse = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(184)))), ((int)(((byte)(233)))));
            this.btnCancel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.ForeColor = System.Drawing.Color.Black;
            this.btnCancel.GradientStyle = MelroRen.ZaprButtons.ZpNormalButton.GradientStyles.Vertical;
            this.btnCancel.HoverBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(51)))), ((int)(((byte)(102)))));
            this.btnCancel.HoverColorA = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(225)))), ((int)(((byte)(218)))));
            this.btnCancel.HoverColorB = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(225)))), ((int)(((byte)(218)))));
            this.btnCancel.ImageAligns = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnCancel.ImageDisable = null;
            this.btnCancel.ImageFocus = null;
            this.btnCancel.ImageHover = null;
            this.btnCancel.ImageNormal = null;
            this.btnCancel.Location = new System.Drawing.Point(225, 7);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.NormalBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(51)))), ((int)(((byte)(102)))));
            this.btnCancel.NormalColorA = System.Drawing.Color.White;
            this.btnCancel.NormalColorB = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(203)))), ((int)(((byte)(203)))));
            this.btnCancel.Size = new System.Drawing.Size(65, 21);
            this.btnCancel.SmoothingQuality = MelroRen.ZaprButtons.ZpNormalButton.SmoothingQualities.AntiAlias_ClearType;
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.TextAligns = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.Active = true;
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.ButtonStyle = MelroRen.ZaprButtons.ZpNormalButton.ButtonStyles.ImageOnly;
            this.btnOK.DisableForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.btnOK.FocusColorWithMouse = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(183)))), ((int)(((byte)(59)))));
            this.btnOK.FocusColorWithoutMouse = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(184)))), ((int)(((byte)(233)))));
            this.btnOK.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnOK.ForeColor = System.Drawing.Color.Black;
            this.btnOK.GradientStyle = MelroRen.ZaprButtons.ZpNormalButton.GradientStyles.Vertical;
            this.btnOK.HoverBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(51)))), ((int)(((byte)(102)))));
            this.btnOK.HoverColorA = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(225)))), ((int)(((byte)(218)))));
            this.btnOK.HoverColorB = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(225)))), ((int)(((byte)(218)))));
            this.btnOK.ImageAligns = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnOK.ImageDisable = null;
            this.btnOK.ImageFocus = null;
            this.btnOK.ImageHover = null;
            this.btnOK.ImageNormal = null;
            this.btnOK.Location = new System.Drawing.Point(154, 7);
            this.btnOK.Name = "btnOK";
            this.btnOK.NormalBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(51)))), ((int)(((byte)(102)))));
            this.btnOK.NormalColorA = System.Drawing.Color.White;
            this.btnOK.NormalColorB = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(203)))), ((int)(((byte)(203)))));
            this.btnOK.Size = new System.Drawing.Size(65, 21);
            this.btnOK.SmoothingQuality = MelroRen.ZaprButtons.ZpNormalButton.SmoothingQualities.AntiAlias_ClearType;
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "Ok";
            this.btnOK.TextAligns = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            this.btnOK.KeyUp += new System.Windows.Forms.KeyEventHandler(this.tbxNickName_KeyUp);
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
            this.pnlTitle.Size = new System.Drawing.Size(290, 35);
            this.pnlTitle.TabIndex = 0;
            this.pnlTitle.TitleImageType = MelroRen.General.PanelTitle.IamgeType.AddGroup;
            this.pnlTitle.TitleName = "Set Contact\'s Nick Name";
            this.pnlTitle.ZaprURL = null;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Transparent;
            this.panel1.Controls.Add(this.btnOK);
            this.panel1.Controls.Add(this.btnCancel);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(12, 73);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(290, 28);
            this.panel1.TabIndex = 8;
            // 
            // ralvobexPanel2
            // 
            this.ralvobexPanel2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(188)))), ((int)(((byte)(188)))), ((int)(((byte)(188)))));
            this.ralvobexPanel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ralvobexPanel2.Controls.Add(this.tbxNickName);
            this.ralvobexPanel2.Location = new System.Drawing.Point(12, 51);
            this.ralvobexPanel2.Name = "ralvobexPanel2";
            this.ralvobexPanel2.Padding = new System.Windows.Forms.Padding(1, 3, 1, 3);
            this.ralvobexPanel2.Size = new System.Drawing.Size(283, 20);
            this.ralvobexPanel2.TabIndex = 14;
            // 
            // SetNickNameForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.ClientSize = new System.Drawing.Size(314, 115);
            this.Controls.Add(this.ralvobexPanel2);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.pnlTitle);
            this.ForeColor = System.Drawing.Color.Black;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SetNickNameForm";
            this.Padding = new System.Windows.Forms.Padding(12, 14, 12, 14);
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Set Nick Name";
            this.panel1.ResumeLayout(false);
            this.ralvobexPanel2.ResumeLayout(false);
            this.ralvobexPanel2.PerformLayout();
            this.ResumeLayout(false);

		}
        #endregion
    }
}
