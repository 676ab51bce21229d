using System;
using System.Drawing;
using System.Windows.Forms;
using MelroRen.General;
using MelroRen.ZaprPanels.LoginForm.SharePanel;

namespace MelroRen.RalvobexPanels.LoginForm
{
	public partial class LoginPanel : System.Windows.Forms.UserControl
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.TextBox tbxPassword;
		private System.Windows.Forms.TextBox tbxName;
		private System.Windows.Forms.Label lblName;
		private System.Windows.Forms.LinkLabel lklblRegister;
		private System.Windows.Forms.LinkLabel lklblTellMeMore;
		private System.Windows.Forms.LinkLabel lklblForgetPassword;
		private System.Windows.Forms.Label lblPassword;
		private DalveNia.ZpTreeView tvwSylelorTree;
		private MelroRen.RalvobexButtons.ZpImageButton btnLogin;
		private MelroRen.General.BorderPanel pnlUserName;
		private MelroRen.General.BorderPanel pnlPassword;
		private MelroRen.RalvobexCheckBox.ZpCheckBox chbxAutoSignIn;
		private MelroRen.RalvobexCheckBox.ZpCheckBox chbxSavePassword;
		private MelroRen.General.FlickerFreePanel pnlLogin;
		private System.Windows.Forms.PictureBox pctLogo;
		private MelroRen.General.FlickerFreePanel flickerFreePanel3;
		private MelroRen.General.FlickerFreePanel flickerFreePanel4;
		private MelroRen.General.FlickerFreePanel flickerFreePanel5;
		private MelroRen.General.FlickerFreePanel flickerFreePanel6;
		private MelroRen.General.FlickerFreePanel flickerFreePanel7;
		private MelroRen.General.FlickerFreePanel pnlUserFrm;
		private System.Windows.Forms.Label lblOwnerName;
		private System.Windows.Forms.PictureBox pictureBox4;
		private System.Windows.Forms.LinkLabel lklbSpace;
		private MelroRen.General.FlickerFreePanel pnlTabFrm;
		private MelroRen.General.FlickerFreePanel pnlContractFrm;
		private System.Windows.Forms.Label lblContact;
		private System.Windows.Forms.TextBox tbxContactName;
		private MelroRen.RalvobexButtons.ZpImageButton btnAddContact;
		private MelroRen.General.FlickerFreePanel pnlShareFrm;
		private MelroRen.RalvobexButtons.ZpImageButton btnShareEdit;
		private MelroRen.RalvobexButtons.ZpImageButton btnShareDelete;
		private MelroRen.RalvobexButtons.ZpImageButton btnShareCopyUrl;
		private System.Windows.Forms.PictureBox pictureBox8;
		private System.Windows.Forms.PictureBox pictureBox9;
		private MelroRen.RalvobexButtons.ZpImageButton btnShare;
		private System.Windows.Forms.Label lblShareFileCount;
		private System.Windows.Forms.PictureBox pictureBox12;
		private System.Windows.Forms.Label lblShareFolderCount;
		private System.Windows.Forms.PictureBox pictureBox11;
		private MelroRen.General.RalvobexListViews.SharingListView lvShares;
		private System.Windows.Forms.ColumnHeader chFileName;
		private System.Windows.Forms.ColumnHeader chSecure;
		private MelroRen.RalvobexButtons.ZpTabButton btnTabShare;
		private MelroRen.RalvobexButtons.ZpTabButton btnTabContact;
		private System.Windows.Forms.ImageList imgListForShare;
		private System.Windows.Forms.PictureBox pictureBox7;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private MelroRen.General.FlickerFreePanel flickerFreePanel2;
		private MelroRen.General.FlickerFreePanel flickerFreePanel13;
		private MelroRen.General.FlickerFreePanel flickerFreePanel12;
		private MelroRen.General.FlickerFreePanel flickerFreePanel14;
		private System.Windows.Forms.Label lblSharingTxt;
		private MelroRen.General.FlickerFreePanel flickerFreePanel15;
		private MelroRen.General.FlickerFreePanel flickerFreePanel16;
		private MelroRen.General.FlickerFreePanel flickerFreePanel17;
		private MelroRen.General.FlickerFreePanel flickerFreePanel18;
		private MelroRen.General.FlickerFreePanel flickerFreePanel19;
		private MelroRen.General.FlickerFreePanel flickerFreePanel20;
		private MelroRen.General.FlickerFreePanel flickerFreePanel21;
		private MelroRen.General.FlickerFreePanel pnlUserTop;
		private System.Windows.Forms.PictureBox pctPortraitFrm;
		private System.Windows.Forms.PictureBox pctPortrait;
		private MelroRen.General.FlickerFreePanel flickerFreePanel1;
		private MelroRen.General.FlickerFreePanel flickerFreePanel8;
		private MelroRen.General.FlickerFreePanel flickerFreePanel9;
		private MelroRen.General.FlickerFreePanel flickerFreePanel22;
		private System.Windows.Forms.ColumnHeader chDate;
		private System.Windows.Forms.ToolTip toolTip1;
		private MelroRen.RalvobexButtons.ZpTabButton btnTabStat;
		private MelroRen.General.FlickerFreePanel flickerFreePanel10;
		private MelroRen.General.FlickerFreePanel pnlStatFrm;
		public System.Windows.Forms.Label lblTotalOfflinePageView;
		public System.Windows.Forms.Label lblTotalDownload;
		public System.Windows.Forms.Label lblTotalPageView;
		public System.Windows.Forms.Label lblTodayDownload;
		public System.Windows.Forms.Label lblTodayPageView;
		public System.Windows.Forms.Label lblUpdateDateTime;
		private MelroRen.General.FlickerFreePanel pnlStatTop;
		private MelroRen.General.FlickerFreePanel flickerFreePanel11;
		private System.Windows.Forms.Label lblStatPanelName;
		private MelroRen.General.FlickerFreePanel pnlStatLastModify;
		private StatHeadPanel pnlStatTotalHead;
		private MelroRen.General.FlickerFreePanel pnlStatTotal;
		private MelroRen.General.FlickerFreePanel pnlStatToday;
		private StatHeadPanel pnlStatTodayHead;
		private MelroRen.General.FlickerFreePanel flickerFreePanel23;
		private MelroRen.General.FlickerFreePanel pnlMsgFrm;
		private MelroRen.General.FlickerFreePanel pnlMsgTotalFrm;
		private System.Windows.Forms.PictureBox pctxMsgTotal;
		private MelroRen.General.FlickerFreePanel pnlMsgDetailFrm;
		public System.Windows.Forms.LinkLabel lklbMsgTotal;
		public System.Windows.Forms.PictureBox pctxMsgIcon;
		public System.Windows.Forms.LinkLabel lklbMsgTitle;
		public MelroRen.RalvobexButtons.ZpImageButton btnMsgPrev;
		public MelroRen.RalvobexButtons.ZpImageButton btnMsgNext;
		private MelroRen.General.FlickerFreePanel flickerFreePanel24;
		private MelroRen.General.FlickerFreePanel flickerFreePanel25;
		private MelroRen.General.FlickerFreePanel pnlMsgScrollBtnFrm;
		private MelroRen.General.FlickerFreePanel flickerFreePanel26;
		private MelroRen.General.FlickerFreePanel pnlShareFrmEx;
		public MelroRen.ZaprPanels.LoginForm.SharePanel.SharePanel pnlShareInfo;
		private MelroRen.RalvobexButtons.ZpTabButton btnTabHot;
		private MelroRen.General.FlickerFreePanel pnlHotFrm;
		private MelroRen.General.FlickerFreePanel flickerFreePanel27;
		private System.Windows.Forms.WebBrowser webBrowser;

