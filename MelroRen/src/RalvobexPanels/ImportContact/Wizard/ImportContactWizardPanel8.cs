/*
 * Shows a wizard page with a bold title, a picture and an initially empty label, and keeps the
 * title text and font matched to the current language. The constructor subscribes OnLanguageChange
 * to the language-change event. Outside a process named devenv, it also hooks Load so the title is
 * localized on first load. Dispose unsubscribes again through Dispose_Language.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace MelroRen.RalvobexPanels.ImportContact.Wizard
{
    public class ImportContactWizardPanel8 : UserControl
    {
        private System.ComponentModel.IContainer components;
        private MelroRen.General.ZaprPanel ralvobexPanel1;
        private System.Windows.Forms.Label lblBodyTitle;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label importLable;

        public ImportContactWizardPanel8()
        {
            InitializeComponent();

            Ralvobex.ContentSharing.Localization.local.evtLanguageChange.OnLanguageChange += new Ralvobex.ContentSharing.Localization.LanguageChangeEvent.LanguageChangeDelegate(this.OnLanguageChange);
            if (System.Diagnostics.Process.GetCurrentProcess().ProcessName != "devenv")
            { this.Load += new System.EventHandler(this.Load_InitLanguage); }
        }
#region Dispose_Language
        /// <summary>
        /// Dispose_Language
        /// </summary>
        /// <param name="disposing">disposing</param>
        protected void Dispose_Language(bool disposing)
        {
            // Removing a new delegate with the same target and method detaches the handler added
            // in the constructor, so later language changes stop reaching this panel.
            if (disposing)
            {
                Ralvobex.ContentSharing.Localization.local.evtLanguageChange.OnLanguageChange -= new Ralvobex.ContentSharing.Localization.LanguageChangeEvent.LanguageChangeDelegate(this.OnLanguageChange);
            }
        }
        /// <summary>
        /// Load初始化多语言
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">EventArgs</param>
        private void Load_InitLanguage(object sender, EventArgs e)
        {
            this.OnLanguageChange();
            // Unhooks itself so later Load events do not re-apply the strings. Later updates come
            // through the language-change event.
            this.Load -= this.Load_InitLanguage;
        }
        /// <summary>
        /// OnLanguageChange
        /// </summary>
        public void OnLanguageChange()
        {
            // Only lblBodyTitle is localized. In devenv, where Load_InitLanguage is not hooked,
            // the English text from InitializeComponent stays.
            this.lblBodyTitle.Text = Ralvobex.ContentSharing.Localization.local.getString("Form", "ImportContactWizard_Panel_8_lblBodyTitle");
            Ralvobex.ContentSharing.Localization.local.ApplyFontStyle(
                new object[]{
                        this.lblBodyTitle},
                "06");
        }
#endregion Dispose_Language
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            //语言
            this.Dispose_Language(disposing);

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImportContactWizardPanel8));
            this.ralvobexPanel1 = new MelroRen.General.ZaprPanel();
            this.importLable = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.lblBodyTitle = new System.Windows.Forms.Label();
            this.ralvobexPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // ralvobexPanel1
            // 
            this.ralvobexPanel1.BackColor = System.Drawing.Color.White;
            this.ralvobexPanel1.BackColor2 = System.Drawing.Color.White;
            this.ralvobexPanel1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.ralvobexPanel1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(188)))), ((int)(((byte)(188)))), ((int)(((byte)(188))))); 
            this.ralvobexPanel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ralvobexPanel1.Controls.Add(this.importLable);
            this.ralvobexPanel1.Controls.Add(this.pictureBox1);
            this.ralvobexPanel1.Controls.Add(this.lblBodyTitle);
            this.ralvobexPanel1.CurveMode = MelroRen.General.CornerCurveMode.None;
            this.ralvobexPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ralvobexPanel1.GradientMode = MelroRen.General.LinearGradientMode.Vertical;
            this.ralvobexPanel1.Location = new System.Drawing.Point(0, 0);
            this.ralvobexPanel1.Name = "ralvobexPanel1";
            this.ralvobexPanel1.Size = new System.Drawing.Size(471, 291);
            this.ralvobexPanel1.TabIndex = 7;
            // 
            // importLable
            // 
            this.importLable.AutoSize = true;
            this.importLable.Location = new System.Drawing.Point(71, 97);
            this.importLable.Name = "importLable";
            this.importLable.Size = new System.Drawing.Size(0, 12);
            this.importLable.TabIndex = 3;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(68, 63);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(280, 20);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 2;
            this.pictureBox1.TabStop = false;
            // 
            // lblBodyTitle
            // 
            this.lblBodyTitle.AutoSize = true;
            this.lblBodyTitle.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Bold);
            this.lblBodyTitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102))))); 
            this.lblBodyTitle.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblBodyTitle.Location = new System.Drawing.Point(15, 15);
            this.lblBodyTitle.Name = "lblBodyTitle";
            this.lblBodyTitle.Size = new System.Drawing.Size(259, 18);
            this.lblBodyTitle.TabIndex = 1;
            this.lblBodyTitle.Text = "Importing your contacts to Ralvobex...";
            // 
            // ImportContactWizardPanel8
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ralvobexPanel1);
            this.Name = "ImportContactWizardPanel8";
            this.Size = new System.Drawing.Size(471, 291);
            this.ralvobexPanel1.ResumeLayout(false);
            this.ralvobexPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Gives outside code access to importLable, whose text InitializeComponent leaves empty.
        /// </summary>
        public System.Windows.Forms.Label _importLable
        {
            get { return this.importLable; }
        }
    }
}
