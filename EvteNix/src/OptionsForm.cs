/*
 * Runs a modal options dialog for the sharing client, with per-user options and machine-wide
 * start-up options. The caller sets the internal Is* properties and IsLoggedIn, then calls
 * LoadCheckBox to copy them into the check boxes before showing the form. Labels are localized
 * once at Load and again on each language-change event, which is unhooked on dispose. OK writes
 * the box states into the shared settings object, serializes it, and then adds or removes the
 * executable's value under the machine Run registry key. Cancel closes without writing anything.
 */
namespace EvteNix {
    using System;
    using System.Drawing;
    using System.ComponentModel;
    using System.Windows.Forms;
    using System.Diagnostics;
    using System.IO;
    using ICSharpCode.SharpZipLib.Zip;
    using Sylelor.ContentSharing.Shell;

    using Sylelor.ContentSharing.Common;
    using Ralvobex.ContentSharing.Localization;
    using Ralvobex.ContentSharing.Plugin;
    using Ralvobex.ContentSharing.PluginHost;

    using Ralvobex.ContentSharing.ClientTemplate;

    using MelroRen.Images;
    using MelroRen.General;
    using MelroRen.ZaprButtons;

    /// <summary>
    /// The private Is* fields hold the values handed in by the caller; the check boxes, not these
    /// fields, are what OK saves.
    /// </summary>
    public class OptionsForm : System.Windows.Forms.Form {
        private  System.ComponentModel.IContainer components;
        
        private MelroRen.General.PanelTitle pnlOptions;
        private System.Windows.Forms.CheckBox chbxAutoStart;
        private System.Windows.Forms.CheckBox chbxLogin;
        private System.Windows.Forms.CheckBox chbxMinimised;
        private System.Windows.Forms.CheckBox chbxWizard;
        private System.Windows.Forms.CheckBox chbxDialog;
        private System.Windows.Forms.CheckBox chbxEmailConfirm;

        private ZpNormalButton btnCancel;
        private ZpNormalButton btnOK;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panelCorner;
        private MelroRen.General.ZaprPanel zaprPanel1;
        private System.Windows.Forms.CheckBox chbxShowAllShare;
        private AppShell  _AppShell;

        /// <summary>
        /// LoadCheckBox overwrites _IsAutoStart from the registry, so a caller's IsAutoStart value
        /// never reaches the auto-start box.
        /// </summary>
        private bool _IsAutoLogin;
        private bool _IsAutoStart;
        private bool _IsStartMinimised;
        private string _StartUpPath;

        private bool _isUseWizard;
        private bool _isDialog;
        private bool _isEmailConfirm;

        /// <summary>
        /// Decides whether LoadCheckBox loads the per-user boxes and whether btnOK_Click writes
        /// SavedUser.
        /// </summary>
        private bool _IsLoggedIn;
        private bool _isShowAllShare;

