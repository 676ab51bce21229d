/*
 * Shows a title strip with an optional icon, a title, a share-info label and a Help link, with a
 * description label beneath it. The constructor builds the controls and attaches an image list
 * shared by every instance. It then shows the icon for the current TitleImageType and hooks the
 * language-change event. Captions and fonts are refreshed on every language switch and once on
 * first Load. Setting TitleName moves the share-info label beside the title, and clicking Help
 * hands HelpLink to the shell.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Ralvobex.ContentSharing.Localization;

namespace MelroRen.General
{
	/// <summary>
	/// Summary description for PanelTitle.
	/// </summary>
	public class PanelTitle : System.Windows.Forms.UserControl
	{
        /// <summary>
        /// Values run 0 to 4 in the order GetPanelTitleImageList adds its pictures, and SetImage
        /// uses the value as the list index, so each alias shows the picture of the value it
        /// equals; a new member needs a matching image added at the same position.
        /// </summary>
        public enum IamgeType
        {
            Arrow = 0,
            Mail,
            Walker,
            Add,
            Alert,
            // Names the other windows use for the same five pictures.
            Share = Arrow,
            File = Arrow,
            OpenURL = Arrow,
            None = Arrow,
            Type_Message = Mail,
            TypeSent = Mail,
            WHITE_OTHERS = Walker,
            AddGroup = Add,
            Warning = Alert,
            Question = Alert,
            SemiQuestion = Alert
        }
        private System.ComponentModel.IContainer components;
		private System.Windows.Forms.PictureBox pctImage;
		private System.Windows.Forms.Label lblTitle;
		private System.Windows.Forms.LinkLabel lklblHelp;
		private System.Windows.Forms.Label lblShareInfo;
		private System.Windows.Forms.Label lblDescription;
        private FlickerFreePanel flickerFreePanel1;

        /// <summary>
        /// Removes the language-change handler before the child components are released, so a
        /// language switch after disposal no longer reaches this control's labels.
        /// </summary>
        protected override void Dispose(bool disposing)
		{
            Dispose_Language(disposing);
            if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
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
            this.components = new System.ComponentModel.Container();
            this.flickerFreePanel1 = new MelroRen.General.FlickerFreePanel(this.components);
            this.lklblHelp = new System.Windows.Forms.LinkLabel();
            this.lblShareInfo = new System.Windows.Forms.Label();
            this.lblTitle = new System.Windows.Forms.Label();
            this.pctImage = new System.Windows.Forms.PictureBox();
            this.lblDescription = new System.Windows.Forms.Label();
            this.flickerFreePanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pctImage)).BeginInit();
            this.SuspendLayout();
            // 
            // flickerFreePanel1
            // 
            this.flickerFreePanel1.Controls.Add(this.lklblHelp);
            this.flickerFreePanel1.Controls.Add(this.lblShareInfo);
            this.flickerFreePanel1.Controls.Add(this.lblTitle);
            this.flickerFreePanel1.Controls.Add(this.pctImage);
            this.flickerFreePanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.flickerFreePanel1.Location = new System.Drawing.Point(0, 104);
            this.flickerFreePanel1.Name = "flickerFreePanel1";
            this.flickerFreePanel1.Size = new System.Drawing.Size(281, 24);
            this.flickerFreePanel1.TabIndex = 11;
            // 
            // lklblHelp
            // 
            this.lklblHelp.AutoSize = true;
            this.lklblHelp.BackColor = System.Drawing.Color.Transparent;
            this.lklblHelp.Dock = System.Windows.Forms.DockStyle.Right;
            this.lklblHelp.Font = new System.Drawing.Font("宋体", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lklblHelp.LinkColor = System.Drawing.Color.FromArgb(((System.Byte)(113)), ((System.Byte)(113)), ((System.Byte)(113)));
            this.lklblHelp.Location = new System.Drawing.Point(246, 0);
            this.lklblHelp.Name = "lklblHelp";
            this.lklblHelp.Size = new System.Drawing.Size(35, 14);
            this.lklblHelp.TabIndex = 8;
            this.lklblHelp.TabStop = true;
            this.lklblHelp.Text = "Help";
            this.lklblHelp.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lklblHelp_LinkClicked);
            // 
            // lblShareInfo
            // 
            this.lblShareInfo.AutoSize = true;
            this.lblShareInfo.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblShareInfo.Font = new System.Drawing.Font("Tahoma", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblShareInfo.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(85)), ((System.Byte)(85)), ((System.Byte)(85)));
            this.lblShareInfo.Location = new System.Drawing.Point(38, 0);
            this.lblShareInfo.Name = "lblShareInfo";
            this.lblShareInfo.Size = new System.Drawing.Size(21, 25);
            this.lblShareInfo.TabIndex = 9;
            this.lblShareInfo.Text = "-";
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblTitle.Font = new System.Drawing.Font("黑体", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblTitle.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(113)), ((System.Byte)(113)), ((System.Byte)(113)));
            this.lblTitle.Location = new System.Drawing.Point(24, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(14, 14);
            this.lblTitle.TabIndex = 2;
            this.lblTitle.Text = "-";
            // 
            // pctImage
            // 
            this.pctImage.Dock = System.Windows.Forms.DockStyle.Left;
            this.pctImage.Location = new System.Drawing.Point(0, 0);
            this.pctImage.Name = "pctImage";
            this.pctImage.Size = new System.Drawing.Size(24, 24);
            this.pctImage.TabIndex = 0;
            this.pctImage.TabStop = false;
            this.pctImage.Visible = false;
            // 
            // lblDescription
            // 
            this.lblDescription.AutoSize = true;
            this.lblDescription.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lblDescription.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblDescription.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(85)), ((System.Byte)(85)), ((System.Byte)(85)));
            this.lblDescription.Location = new System.Drawing.Point(0, 128);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(0, 14);
            this.lblDescription.TabIndex = 10;
            this.lblDescription.Visible = false;
            // 
            // PanelTitle
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.flickerFreePanel1);
            this.Controls.Add(this.lblDescription);
            this.Name = "PanelTitle";
            this.Size = new System.Drawing.Size(281, 142);
            this.flickerFreePanel1.ResumeLayout(false);
            this.flickerFreePanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pctImage)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

        private string zaprUrl;
        private string _HelpLink = "";

		public PanelTitle()
		{
			InitializeComponent();
            _HelpLink = zaprUrl + _HelpLink;

            SetStyle(ControlStyles.DoubleBuffer, true);
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);

            // The image list must be in place before DefaultSetting, whose SetImage indexes it;
            // TitleImageType still holds its default 0 (Arrow) here, so the first picture is
            // shown.
            _ImageList = GetPanelTitleImageList();
            DefaultSetting();
            ///本地化
            local.evtLanguageChange.OnLanguageChange += OnLanguageChange;
            // Inside the designer host process named devenv the Load-time language pass is
            // skipped; elsewhere the labels get their localized text and fonts once the control
            // first loads.
            if (System.Diagnostics.Process.GetCurrentProcess().ProcessName != "devenv")
            {
                Load += Load_InitLanguage;
            }
		}

        /// <summary>
        /// Only the disposing pass detaches the handler added in the constructor; a finalizer pass
        /// leaves the event alone.
        /// </summary>
        protected void Dispose_Language(bool disposing)
        {
            if (disposing)
            {
                local.evtLanguageChange.OnLanguageChange -= OnLanguageChange;
            }
        }
        /// <summary>
        /// Runs the language pass once and then unsubscribes itself, so later loads do not repeat
        /// it; later switches arrive through OnLanguageChange directly.
        /// </summary>
        private void Load_InitLanguage(object sender, EventArgs e)
        {
            OnLanguageChange();
            this.Load -= Load_InitLanguage;
        }
        /// <summary>
        /// Reloads the Help caption from the Form section and gives the title, Help link and
        /// description each their own named font style; the share-info label keeps its designer
        /// font.
        /// </summary>
        public void OnLanguageChange()
        {
            lklblHelp.Text = local.getString("Form", "PanelTitle_Link_Help");
            
            local.ApplyFontStyle(new object[] { lblTitle }, "07");
            local.ApplyFontStyle(new object[] { lklblHelp }, "09");
            local.ApplyFontStyle(new object[] { lblDescription }, "06");
        }
        ///共享人数
        public string ShareInfo
        {
            get { return lblShareInfo.Text; }
            set 
            {
                value = "";
                lblShareInfo.Text = value; 
                ArrangeLabels(); 
            }
        }
        ///标题
        public string TitleName
        {
            get { return lblTitle.Text; }
            // A new title changes the AutoSize label's width, so the share-info label is moved to
            // stay flush against its right edge.
            set { lblTitle.Text = value; ArrangeLabels(); }
        }
        ///帮助链接
        public string HelpLink
        {
            get { return _HelpLink; }
            set { _HelpLink = value; }
        }
        /// <summary>
        /// Zapr网站URL 后面要加上Languag相应的网站
        /// </summary>
        public string ZaprURL
        {
            get { return zaprUrl; }
            set { zaprUrl = value; }
        }
        ///是否显示链接
        public bool ShowLink
        {
            get { return lklblHelp.Visible; }
            set { lklblHelp.Visible = value; }
        }

        ///图标类型
        private PanelTitle.IamgeType _TitleImageType;
        public PanelTitle.IamgeType TitleImageType
        {
            get { return _TitleImageType; }
            // Setting the type swaps the picture at once through SetImage.
            set { _TitleImageType = value; SetImage(); }
        }


        /// <summary>
        /// Points to the single list shared by every PanelTitle.
        /// </summary>
        private RalvobexImageList _ImageList;

        public string Description
        {
            get { return lblDescription.Text; }
            set { lblDescription.Text = value;}
        }


        protected override void OnPaintBackground(System.Windows.Forms.PaintEventArgs pevent)
        {
            base.OnPaintBackground(pevent);
        }
        //显示信息
        private void ArrangeLabels()
        {
            // Keeps Y and sets X to the title's right edge: with the title at X 24 and 14 wide,
            // the share-info label lands at 38, which is also where the designer places it.
            lblShareInfo.Location = new System.Drawing.Point(lblTitle.Location.X + lblTitle.Width, lblShareInfo.Location.Y);
        }

        //重新设定图标
        private void SetImage()
        {
            // Indexes the list by the enum's number, e.g. Question equals Alert, 4, and shows the
            // fifth picture added; the cast expects each stored image to be a Bitmap.
            pctImage.Image = (Bitmap)_ImageList[(int)_TitleImageType];
        }
        // 默认值设置
        private void DefaultSetting()
        {
            SetImage();
        }
        //帮助链接，打开网页
        private void lklblHelp_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            // The link string is handed to the shell, which opens a URL in the default browser;
            // what opens depends only on the HelpLink value at click time.
            System.Diagnostics.Process.Start(_HelpLink);
        }

        ////图片
        public RalvobexImageList GetPanelTitleImageList()
        {
            // Builds the list on the first call and keeps it in a static field of
            // RalvobexImageList, so every later PanelTitle reuses the same five images; the add
            // order fixes the indexes 0 to 4 used by IamgeType.
            if (RalvobexImageList._PanelTitleImageList == null)
            {
                RalvobexImageList._PanelTitleImageList = new RalvobexImageList();
                RalvobexImageList._PanelTitleImageList.AddImage(Images_A.i_share);
                RalvobexImageList._PanelTitleImageList.AddImage(Images_A.i_notify);
                RalvobexImageList._PanelTitleImageList.AddImage(Images_A.i_startup);
                RalvobexImageList._PanelTitleImageList.AddImage(Images_A.i_add);
                RalvobexImageList._PanelTitleImageList.AddImage(Images_A.i_alert);    
            }
            
            return RalvobexImageList._PanelTitleImageList;
        }
   
    }
}
