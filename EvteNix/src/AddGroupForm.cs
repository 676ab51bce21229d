/*
 * Modal dialog that collects a group name, either for a new group or, when built with an existing
 * name, for renaming one. The caller shows it and, on DialogResult.OK, reads GroupName; the form
 * itself creates or renames nothing. The add button and the Return key both go through
 * AddGroupExecute. It checks for an empty name, then the allowed characters, then asks the app
 * shell whether the name is free, and shows a numbered error message at the first failure. Label,
 * button and title texts come from the localization tables once on Load and again on every
 * language-change event.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Net.Sockets;
using System.Xml.Serialization;
using Microsoft.Win32;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Text.RegularExpressions;

using Sylelor.ContentSharing.Common;
using Sylelor.ContentSharing.Shell;
using Sylelor.ContentSharing.ZWSAPI;
using Sylelor.ContentSharing.Networking;
using Sylelor.ContentSharing.PWSLibrary;
using Ralvobex.ContentSharing.XmlDB;
using MelroRen.RalvobexButtons;
using Ralvobex.ContentSharing.Plugin;
using Ralvobex.ContentSharing.Localization;
using EvteNix.Global.ErrorMessage;

namespace EvteNix
{
    /// <summary>
    /// Dialog for adding or renaming a group.
    /// </summary>
    public class AddGroupForm : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;
        private MelroRen.General.PanelTitle panelTitle1;
        private System.Windows.Forms.TextBox tbxGroupName;
        private System.Windows.Forms.Label lblGroupName;
        private MelroRen.ZaprButtons.ZpNormalButton btnAddGroup;
        private MelroRen.ZaprButtons.ZpNormalButton btnCancel;
        private System.Windows.Forms.Panel panel1;
        private MelroRen.General.ZaprPanel ralvobexPanel1;
        private MelroRen.General.ZaprPanel ralvobexPanel2;

        private Sylelor.ContentSharing.Shell.AppShell _AppShell = null;
        /// <summary>
        /// Set once in the constructor from whether a group name was passed. It picks the rename
        /// texts and the rename error message.
        /// </summary>
        private bool _IsRename = false;

		private Global.UserInstanceInfo _UserInstanceInfo;
        private ErrorMessage _MessageController;

        protected override void Dispose(bool disposing)
        {
            // Detaches the language-change handler before controls are torn down, so the event
            // cannot call OnLanguageChange on a disposed form. _MessageController is disposed even
            // when disposing is false.
            Dispose_Language(disposing);
            if (_MessageController != null)
                _MessageController.Dispose();

            if (disposing && components != null)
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddGroupForm));
            this.tbxGroupName = new System.Windows.Forms.TextBox();
            this.lblGroupName = new System.Windows.Forms.Label();
            this.btnCancel = new MelroRen.ZaprButtons.ZpNormalButton();
            this.btnAddGroup = new MelroRen.ZaprButtons.ZpNormalButton();
            this.panelTitle1 = new MelroRen.General.PanelTitle();
            this.panel1 = new System.Windows.Forms.Panel();
            this.ralvobexPanel1 = new MelroRen.General.ZaprPanel();
            this.ralvobexPanel2 = new MelroRen.General.ZaprPanel();
            this.panel1.SuspendLayout();
            this.ralvobexPanel1.SuspendLayout();
            this.ralvobexPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // tbxGroupName
            // 
            this.tbxGroupName.AcceptsReturn = true;
            this.tbxGroupName.BackColor = System.Drawing.Color.White;
            this.tbxGroupName.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.tbxGroupName, "tbxGroupName");
            this.tbxGroupName.Name = "tbxGroupName";
            this.tbxGroupName.KeyUp += new System.Windows.Forms.KeyEventHandler(this.tbxAddGroup_KeyUp);
            // 
            // lblGroupName
            // 
            resources.ApplyResources(this.lblGroupName, "lblGroupName");
            this.lblGroupName.BackColor = System.Drawing.Color.Transparent;
            this.lblGroupName.ForeColor = System.Drawing.Color.Black;
            this.lblGroupName.Name = "lblGroupName";
            // 
            // btnCancel
            // 
            this.btnCancel.Active = true;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.ButtonStyle = MelroRen.ZaprButtons.ZpNormalButton.ButtonStyles.ImageOnly;
            this.btnCancel.DisableForeColor = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(192)), ((System.Byte)(192)));
            this.btnCancel.FocusColorWithMouse = System.Drawing.Color.FromArgb(((System.Byte)(248)), ((System.Byte)(183)), ((System.Byte)(59)));
            this.btnCancel.FocusColorWithoutMouse = System.Drawing.Color.FromArgb(((System.Byte)(152)), ((System.Byte)(184)), ((System.Byte)(233)));
            this.btnCancel.ForeColor = System.Drawing.Color.Black;
            this.btnCancel.GradientStyle = MelroRen.ZaprButtons.ZpNormalButton.GradientStyles.Vertical;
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
            this.btnCancel.SmoothingQuality = MelroRen.ZaprButtons.ZpNormalButton.SmoothingQualities.AntiAlias_ClearType;
            this.btnCancel.TextAligns = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnAddGroup
            // 
            this.btnAddGroup.Active = true;
            resources.ApplyResources(this.btnAddGroup, "btnAddGroup");
            this.btnAddGroup.ButtonStyle = MelroRen.ZaprButtons.ZpNormalButton.ButtonStyles.ImageOnly;
            this.btnAddGroup.DisableForeColor = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(192)), ((System.Byte)(192)));
            this.btnAddGroup.FocusColorWithMouse = System.Drawing.Color.FromArgb(((System.Byte)(248)), ((System.Byte)(183)), ((System.Byte)(59)));
            this.btnAddGroup.FocusColorWithoutMouse = System.Drawing.Color.FromArgb(((System.Byte)(152)), ((System.Byte)(184)), ((System.Byte)(233)));
            this.btnAddGroup.ForeColor = System.Drawing.Color.Black;
            this.btnAddGroup.GradientStyle = MelroRen.ZaprButtons.ZpNormalButton.GradientStyles.Vertical;
            this.btnAddGroup.HoverBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(51)), ((System.Byte)(102)));
            this.btnAddGroup.HoverColorA = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(225)), ((System.Byte)(218)));
            this.btnAddGroup.HoverColorB = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(225)), ((System.Byte)(218)));
            this.btnAddGroup.ImageAligns = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnAddGroup.ImageDisable = null;
            this.btnAddGroup.ImageFocus = null;
            this.btnAddGroup.ImageHover = null;
            this.btnAddGroup.ImageNormal = null;
            this.btnAddGroup.Name = "btnAddGroup";
            this.btnAddGroup.NormalBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(51)), ((System.Byte)(102)));
            this.btnAddGroup.NormalColorA = System.Drawing.Color.White;
            this.btnAddGroup.NormalColorB = System.Drawing.Color.FromArgb(((System.Byte)(203)), ((System.Byte)(203)), ((System.Byte)(203)));
            this.btnAddGroup.SmoothingQuality = MelroRen.ZaprButtons.ZpNormalButton.SmoothingQualities.AntiAlias_ClearType;
            this.btnAddGroup.TextAligns = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnAddGroup.Click += new System.EventHandler(this.btnAddGroup_Click);
            this.btnAddGroup.KeyUp += new System.Windows.Forms.KeyEventHandler(this.tbxAddGroup_KeyUp);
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
            this.panelTitle1.TitleImageType = MelroRen.General.PanelTitle.IamgeType.AddGroup;
            this.panelTitle1.TitleName = "Add Group";
            this.panelTitle1.ZaprURL = null;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Transparent;
            this.panel1.Controls.Add(this.btnCancel);
            this.panel1.Controls.Add(this.btnAddGroup);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // ralvobexPanel1
            // 
            this.ralvobexPanel1.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(188)), ((System.Byte)(188)), ((System.Byte)(188)));
            this.ralvobexPanel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ralvobexPanel1.Controls.Add(this.ralvobexPanel2);
            this.ralvobexPanel1.Controls.Add(this.lblGroupName);
            resources.ApplyResources(this.ralvobexPanel1, "ralvobexPanel1");
            this.ralvobexPanel1.Name = "ralvobexPanel1";
            // 
            // ralvobexPanel2
            // 
            resources.ApplyResources(this.ralvobexPanel2, "ralvobexPanel2");
            this.ralvobexPanel2.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(188)), ((System.Byte)(188)), ((System.Byte)(188)));
            this.ralvobexPanel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ralvobexPanel2.Controls.Add(this.tbxGroupName);
            this.ralvobexPanel2.Name = "ralvobexPanel2";
            // 
            // AddGroupForm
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
            this.Name = "AddGroupForm";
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
        /// Add mode: passes a null name, which leaves _IsRename false.
        /// </summary>
        public AddGroupForm(Global.UserInstanceInfo userInstanceInfo)
            :this(userInstanceInfo, null)
        {
            
        }

        public AddGroupForm(Global.UserInstanceInfo userInstanceInfo, string groupName)
        {
            InitializeComponent();

            _MessageController = new ErrorMessage(this);
            _UserInstanceInfo = userInstanceInfo;
            
            this.Icon = MelroRen.Images.Images.GetAppIcon();

            tbxGroupName.Focus();

            _AppShell = Global.SingleInstance.GetAppShell();
            // Prefixes the designer's help link with the domain URL read from the shell.
            string rootURL = _AppShell.GetPropertyValue(Library.DomainURL);
            panelTitle1.HelpLink = rootURL + panelTitle1.HelpLink;

            if (groupName != null)
            {
                // Rename mode pre-fills the current name. The English texts set here are replaced
                // by the localized rename texts once Load runs.
                tbxGroupName.Text = groupName;
                lblGroupName.Text = "Enter new group name:";
                panelTitle1.TitleName = "Rename Group";
                btnAddGroup.Text = "Rename";
                _IsRename = true;
            }

            // Subscribed for the form's whole lifetime and removed in Dispose_Language. The first
            // localization is deferred to Load and skipped when the process is named devenv.
            local.evtLanguageChange.OnLanguageChange += new LanguageChangeEvent.LanguageChangeDelegate(OnLanguageChange);
            if (System.Diagnostics.Process.GetCurrentProcess().ProcessName != "devenv")
                this.Load += new EventHandler(Load_InitLanguage);
        }

        protected void Dispose_Language(bool disposing)
        {
            if (disposing)
            {
                // A fresh delegate instance still removes the earlier one, because delegates
                // compare equal by target and method.
                local.evtLanguageChange.OnLanguageChange -= new LanguageChangeEvent.LanguageChangeDelegate(OnLanguageChange);
            }
        }

        private void Load_InitLanguage(object sender, EventArgs e)
        {
            OnLanguageChange();
            // Unsubscribes itself so the Load-time localization runs once; later updates arrive
            // only through the language-change event.
            this.Load -= new EventHandler(Load_InitLanguage);
        }

        public void OnLanguageChange()
        {
            this.Text = local.getString("Form", "AddGroup_Title");
            btnCancel.Text = local.getString("Form", "AddGroup_Button_Cancel");
            panelTitle1.HelpLink = local.getString("Form", "Help_Link_Default");

            if (_IsRename)
            {
                lblGroupName.Text = local.getString("Form", "RenameGroup_Label_GroupName");
                btnAddGroup.Text = local.getString("Form", "RenameGroup_Button_Rename");
                panelTitle1.TitleName = local.getString("Form", "RenameGroup_Panel_Title");
            }
            else
            {
                lblGroupName.Text = local.getString("Form", "AddGroup_Label_GroupName");
                btnAddGroup.Text = local.getString("Form", "AddGroup_Button_Add");
                panelTitle1.TitleName = local.getString("Form", "AddGroup_Panel_Title");
            }
            
            local.ApplyFontStyle(new object[] { lblGroupName }, "09");
            local.ApplyFontStyle(new object[] { tbxGroupName }, "08");
        }

        private void btnAddGroup_Click(object sender, System.EventArgs e)
        {
            AddGroupExecute();
            // Focus returns to the text box so the name can be corrected after an error. On
            // success, the DialogResult set inside AddGroupExecute closes the modal dialog.
            tbxGroupName.Focus();
        }


        private void AddGroupExecute()
        {
            try
            {
                // Checks run in order and stop at the first failure: empty name (message 28),
                // disallowed characters (29), name taken (40 when renaming, 8 when adding, with
                // the trimmed name as argument).
                if (tbxGroupName.Text.Length == 0)
                {
                    _MessageController.CallMessage(28, null);
                    return;
                }
                if (!IsValidateInput(tbxGroupName.Text))
                {
                    _MessageController.CallMessage(29, null);
                    return;
                }
                // Both names are lowercased and trimmed before the shell lookup, so "Team-A" is
                // checked as "team-a".
                bool available = _AppShell.IsGroupNameAvailable(_UserInstanceInfo.UserName.ToLower().Trim(), tbxGroupName.Text.ToLower().Trim());
                if (!available)
                {
                    if (_IsRename)
                        _MessageController.CallMessage(40, new string[] { tbxGroupName.Text.Trim() });
                    else
                        _MessageController.CallMessage(8, new string[] { tbxGroupName.Text.Trim() });
                    return;
                }

                // Setting DialogResult on a modal form closes it. The caller then reads GroupName,
                // which returns the untrimmed text.
                this.DialogResult = DialogResult.OK;
            }
            catch (Exception e)
            {
                // Any exception, including one from the shell lookup, is only logged. DialogResult
                // stays unset and the dialog remains open.
                TraceLog.WriteToExceptionLog("AddGroupForm-AddGroupExecute: " + e.Message);
            }
        }

        /// <summary>
        /// Wired to both the text box and the add button, so Return submits and Escape cancels from
        /// either one.
        /// </summary>
        private void tbxAddGroup_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                AddGroupExecute();
                tbxGroupName.Focus();
            }

            if (e.KeyCode == Keys.Escape)
                this.DialogResult = DialogResult.Cancel;
        }

        private void AddGroupForm_Enter(object sender, System.EventArgs e)
        {
            AddGroupExecute();
            tbxGroupName.Focus();
        }

        private bool IsValidateInput(string input)
        {
            // Accepts one or more ASCII letters, digits, hyphens or underscores and nothing else.
            // For example, "my_group-2" passes, while "my group" fails on the space.
            Regex regex = new Regex(@"^([a-zA-Z0-9]|-|_)+$");
            if (!regex.IsMatch(input))
                return false;
            else
                return true;
        }

        /// <summary>
        /// Returns the raw text box contents. The setter does not change _IsRename or the dialog
        /// texts.
        /// </summary>
        public String GroupName
        {
            get { return tbxGroupName.Text; }
            set { tbxGroupName.Text = value; }
        }        

        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }
    }
}
