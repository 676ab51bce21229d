/*
 * Shows a fixed-size dialog with a single Ok button and a read-only list of recipient emails
 * passed to the constructor. The constructor builds the controls, prefixes the title's help link
 * with the AppShell domain URL and subscribes to language changes. On the first Load, outside the
 * designer process, localized texts are applied. Later language changes reapply them, and disposal
 * unsubscribes.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Sylelor.ContentSharing.Shell;
using MelroRen.Images;
using MelroRen;
using Ralvobex.ContentSharing.Localization;
using Sylelor.ContentSharing.Common;



namespace EvteNix {
	/// <summary>
	/// Shows the recipients that were notified about a shared file/folder.
	/// </summary>
	public class NotificationConfirmForm :System.Windows.Forms.Form {
		private System.ComponentModel.IContainer components;
		private MelroRen.General.PanelTitle pnlTitle;
		private MelroRen.General.FlickerFreePanel pnlBottom;
		private MelroRen.General.ZaprPanel pnlBody;
		private System.Windows.Forms.TextBox tbxEmails;
		private System.Windows.Forms.Label lblBodyTitle;
		private MelroRen.ZaprButtons.ZpNormalButton btnOk;
		private MelroRen.General.ZaprPanel zaprPanel1;
		/// <summary>
		/// Shared shell obtained from SingleInstance; here it is used only to read the domain URL.
		/// </summary>
		private AppShell _AppShell;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			// Unsubscribes first, so the language-change event no longer calls into this form once
			// it is disposed.
			Dispose_Language(disposing);
			if( disposing ) {
				if( components != null ) {
                    components.Dispose();
                }
			}
                		
			base.Dispose( disposing );
		}
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NotificationConfirmForm));
			this.pnlTitle = new MelroRen.General.PanelTitle();
			this.pnlBottom = new MelroRen.General.FlickerFreePanel(this.components);
			this.btnOk = new MelroRen.ZaprButtons.ZpNormalButton();
			this.pnlBody = new MelroRen.General.ZaprPanel();
			this.zaprPanel1 = new MelroRen.General.ZaprPanel();
			this.tbxEmails = new System.Windows.Forms.TextBox();
			this.lblBodyTitle = new System.Windows.Forms.Label();
			this.pnlBottom.SuspendLayout();
			this.pnlBody.SuspendLayout();
			this.zaprPanel1.SuspendLayout();
			this.SuspendLayout();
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
			this.pnlTitle.Size = new System.Drawing.Size(418, 40);
			this.pnlTitle.TabIndex = 1;
			this.pnlTitle.TitleImageType = MelroRen.General.PanelTitle.IamgeType.TypeSent;
			this.pnlTitle.TitleName = "Notification Sent";
			this.pnlTitle.ZaprURL = null;
			// 
			// pnlBottom
			// 
			this.pnlBottom.Controls.Add(this.btnOk);
			this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlBottom.Location = new System.Drawing.Point(12, 241);
			this.pnlBottom.Name = "pnlBottom";
			this.pnlBottom.Size = new System.Drawing.Size(418, 38);
			this.pnlBottom.TabIndex = 2;
			// 
			// btnOk
			// 
			this.btnOk.Active = true;
			this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnOk.ButtonStyle = MelroRen.ZaprButtons.ZpNormalButton.ButtonStyles.Flat;
			this.btnOk.DisableForeColor = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(192)), ((System.Byte)(192)));
			this.btnOk.FocusColorWithMouse = System.Drawing.Color.FromArgb(((System.Byte)(248)), ((System.Byte)(183)), ((System.Byte)(59)));
			this.btnOk.FocusColorWithoutMouse = System.Drawing.Color.FromArgb(((System.Byte)(152)), ((System.Byte)(184)), ((System.Byte)(233)));
			this.btnOk.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnOk.ForeColor = System.Drawing.Color.Black;
			this.btnOk.GradientStyle = MelroRen.ZaprButtons.ZpNormalButton.GradientStyles.TopLeftToBottomRight;
			this.btnOk.HoverBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(51)), ((System.Byte)(102)));
			this.btnOk.HoverColorA = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(225)), ((System.Byte)(218)));
			this.btnOk.HoverColorB = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(225)), ((System.Byte)(218)));
			this.btnOk.ImageAligns = System.Drawing.ContentAlignment.MiddleCenter;
			this.btnOk.ImageDisable = null;
			this.btnOk.ImageFocus = null;
			this.btnOk.ImageHover = null;
			this.btnOk.ImageNormal = null;
			this.btnOk.Location = new System.Drawing.Point(353, 15);
			this.btnOk.Name = "btnOk";
			this.btnOk.NormalBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(51)), ((System.Byte)(102)));
			this.btnOk.NormalColorA = System.Drawing.Color.White;
			this.btnOk.NormalColorB = System.Drawing.Color.FromArgb(((System.Byte)(203)), ((System.Byte)(203)), ((System.Byte)(203)));
			this.btnOk.Size = new System.Drawing.Size(65, 23);
			this.btnOk.SmoothingQuality = MelroRen.ZaprButtons.ZpNormalButton.SmoothingQualities.AntiAlias;
			this.btnOk.TabIndex = 8;
			this.btnOk.Text = "Ok";
			this.btnOk.TextAligns = System.Drawing.ContentAlignment.MiddleCenter;
			this.btnOk.Click += new EventHandler(btnOk_Click);
			// 
			// pnlBody
			// 
			this.pnlBody.BackColor = System.Drawing.Color.White;
			this.pnlBody.BackColor2 = System.Drawing.Color.White;
			this.pnlBody.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(188)), ((System.Byte)(188)), ((System.Byte)(188)));
			this.pnlBody.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pnlBody.Controls.Add(this.zaprPanel1);
			this.pnlBody.Controls.Add(this.lblBodyTitle);
			this.pnlBody.CurveMode = MelroRen.General.CornerCurveMode.None;
			this.pnlBody.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlBody.GradientMode = MelroRen.General.LinearGradientMode.Vertical;
			this.pnlBody.Location = new System.Drawing.Point(12, 54);
			this.pnlBody.Name = "pnlBody";
			this.pnlBody.Size = new System.Drawing.Size(418, 187);
			this.pnlBody.TabIndex = 0;
			// 
			// zaprPanel1
			// 
			this.zaprPanel1.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(188)), ((System.Byte)(188)), ((System.Byte)(188)));
			this.zaprPanel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.zaprPanel1.Controls.Add(this.tbxEmails);
			this.zaprPanel1.Location = new System.Drawing.Point(11, 57);
			this.zaprPanel1.Name = "zaprPanel1";
			this.zaprPanel1.Padding = new System.Windows.Forms.Padding(1);
			this.zaprPanel1.Size = new System.Drawing.Size(394, 119);
			this.zaprPanel1.TabIndex = 14;
			// 
			// tbxEmails
			// 
			this.tbxEmails.BackColor = System.Drawing.Color.White;
			this.tbxEmails.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.tbxEmails.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tbxEmails.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.tbxEmails.ForeColor = System.Drawing.Color.FromArgb(102, 102, 102);
			this.tbxEmails.Location = new System.Drawing.Point(1, 1);
			this.tbxEmails.Multiline = true;
			this.tbxEmails.Name = "tbxEmails";
			this.tbxEmails.ReadOnly = true;
			this.tbxEmails.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.tbxEmails.Size = new System.Drawing.Size(392, 117);
			this.tbxEmails.TabIndex = 0;
			// 
			// lblBodyTitle
			// 
			this.lblBodyTitle.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblBodyTitle.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(102)), ((System.Byte)(102)), ((System.Byte)(102)));
			this.lblBodyTitle.Location = new System.Drawing.Point(8, 10);
			this.lblBodyTitle.Name = "lblBodyTitle";
			this.lblBodyTitle.Size = new System.Drawing.Size(407, 44);
			this.lblBodyTitle.TabIndex = 0;
			this.lblBodyTitle.Text = "The link to your shared file/folder has been emailed to the following recipients:";
			// 
			// NotificationConfirmForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(241)), ((System.Byte)(241)), ((System.Byte)(241)));
			this.ClientSize = new System.Drawing.Size(442, 293);
			this.Controls.Add(this.pnlBody);
			this.Controls.Add(this.pnlBottom);
			this.Controls.Add(this.pnlTitle);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.ForeColor = System.Drawing.Color.Black;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MaximumSize = new System.Drawing.Size(448, 318);
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(448, 318);
			this.Name = "NotificationConfirmForm";
			this.Padding = new System.Windows.Forms.Padding(12, 14, 12, 14);
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Zapr - Notification Confirm";
			this.pnlBottom.ResumeLayout(false);
			this.pnlBody.ResumeLayout(false);
			this.zaprPanel1.ResumeLayout(false);
			this.zaprPanel1.PerformLayout();
			this.ResumeLayout(false);

		}

		public NotificationConfirmForm(string emailString) {
			InitializeComponent();
			this.Icon = MelroRen.Images.Images.GetAppIcon();
			tbxEmails.Text = emailString;
			_AppShell = EvteNix.Global.SingleInstance.GetAppShell();
			string domainURl = _AppShell.GetPropertyValue(Library.DomainURL);
			this.pnlTitle.HelpLink = domainURl + pnlTitle.HelpLink;
			local.evtLanguageChange.OnLanguageChange += new Ralvobex.ContentSharing.Localization.LanguageChangeEvent.LanguageChangeDelegate(OnLanguageChange);
			// Inside the Visual Studio designer process (devenv), no localization is hooked to
			// Load.
			if(System.Diagnostics.Process.GetCurrentProcess().ProcessName != "devenv") {
				Load += new System.EventHandler(Load_InitLanguage);
			}
		}

		/// <summary>
		/// This method will call when dispose
		/// </summary>
		/// <param name="disposing"></param>
		protected void Dispose_Language(bool disposing) {
			if(disposing) {
				// Removing a new delegate instance works because removal matches on target and
				// method.
				local.evtLanguageChange.OnLanguageChange -= new Ralvobex.ContentSharing.Localization.LanguageChangeEvent.LanguageChangeDelegate(OnLanguageChange);
			}
		}

		void Load_InitLanguage(object sender, EventArgs e) {
			OnLanguageChange();
			// Unhooks itself so localized texts are applied only on the first Load.
			Load -= new System.EventHandler(Load_InitLanguage);
		}

		/// <summary>
		/// This method will call when there is any language change event
		/// </summary>
		public void OnLanguageChange() {
			this.Text = local.getString("Form", "NotificationConfirm_Title");
			pnlTitle.TitleName = local.getString("Form", "NotificationConfirm_PanelTitle");
			lblBodyTitle.Text = local.getString("Form", "NotificationConfirm_Description");
			btnOk.Text = local.getString("Form", "NotificationConfirm_BtnOK");
			// Replaces the whole help link, including the domain prefix the constructor added.
			pnlTitle.HelpLink = local.getString("Form", "Help_Link_Default");

			local.ApplyFontStyle(new object[]{lblBodyTitle}, "06");
		}

		/// <summary>
		///  Ok button click event..
		/// </summary>
		private void btnOk_Click(object sender, EventArgs e) {
			// Setting DialogResult on a modal form closes it and returns OK to the caller.
			DialogResult = DialogResult.OK;
		}
	}
}
