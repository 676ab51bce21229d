using System.Windows.Forms;

namespace MelroRen.ZaprPanels.AdvanceShare.LinkPanel.LinkInfoPanel
{
    partial class LinkInfoPanel
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region コンポーネント デザイナで生成されたコード

        /// <summary> 
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.cntxCopyURL = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mniCopyURL = new System.Windows.Forms.ToolStripMenuItem();
            this.mniApply = new System.Windows.Forms.ToolStripMenuItem();
            this.tableLinkInfo = new MelroRen.General.FlickFreeTable(this.components);
            this.tbxPassword = new System.Windows.Forms.TextBox();
            this.lblPassword = new System.Windows.Forms.Label();
            this.lblThumb = new System.Windows.Forms.Label();
            this.lblDescription1 = new System.Windows.Forms.Label();
            this.tbxDescription = new System.Windows.Forms.TextBox();
            this.tbxURL = new System.Windows.Forms.TextBox();
            this.lblTitle1 = new System.Windows.Forms.Label();
            this.lblURL1 = new System.Windows.Forms.Label();
            this.tbxTitle = new System.Windows.Forms.TextBox();
            this.flickFreeTable1 = new MelroRen.General.FlickFreeTable(this.components);
            this.lblThumbDesc = new System.Windows.Forms.Label();
            this.lblThumbDesc1 = new System.Windows.Forms.LinkLabel();
            this.label2 = new System.Windows.Forms.Label();
            this.tbxTags = new System.Windows.Forms.TextBox();
            this.pnlThumbnail = new MelroRen.General.FlickerFreePanel(this.components);
            this.zaprPanel1 = new MelroRen.General.ZaprPanel();
            this.pctbxThumbnail = new System.Windows.Forms.PictureBox();
            this.pnlBottom = new MelroRen.General.FlickerFreePanel(this.components);
            this.pnlTop = new MelroRen.General.FlickerFreePanel(this.components);
            this.flickerFreePanel1 = new MelroRen.General.FlickerFreePanel(this.components);
            this.zaprPanel2 = new MelroRen.General.ZaprPanel();
            this.rbPublic = new System.Windows.Forms.RadioButton();
            this.rbSecure = new System.Windows.Forms.RadioButton();
            this.flickerFreePanel3 = new MelroRen.General.FlickerFreePanel(this.components);
            this.cmbxGroup = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.pnlRightBound = new MelroRen.General.FlickerFreePanel(this.components);
            this.lblFileName = new System.Windows.Forms.Label();
            this.flickerFreePanel2 = new MelroRen.General.FlickerFreePanel(this.components);
            this.cntxCopyURL.SuspendLayout();
            this.tableLinkInfo.SuspendLayout();
            this.flickFreeTable1.SuspendLayout();
            this.pnlThumbnail.SuspendLayout();
            this.zaprPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pctbxThumbnail)).BeginInit();
            this.pnlTop.SuspendLayout();
            this.flickerFreePanel1.SuspendLayout();
            this.zaprPanel2.SuspendLayout();
            this.flickerFreePanel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolTip1
            // 
            this.toolTip1.BackColor = System.Drawing.Color.LightYellow;
            this.toolTip1.Popup += new System.Windows.Forms.PopupEventHandler(this.toolTip1_Popup);
            // 
            // cntxCopyURL
            // 
            this.cntxCopyURL.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.cntxCopyURL.BackColor = System.Drawing.SystemColors.Info;
            this.cntxCopyURL.DropShadowEnabled = false;
            this.cntxCopyURL.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mniCopyURL,
            this.mniApply});
            this.cntxCopyURL.Name = "cntxCopyURL";
            this.cntxCopyURL.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.cntxCopyURL.Size = new System.Drawing.Size(288, 48);
            // 
            // mniCopyURL
            // 
            this.mniCopyURL.BackColor = System.Drawing.Color.LightYellow;
            this.mniCopyURL.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.mniCopyURL.ForeColor = System.Drawing.SystemColors.ControlText;
            this.mniCopyURL.ImageTransparentColor = System.Drawing.Color.White;
            this.mniCopyURL.Name = "mniCopyURL";
            this.mniCopyURL.Size = new System.Drawing.Size(287, 22);
            this.mniCopyURL.Text = "Copy URL";
            this.mniCopyURL.Visible = false;
            this.mniCopyURL.MouseLeave += new System.EventHandler(this.mniCopyURL_MouseLeave);
            this.mniCopyURL.MouseEnter += new System.EventHandler(this.mniCopyURL_MouseEnter);
            this.mniCopyURL.Click += new System.EventHandler(this.mniCopyURL_Click);
            // 
            // mniApply
            // 
            this.mniApply.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.mniApply.BackColor = System.Drawing.Color.LightYellow;
            this.mniApply.ForeColor = System.Drawing.SystemColors.InfoText;
            this.mniApply.Name = "mniApply";
            this.mniApply.Size = new System.Drawing.Size(287, 22);
            this.mniApply.Text = "Please click \"Apply\" button to active this link.";
            this.mniApply.MouseLeave += new System.EventHandler(this.mniApply_MouseLeave);
            this.mniApply.MouseEnter += new System.EventHandler(this.mniApply_MouseEnter);
            // 
            // tableLinkInfo
            // 
            this.tableLinkInfo.AutoScroll = true;
            this.tableLinkInfo.ColumnCount = 2;
            this.tableLinkInfo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 84F));
            this.tableLinkInfo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLinkInfo.Controls.Add(this.tbxPassword, 1, 5);
            this.tableLinkInfo.Controls.Add(this.lblPassword, 0, 5);
            this.tableLinkInfo.Controls.Add(this.lblThumb, 0, 4);
            this.tableLinkInfo.Controls.Add(this.lblDescription1, 0, 1);
            this.tableLinkInfo.Controls.Add(this.tbxDescription, 1, 1);
            this.tableLinkInfo.Controls.Add(this.tbxURL, 1, 3);
            this.tableLinkInfo.Controls.Add(this.lblTitle1, 0, 0);
            this.tableLinkInfo.Controls.Add(this.lblURL1, 0, 3);
            this.tableLinkInfo.Controls.Add(this.tbxTitle, 1, 0);
            this.tableLinkInfo.Controls.Add(this.flickFreeTable1, 1, 4);
            this.tableLinkInfo.Controls.Add(this.label2, 0, 2);
            this.tableLinkInfo.Controls.Add(this.tbxTags, 1, 2);
            this.tableLinkInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLinkInfo.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(85)))), ((int)(((byte)(85)))), ((int)(((byte)(85)))));
            this.tableLinkInfo.Location = new System.Drawing.Point(75, 21);
            this.tableLinkInfo.Name = "tableLinkInfo";
            this.tableLinkInfo.RowCount = 6;
            this.tableLinkInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLinkInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLinkInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLinkInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLinkInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLinkInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLinkInfo.Size = new System.Drawing.Size(496, 145);
            this.tableLinkInfo.TabIndex = 0;
            this.tableLinkInfo.CellPaint += new System.Windows.Forms.TableLayoutCellPaintEventHandler(this.tableLinkInfo_CellPaint);
            // 
            // tbxPassword
            // 
            this.tbxPassword.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tbxPassword.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbxPassword.Font = new System.Drawing.Font("MS PGothic", 9F);
            this.tbxPassword.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(85)))), ((int)(((byte)(85)))), ((int)(((byte)(85)))));
            this.tbxPassword.Location = new System.Drawing.Point(87, 128);
            this.tbxPassword.MaxLength = 16;
            this.tbxPassword.Name = "tbxPassword";
            this.tbxPassword.Size = new System.Drawing.Size(406, 12);
            this.tbxPassword.TabIndex = 97;
            this.tbxPassword.TextChanged += new System.EventHandler(this.tbxPassword_TextChanged);
            // 
            // lblPassword
            // 
            this.lblPassword.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblPassword.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPassword.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(85)))), ((int)(((byte)(85)))), ((int)(((byte)(85)))));
            this.lblPassword.Location = new System.Drawing.Point(3, 128);
            this.lblPassword.Margin = new System.Windows.Forms.Padding(3);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Size = new System.Drawing.Size(78, 14);
            this.lblPassword.TabIndex = 96;
            this.lblPassword.Text = "Password:";
            this.lblPassword.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblThumb
            // 
            this.lblThumb.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblThumb.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblThumb.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(85)))), ((int)(((byte)(85)))), ((int)(((byte)(85)))));
            this.lblThumb.Location = new System.Drawing.Point(3, 108);
            this.lblThumb.Margin = new System.Windows.Forms.Padding(3);
            this.lblThumb.Name = "lblThumb";
            this.lblThumb.Size = new System.Drawing.Size(78, 14);
            this.lblThumb.TabIndex = 95;
            this.lblThumb.Text = "Thumb:";
            this.lblThumb.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblDescription1
            // 
            this.lblDescription1.AutoSize = true;
            this.lblDescription1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblDescription1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDescription1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(85)))), ((int)(((byte)(85)))), ((int)(((byte)(85)))));
            this.lblDescription1.Location = new System.Drawing.Point(3, 23);
            this.lblDescription1.Margin = new System.Windows.Forms.Padding(3);
            this.lblDescription1.Name = "lblDescription1";
            this.lblDescription1.Size = new System.Drawing.Size(78, 39);
            this.lblDescription1.TabIndex = 0;
            this.lblDescription1.Text = "Description:";
            // 
            // tbxDescription
            // 
            this.tbxDescription.BackColor = System.Drawing.Color.White;
            this.tbxDescription.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tbxDescription.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbxDescription.Font = new System.Drawing.Font("MS PGothic", 9F);
            this.tbxDescription.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(85)))), ((int)(((byte)(85)))), ((int)(((byte)(85)))));
            this.tbxDescription.Location = new System.Drawing.Point(87, 23);
            this.tbxDescription.MaxLength = 256;
            this.tbxDescription.Multiline = true;
            this.tbxDescription.Name = "tbxDescription";
            this.tbxDescription.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbxDescription.Size = new System.Drawing.Size(406, 39);
            this.tbxDescription.TabIndex = 91;
            this.tbxDescription.TextChanged += new System.EventHandler(this.tbxDescription_TextChanged);
            // 
            // tbxURL
            // 
            this.tbxURL.BackColor = System.Drawing.Color.White;
            this.tbxURL.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tbxURL.ContextMenuStrip = this.cntxCopyURL;
            this.tbxURL.Cursor = System.Windows.Forms.Cursors.Default;
            this.tbxURL.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbxURL.Font = new System.Drawing.Font("MS PGothic", 9F);
            this.tbxURL.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(85)))), ((int)(((byte)(85)))), ((int)(((byte)(85)))));
            this.tbxURL.Location = new System.Drawing.Point(87, 88);
            this.tbxURL.Name = "tbxURL";
            this.tbxURL.ReadOnly = true;
            this.tbxURL.Size = new System.Drawing.Size(406, 12);
            this.tbxURL.TabIndex = 92;
            this.tbxURL.Click += new System.EventHandler(this.tbxURL_Click);
            this.tbxURL.MouseClick += new System.Windows.Forms.MouseEventHandler(this.tbxURL_MouseClick);
            // 
            // lblTitle1
            // 
            this.lblTitle1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblTitle1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(85)))), ((int)(((byte)(85)))), ((int)(((byte)(85)))));
            this.lblTitle1.Location = new System.Drawing.Point(3, 3);
            this.lblTitle1.Margin = new System.Windows.Forms.Padding(3);
            this.lblTitle1.Name = "lblTitle1";
            this.lblTitle1.Size = new System.Drawing.Size(78, 14);
            this.lblTitle1.TabIndex = 0;
            this.lblTitle1.Text = "Title:";
            this.lblTitle1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblURL1
            // 
            this.lblURL1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblURL1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblURL1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(85)))), ((int)(((byte)(85)))), ((int)(((byte)(85)))));
            this.lblURL1.Location = new System.Drawing.Point(3, 88);
            this.lblURL1.Margin = new System.Windows.Forms.Padding(3);
            this.lblURL1.Name = "lblURL1";
            this.lblURL1.Size = new System.Drawing.Size(78, 14);
            this.lblURL1.TabIndex = 0;
            this.lblURL1.Text = "URL:";
            this.lblURL1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tbxTitle
            // 
            this.tbxTitle.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tbxTitle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbxTitle.Font = new System.Drawing.Font("MS PGothic", 9F);
            this.tbxTitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(85)))), ((int)(((byte)(85)))), ((int)(((byte)(85)))));
            this.tbxTitle.Location = new System.Drawing.Point(87, 3);
            this.tbxTitle.MaxLength = 32;
            this.tbxTitle.Name = "tbxTitle";
            this.tbxTitle.Size = new System.Drawing.Size(406, 12);
            this.tbxTitle.TabIndex = 90;
            this.tbxTitle.TextChanged += new System.EventHandler(this.tbxTitle_TextChanged);
            // 
            // flickFreeTable1
            // 
            this.flickFreeTable1.ColumnCount = 2;
            this.flickFreeTable1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.flickFreeTable1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.flickFreeTable1.Controls.Add(this.lblThumbDesc, 0, 0);
            this.flickFreeTable1.Controls.Add(this.lblThumbDesc1, 1, 0);
            this.flickFreeTable1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flickFreeTable1.Location = new System.Drawing.Point(85, 106);
            this.flickFreeTable1.Margin = new System.Windows.Forms.Padding(1);
            this.flickFreeTable1.Name = "flickFreeTable1";
            this.flickFreeTable1.RowCount = 1;
            this.flickFreeTable1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.flickFreeTable1.Size = new System.Drawing.Size(410, 18);
            this.flickFreeTable1.TabIndex = 98;
            // 
            // lblThumbDesc
            // 
            this.lblThumbDesc.AutoSize = true;
            this.lblThumbDesc.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblThumbDesc.Font = new System.Drawing.Font("MS PGothic", 9F);
            this.lblThumbDesc.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(85)))), ((int)(((byte)(85)))), ((int)(((byte)(85)))));
            this.lblThumbDesc.Location = new System.Drawing.Point(1, 1);
            this.lblThumbDesc.Margin = new System.Windows.Forms.Padding(1);
            this.lblThumbDesc.Name = "lblThumbDesc";
            this.lblThumbDesc.Size = new System.Drawing.Size(1, 16);
            this.lblThumbDesc.TabIndex = 94;
            // 
            // lblThumbDesc1
            // 
            this.lblThumbDesc1.AutoSize = true;
            this.lblThumbDesc1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblThumbDesc1.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.lblThumbDesc1.Location = new System.Drawing.Point(3, 1);
            this.lblThumbDesc1.Margin = new System.Windows.Forms.Padding(1);
            this.lblThumbDesc1.Name = "lblThumbDesc1";
            this.lblThumbDesc1.Size = new System.Drawing.Size(406, 16);
            this.lblThumbDesc1.TabIndex = 95;
            this.lblThumbDesc1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lblThumbDesc1_LinkClicked);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label2.Font = new System.Drawing.Font("Tahoma", 8.25f);
            this.label2.Location = new System.Drawing.Point(3, 68);
            this.label2.Margin = new System.Windows.Forms.Padding(3);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(78, 14);
            this.label2.TabIndex = 99;
            this.label2.Text = "Tag:";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tbxTags
            // 
            this.tbxTags.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tbxTags.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbxTags.Location = new System.Drawing.Point(87, 68);
            this.tbxTags.Name = "tbxTags";
            this.tbxTags.Size = new System.Drawing.Size(406, 14);
            this.tbxTags.TabIndex = 100;
            // 
            // pnlThumbnail
            // 
            this.pnlThumbnail.Controls.Add(this.zaprPanel1);
            this.pnlThumbnail.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlThumbnail.Location = new System.Drawing.Point(0, 21);
            this.pnlThumbnail.Name = "pnlThumbnail";
            this.pnlThumbnail.Size = new System.Drawing.Size(75, 145);
            this.pnlThumbnail.TabIndex = 0;
            // 
            // zaprPanel1
            // 
            this.zaprPanel1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(188)))), ((int)(((byte)(188)))), ((int)(((byte)(188)))));
            this.zaprPanel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.zaprPanel1.Controls.Add(this.pctbxThumbnail);
            this.zaprPanel1.Location = new System.Drawing.Point(0, 0);
            this.zaprPanel1.Name = "zaprPanel1";
            this.zaprPanel1.Padding = new System.Windows.Forms.Padding(1);
            this.zaprPanel1.Size = new System.Drawing.Size(72, 72);
            this.zaprPanel1.TabIndex = 3;
            // 
            // pctbxThumbnail
            // 
            this.pctbxThumbnail.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pctbxThumbnail.Location = new System.Drawing.Point(1, 1);
            this.pctbxThumbnail.Name = "pctbxThumbnail";
            this.pctbxThumbnail.Size = new System.Drawing.Size(70, 70);
            this.pctbxThumbnail.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pctbxThumbnail.TabIndex = 2;
            this.pctbxThumbnail.TabStop = false;
            this.pctbxThumbnail.Click += new System.EventHandler(this.pctbxThumbnail_Click);
            // 
            // pnlBottom
            // 
            this.pnlBottom.BackColor = System.Drawing.Color.White;
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(251)))), ((int)(((byte)(240)))));
            this.pnlBottom.Location = new System.Drawing.Point(0, 166);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new System.Drawing.Size(571, 9);
            this.pnlBottom.TabIndex = 2;
            // 
            // pnlTop
            // 
            this.pnlTop.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(251)))), ((int)(((byte)(240)))));
            this.pnlTop.Controls.Add(this.flickerFreePanel1);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(571, 21);
            this.pnlTop.TabIndex = 0;
            this.pnlTop.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlTop_Paint);
            // 
            // flickerFreePanel1
            // 
            this.flickerFreePanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.flickerFreePanel1.Controls.Add(this.zaprPanel2);
            this.flickerFreePanel1.Controls.Add(this.flickerFreePanel2);
            this.flickerFreePanel1.Dock = System.Windows.Forms.DockStyle.Left;
            this.flickerFreePanel1.ForeColor = System.Drawing.Color.Black;
            this.flickerFreePanel1.Location = new System.Drawing.Point(0, 0);
            this.flickerFreePanel1.Name = "flickerFreePanel1";
            this.flickerFreePanel1.Size = new System.Drawing.Size(570, 21);
            this.flickerFreePanel1.TabIndex = 0;
            // 
            // zaprPanel2
            // 
            this.zaprPanel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.zaprPanel2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(188)))), ((int)(((byte)(188)))), ((int)(((byte)(188)))));
            this.zaprPanel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.zaprPanel2.Controls.Add(this.rbPublic);
            this.zaprPanel2.Controls.Add(this.rbSecure);
            this.zaprPanel2.Controls.Add(this.flickerFreePanel3);
            this.zaprPanel2.Controls.Add(this.pnlRightBound);
            this.zaprPanel2.Controls.Add(this.lblFileName);
            this.zaprPanel2.Controls.Add(this.label1);
            this.zaprPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.zaprPanel2.Location = new System.Drawing.Point(0, 0);
            this.zaprPanel2.Name = "zaprPanel2";
            this.zaprPanel2.Padding = new System.Windows.Forms.Padding(1);
            this.zaprPanel2.Size = new System.Drawing.Size(537, 21);
            this.zaprPanel2.TabIndex = 91;
            // 
            // rbPublic
            // 
            this.rbPublic.AutoSize = true;
            this.rbPublic.Dock = System.Windows.Forms.DockStyle.Right;
            this.rbPublic.Location = new System.Drawing.Point(270, 1);
            this.rbPublic.Name = "rbPublic";
            this.rbPublic.Size = new System.Drawing.Size(59, 19);
            this.rbPublic.TabIndex = 1;
            this.rbPublic.TabStop = true;
            this.rbPublic.Text = "Public";
            this.rbPublic.UseVisualStyleBackColor = true;
            this.rbPublic.CheckedChanged += new System.EventHandler(this.rbPublic_CheckedChanged);
            // 
            // rbSecure
            // 
            this.rbSecure.AutoSize = true;
            this.rbSecure.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
            this.rbSecure.Dock = System.Windows.Forms.DockStyle.Right;
            this.rbSecure.Location = new System.Drawing.Point(329, 1);
            this.rbSecure.Name = "rbSecure";
            this.rbSecure.Size = new System.Drawing.Size(71, 19);
            this.rbSecure.TabIndex = 2;
            this.rbSecure.TabStop = true;
            this.rbSecure.Text = "Private ";
            this.rbSecure.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.rbSecure.UseVisualStyleBackColor = true;
            this.rbSecure.CheckedChanged += new System.EventHandler(this.rbSecure_CheckedChanged);
            // 
            // flickerFreePanel3
            // 
            this.flickerFreePanel3.Controls.Add(this.cmbxGroup);
            this.flickerFreePanel3.Dock = System.Windows.Forms.DockStyle.Right;
            this.flickerFreePanel3.Location = new System.Drawing.Point(400, 1);
            this.flickerFreePanel3.Name = "flickerFreePanel3";
            this.flickerFreePanel3.Size = new System.Drawing.Size(120, 19);
            this.flickerFreePanel3.TabIndex = 91;
            // 
            // cmbxGroup
            // 
            this.cmbxGroup.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmbxGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbxGroup.FormattingEnabled = true;
            this.cmbxGroup.Location = new System.Drawing.Point(0, 0);
            this.cmbxGroup.Name = "cmbxGroup";
            this.cmbxGroup.Size = new System.Drawing.Size(120, 20);
            this.cmbxGroup.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Dock = System.Windows.Forms.DockStyle.Left;
            this.label1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(85)))), ((int)(((byte)(85)))), ((int)(((byte)(85)))));
            this.label1.Location = new System.Drawing.Point(1, 1);
            this.label1.Name = "label1";
            this.label1.Padding = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.label1.Size = new System.Drawing.Size(77, 20);
            this.label1.TabIndex = 0;
            this.label1.Text = "Title/Folder: ";
            // 
            // pnlRightBound
            // 
            this.pnlRightBound.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.pnlRightBound.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pnlRightBound.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlRightBound.Location = new System.Drawing.Point(520, 1);
            this.pnlRightBound.Name = "pnlRightBound";
            this.pnlRightBound.Size = new System.Drawing.Size(16, 19);
            this.pnlRightBound.TabIndex = 90;
            this.pnlRightBound.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pnlRightBound_MouseDown);
            this.pnlRightBound.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pnlRightBound_MouseUp);
            // 
            // lblFileName
            // 
            this.lblFileName.AutoSize = true;
            this.lblFileName.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblFileName.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFileName.ForeColor = System.Drawing.Color.Black;
            this.lblFileName.Location = new System.Drawing.Point(78, 1);
            this.lblFileName.Name = "lblFileName";
            this.lblFileName.Padding = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.lblFileName.Size = new System.Drawing.Size(12, 20);
            this.lblFileName.TabIndex = 1;
            this.lblFileName.Text = "-";
            this.lblFileName.UseMnemonic = false;
            // 
            // flickerFreePanel2
            // 
            this.flickerFreePanel2.BackColor = System.Drawing.Color.White;
            this.flickerFreePanel2.Dock = System.Windows.Forms.DockStyle.Right;
            this.flickerFreePanel2.Location = new System.Drawing.Point(537, 0);
            this.flickerFreePanel2.Name = "flickerFreePanel2";
            this.flickerFreePanel2.Size = new System.Drawing.Size(33, 21);
            this.flickerFreePanel2.TabIndex = 92;
            this.flickerFreePanel2.Visible = false;
            // 
            // LinkInfoPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.tableLinkInfo);
            this.Controls.Add(this.pnlThumbnail);
            this.Controls.Add(this.pnlBottom);
            this.Controls.Add(this.pnlTop);
            this.Name = "LinkInfoPanel";
            this.Size = new System.Drawing.Size(571, 175);
            this.cntxCopyURL.ResumeLayout(false);
            this.tableLinkInfo.ResumeLayout(false);
            this.tableLinkInfo.PerformLayout();
            this.flickFreeTable1.ResumeLayout(false);
            this.flickFreeTable1.PerformLayout();
            this.pnlThumbnail.ResumeLayout(false);
            this.zaprPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pctbxThumbnail)).EndInit();
            this.pnlTop.ResumeLayout(false);
            this.flickerFreePanel1.ResumeLayout(false);
            this.zaprPanel2.ResumeLayout(false);
            this.zaprPanel2.PerformLayout();
            this.flickerFreePanel3.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        private System.Windows.Forms.PictureBox pctbxThumbnail;
        private MelroRen.General.FlickFreeTable tableLinkInfo;
        private System.Windows.Forms.Label lblTitle1;
        private System.Windows.Forms.Label lblDescription1;
        private System.Windows.Forms.Label lblURL1;
        private MelroRen.General.FlickerFreePanel pnlTop;
        private MelroRen.General.FlickerFreePanel pnlRightBound;
        private System.Windows.Forms.Label lblFileName;
        private System.Windows.Forms.Label label1;
        private MelroRen.General.FlickerFreePanel flickerFreePanel1;
        private MelroRen.General.FlickerFreePanel pnlBottom;
        private System.Windows.Forms.TextBox tbxTitle;
        private MelroRen.General.FlickerFreePanel pnlThumbnail;
        private System.Windows.Forms.TextBox tbxURL;
        private System.Windows.Forms.TextBox tbxDescription;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.ContextMenuStrip cntxCopyURL;
        private System.Windows.Forms.ToolStripMenuItem mniCopyURL;
        private System.Windows.Forms.ToolStripMenuItem mniApply;
        private System.Windows.Forms.RadioButton rbSecure;
        private System.Windows.Forms.RadioButton rbPublic;
        private System.Windows.Forms.Label lblThumb;
        private System.Windows.Forms.Label lblThumbDesc;
        private System.Windows.Forms.TextBox tbxPassword;
        private System.Windows.Forms.Label lblPassword;
        private MelroRen.General.FlickFreeTable flickFreeTable1;
        private System.Windows.Forms.LinkLabel lblThumbDesc1;
        private MelroRen.General.ZaprPanel zaprPanel1;
        private MelroRen.General.ZaprPanel zaprPanel2;
        private MelroRen.General.FlickerFreePanel flickerFreePanel3;
        public System.Windows.Forms.ComboBox cmbxGroup;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox tbxTags;
        private MelroRen.General.FlickerFreePanel flickerFreePanel2;
    }
}