		protected override void Dispose(bool disposing)
		{
			Dispose_Language(disposing);
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new global::System.ComponentModel.Container();
            this.imgListForShare = new global::System.Windows.Forms.ImageList(this.components);
            this.tbxPassword = new global::System.Windows.Forms.TextBox();
            this.tbxName = new global::System.Windows.Forms.TextBox();
            this.lblName = new global::System.Windows.Forms.Label();
            this.lklblRegister = new global::System.Windows.Forms.LinkLabel();
            this.lklblTellMeMore = new global::System.Windows.Forms.LinkLabel();
            this.lklblForgetPassword = new global::System.Windows.Forms.LinkLabel();
            this.lblPassword = new global::System.Windows.Forms.Label();
            this.label2 = new global::System.Windows.Forms.Label();
            this.label3 = new global::System.Windows.Forms.Label();
            this.toolTip1 = new global::System.Windows.Forms.ToolTip(this.components);
            this.pnlUserFrm = new global::MelroRen.General.FlickerFreePanel(this.components);
            this.flickerFreePanel8 = new global::MelroRen.General.FlickerFreePanel(this.components);
            this.pnlHotFrm = new global::MelroRen.General.FlickerFreePanel(this.components);
            this.webBrowser = new global::System.Windows.Forms.WebBrowser();
            this.pnlShareFrmEx = new global::MelroRen.General.FlickerFreePanel(this.components);
            this.pnlShareInfo = new global::MelroRen.ZaprPanels.LoginForm.SharePanel.SharePanel();
            this.pnlStatFrm = new global::MelroRen.General.FlickerFreePanel(this.components);
            this.pnlStatToday = new global::MelroRen.General.FlickerFreePanel(this.components);
            this.lblTodayPageView = new global::System.Windows.Forms.Label();
            this.lblTodayDownload = new global::System.Windows.Forms.Label();
            this.pnlStatTodayHead = new global::MelroRen.RalvobexPanels.LoginForm.StatHeadPanel();
            this.flickerFreePanel23 = new global::MelroRen.General.FlickerFreePanel(this.components);
            this.pnlStatTotal = new global::MelroRen.General.FlickerFreePanel(this.components);
            this.lblTotalPageView = new global::System.Windows.Forms.Label();
            this.lblTotalDownload = new global::System.Windows.Forms.Label();
            this.lblTotalOfflinePageView = new global::System.Windows.Forms.Label();
            this.pnlStatTotalHead = new global::MelroRen.RalvobexPanels.LoginForm.StatHeadPanel();
            this.pnlStatLastModify = new global::MelroRen.General.FlickerFreePanel(this.components);
            this.lblUpdateDateTime = new global::System.Windows.Forms.Label();
            this.pnlStatTop = new global::MelroRen.General.FlickerFreePanel(this.components);
            this.flickerFreePanel11 = new global::MelroRen.General.FlickerFreePanel(this.components);
            this.lblStatPanelName = new global::System.Windows.Forms.Label();
            this.pnlContractFrm = new global::MelroRen.General.FlickerFreePanel(this.components);
            this.tvwSylelorTree = new global::DalveNia.ZpTreeView();
            this.flickerFreePanel18 = new global::MelroRen.General.FlickerFreePanel(this.components);
            this.flickerFreePanel20 = new global::MelroRen.General.FlickerFreePanel(this.components);
            this.tbxContactName = new global::System.Windows.Forms.TextBox();
            this.flickerFreePanel19 = new global::MelroRen.General.FlickerFreePanel(this.components);
            this.btnAddContact = new global::MelroRen.RalvobexButtons.ZpImageButton();
            this.flickerFreePanel21 = new global::MelroRen.General.FlickerFreePanel(this.components);
            this.lblContact = new global::System.Windows.Forms.Label();
            this.pnlShareFrm = new global::MelroRen.General.FlickerFreePanel(this.components);
            this.lvShares = new global::MelroRen.General.RalvobexListViews.SharingListView(this.components);
            this.chFileName = new System.Windows.Forms.ColumnHeader();
            this.chDate = new System.Windows.Forms.ColumnHeader();
            this.chSecure = new System.Windows.Forms.ColumnHeader();
            this.flickerFreePanel14 = new global::MelroRen.General.FlickerFreePanel(this.components);
            this.flickerFreePanel13 = new global::MelroRen.General.FlickerFreePanel(this.components);
            this.btnShareCopyUrl = new global::MelroRen.RalvobexButtons.ZpImageButton();
            this.flickerFreePanel17 = new global::MelroRen.General.FlickerFreePanel(this.components);
            this.btnShareDelete = new global::MelroRen.RalvobexButtons.ZpImageButton();
            this.flickerFreePanel16 = new global::MelroRen.General.FlickerFreePanel(this.components);
            this.btnShareEdit = new global::MelroRen.RalvobexButtons.ZpImageButton();
            this.pictureBox7 = new global::System.Windows.Forms.PictureBox();
            this.flickerFreePanel2 = new global::MelroRen.General.FlickerFreePanel(this.components);
            this.flickerFreePanel12 = new global::MelroRen.General.FlickerFreePanel(this.components);
            this.lblShareFileCount = new global::System.Windows.Forms.Label();
            this.pictureBox12 = new global::System.Windows.Forms.PictureBox();
            this.lblShareFolderCount = new global::System.Windows.Forms.Label();
            this.pictureBox11 = new global::System.Windows.Forms.PictureBox();
            this.lblSharingTxt = new global::System.Windows.Forms.Label();
            this.pictureBox9 = new global::System.Windows.Forms.PictureBox();
            this.flickerFreePanel15 = new global::MelroRen.General.FlickerFreePanel(this.components);
            this.btnShare = new global::MelroRen.RalvobexButtons.ZpImageButton();
            this.pictureBox8 = new global::System.Windows.Forms.PictureBox();
            this.pnlTabFrm = new global::MelroRen.General.FlickerFreePanel(this.components);
            this.btnTabHot = new global::MelroRen.RalvobexButtons.ZpTabButton(this.components);
            this.flickerFreePanel27 = new global::MelroRen.General.FlickerFreePanel(this.components);
            this.btnTabStat = new global::MelroRen.RalvobexButtons.ZpTabButton(this.components);
            this.flickerFreePanel10 = new global::MelroRen.General.FlickerFreePanel(this.components);
            this.btnTabContact = new global::MelroRen.RalvobexButtons.ZpTabButton(this.components);
            this.flickerFreePanel22 = new global::MelroRen.General.FlickerFreePanel(this.components);
            this.btnTabShare = new global::MelroRen.RalvobexButtons.ZpTabButton(this.components);
            this.flickerFreePanel9 = new global::MelroRen.General.FlickerFreePanel(this.components);
            this.flickerFreePanel26 = new global::MelroRen.General.FlickerFreePanel(this.components);
            this.pnlMsgFrm = new global::MelroRen.General.FlickerFreePanel(this.components);
            this.pnlMsgDetailFrm = new global::MelroRen.General.FlickerFreePanel(this.components);
            this.lklbMsgTitle = new global::System.Windows.Forms.LinkLabel();
            this.flickerFreePanel25 = new global::MelroRen.General.FlickerFreePanel(this.components);
            this.pctxMsgIcon = new global::System.Windows.Forms.PictureBox();
            this.pnlMsgTotalFrm = new global::MelroRen.General.FlickerFreePanel(this.components);
            this.lklbMsgTotal = new global::System.Windows.Forms.LinkLabel();
            this.pnlMsgScrollBtnFrm = new global::MelroRen.General.FlickerFreePanel(this.components);
            this.btnMsgPrev = new global::MelroRen.RalvobexButtons.ZpImageButton();
            this.btnMsgNext = new global::MelroRen.RalvobexButtons.ZpImageButton();
            this.flickerFreePanel24 = new global::MelroRen.General.FlickerFreePanel(this.components);
            this.pctxMsgTotal = new global::System.Windows.Forms.PictureBox();
            this.pnlUserTop = new global::MelroRen.General.FlickerFreePanel(this.components);
            this.flickerFreePanel1 = new global::MelroRen.General.FlickerFreePanel(this.components);
            this.lklbSpace = new global::System.Windows.Forms.LinkLabel();
            this.pictureBox4 = new global::System.Windows.Forms.PictureBox();
            this.lblOwnerName = new global::System.Windows.Forms.Label();
            this.pctPortrait = new global::System.Windows.Forms.PictureBox();
            this.pctPortraitFrm = new global::System.Windows.Forms.PictureBox();
            this.pnlLogin = new global::MelroRen.General.FlickerFreePanel(this.components);
            this.flickerFreePanel7 = new global::MelroRen.General.FlickerFreePanel(this.components);
            this.flickerFreePanel6 = new global::MelroRen.General.FlickerFreePanel(this.components);
            this.btnLogin = new global::MelroRen.RalvobexButtons.ZpImageButton();
            this.flickerFreePanel5 = new global::MelroRen.General.FlickerFreePanel(this.components);
            this.chbxSavePassword = new global::MelroRen.RalvobexCheckBox.ZpCheckBox();
            this.chbxAutoSignIn = new global::MelroRen.RalvobexCheckBox.ZpCheckBox();
            this.flickerFreePanel4 = new global::MelroRen.General.FlickerFreePanel(this.components);
            this.pnlPassword = new global::MelroRen.General.BorderPanel(this.components);
            this.flickerFreePanel3 = new global::MelroRen.General.FlickerFreePanel(this.components);
            this.pnlUserName = new global::MelroRen.General.BorderPanel(this.components);
            this.pctLogo = new System.Windows.Forms.PictureBox();
            global::System.Windows.Forms.ImageList imgListTabShare = new global::System.Windows.Forms.ImageList(this.components);
            global::System.Windows.Forms.ImageList imgListTabContact = new global::System.Windows.Forms.ImageList(this.components);
            global::System.Windows.Forms.ImageList imgListTabStat = new global::System.Windows.Forms.ImageList(this.components);
            global::System.Windows.Forms.ImageList imgListTabHot = new global::System.Windows.Forms.ImageList(this.components);
            this.pnlUserFrm.SuspendLayout();
            this.flickerFreePanel8.SuspendLayout();
            this.pnlHotFrm.SuspendLayout();
            this.pnlShareFrmEx.SuspendLayout();
            this.pnlStatFrm.SuspendLayout();
            this.pnlStatToday.SuspendLayout();
            this.pnlStatTotal.SuspendLayout();
            this.pnlStatLastModify.SuspendLayout();
            this.pnlStatTop.SuspendLayout();
            this.flickerFreePanel11.SuspendLayout();
            this.pnlContractFrm.SuspendLayout();
            this.flickerFreePanel18.SuspendLayout();
            this.flickerFreePanel20.SuspendLayout();
            this.flickerFreePanel19.SuspendLayout();
            this.flickerFreePanel21.SuspendLayout();
            this.pnlShareFrm.SuspendLayout();
            this.flickerFreePanel13.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox7)).BeginInit();
            this.flickerFreePanel2.SuspendLayout();
            this.flickerFreePanel12.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox9)).BeginInit();
            this.flickerFreePanel15.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox8)).BeginInit();
            this.pnlTabFrm.SuspendLayout();
            this.pnlMsgFrm.SuspendLayout();
            this.pnlMsgDetailFrm.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pctxMsgIcon)).BeginInit();
            this.pnlMsgTotalFrm.SuspendLayout();
            this.pnlMsgScrollBtnFrm.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pctxMsgTotal)).BeginInit();
            this.pnlUserTop.SuspendLayout();
            this.flickerFreePanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pctPortrait)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pctPortraitFrm)).BeginInit();
            this.pnlLogin.SuspendLayout();
            this.flickerFreePanel7.SuspendLayout();
            this.flickerFreePanel6.SuspendLayout();
            this.flickerFreePanel5.SuspendLayout();
            this.flickerFreePanel4.SuspendLayout();
            this.pnlPassword.SuspendLayout();
            this.flickerFreePanel3.SuspendLayout();
            this.pnlUserName.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pctLogo)).BeginInit();
            this.SuspendLayout();
            // 
            // imgListTabShare
            // 
            imgListTabShare.ColorDepth = global::System.Windows.Forms.ColorDepth.Depth24Bit;
            imgListTabShare.ImageSize = new global::System.Drawing.Size(50, 48);
            imgListTabShare.TransparentColor = global::System.Drawing.Color.Transparent;
            // 
            // imgListTabContact
            // 
            imgListTabContact.ColorDepth = global::System.Windows.Forms.ColorDepth.Depth24Bit;
            imgListTabContact.ImageSize = new global::System.Drawing.Size(50, 48);
            imgListTabContact.TransparentColor = global::System.Drawing.Color.Transparent;
            // 
            // imgListTabStat
            // 
            imgListTabStat.ColorDepth = global::System.Windows.Forms.ColorDepth.Depth24Bit;
            imgListTabStat.ImageSize = new global::System.Drawing.Size(50, 48);
            imgListTabStat.TransparentColor = global::System.Drawing.Color.Transparent;
            // 
            // imgListTabHot
            // 
            imgListTabHot.ColorDepth = global::System.Windows.Forms.ColorDepth.Depth24Bit;
            imgListTabHot.ImageSize = new global::System.Drawing.Size(50, 48);
            imgListTabHot.TransparentColor = global::System.Drawing.Color.Transparent;
            // 
            // imgListForShare
            // 
            this.imgListForShare.ColorDepth = global::System.Windows.Forms.ColorDepth.Depth24Bit;
            this.imgListForShare.ImageSize = new global::System.Drawing.Size(16, 16);
            this.imgListForShare.TransparentColor = global::System.Drawing.Color.Transparent;
            // 
            // tbxPassword
            // 
            this.tbxPassword.BackColor = global::System.Drawing.Color.White;
            this.tbxPassword.BorderStyle = global::System.Windows.Forms.BorderStyle.None;
            this.tbxPassword.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.tbxPassword.Font = new global::System.Drawing.Font("Tahoma", 8.25F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbxPassword.ForeColor = global::System.Drawing.Color.Black;
            this.tbxPassword.Location = new global::System.Drawing.Point(3, 3);
            this.tbxPassword.MaxLength = 20;
            this.tbxPassword.Name = "tbxPassword";
            this.tbxPassword.PasswordChar = '*';
            this.tbxPassword.Size = new global::System.Drawing.Size(214, 14);
            this.tbxPassword.TabIndex = 0;
            // 
            // tbxName
            // 
            this.tbxName.BackColor = global::System.Drawing.Color.White;
            this.tbxName.BorderStyle = global::System.Windows.Forms.BorderStyle.None;
            this.tbxName.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.tbxName.Font = new global::System.Drawing.Font("Tahoma", 8.25F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbxName.ForeColor = global::System.Drawing.Color.Black;
            this.tbxName.Location = new global::System.Drawing.Point(3, 3);
            this.tbxName.MaxLength = 16;
            this.tbxName.Name = "tbxName";
            this.tbxName.Size = new global::System.Drawing.Size(214, 14);
            this.tbxName.TabIndex = 0;
            // 
            // lblName
            // 
            this.lblName.BackColor = global::System.Drawing.Color.Transparent;
            this.lblName.Dock = global::System.Windows.Forms.DockStyle.Top;
            this.lblName.Font = new global::System.Drawing.Font("Tahoma", 9F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblName.ForeColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(86)))), ((int)(((byte)(86)))), ((int)(((byte)(86)))));
            this.lblName.Location = new global::System.Drawing.Point(0, 115);
            this.lblName.Name = "lblName";
            this.lblName.Padding = new global::System.Windows.Forms.Padding(40, 3, 6, 3);
            this.lblName.Size = new global::System.Drawing.Size(300, 20);
            this.lblName.TabIndex = 0;
            this.lblName.Text = "&Username:";
            this.lblName.TextAlign = global::System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lklblRegister
            // 
            this.lklblRegister.ActiveLinkColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(112)))), ((int)(((byte)(112)))), ((int)(((byte)(112)))));
            this.lklblRegister.AutoSize = true;
            this.lklblRegister.BackColor = global::System.Drawing.Color.Transparent;
            this.lklblRegister.Font = new global::System.Drawing.Font("Tahoma", 12F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lklblRegister.ForeColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(112)))), ((int)(((byte)(112)))), ((int)(((byte)(112)))));
            this.lklblRegister.LinkBehavior = global::System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.lklblRegister.LinkColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(112)))), ((int)(((byte)(112)))), ((int)(((byte)(112)))));
            this.lklblRegister.LinkVisited = true;
            this.lklblRegister.Location = new global::System.Drawing.Point(40, 45);
            this.lklblRegister.Name = "lklblRegister";
            this.lklblRegister.Size = new global::System.Drawing.Size(131, 14);
            this.lklblRegister.TabIndex = 8;
            this.lklblRegister.TabStop = true;
            this.lklblRegister.Text = "-Register new account";
            this.lklblRegister.VisitedLinkColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(112)))), ((int)(((byte)(112)))), ((int)(((byte)(112)))));
            this.lklblRegister.LinkClicked += new global::System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lklblRegister_LinkClicked);
            // 
            // lklblTellMeMore
            // 
            this.lklblTellMeMore.ActiveLinkColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(112)))), ((int)(((byte)(112)))), ((int)(((byte)(112)))));
            this.lklblTellMeMore.AutoSize = true;
            this.lklblTellMeMore.BackColor = global::System.Drawing.Color.Transparent;
            this.lklblTellMeMore.Font = new global::System.Drawing.Font("Tahoma", 12F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lklblTellMeMore.ForeColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(112)))), ((int)(((byte)(112)))), ((int)(((byte)(112)))));
            this.lklblTellMeMore.LinkBehavior = global::System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.lklblTellMeMore.LinkColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(112)))), ((int)(((byte)(112)))), ((int)(((byte)(112)))));
            this.lklblTellMeMore.LinkVisited = true;
            this.lklblTellMeMore.Location = new global::System.Drawing.Point(40, 65);
            this.lklblTellMeMore.Name = "lklblTellMeMore";
            this.lklblTellMeMore.Size = new global::System.Drawing.Size(147, 14);
            this.lklblTellMeMore.TabIndex = 9;
            this.lklblTellMeMore.TabStop = true;
            this.lklblTellMeMore.Text = "-Tell me more about Ralvobex";
            this.lklblTellMeMore.VisitedLinkColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(112)))), ((int)(((byte)(112)))), ((int)(((byte)(112)))));
            this.lklblTellMeMore.LinkClicked += new global::System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lklblTellMeMore_LinkClicked);
            // 
            // lklblForgetPassword
            // 
            this.lklblForgetPassword.ActiveLinkColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(112)))), ((int)(((byte)(112)))), ((int)(((byte)(112)))));
            this.lklblForgetPassword.AutoSize = true;
            this.lklblForgetPassword.BackColor = global::System.Drawing.Color.Transparent;
            this.lklblForgetPassword.Font = new global::System.Drawing.Font("Tahoma", 12F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lklblForgetPassword.ForeColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(112)))), ((int)(((byte)(112)))), ((int)(((byte)(112)))));
            this.lklblForgetPassword.LinkBehavior = global::System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.lklblForgetPassword.LinkColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(112)))), ((int)(((byte)(112)))), ((int)(((byte)(112)))));
            this.lklblForgetPassword.LinkVisited = true;
            this.lklblForgetPassword.Location = new global::System.Drawing.Point(40, 25);
            this.lklblForgetPassword.Name = "lklblForgetPassword";
            this.lklblForgetPassword.Size = new global::System.Drawing.Size(102, 14);
            this.lklblForgetPassword.TabIndex = 7;
            this.lklblForgetPassword.TabStop = true;
            this.lklblForgetPassword.Text = "-Forgot password";
            this.lklblForgetPassword.VisitedLinkColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(112)))), ((int)(((byte)(112)))), ((int)(((byte)(112)))));
            this.lklblForgetPassword.LinkClicked += new global::System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lklblForgetPassword_LinkClicked);
            // 
            // lblPassword
            // 
            this.lblPassword.BackColor = global::System.Drawing.Color.Transparent;
            this.lblPassword.Dock = global::System.Windows.Forms.DockStyle.Top;
            this.lblPassword.Font = new global::System.Drawing.Font("Tahoma", 9F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPassword.ForeColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(86)))), ((int)(((byte)(86)))), ((int)(((byte)(86)))));
            this.lblPassword.Location = new global::System.Drawing.Point(0, 155);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Padding = new global::System.Windows.Forms.Padding(40, 3, 6, 3);
            this.lblPassword.Size = new global::System.Drawing.Size(300, 20);
            this.lblPassword.TabIndex = 2;
            this.lblPassword.Text = "&Password:";
            this.lblPassword.TextAlign = global::System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Dock = global::System.Windows.Forms.DockStyle.Left;
            this.label2.Font = new global::System.Drawing.Font("Arial", 12F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Pixel);
            this.label2.Location = new global::System.Drawing.Point(19, 0);
            this.label2.Name = "label2";
            this.label2.Size = new global::System.Drawing.Size(14, 15);
            this.label2.TabIndex = 1;
            this.label2.Text = "0";
            this.label2.TextAlign = global::System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Dock = global::System.Windows.Forms.DockStyle.Left;
            this.label3.Font = new global::System.Drawing.Font("Arial", 12F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Pixel);
            this.label3.Location = new global::System.Drawing.Point(52, 0);
            this.label3.Name = "label3";
            this.label3.Size = new global::System.Drawing.Size(14, 15);
            this.label3.TabIndex = 3;
            this.label3.Text = "0";
            this.label3.TextAlign = global::System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pnlUserFrm
            // 
            this.pnlUserFrm.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.pnlUserFrm.Controls.Add(this.flickerFreePanel8);
            this.pnlUserFrm.Controls.Add(this.flickerFreePanel9);
            this.pnlUserFrm.Controls.Add(this.flickerFreePanel26);
            this.pnlUserFrm.Controls.Add(this.pnlMsgFrm);
            this.pnlUserFrm.Controls.Add(this.pnlUserTop);
            this.pnlUserFrm.Dock = global::System.Windows.Forms.DockStyle.Left;
            this.pnlUserFrm.Location = new global::System.Drawing.Point(300, 0);
            this.pnlUserFrm.Name = "pnlUserFrm";
            this.pnlUserFrm.Size = new global::System.Drawing.Size(300, 529);
            this.pnlUserFrm.TabIndex = 5;
            // 
            // flickerFreePanel8
            // 
            this.flickerFreePanel8.BackColor = global::System.Drawing.Color.White;
            this.flickerFreePanel8.BorderColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(93)))), ((int)(((byte)(118)))), ((int)(((byte)(123)))));
            this.flickerFreePanel8.Controls.Add(this.pnlHotFrm);
            this.flickerFreePanel8.Controls.Add(this.pnlShareFrmEx);
            this.flickerFreePanel8.Controls.Add(this.pnlStatFrm);
            this.flickerFreePanel8.Controls.Add(this.pnlContractFrm);
            this.flickerFreePanel8.Controls.Add(this.pnlShareFrm);
            this.flickerFreePanel8.Controls.Add(this.pnlTabFrm);
            this.flickerFreePanel8.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.flickerFreePanel8.Location = new global::System.Drawing.Point(0, 89);
            this.flickerFreePanel8.Name = "flickerFreePanel8";
            this.flickerFreePanel8.Size = new global::System.Drawing.Size(300, 361);
            this.flickerFreePanel8.TabIndex = 7;
            // 
            // pnlHotFrm
            // 
            this.pnlHotFrm.BorderColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(130)))), ((int)(((byte)(130)))));
            this.pnlHotFrm.BorderMode = global::MelroRen.General.FlickerFreePanelBorderMode.All;
            this.pnlHotFrm.Controls.Add(this.webBrowser);
            this.pnlHotFrm.Location = new global::System.Drawing.Point(61, 126);
            this.pnlHotFrm.Name = "pnlHotFrm";
            this.pnlHotFrm.Padding = new global::System.Windows.Forms.Padding(1);
            this.pnlHotFrm.Size = new global::System.Drawing.Size(227, 100);
            this.pnlHotFrm.TabIndex = 8;
            // 
            // webBrowser
            // 
            this.webBrowser.AllowWebBrowserDrop = false;
            this.webBrowser.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.webBrowser.IsWebBrowserContextMenuEnabled = false;
            this.webBrowser.Location = new global::System.Drawing.Point(1, 1);
            this.webBrowser.MinimumSize = new global::System.Drawing.Size(20, 20);
            this.webBrowser.Name = "webBrowser";
            this.webBrowser.Size = new global::System.Drawing.Size(225, 98);
            this.webBrowser.TabIndex = 0;
            this.webBrowser.Url = new global::System.Uri("", global::System.UriKind.Relative);
            this.webBrowser.WebBrowserShortcutsEnabled = false;
            this.webBrowser.Navigating += new global::System.Windows.Forms.WebBrowserNavigatingEventHandler(this.webBrowser_Navigating);
            // 
            // pnlShareFrmEx
            // 
            this.pnlShareFrmEx.BorderColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(130)))), ((int)(((byte)(130)))));
            this.pnlShareFrmEx.BorderMode = global::MelroRen.General.FlickerFreePanelBorderMode.All;
            this.pnlShareFrmEx.Controls.Add(this.pnlShareInfo);
            this.pnlShareFrmEx.Location = new global::System.Drawing.Point(168, 6);
            this.pnlShareFrmEx.Name = "pnlShareFrmEx";
            this.pnlShareFrmEx.Padding = new global::System.Windows.Forms.Padding(2);
            this.pnlShareFrmEx.Size = new global::System.Drawing.Size(122, 100);
            this.pnlShareFrmEx.TabIndex = 7;
            // 
            // pnlShareInfo
            // 
            this.pnlShareInfo.BackColor = global::System.Drawing.Color.White;
            this.pnlShareInfo.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.pnlShareInfo.Location = new global::System.Drawing.Point(2, 2);
            this.pnlShareInfo.Name = "pnlShareInfo";
            this.pnlShareInfo.Size = new global::System.Drawing.Size(118, 96);
            this.pnlShareInfo.TabIndex = 0;
            // 
            // pnlStatFrm
            // 
            this.pnlStatFrm.BorderColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(130)))), ((int)(((byte)(130)))));
            this.pnlStatFrm.BorderMode = global::MelroRen.General.FlickerFreePanelBorderMode.All;
            this.pnlStatFrm.Controls.Add(this.pnlStatToday);
            this.pnlStatFrm.Controls.Add(this.pnlStatTodayHead);
            this.pnlStatFrm.Controls.Add(this.flickerFreePanel23);
            this.pnlStatFrm.Controls.Add(this.pnlStatTotal);
            this.pnlStatFrm.Controls.Add(this.pnlStatTotalHead);
            this.pnlStatFrm.Controls.Add(this.pnlStatLastModify);
            this.pnlStatFrm.Controls.Add(this.pnlStatTop);
            this.pnlStatFrm.Location = new global::System.Drawing.Point(60, 315);
            this.pnlStatFrm.Name = "pnlStatFrm";
            this.pnlStatFrm.Padding = new global::System.Windows.Forms.Padding(10, 10, 10, 5);
            this.pnlStatFrm.Size = new global::System.Drawing.Size(230, 40);
            this.pnlStatFrm.TabIndex = 6;
            // 
            // pnlStatToday
            // 
            this.pnlStatToday.BorderColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(115)))), ((int)(((byte)(159)))), ((int)(((byte)(144)))));
            this.pnlStatToday.BorderMode = global::MelroRen.General.FlickerFreePanelBorderMode.All;
            this.pnlStatToday.Controls.Add(this.lblTodayPageView);
            this.pnlStatToday.Controls.Add(this.lblTodayDownload);
            this.pnlStatToday.Dock = global::System.Windows.Forms.DockStyle.Top;
            this.pnlStatToday.Location = new global::System.Drawing.Point(10, 170);
            this.pnlStatToday.Name = "pnlStatToday";
            this.pnlStatToday.Padding = new global::System.Windows.Forms.Padding(1);
            this.pnlStatToday.Size = new global::System.Drawing.Size(210, 53);
            this.pnlStatToday.TabIndex = 11;
            // 
            // lblTodayPageView
            // 
            this.lblTodayPageView.AutoSize = true;
            this.lblTodayPageView.Location = new global::System.Drawing.Point(5, 9);
            this.lblTodayPageView.Name = "lblTodayPageView";
            this.lblTodayPageView.Size = new global::System.Drawing.Size(89, 12);
            this.lblTodayPageView.TabIndex = 3;
            this.lblTodayPageView.Text = "Online PV: xxx";
            // 
            // lblTodayDownload
            // 
            this.lblTodayDownload.AutoSize = true;
            this.lblTodayDownload.Location = new global::System.Drawing.Point(4, 31);
            this.lblTodayDownload.Name = "lblTodayDownload";
            this.lblTodayDownload.Size = new global::System.Drawing.Size(77, 12);
            this.lblTodayDownload.TabIndex = 4;
            this.lblTodayDownload.Text = "Download: nn";
            // 
            // pnlStatTodayHead
            // 
            this.pnlStatTodayHead.BackColor = global::System.Drawing.Color.Transparent;
            this.pnlStatTodayHead.Dock = global::System.Windows.Forms.DockStyle.Top;
            this.pnlStatTodayHead.Icon = global::MelroRen.Images_A.StatIconToday;
            this.pnlStatTodayHead.Location = new global::System.Drawing.Point(10, 146);
            this.pnlStatTodayHead.Name = "pnlStatTodayHead";
            this.pnlStatTodayHead.Size = new global::System.Drawing.Size(210, 24);
            this.pnlStatTodayHead.TabIndex = 10;
            this.pnlStatTodayHead.Title = "Today";
            // 
            // flickerFreePanel23
            // 
            this.flickerFreePanel23.Dock = global::System.Windows.Forms.DockStyle.Top;
            this.flickerFreePanel23.Location = new global::System.Drawing.Point(10, 143);
            this.flickerFreePanel23.Name = "flickerFreePanel23";
            this.flickerFreePanel23.Size = new global::System.Drawing.Size(210, 3);
            this.flickerFreePanel23.TabIndex = 12;
            // 
            // pnlStatTotal
            // 
            this.pnlStatTotal.BorderColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(115)))), ((int)(((byte)(159)))), ((int)(((byte)(144)))));
            this.pnlStatTotal.BorderMode = global::MelroRen.General.FlickerFreePanelBorderMode.All;
            this.pnlStatTotal.Controls.Add(this.lblTotalPageView);
            this.pnlStatTotal.Controls.Add(this.lblTotalDownload);
            this.pnlStatTotal.Controls.Add(this.lblTotalOfflinePageView);
            this.pnlStatTotal.Dock = global::System.Windows.Forms.DockStyle.Top;
            this.pnlStatTotal.Location = new global::System.Drawing.Point(10, 80);
            this.pnlStatTotal.Name = "pnlStatTotal";
            this.pnlStatTotal.Padding = new global::System.Windows.Forms.Padding(1);
            this.pnlStatTotal.Size = new global::System.Drawing.Size(210, 63);
            this.pnlStatTotal.TabIndex = 9;
            // 
            // lblTotalPageView
            // 
            this.lblTotalPageView.AutoSize = true;
            this.lblTotalPageView.Location = new global::System.Drawing.Point(4, 3);
            this.lblTotalPageView.Name = "lblTotalPageView";
            this.lblTotalPageView.Size = new global::System.Drawing.Size(89, 12);
            this.lblTotalPageView.TabIndex = 0;
            this.lblTotalPageView.Text = "Online PV: xxx";
            // 
            // lblTotalDownload
            // 
            this.lblTotalDownload.AutoSize = true;
            this.lblTotalDownload.Location = new global::System.Drawing.Point(4, 22);
            this.lblTotalDownload.Name = "lblTotalDownload";
            this.lblTotalDownload.Size = new global::System.Drawing.Size(83, 12);
            this.lblTotalDownload.TabIndex = 1;
            this.lblTotalDownload.Text = "Download: xxx";
            // 
            // lblTotalOfflinePageView
            // 
            this.lblTotalOfflinePageView.AutoSize = true;
            this.lblTotalOfflinePageView.Location = new global::System.Drawing.Point(5, 41);
            this.lblTotalOfflinePageView.Name = "lblTotalOfflinePageView";
            this.lblTotalOfflinePageView.Size = new global::System.Drawing.Size(185, 12);
            this.lblTotalOfflinePageView.TabIndex = 2;
            this.lblTotalOfflinePageView.Text = "Visits since last offline: xxx";
            // 
            // pnlStatTotalHead
            // 
            this.pnlStatTotalHead.BackColor = global::System.Drawing.Color.Transparent;
            this.pnlStatTotalHead.Dock = global::System.Windows.Forms.DockStyle.Top;
            this.pnlStatTotalHead.Icon = global::MelroRen.Images_A.StatIconTotal;
            this.pnlStatTotalHead.Location = new global::System.Drawing.Point(10, 56);
            this.pnlStatTotalHead.Name = "pnlStatTotalHead";
            this.pnlStatTotalHead.Size = new global::System.Drawing.Size(210, 24);
            this.pnlStatTotalHead.TabIndex = 8;
            this.pnlStatTotalHead.Title = "Overview";
            this.pnlStatTotalHead.Load += new global::System.EventHandler(this.pnlStatTotalHead_Load);
            // 
            // pnlStatLastModify
            // 
            this.pnlStatLastModify.Controls.Add(this.lblUpdateDateTime);
            this.pnlStatLastModify.Dock = global::System.Windows.Forms.DockStyle.Top;
            this.pnlStatLastModify.Location = new global::System.Drawing.Point(10, 32);
            this.pnlStatLastModify.Name = "pnlStatLastModify";
            this.pnlStatLastModify.Padding = new global::System.Windows.Forms.Padding(1);
            this.pnlStatLastModify.Size = new global::System.Drawing.Size(210, 24);
            this.pnlStatLastModify.TabIndex = 7;
            // 
            // lblUpdateDateTime
            // 
            this.lblUpdateDateTime.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.lblUpdateDateTime.Location = new global::System.Drawing.Point(1, 1);
            this.lblUpdateDateTime.Name = "lblUpdateDateTime";
            this.lblUpdateDateTime.Size = new global::System.Drawing.Size(208, 22);
            this.lblUpdateDateTime.TabIndex = 5;
            this.lblUpdateDateTime.Text = "Statistics at YYYY-MM-DD HH:mm:ss";
            this.lblUpdateDateTime.TextAlign = global::System.Drawing.ContentAlignment.MiddleRight;
            // 
            // pnlStatTop
            // 
            this.pnlStatTop.BorderColor = global::System.Drawing.Color.Black;
            this.pnlStatTop.BorderMode = global::MelroRen.General.FlickerFreePanelBorderMode.Bottom;
            this.pnlStatTop.Controls.Add(this.flickerFreePanel11);
            this.pnlStatTop.Dock = global::System.Windows.Forms.DockStyle.Top;
            this.pnlStatTop.Location = new global::System.Drawing.Point(10, 10);
            this.pnlStatTop.Name = "pnlStatTop";
            this.pnlStatTop.Padding = new global::System.Windows.Forms.Padding(0, 0, 0, 1);
            this.pnlStatTop.Size = new global::System.Drawing.Size(210, 22);
            this.pnlStatTop.TabIndex = 6;
            // 
            // flickerFreePanel11
            // 
            this.flickerFreePanel11.BackgroundImage = global::MelroRen.Images_A.StatLabelBg;
            this.flickerFreePanel11.BackgroundImageLayout = global::System.Windows.Forms.ImageLayout.Zoom;
            this.flickerFreePanel11.Controls.Add(this.lblStatPanelName);
            this.flickerFreePanel11.Dock = global::System.Windows.Forms.DockStyle.Left;
            this.flickerFreePanel11.Location = new global::System.Drawing.Point(0, 0);
            this.flickerFreePanel11.Name = "flickerFreePanel11";
            this.flickerFreePanel11.Size = new global::System.Drawing.Size(114, 21);
            this.flickerFreePanel11.TabIndex = 0;
            // 
            // lblStatPanelName
            // 
            this.lblStatPanelName.BackColor = global::System.Drawing.Color.Transparent;
            this.lblStatPanelName.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.lblStatPanelName.Location = new global::System.Drawing.Point(0, 0);
            this.lblStatPanelName.Name = "lblStatPanelName";
            this.lblStatPanelName.Size = new global::System.Drawing.Size(114, 21);
            this.lblStatPanelName.TabIndex = 0;
            this.lblStatPanelName.Text = "Statistics";
            this.lblStatPanelName.TextAlign = global::System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pnlContractFrm
            // 
            this.pnlContractFrm.BackColor = global::System.Drawing.Color.White;
            this.pnlContractFrm.BorderColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(130)))), ((int)(((byte)(130)))));
            this.pnlContractFrm.BorderMode = global::MelroRen.General.FlickerFreePanelBorderMode.All;
            this.pnlContractFrm.Controls.Add(this.tvwSylelorTree);
            this.pnlContractFrm.Controls.Add(this.flickerFreePanel18);
            this.pnlContractFrm.Controls.Add(this.flickerFreePanel21);
            this.pnlContractFrm.Location = new global::System.Drawing.Point(60, 248);
            this.pnlContractFrm.Name = "pnlContractFrm";
            this.pnlContractFrm.Padding = new global::System.Windows.Forms.Padding(10, 13, 7, 5);
            this.pnlContractFrm.Size = new global::System.Drawing.Size(231, 61);
            this.pnlContractFrm.TabIndex = 4;
            // 
            // tvwSylelorTree
            // 
            this.tvwSylelorTree.AllowDrop = true;
            this.tvwSylelorTree.BackColor = global::System.Drawing.Color.White;
            this.tvwSylelorTree.BorderStyle = global::System.Windows.Forms.BorderStyle.None;
            this.tvwSylelorTree.Cursor = global::System.Windows.Forms.Cursors.Default;
            this.tvwSylelorTree.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.tvwSylelorTree.DragCursor = global::System.Windows.Forms.Cursors.IBeam;
            this.tvwSylelorTree.DragCursorType = global::DalveNia.DragCursorType.CursorXP;
            this.tvwSylelorTree.DragImageIndex = 0;
            this.tvwSylelorTree.DragMode = global::System.Windows.Forms.DragDropEffects.Move;
            this.tvwSylelorTree.DragNodeFont = new global::System.Drawing.Font("Microsoft Sans Serif", 8.25F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tvwSylelorTree.DragNodeOpacity = 0.3;
            this.tvwSylelorTree.DragOverNodeBackColor = global::System.Drawing.Color.DodgerBlue;
            this.tvwSylelorTree.DragOverNodeForeColor = global::System.Drawing.Color.Transparent;
            this.tvwSylelorTree.Font = new global::System.Drawing.Font("Tahoma", 12F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.tvwSylelorTree.ForeColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(86)))), ((int)(((byte)(86)))), ((int)(((byte)(86)))));
            this.tvwSylelorTree.ItemHeight = 20;
            this.tvwSylelorTree.Location = new global::System.Drawing.Point(10, 53);
            this.tvwSylelorTree.Name = "tvwSylelorTree";
            this.tvwSylelorTree.ShowLines = false;
            this.tvwSylelorTree.ShowNodeToolTips = true;
            this.tvwSylelorTree.Size = new global::System.Drawing.Size(214, 3);
            this.tvwSylelorTree.TabIndex = 1;
            // 
            // flickerFreePanel18
            // 
            this.flickerFreePanel18.Controls.Add(this.flickerFreePanel20);
            this.flickerFreePanel18.Controls.Add(this.flickerFreePanel19);
            this.flickerFreePanel18.Dock = global::System.Windows.Forms.DockStyle.Top;
            this.flickerFreePanel18.Location = new global::System.Drawing.Point(10, 30);
            this.flickerFreePanel18.Name = "flickerFreePanel18";
            this.flickerFreePanel18.Size = new global::System.Drawing.Size(214, 23);
            this.flickerFreePanel18.TabIndex = 3;
            this.flickerFreePanel18.Leave += new global::System.EventHandler(this.flickerFreePanel18_Leave);
            // 
            // flickerFreePanel20
            // 
            this.flickerFreePanel20.BorderColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(130)))), ((int)(((byte)(130)))));
            this.flickerFreePanel20.BorderMode = global::MelroRen.General.FlickerFreePanelBorderMode.All;
            this.flickerFreePanel20.Controls.Add(this.tbxContactName);
            this.flickerFreePanel20.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.flickerFreePanel20.Location = new global::System.Drawing.Point(0, 0);
            this.flickerFreePanel20.Name = "flickerFreePanel20";
            this.flickerFreePanel20.Padding = new global::System.Windows.Forms.Padding(3, 5, 3, 4);
            this.flickerFreePanel20.Size = new global::System.Drawing.Size(191, 23);
            this.flickerFreePanel20.TabIndex = 5;
            // 
            // tbxContactName
            // 
            this.tbxContactName.BorderStyle = global::System.Windows.Forms.BorderStyle.None;
            this.tbxContactName.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.tbxContactName.Font = new global::System.Drawing.Font("Arial", 12F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Pixel);
            this.tbxContactName.ForeColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
            this.tbxContactName.Location = new global::System.Drawing.Point(3, 5);
            this.tbxContactName.Margin = new global::System.Windows.Forms.Padding(0);
            this.tbxContactName.Name = "tbxContactName";
            this.tbxContactName.Size = new global::System.Drawing.Size(185, 14);
            this.tbxContactName.TabIndex = 6;
            this.tbxContactName.Leave += new global::System.EventHandler(this.tbxContactName_Leave);
            this.tbxContactName.KeyUp += new global::System.Windows.Forms.KeyEventHandler(this.tbxContactName_KeyUp);
            this.tbxContactName.Enter += new global::System.EventHandler(this.tbxContactName_Enter);
            // 
            // flickerFreePanel19
            // 
            this.flickerFreePanel19.Controls.Add(this.btnAddContact);
            this.flickerFreePanel19.Dock = global::System.Windows.Forms.DockStyle.Right;
            this.flickerFreePanel19.Location = new global::System.Drawing.Point(191, 0);
            this.flickerFreePanel19.Name = "flickerFreePanel19";
            this.flickerFreePanel19.Padding = new global::System.Windows.Forms.Padding(1, 1, 0, 0);
            this.flickerFreePanel19.Size = new global::System.Drawing.Size(23, 23);
            this.flickerFreePanel19.TabIndex = 2;
            // 
            // btnAddContact
            // 
            this.btnAddContact.Active = false;
            this.btnAddContact.BackColor = global::System.Drawing.Color.Transparent;
            this.btnAddContact.ButtomName = global::MelroRen.RalvobexButtons.ZpImageButton.ButtonType.AddContact;
            this.btnAddContact.Location = new global::System.Drawing.Point(1, 1);
            this.btnAddContact.Margin = new global::System.Windows.Forms.Padding(1);
            this.btnAddContact.Name = "btnAddContact";
            this.btnAddContact.Size = new global::System.Drawing.Size(20, 20);
            this.btnAddContact.TabIndex = 3;
            // 
            // flickerFreePanel21
            // 
            this.flickerFreePanel21.Controls.Add(this.lblContact);
            this.flickerFreePanel21.Dock = global::System.Windows.Forms.DockStyle.Top;
            this.flickerFreePanel21.Location = new global::System.Drawing.Point(10, 13);
            this.flickerFreePanel21.Margin = new global::System.Windows.Forms.Padding(0);
            this.flickerFreePanel21.Name = "flickerFreePanel21";
            this.flickerFreePanel21.Padding = new global::System.Windows.Forms.Padding(1);
            this.flickerFreePanel21.Size = new global::System.Drawing.Size(214, 17);
            this.flickerFreePanel21.TabIndex = 4;
            // 
            // lblContact
            // 
            this.lblContact.AutoSize = true;
            this.lblContact.BackColor = global::System.Drawing.Color.Transparent;
            this.lblContact.Dock = global::System.Windows.Forms.DockStyle.Left;
            this.lblContact.Font = new global::System.Drawing.Font("Arial", 12F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Pixel);
            this.lblContact.Location = new global::System.Drawing.Point(1, 1);
            this.lblContact.Margin = new global::System.Windows.Forms.Padding(0);
            this.lblContact.Name = "lblContact";
            this.lblContact.Size = new global::System.Drawing.Size(60, 15);
            this.lblContact.TabIndex = 0;
            this.lblContact.Text = "Contracts";
            this.lblContact.TextAlign = global::System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pnlShareFrm
            // 
            this.pnlShareFrm.BackColor = global::System.Drawing.Color.White;
            this.pnlShareFrm.BorderColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(130)))), ((int)(((byte)(130)))));
            this.pnlShareFrm.BorderMode = global::MelroRen.General.FlickerFreePanelBorderMode.All;
            this.pnlShareFrm.Controls.Add(this.lvShares);
            this.pnlShareFrm.Controls.Add(this.flickerFreePanel14);
            this.pnlShareFrm.Controls.Add(this.flickerFreePanel13);
            this.pnlShareFrm.Controls.Add(this.flickerFreePanel2);
            this.pnlShareFrm.Location = new global::System.Drawing.Point(59, 6);
            this.pnlShareFrm.Name = "pnlShareFrm";
            this.pnlShareFrm.Padding = new global::System.Windows.Forms.Padding(10, 13, 16, 5);
            this.pnlShareFrm.Size = new global::System.Drawing.Size(92, 107);
            this.pnlShareFrm.TabIndex = 5;
            this.pnlShareFrm.Visible = false;
            // 
            // lvShares
            // 
            this.lvShares.Alignment = global::System.Windows.Forms.ListViewAlignment.Left;
            this.lvShares.AllowDrop = true;
            this.lvShares.BackColor = global::System.Drawing.Color.White;
            this.lvShares.BorderStyle = global::System.Windows.Forms.BorderStyle.None;
            this.lvShares.Columns.AddRange(new global::System.Windows.Forms.ColumnHeader[] {
            this.chFileName,
            this.chDate,
            this.chSecure});
            this.lvShares.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.lvShares.Font = new global::System.Drawing.Font("Tahoma", 12F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Pixel);
            this.lvShares.ForeColor = global::System.Drawing.Color.Black;
            this.lvShares.FullRowSelect = true;
            this.lvShares.HideSelection = false;
            this.lvShares.Location = new global::System.Drawing.Point(10, 60);
            this.lvShares.Name = "lvShares";
            this.lvShares.OwnerDraw = true;
            this.lvShares.ShowItemToolTips = true;
            this.lvShares.Size = new global::System.Drawing.Size(66, 42);
            this.lvShares.SmallImageList = this.imgListForShare;
            this.lvShares.SortColumn = 0;
            this.lvShares.SortOrder = global::System.Windows.Forms.SortOrder.Ascending;
            this.lvShares.TabIndex = 2;
            this.lvShares.UseCompatibleStateImageBehavior = false;
            this.lvShares.View = global::System.Windows.Forms.View.Details;
            this.lvShares.Resize += new global::System.EventHandler(this.lvShares_Resize);
            this.lvShares.SelectedIndexChanged += new global::System.EventHandler(this.lvShares_SelectedIndexChanged);
            // 
            // chFileName
            // 
            this.chFileName.Text = "File Name";
            this.chFileName.Width = 100;
            // 
            // chDate
            // 
            this.chDate.Text = "Date";
            this.chDate.Width = 50;
            // 
            // chSecure
            // 
            this.chSecure.Text = "Secure";
            // 
            // flickerFreePanel14
            // 
            this.flickerFreePanel14.BackColor = global::System.Drawing.Color.White;
            this.flickerFreePanel14.Dock = global::System.Windows.Forms.DockStyle.Top;
            this.flickerFreePanel14.Location = new global::System.Drawing.Point(10, 58);
            this.flickerFreePanel14.Name = "flickerFreePanel14";
            this.flickerFreePanel14.Size = new global::System.Drawing.Size(66, 2);
            this.flickerFreePanel14.TabIndex = 5;
            // 
            // flickerFreePanel13
            // 
            this.flickerFreePanel13.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(234)))), ((int)(((byte)(216)))));
            this.flickerFreePanel13.Controls.Add(this.btnShareCopyUrl);
            this.flickerFreePanel13.Controls.Add(this.flickerFreePanel17);
            this.flickerFreePanel13.Controls.Add(this.btnShareDelete);
            this.flickerFreePanel13.Controls.Add(this.flickerFreePanel16);
            this.flickerFreePanel13.Controls.Add(this.btnShareEdit);
            this.flickerFreePanel13.Controls.Add(this.pictureBox7);
            this.flickerFreePanel13.Dock = global::System.Windows.Forms.DockStyle.Top;
            this.flickerFreePanel13.Location = new global::System.Drawing.Point(10, 37);
            this.flickerFreePanel13.Name = "flickerFreePanel13";
            this.flickerFreePanel13.Size = new global::System.Drawing.Size(66, 21);
            this.flickerFreePanel13.TabIndex = 4;
            // 
            // btnShareCopyUrl
            // 
            this.btnShareCopyUrl.Active = false;
            this.btnShareCopyUrl.BackColor = global::System.Drawing.Color.Transparent;
            this.btnShareCopyUrl.ButtomName = global::MelroRen.RalvobexButtons.ZpImageButton.ButtonType.None;
            this.btnShareCopyUrl.Dock = global::System.Windows.Forms.DockStyle.Left;
            this.btnShareCopyUrl.Location = new global::System.Drawing.Point(101, 0);
            this.btnShareCopyUrl.Margin = new global::System.Windows.Forms.Padding(0);
            this.btnShareCopyUrl.Name = "btnShareCopyUrl";
            this.btnShareCopyUrl.Size = new global::System.Drawing.Size(67, 21);
            this.btnShareCopyUrl.TabIndex = 4;
            this.btnShareCopyUrl.Text = "zpImageButton4";
            // 
            // flickerFreePanel17
            // 
            this.flickerFreePanel17.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(234)))), ((int)(((byte)(216)))));
            this.flickerFreePanel17.Dock = global::System.Windows.Forms.DockStyle.Left;
            this.flickerFreePanel17.Location = new global::System.Drawing.Point(99, 0);
            this.flickerFreePanel17.Name = "flickerFreePanel17";
            this.flickerFreePanel17.Size = new global::System.Drawing.Size(2, 21);
            this.flickerFreePanel17.TabIndex = 13;
            // 
            // btnShareDelete
            // 
            this.btnShareDelete.Active = false;
            this.btnShareDelete.BackColor = global::System.Drawing.Color.Transparent;
            this.btnShareDelete.ButtomName = global::MelroRen.RalvobexButtons.ZpImageButton.ButtonType.None;
            this.btnShareDelete.Dock = global::System.Windows.Forms.DockStyle.Left;
            this.btnShareDelete.Location = new global::System.Drawing.Point(44, 0);
            this.btnShareDelete.Margin = new global::System.Windows.Forms.Padding(0);
            this.btnShareDelete.Name = "btnShareDelete";
            this.btnShareDelete.Size = new global::System.Drawing.Size(55, 21);
            this.btnShareDelete.TabIndex = 2;
            this.btnShareDelete.Text = "zpImageButton2";
            // 
            // flickerFreePanel16
            // 
            this.flickerFreePanel16.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(234)))), ((int)(((byte)(216)))));
            this.flickerFreePanel16.Dock = global::System.Windows.Forms.DockStyle.Left;
            this.flickerFreePanel16.Location = new global::System.Drawing.Point(42, 0);
            this.flickerFreePanel16.Name = "flickerFreePanel16";
            this.flickerFreePanel16.Size = new global::System.Drawing.Size(2, 21);
            this.flickerFreePanel16.TabIndex = 12;
            // 
            // btnShareEdit
            // 
            this.btnShareEdit.Active = false;
            this.btnShareEdit.BackColor = global::System.Drawing.Color.Transparent;
            this.btnShareEdit.ButtomName = global::MelroRen.RalvobexButtons.ZpImageButton.ButtonType.None;
            this.btnShareEdit.Dock = global::System.Windows.Forms.DockStyle.Left;
            this.btnShareEdit.Location = new global::System.Drawing.Point(9, 0);
            this.btnShareEdit.Margin = new global::System.Windows.Forms.Padding(0);
            this.btnShareEdit.Name = "btnShareEdit";
            this.btnShareEdit.Size = new global::System.Drawing.Size(33, 21);
            this.btnShareEdit.TabIndex = 1;
            this.btnShareEdit.Text = "zpImageButton1";
            // 
            // pictureBox7
            // 
            this.pictureBox7.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(234)))), ((int)(((byte)(216)))));
            this.pictureBox7.Dock = global::System.Windows.Forms.DockStyle.Left;
            this.pictureBox7.Location = new global::System.Drawing.Point(0, 0);
            this.pictureBox7.Margin = new global::System.Windows.Forms.Padding(0);
            this.pictureBox7.Name = "pictureBox7";
            this.pictureBox7.Size = new global::System.Drawing.Size(9, 21);
            this.pictureBox7.TabIndex = 10;
            this.pictureBox7.TabStop = false;
            // 
            // flickerFreePanel2
            // 
            this.flickerFreePanel2.Controls.Add(this.flickerFreePanel12);
            this.flickerFreePanel2.Controls.Add(this.pictureBox9);
            this.flickerFreePanel2.Controls.Add(this.flickerFreePanel15);
            this.flickerFreePanel2.Controls.Add(this.pictureBox8);
            this.flickerFreePanel2.Dock = global::System.Windows.Forms.DockStyle.Top;
            this.flickerFreePanel2.Location = new global::System.Drawing.Point(10, 13);
            this.flickerFreePanel2.Name = "flickerFreePanel2";
            this.flickerFreePanel2.Size = new global::System.Drawing.Size(66, 24);
            this.flickerFreePanel2.TabIndex = 3;
            // 
            // flickerFreePanel12
            // 
            this.flickerFreePanel12.BackColor = global::System.Drawing.Color.Transparent;
            this.flickerFreePanel12.Controls.Add(this.lblShareFileCount);
            this.flickerFreePanel12.Controls.Add(this.pictureBox12);
            this.flickerFreePanel12.Controls.Add(this.lblShareFolderCount);
            this.flickerFreePanel12.Controls.Add(this.pictureBox11);
            this.flickerFreePanel12.Controls.Add(this.lblSharingTxt);
            this.flickerFreePanel12.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.flickerFreePanel12.Location = new global::System.Drawing.Point(9, 0);
            this.flickerFreePanel12.Name = "flickerFreePanel12";
            this.flickerFreePanel12.Size = new global::System.Drawing.Size(0, 24);
            this.flickerFreePanel12.TabIndex = 8;
            // 
            // lblShareFileCount
            // 
            this.lblShareFileCount.AutoSize = true;
            this.lblShareFileCount.BackColor = global::System.Drawing.Color.Transparent;
            this.lblShareFileCount.Dock = global::System.Windows.Forms.DockStyle.Left;
            this.lblShareFileCount.Font = new global::System.Drawing.Font("Arial", 12F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Pixel);
            this.lblShareFileCount.Location = new global::System.Drawing.Point(112, 0);
            this.lblShareFileCount.Name = "lblShareFileCount";
            this.lblShareFileCount.Padding = new global::System.Windows.Forms.Padding(0, 3, 0, 3);
            this.lblShareFileCount.Size = new global::System.Drawing.Size(14, 21);
            this.lblShareFileCount.TabIndex = 3;
            this.lblShareFileCount.Text = "0";
            this.lblShareFileCount.TextAlign = global::System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pictureBox12
            // 
            this.pictureBox12.BackColor = global::System.Drawing.Color.Transparent;
            this.pictureBox12.Dock = global::System.Windows.Forms.DockStyle.Left;
            this.pictureBox12.Image = global::MelroRen.Images_A.ico_share_file;
            this.pictureBox12.Location = new global::System.Drawing.Point(88, 0);
            this.pictureBox12.Margin = new global::System.Windows.Forms.Padding(0);
            this.pictureBox12.Name = "pictureBox12";
            this.pictureBox12.Size = new global::System.Drawing.Size(24, 24);
            this.pictureBox12.SizeMode = global::System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBox12.TabIndex = 2;
            this.pictureBox12.TabStop = false;
            // 
            // lblShareFolderCount
            // 
            this.lblShareFolderCount.AutoSize = true;
            this.lblShareFolderCount.BackColor = global::System.Drawing.Color.Transparent;
            this.lblShareFolderCount.Dock = global::System.Windows.Forms.DockStyle.Left;
            this.lblShareFolderCount.Font = new global::System.Drawing.Font("Arial", 12F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Pixel);
            this.lblShareFolderCount.Location = new global::System.Drawing.Point(74, 0);
            this.lblShareFolderCount.Name = "lblShareFolderCount";
            this.lblShareFolderCount.Padding = new global::System.Windows.Forms.Padding(0, 3, 0, 3);
            this.lblShareFolderCount.Size = new global::System.Drawing.Size(14, 21);
            this.lblShareFolderCount.TabIndex = 1;
            this.lblShareFolderCount.Text = "0";
            this.lblShareFolderCount.TextAlign = global::System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pictureBox11
            // 
            this.pictureBox11.BackColor = global::System.Drawing.Color.Transparent;
            this.pictureBox11.Dock = global::System.Windows.Forms.DockStyle.Left;
            this.pictureBox11.Image = global::MelroRen.Images_A.ico_share_folder;
            this.pictureBox11.Location = new global::System.Drawing.Point(50, 0);
            this.pictureBox11.Margin = new global::System.Windows.Forms.Padding(0);
            this.pictureBox11.Name = "pictureBox11";
            this.pictureBox11.Size = new global::System.Drawing.Size(24, 24);
            this.pictureBox11.SizeMode = global::System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBox11.TabIndex = 0;
            this.pictureBox11.TabStop = false;
            // 
            // lblSharingTxt
            // 
            this.lblSharingTxt.AutoSize = true;
            this.lblSharingTxt.Dock = global::System.Windows.Forms.DockStyle.Left;
            this.lblSharingTxt.Font = new global::System.Drawing.Font("Arial", 12F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Pixel);
            this.lblSharingTxt.Location = new global::System.Drawing.Point(0, 0);
            this.lblSharingTxt.Name = "lblSharingTxt";
            this.lblSharingTxt.Padding = new global::System.Windows.Forms.Padding(0, 3, 0, 3);
            this.lblSharingTxt.Size = new global::System.Drawing.Size(50, 21);
            this.lblSharingTxt.TabIndex = 4;
            this.lblSharingTxt.Text = "Sharing";
            // 
            // pictureBox9
            // 
            this.pictureBox9.BackColor = global::System.Drawing.Color.Transparent;
            this.pictureBox9.Dock = global::System.Windows.Forms.DockStyle.Right;
            this.pictureBox9.Location = new global::System.Drawing.Point(0, 0);
            this.pictureBox9.Margin = new global::System.Windows.Forms.Padding(0);
            this.pictureBox9.Name = "pictureBox9";
            this.pictureBox9.Size = new global::System.Drawing.Size(9, 24);
            this.pictureBox9.TabIndex = 7;
            this.pictureBox9.TabStop = false;
            // 
            // flickerFreePanel15
            // 
            this.flickerFreePanel15.Controls.Add(this.btnShare);
            this.flickerFreePanel15.Dock = global::System.Windows.Forms.DockStyle.Right;
            this.flickerFreePanel15.Location = new global::System.Drawing.Point(9, 0);
            this.flickerFreePanel15.Name = "flickerFreePanel15";
            this.flickerFreePanel15.Size = new global::System.Drawing.Size(57, 24);
            this.flickerFreePanel15.TabIndex = 9;
            // 
            // btnShare
            // 
            this.btnShare.Active = true;
            this.btnShare.BackColor = global::System.Drawing.Color.Transparent;
            this.btnShare.ButtomName = global::MelroRen.RalvobexButtons.ZpImageButton.ButtonType.AddShare;
            this.btnShare.Location = new global::System.Drawing.Point(0, 0);
            this.btnShare.Margin = new global::System.Windows.Forms.Padding(0);
            this.btnShare.Name = "btnShare";
            this.btnShare.Size = new global::System.Drawing.Size(57, 23);
            this.btnShare.TabIndex = 2;
            // 
            // pictureBox8
            // 
            this.pictureBox8.BackColor = global::System.Drawing.Color.White;
            this.pictureBox8.Dock = global::System.Windows.Forms.DockStyle.Left;
            this.pictureBox8.Location = new global::System.Drawing.Point(0, 0);
            this.pictureBox8.Margin = new global::System.Windows.Forms.Padding(0);
            this.pictureBox8.Name = "pictureBox8";
            this.pictureBox8.Size = new global::System.Drawing.Size(9, 24);
            this.pictureBox8.TabIndex = 6;
            this.pictureBox8.TabStop = false;
            // 
            // pnlTabFrm
            // 
            this.pnlTabFrm.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(229)))), ((int)(((byte)(229)))));
            this.pnlTabFrm.BorderColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(130)))), ((int)(((byte)(130)))));
            this.pnlTabFrm.BorderMode = global::MelroRen.General.FlickerFreePanelBorderMode.Right;
            this.pnlTabFrm.Controls.Add(this.btnTabHot);
            this.pnlTabFrm.Controls.Add(this.flickerFreePanel27);
            this.pnlTabFrm.Controls.Add(this.btnTabStat);
            this.pnlTabFrm.Controls.Add(this.flickerFreePanel10);
            this.pnlTabFrm.Controls.Add(this.btnTabContact);
            this.pnlTabFrm.Controls.Add(this.flickerFreePanel22);
            this.pnlTabFrm.Controls.Add(this.btnTabShare);
            this.pnlTabFrm.Dock = global::System.Windows.Forms.DockStyle.Left;
            this.pnlTabFrm.Location = new global::System.Drawing.Point(0, 0);
            this.pnlTabFrm.Name = "pnlTabFrm";
            this.pnlTabFrm.Size = new global::System.Drawing.Size(50, 361);
            this.pnlTabFrm.TabIndex = 3;
            // 
            // btnTabHot
            // 
            this.btnTabHot.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(229)))), ((int)(((byte)(229)))));
            this.btnTabHot.Dock = global::System.Windows.Forms.DockStyle.Top;
            this.btnTabHot.Font = new global::System.Drawing.Font("Arial", 12F);
            this.btnTabHot.ImageList = imgListTabHot;
            this.btnTabHot.Location = new global::System.Drawing.Point(0, 147);
            this.btnTabHot.Name = "btnTabHot";
            this.btnTabHot.Size = new global::System.Drawing.Size(50, 48);
            this.btnTabHot.TabIndex = 5;
            this.btnTabHot.Text = "zpImageButton1";
            this.toolTip1.SetToolTip(this.btnTabHot, "Statistics");
            this.btnTabHot.UseVisualStyleBackColor = false;
            this.btnTabHot.Click += new global::System.EventHandler(this.btnTabHot_Click);
            // 
            // flickerFreePanel27
            // 
            this.flickerFreePanel27.BorderColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(130)))), ((int)(((byte)(130)))));
            this.flickerFreePanel27.BorderMode = global::MelroRen.General.FlickerFreePanelBorderMode.Right;
            this.flickerFreePanel27.Dock = global::System.Windows.Forms.DockStyle.Top;
            this.flickerFreePanel27.Location = new global::System.Drawing.Point(0, 146);
            this.flickerFreePanel27.Name = "flickerFreePanel27";
            this.flickerFreePanel27.Size = new global::System.Drawing.Size(50, 1);
            this.flickerFreePanel27.TabIndex = 6;
            // 
            // btnTabStat
            // 
            this.btnTabStat.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(229)))), ((int)(((byte)(229)))));
            this.btnTabStat.Dock = global::System.Windows.Forms.DockStyle.Top;
            this.btnTabStat.Font = new global::System.Drawing.Font("Arial", 12F);
            this.btnTabStat.ImageList = imgListTabStat;
            this.btnTabStat.Location = new global::System.Drawing.Point(0, 98);
            this.btnTabStat.Name = "btnTabStat";
            this.btnTabStat.Size = new global::System.Drawing.Size(50, 48);
            this.btnTabStat.TabIndex = 3;
            this.btnTabStat.Text = "zpImageButton1";
            this.toolTip1.SetToolTip(this.btnTabStat, "Statistics");
            this.btnTabStat.UseVisualStyleBackColor = false;
            this.btnTabStat.Click += new global::System.EventHandler(this.btnTabStat_Click);
            // 
            // flickerFreePanel10
            // 
            this.flickerFreePanel10.BorderColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(130)))), ((int)(((byte)(130)))));
            this.flickerFreePanel10.BorderMode = global::MelroRen.General.FlickerFreePanelBorderMode.Right;
            this.flickerFreePanel10.Dock = global::System.Windows.Forms.DockStyle.Top;
            this.flickerFreePanel10.Location = new global::System.Drawing.Point(0, 97);
            this.flickerFreePanel10.Name = "flickerFreePanel10";
            this.flickerFreePanel10.Size = new global::System.Drawing.Size(50, 1);
            this.flickerFreePanel10.TabIndex = 4;
            // 
            // btnTabContact
            // 
            this.btnTabContact.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(229)))), ((int)(((byte)(229)))));
            this.btnTabContact.Dock = global::System.Windows.Forms.DockStyle.Top;
            this.btnTabContact.Font = new global::System.Drawing.Font("Arial", 12F);
            this.btnTabContact.ImageList = imgListTabContact;
            this.btnTabContact.Location = new global::System.Drawing.Point(0, 49);
            this.btnTabContact.Name = "btnTabContact";
            this.btnTabContact.Size = new global::System.Drawing.Size(50, 48);
            this.btnTabContact.TabIndex = 1;
            this.btnTabContact.Text = "zpImageButton1";
            this.toolTip1.SetToolTip(this.btnTabContact, "Contacts");
            this.btnTabContact.UseVisualStyleBackColor = false;
            this.btnTabContact.Click += new global::System.EventHandler(this.btnTabContact_Click);
            // 
            // flickerFreePanel22
            // 
            this.flickerFreePanel22.BorderColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(130)))), ((int)(((byte)(130)))));
            this.flickerFreePanel22.BorderMode = global::MelroRen.General.FlickerFreePanelBorderMode.Right;
            this.flickerFreePanel22.Dock = global::System.Windows.Forms.DockStyle.Top;
            this.flickerFreePanel22.Location = new global::System.Drawing.Point(0, 48);
            this.flickerFreePanel22.Name = "flickerFreePanel22";
            this.flickerFreePanel22.Size = new global::System.Drawing.Size(50, 1);
            this.flickerFreePanel22.TabIndex = 2;
            // 
            // btnTabShare
            // 
            this.btnTabShare.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(229)))), ((int)(((byte)(229)))));
            this.btnTabShare.Dock = global::System.Windows.Forms.DockStyle.Top;
            this.btnTabShare.Font = new global::System.Drawing.Font("Arial", 12F);
            this.btnTabShare.ImageList = imgListTabShare;
            this.btnTabShare.Location = new global::System.Drawing.Point(0, 0);
            this.btnTabShare.Name = "btnTabShare";
            this.btnTabShare.Size = new global::System.Drawing.Size(50, 48);
            this.btnTabShare.TabIndex = 0;
            this.btnTabShare.Text = "zpImageButton1";
            this.toolTip1.SetToolTip(this.btnTabShare, "Sharing");
            this.btnTabShare.UseVisualStyleBackColor = false;
            this.btnTabShare.Click += new global::System.EventHandler(this.btnTabShare_Click);
            // 
            // flickerFreePanel9
            // 
            this.flickerFreePanel9.BackColor = global::System.Drawing.Color.White;
            this.flickerFreePanel9.Dock = global::System.Windows.Forms.DockStyle.Top;
            this.flickerFreePanel9.Location = new global::System.Drawing.Point(0, 88);
            this.flickerFreePanel9.Name = "flickerFreePanel9";
            this.flickerFreePanel9.Size = new global::System.Drawing.Size(300, 1);
            this.flickerFreePanel9.TabIndex = 8;
            // 
            // flickerFreePanel26
            // 
            this.flickerFreePanel26.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(229)))), ((int)(((byte)(229)))));
            this.flickerFreePanel26.BorderColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(130)))), ((int)(((byte)(130)))));
            this.flickerFreePanel26.BorderMode = global::MelroRen.General.FlickerFreePanelBorderMode.Bottom;
            this.flickerFreePanel26.Dock = global::System.Windows.Forms.DockStyle.Bottom;
            this.flickerFreePanel26.Location = new global::System.Drawing.Point(0, 450);
            this.flickerFreePanel26.Name = "flickerFreePanel26";
            this.flickerFreePanel26.Size = new global::System.Drawing.Size(300, 5);
            this.flickerFreePanel26.TabIndex = 5;
            // 
            // pnlMsgFrm
            // 
            this.pnlMsgFrm.BackColor = global::System.Drawing.Color.Transparent;
            this.pnlMsgFrm.BackgroundImage = global::MelroRen.Images_A.message_bg;
            this.pnlMsgFrm.BorderColor = global::System.Drawing.SystemColors.WindowText;
            this.pnlMsgFrm.Controls.Add(this.pnlMsgDetailFrm);
            this.pnlMsgFrm.Controls.Add(this.pnlMsgTotalFrm);
            this.pnlMsgFrm.Dock = global::System.Windows.Forms.DockStyle.Bottom;
            this.pnlMsgFrm.Location = new global::System.Drawing.Point(0, 455);
            this.pnlMsgFrm.Name = "pnlMsgFrm";
            this.pnlMsgFrm.Padding = new global::System.Windows.Forms.Padding(11, 2, 11, 2);
            this.pnlMsgFrm.Size = new global::System.Drawing.Size(300, 74);
            this.pnlMsgFrm.TabIndex = 7;
            // 
            // pnlMsgDetailFrm
            // 
            this.pnlMsgDetailFrm.Controls.Add(this.lklbMsgTitle);
            this.pnlMsgDetailFrm.Controls.Add(this.flickerFreePanel25);
            this.pnlMsgDetailFrm.Controls.Add(this.pctxMsgIcon);
            this.pnlMsgDetailFrm.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.pnlMsgDetailFrm.Location = new global::System.Drawing.Point(11, 42);
            this.pnlMsgDetailFrm.Name = "pnlMsgDetailFrm";
            this.pnlMsgDetailFrm.Size = new global::System.Drawing.Size(278, 30);
            this.pnlMsgDetailFrm.TabIndex = 1;
            // 
            // lklbMsgTitle
            // 
            this.lklbMsgTitle.AutoEllipsis = true;
            this.lklbMsgTitle.BackColor = global::System.Drawing.Color.Transparent;
            this.lklbMsgTitle.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.lklbMsgTitle.LinkColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(56)))), ((int)(((byte)(146)))), ((int)(((byte)(220)))));
            this.lklbMsgTitle.Location = new global::System.Drawing.Point(23, 0);
            this.lklbMsgTitle.Name = "lklbMsgTitle";
            this.lklbMsgTitle.Size = new global::System.Drawing.Size(255, 30);
            this.lklbMsgTitle.TabIndex = 1;
            this.lklbMsgTitle.TabStop = true;
            this.lklbMsgTitle.Text = "linkLabel1";
            this.lklbMsgTitle.TextAlign = global::System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // flickerFreePanel25
            // 
            this.flickerFreePanel25.Dock = global::System.Windows.Forms.DockStyle.Left;
            this.flickerFreePanel25.Location = new global::System.Drawing.Point(18, 0);
            this.flickerFreePanel25.Name = "flickerFreePanel25";
            this.flickerFreePanel25.Size = new global::System.Drawing.Size(5, 30);
            this.flickerFreePanel25.TabIndex = 2;
            // 
            // pctxMsgIcon
            // 
            this.pctxMsgIcon.BackColor = global::System.Drawing.Color.Transparent;
            this.pctxMsgIcon.Dock = global::System.Windows.Forms.DockStyle.Left;
            this.pctxMsgIcon.Location = new global::System.Drawing.Point(0, 0);
            this.pctxMsgIcon.Name = "pctxMsgIcon";
            this.pctxMsgIcon.Size = new global::System.Drawing.Size(18, 30);
            this.pctxMsgIcon.SizeMode = global::System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pctxMsgIcon.TabIndex = 0;
            this.pctxMsgIcon.TabStop = false;
            // 
            // pnlMsgTotalFrm
            // 
            this.pnlMsgTotalFrm.Controls.Add(this.lklbMsgTotal);
            this.pnlMsgTotalFrm.Controls.Add(this.pnlMsgScrollBtnFrm);
            this.pnlMsgTotalFrm.Controls.Add(this.flickerFreePanel24);
            this.pnlMsgTotalFrm.Controls.Add(this.pctxMsgTotal);
            this.pnlMsgTotalFrm.Dock = global::System.Windows.Forms.DockStyle.Top;
            this.pnlMsgTotalFrm.Location = new global::System.Drawing.Point(11, 2);
            this.pnlMsgTotalFrm.Name = "pnlMsgTotalFrm";
            this.pnlMsgTotalFrm.Size = new global::System.Drawing.Size(278, 40);
            this.pnlMsgTotalFrm.TabIndex = 0;
            // 
            // lklbMsgTotal
            // 
            this.lklbMsgTotal.BackColor = global::System.Drawing.Color.Transparent;
            this.lklbMsgTotal.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.lklbMsgTotal.LinkColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(56)))), ((int)(((byte)(146)))), ((int)(((byte)(220)))));
            this.lklbMsgTotal.Location = new global::System.Drawing.Point(23, 0);
            this.lklbMsgTotal.Name = "lklbMsgTotal";
            this.lklbMsgTotal.Size = new global::System.Drawing.Size(225, 40);
            this.lklbMsgTotal.TabIndex = 3;
            this.lklbMsgTotal.TabStop = true;
            this.lklbMsgTotal.Text = "linkLabel1";
            this.lklbMsgTotal.TextAlign = global::System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pnlMsgScrollBtnFrm
            // 
            this.pnlMsgScrollBtnFrm.Controls.Add(this.btnMsgPrev);
            this.pnlMsgScrollBtnFrm.Controls.Add(this.btnMsgNext);
            this.pnlMsgScrollBtnFrm.Dock = global::System.Windows.Forms.DockStyle.Right;
            this.pnlMsgScrollBtnFrm.Location = new global::System.Drawing.Point(248, 0);
            this.pnlMsgScrollBtnFrm.Name = "pnlMsgScrollBtnFrm";
            this.pnlMsgScrollBtnFrm.Size = new global::System.Drawing.Size(30, 40);
            this.pnlMsgScrollBtnFrm.TabIndex = 5;
            // 
            // btnMsgPrev
            // 
            this.btnMsgPrev.Active = true;
            this.btnMsgPrev.BackColor = global::System.Drawing.Color.Transparent;
            this.btnMsgPrev.ButtomName = global::MelroRen.RalvobexButtons.ZpImageButton.ButtonType.MsgPrev;
            this.btnMsgPrev.Location = new global::System.Drawing.Point(0, 13);
            this.btnMsgPrev.Name = "btnMsgPrev";
            this.btnMsgPrev.Size = new global::System.Drawing.Size(13, 13);
            this.btnMsgPrev.TabIndex = 2;
            this.btnMsgPrev.Text = "btnMsgPrev";
            // 
            // btnMsgNext
            // 
            this.btnMsgNext.Active = true;
            this.btnMsgNext.BackColor = global::System.Drawing.Color.Transparent;
            this.btnMsgNext.ButtomName = global::MelroRen.RalvobexButtons.ZpImageButton.ButtonType.MsgNext;
            this.btnMsgNext.Location = new global::System.Drawing.Point(16, 13);
            this.btnMsgNext.Name = "btnMsgNext";
            this.btnMsgNext.Size = new global::System.Drawing.Size(13, 13);
            this.btnMsgNext.TabIndex = 1;
            this.btnMsgNext.Text = "btnMsgNext";
            // 
            // flickerFreePanel24
            // 
            this.flickerFreePanel24.Dock = global::System.Windows.Forms.DockStyle.Left;
            this.flickerFreePanel24.Location = new global::System.Drawing.Point(18, 0);
            this.flickerFreePanel24.Name = "flickerFreePanel24";
            this.flickerFreePanel24.Size = new global::System.Drawing.Size(5, 40);
            this.flickerFreePanel24.TabIndex = 4;
            // 
            // pctxMsgTotal
            // 
            this.pctxMsgTotal.BackColor = global::System.Drawing.Color.Transparent;
            this.pctxMsgTotal.Dock = global::System.Windows.Forms.DockStyle.Left;
            this.pctxMsgTotal.Image = global::MelroRen.Images_A.ico_msg_total;
            this.pctxMsgTotal.Location = new global::System.Drawing.Point(0, 0);
            this.pctxMsgTotal.Name = "pctxMsgTotal";
            this.pctxMsgTotal.Size = new global::System.Drawing.Size(18, 40);
            this.pctxMsgTotal.SizeMode = global::System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pctxMsgTotal.TabIndex = 0;
            this.pctxMsgTotal.TabStop = false;
            // 
            // pnlUserTop
            // 
            this.pnlUserTop.BackgroundImage = global::MelroRen.Images_A.portrait_bg;
            this.pnlUserTop.BorderColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(93)))), ((int)(((byte)(118)))), ((int)(((byte)(123)))));
            this.pnlUserTop.Controls.Add(this.flickerFreePanel1);
            this.pnlUserTop.Controls.Add(this.lblOwnerName);
            this.pnlUserTop.Controls.Add(this.pctPortrait);
            this.pnlUserTop.Controls.Add(this.pctPortraitFrm);
            this.pnlUserTop.Dock = global::System.Windows.Forms.DockStyle.Top;
            this.pnlUserTop.Location = new global::System.Drawing.Point(0, 0);
            this.pnlUserTop.Name = "pnlUserTop";
            this.pnlUserTop.Padding = new global::System.Windows.Forms.Padding(10, 5, 5, 6);
            this.pnlUserTop.Size = new global::System.Drawing.Size(300, 88);
            this.pnlUserTop.TabIndex = 6;
            // 
            // flickerFreePanel1
            // 
            this.flickerFreePanel1.BackColor = global::System.Drawing.Color.Transparent;
            this.flickerFreePanel1.Controls.Add(this.lklbSpace);
            this.flickerFreePanel1.Controls.Add(this.pictureBox4);
            this.flickerFreePanel1.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.flickerFreePanel1.Location = new global::System.Drawing.Point(88, 38);
            this.flickerFreePanel1.Name = "flickerFreePanel1";
            this.flickerFreePanel1.Padding = new global::System.Windows.Forms.Padding(14, 0, 5, 0);
            this.flickerFreePanel1.Size = new global::System.Drawing.Size(207, 44);
            this.flickerFreePanel1.TabIndex = 4;
            // 
            // lklbSpace
            // 
            this.lklbSpace.BackColor = global::System.Drawing.Color.Transparent;
            this.lklbSpace.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.lklbSpace.LinkBehavior = global::System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.lklbSpace.LinkColor = global::System.Drawing.Color.Gray;
            this.lklbSpace.Location = new global::System.Drawing.Point(32, 0);
            this.lklbSpace.Margin = new global::System.Windows.Forms.Padding(3);
            this.lklbSpace.Name = "lklbSpace";
            this.lklbSpace.Size = new global::System.Drawing.Size(170, 44);
            this.lklbSpace.TabIndex = 5;
            this.lklbSpace.TabStop = true;
            this.lklbSpace.Text = "My Sharing Space";
            this.lklbSpace.TextAlign = global::System.Drawing.ContentAlignment.MiddleLeft;
            this.lklbSpace.VisitedLinkColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.lklbSpace.MouseLeave += new global::System.EventHandler(this.lklbSpace_MouseLeave);
            this.lklbSpace.LinkClicked += new global::System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lklbSpace_LinkClicked);
            this.lklbSpace.MouseEnter += new global::System.EventHandler(this.lklbSpace_MouseEnter);
            // 
            // pictureBox4
            // 
            this.pictureBox4.BackColor = global::System.Drawing.Color.Transparent;
            this.pictureBox4.Dock = global::System.Windows.Forms.DockStyle.Left;
            this.pictureBox4.Image = global::MelroRen.Images_A.space_arrow;
            this.pictureBox4.Location = new global::System.Drawing.Point(14, 0);
            this.pictureBox4.Margin = new global::System.Windows.Forms.Padding(0);
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.Size = new global::System.Drawing.Size(18, 44);
            this.pictureBox4.SizeMode = global::System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBox4.TabIndex = 4;
            this.pictureBox4.TabStop = false;
            // 
            // lblOwnerName
            // 
            this.lblOwnerName.AutoEllipsis = true;
            this.lblOwnerName.BackColor = global::System.Drawing.Color.Transparent;
            this.lblOwnerName.Dock = global::System.Windows.Forms.DockStyle.Top;
            this.lblOwnerName.Font = new global::System.Drawing.Font("Arial", 18F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Pixel);
            this.lblOwnerName.ForeColor = global::System.Drawing.Color.Gray;
            this.lblOwnerName.Location = new global::System.Drawing.Point(88, 5);
            this.lblOwnerName.Margin = new global::System.Windows.Forms.Padding(3);
            this.lblOwnerName.Name = "lblOwnerName";
            this.lblOwnerName.Padding = new global::System.Windows.Forms.Padding(14, 0, 5, 0);
            this.lblOwnerName.Size = new global::System.Drawing.Size(207, 33);
            this.lblOwnerName.TabIndex = 3;
            this.lblOwnerName.Text = "SampleUser";
            this.lblOwnerName.TextAlign = global::System.Drawing.ContentAlignment.BottomLeft;
            // 
            // pctPortrait
            // 
            this.pctPortrait.BackColor = global::System.Drawing.Color.Transparent;
            this.pctPortrait.Cursor = global::System.Windows.Forms.Cursors.Hand;
            this.pctPortrait.Image = global::MelroRen.Images_A.portrait_default;
            this.pctPortrait.Location = new global::System.Drawing.Point(17, 12);
            this.pctPortrait.Margin = new global::System.Windows.Forms.Padding(0);
            this.pctPortrait.Name = "pctPortrait";
            this.pctPortrait.Size = new global::System.Drawing.Size(64, 64);
            this.pctPortrait.SizeMode = global::System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pctPortrait.TabIndex = 1;
            this.pctPortrait.TabStop = false;
            this.toolTip1.SetToolTip(this.pctPortrait, "Click to change your picture");
            // 
            // pctPortraitFrm
            // 
            this.pctPortraitFrm.BackColor = global::System.Drawing.Color.Transparent;
            this.pctPortraitFrm.Dock = global::System.Windows.Forms.DockStyle.Left;
            this.pctPortraitFrm.Image = global::MelroRen.Images_A.portrait_frm;
            this.pctPortraitFrm.Location = new global::System.Drawing.Point(10, 5);
            this.pctPortraitFrm.Name = "pctPortraitFrm";
            this.pctPortraitFrm.Size = new global::System.Drawing.Size(78, 77);
            this.pctPortraitFrm.SizeMode = global::System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pctPortraitFrm.TabIndex = 0;
            this.pctPortraitFrm.TabStop = false;
            // 
            // pnlLogin
            // 
            this.pnlLogin.BackColor = global::System.Drawing.Color.Transparent;
            this.pnlLogin.Controls.Add(this.flickerFreePanel7);
            this.pnlLogin.Controls.Add(this.flickerFreePanel6);
            this.pnlLogin.Controls.Add(this.flickerFreePanel5);
            this.pnlLogin.Controls.Add(this.flickerFreePanel4);
            this.pnlLogin.Controls.Add(this.lblPassword);
            this.pnlLogin.Controls.Add(this.flickerFreePanel3);
            this.pnlLogin.Controls.Add(this.lblName);
            this.pnlLogin.Controls.Add(this.pctLogo);
            this.pnlLogin.Dock = global::System.Windows.Forms.DockStyle.Left;
            this.pnlLogin.Location = new global::System.Drawing.Point(0, 0);
            this.pnlLogin.Margin = new global::System.Windows.Forms.Padding(0);
            this.pnlLogin.Name = "pnlLogin";
            this.pnlLogin.Size = new global::System.Drawing.Size(300, 529);
            this.pnlLogin.TabIndex = 4;
            // 
            // flickerFreePanel7
            // 
            this.flickerFreePanel7.Controls.Add(this.lklblForgetPassword);
            this.flickerFreePanel7.Controls.Add(this.lklblRegister);
            this.flickerFreePanel7.Controls.Add(this.lklblTellMeMore);
            this.flickerFreePanel7.Dock = global::System.Windows.Forms.DockStyle.Top;
            this.flickerFreePanel7.Location = new global::System.Drawing.Point(0, 297);
            this.flickerFreePanel7.Name = "flickerFreePanel7";
            this.flickerFreePanel7.Size = new global::System.Drawing.Size(300, 85);
            this.flickerFreePanel7.TabIndex = 8;
            // 
            // flickerFreePanel6
            // 
            this.flickerFreePanel6.Controls.Add(this.btnLogin);
            this.flickerFreePanel6.Dock = global::System.Windows.Forms.DockStyle.Top;
            this.flickerFreePanel6.Location = new global::System.Drawing.Point(0, 269);
            this.flickerFreePanel6.Name = "flickerFreePanel6";
            this.flickerFreePanel6.Size = new global::System.Drawing.Size(300, 28);
            this.flickerFreePanel6.TabIndex = 7;
            // 
            // btnLogin
            // 
            this.btnLogin.Active = true;
            this.btnLogin.Anchor = global::System.Windows.Forms.AnchorStyles.None;
            this.btnLogin.BackColor = global::System.Drawing.Color.Transparent;
            this.btnLogin.ButtomName = global::MelroRen.RalvobexButtons.ZpImageButton.ButtonType.Login;
            this.btnLogin.Location = new global::System.Drawing.Point(123, 0);
            this.btnLogin.Margin = new global::System.Windows.Forms.Padding(0);
            this.btnLogin.Name = "btnLogin";
            this.btnLogin.Size = new global::System.Drawing.Size(55, 28);
            this.btnLogin.TabIndex = 4;
            // 
            // flickerFreePanel5
            // 
            this.flickerFreePanel5.Controls.Add(this.chbxSavePassword);
            this.flickerFreePanel5.Controls.Add(this.chbxAutoSignIn);
            this.flickerFreePanel5.Dock = global::System.Windows.Forms.DockStyle.Top;
            this.flickerFreePanel5.Location = new global::System.Drawing.Point(0, 195);
            this.flickerFreePanel5.Name = "flickerFreePanel5";
            this.flickerFreePanel5.Size = new global::System.Drawing.Size(300, 74);
            this.flickerFreePanel5.TabIndex = 6;
            // 
            // chbxSavePassword
            // 
            this.chbxSavePassword.Active = true;
            this.chbxSavePassword.Checked = false;
            this.chbxSavePassword.Font = new global::System.Drawing.Font("Arial", 12F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Pixel);
            this.chbxSavePassword.LabelText = "Save Password";
            this.chbxSavePassword.Location = new global::System.Drawing.Point(40, 20);
            this.chbxSavePassword.Name = "chbxSavePassword";
            this.chbxSavePassword.Size = new global::System.Drawing.Size(175, 20);
            this.chbxSavePassword.TabIndex = 5;
            // 
            // chbxAutoSignIn
            // 
            this.chbxAutoSignIn.Active = true;
            this.chbxAutoSignIn.Checked = false;
            this.chbxAutoSignIn.Font = new global::System.Drawing.Font("Arial", 12F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Pixel);
            this.chbxAutoSignIn.LabelText = "Sign me in automatically";
            this.chbxAutoSignIn.Location = new global::System.Drawing.Point(40, 44);
            this.chbxAutoSignIn.Name = "chbxAutoSignIn";
            this.chbxAutoSignIn.Size = new global::System.Drawing.Size(175, 20);
            this.chbxAutoSignIn.TabIndex = 6;
            // 
            // flickerFreePanel4
            // 
            this.flickerFreePanel4.Controls.Add(this.pnlPassword);
            this.flickerFreePanel4.Dock = global::System.Windows.Forms.DockStyle.Top;
            this.flickerFreePanel4.Location = new global::System.Drawing.Point(0, 175);
            this.flickerFreePanel4.Name = "flickerFreePanel4";
            this.flickerFreePanel4.Padding = new global::System.Windows.Forms.Padding(40, 0, 40, 0);
            this.flickerFreePanel4.Size = new global::System.Drawing.Size(300, 20);
            this.flickerFreePanel4.TabIndex = 5;
            // 
            // pnlPassword
            // 
            this.pnlPassword.BorderColor = global::System.Drawing.Color.LightGray;
            this.pnlPassword.BorderWidth = 1;
            this.pnlPassword.Controls.Add(this.tbxPassword);
            this.pnlPassword.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.pnlPassword.Location = new global::System.Drawing.Point(40, 0);
            this.pnlPassword.Name = "pnlPassword";
            this.pnlPassword.Padding = new global::System.Windows.Forms.Padding(3);
            this.pnlPassword.Size = new global::System.Drawing.Size(220, 20);
            this.pnlPassword.TabIndex = 3;
            // 
            // flickerFreePanel3
            // 
            this.flickerFreePanel3.Controls.Add(this.pnlUserName);
            this.flickerFreePanel3.Dock = global::System.Windows.Forms.DockStyle.Top;
            this.flickerFreePanel3.Location = new global::System.Drawing.Point(0, 135);
            this.flickerFreePanel3.Name = "flickerFreePanel3";
            this.flickerFreePanel3.Padding = new global::System.Windows.Forms.Padding(40, 0, 40, 0);
            this.flickerFreePanel3.Size = new global::System.Drawing.Size(300, 20);
            this.flickerFreePanel3.TabIndex = 4;
            // 
            // pnlUserName
            // 
            this.pnlUserName.BorderColor = global::System.Drawing.Color.LightGray;
            this.pnlUserName.BorderWidth = 1;
            this.pnlUserName.Controls.Add(this.tbxName);
            this.pnlUserName.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.pnlUserName.Location = new global::System.Drawing.Point(40, 0);
            this.pnlUserName.Margin = new global::System.Windows.Forms.Padding(0);
            this.pnlUserName.Name = "pnlUserName";
            this.pnlUserName.Padding = new global::System.Windows.Forms.Padding(3);
            this.pnlUserName.Size = new global::System.Drawing.Size(220, 20);
            this.pnlUserName.TabIndex = 1;
            // 
            // pctLogo
            // 
            this.pctLogo.Dock = global::System.Windows.Forms.DockStyle.Top;
            this.pctLogo.Image = global::MelroRen.Images_A.LoginPanel_Logo;
            this.pctLogo.Location = new global::System.Drawing.Point(0, 0);
            this.pctLogo.Name = "pctLogo";
            this.pctLogo.Size = new global::System.Drawing.Size(300, 115);
            this.pctLogo.SizeMode = global::System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pctLogo.TabIndex = 1;
            this.pctLogo.TabStop = false;
            // 
            // LoginPanel
            // 
            this.AutoScaleDimensions = new global::System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = global::System.Drawing.Color.White;
            this.BackgroundImageLayout = global::System.Windows.Forms.ImageLayout.None;
            this.Controls.Add(this.pnlUserFrm);
            this.Controls.Add(this.pnlLogin);
            this.DoubleBuffered = true;
            this.Name = "LoginPanel";
            this.Size = new global::System.Drawing.Size(618, 529);
            this.pnlUserFrm.ResumeLayout(false);
            this.flickerFreePanel8.ResumeLayout(false);
            this.pnlHotFrm.ResumeLayout(false);
            this.pnlShareFrmEx.ResumeLayout(false);
            this.pnlStatFrm.ResumeLayout(false);
            this.pnlStatToday.ResumeLayout(false);
            this.pnlStatToday.PerformLayout();
            this.pnlStatTotal.ResumeLayout(false);
            this.pnlStatTotal.PerformLayout();
            this.pnlStatLastModify.ResumeLayout(false);
            this.pnlStatTop.ResumeLayout(false);
            this.flickerFreePanel11.ResumeLayout(false);
            this.pnlContractFrm.ResumeLayout(false);
            this.flickerFreePanel18.ResumeLayout(false);
            this.flickerFreePanel20.ResumeLayout(false);
            this.flickerFreePanel20.PerformLayout();
            this.flickerFreePanel19.ResumeLayout(false);
            this.flickerFreePanel21.ResumeLayout(false);
            this.flickerFreePanel21.PerformLayout();
            this.pnlShareFrm.ResumeLayout(false);
            this.flickerFreePanel13.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox7)).EndInit();
            this.flickerFreePanel2.ResumeLayout(false);
            this.flickerFreePanel12.ResumeLayout(false);
            this.flickerFreePanel12.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox9)).EndInit();
            this.flickerFreePanel15.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox8)).EndInit();
            this.pnlTabFrm.ResumeLayout(false);
            this.pnlMsgFrm.ResumeLayout(false);
            this.pnlMsgDetailFrm.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pctxMsgIcon)).EndInit();
            this.pnlMsgTotalFrm.ResumeLayout(false);
            this.pnlMsgScrollBtnFrm.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pctxMsgTotal)).EndInit();
            this.pnlUserTop.ResumeLayout(false);
            this.flickerFreePanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pctPortrait)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pctPortraitFrm)).EndInit();
            this.pnlLogin.ResumeLayout(false);
            this.flickerFreePanel7.ResumeLayout(false);
            this.flickerFreePanel7.PerformLayout();
            this.flickerFreePanel6.ResumeLayout(false);
            this.flickerFreePanel5.ResumeLayout(false);
            this.flickerFreePanel4.ResumeLayout(false);
            this.pnlPassword.ResumeLayout(false);
            this.pnlPassword.PerformLayout();
            this.flickerFreePanel3.ResumeLayout(false);
            this.pnlUserName.ResumeLayout(false);
            this.pnlUserName.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pctLogo)).EndInit();
            this.ResumeLayout(false);
			
		}
		#endregion
		protected void Dispose_Language(bool disposing)
		{
			if(disposing)
			{
				Ralvobex.ContentSharing.Localization.local.evtLanguageChange.OnLanguageChange -= new Ralvobex.ContentSharing.Localization.LanguageChangeEvent.LanguageChangeDelegate(OnLanguageChange);
			}
		}
		private void Load_InitLanguage(object sender, EventArgs e)
		{
			OnLanguageChange();
			this.Load -= new EventHandler(Load_InitLanguage);
		}
		
		public void OnLanguageChange()
		{

			pnlShareInfo.OnLanguageChange();
			btnShare.OnLanguageChange();
			btnShareEdit.OnLanguageChange();
			btnShareDelete.OnLanguageChange();
			btnShareCopyUrl.OnLanguageChange();
			
			this.lblName.Text = Ralvobex.ContentSharing.Localization.local.getString("Form", "Login_Label_UserName");
			this.lblPassword.Text = Ralvobex.ContentSharing.Localization.local.getString("Form", "Login_Label_Password");
			this.chbxAutoSignIn.LabelText = Ralvobex.ContentSharing.Localization.local.getString("Form", "Login_Check_AutoSignIn");
            this.chbxSavePassword.LabelText = Ralvobex.ContentSharing.Localization.local.getString("Form", "Login_Check_SavePassword");
			this.lklblForgetPassword.Text = Ralvobex.ContentSharing.Localization.local.getString("Form", "Login_Label_ForgetPassword");
			this.lklblRegister.Text = Ralvobex.ContentSharing.Localization.local.getString("Form", "Login_Label_Register");
			this.lklblTellMeMore.Text = Ralvobex.ContentSharing.Localization.local.getString("Form", "Login_Label_TellMeMore");

            this.lblContact.Text = Ralvobex.ContentSharing.Localization.local.getString("Form", "PanelLogin_Contacts");
			this.lblSharingTxt.Text = Ralvobex.ContentSharing.Localization.local.getString("Form", "PanelLogin_Sharing");
			this.lklbSpace.Text = Ralvobex.ContentSharing.Localization.local.getString("Form", "PanelLogin_MySpace");
			this.toolTip1.SetToolTip(this.pctPortrait, Ralvobex.ContentSharing.Localization.local.getString("Form", "PanelLogin_Change_Your_Picture"));
            DefaultMessage = Ralvobex.ContentSharing.Localization.local.getString("Form", "Login_Top_DefaultMsg");

			this.toolTip1.SetToolTip(this.btnTabShare, Ralvobex.ContentSharing.Localization.local.getString("Form", "PanelLogin_Stat_TabShare_Tooltip"));
			this.toolTip1.SetToolTip(this.btnTabContact, Ralvobex.ContentSharing.Localization.local.getString("Form", "PanelLogin_Stat_TabContact_Tooltip"));
			this.toolTip1.SetToolTip(this.btnTabStat, Ralvobex.ContentSharing.Localization.local.getString("Form", "PanelLogin_Stat_TabStat_Tooltip"));
			this.toolTip1.SetToolTip(this.btnTabHot, Ralvobex.ContentSharing.Localization.local.getString("Form", "PanelLogin_Stat_TabHot_Tooltip"));

			this.lblStatPanelName.Text = Ralvobex.ContentSharing.Localization.local.getString("Form", "PanelLogin_Stat_LabelName");
			this.pnlStatTotalHead.Title = Ralvobex.ContentSharing.Localization.local.getString("Form", "PanelLogin_Stat_TotalHead");
			this.pnlStatTodayHead.Title = Ralvobex.ContentSharing.Localization.local.getString("Form", "PanelLogin_Stat_TodayHead");
			
			int j = lvShares.Columns.Count;
			for(int i = 0; i < j; i++)
			{
				lvShares.Columns[i].Text = Ralvobex.ContentSharing.Localization.local.getString("Form", "PanelLinkMgr_ListView_Column_" + i);
			}
			Ralvobex.ContentSharing.Localization.local.ApplyFontStyle(
		        new object[]{
		                   lblName
						  ,lblPassword
						  ,chbxSavePassword
						  ,chbxAutoSignIn
						  ,lklblForgetPassword
						  ,lklblRegister
						  ,lklblTellMeMore}, "01" );

			Ralvobex.ContentSharing.Localization.local.ApplyFontStyle(
		        new object[]{
		                   lklbSpace
						  ,tbxName
						  ,tbxPassword
						  ,lklbMsgTitle
						  ,lklbMsgTotal
						  ,lblStatPanelName
						  ,lblUpdateDateTime
						  ,lblTotalPageView
						  ,lblTotalDownload
						  ,lblTotalOfflinePageView
						  ,lblTodayDownload
						  ,lblTodayPageView}, "08" );

			this.tvwSylelorTree.OnLanguageChange();

			// Contact Name Textbox Font Style : Default & Enter
			System.Drawing.Font fontDefault =  Ralvobex.ContentSharing.Localization.local.GetFontStyle("02");
			if(fontDefault!=null)
				this.m_AddContactFontDefault = fontDefault;
			System.Drawing.Font fontEnter =  Ralvobex.ContentSharing.Localization.local.GetFontStyle("08");
			if(fontEnter!=null)
				this.m_AddContactFontEnter = fontEnter;
            
			if(this.tbxContactName.ContainsFocus == true)
				this.FocusContactnameTextBox();
			else
				this.ResetContactNameTextBox();

		}

		private void webBrowser_Navigating(object sender, System.Windows.Forms.WebBrowserNavigatingEventArgs e)
		{
		}

		private void HotPanel_WebBrowser_NewWindow(string URL, int Flags, string TargetFrameName, ref object PostData, string Headers, ref bool Processed) {
			try {
				Uri target;
				if (URL != null
					&& Uri.TryCreate(URL, UriKind.Absolute, out target)
					&& (target.Scheme == Uri.UriSchemeHttp || target.Scheme == Uri.UriSchemeHttps)) {
					System.Diagnostics.Process.Start(URL);
				}
			} 
			catch (Exception) {
			}
			finally {
				Processed= true;
			}
		}

		// This function set the dis/able status of all controls according to the status.
		private void ChangePage()
		{			
			this.chbxAutoSignIn.ForeColor = System.Drawing.Color.LightGray;
			this.chbxSavePassword.ForeColor = System.Drawing.Color.LightGray;
			this.lblName.ForeColor = System.Drawing.Color.LightGray;
			this.lblPassword.ForeColor = System.Drawing.Color.LightGray;

			this.SuspendLayout();
			if (_LoginStatus == SolveRen.Global.Enums.LoginPanelStatus.DisConnectINS)
			{
				pnlUserFrm.Dock = DockStyle.None;
				pnlUserFrm.Visible = false;
				pnlLogin.Dock = DockStyle.Fill;
				pnlLogin.Visible = true;
				tvwSylelorTree.Dock = DockStyle.None;
				tvwSylelorTree.Visible = false;

				lblName.Enabled = true;
				lblPassword.Enabled = true;
				tbxName.Enabled = true;
				tbxPassword.Enabled = true;

                this.tbxName.Focus();
				if (this._IsLoginInTried == true)
				{
					this.chbxAutoSignIn.Active = this._LastStateOfAutoSignIn;
					this.chbxSavePassword.Active = this._LastStateOfSavePassword;
				}

				Ralvobex.ContentSharing.Localization.local.ApplyFontStyle(
					new object[]{
							   lblName
							  ,lblPassword
							  ,chbxSavePassword
							  ,chbxAutoSignIn
							  ,lklblForgetPassword
							  ,lklblRegister
							  ,lklblTellMeMore}, "01" );
				Ralvobex.ContentSharing.Localization.local.ApplyFontStyle(
					new object[]{
							   tbxName
							  ,tbxPassword}, "08" );

				this.pnlPassword.BorderColor =  Color.LightGray;
				this.pnlUserName.BorderColor =  Color.LightGray;
			}
			else if (_LoginStatus == SolveRen.Global.Enums.LoginPanelStatus.Connecting)
			{
				this.pnlPassword.BorderColor =  Color.LightGray;
				this.pnlUserName.BorderColor =  Color.LightGray;

				this.tbxName.Enabled = false;
				this.tbxPassword.Enabled = false;

				this._IsLoginInTried = true;
				this._LastStateOfSavePassword = this.chbxSavePassword.Active;
				this._LastStateOfAutoSignIn = this.chbxAutoSignIn.Active;
				this.chbxSavePassword.Active = false;
				this.chbxAutoSignIn.Active = false;

				tvwSylelorTree.Dock = DockStyle.None;
				tvwSylelorTree.Visible = false;
				this.tbxName.Enabled = false;
				this.tbxPassword.Enabled = false;

				Ralvobex.ContentSharing.Localization.local.ApplyFontStyle(
					new object[]{
							   lblName
							  ,lblPassword
							  ,chbxSavePassword
							  ,chbxAutoSignIn
							  ,lklblForgetPassword
							  ,lklblRegister
							  ,lklblTellMeMore
							  ,tbxName
							  ,tbxPassword}, "03" );
			}
			else if (_LoginStatus == SolveRen.Global.Enums.LoginPanelStatus.Connected)
			{
				pnlLogin.Dock = DockStyle.None;
				pnlLogin.Visible = false;
				pnlUserFrm.Dock = DockStyle.Fill;
				pnlUserFrm.Visible = true;
				
				tvwSylelorTree.Dock = DockStyle.Fill;
                tvwSylelorTree.Visible = true;
				btnTabShare_Click(null, null);
			}

			this.Update();
			this.ResumeLayout();
		} 
		public static string DefaultMessage = "Enter Ralvobex user or email address";
		public TextBox TextBoxUserName
		{
			get { return tbxName; }	
		}
		public Label LabelUsername
		{
			get { return lblName;}
		}
		public Label LabelPassword
		{
			get { return lblPassword; }
		}
		public TextBox TextBoxPassword
		{
			get { return tbxPassword; }
		}
		public DalveNia.ZpTreeView DalveNiaView
		{
			get{ return tvwSylelorTree; }
		}
		public MelroRen.RalvobexButtons.ZpImageButton ButtonLoginLogout
		{
			get { return btnLogin; }
		}
		public MelroRen.RalvobexButtons.ZpImageButton ButtonAddContact
		{
			get { return btnAddContact; }
		}
		public Panel PanelLogin
		{
			get { return pnlLogin;}
		}
		public Panel PanelUser
		{
			get { return pnlUserFrm;}
		}
		public TextBox TextBoxContactName
		{
			get { return tbxContactName;}
		}
		public MelroRen.RalvobexButtons.ZpImageButton ButtonAddShare
		{
			get { return btnShare; }
		}


        public MelroRen.General.RalvobexListViews.SharingListView ListViewShares
		{
			get { return lvShares;}
		}
		public PictureBox PctPortrait
		{
			get { return pctPortrait; }
		}
		
		public MelroRen.RalvobexButtons.ZpImageButton ButtonShareEdit
		{
			get { return btnShareEdit; }
		}
		public MelroRen.RalvobexButtons.ZpImageButton ButtonShareDelete
		{
			get { return btnShareDelete; }
		}
		public MelroRen.RalvobexButtons.ZpImageButton ButtonShareCopyUrl
		{
			get { return btnShareCopyUrl; }
		}
		public Label LabelShareFolderCount
		{
			get { return lblShareFolderCount; }
		}
		public Label LabelShareFileCount
		{
			get { return lblShareFileCount; }
		}


		#region Variables
		private bool _IsCancel;
		private bool _IsLoginInTried;
		private bool _LastStateOfAutoSignIn;
		private bool _LastStateOfSavePassword;
		public bool btnCancelClicked
		{
			get { return _IsCancel; }
			set {_IsCancel = value;}
		}

		private SolveRen.Global.Enums.LoginPanelStatus _LoginStatus;
		public SolveRen.Global.Enums.LoginPanelStatus LoginStatus
		{
			get { return _LoginStatus;}
			set 
			{
				_LoginStatus = value;
				this.ChangePage();
			}
		}

		private string zprLink;
		public string RalvobexBaseLink
		{
			set{zprLink = value;}
		}
		public string NewContactName
		{
			get { return this.TextBoxContactName.Text;}
			set { this.TextBoxContactName.Text = value;}
		}
		public string DisplayName
		{
			get { return this.lblOwnerName.Text;}
			set { this.lblOwnerName.Text = value;}
		}
		public string UserName
		{
			get 
			{
                return this.tbxName.Text.ToLower();
			}
			set { this.tbxName.Text = value;}
		}
		public string Password
		{
			get { return this.tbxPassword.Text;}
			set { this.tbxPassword.Text = value;}
		}
		public bool IsAutoLogin
		{
			get { return this.chbxAutoSignIn.Checked;}
			set 
			{ 
				this.chbxAutoSignIn.Checked = value;
				if(this.chbxAutoSignIn.Checked == true)
					this.chbxSavePassword.Checked = true;
			}
		}
		public MelroRen.RalvobexCheckBox.ZpCheckBox CheckboxAutoSignin
		{
			get { return this.chbxAutoSignIn;}
			set { this.chbxAutoSignIn = value;}
		}
		public bool IsSavePassword
		{
			get { return this.chbxSavePassword.Checked;}
			set { this.chbxSavePassword.Checked = value;}
		}
		public MelroRen.RalvobexCheckBox.ZpCheckBox CheckboxSavePassword
		{
			get { return this.chbxSavePassword; }
			set { this.chbxSavePassword.Active = false; }
		}

		#endregion Variables
		#region Link Events
		private void lklblForgetPassword_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			string strLink = @"/forgetpassword.aspx";
			strLink = Ralvobex.ContentSharing.Localization.local.getString("Url", "WebRoot_Local") + strLink;
			
			System.Diagnostics.Process.Start( strLink );
		}
		private void lklblRegister_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			string strLink = @"/register.aspx";
			strLink = Ralvobex.ContentSharing.Localization.local.getString("Url", "WebRoot_Local") + strLink;

			System.Diagnostics.Process.Start( strLink );
		}
		private void lklblTellMeMore_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			string strLink = @"/application.aspx";
			strLink = Ralvobex.ContentSharing.Localization.local.getString("Url", "WebRoot_Local") + strLink;

			System.Diagnostics.Process.Start( strLink );
		}
		#endregion Link Events

		public void ResetContactNameTextBox()
		{
            btnAddContact.Active = false;
			this.tbxContactName.Font = this.m_AddContactFontDefault;
			this.tbxContactName.Text =   tbxContactName.Text = DefaultMessage;
		}
		public void FocusContactnameTextBox()
		{
            btnAddContact.Active = true;
			tbxContactName.Visible = true;
			this.tbxContactName.Font = this.m_AddContactFontEnter;
			this.tbxContactName.Text = "";
		}

		private void tbxContactName_KeyUp(object sender, KeyEventArgs e)
		{
			if(e.KeyCode == Keys.Tab)
			{
                btnAddContact.Active = true;
				btnAddContact.Focus();
			}

		}

		private void tbxContactName_Enter(object sender, EventArgs e)
		{
			FocusContactnameTextBox();
		}

		private void tbxContactName_Leave(object sender, EventArgs e)
		{
		}

		private void flickerFreePanel18_Leave(object sender, EventArgs e)
		{
			ResetContactNameTextBox();
		}

		private void lvShares_SelectedIndexChanged(object sender, EventArgs e)
		{
			if(lvShares.SelectedItems.Count>0)
			{
				EnableButtons();
			}
			else
			{
				DisableButtons();
			}
		}
		public void EnableButtons()
		{
			btnShareEdit.Active = (true);
			btnShareDelete.Active = (true);
			btnShareCopyUrl.Active = (true);
		}
		public void DisableButtons()
		{
			btnShareEdit.Active = (false);
			btnShareDelete.Active = (false);
			btnShareCopyUrl.Active = (false);
		}
		#region TabPanel Functions
		private void TabPanel_HideAll()
		{
			Control[]  contorlPanels = {
				 pnlContractFrm
				,pnlShareFrmEx
				,pnlStatFrm
				,pnlHotFrm
			};

			for(int i=0;i<contorlPanels.Length;i++)
			{
				contorlPanels[i].Visible = false;
				contorlPanels[i].Dock = DockStyle.None;
			}
		}
		private void TabPanel_SelectTab(MelroRen.RalvobexButtons.ZpTabButton btnTab, Control tabPanel)
		{
			btnTab.Checked = true;
			tabPanel.Visible = true;
			tabPanel.Dock = DockStyle.Fill;
		}
		private void btnTabShare_Click(object sender, EventArgs e)
		{
			TabPanel_HideAll();
			TabPanel_SelectTab(this.btnTabShare,this.pnlShareFrmEx);
		}

		private void btnTabContact_Click(object sender, EventArgs e)
		{
			TabPanel_HideAll();
			TabPanel_SelectTab(this.btnTabContact,this.pnlContractFrm);
		}

		private void btnTabStat_Click(object sender, EventArgs e)
		{
			TabPanel_HideAll();
			TabPanel_SelectTab(this.btnTabStat,this.pnlStatFrm);
		}

		private void btnTabHot_Click(object sender, EventArgs e)
		{
			TabPanel_HideAll();
			TabPanel_SelectTab(this.btnTabHot,this.pnlHotFrm);

			string url = Ralvobex.ContentSharing.Localization.local.getString("Url", "Tab_Hot");
			if(this.webBrowser.Url == null || !this.webBrowser.Url.IsAbsoluteUri || this.webBrowser.Url.AbsoluteUri != url)
				this.webBrowser.Navigate(url);
			else
				this.webBrowser.Refresh();
		}

		#endregion TabPanel Functions

		private void lklbSpace_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
            string desLink = @"http://" + Uri.EscapeDataString(tbxName.Text.ToLower()) + @".ralvobex.example";
            System.Diagnostics.Process.Start(desLink);
		}
		private void lklbSpace_MouseEnter(object sender, EventArgs e)
		{
			lklbSpace.LinkVisited = true;
		}
		private void lklbSpace_MouseLeave(object sender, EventArgs e)
		{
			lklbSpace.LinkVisited = false;
		}
        private void lvShares_Resize(object sender, EventArgs e)
        {
            int border = 2;
            int col2Width = 75 + border;
			int col3Width = 16 + border + 7;
			
			lvShares.Columns[0].Width = (lvShares.ClientRectangle.Width - (col2Width + col3Width));
            lvShares.Columns[1].Width = col2Width;
            lvShares.Columns[2].Width = col3Width;
        }

		private void pnlStatTotalHead_Load(object sender, EventArgs e)
		{

		}
		public void Message_UpdateIcon(long idxIcon)
		{
			switch(idxIcon)
			{
				case 0:
					this.pctxMsgIcon.Image = Images_A.ico_msg_system;
					break;
				case 1:
					this.pctxMsgIcon.Image = Images_A.ico_msg_user;
					break;
				case 2:
					this.pctxMsgIcon.Image = Images_A.ico_msg_group;
					break;
				default:
					this.pctxMsgIcon.Image = null;
					break;
			}
		}

		System.Drawing.Font m_AddContactFontEnter ;
		System.Drawing.Font m_AddContactFontDefault;
		
	}	
}
