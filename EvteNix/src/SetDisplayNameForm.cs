/*
 * A modal dialog that shows the name passed in by the caller, lets the user edit it, and closes
 * with OK or Cancel; the caller then reads the edited text through DisplayName. The constructor
 * builds the controls, reads a domain URL from the shared app shell and subscribes to a global
 * language change event. Localized texts are applied on the first Load and again on every language
 * change. Enter and the set button both go through SetDisplayNameExecute, while Escape and the
 * cancel button set Cancel. Dispose drops the event subscription, then disposes the message
 * controller and the designer components.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Text.RegularExpressions;
using System.Windows.Forms;

using Ralvobex.ContentSharing.Localization;
using Sylelor.ContentSharing.Common;
using EvteNix.Global;
using MelroRen.Images;
using EvteNix.Global.ErrorMessage;
using Sylelor.ContentSharing.Shell;

namespace EvteNix
{
	/// <summary>
	/// Dialog for setting the display name.
	/// </summary>
	public class SetDisplayNameForm : System.Windows.Forms.Form
	{
        #region Control + Variables region.
        /// <summary>
        /// Holds designer-created components and is disposed only when disposing is true.
        /// </summary>
        private System.ComponentModel.IContainer components;
		private MelroRen.General.PanelTitle panelTitle1;
		private System.Windows.Forms.TextBox tbxDisplayName;
		private System.Windows.Forms.Label lblSetDisplayName;
		private MelroRen.ZaprButtons.ZpNormalButton btnSetDisplayName;
		private MelroRen.ZaprButtons.ZpNormalButton btnCancel;
		private System.Windows.Forms.Panel panel1;
        private MelroRen.General.ZaprPanel ralvobexPanel1;
        private MelroRen.General.ZaprPanel ralvobexPanel2;
        /// <summary>
        /// Obtained in the constructor from Global.SingleInstance and used there only to read the
        /// DomainURL property.
        /// </summary>
        private AppShell _AppShell = null;
        /// <summary>
        /// Created in the constructor with this form as its owner. Dispose releases it whether or
        /// not disposing is true.
        /// </summary>
        private ErrorMessage _MessageController;
        #endregion


		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
            // Runs before the disposing check and the base dispose, so no language change can
            // reach controls that are being torn down.
            Dispose_Language(disposing);
            if (_MessageController != null)
            {
                _MessageController.Dispose();
            }
            if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
        }


        #region Windows Form Designer generated code
        /// <summary>
        /// Desginer support.
        /// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SetDisplayNameForm));
            this.tbxDisplayName = new System.Windows.Forms.TextBox();
            this.lblSetDisplayName = new System.Windows.Forms.Label();
            this.btnCancel = new MelroRen.ZaprButtons.ZpNormalButton();
            this.btnSetDisplayName = new MelroRen.ZaprButtons.ZpNormalButton();
            this.panelTitle1 = new MelroRen.General.PanelTitle();
            this.panel1 = new System.Windows.Forms.Panel();
            this.ralvobexPanel1 = new MelroRen.General.ZaprPanel();
            this.ralvobexPanel2 = new MelroRen.General.ZaprPanel();
            this.panel1.SuspendLayout();
            this.ralvobexPanel1.SuspendLayout();
            this.ralvobexPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // tbxDisplayName
            // 
            this.tbxDisplayName.AcceptsReturn = true;
            this.tbxDisplayName.BackColor = System.Drawing.Color.White;
            this.tbxDisplayName.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.tbxDisplayName, "tbxDisplayName");
            this.tbxDisplayName.Name = "tbxDisplayName";
            this.tbxDisplayName.KeyUp += new System.Windows.Forms.KeyEventHandler(this.tbxSetDisplayName_KeyUp);
            // 
            // lblSetDisplayName
            // 
            resources.ApplyResources(this.lblSetDisplayName, "lblSetDisplayName");
            this.lblSetDisplayName.BackColor = System.Drawing.Color.Transparent;
            this.lblSetDisplayName.ForeColor = System.Drawing.Color.Black;
            this.lblSetDisplayName.Name = "lblSetDisplayName";
            // 
            // btnCancel
            // 
            this.btnCancel.Active = true;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.ButtonStyle = MelroRen.ZaprButtons.ZpNormalButton.ButtonStyles.Normal;
            this.btnCancel.DisableForeColor = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(192)), ((System.Byte)(192)));
            this.btnCancel.FocusColorWithMouse = System.Drawing.Color.FromArgb(((System.Byte)(248)), ((System.Byte)(183)), ((System.Byte)(59)));
            this.btnCancel.FocusColorWithoutMouse = System.Drawing.Color.FromArgb(((System.Byte)(152)), ((System.Byte)(184)), ((System.Byte)(233)));
            this.btnCancel.ForeColor = System.Drawing.Color.Black;
            this.btnCancel.GradientStyle = MelroRen.ZaprButtons.ZpNormalButton.GradientStyles.HorizontalGradient;
            this.btnCancel.HoverBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(51)), ((System.Byte)(102)));
            this.btnCancel.HoverColorA = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(225)), ((System.Byte)(218)));
            this.btnCancel.HoverColorB = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(225)), ((System.Byte)(218)));
            this.btnCancel.ImageAligns = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnCancel.ImageDisable = null;
            this.btnCancel.ImageFocus = null;
            this.btnCancel.ImageHover = null;
            this.btnCancel.ImageNormal = null;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.NormalBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(51)), ((System.Byte)(102)));
            this.btnCancel.NormalColorA = System.Drawing.Color.White;
            this.btnCancel.NormalColorB = System.Drawing.Color.FromArgb(((System.Byte)(203)), ((System.Byte)(203)), ((System.Byte)(203)));
            this.btnCancel.SmoothingQuality = MelroRen.ZaprButtons.ZpNormalButton.SmoothingQualities.AntiAlias;
            this.btnCancel.TextAligns = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnSetDisplayName
            // 
            this.btnSetDisplayName.Active = true;
            resources.ApplyResources(this.btnSetDisplayName, "btnSetDisplayName");
            this.btnSetDisplayName.ButtonStyle = MelroRen.ZaprButtons.ZpNormalButton.ButtonStyles.Normal;
            this.btnSetDisplayName.DisableForeColor = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(192)), ((System.Byte)(192)));
            this.btnSetDisplayName.FocusColorWithMouse = System.Drawing.Color.FromArgb(((System.Byte)(248)), ((System.Byte)(183)), ((System.Byte)(59)));
            this.btnSetDisplayName.FocusColorWithoutMouse = System.Drawing.Color.FromArgb(((System.Byte)(152)), ((System.Byte)(184)), ((System.Byte)(233)));
            this.btnSetDisplayName.ForeColor = System.Drawing.Color.Black;
            this.btnSetDisplayName.GradientStyle = MelroRen.ZaprButtons.ZpNormalButton.GradientStyles.HorizontalGradient;
            this.btnSetDisplayName.HoverBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(51)), ((System.Byte)(102)));
            this.btnSetDisplayName.HoverColorA = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(225)), ((System.Byte)(218)));
            this.btnSetDisplayName.HoverColorB = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(225)), ((System.Byte)(218)));
            this.btnSetDisplayName.ImageAligns = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnSetDisplayName.ImageDisable = null;
            this.btnSetDisplayName.ImageFocus = null;
            this.btnSetDisplayName.ImageHover = null;
            this.btnSetDisplayName.ImageNormal = null;
            this.btnSetDisplayName.Name = "btnSetDisplayName";
            this.btnSetDisplayName.NormalBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(51)), ((System.Byte)(102)));
            this.btnSetDisplayName.NormalColorA = System.Drawing.Color.White;
            this.btnSetDisplayName.NormalColorB = System.Drawing.Color.FromArgb(((System.Byte)(203)), ((System.Byte)(203)), ((System.Byte)(203)));
            this.btnSetDisplayName.SmoothingQuality = MelroRen.ZaprButtons.ZpNormalButton.SmoothingQualities.AntiAlias;
            this.btnSetDisplayName.TextAligns = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnSetDisplayName.Click += new System.EventHandler(this.btnSetDisplayName_Click);
            this.btnSetDisplayName.KeyUp += new System.Windows.Forms.KeyEventHandler(this.tbxSetDisplayName_KeyUp);
            // 
            // panelTitle1
            // 
            this.panelTitle1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(241)), ((System.Byte)(241)), ((System.Byte)(241)));
            this.panelTitle1.Description = "";
            resources.ApplyResources(this.panelTitle1, "panelTitle1");
            this.panelTitle1.HelpLink = "";
            this.panelTitle1.Name = "panelTitle1";
            this.panelTitle1.ShareInfo = "";
            this.panelTitle1.ShowLink = true;
            this.panelTitle1.TitleImageType = MelroRen.General.PanelTitle.IamgeType.OpenURL;
            this.panelTitle1.TitleName = "Set Display Name";
            this.panelTitle1.ZaprURL = null;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Transparent;
            this.panel1.Controls.Add(this.btnCancel);
            this.panel1.Controls.Add(this.btnSetDisplayName);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // ralvobexPanel1
            // 
            this.ralvobexPanel1.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(188)), ((System.Byte)(188)), ((System.Byte)(188)));
            this.ralvobexPanel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ralvobexPanel1.Controls.Add(this.ralvobexPanel2);
            this.ralvobexPanel1.Controls.Add(this.lblSetDisplayName);
            resources.ApplyResources(this.ralvobexPanel1, "ralvobexPanel1");
            this.ralvobexPanel1.Name = "ralvobexPanel1";
            // 
            // ralvobexPanel2
            // 
            resources.ApplyResources(this.ralvobexPanel2, "ralvobexPanel2");
            this.ralvobexPanel2.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(188)), ((System.Byte)(188)), ((System.Byte)(188)));
            this.ralvobexPanel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ralvobexPanel2.Controls.Add(this.tbxDisplayName);
            this.ralvobexPanel2.Name = "ralvobexPanel2";
            // 
            // SetDisplayNameForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(241)), ((System.Byte)(241)), ((System.Byte)(241)));
            this.Controls.Add(this.ralvobexPanel1);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panelTitle1);
            this.ForeColor = System.Drawing.Color.Black;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SetDisplayNameForm";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.panel1.ResumeLayout(false);
            this.ralvobexPanel1.ResumeLayout(false);
            this.ralvobexPanel1.PerformLayout();
            this.ralvobexPanel2.ResumeLayout(false);
            this.ralvobexPanel2.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        
        /// <summary>
        /// InitializeComponent has to run first, because the lines after it set values on
        /// tbxDisplayName and panelTitle1, which do not exist until then.
        /// </summary>
        public SetDisplayNameForm(string displayName)
		{
            //
			// Required for Windows Form Designer support
			//
			InitializeComponent();
            _MessageController = new ErrorMessage(this);
            this.Icon = Images.GetAppIcon();
            // Prefills the editor, so with no edits DisplayName returns this same string.
            tbxDisplayName.Text = displayName;
            tbxDisplayName.Focus();
            _AppShell = Global.SingleInstance.GetAppShell(); 
            string strDomainURL = _AppShell.GetPropertyValue(Library.DomainURL);
            // This prefix lasts only until Load, because OnLanguageChange later replaces HelpLink
            // with the localized default link.
            panelTitle1.HelpLink = strDomainURL + panelTitle1.HelpLink;
            // This subscription stays on the global event until Dispose_Language removes it.
            local.evtLanguageChange.OnLanguageChange += new LanguageChangeEvent.LanguageChangeDelegate(this.OnLanguageChange);
            // When hosted by the Visual Studio process (the designer), localized texts are not
            // loaded and the resource texts stay as they are.
            if (System.Diagnostics.Process.GetCurrentProcess().ProcessName != "devenv")
            {
                this.Load += new System.EventHandler(this.Load_InitLanguage);
            }
            
		}

        protected void Dispose_Language(bool disposing)
        {
            if (disposing)
            {
                // The language event is global and outlives this form. Without this removal it
                // would keep the disposed form alive and call into it. A new delegate removes the
                // old one because delegates compare equal by target and method.
                local.evtLanguageChange.OnLanguageChange -= new LanguageChangeEvent.LanguageChangeDelegate(this.OnLanguageChange);
            }
        }

        private void Load_InitLanguage(object sender, System.EventArgs e)
        {
            OnLanguageChange(); // Init language text
            // Detach after the first run so the texts are initialized once per form. Later updates
            // come only through the language change event.
            this.Load -= new System.EventHandler(this.Load_InitLanguage);
        }

        /// <summary>
        /// Public so that both the global event and Load_InitLanguage can call it. Each text is
        /// looked up under the "Form" section, and the two font style codes are passed through to
        /// ApplyFontStyle as given.
        /// </summary>
        public void OnLanguageChange()
        {
            this.Text = local.getString("Form", "SetDisplayName_Title"); // LANGUAGE
            btnCancel.Text = local.getString("Form", "SetDisplayName_Button_Cancel"); // LANGUAGE
            panelTitle1.HelpLink = local.getString("Form", "Help_Link_Default"); // LANGUAGE
            lblSetDisplayName.Text = local.getString("Form", "SetDisplayName_Label_DisplayName"); // LANGUAGE
            btnSetDisplayName.Text = local.getString("Form", "SetDisplayName_Button_Set"); // LANGUAGE
            panelTitle1.TitleName = local.getString("Form", "SetDisplayName_Panel_Title"); // LANGUAGE
            local.ApplyFontStyle(new object[] { this.lblSetDisplayName }, "09");
            local.ApplyFontStyle(new object[] { this.tbxDisplayName }, "08");
        }

        /// <summary>
        /// Once DialogResult is set, focus is put back on the text box.
        /// </summary>
        private void btnSetDisplayName_Click(object sender, EventArgs e)
        {
            SetDisplayNameExecute();
            tbxDisplayName.Focus();
        }

        private void SetDisplayNameExecute()
        {
            try
            {
                // On a modally shown form, setting DialogResult closes it. The caller then reads
                // DisplayName.
                this.DialogResult = DialogResult.OK;
            }
            catch (System.Exception ex)
            {
                // The error is logged with the method name as a prefix and not rethrown, so the
                // dialog stays open and the caller gets no result.
                TraceLog.WriteToExceptionLog("SetDisplayNameForm-SetDisplayNameExecute: " + ex.Message);                
            }
        }

        /// <summary>
        /// Handles KeyUp from both the text box and the set button. Enter confirms and Escape
        /// cancels in either place.
        /// </summary>
        private void tbxSetDisplayName_KeyUp(object sender, KeyEventArgs e)
        {
            // Return is checked before Escape, and the early return keeps one key release from
            // running both branches.
            if (e.KeyCode == Keys.Return)
            {
                SetDisplayNameExecute();
                tbxDisplayName.Focus();
                return;
            }

            if (e.KeyCode == Keys.Escape)
            {
                // On a modally shown form this closes it, and the caller sees Cancel.
                this.DialogResult = DialogResult.Cancel;
            }
        }

        /// <summary>
        /// True only when the whole input matches the pattern. For example, "user_01" passes, while
        /// "user 01" fails on the space and "" fails because the pattern needs at least one
        /// character.
        /// </summary>
        private bool IsValidateInput(string input)
        {
            // Accepts one or more ASCII letters, digits, hyphens or underscores. An empty string
            // does not match.
            Regex reg = new Regex("^([a-zA-Z0-9]|-|_)+$");

            if (!reg.IsMatch(input))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns the text exactly as typed, with no trimming or checking.
        /// </summary>
        public string DisplayName
        {
            get
            {
                // Read live from the text box at each call, so it reflects the text as the dialog
                // ended, whether by OK or by Cancel.
                return tbxDisplayName.Text;
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Closes a modal dialog with Cancel. The text box keeps whatever was typed.
            this.DialogResult = DialogResult.Cancel;
        }
        
    }
    
}
