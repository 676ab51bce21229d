namespace MelroRen.ZaprPanels.AdvanceShare.LinkPanel
{
    partial class AdvancedAddLinkPanel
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
            this.pnlBody = new MelroRen.General.ZaprPanel();
            this.pnlHeader = new MelroRen.ZaprPanels.AdvanceShare.LinkPanel.Header.HeaderPanel();
            this.zaprPanel1 = new MelroRen.General.ZaprPanel();
            this.zaprPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlBody
            // 
            this.pnlBody.AutoScroll = true;
            this.pnlBody.BackColor = System.Drawing.Color.White;
            this.pnlBody.BackColor2 = System.Drawing.Color.White;
            this.pnlBody.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))));
            this.pnlBody.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlBody.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(85)))), ((int)(((byte)(85)))), ((int)(((byte)(85)))));
            this.pnlBody.Location = new System.Drawing.Point(10, 10);
            this.pnlBody.Name = "pnlBody";
            this.pnlBody.Size = new System.Drawing.Size(485, 291);
            this.pnlBody.TabIndex = 0;
            // 
            // pnlHeader
            // 
            this.pnlHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlHeader.Location = new System.Drawing.Point(0, 0);
            this.pnlHeader.Name = "pnlHeader";
            this.pnlHeader.Size = new System.Drawing.Size(505, 31);
            this.pnlHeader.TabIndex = 1;
            // 
            // zaprPanel1
            // 
            this.zaprPanel1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(188)))), ((int)(((byte)(188)))), ((int)(((byte)(188)))));
            this.zaprPanel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.zaprPanel1.Controls.Add(this.pnlBody);
            this.zaprPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.zaprPanel1.Location = new System.Drawing.Point(0, 31);
            this.zaprPanel1.Name = "zaprPanel1";
            this.zaprPanel1.Padding = new System.Windows.Forms.Padding(10);
            this.zaprPanel1.Size = new System.Drawing.Size(505, 311);
            this.zaprPanel1.TabIndex = 0;
            // 
            // AdvancedAddLinkPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.zaprPanel1);
            this.Controls.Add(this.pnlHeader);
            this.Name = "AdvancedAddLinkPanel";
            this.Size = new System.Drawing.Size(505, 342);
            this.zaprPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private MelroRen.ZaprPanels.AdvanceShare.LinkPanel.Header.HeaderPanel pnlHeader;
        private MelroRen.General.ZaprPanel pnlBody;
        private MelroRen.General.ZaprPanel zaprPanel1;
    }
}