        internal bool IsAutologinPropertyChanged = false;
        #region Dispose
        /// <summary>
        /// Language unhooking runs before the components are disposed and before the base class, so
        /// no language event reaches controls being torn down.
        /// </summary>
        protected override void Dispose( bool disposing ) {
            this.Dispose_Language(disposing);
            if( disposing ){
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// zaprPanel1 (Fill) is added to the form before panel1 (Bottom) and pnlOptions (Top), so
        /// the two edge panels dock first and the check box panel fills the space between them.
        /// Equal minimum and maximum sizes pin the window at 370 by 265. The English texts set here
        /// are defaults that OnLanguageChange replaces at Load. chbxShowAllShare stays hidden,
        /// although it is still loaded and saved.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            panel1 = new System.Windows.Forms.Panel();
            this.panelCorner = new System.Windows.Forms.Panel();
            btnOK = new MelroRen.ZaprButtons.ZpNormalButton();
            btnCancel = new MelroRen.ZaprButtons.ZpNormalButton();
            zaprPanel1 = new MelroRen.General.ZaprPanel();
            this.chbxShowAllShare = new System.Windows.Forms.CheckBox();
            this.chbxAutoStart = new System.Windows.Forms.CheckBox();
            this.chbxLogin = new System.Windows.Forms.CheckBox();
            this.chbxEmailConfirm = new System.Windows.Forms.CheckBox();
            this.chbxMinimised = new System.Windows.Forms.CheckBox();
            this.chbxDialog = new System.Windows.Forms.CheckBox();
            this.chbxWizard = new System.Windows.Forms.CheckBox();
            pnlOptions = new MelroRen.General.PanelTitle();
            panel1.SuspendLayout();
            zaprPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            panel1.BackColor = System.Drawing.Color.Transparent;
            panel1.Controls.Add(this.panelCorner);
            panel1.Controls.Add(btnOK);
            panel1.Controls.Add(btnCancel);
            panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            panel1.Location = new System.Drawing.Point(12, 192);
            panel1.Name = "panel1";
            panel1.Size = new System.Drawing.Size(338, 25);
            panel1.TabIndex = 2;
            // 
            // panelCorner
            // 
            this.panelCorner.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.panelCorner.Location = new System.Drawing.Point(326, 14);
            this.panelCorner.Name = "panelCorner";
            this.panelCorner.Size = new System.Drawing.Size(12, 11);
            this.panelCorner.TabIndex = 6;
            // 
            // btnOK
            // 
            btnOK.Active = true;
            btnOK.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            btnOK.ButtonStyle = MelroRen.ZaprButtons.ZpNormalButton.ButtonStyles.Normal;
            btnOK.DisableForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (192)))), ((int) (((byte) (192)))), ((int) (((byte) (192)))));
            btnOK.FocusColorWithMouse = System.Drawing.Color.FromArgb(((int) (((byte) (248)))), ((int) (((byte) (183)))), ((int) (((byte) (59)))));
            btnOK.FocusColorWithoutMouse = System.Drawing.Color.FromArgb(((int) (((byte) (152)))), ((int) (((byte) (184)))), ((int) (((byte) (233)))));
            btnOK.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte) (0)));
            btnOK.ForeColor = System.Drawing.Color.Black;
            btnOK.GradientStyle = MelroRen.ZaprButtons.ZpNormalButton.GradientStyles.Vert;
            btnOK.HoverBorderColor = System.Drawing.Color.FromArgb(((int) (((byte) (0)))), ((int) (((byte) (51)))), ((int) (((byte) (102)))));
            btnOK.HoverColorA = System.Drawing.Color.FromArgb(((int) (((byte) (226)))), ((int) (((byte) (225)))), ((int) (((byte) (218)))));
            btnOK.HoverColorB = System.Drawing.Color.FromArgb(((int) (((byte) (226)))), ((int) (((byte) (225)))), ((int) (((byte) (218)))));
            btnOK.ImageAligns = System.Drawing.ContentAlignment.MiddleCenter;
            btnOK.ImageDisable = null;
            btnOK.ImageFocus = null;
            btnOK.ImageHover = null;
            btnOK.ImageNormal = null;
            btnOK.Location = new System.Drawing.Point(191, 1);
            btnOK.Name = "btnOK";
            btnOK.NormalBorderColor = System.Drawing.Color.FromArgb(((int) (((byte) (0)))), ((int) (((byte) (51)))), ((int) (((byte) (102)))));
            btnOK.NormalColorA = System.Drawing.Color.White;
            btnOK.NormalColorB = System.Drawing.Color.FromArgb(((int) (((byte) (203)))), ((int) (((byte) (203)))), ((int) (((byte) (203)))));
            btnOK.Size = new System.Drawing.Size(65, 21);
            btnOK.SmoothingQuality = MelroRen.ZaprButtons.ZpNormalButton.SmoothingQualities.HighQuality;
            btnOK.TabIndex = 7;
            btnOK.Text = "Ok";
            btnOK.TextAligns = System.Drawing.ContentAlignment.MiddleCenter;
            btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            btnCancel.Active = true;
            btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            btnCancel.ButtonStyle = MelroRen.ZaprButtons.ZpNormalButton.ButtonStyles.Normal;
            btnCancel.DisableForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (192)))), ((int) (((byte) (192)))), ((int) (((byte) (192)))));
            btnCancel.FocusColorWithMouse = System.Drawing.Color.FromArgb(((int) (((byte) (248)))), ((int) (((byte) (183)))), ((int) (((byte) (59)))));
            btnCancel.FocusColorWithoutMouse = System.Drawing.Color.FromArgb(((int) (((byte) (152)))), ((int) (((byte) (184)))), ((int) (((byte) (233)))));
            btnCancel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte) (0)));
            btnCancel.ForeColor = System.Drawing.Color.Black;
            btnCancel.GradientStyle = MelroRen.ZaprButtons.ZpNormalButton.GradientStyles.Vert;
            btnCancel.HoverBorderColor = System.Drawing.Color.FromArgb(((int) (((byte) (0)))), ((int) (((byte) (51)))), ((int) (((byte) (102)))));
            btnCancel.HoverColorA = System.Drawing.Color.FromArgb(((int) (((byte) (226)))), ((int) (((byte) (225)))), ((int) (((byte) (218)))));
            btnCancel.HoverColorB = System.Drawing.Color.FromArgb(((int) (((byte) (226)))), ((int) (((byte) (225)))), ((int) (((byte) (218)))));
            btnCancel.ImageAligns = System.Drawing.ContentAlignment.MiddleCenter;
            btnCancel.ImageDisable = null;
            btnCancel.ImageFocus = null;
            btnCancel.ImageHover = null;
            btnCancel.ImageNormal = null;
            btnCancel.Location = new System.Drawing.Point(262, 1);
            btnCancel.Name = "btnCancel";
            btnCancel.NormalBorderColor = System.Drawing.Color.FromArgb(((int) (((byte) (0)))), ((int) (((byte) (51)))), ((int) (((byte) (102)))));
            btnCancel.NormalColorA = System.Drawing.Color.White;
            btnCancel.NormalColorB = System.Drawing.Color.FromArgb(((int) (((byte) (203)))), ((int) (((byte) (203)))), ((int) (((byte) (203)))));
            btnCancel.Size = new System.Drawing.Size(65, 21);
            btnCancel.SmoothingQuality = MelroRen.ZaprButtons.ZpNormalButton.SmoothingQualities.HighQuality;
            btnCancel.TabIndex = 8;
            btnCancel.Text = "Cancel";
            btnCancel.TextAligns = System.Drawing.ContentAlignment.MiddleCenter;
            btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // zaprPanel1
            // 
            zaprPanel1.BorderColor = System.Drawing.Color.FromArgb(((int) (((byte) (188)))), ((int) (((byte) (188)))), ((int) (((byte) (188)))));
            zaprPanel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            zaprPanel1.Controls.Add(this.chbxShowAllShare);
            zaprPanel1.Controls.Add(this.chbxAutoStart);
            zaprPanel1.Controls.Add(this.chbxLogin);
            zaprPanel1.Controls.Add(this.chbxEmailConfirm);
            zaprPanel1.Controls.Add(this.chbxMinimised);
            zaprPanel1.Controls.Add(this.chbxDialog);
            zaprPanel1.Controls.Add(this.chbxWizard);
            zaprPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            zaprPanel1.Location = new System.Drawing.Point(12, 44);
            zaprPanel1.Name = "zaprPanel1";
            zaprPanel1.Size = new System.Drawing.Size(338, 148);
            zaprPanel1.TabIndex = 0;
            // 
            // chbxShowAllShare
            // 
            this.chbxShowAllShare.AutoSize = true;
            this.chbxShowAllShare.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.chbxShowAllShare.ForeColor = System.Drawing.Color.Black;
            this.chbxShowAllShare.Location = new System.Drawing.Point(9, 130);
            this.chbxShowAllShare.Name = "chbxShowAllShare";
            this.chbxShowAllShare.Size = new System.Drawing.Size(112, 20);
            this.chbxShowAllShare.TabIndex = 7;
            this.chbxShowAllShare.Text = "Show all share";
            this.chbxShowAllShare.UseVisualStyleBackColor = true;
            this.chbxShowAllShare.Visible = false;
            // 
            // chbxAutoStart
            // 
            this.chbxAutoStart.AutoSize = true;
            this.chbxAutoStart.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.chbxAutoStart.ForeColor = System.Drawing.Color.Black;
            this.chbxAutoStart.Location = new System.Drawing.Point(9, 5);
            this.chbxAutoStart.Name = "chbxAutoStart";
            this.chbxAutoStart.Size = new System.Drawing.Size(254, 20);
            this.chbxAutoStart.TabIndex = 1;
            this.chbxAutoStart.Text = "Automatically start when Windows start";
            this.chbxAutoStart.UseVisualStyleBackColor = true;
            // 
            // chbxLogin
            // 
            this.chbxLogin.AutoSize = true;
            this.chbxLogin.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.chbxLogin.ForeColor = System.Drawing.Color.Black;
            this.chbxLogin.Location = new System.Drawing.Point(9, 25);
            this.chbxLogin.Name = "chbxLogin";
            this.chbxLogin.Size = new System.Drawing.Size(136, 20);
            this.chbxLogin.TabIndex = 2;
            this.chbxLogin.Text = "Login automatically";
            this.chbxLogin.UseVisualStyleBackColor = true;
            // 
            // chbxEmailConfirm
            // 
            this.chbxEmailConfirm.AutoSize = true;
            this.chbxEmailConfirm.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.chbxEmailConfirm.ForeColor = System.Drawing.Color.Black;
            this.chbxEmailConfirm.Location = new System.Drawing.Point(9, 106);
            this.chbxEmailConfirm.Name = "chbxEmailConfirm";
            this.chbxEmailConfirm.Size = new System.Drawing.Size(303, 20);
            this.chbxEmailConfirm.TabIndex = 6;
            this.chbxEmailConfirm.Text = "Show confirmation screen for email notifications";
            this.chbxEmailConfirm.UseVisualStyleBackColor = true;
            // 
            // chbxMinimised
            // 
            this.chbxMinimised.AutoSize = true;
            this.chbxMinimised.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.chbxMinimised.ForeColor = System.Drawing.Color.Black;
            this.chbxMinimised.Location = new System.Drawing.Point(9, 46);
            this.chbxMinimised.Name = "chbxMinimised";
            this.chbxMinimised.Size = new System.Drawing.Size(117, 20);
            this.chbxMinimised.TabIndex = 3;
            this.chbxMinimised.Text = "Start minimized";
            this.chbxMinimised.UseVisualStyleBackColor = true;
            // 
            // chbxDialog
            // 
            this.chbxDialog.AutoSize = true;
            this.chbxDialog.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.chbxDialog.ForeColor = System.Drawing.Color.Black;
            this.chbxDialog.Location = new System.Drawing.Point(9, 86);
            this.chbxDialog.Name = "chbxDialog";
            this.chbxDialog.Size = new System.Drawing.Size(320, 20);
            this.chbxDialog.TabIndex = 5;
            this.chbxDialog.Text = "Do not pop up dialog box for drag and drop sharing";
            this.chbxDialog.UseVisualStyleBackColor = true;
            // 
            // chbxWizard
            // 
            this.chbxWizard.AutoSize = true;
            this.chbxWizard.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.chbxWizard.ForeColor = System.Drawing.Color.Black;
            this.chbxWizard.Location = new System.Drawing.Point(9, 66);
            this.chbxWizard.Name = "chbxWizard";
            this.chbxWizard.Size = new System.Drawing.Size(162, 20);
            this.chbxWizard.TabIndex = 4;
            this.chbxWizard.Text = "Use wizards for sharing";
            this.chbxWizard.UseVisualStyleBackColor = true;
            // 
            // pnlOptions
            // 
            pnlOptions.Description = "";
            pnlOptions.Dock = System.Windows.Forms.DockStyle.Top;
            pnlOptions.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte) (0)));
            pnlOptions.ForeColor = System.Drawing.Color.Black;
            pnlOptions.HelpLink = "";
            pnlOptions.Location = new System.Drawing.Point(12, 14);
            pnlOptions.Name = "pnlOptions";
            pnlOptions.ShareInfo = "";
            pnlOptions.ShowLink = true;
            pnlOptions.Size = new System.Drawing.Size(338, 30);
            pnlOptions.TabIndex = 1;
            pnlOptions.TitleImageType = MelroRen.General.PanelTitle.IamgeType.File;
            pnlOptions.TitleName = "Options";
            pnlOptions.ZaprURL = null;
            // 
            // OptionsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (241)))), ((int) (((byte) (241)))), ((int) (((byte) (241)))));
            this.ClientSize = new System.Drawing.Size(362, 231);
            this.Controls.Add(zaprPanel1);
            this.Controls.Add(panel1);
            this.Controls.Add(pnlOptions);
            this.ForeColor = System.Drawing.Color.Black;
            this.Location = new System.Drawing.Point(100, 100);
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(370, 265);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(370, 265);
            this.Name = "OptionsForm";
            this.Padding = new System.Windows.Forms.Padding(12, 14, 12, 14);
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Options";
            panel1.ResumeLayout(false);
            zaprPanel1.ResumeLayout(false);
            zaprPanel1.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// These properties are plain field accessors with no side effects. Setting one after
        /// LoadCheckBox has run does not update its check box.
        /// </summary>
        internal bool IsEmailConfirm {
            get { return this._isEmailConfirm; }
            set { this._isEmailConfirm = value; }
        }

        internal bool IsDialog {
            get { return this._isDialog; }
            set { this._isDialog = value; }
        }
        internal bool IsShowAllShare {
            get { return this._isShowAllShare; }
            set { this._isShowAllShare = value; }
        }
        internal bool IsUseWizard {
            get { return this._isUseWizard; }
            set { this._isUseWizard = value; }
        }
        internal bool IsLoggedIn {
            get { return this._IsLoggedIn; }
            set { this._IsLoggedIn = value; }
        }
        internal bool IsAutoLogin {
			get{ return this._IsAutoLogin;}
			set{ this._IsAutoLogin = value;}
		}
		internal bool IsAutoStart {
			get{ return this._IsAutoStart;}
			set{ this._IsAutoStart = value;}
		}
		internal bool IsStartMinimised {
			get{ return this._IsStartMinimised;}
			set{ this._IsStartMinimised = value;}
		}


        /// <summary>
        /// InitializeComponent must run before InitializeForm, because InitializeForm reads
        /// pnlOptions.HelpLink and the designer code is what sets it to an empty string.
        /// </summary>
        public OptionsForm() {
            //
            // Required for Windows Form Designer support
            //
            this.InitializeComponent();
            this.Icon = Images.GetAppIcon();

            // Fetches the shared AppShell through the global single instance.
            this.InitializeForm();

            // The handler is attached to a shared event, so it must be detached in
            // Dispose_Language or the disposed form stays referenced and keeps receiving language
            // changes.
            local.evtLanguageChange.OnLanguageChange += new LanguageChangeEvent.LanguageChangeDelegate(this.OnLanguageChange);
            // Skipped inside the Visual Studio designer process so the form loads without fetching
            // localized strings.
            if (Process.GetCurrentProcess().ProcessName != "devenv") //Fasten the speed of loading template when opend from Microsoft Visual Studio.
                this.Load += new EventHandler(Load_InitLanguage);
        }

        /// <summary>
        /// Removing a newly created delegate works because delegate removal matches on target and
        /// method, so this detaches the handler added in the constructor. Nothing is detached when
        /// disposing is false.
        /// </summary>
        protected void Dispose_Language(bool disposing) {
            if (disposing) {
                local.evtLanguageChange.OnLanguageChange -= new LanguageChangeEvent.LanguageChangeDelegate(this.OnLanguageChange);
            }
        }
        private void Load_InitLanguage(System.Object sender, System.EventArgs e) {
            this.OnLanguageChange();
            // Detached after the first Load so the labels are localized once at load; later
            // changes arrive through OnLanguageChange.
            this.Load -= new EventHandler(Load_InitLanguage);
        }

        /// <summary>
        /// Sets every visible text again, so it can run any number of times, both at Load and on
        /// each language change. The help link is fully replaced by the localized string.
        /// </summary>
        public void OnLanguageChange() {
            this.Text = local.getString("Form", "Options_Title");
            this.pnlOptions.TitleName = local.getString("Form", "Options_Panel_Title");

            this.chbxAutoStart.Text = local.getString("Form", "Options_Check_AutoStart");
            this.chbxLogin.Text = local.getString("Form", "Options_Check_Login");
            this.chbxMinimised.Text = local.getString("Form", "Options_Check_Minimized");
            this.chbxWizard.Text = local.getString("Form", "Options_Check_Wizard");
            this.chbxDialog.Text = local.getString("Form", "Options_Check_Dialog");
            this.chbxEmailConfirm.Text = local.getString("Form", "Options_Check_EmailConfirm");

            this.btnOK.Text = local.getString("Form", "Options_Button_OK");
            this.btnCancel.Text = local.getString("Form", "Options_Button_Cancel");

            // This replaces the help link, dropping the domain prefix that InitializeForm added to
            // the designer's empty link.
            this.pnlOptions.HelpLink = local.getString("Form", "Help_Link_Default");
            this.chbxShowAllShare.Text = local.getString("Form", "Options_Check_ShowAllShare");

            // The same style key is applied to all seven check boxes, including the hidden one,
            // after their texts change.
            local.ApplyFontStyle(new object[]{this.chbxAutoStart, this.chbxLogin, this.chbxMinimised,
                                                 this.chbxWizard,      this.chbxDialog, this.chbxEmailConfirm,
                                                 this.chbxShowAllShare}, "01");
        }

        /// <summary>
        /// The result is the domain URL followed by the designer's link text. Because that text is
        /// empty, the link becomes just the domain URL.
        /// </summary>
        private void InitializeForm() {
            this._AppShell = EvteNix.Global.SingleInstance.GetAppShell();
            string helpLink = this._AppShell.GetPropertyValue(Library.DomainURL);
            // The designer link is empty, so the help link here is just the domain URL until
            // OnLanguageChange overwrites it.
            this.pnlOptions.HelpLink = helpLink + this.pnlOptions.HelpLink;
        }

        /// <summary>
        /// Must be called after the Is* and IsLoggedIn properties are set. For example, with
        /// IsLoggedIn false and IsAutoLogin true, chbxLogin stays unchecked and disabled, and OK
        /// leaves SavedUser.IsAutoLogin unchanged.
        /// </summary>
        public void LoadCheckBox() {
            try {
                // When logged out, the per-user boxes are disabled and left unchecked rather than
                // loaded, because btnOK_Click only writes SavedUser when IsLoggedIn is true, so
                // their state is ignored.
                if (IsLoggedIn == false) {
                    // A chained assignment sets Enabled to false on all five per-user boxes. Their
                    // Checked values stay at the designer default of false.
                    this.chbxLogin.Enabled = this.chbxEmailConfirm.Enabled
                        = this.chbxWizard.Enabled = this.chbxDialog.Enabled
                        = this.chbxShowAllShare.Enabled = false;
                }
                else {
                    // The Is* properties must be set by the caller before LoadCheckBox; the form
                    // itself never reads them from settings.
                    this.chbxLogin.Checked = IsAutoLogin;
                    this.chbxDialog.Checked = IsDialog;
                    this.chbxEmailConfirm.Checked = IsEmailConfirm;
                    this.chbxWizard.Checked = IsUseWizard;
                    this.chbxShowAllShare.Checked = IsShowAllShare;
                }
                // The value is compared with the quoted executable path exactly as written at line
                // 461, so the quotes must match on both sides; a value pointing elsewhere or
                // unquoted reads as "not auto-start".
                if (GetApplicationStartup(System.Windows.Forms.Application.ProductName, '"' + System.Windows.Forms.Application.ExecutablePath + '"')) {
                    // The auto-start box follows the registry alone. A Run value that was set
                    // outside the app, with the same name and quoted path, also shows the box as
                    // checked.
                    chbxAutoStart.Checked = true;
                    this._IsAutoStart = true;
                }
                else {
                    chbxAutoStart.Checked = false;
                    this._IsAutoStart = false;
                }

                // Start-minimised is loaded regardless of login because it is saved as an
                // application setting, not per user.
                chbxMinimised.Checked = IsStartMinimised;
                this._IsStartMinimised = IsStartMinimised;
            }
            catch (Exception ex) {
                // The try block covers all the steps above, so an exception in the middle leaves
                // the earlier boxes loaded and the later ones at their defaults. The error is only
                // logged.
                TraceLog.WriteToExceptionLog("OptionsForm-LoadCheckBox: " + ex.Message);
            }
        }

        /// <summary>
        /// Reads the check boxes, not the Is* properties, so what is saved is what the user sees on
        /// screen.
        /// </summary>
        private void btnOK_Click(object sender, System.EventArgs e) {
            // Per-user options are written only for a logged-in session; auto-start and minimised
            // below are saved in every case.
            if (this.IsLoggedIn) {
                // Each line fetches the settings object again from the global single instance; all
                // the writes go to whatever object that call returns.
                EvteNix.Global.SingleInstance.GetRalvobexSetting().SavedUser.IsEmailConfirm = this.chbxEmailConfirm.Checked;
                EvteNix.Global.SingleInstance.GetRalvobexSetting().SavedUser.IsNoDialog = this.chbxDialog.Checked;
                EvteNix.Global.SingleInstance.GetRalvobexSetting().SavedUser.IsAutoLogin = this.chbxLogin.Checked;
                EvteNix.Global.SingleInstance.GetRalvobexSetting().SavedUser.IsUseWizard = this.chbxWizard.Checked;
                EvteNix.Global.SingleInstance.GetRalvobexSetting().SavedUser.IsShowAllShare = this.chbxShowAllShare.Checked;

                // The wizard checkbox maps onto two settings: the SavedUser flag and the
                // SharingWizard mode (wizards or template form).
                if (chbxWizard.Checked)
                    EvteNix.Global.SingleInstance.GetRalvobexSetting().SharingWizard = Sylelor.ContentSharing.Common.ZaprSettings.SharingWizardType.SimpleAndAdvancedWizards;
                else
                    EvteNix.Global.SingleInstance.GetRalvobexSetting().SharingWizard = Sylelor.ContentSharing.Common.ZaprSettings.SharingWizardType.TemplateForm;

                // Auto-login copies the last user's name and password into SavedUser so the next
                // start can log in with them; unchecking leaves any previously saved credentials
                // untouched.
                if (chbxLogin.Checked) {
                    // Copies the credentials from LastUser at the moment OK is pressed, whether or
                    // not that user matches the account whose options were loaded.
                    EvteNix.Global.SingleInstance.GetRalvobexSetting().SavedUser.UserName = EvteNix.Global.SingleInstance.GetRalvobexSetting().LastUser.UserName;
                    EvteNix.Global.SingleInstance.GetRalvobexSetting().SavedUser.Password = EvteNix.Global.SingleInstance.GetRalvobexSetting().LastUser.Password;
                }
            }
            // Saved even when logged out, which is why LoadCheckBox loads these two boxes in both
            // login states.
            EvteNix.Global.SingleInstance.GetRalvobexSetting().IsAutoStart = chbxAutoStart.Checked;
            EvteNix.Global.SingleInstance.GetRalvobexSetting().IsStartWithMinimised = chbxMinimised.Checked;

            // Serialize must follow every assignment above, or the later changes are not
            // persisted.
            EvteNix.Global.SingleInstance.GetRalvobexSetting().Serialize();

            // Runs after Serialize, so the settings file is saved even if the registry write
            // fails; that failure is swallowed inside SetApplicationStartup and the checkbox and
            // registry can then disagree.
            SetApplicationStartup(System.Windows.Forms.Application.ProductName, '"' + System.Windows.Forms.Application.ExecutablePath + '"', chbxAutoStart.Checked);

            // Both buttons close the form without setting a DialogResult; the caller disposes it.
            this.Close();
        }

        /// <summary>
        /// Closes without touching the settings or the registry, so every check box change is
        /// discarded.
        /// </summary>
        private void btnCancel_Click(object sender, System.EventArgs e) {
            this.Close();
        }

        /// <summary> 
        /// return value:
        /// ture: The key dose exit;
        /// false: The key does not exit.
        /// </summary>
        /// <param name="AppName"></param>
        /// <param name="AppPath"></param>
        /// <returns></returns>
        private bool GetApplicationStartup(string AppName, string AppPath) {
            // Reads the machine-wide Run key, not the per-user one; it is opened read-only, and
            // any exception lands in the catch and reports false.
            Microsoft.Win32.RegistryKey HKLM = Microsoft.Win32.Registry.LocalMachine;
            // The LocalMachine field is a static predefined key, so this guard only matters if it
            // is null.
            if (HKLM == null)
                return false;

            try {
                string run = @"Software\Microsoft\Windows\CurrentVersion\Run";
                // Opened with write access set to false, so checking whether auto-start is set
                // needs only read access to the machine key.
                Microsoft.Win32.RegistryKey hkSetUp = HKLM.OpenSubKey(run, false);

                if (hkSetUp == null) {
                    return false;
                }

                // GetValue returns null when the named value does not exist, and that case is
                // reported as not auto-starting.
                object _AppName = hkSetUp.GetValue(AppName);
                if (_AppName == null) {
                    return false;
                }

                // Object.Equals on the boxed registry value: only a string value identical to
                // AppPath matches; other value kinds never do.
                if (_AppName.Equals(AppPath))
                    return true;
            }
            catch {
            }
            // Reached when the value differs from AppPath or when any registry call threw.
            return false;
        }

        /// <summary>
        /// AddtoRegistry true writes the startup value; false removes it.
        /// </summary>
        private void SetApplicationStartup(string AppName, string AppPath, bool AddtoRegistry)//0-delete; 1-Add;
        {
            // Writes go to the machine-wide Run key, so they need rights to change LocalMachine.
            // Without those rights the open or write throws, the empty catch absorbs it, and OK
            // still closes the form.
            Microsoft.Win32.RegistryKey HKLM = Microsoft.Win32.Registry.LocalMachine;
            if (HKLM != null) {
                try {
                    string run = @"Software\Microsoft\Windows\CurrentVersion\Run";
                    // Opened writable because both SetValue and DeleteValue need write access to
                    // the key.
                    Microsoft.Win32.RegistryKey hkSetUp = HKLM.OpenSubKey(run, true);

                    if (hkSetUp == null)
                    {
                        // Creates the Run key when missing, so the first write of a setting cannot
                        // fail on a missing key; a delete on a fresh key then throws and is
                        // absorbed.
                        hkSetUp = HKLM.CreateSubKey(run);
                    }

                    if (AddtoRegistry)
                    {
                        // Stored as a string value so that GetApplicationStartup's Equals against
                        // the same quoted path matches. For a product named X, the value name is X
                        // and the data is the executable path wrapped in double quotes.
                        hkSetUp.SetValue(AppName, AppPath, Microsoft.Win32.RegistryValueKind.String);
                    }
                    else
                    {
                        // DeleteValue without a second argument throws when the value is absent;
                        // the catch below absorbs it, so unchecking auto-start when no entry
                        // exists is a silent no-op.
                        hkSetUp.DeleteValue(AppName);
                    }
                    // Reached only when the write or delete succeeded, because an exception jumps
                    // straight to the catch.
                    hkSetUp.Close();
                }
                catch {
                }
            }
        }
    }
}
