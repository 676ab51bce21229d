namespace MelroRen.ZaprPanels.LoginForm.SharePanel
{
    partial class GroupSharePanel
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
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
            this.components = new System.ComponentModel.Container();
            this.tblShareInfo = new XPTable.Models.Table();
            this.flickFreeTable1 = new MelroRen.General.FlickFreeTable(this.components);
            this.lblTitle = new System.Windows.Forms.Label();
            this.lblFolderShareCount = new System.Windows.Forms.Label();
            this.lblFileShareCount = new System.Windows.Forms.Label();
            this.pctxShareFolder = new System.Windows.Forms.PictureBox();
            this.pctxShareFile = new System.Windows.Forms.PictureBox();
            this.btnGroupLink = new MelroRen.RalvobexButtons.ZpImageButton();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.tblShareInfo)).BeginInit();
            this.flickFreeTable1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pctxShareFolder)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pctxShareFile)).BeginInit();
            this.SuspendLayout();
            // 
            // tblShareInfo
            // 
            this.tblShareInfo.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tblShareInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblShareInfo.FullRowSelect = true;
            this.tblShareInfo.Location = new System.Drawing.Point(0, 0);
            this.tblShareInfo.MultiSelect = true;
            this.tblShareInfo.Name = "tblShareInfo";
            this.tblShareInfo.Size = new System.Drawing.Size(290, 305);
            this.tblShareInfo.TabIndex = 1;
            this.tblShareInfo.Text = "table1";
            // 
            // flickFreeTable1
            // 
            this.flickFreeTable1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(243)))), ((int)(((byte)(243)))));
            this.flickFreeTable1.ColumnCount = 8;
            this.flickFreeTable1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.flickFreeTable1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.flickFreeTable1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.flickFreeTable1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.flickFreeTable1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.flickFreeTable1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.flickFreeTable1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.flickFreeTable1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.flickFreeTable1.Controls.Add(this.lblTitle, 1, 0);
            this.flickFreeTable1.Controls.Add(this.lblFolderShareCount, 3, 0);
            this.flickFreeTable1.Controls.Add(this.lblFileShareCount, 5, 0);
            this.flickFreeTable1.Controls.Add(this.pctxShareFolder, 2, 0);
            this.flickFreeTable1.Controls.Add(this.pctxShareFile, 4, 0);
            this.flickFreeTable1.Controls.Add(this.btnGroupLink, 7, 0);
            this.flickFreeTable1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.flickFreeTable1.Location = new System.Drawing.Point(0, 305);
            this.flickFreeTable1.Name = "flickFreeTable1";
            this.flickFreeTable1.RowCount = 1;
            this.flickFreeTable1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.flickFreeTable1.Size = new System.Drawing.Size(290, 20);
            this.flickFreeTable1.TabIndex = 0;
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblTitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(170)))), ((int)(((byte)(170)))));
            this.lblTitle.Location = new System.Drawing.Point(3, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(35, 20);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "Label";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblFolderShareCount
            // 
            this.lblFolderShareCount.AutoSize = true;
            this.lblFolderShareCount.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblFolderShareCount.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(170)))), ((int)(((byte)(170)))));
            this.lblFolderShareCount.Location = new System.Drawing.Point(64, 0);
            this.lblFolderShareCount.Name = "lblFolderShareCount";
            this.lblFolderShareCount.Size = new System.Drawing.Size(11, 20);
            this.lblFolderShareCount.TabIndex = 1;
            this.lblFolderShareCount.Text = "0";
            this.lblFolderShareCount.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblFileShareCount
            // 
            this.lblFileShareCount.AutoSize = true;
            this.lblFileShareCount.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblFileShareCount.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(170)))), ((int)(((byte)(170)))));
            this.lblFileShareCount.Location = new System.Drawing.Point(101, 0);
            this.lblFileShareCount.Name = "lblFileShareCount";
            this.lblFileShareCount.Size = new System.Drawing.Size(11, 20);
            this.lblFileShareCount.TabIndex = 2;
            this.lblFileShareCount.Text = "0";
            this.lblFileShareCount.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pctxShareFolder
            // 
            this.pctxShareFolder.Image = global::MelroRen.Images_A.ico_folder;
            this.pctxShareFolder.Location = new System.Drawing.Point(42, 1);
            this.pctxShareFolder.Margin = new System.Windows.Forms.Padding(1);
            this.pctxShareFolder.Name = "pctxShareFolder";
            this.pctxShareFolder.Size = new System.Drawing.Size(18, 18);
            this.pctxShareFolder.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pctxShareFolder.TabIndex = 3;
            this.pctxShareFolder.TabStop = false;
            // 
            // pctxShareFile
            // 
            this.pctxShareFile.Image = global::MelroRen.Images_A.ico_file;
            this.pctxShareFile.Location = new System.Drawing.Point(79, 1);
            this.pctxShareFile.Margin = new System.Windows.Forms.Padding(1);
            this.pctxShareFile.Name = "pctxShareFile";
            this.pctxShareFile.Size = new System.Drawing.Size(18, 18);
            this.pctxShareFile.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pctxShareFile.TabIndex = 4;
            this.pctxShareFile.TabStop = false;
            // 
            // btnGroupLink
            // 
            this.btnGroupLink.Active = true;
            this.btnGroupLink.BackColor = System.Drawing.Color.Transparent;
            this.btnGroupLink.ButtomName = MelroRen.RalvobexButtons.ZpImageButton.ButtonType.GroupLink;
            this.btnGroupLink.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnGroupLink.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnGroupLink.Location = new System.Drawing.Point(272, 2);
            this.btnGroupLink.Margin = new System.Windows.Forms.Padding(2);
            this.btnGroupLink.Name = "btnGroupLink";
            this.btnGroupLink.Size = new System.Drawing.Size(16, 16);
            this.btnGroupLink.TabIndex = 5;
            this.btnGroupLink.Text = "GroupLink";
            // 
            // GroupSharePanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tblShareInfo);
            this.Controls.Add(this.flickFreeTable1);
            this.Name = "GroupSharePanel";
            this.Size = new System.Drawing.Size(290, 325);
            ((System.ComponentModel.ISupportInitialize)(this.tblShareInfo)).EndInit();
            this.flickFreeTable1.ResumeLayout(false);
            this.flickFreeTable1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pctxShareFolder)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pctxShareFile)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private MelroRen.General.FlickFreeTable flickFreeTable1;
        
        public XPTable.Models.Table tblShareInfo;
        public System.Windows.Forms.Label lblTitle;
        public System.Windows.Forms.Label lblFolderShareCount;
        public System.Windows.Forms.Label lblFileShareCount;
        private System.Windows.Forms.PictureBox pctxShareFolder;
        private System.Windows.Forms.PictureBox pctxShareFile;
        public MelroRen.RalvobexButtons.ZpImageButton btnGroupLink;
        private System.Windows.Forms.ToolTip toolTip1;
    }
}
