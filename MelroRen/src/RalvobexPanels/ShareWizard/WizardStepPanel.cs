/*
 * Builds the steps of the basic share wizard on a common frame. WizardStepPanel makes a white body
 * with a title label and stacks controls in rows through AddRow. It keeps the step's texts in line
 * with the language: it calls the abstract OnLanguageChange at the first Load and on every
 * language change, and detaches it in Dispose. Each step adds its controls in its constructor and
 * supplies OnLanguageChange. Steps expose their values as properties, and their buttons for
 * handlers outside. Step 1 also ties its security choices and password box together.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Ralvobex.ContentSharing.Localization;

namespace MelroRen.RalvobexPanels.ShareWizard
{
    /// <summary>
    /// The frame of a step of the basic share wizard: a titled white body whose texts follow the
    /// language, as ShareWizardPanel2 and 5 do.
    /// </summary>
    public abstract class WizardStepPanel : UserControl
    {
        protected readonly MelroRen.General.ZaprPanel pnlBody = new MelroRen.General.ZaprPanel();
        protected readonly Label lblBodyTitle = new Label();
        /// <summary>
        /// Top of the next free row in the body; it starts at 40 to leave room for the title at y =
        /// 10.
        /// </summary>
        private int _nextTop = 40;

        protected WizardStepPanel()
        {
            pnlBody.BackColor = Color.White;
            pnlBody.BackColor2 = Color.White;
            pnlBody.BorderColor = Color.FromArgb(188, 188, 188);
            pnlBody.Dock = DockStyle.Fill;
            lblBodyTitle.AutoSize = true;
            lblBodyTitle.Location = new Point(10, 10);
            pnlBody.Controls.Add(lblBodyTitle);
            Controls.Add(pnlBody);
            Size = new Size(421, 176);
            local.evtLanguageChange.OnLanguageChange += new LanguageChangeEvent.LanguageChangeDelegate(OnLanguageChange);
            Load += new EventHandler(Load_InitLanguage);
        }

        /// <summary>Places a control on the next row of the body.</summary>
        protected T AddRow<T>(T control, int left, int height) where T : Control
        {
            // Rows stack down the body in the order of AddRow calls, each starting 6 pixels below
            // the previous one. In ShareWizardPanel1 rows start at 40, 62, 88, 110, 137 and 163.
            // Controls placed beside a row read that row's Top after it is added and leave
            // _nextTop unchanged.
            control.Location = new Point(left, _nextTop);
            control.Height = height;
            pnlBody.Controls.Add(control);
            _nextTop += height + 6;
            return control;
        }

        private void Load_InitLanguage(object sender, EventArgs e)
        {
            // Texts are set at first Load, not in the base constructor. A call there would reach
            // the subclass override before the subclass constructor body has run. The handler then
            // detaches itself, so it runs once.
            OnLanguageChange();
            Load -= new EventHandler(Load_InitLanguage);
        }

        /// <summary>
        /// Each step sets its title and captions here; this runs at first Load and on every
        /// language change.
        /// </summary>
        public abstract void OnLanguageChange();

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Detaches the handler added in the constructor, so the static event stops holding
                // and updating a disposed step.
                local.evtLanguageChange.OnLanguageChange -= new LanguageChangeEvent.LanguageChangeDelegate(OnLanguageChange);
            }
            base.Dispose(disposing);
        }
    }

    /// <summary>
    /// Step 1: the file or folder to share, the group to share it into, and its security.
    /// </summary>
    public class ShareWizardPanel1 : WizardStepPanel
    {
        private readonly Label lblSharing = new Label();
        private readonly TextBox tbxFilePath = new TextBox();
        private readonly MelroRen.ZaprButtons.ZpNormalButton btnBrowse = new MelroRen.ZaprButtons.ZpNormalButton();
        private readonly Label lblToGroup = new Label();
        public ComboBox cmbxGroup = new ComboBox();
        private readonly RadioButton rdoPublic = new RadioButton();
        private readonly RadioButton rdoPrivate = new RadioButton();
        private readonly Label lblPassword = new Label();
        private readonly TextBox tbxPassword = new TextBox();

        public ShareWizardPanel1()
        {
            // AutoSize is set after AddRow has already advanced the next row by 16 + 6 pixels,
            // whatever height the label ends up with.
            AddRow(lblSharing, 10, 16).AutoSize = true;
            tbxFilePath.ReadOnly = true;
            tbxFilePath.Width = 300;
            AddRow(tbxFilePath, 10, 20);
            // Browse sits beside the read-only path box at its top, outside the row stack. The
            // path arrives through SetLinkInfo, and Browse clicks are handled outside through
            // ButtonBrowse.
            btnBrowse.Location = new Point(316, tbxFilePath.Top);
            btnBrowse.Size = new Size(90, 22);
            pnlBody.Controls.Add(btnBrowse);
            AddRow(lblToGroup, 10, 16).AutoSize = true;
            cmbxGroup.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbxGroup.Width = 300;
            AddRow(cmbxGroup, 10, 21);
            // Public is the starting choice. Both radio buttons have the body as parent, so
            // checking one unchecks the other.
            rdoPublic.Checked = true;
            rdoPublic.AutoSize = true;
            rdoPrivate.AutoSize = true;
            AddRow(rdoPublic, 10, 20);
            rdoPrivate.Location = new Point(120, rdoPublic.Top);
            pnlBody.Controls.Add(rdoPrivate);
            lblPassword.AutoSize = true;
            AddRow(lblPassword, 30, 16);
            // The password box sits at x = 120, under Private, 2 pixels above its label's row so
            // that their texts line up.
            tbxPassword.Location = new Point(120, lblPassword.Top - 2);
            tbxPassword.Width = 150;
            pnlBody.Controls.Add(tbxPassword);
            // The password is editable only while Private is checked. It starts disabled to match
            // the initial Public choice.
            rdoPrivate.CheckedChanged += (s, e) => tbxPassword.Enabled = rdoPrivate.Checked;
            tbxPassword.Enabled = false;
        }

        public override void OnLanguageChange()
        {
            lblBodyTitle.Text = local.getString("Form", "ShareWizard_1_Panel_Title");
            lblSharing.Text = local.getString("Form", "ShareWizard_1_Label_Sharing");
            btnBrowse.Text = local.getString("Form", "ShareWizard_1_Button_Browse");
            lblToGroup.Text = local.getString("Form", "ShareWizard_1_Label_ToGroup");
            rdoPublic.Text = local.getString("Form", "ShareWizard_1_Radio_Public");
            rdoPrivate.Text = local.getString("Form", "ShareWizard_1_Radio_Private");
            lblPassword.Text = local.getString("Form", "ShareWizard_1_Label_Password");
            // Same style code as the other steps use for their labels.
            local.ApplyFontStyle(new object[] { lblBodyTitle, lblSharing, lblToGroup, lblPassword, rdoPublic, rdoPrivate }, "06");
        }

        public MelroRen.ZaprButtons.ZpNormalButton ButtonBrowse
        {
            get { return btnBrowse; }
        }

        public string FilePath
        {
            get { return tbxFilePath.Text; }
        }

        public void SetLinkInfo(string path)
        {
            // A null path shows as empty text.
            tbxFilePath.Text = path ?? "";
        }

        public void SetLinkInfo(Sylelor.ContentSharing.Common.Objects.ObjectLink link)
        {
            SetLinkInfo(link.LocalPath);
            // Only Secure security selects Private; any other value selects Public. A null
            // password shows as empty.
            rdoPrivate.Checked = link.Security == Sylelor.ContentSharing.Common.Objects.ObjectLink.SecurityType.Secure;
            rdoPublic.Checked = !rdoPrivate.Checked;
            tbxPassword.Text = link.SecurityPassword ?? "";
        }

        /// <summary>"Public" or "Secure".</summary>
        public string SecurityLevel
        {
            // These fixed strings stay the same whatever language the captions are in.
            get { return rdoPrivate.Checked ? "Secure" : "Public"; }
        }

        public string SecurityPassword
        {
            get { return tbxPassword.Text; }
        }

        /// <summary>
        /// A server group is chosen: its shares are public, so the security choice is closed.
        /// </summary>
        public void SelectGroup(bool isGroup)
        {
            // For a group, Public is forced before the radios close; the resulting uncheck of
            // Private also disables the password box through CheckedChanged. When isGroup is false
            // the radios reopen, and the password box opens only if Private is checked.
            if (isGroup) rdoPublic.Checked = true;
            rdoPublic.Enabled = !isGroup;
            rdoPrivate.Enabled = !isGroup;
            tbxPassword.Enabled = !isGroup && rdoPrivate.Checked;
        }
    }

    /// <summary>
    /// Step 3: the URL of the new share.
    /// </summary>
    public class ShareWizardPanel3 : WizardStepPanel
    {
        private readonly TextBox tbxURL = new TextBox();
        private readonly Label lblTips = new Label();

        public ShareWizardPanel3()
        {
            // The URL is read-only here; the caller fills it through LinkURL.
            tbxURL.ReadOnly = true;
            tbxURL.Width = 395;
            AddRow(tbxURL, 10, 20);
            lblTips.AutoSize = true;
            AddRow(lblTips, 10, 16);
        }

        public override void OnLanguageChange()
        {
            lblBodyTitle.Text = local.getString("Form", "ShareWizard_3_Panel_Title");
            lblTips.Text = local.getString("Form", "ShareWizard_3_Label_Tips");
            local.ApplyFontStyle(new object[] { lblBodyTitle, lblTips }, "06");
        }

        public string LinkURL
        {
            get { return tbxURL.Text; }
            set { tbxURL.Text = value; }
        }
    }

    /// <summary>
    /// Step 4: the e-mail addresses to notify, typed or chosen from the contacts.
    /// </summary>
    public class ShareWizardPanel4 : WizardStepPanel
    {
        private readonly MelroRen.General.ZaprEmailText tbxEmails = new MelroRen.General.ZaprEmailText();
        private readonly MelroRen.ZaprButtons.ZpNormalButton btnSelectContact = new MelroRen.ZaprButtons.ZpNormalButton();

        public ShareWizardPanel4()
        {
            tbxEmails.Multiline = true;
            tbxEmails.Width = 395;
            // The address box is 70 pixels tall, so the button row below it starts at 40 + 76 =
            // 116.
            AddRow(tbxEmails, 10, 70);
            btnSelectContact.Size = new Size(120, 22);
            AddRow(btnSelectContact, 10, 22);
        }

        public override void OnLanguageChange()
        {
            lblBodyTitle.Text = local.getString("Form", "ShareWizard_4_Panel_Title");
            btnSelectContact.Text = local.getString("Form", "ShareWizard_4_Button_SelectContacts");
            local.ApplyFontStyle(new object[] { lblBodyTitle }, "06");
        }

        public MelroRen.General.ZaprEmailText TextBoxEmails
        {
            get { return tbxEmails; }
        }

        public MelroRen.ZaprButtons.ZpNormalButton ButtonSelectContact
        {
            get { return btnSelectContact; }
        }

        public string Emails
        {
            get { return tbxEmails.Text; }
            set { tbxEmails.Text = value; }
        }
    }

    /// <summary>
    /// Step 6: the confirmation, with the addresses that were notified.
    /// </summary>
    public class ShareWizardPanel6 : WizardStepPanel
    {
        private readonly Label lblOK = new Label();
        private readonly TextBox tbxEmailsConfirmed = new TextBox();
        private readonly Label lblFinish = new Label();

        public ShareWizardPanel6()
        {
            lblOK.AutoSize = true;
            AddRow(lblOK, 10, 16);
            tbxEmailsConfirmed.Multiline = true;
            tbxEmailsConfirmed.ReadOnly = true;
            tbxEmailsConfirmed.Width = 395;
            AddRow(tbxEmailsConfirmed, 10, 60);
            lblFinish.AutoSize = true;
            AddRow(lblFinish, 10, 16);
        }

        public override void OnLanguageChange()
        {
            lblBodyTitle.Text = local.getString("Form", "ShareWizard_6_Panel_Title");
            lblOK.Text = local.getString("Form", "ShareWizard_6_Label_OK");
            // The finish text joins two localized strings with a space.
            lblFinish.Text = local.getString("Form", "ShareWizard_6_Label_Finish") + " " + local.getString("Form", "ShareWizard_6_Label_Click");
            local.ApplyFontStyle(new object[] { lblBodyTitle, lblOK, lblFinish }, "06");
        }

        public string EmailsConfirmed
        {
            get { return tbxEmailsConfirmed.Text; }
            // Read-only box; the caller fills it with the notified addresses.
            set { tbxEmailsConfirmed.Text = value; }
        }
    }
}
