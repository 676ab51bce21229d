namespace EvteNix
{
    partial class PluginManagerForm
    {
        private System.ComponentModel.IContainer components;
        private MelroRen.General.FlickerFreePanel pnlPluginList;
        private MelroRen.General.FlickerFreePanel flickerFreePanel1;
        private MelroRen.ZaprButtons.ZpNormalButton btnOK;
        private MelroRen.ZaprButtons.ZpNormalButton btnCancel;
        private MelroRen.ZaprButtons.ZpNormalButton btnApply;
        private MelroRen.General.FlickerFreePanel flickerFreePanel2;
        private MelroRen.General.FlickerFreePanel pnlPluginInfo;
        private MelroRen.General.FlickerFreePanel flickerFreePanel3;
        private MelroRen.General.FlickerFreePanel pnlPluginConfig;
        private MelroRen.General.FlickFreeTable tblPluginInfo;
        private System.Windows.Forms.Label lblVersion;
        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.Label lblNameLabel;
        private System.Windows.Forms.Label lblVersionLabel;
        private System.Windows.Forms.Label lblAuthor;
        private System.Windows.Forms.Label lblAuthorLabel;
        private System.Windows.Forms.Label lblInstallDate;
        private System.Windows.Forms.Label lblInstallDateLabel;
        private System.Windows.Forms.Label lblDescriptionLabel;
        private System.Windows.Forms.Label lblDescription;
        private System.Windows.Forms.Label lblMessage;
        private System.Windows.Forms.Label lblFileNameLabel;
        private System.Windows.Forms.Label lblFileName;
        private System.Windows.Forms.ListView lvPlugin;
        private System.Windows.Forms.Label lblHomePageLabel;
        private System.Windows.Forms.LinkLabel lklbHomePage;

        protected override void Dispose(bool disposing)
        {
            Dispose_Language(disposing);
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pnlPluginList = new MelroRen.General.FlickerFreePanel(this.components);
            this.lvPlugin = new System.Windows.Forms.ListView();
            this.flickerFreePanel1 = new MelroRen.General.FlickerFreePanel(this.components);
            this.btnApply = new MelroRen.ZaprButtons.ZpNormalButton();
            this.btnOK = new MelroRen.ZaprButtons.ZpNormalButton();
            this.btnCancel = new MelroRen.ZaprButtons.ZpNormalButton();
            this.flickerFreePanel2 = new MelroRen.General.FlickerFreePanel(this.components);
            this.pnlPluginInfo = new MelroRen.General.FlickerFreePanel(this.components);
            this.tblPluginInfo = new MelroRen.General.FlickFreeTable(this.components);
            this.lblName = new System.Windows.Forms.Label();
            this.lblNameLabel = new System.Windows.Forms.Label();
            this.lblDescriptionLabel = new System.Windows.Forms.Label();
            this.lblDescription = new System.Windows.Forms.Label();
            this.lblVersionLabel = new System.Windows.Forms.Label();
            this.lblAuthorLabel = new System.Windows.Forms.Label();
            this.lblVersion = new System.Windows.Forms.Label();
            this.lblFileNameLabel = new System.Windows.Forms.Label();
            this.lblInstallDateLabel = new System.Windows.Forms.Label();
            this.lblAuthor = new System.Windows.Forms.Label();
            this.lblHomePageLabel = new System.Windows.Forms.Label();
            this.lblInstallDate = new System.Windows.Forms.Label();
            this.lblFileName = new System.Windows.Forms.Label();
            this.lklbHomePage = new System.Windows.Forms.LinkLabel();
            this.flickerFreePanel3 = new MelroRen.General.FlickerFreePanel(this.components);
            this.pnlPluginConfig = new MelroRen.General.FlickerFreePanel(this.components);
            this.lblMessage = new System.Windows.Forms.Label();
            this.pnlPluginList.SuspendLayout();
            this.flickerFreePanel1.SuspendLayout();
            this.pnlPluginInfo.SuspendLayout();
            this.tblPluginInfo.SuspendLayout();
            this.pnlPluginConfig.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlPluginList
            // 
            this.pnlPluginList.BackColor = System.Drawing.Color.White;
            this.pnlPluginList.BorderColor = System.Drawing.Color.FromArgb(188, 188, 188);
            this.pnlPluginList.BorderMode = MelroRen.General.FlickerFreePanelBorderMode.All;
            this.pnlPluginList.Controls.Add(this.lvPlugin);
            this.pnlPluginList.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlPluginList.Location = new System.Drawing.Point(12, 14);
            this.pnlPluginList.Name = "pnlPluginList";
            this.pnlPluginList.Padding = new System.Windows.Forms.Padding(1);
            this.pnlPluginList.Size = new System.Drawing.Size(200, 306);
            this.pnlPluginList.TabIndex = 0;
            // 
            // lvPlugin
            // 
            this.lvPlugin.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lvPlugin.CheckBoxes = true;
            this.lvPlugin.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvPlugin.HideSelection = false;
            this.lvPlugin.Location = new System.Drawing.Point(1, 1);
            this.lvPlugin.MultiSelect = false;
            this.lvPlugin.Name = "lvPlugin";
            this.lvPlugin.Size = new System.Drawing.Size(198, 304);
            this.lvPlugin.TabIndex = 0;
            this.lvPlugin.UseCompatibleStateImageBehavior = false;
            this.lvPlugin.View = System.Windows.Forms.View.List;
            this.lvPlugin.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.lvPlugin_ItemChecked);
            this.lvPlugin.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.lvPlugin_ItemSelectionChanged);
            // 
            // flickerFreePanel1
            // 
            this.flickerFreePanel1.Controls.Add(this.btnApply);
            this.flickerFreePanel1.Controls.Add(this.btnOK);
            this.flickerFreePanel1.Controls.Add(this.btnCancel);
            this.flickerFreePanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.flickerFreePanel1.Location = new System.Drawing.Point(12, 320);
            this.flickerFreePanel1.Name = "flickerFreePanel1";
            this.flickerFreePanel1.Size = new System.Drawing.Size(552, 31);
            this.flickerFreePanel1.TabIndex = 1;
            // 
            // btnApply
            // 
            this.btnApply.Active = true;
            this.btnApply.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnApply.ButtonStyle = MelroRen.ZaprButtons.ZpNormalButton.ButtonStyles.Default;
            this.btnApply.DisableForeColor = System.Drawing.Color.FromArgb(192, 192, 192);
            this.btnApply.FocusColorWithMouse = System.Drawing.Color.FromArgb(248, 183, 59);
            this.btnApply.FocusColorWithoutMouse = System.Drawing.Color.FromArgb(152, 184, 233);
            this.btnApply.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.btnApply.ForeColor = System.Drawing.Color.Black;
            this.btnApply.GradientStyle = MelroRen.ZaprButtons.ZpNormalButton.GradientStyles.Vertical;
            this.btnApply.HoverBorderColor = System.Drawing.Color.FromArgb(0, 51, 102);
            this.btnApply.HoverColorA = System.Drawing.Color.FromArgb(226, 225, 218);
            this.btnApply.HoverColorB = System.Drawing.Color.FromArgb(226, 225, 218);
            this.btnApply.ImageAligns = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnApply.ImageDisable = null;
            this.btnApply.ImageFocus = null;
            this.btnApply.ImageHover = null;
            this.btnApply.ImageNormal = null;
            this.btnApply.Location = new System.Drawing.Point(345, 10);
            this.btnApply.Name = "btnApply";
            this.btnApply.NormalBorderColor = System.Drawing.Color.FromArgb(0, 51, 102);
            this.btnApply.NormalColorA = System.Drawing.Color.White;
            this.btnApply.NormalColorB = System.Drawing.Color.FromArgb(203, 203, 203);
            this.btnApply.Size = new System.Drawing.Size(65, 21);
            this.btnApply.SmoothingQuality = MelroRen.ZaprButtons.ZpNormalButton.SmoothingQualities.HighQuality;
            this.btnApply.TabIndex = 2;
            this.btnApply.Text = "Apply";
            this.btnApply.TextAligns = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
            // 
            // btnOK
            // 
            this.btnOK.Active = true;
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.ButtonStyle = MelroRen.ZaprButtons.ZpNormalButton.ButtonStyles.Default;
            this.btnOK.DisableForeColor = System.Drawing.Color.FromArgb(192, 192, 192);
            this.btnOK.FocusColorWithMouse = System.Drawing.Color.FromArgb(248, 183, 59);
            this.btnOK.FocusColorWithoutMouse = System.Drawing.Color.FromArgb(152, 184, 233);
            this.btnOK.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.btnOK.ForeColor = System.Drawing.Color.Black;
            this.btnOK.GradientStyle = MelroRen.ZaprButtons.ZpNormalButton.GradientStyles.Vertical;
            this.btnOK.HoverBorderColor = System.Drawing.Color.FromArgb(0, 51, 102);
            this.btnOK.HoverColorA = System.Drawing.Color.FromArgb(226, 225, 218);
            this.btnOK.HoverColorB = System.Drawing.Color.FromArgb(226, 225, 218);
            this.btnOK.ImageAligns = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnOK.ImageDisable = null;
            this.btnOK.ImageFocus = null;
            this.btnOK.ImageHover = null;
            this.btnOK.ImageNormal = null;
            this.btnOK.Location = new System.Drawing.Point(416, 10);
            this.btnOK.Name = "btnOK";
            this.btnOK.NormalBorderColor = System.Drawing.Color.FromArgb(0, 51, 102);
            this.btnOK.NormalColorA = System.Drawing.Color.White;
            this.btnOK.NormalColorB = System.Drawing.Color.FromArgb(203, 203, 203);
            this.btnOK.Size = new System.Drawing.Size(65, 21);
            this.btnOK.SmoothingQuality = MelroRen.ZaprButtons.ZpNormalButton.SmoothingQualities.HighQuality;
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "Ok";
            this.btnOK.TextAligns = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Active = true;
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.ButtonStyle = MelroRen.ZaprButtons.ZpNormalButton.ButtonStyles.Default;
            this.btnCancel.DisableForeColor = System.Drawing.Color.FromArgb(192, 192, 192);
            this.btnCancel.FocusColorWithMouse = System.Drawing.Color.FromArgb(248, 183, 59);
            this.btnCancel.FocusColorWithoutMouse = System.Drawing.Color.FromArgb(152, 184, 233);
            this.btnCancel.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.btnCancel.ForeColor = System.Drawing.Color.Black;
            this.btnCancel.GradientStyle = MelroRen.ZaprButtons.ZpNormalButton.GradientStyles.Vertical;
            this.btnCancel.HoverBorderColor = System.Drawing.Color.FromArgb(0, 51, 102);
            this.btnCancel.HoverColorA = System.Drawing.Color.FromArgb(226, 225, 218);
            this.btnCancel.HoverColorB = System.Drawing.Color.FromArgb(226, 225, 218);
            this.btnCancel.ImageAligns = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnCancel.ImageDisable = null;
            this.btnCancel.ImageFocus = null;
            this.btnCancel.ImageHover = null;
            this.btnCancel.ImageNormal = null;
            this.btnCancel.Location = new System.Drawing.Point(487, 10);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.NormalBorderColor = System.Drawing.Color.FromArgb(0, 51, 102);
            this.btnCancel.NormalColorA = System.Drawing.Color.White;
            this.btnCancel.NormalColorB = System.Drawing.Color.FromArgb(203, 203, 203);
            this.btnCancel.Size = new System.Drawing.Size(65, 21);
            this.btnCancel.SmoothingQuality = MelroRen.ZaprButtons.ZpNormalButton.SmoothingQualities.HighQuality;
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.TextAligns = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // flickerFreePanel2
            // 
            this.flickerFreePanel2.Dock = System.Windows.Forms.DockStyle.Left;
            this.flickerFreePanel2.Location = new System.Drawing.Point(212, 14);
            this.flickerFreePanel2.Name = "flickerFreePanel2";
            this.flickerFreePanel2.Size = new System.Drawing.Size(10, 306);
            this.flickerFreePanel2.TabIndex = 2;
            // 
            // pnlPluginInfo
            // 
            this.pnlPluginInfo.AutoSize = true;
            this.pnlPluginInfo.BorderColor = System.Drawing.Color.FromArgb(188, 188, 188);
            this.pnlPluginInfo.BorderMode = MelroRen.General.FlickerFreePanelBorderMode.All;
            this.pnlPluginInfo.Controls.Add(this.tblPluginInfo);
            this.pnlPluginInfo.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlPluginInfo.Location = new System.Drawing.Point(222, 14);
            this.pnlPluginInfo.Name = "pnlPluginInfo";
            this.pnlPluginInfo.Size = new System.Drawing.Size(342, 75);
            this.pnlPluginInfo.TabIndex = 3;
            // 
            // tblPluginInfo
            // 
            this.tblPluginInfo.AutoSize = true;
            this.tblPluginInfo.ColumnCount = 4;
            this.tblPluginInfo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tblPluginInfo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tblPluginInfo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tblPluginInfo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tblPluginInfo.Controls.Add(this.lblName, 1, 0);
            this.tblPluginInfo.Controls.Add(this.lblNameLabel, 0, 0);
            this.tblPluginInfo.Controls.Add(this.lblDescriptionLabel, 0, 4);
            this.tblPluginInfo.Controls.Add(this.lblDescription, 1, 4);
            this.tblPluginInfo.Controls.Add(this.lblVersionLabel, 2, 0);
            this.tblPluginInfo.Controls.Add(this.lblAuthorLabel, 0, 1);
            this.tblPluginInfo.Controls.Add(this.lblVersion, 3, 0);
            this.tblPluginInfo.Controls.Add(this.lblFileNameLabel, 2, 1);
            this.tblPluginInfo.Controls.Add(this.lblInstallDateLabel, 0, 2);
            this.tblPluginInfo.Controls.Add(this.lblAuthor, 1, 1);
            this.tblPluginInfo.Controls.Add(this.lblHomePageLabel, 0, 3);
            this.tblPluginInfo.Controls.Add(this.lblInstallDate, 1, 2);
            this.tblPluginInfo.Controls.Add(this.lblFileName, 3, 1);
            this.tblPluginInfo.Controls.Add(this.lklbHomePage, 1, 3);
            this.tblPluginInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblPluginInfo.Location = new System.Drawing.Point(0, 0);
            this.tblPluginInfo.Name = "tblPluginInfo";
            this.tblPluginInfo.RowCount = 5;
            this.tblPluginInfo.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tblPluginInfo.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tblPluginInfo.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tblPluginInfo.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tblPluginInfo.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tblPluginInfo.Size = new System.Drawing.Size(342, 75);
            this.tblPluginInfo.TabIndex = 0;
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblName.Location = new System.Drawing.Point(80, 1);
            this.lblName.Margin = new System.Windows.Forms.Padding(1);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(99, 12);
            this.lblName.TabIndex = 1;
            this.lblName.Text = "Plugin";
            this.lblName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblNameLabel
            // 
            this.lblNameLabel.AutoSize = true;
            this.lblNameLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblNameLabel.Location = new System.Drawing.Point(1, 1);
            this.lblNameLabel.Margin = new System.Windows.Forms.Padding(1);
            this.lblNameLabel.Name = "lblNameLabel";
            this.lblNameLabel.Size = new System.Drawing.Size(77, 12);
            this.lblNameLabel.TabIndex = 0;
            this.lblNameLabel.Text = "Name";
            this.lblNameLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblDescriptionLabel
            // 
            this.lblDescriptionLabel.AutoSize = true;
            this.lblDescriptionLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblDescriptionLabel.Location = new System.Drawing.Point(1, 57);
            this.lblDescriptionLabel.Margin = new System.Windows.Forms.Padding(1);
            this.lblDescriptionLabel.Name = "lblDescriptionLabel";
            this.lblDescriptionLabel.Size = new System.Drawing.Size(77, 17);
            this.lblDescriptionLabel.TabIndex = 10;
            this.lblDescriptionLabel.Text = "Description";
            // 
            // lblDescription
            // 
            this.lblDescription.AutoSize = true;
            this.tblPluginInfo.SetColumnSpan(this.lblDescription, 3);
            this.lblDescription.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblDescription.Location = new System.Drawing.Point(80, 57);
            this.lblDescription.Margin = new System.Windows.Forms.Padding(1);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Padding = new System.Windows.Forms.Padding(0, 0, 0, 5);
            this.lblDescription.Size = new System.Drawing.Size(261, 17);
            this.lblDescription.TabIndex = 11;
            this.lblDescription.Text = "[Plugin Description]";
            // 
            // lblVersionLabel
            // 
            this.lblVersionLabel.AutoSize = true;
            this.lblVersionLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblVersionLabel.Location = new System.Drawing.Point(181, 1);
            this.lblVersionLabel.Margin = new System.Windows.Forms.Padding(1);
            this.lblVersionLabel.Name = "lblVersionLabel";
            this.lblVersionLabel.Size = new System.Drawing.Size(59, 12);
            this.lblVersionLabel.TabIndex = 5;
            this.lblVersionLabel.Text = "Version";
            this.lblVersionLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblAuthorLabel
            // 
            this.lblAuthorLabel.AutoSize = true;
            this.lblAuthorLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblAuthorLabel.Location = new System.Drawing.Point(1, 15);
            this.lblAuthorLabel.Margin = new System.Windows.Forms.Padding(1);
            this.lblAuthorLabel.Name = "lblAuthorLabel";
            this.lblAuthorLabel.Size = new System.Drawing.Size(77, 12);
            this.lblAuthorLabel.TabIndex = 6;
            this.lblAuthorLabel.Text = "Author";
            this.lblAuthorLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblVersion
            // 
            this.lblVersion.AutoSize = true;
            this.lblVersion.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblVersion.Location = new System.Drawing.Point(242, 1);
            this.lblVersion.Margin = new System.Windows.Forms.Padding(1);
            this.lblVersion.Name = "lblVersion";
            this.lblVersion.Size = new System.Drawing.Size(99, 12);
            this.lblVersion.TabIndex = 3;
            this.lblVersion.Text = "0.0.0.0";
            this.lblVersion.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblFileNameLabel
            // 
            this.lblFileNameLabel.AutoSize = true;
            this.lblFileNameLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblFileNameLabel.Location = new System.Drawing.Point(181, 15);
            this.lblFileNameLabel.Margin = new System.Windows.Forms.Padding(1);
            this.lblFileNameLabel.Name = "lblFileNameLabel";
            this.lblFileNameLabel.Size = new System.Drawing.Size(59, 12);
            this.lblFileNameLabel.TabIndex = 8;
            this.lblFileNameLabel.Text = "File Name";
            this.lblFileNameLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblInstallDateLabel
            // 
            this.lblInstallDateLabel.AutoSize = true;
            this.lblInstallDateLabel.Location = new System.Drawing.Point(1, 29);
            this.lblInstallDateLabel.Margin = new System.Windows.Forms.Padding(1);
            this.lblInstallDateLabel.Name = "lblInstallDateLabel";
            this.lblInstallDateLabel.Size = new System.Drawing.Size(77, 12);
            this.lblInstallDateLabel.TabIndex = 8;
            this.lblInstallDateLabel.Text = "Install Date";
            this.lblInstallDateLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblAuthor
            // 
            this.lblAuthor.AutoSize = true;
            this.lblAuthor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblAuthor.Location = new System.Drawing.Point(80, 15);
            this.lblAuthor.Margin = new System.Windows.Forms.Padding(1);
            this.lblAuthor.Name = "lblAuthor";
            this.lblAuthor.Size = new System.Drawing.Size(99, 12);
            this.lblAuthor.TabIndex = 7;
            this.lblAuthor.Text = "Plugin Author";
            this.lblAuthor.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblHomePageLabel
            // 
            this.lblHomePageLabel.AutoSize = true;
            this.lblHomePageLabel.Location = new System.Drawing.Point(1, 43);
            this.lblHomePageLabel.Margin = new System.Windows.Forms.Padding(1);
            this.lblHomePageLabel.Name = "lblHomePageLabel";
            this.lblHomePageLabel.Size = new System.Drawing.Size(53, 12);
            this.lblHomePageLabel.TabIndex = 8;
            this.lblHomePageLabel.Text = "HomePage";
            this.lblHomePageLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblInstallDate
            // 
            this.lblInstallDate.AutoSize = true;
            this.tblPluginInfo.SetColumnSpan(this.lblInstallDate, 3);
            this.lblInstallDate.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblInstallDate.Location = new System.Drawing.Point(80, 29);
            this.lblInstallDate.Margin = new System.Windows.Forms.Padding(1);
            this.lblInstallDate.Name = "lblInstallDate";
            this.lblInstallDate.Size = new System.Drawing.Size(261, 12);
            this.lblInstallDate.TabIndex = 9;
            this.lblInstallDate.Text = "0000/00/00 00:00:00";
            this.lblInstallDate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblFileName
            // 
            this.lblFileName.AutoSize = true;
            this.lblFileName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblFileName.Location = new System.Drawing.Point(242, 15);
            this.lblFileName.Margin = new System.Windows.Forms.Padding(1);
            this.lblFileName.Name = "lblFileName";
            this.lblFileName.Size = new System.Drawing.Size(99, 12);
            this.lblFileName.TabIndex = 9;
            this.lblFileName.Text = "Plugin.dll";
            this.lblFileName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lklbHomePage
            // 
            this.lklbHomePage.AutoSize = true;
            this.tblPluginInfo.SetColumnSpan(this.lklbHomePage, 3);
            this.lklbHomePage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lklbHomePage.Location = new System.Drawing.Point(80, 43);
            this.lklbHomePage.Margin = new System.Windows.Forms.Padding(1);
            this.lklbHomePage.Name = "lklbHomePage";
            this.lklbHomePage.Size = new System.Drawing.Size(261, 12);
            this.lklbHomePage.TabIndex = 12;
            this.lklbHomePage.TabStop = true;
            this.lklbHomePage.Text = "http://www.plugins.example/plugin/index.aspx";
            this.lklbHomePage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lklbHomePage.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lklbHomePage_LinkClicked);
            // 
            // flickerFreePanel3
            // 
            this.flickerFreePanel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.flickerFreePanel3.Location = new System.Drawing.Point(222, 89);
            this.flickerFreePanel3.Name = "flickerFreePanel3";
            this.flickerFreePanel3.Size = new System.Drawing.Size(342, 10);
            this.flickerFreePanel3.TabIndex = 4;
            // 
            // pnlPluginConfig
            // 
            this.pnlPluginConfig.AutoScroll = true;
            this.pnlPluginConfig.BackColor = System.Drawing.Color.White;
            this.pnlPluginConfig.BorderColor = System.Drawing.Color.FromArgb(188, 188, 188);
            this.pnlPluginConfig.BorderMode = MelroRen.General.FlickerFreePanelBorderMode.All;
            this.pnlPluginConfig.Controls.Add(this.lblMessage);
            this.pnlPluginConfig.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlPluginConfig.Location = new System.Drawing.Point(222, 99);
            this.pnlPluginConfig.Name = "pnlPluginConfig";
            this.pnlPluginConfig.Padding = new System.Windows.Forms.Padding(1);
            this.pnlPluginConfig.Size = new System.Drawing.Size(342, 221);
            this.pnlPluginConfig.TabIndex = 5;
            // 
            // lblMessage
            // 
            this.lblMessage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblMessage.Location = new System.Drawing.Point(1, 1);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(340, 219);
            this.lblMessage.TabIndex = 0;
            this.lblMessage.Text = "This Plugin No Config";
            this.lblMessage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // PluginManagerForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(241, 241, 241);
            this.ClientSize = new System.Drawing.Size(576, 365);
            this.Controls.Add(this.pnlPluginConfig);
            this.Controls.Add(this.flickerFreePanel3);
            this.Controls.Add(this.pnlPluginInfo);
            this.Controls.Add(this.flickerFreePanel2);
            this.Controls.Add(this.pnlPluginList);
            this.Controls.Add(this.flickerFreePanel1);
            this.Name = "PluginManagerForm";
            this.Padding = new System.Windows.Forms.Padding(12, 14, 12, 14);
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Ralvobex - Plugin Manager";
            this.pnlPluginList.ResumeLayout(false);
            this.flickerFreePanel1.ResumeLayout(false);
            this.pnlPluginInfo.ResumeLayout(false);
            this.pnlPluginInfo.PerformLayout();
            this.tblPluginInfo.ResumeLayout(false);
            this.tblPluginInfo.PerformLayout();
            this.pnlPluginConfig.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
