namespace MelroRen.ZaprPanels.ImportContact.Wizard
{
    partial class ImportContactWizardPanel1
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
            Dispose_Language(disposing);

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
            this.zaprPanel1 = new MelroRen.General.ZaprPanel();
            this.SltTypChk4 = new System.Windows.Forms.CheckBox();
            this.SltTypChk3 = new System.Windows.Forms.CheckBox();
            this.SltTypChk2 = new System.Windows.Forms.CheckBox();
            this.SltTypChk1 = new System.Windows.Forms.CheckBox();
            this.lblBodyTitle = new System.Windows.Forms.Label();
            this.zaprPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // zaprPanel1
            // 
            this.zaprPanel1.BackColor = System.Drawing.Color.White;
            this.zaprPanel1.BackColor2 = System.Drawing.Color.White;
            this.zaprPanel1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(188)))), ((int)(((byte)(188)))), ((int)(((byte)(188)))));
            this.zaprPanel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.zaprPanel1.Controls.Add(this.SltTypChk4);
            this.zaprPanel1.Controls.Add(this.SltTypChk3);
            this.zaprPanel1.Controls.Add(this.SltTypChk2);
            this.zaprPanel1.Controls.Add(this.SltTypChk1);
            this.zaprPanel1.Controls.Add(this.lblBodyTitle);
            this.zaprPanel1.CurveMode = MelroRen.General.CornerCurveMode.None;
            this.zaprPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.zaprPanel1.GradientMode = MelroRen.General.LinearGradientMode.Vertical;
            this.zaprPanel1.Location = new System.Drawing.Point(0, 0);
            this.zaprPanel1.Name = "zaprPanel1";
            this.zaprPanel1.Size = new System.Drawing.Size(471, 291);
            this.zaprPanel1.TabIndex = 0;
            // 
            // SltTypChk4
            // 
            this.SltTypChk4.AutoSize = true;
            this.SltTypChk4.Location = new System.Drawing.Point(70, 194);
            this.SltTypChk4.Name = "SltTypChk4";
            this.SltTypChk4.Size = new System.Drawing.Size(66, 16);
            this.SltTypChk4.TabIndex = 5;
            this.SltTypChk4.Text = "Hanmail";
            this.SltTypChk4.UseVisualStyleBackColor = true;
            // 
            // SltTypChk3
            // 
            this.SltTypChk3.AutoSize = true;
            this.SltTypChk3.Location = new System.Drawing.Point(70, 154);
            this.SltTypChk3.Name = "SltTypChk3";
            this.SltTypChk3.Size = new System.Drawing.Size(54, 16);
            this.SltTypChk3.TabIndex = 4;
            this.SltTypChk3.Text = "Gmail";
            this.SltTypChk3.UseVisualStyleBackColor = true;
            // 
            // SltTypChk2
            // 
            this.SltTypChk2.AutoSize = true;
            this.SltTypChk2.Location = new System.Drawing.Point(70, 114);
            this.SltTypChk2.Name = "SltTypChk2";
            this.SltTypChk2.Size = new System.Drawing.Size(90, 16);
            this.SltTypChk2.TabIndex = 3;
            this.SltTypChk2.Text = "MSN Hotmail";
            this.SltTypChk2.UseVisualStyleBackColor = true;
            // 
            // SltTypChk1
            // 
            this.SltTypChk1.AutoSize = true;
            this.SltTypChk1.Location = new System.Drawing.Point(70, 74);
            this.SltTypChk1.Name = "SltTypChk1";
            this.SltTypChk1.Size = new System.Drawing.Size(126, 16);
            this.SltTypChk1.TabIndex = 2;
            this.SltTypChk1.Text = "Microsoft Outlook";
            this.SltTypChk1.UseVisualStyleBackColor = true;
            // 
            // lblBodyTitle
            // 
            this.lblBodyTitle.AutoSize = true;
            this.lblBodyTitle.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Bold);
            this.lblBodyTitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.lblBodyTitle.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblBodyTitle.Location = new System.Drawing.Point(15, 17);
            this.lblBodyTitle.Name = "lblBodyTitle";
            this.lblBodyTitle.Size = new System.Drawing.Size(155, 18);
            this.lblBodyTitle.TabIndex = 1;
            this.lblBodyTitle.Text = "Select Import Type:";
            // 
            // ImportContactWizardPanel1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.zaprPanel1);
            this.Name = "ImportContactWizardPanel1";
            this.Size = new System.Drawing.Size(471, 291);
            this.zaprPanel1.ResumeLayout(false);
            this.zaprPanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private MelroRen.General.ZaprPanel zaprPanel1;
        private System.Windows.Forms.Label lblBodyTitle;
        private System.Windows.Forms.CheckBox SltTypChk4;
        public System.Windows.Forms.CheckBox _SltTypChk4
        {
            get { return SltTypChk4; }
        }
        private System.Windows.Forms.CheckBox SltTypChk3;
        public System.Windows.Forms.CheckBox _SltTypChk3
        {
            get { return SltTypChk3; }
        }
        private System.Windows.Forms.CheckBox SltTypChk2;
        public System.Windows.Forms.CheckBox _SltTypChk2
        {
            get { return SltTypChk2; }
        }
        private System.Windows.Forms.CheckBox SltTypChk1;
        public System.Windows.Forms.CheckBox _SltTypChk1
        {
            get { return SltTypChk1; }
        }
    }
}
