/*
 * Builds a docked layout of a title bar, a contact panel, a link panel and a bottom button bar,
 * then fills the visible text from the shared localization object. Localized text is applied on
 * the first Load and again each time the language event fires, and the handler is detached on
 * dispose. An edit in the link panel enables Apply, and the wizard link closes the host form with
 * Abort. Hosts reach the child controls through read-only properties.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace MelroRen.RalvobexPanels.AdvanceShare
{
	/// <summary>
	/// User control for advanced sharing: a title bar, a contact e-mail panel, a link list and an
	/// OK/Apply/Cancel bar, with all text taken from the current interface language.
	/// </summary>
	public class AdvanceSharePanel : System.Windows.Forms.UserControl
	{
		
		/// <summary>
		/// Backs RalvobexURL and is read in the constructor, where it is placed in front of the
		/// title panel's help link.
		/// </summary>
		private string ralvobexUrl;
		
		/// <summary> 
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// First tab index handed to the link panel. The constructor applies it, so it replaces the
		/// designer value of 5000.
		/// </summary>
		public int tabstartindex = 15000;

		public AdvanceSharePanel()
		{
			InitializeComponent();
			pnlTitle.HelpLink = ralvobexUrl + pnlTitle.HelpLink;
			// Together these three styles paint into an off-screen buffer and skip the separate
			// background erase, which reduces flicker when the docked children redraw.
			SetStyle(ControlStyles.DoubleBuffer, true);
			SetStyle(ControlStyles.UserPaint, true);
			SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			
			// This runs after InitializeComponent, so changing TabStartIndex later does not reach
			// the link panel.
			this.pnlLinkPanel.TabStartIndex = tabstartindex;	
			
			#region 多语言
			// The event holds a reference to this panel from the moment of construction, designer
			// included, until Dispose_Language removes it.
			Ralvobex.ContentSharing.Localization.local.evtLanguageChange.OnLanguageChange += new Ralvobex.ContentSharing.Localization.LanguageChangeEvent.LanguageChangeDelegate(OnLanguageChange);
			// Inside the Visual Studio designer the localized text is skipped and the designer
			// defaults stay.
			if (System.Diagnostics.Process.GetCurrentProcess().ProcessName != "devenv")
			{
				Load += new EventHandler(Load_InitLanguage);
			}
			#endregion
		}

		#region 多语言控制
		/// <summary>
		/// Does nothing when disposing is false, so a finalizer-driven dispose leaves the
		/// subscription in place.
		/// </summary>
		protected void Dispose_Language(bool disposing)
		{
			if(disposing)
			{
				// A new delegate instance still unsubscribes, because delegates compare by target
				// and method.
				Ralvobex.ContentSharing.Localization.local.evtLanguageChange.OnLanguageChange -= new Ralvobex.ContentSharing.Localization.LanguageChangeEvent.LanguageChangeDelegate(OnLanguageChange);
			}
		}

		private void Load_InitLanguage(object sender, System.EventArgs e)
		{
			this.OnLanguageChange();
			// Detaches itself so the text is applied on the first Load only. Later updates come
			// from the language event.
			Load -= new EventHandler(Load_InitLanguage);
		}

		/// <summary>
		/// Public so callers can reapply the text directly. Every string comes from the "Form"
		/// section, and the same keys are read on each call.
		/// </summary>
		public void OnLanguageChange()
		{
			this.pnlTitle.TitleName = Ralvobex.ContentSharing.Localization.local.getString("Form", "PanelAddShareAdv_Title");
			this.btnOK.Text = Ralvobex.ContentSharing.Localization.local.getString("Form", "PanelAddShareAdv_Button_OK");
			this.btnApply.Text = Ralvobex.ContentSharing.Localization.local.getString("Form", "PanelAddShareAdv_Button_Apply");
			this.btnCancel.Text = Ralvobex.ContentSharing.Localization.local.getString("Form", "PanelAddShareAdv_Button_Cancel");
			this.lklblUseWizard.Text = Ralvobex.ContentSharing.Localization.local.getString("Form", "AdvShare_Advance_Link_WizardMode");
			// This replaces the whole help link with the localized default, including anything set
			// earlier through HelpLink.
			this.pnlTitle.HelpLink = Ralvobex.ContentSharing.Localization.local.getString("Form", "Help_Link_Default");
			
			String[] tips = Ralvobex.ContentSharing.Localization.local.getString("Form", "PanelAddShareAdv_Tips_Bold").Split(new Char[] { ',' });
			Ralvobex.ContentSharing.Localization.local.ApplyFontStyle(new object[1] { this.lklblUseWizard }, "09");
		}
		#endregion

		#region 附加属性．
		/// <summary>
		/// These accessors return the live child controls, so a host changes the displayed panel
		/// itself and not a copy.
		/// </summary>
		public MelroRen.ZaprPanels.AdvanceShare.LinkPanel.AdvancedAddLinkPanel PanelLinks
		{
			get{return pnlLinkPanel;}
		}
		public MelroRen.General.PanelTitle PanelTitle
		{
			get{return pnlTitle;}
		}
		/// <summary>
		/// Passes straight through to the title panel, and every OnLanguageChange call replaces it,
		/// so a value set before Load does not last.
		/// </summary>
		public string HelpLink
		{
			get
			{
				return pnlTitle.HelpLink;
			}
			set
			{
				pnlTitle.HelpLink = value;
			}
		}
		public MelroRen.RalvobexPanels.AdvanceShare.ContactView.ContactEmailPanel PanelContacts
		{
			get{return this.pnlAddContact;}
		}
		public MelroRen.ZaprButtons.ZpNormalButton ButtonOK
		{
			get{return btnOK;}
		}
		public MelroRen.ZaprButtons.ZpNormalButton ButtonCancel
		{
			get{return btnCancel;}
		}
		public MelroRen.ZaprButtons.ZpNormalButton ButtonApply
		{
			get{return btnApply;}
		}
		public string RalvobexURL
		{
			get{return ralvobexUrl;}
			set{ralvobexUrl = value;}
		}

		public int TabStartIndex
		{
			get{return tabstartindex;}
			set{tabstartindex=value;}
		}
		private MelroRen.RalvobexPanels.AdvanceShare.ContactView.ContactEmailPanel pnlAddContact;
		private MelroRen.ZaprPanels.AdvanceShare.LinkPanel.AdvancedAddLinkPanel pnlLinkPanel;
		private MelroRen.General.PanelTitle pnlTitle;
		private MelroRen.General.FlickerFreePanel pnlBottom;
		private MelroRen.ZaprButtons.ZpNormalButton btnCancel;
		private MelroRen.ZaprButtons.ZpNormalButton btnOK;
		private MelroRen.ZaprButtons.ZpNormalButton btnApply;
		private System.Windows.Forms.LinkLabel lklblUseWizard;

		/// <summary>
		/// Returns the same LinkLabel as the wizard link, so handlers a host adds run alongside the
		/// one that sets Abort.
		/// </summary>
		public LinkLabel linkPanelSwitch
		{
			get { return lklblUseWizard; }
		}
		
		#endregion

		private void pnlLinkPanel_ContentChanged(object sender)
		{
			// Any edit in the link list enables Apply.
			this.btnApply.Active = true;
		}

		private void lklblUseWizard_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			// Closing the parent dialog with Abort is the signal to switch to the wizard. This
			// needs the panel to be hosted in a form.
			this.ParentForm.DialogResult = DialogResult.Abort;
		}

		
		#region 组件设计器生成的代码
		/// <summary> 
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The language handler is detached before the components are disposed, so the event no
			// longer keeps this panel alive.
			Dispose_Language(disposing);
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			// The base call disposes the child controls held in Controls. The components container
			// is disposed before it and here holds only what pnlBottom registered.
			base.Dispose( disposing );
		}
		
		/// <summary>
		/// Docking runs in reverse order of Controls.Add, so pnlTitle takes the top 31 pixels,
		/// pnlBottom the bottom 33, and pnlAddContact the next 89 pixels. pnlLinkPanel fills the
		/// rest: 328 - 31 - 89 - 33 = 175, starting at y 120, which matches its designer size.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.pnlLinkPanel = new MelroRen.ZaprPanels.AdvanceShare.LinkPanel.AdvancedAddLinkPanel();
			this.pnlAddContact = new MelroRen.RalvobexPanels.AdvanceShare.ContactView.ContactEmailPanel();
			this.pnlBottom = new MelroRen.General.FlickerFreePanel(this.components);
			this.lklblUseWizard = new System.Windows.Forms.LinkLabel();
			this.btnOK = new MelroRen.ZaprButtons.ZpNormalButton();
			this.btnApply = new MelroRen.ZaprButtons.ZpNormalButton();
			this.btnCancel = new MelroRen.ZaprButtons.ZpNormalButton();
			this.pnlTitle = new MelroRen.General.PanelTitle();
			this.pnlBottom.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlLinkPanel
			// 
			this.pnlLinkPanel.BackColor = System.Drawing.Color.White;
			this.pnlLinkPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlLinkPanel.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(85)), ((System.Byte)(85)), ((System.Byte)(85)));
			this.pnlLinkPanel.Location = new System.Drawing.Point(0, 120);
			this.pnlLinkPanel.Name = "pnlLinkPanel";
			this.pnlLinkPanel.Size = new System.Drawing.Size(608, 175);
			this.pnlLinkPanel.TabIndex = 1;
			this.pnlLinkPanel.TabStartIndex = 5000;
			this.pnlLinkPanel.ContentChanged += new MelroRen.ZaprPanels.AdvanceShare.LinkPanel.LinkInfoPanel.LinkInfoPanel.ContentChangedEventHandler(this.pnlLinkPanel_ContentChanged);
			// 
			// pnlAddContact
			// 
			this.pnlAddContact.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(241)), ((System.Byte)(241)), ((System.Byte)(241)));
			this.pnlAddContact.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlAddContact.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(85)), ((System.Byte)(85)), ((System.Byte)(85)));
			this.pnlAddContact.Location = new System.Drawing.Point(0, 31);
			this.pnlAddContact.Name = "pnlAddContact";
			this.pnlAddContact.Size = new System.Drawing.Size(608, 89);
			this.pnlAddContact.TabIndex = 0;
			// 
			// pnlBottom
			// 
			this.pnlBottom.Controls.Add(this.lklblUseWizard);
			this.pnlBottom.Controls.Add(this.btnOK);
			this.pnlBottom.Controls.Add(this.btnApply);
			this.pnlBottom.Controls.Add(this.btnCancel);
			this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlBottom.Location = new System.Drawing.Point(0, 295);
			this.pnlBottom.Name = "pnlBottom";
			this.pnlBottom.Size = new System.Drawing.Size(608, 33);
			this.pnlBottom.TabIndex = 2;
			// 
			// lklblUseWizard
			// 
			this.lklblUseWizard.AutoSize = true;
			this.lklblUseWizard.BackColor = System.Drawing.Color.Transparent;
			this.lklblUseWizard.Font = new System.Drawing.Font("Tahoma", 9.75F);
			this.lklblUseWizard.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(113)))), ((int)(((byte)(113)))), ((int)(((byte)(113)))));
			this.lklblUseWizard.Location = new System.Drawing.Point(3, 12);
			this.lklblUseWizard.Name = "lklblUseWizard";
			this.lklblUseWizard.Size = new System.Drawing.Size(83, 16);
			this.lklblUseWizard.TabIndex = 113;
			this.lklblUseWizard.TabStop = true;
			this.lklblUseWizard.Text = "Wizard Mode";
			this.lklblUseWizard.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lklblUseWizard_LinkClicked);
			// 
			// btnOK
			// 
			this.btnOK.Active = true;
			this.btnOK.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.btnOK.ButtonStyle = MelroRen.ZaprButtons.ZpNormalButton.ButtonStyles.Rectangle;
			this.btnOK.DisableForeColor = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(192)), ((System.Byte)(192)));
			this.btnOK.FocusColorWithMouse = System.Drawing.Color.FromArgb(((System.Byte)(248)), ((System.Byte)(183)), ((System.Byte)(59)));
			this.btnOK.FocusColorWithoutMouse = System.Drawing.Color.FromArgb(((System.Byte)(152)), ((System.Byte)(184)), ((System.Byte)(233)));
			this.btnOK.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnOK.ForeColor = System.Drawing.Color.Black;
			this.btnOK.GradientStyle = MelroRen.ZaprButtons.ZpNormalButton.GradientStyles.Vertical;
			this.btnOK.HoverBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(51)), ((System.Byte)(102)));
			this.btnOK.HoverColorA = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(225)), ((System.Byte)(218)));
			this.btnOK.HoverColorB = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(225)), ((System.Byte)(218)));
			this.btnOK.ImageAligns = System.Drawing.ContentAlignment.MiddleCenter;
			this.btnOK.ImageDisable = null;
			this.btnOK.ImageFocus = null;
			this.btnOK.ImageHover = null;
			this.btnOK.ImageNormal = null;
			this.btnOK.Location = new System.Drawing.Point(472, 12);
			this.btnOK.Name = "btnOK";
			this.btnOK.NormalBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(51)), ((System.Byte)(102)));
			this.btnOK.NormalColorA = System.Drawing.Color.White;
			this.btnOK.NormalColorB = System.Drawing.Color.FromArgb(((System.Byte)(203)), ((System.Byte)(203)), ((System.Byte)(203)));
			this.btnOK.Size = new System.Drawing.Size(65, 21);
			this.btnOK.SmoothingQuality = MelroRen.ZaprButtons.ZpNormalButton.SmoothingQualities.AntiAlias;
			this.btnOK.TabIndex = 111;
			this.btnOK.Text = "Ok";
			this.btnOK.TextAligns = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// btnApply
			// 
			this.btnApply.Active = true;
			this.btnApply.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.btnApply.ButtonStyle = MelroRen.ZaprButtons.ZpNormalButton.ButtonStyles.Rectangle;
			this.btnApply.DisableForeColor = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(192)), ((System.Byte)(192)));
			this.btnApply.FocusColorWithMouse = System.Drawing.Color.FromArgb(((System.Byte)(248)), ((System.Byte)(183)), ((System.Byte)(59)));
			this.btnApply.FocusColorWithoutMouse = System.Drawing.Color.FromArgb(((System.Byte)(152)), ((System.Byte)(184)), ((System.Byte)(233)));
			this.btnApply.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnApply.ForeColor = System.Drawing.Color.Black;
			this.btnApply.GradientStyle = MelroRen.ZaprButtons.ZpNormalButton.GradientStyles.Vertical;
			this.btnApply.HoverBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(51)), ((System.Byte)(102)));
			this.btnApply.HoverColorA = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(225)), ((System.Byte)(218)));
			this.btnApply.HoverColorB = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(225)), ((System.Byte)(218)));
			this.btnApply.ImageAligns = System.Drawing.ContentAlignment.MiddleCenter;
			this.btnApply.ImageDisable = null;
			this.btnApply.ImageFocus = null;
			this.btnApply.ImageHover = null;
			this.btnApply.ImageNormal = null;
			this.btnApply.Location = new System.Drawing.Point(401, 12);
			this.btnApply.Name = "btnApply";
			this.btnApply.NormalBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(51)), ((System.Byte)(102)));
			this.btnApply.NormalColorA = System.Drawing.Color.White;
			this.btnApply.NormalColorB = System.Drawing.Color.FromArgb(((System.Byte)(203)), ((System.Byte)(203)), ((System.Byte)(203)));
			this.btnApply.Size = new System.Drawing.Size(65, 21);
			this.btnApply.SmoothingQuality = MelroRen.ZaprButtons.ZpNormalButton.SmoothingQualities.AntiAlias;
			this.btnApply.TabIndex = 110;
			this.btnApply.Text = "Apply";
			this.btnApply.TextAligns = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// btnCancel
			// 
			this.btnCancel.Active = true;
			this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.btnCancel.ButtonStyle = MelroRen.ZaprButtons.ZpNormalButton.ButtonStyles.Rectangle;
			this.btnCancel.DisableForeColor = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(192)), ((System.Byte)(192)));
			this.btnCancel.FocusColorWithMouse = System.Drawing.Color.FromArgb(((System.Byte)(248)), ((System.Byte)(183)), ((System.Byte)(59)));
			this.btnCancel.FocusColorWithoutMouse = System.Drawing.Color.FromArgb(((System.Byte)(152)), ((System.Byte)(184)), ((System.Byte)(233)));
			this.btnCancel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnCancel.ForeColor = System.Drawing.Color.Black;
			this.btnCancel.GradientStyle = MelroRen.ZaprButtons.ZpNormalButton.GradientStyles.Vertical;
			this.btnCancel.HoverBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(51)), ((System.Byte)(102)));
			this.btnCancel.HoverColorA = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(225)), ((System.Byte)(218)));
			this.btnCancel.HoverColorB = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(225)), ((System.Byte)(218)));
			this.btnCancel.ImageAligns = System.Drawing.ContentAlignment.MiddleCenter;
			this.btnCancel.ImageDisable = null;
			this.btnCancel.ImageFocus = null;
			this.btnCancel.ImageHover = null;
			this.btnCancel.ImageNormal = null;
			this.btnCancel.Location = new System.Drawing.Point(543, 12);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.NormalBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(51)), ((System.Byte)(102)));
			this.btnCancel.NormalColorA = System.Drawing.Color.White;
			this.btnCancel.NormalColorB = System.Drawing.Color.FromArgb(((System.Byte)(203)), ((System.Byte)(203)), ((System.Byte)(203)));
			this.btnCancel.Size = new System.Drawing.Size(65, 21);
			this.btnCancel.SmoothingQuality = MelroRen.ZaprButtons.ZpNormalButton.SmoothingQualities.AntiAlias;
			this.btnCancel.TabIndex = 112;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.TextAligns = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// pnlTitle
			// 
			this.pnlTitle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(241)), ((System.Byte)(241)), ((System.Byte)(241)));
			this.pnlTitle.Description = "";
			this.pnlTitle.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlTitle.ForeColor = System.Drawing.Color.Black;
			this.pnlTitle.HelpLink = "";
			this.pnlTitle.Location = new System.Drawing.Point(0, 0);
			this.pnlTitle.Name = "pnlTitle";
			this.pnlTitle.ShareInfo = "";
			this.pnlTitle.ShowLink = true;
			this.pnlTitle.Size = new System.Drawing.Size(608, 31);
			this.pnlTitle.TabIndex = 3;
			this.pnlTitle.TabStop = false;
			this.pnlTitle.TitleImageType = MelroRen.General.PanelTitle.IamgeType.Arrow;
			this.pnlTitle.TitleName = "Share";
			this.pnlTitle.ZaprURL = null;
			// 
			// AdvanceSharePanel
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.White;
			this.Controls.Add(this.pnlLinkPanel);
			this.Controls.Add(this.pnlAddContact);
			this.Controls.Add(this.pnlBottom);
			this.Controls.Add(this.pnlTitle);
			this.Name = "AdvanceSharePanel";
			this.Size = new System.Drawing.Size(608, 328);
			this.pnlBottom.ResumeLayout(false);
			this.pnlBottom.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
