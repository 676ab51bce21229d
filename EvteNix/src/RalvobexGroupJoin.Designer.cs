namespace EvteNix
{
    partial class RalvobexGroupJoin
    {
        private System.ComponentModel.IContainer components;

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ralvobexPanel1 = new MelroRen.General.ZaprPanel();
            this.lvGroups = new System.Windows.Forms.ListView();
            this.headGroupName = new System.Windows.Forms.ColumnHeader();
            this.headGroupDesc = new System.Windows.Forms.ColumnHeader();
            this.flickFreeTable1 = new MelroRen.General.FlickFreeTable(this.components);
            this.lblSelectLang = new System.Windows.Forms.Label();
            this.cmbxLocal = new System.Windows.Forms.ComboBox();
            this.flickerFreePanel1 = new MelroRen.General.FlickerFreePanel(this.components);
            this.btnJoinGroup = new MelroRen.ZaprButtons.ZpNormalButton();
            this.btnCancel = new MelroRen.ZaprButtons.ZpNormalButton();
            this.pnlTop = new MelroRen.General.PanelTitle();
            this.headSep = new System.Windows.Forms.ColumnHeader();
            this.ralvobexPanel1.SuspendLayout();
            this.flickFreeTable1.SuspendLayout();
            this.flickerFreePanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // ralvobexPanel1
            // 
            this.ralvobexPanel1.BorderColor = System.Drawing.Color.FromArgb(188, 188, 188);
            this.ralvobexPanel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ralvobexPanel1.Controls.Add(this.lvGroups);
            this.ralvobexPanel1.Controls.Add(this.flickFreeTable1);
            this.ralvobexPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ralvobexPanel1.Location = new System.Drawing.Point(12, 52);
            this.ralvobexPanel1.Name = "ralvobexPanel1";
            this.ralvobexPanel1.Padding = new System.Windows.Forms.Padding(1);
            this.ralvobexPanel1.Size = new System.Drawing.Size(402, 154);
            this.ralvobexPanel1.TabIndex = 2;
            // 
            // lvGroups
            // 
            this.lvGroups.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lvGroups.CheckBoxes = true;
            this.lvGroups.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.headGroupName,
            this.headSep,
            this.headGroupDesc});
            this.lvGroups.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvGroups.FullRowSelect = true;
            this.lvGroups.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.lvGroups.Location = new System.Drawing.Point(1, 23);
            this.lvGroups.Margin = new System.Windows.Forms.Padding(1);
            this.lvGroups.Name = "lvGroups";
            this.lvGroups.Size = new System.Drawing.Size(400, 130);
            this.lvGroups.TabIndex = 1;
            this.lvGroups.UseCompatibleStateImageBehavior = false;
            this.lvGroups.View = System.Windows.Forms.View.Details;
            // 
            // headGroupName
            // 
            this.headGroupName.Text = "Group Name";
            // 
            // headGroupDesc
            // 
            this.headGroupDesc.DisplayIndex = 1;
            this.headGroupDesc.Text = "Description";
            // 
            // flickFreeTable1
            // 
            this.flickFreeTable1.ColumnCount = 2;
            this.flickFreeTable1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.flickFreeTable1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.flickFreeTable1.Controls.Add(this.lblSelectLang, 0, 0);
            this.flickFreeTable1.Controls.Add(this.cmbxLocal, 1, 0);
            this.flickFreeTable1.Dock = System.Windows.Forms.DockStyle.Top;
            this.flickFreeTable1.Location = new System.Drawing.Point(1, 1);
            this.flickFreeTable1.Name = "flickFreeTable1";
            this.flickFreeTable1.RowCount = 1;
            this.flickFreeTable1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.flickFreeTable1.Size = new System.Drawing.Size(400, 22);
            this.flickFreeTable1.TabIndex = 0;
            // 
            // lblSelectLang
            // 
            this.lblSelectLang.AutoSize = true;
            this.lblSelectLang.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblSelectLang.Location = new System.Drawing.Point(1, 1);
            this.lblSelectLang.Margin = new System.Windows.Forms.Padding(1);
            this.lblSelectLang.Name = "lblSelectLang";
            this.lblSelectLang.Size = new System.Drawing.Size(113, 20);
            this.lblSelectLang.TabIndex = 0;
            this.lblSelectLang.Text = "Select Group Local";
            this.lblSelectLang.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cmbxLocal
            // 
            this.cmbxLocal.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmbxLocal.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbxLocal.FormattingEnabled = true;
            this.cmbxLocal.Location = new System.Drawing.Point(116, 1);
            this.cmbxLocal.Margin = new System.Windows.Forms.Padding(1);
            this.cmbxLocal.Name = "cmbxLocal";
            this.cmbxLocal.Size = new System.Drawing.Size(283, 20);
            this.cmbxLocal.TabIndex = 1;
            this.cmbxLocal.SelectedIndexChanged += new System.EventHandler(this.cmbxLocal_SelectedIndexChanged);
            // 
            // flickerFreePanel1
            // 
            this.flickerFreePanel1.Controls.Add(this.btnJoinGroup);
            this.flickerFreePanel1.Controls.Add(this.btnCancel);
            this.flickerFreePanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.flickerFreePanel1.Location = new System.Drawing.Point(12, 206);
            this.flickerFreePanel1.Name = "flickerFreePanel1";
            this.flickerFreePanel1.Size = new System.Drawing.Size(402, 33);
            this.flickerFreePanel1.TabIndex = 1;
            // 
            // btnJoinGroup
            // 
            this.btnJoinGroup.Active = true;
            this.btnJoinGroup.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnJoinGroup.ButtonStyle = MelroRen.ZaprButtons.ZpNormalButton.ButtonStyles.Rectangle;
            this.btnJoinGroup.DisableForeColor = System.Drawing.Color.FromArgb(192, 192, 192);
            this.btnJoinGroup.FocusColorWithMouse = System.Drawing.Color.FromArgb(248, 183, 59);
            this.btnJoinGroup.FocusColorWithoutMouse = System.Drawing.Color.FromArgb(152, 184, 233);
            this.btnJoinGroup.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.btnJoinGroup.ForeColor = System.Drawing.Color.Black;
            this.btnJoinGroup.GradientStyle = MelroRen.ZaprButtons.ZpNormalButton.GradientStyles.Vertical;
            this.btnJoinGroup.HoverBorderColor = System.Drawing.Color.FromArgb(0, 51, 102);
            this.btnJoinGroup.HoverColorA = System.Drawing.Color.FromArgb(226, 225, 218);
            this.btnJoinGroup.HoverColorB = System.Drawing.Color.FromArgb(226, 225, 218);
            this.btnJoinGroup.ImageAligns = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnJoinGroup.ImageDisable = null;
            this.btnJoinGroup.ImageFocus = null;
            this.btnJoinGroup.ImageHover = null;
            this.btnJoinGroup.ImageNormal = null;
            this.btnJoinGroup.Location = new System.Drawing.Point(266, 12);
            this.btnJoinGroup.Name = "btnJoinGroup";
            this.btnJoinGroup.NormalBorderColor = System.Drawing.Color.FromArgb(0, 51, 102);
            this.btnJoinGroup.NormalColorA = System.Drawing.Color.White;
            this.btnJoinGroup.NormalColorB = System.Drawing.Color.FromArgb(203, 203, 203);
            this.btnJoinGroup.Size = new System.Drawing.Size(65, 21);
            this.btnJoinGroup.SmoothingQuality = MelroRen.ZaprButtons.ZpNormalButton.SmoothingQualities.AntiAlias;
            this.btnJoinGroup.TabIndex = 3;
            this.btnJoinGroup.Text = "Join";
            this.btnJoinGroup.TextAligns = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnJoinGroup.Click += new System.EventHandler(this.btnJoinGroup_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Active = true;
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.ButtonStyle = MelroRen.ZaprButtons.ZpNormalButton.ButtonStyles.Rectangle;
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
            this.btnCancel.Location = new System.Drawing.Point(337, 12);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.NormalBorderColor = System.Drawing.Color.FromArgb(0, 51, 102);
            this.btnCancel.NormalColorA = System.Drawing.Color.White;
            this.btnCancel.NormalColorB = System.Drawing.Color.FromArgb(203, 203, 203);
            this.btnCancel.Size = new System.Drawing.Size(65, 21);
            this.btnCancel.SmoothingQuality = MelroRen.ZaprButtons.ZpNormalButton.SmoothingQualities.AntiAlias;
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.TextAligns = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // pnlTop
            // 
            this.pnlTop.Description = "";
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.HelpLink = "";
            this.pnlTop.Location = new System.Drawing.Point(12, 14);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.ShareInfo = "";
            this.pnlTop.ShowLink = true;
            this.pnlTop.Size = new System.Drawing.Size(402, 38);
            this.pnlTop.TabIndex = 0;
            this.pnlTop.TitleImageType = MelroRen.General.PanelTitle.IamgeType.None;
            this.pnlTop.TitleName = "Join Ralvobex Group";
            this.pnlTop.ZaprURL = null;
            // 
            // headSep
            // 
            this.headSep.DisplayIndex = 2;
            this.headSep.Text = " - ";
            // 
            // RalvobexGroupJoin
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(241, 241, 241);
            this.ClientSize = new System.Drawing.Size(426, 253);
            this.Controls.Add(this.ralvobexPanel1);
            this.Controls.Add(this.flickerFreePanel1);
            this.Controls.Add(this.pnlTop);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "RalvobexGroupJoin";
            this.Padding = new System.Windows.Forms.Padding(12, 14, 12, 14);
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Join Group";
            this.ralvobexPanel1.ResumeLayout(false);
            this.flickFreeTable1.ResumeLayout(false);
            this.flickFreeTable1.PerformLayout();
            this.flickerFreePanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private MelroRen.General.PanelTitle pnlTop;
        private MelroRen.General.FlickerFreePanel flickerFreePanel1;
        private MelroRen.ZaprButtons.ZpNormalButton btnCancel;
        private MelroRen.ZaprButtons.ZpNormalButton btnJoinGroup;
        private MelroRen.General.ZaprPanel ralvobexPanel1;
        private MelroRen.General.FlickFreeTable flickFreeTable1;
        private System.Windows.Forms.Label lblSelectLang;
        private System.Windows.Forms.ComboBox cmbxLocal;
        public System.Windows.Forms.ListView lvGroups;
        private System.Windows.Forms.ColumnHeader headGroupName;
        private System.Windows.Forms.ColumnHeader headGroupDesc;
        private System.Windows.Forms.ColumnHeader headSep;
    }
}
