namespace MelroRen.RalvobexPanels.ShareWizard
{
    partial class ShareWizardPanel2
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            Dispose_Language(disposing);
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.pnlBody = new MelroRen.General.ZaprPanel();
            this.pnlDescFrame = new MelroRen.General.ZaprPanel();
            this.tbxShareDescription = new System.Windows.Forms.TextBox();
            this.pnlTagFrame = new MelroRen.General.ZaprPanel();
            this.tbxShareTag = new System.Windows.Forms.TextBox();
            this.pnlTitleFrame = new MelroRen.General.ZaprPanel();
            this.tbxShareTitle = new System.Windows.Forms.TextBox();
            this.lblShareDescription = new System.Windows.Forms.Label();
            this.lblShareTagTip = new System.Windows.Forms.Label();
            this.lblShareTag = new System.Windows.Forms.Label();
            this.lblShareTitle = new System.Windows.Forms.Label();
            this.lblBodyTitle = new System.Windows.Forms.Label();
            this.pnlBody.SuspendLayout();
            this.pnlDescFrame.SuspendLayout();
            this.pnlTagFrame.SuspendLayout();
            this.pnlTitleFrame.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlBody
            // 
            this.pnlBody.BackColor = System.Drawing.Color.White;
            this.pnlBody.BackColor2 = System.Drawing.Color.White;
            this.pnlBody.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(188)))), ((int)(((byte)(188)))), ((int)(((byte)(188)))));
            this.pnlBody.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlBody.Controls.Add(this.pnlDescFrame);
            this.pnlBody.Controls.Add(this.pnlTagFrame);
            this.pnlBody.Controls.Add(this.pnlTitleFrame);
            this.pnlBody.Controls.Add(this.lblShareDescription);
            this.pnlBody.Controls.Add(this.lblShareTagTip);
            this.pnlBody.Controls.Add(this.lblShareTag);
            this.pnlBody.Controls.Add(this.lblShareTitle);
            this.pnlBody.Controls.Add(this.lblBodyTitle);
            this.pnlBody.CurveMode = MelroRen.General.CornerCurveMode.None;
            this.pnlBody.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlBody.GradientMode = MelroRen.General.LinearGradientMode.Vertical;
            this.pnlBody.Location = new System.Drawing.Point(0, 0);
            this.pnlBody.Name = "pnlBody";
            this.pnlBody.Size = new System.Drawing.Size(421, 176);
            this.pnlBody.TabIndex = 0;
            // 
            // pnlDescFrame
            // 
            this.pnlDescFrame.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(188)))), ((int)(((byte)(188)))), ((int)(((byte)(188)))));
            this.pnlDescFrame.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlDescFrame.Controls.Add(this.tbxShareDescription);
            this.pnlDescFrame.Location = new System.Drawing.Point(92, 62);
            this.pnlDescFrame.Name = "pnlDescFrame";
            this.pnlDescFrame.Padding = new System.Windows.Forms.Padding(3);
            this.pnlDescFrame.Size = new System.Drawing.Size(319, 70);
            this.pnlDescFrame.TabIndex = 11;
            // 
            // tbxShareDescription
            // 
            this.tbxShareDescription.AcceptsReturn = true;
            this.tbxShareDescription.BackColor = System.Drawing.Color.White;
            this.tbxShareDescription.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tbxShareDescription.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbxShareDescription.Font = new System.Drawing.Font("MS PGothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbxShareDescription.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(85)))), ((int)(((byte)(85)))), ((int)(((byte)(85)))));
            this.tbxShareDescription.Location = new System.Drawing.Point(3, 3);
            this.tbxShareDescription.MaxLength = 256;
            this.tbxShareDescription.Multiline = true;
            this.tbxShareDescription.Name = "tbxShareDescription";
            this.tbxShareDescription.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbxShareDescription.Size = new System.Drawing.Size(313, 64);
            this.tbxShareDescription.TabIndex = 1;
            // 
            // pnlTagFrame
            // 
            this.pnlTagFrame.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(188)))), ((int)(((byte)(188)))), ((int)(((byte)(188)))));
            this.pnlTagFrame.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlTagFrame.Controls.Add(this.tbxShareTag);
            this.pnlTagFrame.Location = new System.Drawing.Point(92, 136);
            this.pnlTagFrame.Name = "pnlTagFrame";
            this.pnlTagFrame.Padding = new System.Windows.Forms.Padding(3);
            this.pnlTagFrame.Size = new System.Drawing.Size(319, 19);
            this.pnlTagFrame.TabIndex = 5;
            // 
            // tbxShareTag
            // 
            this.tbxShareTag.BackColor = System.Drawing.Color.White;
            this.tbxShareTag.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tbxShareTag.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbxShareTag.Font = new System.Drawing.Font("MS PGothic", 9F);
            this.tbxShareTag.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(85)))), ((int)(((byte)(85)))), ((int)(((byte)(85)))));
            this.tbxShareTag.Location = new System.Drawing.Point(3, 3);
            this.tbxShareTag.MaxLength = 32;
            this.tbxShareTag.Name = "tbxShareTag";
            this.tbxShareTag.Size = new System.Drawing.Size(313, 12);
            this.tbxShareTag.TabIndex = 0;
            // 
            // pnlTitleFrame
            // 
            this.pnlTitleFrame.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(188)))), ((int)(((byte)(188)))), ((int)(((byte)(188)))));
            this.pnlTitleFrame.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlTitleFrame.Controls.Add(this.tbxShareTitle);
            this.pnlTitleFrame.Location = new System.Drawing.Point(92, 40);
            this.pnlTitleFrame.Name = "pnlTitleFrame";
            this.pnlTitleFrame.Padding = new System.Windows.Forms.Padding(3);
            this.pnlTitleFrame.Size = new System.Drawing.Size(319, 19);
            this.pnlTitleFrame.TabIndex = 5;
            // 
            // tbxShareTitle
            // 
            this.tbxShareTitle.BackColor = System.Drawing.Color.White;
            this.tbxShareTitle.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tbxShareTitle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbxShareTitle.Font = new System.Drawing.Font("MS PGothic", 9F);
            this.tbxShareTitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(85)))), ((int)(((byte)(85)))), ((int)(((byte)(85)))));
            this.tbxShareTitle.Location = new System.Drawing.Point(3, 3);
            this.tbxShareTitle.MaxLength = 32;
            this.tbxShareTitle.Name = "tbxShareTitle";
            this.tbxShareTitle.Size = new System.Drawing.Size(313, 12);
            this.tbxShareTitle.TabIndex = 0;
            // 
            // lblShareDescription
            // 
            this.lblShareDescription.AutoSize = true;
            this.lblShareDescription.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblShareDescription.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(85)))), ((int)(((byte)(85)))), ((int)(((byte)(85)))));
            this.lblShareDescription.Location = new System.Drawing.Point(14, 62);
            this.lblShareDescription.Name = "lblShareDescription";
            this.lblShareDescription.Size = new System.Drawing.Size(67, 14);
            this.lblShareDescription.TabIndex = 3;
            this.lblShareDescription.Text = "Description";
            // 
            // lblShareTagTip
            // 
            this.lblShareTagTip.AutoSize = true;
            this.lblShareTagTip.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblShareTagTip.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(85)))), ((int)(((byte)(85)))), ((int)(((byte)(85)))));
            this.lblShareTagTip.Location = new System.Drawing.Point(89, 158);
            this.lblShareTagTip.Name = "lblShareTagTip";
            this.lblShareTagTip.Size = new System.Drawing.Size(168, 14);
            this.lblShareTagTip.TabIndex = 1;
            this.lblShareTagTip.Text = "Use \"Space\" to separate tags";
            // 
            // lblShareTag
            // 
            this.lblShareTag.AutoSize = true;
            this.lblShareTag.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblShareTag.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(85)))), ((int)(((byte)(85)))), ((int)(((byte)(85)))));
            this.lblShareTag.Location = new System.Drawing.Point(14, 136);
            this.lblShareTag.Name = "lblShareTag";
            this.lblShareTag.Size = new System.Drawing.Size(28, 14);
            this.lblShareTag.TabIndex = 1;
            this.lblShareTag.Text = "Tag";
            // 
            // lblShareTitle
            // 
            this.lblShareTitle.AutoSize = true;
            this.lblShareTitle.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblShareTitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(85)))), ((int)(((byte)(85)))), ((int)(((byte)(85)))));
            this.lblShareTitle.Location = new System.Drawing.Point(14, 40);
            this.lblShareTitle.Name = "lblShareTitle";
            this.lblShareTitle.Size = new System.Drawing.Size(31, 14);
            this.lblShareTitle.TabIndex = 1;
            this.lblShareTitle.Text = "Title";
            // 
            // lblBodyTitle
            // 
            this.lblBodyTitle.Font = new System.Drawing.Font("宋体", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblBodyTitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.lblBodyTitle.Location = new System.Drawing.Point(11, 3);
            this.lblBodyTitle.Name = "lblBodyTitle";
            this.lblBodyTitle.Size = new System.Drawing.Size(397, 37);
            this.lblBodyTitle.TabIndex = 4;
            this.lblBodyTitle.Text = "You may enter a title, short description and tag to your shared file/folder";
            this.lblBodyTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ShareWizardPanel2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlBody);
            this.Name = "ShareWizardPanel2";
            this.Size = new System.Drawing.Size(421, 176);
            this.pnlBody.ResumeLayout(false);
            this.pnlBody.PerformLayout();
            this.pnlDescFrame.ResumeLayout(false);
            this.pnlDescFrame.PerformLayout();
            this.pnlTagFrame.ResumeLayout(false);
            this.pnlTagFrame.PerformLayout();
            this.pnlTitleFrame.ResumeLayout(false);
            this.pnlTitleFrame.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private MelroRen.General.ZaprPanel pnlBody;
        private System.Windows.Forms.TextBox tbxShareDescription;
        private System.Windows.Forms.Label lblBodyTitle;
        private System.Windows.Forms.Label lblShareDescription;
        private System.Windows.Forms.Label lblShareTitle;
        private System.Windows.Forms.TextBox tbxShareTitle;
        private MelroRen.General.ZaprPanel pnlTitleFrame;
        private MelroRen.General.ZaprPanel pnlDescFrame;
        private MelroRen.General.ZaprPanel pnlTagFrame;
        private System.Windows.Forms.TextBox tbxShareTag;
        private System.Windows.Forms.Label lblShareTag;
        private System.Windows.Forms.Label lblShareTagTip;
    }
}
