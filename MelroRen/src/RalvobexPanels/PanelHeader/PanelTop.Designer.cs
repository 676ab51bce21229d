namespace MelroRen.RalvobexPanels.PanelHeader
{
    using System;
    using System.Drawing;
    using System.ComponentModel;
    using System.Windows.Forms;

    public class PanelTop : UserControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.timerLogging = new System.Windows.Forms.Timer(this.components);
            this.pnlTop3New = new MelroRen.General.FlickerFreePanel(this.components);
            this.pnlTop2New = new MelroRen.General.FlickerFreePanel(this.components);
            this.lblStatusInfo = new MelroRen.General.FlickerFreeLabel();
            this.pnlTop2_Bottom = new MelroRen.General.FlickerFreePanel(this.components);
            this.ralvobexPanel1 = new MelroRen.General.ZaprPanel();
            this.tbxContactName = new System.Windows.Forms.TextBox();
            this.pnlTop2_Space2 = new MelroRen.General.FlickerFreePanel(this.components);
            this.pnlTop2_BtnAddFrame = new MelroRen.General.FlickerFreePanel(this.components);
            this.btnAddContact = new MelroRen.RalvobexButtons.ZpImageButton();
            this.lblTitle = new MelroRen.General.FlickerFreeLabel();
            this.pnlTop2_SpaceRight = new MelroRen.General.FlickerFreePanel(this.components);
            this.pnlTop2_SpaceLeft = new MelroRen.General.FlickerFreePanel(this.components);
            this.pnlTop1New = new MelroRen.General.FlickerFreePanel(this.components);
            this.lblOwnerName = new MelroRen.General.FlickerFreeLabel();
            this.flickerFreePanel1 = new MelroRen.General.FlickerFreePanel(this.components);
            this.pnlTop1_Right = new MelroRen.General.FlickerFreePanel(this.components);
            this.btnShare = new MelroRen.RalvobexButtons.ZpImageButton();
            this.lblShareInformation = new MelroRen.General.FlickerFreeLabel();
            this.pnlTop1_Space5 = new MelroRen.General.FlickerFreePanel(this.components);
            this.pnlTop1_Space4 = new MelroRen.General.FlickerFreePanel(this.components);
            this.pnlTop1_Space3 = new MelroRen.General.FlickerFreePanel(this.components);
            this.pnlTop1_Space2 = new MelroRen.General.FlickerFreePanel(this.components);
            this.pctLogin = new System.Windows.Forms.PictureBox();
            this.pnlTop1_Space1 = new MelroRen.General.FlickerFreePanel(this.components);
            this.flickerFreePanel2 = new MelroRen.General.FlickerFreePanel(this.components);
            this.pnlTop2New.SuspendLayout();
            this.pnlTop2_Bottom.SuspendLayout();
            this.ralvobexPanel1.SuspendLayout();
            this.pnlTop2_BtnAddFrame.SuspendLayout();
            this.pnlTop1New.SuspendLayout();
            this.pnlTop1_Right.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pctLogin)).BeginInit();
            this.SuspendLayout();
            // 
            // timerLogging
            // 
            this.timerLogging.Interval = 300;
            this.timerLogging.Tick += new System.EventHandler(this.timerLogging_Tick);
            // 
            // pnlTop3New
            // 
            this.pnlTop3New.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop3New.Location = new System.Drawing.Point(0, 0);
            this.pnlTop3New.Name = "pnlTop3New";
            this.pnlTop3New.Size = new System.Drawing.Size(553, 25);
            this.pnlTop3New.TabIndex = 29;
            // 
            // pnlTop2New
            // 
            this.pnlTop2New.AutoSize = true;
            this.pnlTop2New.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(247)))), ((int)(((byte)(247)))));
            this.pnlTop2New.Controls.Add(this.lblStatusInfo);
            this.pnlTop2New.Controls.Add(this.flickerFreePanel2);
            this.pnlTop2New.Controls.Add(this.pnlTop2_Bottom);
            this.pnlTop2New.Controls.Add(this.lblTitle);
            this.pnlTop2New.Controls.Add(this.pnlTop2_SpaceRight);
            this.pnlTop2New.Controls.Add(this.pnlTop2_SpaceLeft);
            this.pnlTop2New.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlTop2New.Location = new System.Drawing.Point(0, 95);
            this.pnlTop2New.Name = "pnlTop2New";
            this.pnlTop2New.Size = new System.Drawing.Size(553, 52);
            this.pnlTop2New.TabIndex = 28;
            this.pnlTop2New.Visible = false;
            // 
            // lblStatusInfo
            // 
            this.lblStatusInfo.BackColor = System.Drawing.Color.Transparent;
            this.lblStatusInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblStatusInfo.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.lblStatusInfo.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
            this.lblStatusInfo.Location = new System.Drawing.Point(12, 39);
            this.lblStatusInfo.Margin = new System.Windows.Forms.Padding(0);
            this.lblStatusInfo.Name = "lblStatusInfo";
            this.lblStatusInfo.Size = new System.Drawing.Size(529, 13);
            this.lblStatusInfo.TabIndex = 4;
            this.lblStatusInfo.Text = "lblStatusInfo";
            this.lblStatusInfo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pnlTop2_Bottom
            // 
            this.pnlTop2_Bottom.Controls.Add(this.ralvobexPanel1);
            this.pnlTop2_Bottom.Controls.Add(this.pnlTop2_Space2);
            this.pnlTop2_Bottom.Controls.Add(this.pnlTop2_BtnAddFrame);
            this.pnlTop2_Bottom.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop2_Bottom.Location = new System.Drawing.Point(12, 14);
            this.pnlTop2_Bottom.Margin = new System.Windows.Forms.Padding(0);
            this.pnlTop2_Bottom.Name = "pnlTop2_Bottom";
            this.pnlTop2_Bottom.Size = new System.Drawing.Size(529, 20);
            this.pnlTop2_Bottom.TabIndex = 3;
            this.pnlTop2_Bottom.Leave += new System.EventHandler(this.pnlTop2_Bottom_Leave);
            // 
            // ralvobexPanel1
            // 
            this.ralvobexPanel1.BackColor = System.Drawing.Color.White;
            this.ralvobexPanel1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(188)))), ((int)(((byte)(188)))), ((int)(((byte)(188)))));
            this.ralvobexPanel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ralvobexPanel1.Controls.Add(this.tbxContactName);
            this.ralvobexPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ralvobexPanel1.Location = new System.Drawing.Point(0, 0);
            this.ralvobexPanel1.Name = "ralvobexPanel1";
            this.ralvobexPanel1.Padding = new System.Windows.Forms.Padding(1, 3, 1, 3);
            this.ralvobexPanel1.Size = new System.Drawing.Size(504, 20);
            this.ralvobexPanel1.TabIndex = 2;
            // 
            // tbxContactName
            // 
            this.tbxContactName.BackColor = System.Drawing.Color.White;
            this.tbxContactName.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tbxContactName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbxContactName.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbxContactName.ForeColor = System.Drawing.Color.Black;
            this.tbxContactName.Location = new System.Drawing.Point(1, 3);
            this.tbxContactName.Margin = new System.Windows.Forms.Padding(0);
            this.tbxContactName.MaxLength = 64;
            this.tbxContactName.Name = "tbxContactName";
            this.tbxContactName.Size = new System.Drawing.Size(502, 14);
            this.tbxContactName.TabIndex = 0;
            this.tbxContactName.Text = "Enter Ralvobex user or email address";
            this.tbxContactName.Visible = false;
            this.tbxContactName.Leave += new System.EventHandler(this.tbxContactName_Leave);
            this.tbxContactName.KeyUp += new System.Windows.Forms.KeyEventHandler(this.tbxContactName_KeyUp);
            this.tbxContactName.Enter += new System.EventHandler(this.tbxContactName_Enter);
            // 
            // pnlTop2_Space2
            // 
            this.pnlTop2_Space2.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlTop2_Space2.Location = new System.Drawing.Point(504, 0);
            this.pnlTop2_Space2.Name = "pnlTop2_Space2";
            this.pnlTop2_Space2.Size = new System.Drawing.Size(5, 20);
            this.pnlTop2_Space2.TabIndex = 1;
            // 
            // pnlTop2_BtnAddFrame
            // 
            this.pnlTop2_BtnAddFrame.Controls.Add(this.btnAddContact);
            this.pnlTop2_BtnAddFrame.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlTop2_BtnAddFrame.Location = new System.Drawing.Point(509, 0);
            this.pnlTop2_BtnAddFrame.Margin = new System.Windows.Forms.Padding(0);
            this.pnlTop2_BtnAddFrame.Name = "pnlTop2_BtnAddFrame";
            this.pnlTop2_BtnAddFrame.Size = new System.Drawing.Size(20, 20);
            this.pnlTop2_BtnAddFrame.TabIndex = 0;
            // 
            // btnAddContact
            // 
            this.btnAddContact.Active = false;
            this.btnAddContact.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAddContact.BackColor = System.Drawing.Color.Transparent;
            this.btnAddContact.ButtomName = MelroRen.RalvobexButtons.ZpImageButton.ButtonType.AddContact;
            this.btnAddContact.Location = new System.Drawing.Point(0, 0);
            this.btnAddContact.Name = "btnAddContact";
            this.btnAddContact.Size = new System.Drawing.Size(20, 20);
            this.btnAddContact.TabIndex = 2;
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.BackColor = System.Drawing.Color.Transparent;
            this.lblTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblTitle.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblTitle.ForeColor = System.Drawing.Color.Black;
            this.lblTitle.Location = new System.Drawing.Point(12, 0);
            this.lblTitle.Margin = new System.Windows.Forms.Padding(0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(42, 14);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "lblTitle";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pnlTop2_SpaceRight
            // 
            this.pnlTop2_SpaceRight.BackColor = System.Drawing.Color.Transparent;
            this.pnlTop2_SpaceRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlTop2_SpaceRight.Location = new System.Drawing.Point(541, 0);
            this.pnlTop2_SpaceRight.Margin = new System.Windows.Forms.Padding(0);
            this.pnlTop2_SpaceRight.Name = "pnlTop2_SpaceRight";
            this.pnlTop2_SpaceRight.Size = new System.Drawing.Size(12, 52);
            this.pnlTop2_SpaceRight.TabIndex = 2;
            // 
            // pnlTop2_SpaceLeft
            // 
            this.pnlTop2_SpaceLeft.BackColor = System.Drawing.Color.Transparent;
            this.pnlTop2_SpaceLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlTop2_SpaceLeft.Location = new System.Drawing.Point(0, 0);
            this.pnlTop2_SpaceLeft.Margin = new System.Windows.Forms.Padding(0);
            this.pnlTop2_SpaceLeft.Name = "pnlTop2_SpaceLeft";
            this.pnlTop2_SpaceLeft.Size = new System.Drawing.Size(12, 52);
            this.pnlTop2_SpaceLeft.TabIndex = 1;
            // 
            // pnlTop1New
            // 
            this.pnlTop1New.BackColor = System.Drawing.Color.Transparent;
            this.pnlTop1New.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pnlTop1New.Controls.Add(this.lblOwnerName);
            this.pnlTop1New.Controls.Add(this.flickerFreePanel1);
            this.pnlTop1New.Controls.Add(this.pnlTop1_Right);
            this.pnlTop1New.Controls.Add(this.lblShareInformation);
            this.pnlTop1New.Controls.Add(this.pnlTop1_Space5);
            this.pnlTop1New.Controls.Add(this.pnlTop1_Space4);
            this.pnlTop1New.Controls.Add(this.pnlTop1_Space3);
            this.pnlTop1New.Controls.Add(this.pnlTop1_Space2);
            this.pnlTop1New.Controls.Add(this.pctLogin);
            this.pnlTop1New.Controls.Add(this.pnlTop1_Space1);
            this.pnlTop1New.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop1New.Location = new System.Drawing.Point(0, 25);
            this.pnlTop1New.MaximumSize = new System.Drawing.Size(0, 70);
            this.pnlTop1New.MinimumSize = new System.Drawing.Size(0, 70);
            this.pnlTop1New.Name = "pnlTop1New";
            this.pnlTop1New.Size = new System.Drawing.Size(553, 70);
            this.pnlTop1New.TabIndex = 27;
            // 
            // lblOwnerName
            // 
            this.lblOwnerName.AutoSize = true;
            this.lblOwnerName.BackColor = System.Drawing.Color.Transparent;
            this.lblOwnerName.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lblOwnerName.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblOwnerName.ForeColor = System.Drawing.Color.Black;
            this.lblOwnerName.Location = new System.Drawing.Point(59, 22);
            this.lblOwnerName.Name = "lblOwnerName";
            this.lblOwnerName.Size = new System.Drawing.Size(53, 14);
            this.lblOwnerName.TabIndex = 0;
            this.lblOwnerName.Text = "Message";
            this.lblOwnerName.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // flickerFreePanel1
            // 
            this.flickerFreePanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.flickerFreePanel1.Location = new System.Drawing.Point(59, 36);
            this.flickerFreePanel1.Name = "flickerFreePanel1";
            this.flickerFreePanel1.Size = new System.Drawing.Size(435, 10);
            this.flickerFreePanel1.TabIndex = 7;
            // 
            // pnlTop1_Right
            // 
            this.pnlTop1_Right.AutoSize = true;
            this.pnlTop1_Right.BackColor = System.Drawing.Color.Transparent;
            this.pnlTop1_Right.Controls.Add(this.btnShare);
            this.pnlTop1_Right.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlTop1_Right.Location = new System.Drawing.Point(494, 7);
            this.pnlTop1_Right.Margin = new System.Windows.Forms.Padding(0);
            this.pnlTop1_Right.MaximumSize = new System.Drawing.Size(55, 0);
            this.pnlTop1_Right.MinimumSize = new System.Drawing.Size(55, 0);
            this.pnlTop1_Right.Name = "pnlTop1_Right";
            this.pnlTop1_Right.Size = new System.Drawing.Size(55, 39);
            this.pnlTop1_Right.TabIndex = 6;
            // 
            // btnShare
            // 
            this.btnShare.Active = true;
            this.btnShare.BackColor = System.Drawing.Color.Transparent;
            this.btnShare.ButtomName = MelroRen.RalvobexButtons.ZpImageButton.ButtonType.AddShare;
            this.btnShare.Location = new System.Drawing.Point(0, 0);
            this.btnShare.Margin = new System.Windows.Forms.Padding(0);
            this.btnShare.Name = "btnShare";
            this.btnShare.Size = new System.Drawing.Size(55, 28);
            this.btnShare.TabIndex = 1;
            // 
            // lblShareInformation
            // 
            this.lblShareInformation.BackColor = System.Drawing.Color.Transparent;
            this.lblShareInformation.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblShareInformation.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lblShareInformation.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblShareInformation.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(69)))), ((int)(((byte)(32)))));
            this.lblShareInformation.Location = new System.Drawing.Point(59, 46);
            this.lblShareInformation.Name = "lblShareInformation";
            this.lblShareInformation.Size = new System.Drawing.Size(490, 17);
            this.lblShareInformation.TabIndex = 0;
            this.lblShareInformation.Text = "lblShareInformation";
            // 
            // pnlTop1_Space5
            // 
            this.pnlTop1_Space5.BackColor = System.Drawing.Color.Transparent;
            this.pnlTop1_Space5.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlTop1_Space5.Location = new System.Drawing.Point(549, 7);
            this.pnlTop1_Space5.Margin = new System.Windows.Forms.Padding(0);
            this.pnlTop1_Space5.MaximumSize = new System.Drawing.Size(4, 0);
            this.pnlTop1_Space5.MinimumSize = new System.Drawing.Size(4, 0);
            this.pnlTop1_Space5.Name = "pnlTop1_Space5";
            this.pnlTop1_Space5.Size = new System.Drawing.Size(4, 56);
            this.pnlTop1_Space5.TabIndex = 5;
            // 
            // pnlTop1_Space4
            // 
            this.pnlTop1_Space4.BackColor = System.Drawing.Color.Transparent;
            this.pnlTop1_Space4.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlTop1_Space4.Location = new System.Drawing.Point(59, 63);
            this.pnlTop1_Space4.Margin = new System.Windows.Forms.Padding(0);
            this.pnlTop1_Space4.MaximumSize = new System.Drawing.Size(0, 7);
            this.pnlTop1_Space4.MinimumSize = new System.Drawing.Size(0, 7);
            this.pnlTop1_Space4.Name = "pnlTop1_Space4";
            this.pnlTop1_Space4.Size = new System.Drawing.Size(494, 7);
            this.pnlTop1_Space4.TabIndex = 4;
            // 
            // pnlTop1_Space3
            // 
            this.pnlTop1_Space3.BackColor = System.Drawing.Color.Transparent;
            this.pnlTop1_Space3.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop1_Space3.Location = new System.Drawing.Point(59, 0);
            this.pnlTop1_Space3.Margin = new System.Windows.Forms.Padding(0);
            this.pnlTop1_Space3.MaximumSize = new System.Drawing.Size(0, 7);
            this.pnlTop1_Space3.MinimumSize = new System.Drawing.Size(0, 7);
            this.pnlTop1_Space3.Name = "pnlTop1_Space3";
            this.pnlTop1_Space3.Size = new System.Drawing.Size(494, 7);
            this.pnlTop1_Space3.TabIndex = 3;
            // 
            // pnlTop1_Space2
            // 
            this.pnlTop1_Space2.BackColor = System.Drawing.Color.Transparent;
            this.pnlTop1_Space2.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlTop1_Space2.Location = new System.Drawing.Point(55, 0);
            this.pnlTop1_Space2.Margin = new System.Windows.Forms.Padding(0);
            this.pnlTop1_Space2.MaximumSize = new System.Drawing.Size(4, 0);
            this.pnlTop1_Space2.MinimumSize = new System.Drawing.Size(4, 0);
            this.pnlTop1_Space2.Name = "pnlTop1_Space2";
            this.pnlTop1_Space2.Size = new System.Drawing.Size(4, 70);
            this.pnlTop1_Space2.TabIndex = 2;
            // 
            // pctLogin
            // 
            this.pctLogin.BackColor = System.Drawing.Color.Transparent;
            this.pctLogin.Dock = System.Windows.Forms.DockStyle.Left;
            this.pctLogin.Image = Images_A.LoginPanel_Offline;
            this.pctLogin.Location = new System.Drawing.Point(12, 0);
            this.pctLogin.Margin = new System.Windows.Forms.Padding(0);
            this.pctLogin.MaximumSize = new System.Drawing.Size(43, 0);
            this.pctLogin.MinimumSize = new System.Drawing.Size(43, 0);
            this.pctLogin.Name = "pctLogin";
            this.pctLogin.Size = new System.Drawing.Size(43, 70);
            this.pctLogin.TabIndex = 1;
            this.pctLogin.TabStop = false;
            // 
            // pnlTop1_Space1
            // 
            this.pnlTop1_Space1.BackColor = System.Drawing.Color.Transparent;
            this.pnlTop1_Space1.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlTop1_Space1.Location = new System.Drawing.Point(0, 0);
            this.pnlTop1_Space1.Margin = new System.Windows.Forms.Padding(0);
            this.pnlTop1_Space1.Name = "pnlTop1_Space1";
            this.pnlTop1_Space1.Size = new System.Drawing.Size(12, 70);
            this.pnlTop1_Space1.TabIndex = 0;
            // 
            // flickerFreePanel2
            // 
            this.flickerFreePanel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.flickerFreePanel2.Location = new System.Drawing.Point(12, 34);
            this.flickerFreePanel2.Name = "flickerFreePanel2";
            this.flickerFreePanel2.Size = new System.Drawing.Size(529, 5);
            this.flickerFreePanel2.TabIndex = 5;
            // 
            // PanelTop
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.pnlTop2New);
            this.Controls.Add(this.pnlTop1New);
            this.Controls.Add(this.pnlTop3New);
            this.Name = "PanelTop";
            this.Size = new System.Drawing.Size(553, 147);
            this.pnlTop2New.ResumeLayout(false);
            this.pnlTop2New.PerformLayout();
            this.pnlTop2_Bottom.ResumeLayout(false);
            this.ralvobexPanel1.ResumeLayout(false);
            this.ralvobexPanel1.PerformLayout();
            this.pnlTop2_BtnAddFrame.ResumeLayout(false);
            this.pnlTop1New.ResumeLayout(false);
            this.pnlTop1New.PerformLayout();
            this.pnlTop1_Right.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pctLogin)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private MelroRen.General.FlickerFreeLabel lblTitle;
        private MelroRen.General.FlickerFreeLabel lblShareInformation;
        private System.Windows.Forms.Timer timerLogging;
        private MelroRen.RalvobexButtons.ZpImageButton btnAddContact;
        private MelroRen.RalvobexButtons.ZpImageButton btnShare;
        private System.Windows.Forms.TextBox tbxContactName;
        private MelroRen.General.FlickerFreePanel pnlTop3New;
        private MelroRen.General.FlickerFreePanel pnlTop1New;
        private System.Windows.Forms.PictureBox pctLogin;
        private MelroRen.General.FlickerFreePanel pnlTop1_Space1;
        private MelroRen.General.FlickerFreePanel pnlTop1_Space2;
        private MelroRen.General.FlickerFreePanel pnlTop1_Space3;
        private MelroRen.General.FlickerFreePanel pnlTop1_Space4;
        private MelroRen.General.FlickerFreePanel pnlTop1_Space5;
        private MelroRen.General.FlickerFreeLabel lblOwnerName;
        private MelroRen.General.FlickerFreePanel pnlTop1_Right;
        private MelroRen.General.FlickerFreePanel pnlTop2New;
        private MelroRen.General.FlickerFreePanel pnlTop2_SpaceRight;
        private MelroRen.General.FlickerFreePanel pnlTop2_SpaceLeft;
        private MelroRen.General.FlickerFreePanel pnlTop2_Bottom;
        private MelroRen.General.FlickerFreePanel pnlTop2_BtnAddFrame;
        private MelroRen.General.FlickerFreeLabel lblStatusInfo;
        private MelroRen.General.FlickerFreePanel pnlTop2_Space2;
        private MelroRen.General.ZaprPanel ralvobexPanel1;
        private MelroRen.General.FlickerFreePanel flickerFreePanel1;
        private MelroRen.General.FlickerFreePanel flickerFreePanel2;

        #endregion

        #region Variables

        public Font m_AddContactFontEnter = new Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));

        private Font m_AddContactFontDefault = new Font("Tahoma", 8.25F, System.Drawing.FontStyle.Italic, GraphicsUnit.Point, ((byte)(0)));

        public static string DefaultMessage = "Enter Ralvobex user or email address";
        #endregion

        #region Constructor

        public PanelTop()
        {
            InitializeComponent();

            // Enable double buffering.
            SetStyle(System.Windows.Forms.ControlStyles.DoubleBuffer, true);
            SetStyle(System.Windows.Forms.ControlStyles.UserPaint, true);
            SetStyle(System.Windows.Forms.ControlStyles.AllPaintingInWmPaint, true);

            // Event registration
            Ralvobex.ContentSharing.Localization.local.evtLanguageChange.OnLanguageChange += OnLanguageChange;

            if (System.Diagnostics.Process.GetCurrentProcess().ProcessName != "devenv")
            {
                this.Load += Load_InitLanguage;
            }
        }

        protected void Dispose_Language(bool disposing)
        {
            if (disposing)
            {
                // Event unregistration
                Ralvobex.ContentSharing.Localization.local.evtLanguageChange.OnLanguageChange -= OnLanguageChange;
            }
        }

        void Load_InitLanguage(object sender, EventArgs e)
        {
            OnLanguageChange();
            this.Load -= Load_InitLanguage;
        }

        public void OnLanguageChange()
        {
            btnShare.OnLanguageChange();
            btnAddContact.OnLanguageChange();
            if (this._LoginStatus == SolveRen.Global.Enums.LoginPanelStatus.Offline)
            {
                this.lblStatusInfo.Text = Ralvobex.ContentSharing.Localization.local.getString("Form", "Login_Top_Title_Offline");
            }
            else if (this._LoginStatus == SolveRen.Global.Enums.LoginPanelStatus.Logging)
            {
                this.lblStatusInfo.Text = Ralvobex.ContentSharing.Localization.local.getString("Form", "Login_Top_Title_LoggingIn");
            }
            else if (this._LoginStatus == SolveRen.Global.Enums.LoginPanelStatus.Online)
            {
                this.lblTitle.Text = Ralvobex.ContentSharing.Localization.local.getString("Form", "Login_Top_Title_Contacts");
            }
            DefaultMessage = Ralvobex.ContentSharing.Localization.local.getString("Form", "Login_Top_DefaultMsg");

            Ralvobex.ContentSharing.Localization.local.ApplyFontStyle(new object[] { this.tbxContactName }, "02");
            Ralvobex.ContentSharing.Localization.local.ApplyFontStyle(new object[] { this.lblShareInformation }, "05");
            Ralvobex.ContentSharing.Localization.local.ApplyFontStyle(new object[] { this.lblOwnerName  }, "07");
            Ralvobex.ContentSharing.Localization.local.ApplyFontStyle(new object[] { this.lblTitle }, "08");

            Font font = Ralvobex.ContentSharing.Localization.local.GetFontStyle("02");
            if (font != null)
            {
                this.m_AddContactFontDefault = font;
            }
            font = Ralvobex.ContentSharing.Localization.local.GetFontStyle("08");
            if (font != null)
            {
                this.m_AddContactFontEnter = font;
            }
            if (!this.tbxContactName.ContainsFocus)
            {
                ResetContactNameTextBox();
            }
        }
        #endregion

        #region Properties

        public MelroRen.RalvobexButtons.ZpImageButton ButtonAddShare
        {
            get
            {
                return btnShare;
            }
        }

        public MelroRen.RalvobexButtons.ZpImageButton ButtonAddContact
        {
            get
            {
                return btnAddContact;
            }
        }

        public Label LabelShareInformation
        {
            get
            {
                return lblShareInformation;
            }
        }

        public string WelcomeMessage 
        {
            set
            {
            }
            get
            {
                return "";
            }
        }

        public string TitleMessage
        {
            set
            {
                 
            }
            get
            {
                return "";
            }
        }

        public string SharingInformation
        {
            set
            {
                lblShareInformation.Text = value;
            }
            get
            {
                return lblShareInformation.Text;
            }
        }

        public string UserName
        {
            set
            {
                lblOwnerName.Text = value;
            }
            get
            {
                return lblOwnerName.Text;
            }
        }

        public string LogInMessage
        {
            set
            {
                lblTitle.Text = value;
            }

            get
            {
                return lblTitle.Text;
            }
        }

        public SolveRen.Global.Enums.LoginPanelStatus LoginStatus
        {
            set
            {
                _LoginStatus = value;
                ChangePanel();
            }
            get
            {
                return _LoginStatus;
            }
        }

        public TextBox TextBoxContactName
        {
            get
            {
                return this.tbxContactName;
            }
        }

        private bool IsAddContactAllowed
        {
            set
            {
                _IsAddContactAllowed = value;
                
                if (!value)
                {
                    btnAddContact.Active = false;
                }
            }

            get
            {
                return _IsAddContactAllowed;
            }
        }

        #endregion

        #region Variables

        SolveRen.Global.Enums.LoginPanelStatus _LoginStatus;
        bool _IsAddContactAllowed;
        #endregion

        #region Methods

        public void ChangeOnlineState(bool isOnline)
        {
            if (isOnline)
            {
                pctLogin.Image = Images_A.LoginPanel_Online;
            }
            else
            {
                pctLogin.Image = Images_A.LoginPanel_Offline;
            }
        }

        private void ChangePanel()
        {
            this.SuspendLayout();
            if (_LoginStatus == SolveRen.Global.Enums.LoginPanelStatus.Offline)
            {
                pctLogin.Visible = false;
                pnlTop1New.BackgroundImage = Images_A.LoginPanel_Logo;

                lblOwnerName.Visible = false;
                btnShare.Visible = false;
                btnAddContact.Visible = false;
                lblShareInformation.Visible = false;
                pnlTop2_Bottom.Visible = false;
                lblTitle.Visible = false;

                this.lblStatusInfo.Visible = true;
                this.lblStatusInfo.Text = Ralvobex.ContentSharing.Localization.local.getString("Form", "Login_Top_Title_Offline");
                timerLogging.Enabled = false;
                tbxContactName.Visible = false;
                pnlTop2New.Visible = false;
                pnlTop3New.Visible = true;
            }
            else if (_LoginStatus == SolveRen.Global.Enums.LoginPanelStatus.Logging)
            {
                pctLogin.Visible = false;
                pnlTop1New.BackgroundImage = Images_A.LoginPanel_Logo;

                lblOwnerName.Visible = false;
                btnShare.Visible = false;
                btnAddContact.Visible = false;
                lblShareInformation.Visible = false;
                pnlTop2_Bottom.Visible = false;
                lblTitle.Visible = false;

                this.lblStatusInfo.Visible = true;
                this.lblStatusInfo.Text = Ralvobex.ContentSharing.Localization.local.getString("Form", "Login_Top_Title_LoggingIn");
                pnlTop2New.Visible = false;
                pnlTop3New.Visible = true;
            }
            else if (_LoginStatus == SolveRen.Global.Enums.LoginPanelStatus.Online)
            {
                pctLogin.Visible = true;
                pnlTop1New.BackgroundImage = null;

                lblOwnerName.Visible = true;
                btnShare.Visible = true;
                btnAddContact.Visible = true;
                lblShareInformation.Visible = true;
                pnlTop2_Bottom.Visible = true;
                lblTitle.Visible = true;

                this.lblStatusInfo.Visible = false;
                this.lblTitle.Text = Ralvobex.ContentSharing.Localization.local.getString("Form", "Login_Top_Title_Contacts");
                tbxContactName.Visible = true;
                pnlTop2New.Visible = true;
                pnlTop3New.Visible = false;
                timerLogging.Enabled = false;
                
            }

            this.Update();
            this.ResumeLayout();
        }

        #region SubMethods
        private void AdjustWelcomeMessage()
        {
        }

        private void AdjustProcessBar()
        {
        }
        #endregion

        #endregion

        #region Events
        private void timerLogging_Tick(object sender, EventArgs e)
        {
        }
        #endregion

        #region Events2
        private void tbxContactName_Enter(object sender, EventArgs e)
        {
            if (!_IsAddContactAllowed)
            {
                tbxContactName.Text = "";
                tbxContactName.Font = m_AddContactFontEnter;

                btnAddContact.Active = true;
                _IsAddContactAllowed = true;
            }
        }

        private void tbxContactName_Leave(object sender, EventArgs e)
        {
        }

        public void ResetContactNameTextBox()
        {
            tbxContactName.Font = m_AddContactFontDefault;
            IsAddContactAllowed = false;

            tbxContactName.Text = DefaultMessage;
        }

        private void tbxContactName_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Tab)
            {
                btnAddContact.Active = true;
                btnAddContact.Focus();             
                tbxContactName.Font = m_AddContactFontEnter;

                IsAddContactAllowed = true;
            }
        }

        private void pnlTop3_Leave(object sender, EventArgs e)
        {
            ResetContactNameTextBox();
        }

        private void pnlTop3Top_Leave(object sender, EventArgs e)
        {
        }

        private void pnlTopLeft_Paint(object sender, PaintEventArgs e)
        {
           
        }
        #endregion

        private void pnlTop2_Bottom_Leave(object sender, EventArgs e)
        {
            ResetContactNameTextBox();
        }

    }
}
