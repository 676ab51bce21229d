/*
 * Builds the program's WinForms panels and dialogs, places each in a shown form or opens it
 * modally, and sets properties the way the program would. The tests then check which parts become
 * visible, enabled or filled. Host shows a panel in a 500 by 600 form and pumps messages so layout
 * is done before any assertion. Answer clicks a dialog button from a timer that fires inside the
 * loop ShowDialog starts, and Buttons finds the candidate buttons. Button texts are matched
 * through local strings, so the tests follow the current language.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using MelroRen.ErrorMessage;
using MelroRen.General;
using MelroRen.RalvobexBrowser;
using MelroRen.RalvobexPanels.AdvanceShare;
using MelroRen.RalvobexPanels.BasicShare;
using MelroRen.RalvobexPanels.LoginForm;
using MelroRen.ZaprPanels.AdvanceShare.LinkPanel.LinkInfoPanel;
using Ralvobex.ContentSharing.XmlDB;
using Ralvobex.ContentSharing.Localization;
using SolveRen.Global;
using Sylelor.ContentSharing.Common;
using Sylelor.ContentSharing.Common.Objects;
using Xunit;

namespace Ralvobex.Tests
{
    /// <summary>
    /// 010's panels and dialogs as the program uses them (under Xvfb).
    /// </summary>
    public class PanelTests
    {
        /// <summary>
        /// TestEnvironment.Settings is called before any control is shown. DoEvents lets the form
        /// finish showing and laying out before the caller's assertions, and the caller disposes
        /// the form.
        /// </summary>
        static Form Host(Control body)
        {
            TestEnvironment.Settings();
            Form host = new Form { ClientSize = new System.Drawing.Size(500, 600) };
            body.Dock = DockStyle.Fill;
            host.Controls.Add(body);
            host.Show();
            Application.DoEvents();
            return host;
        }

        // Presses the button of the dialog shown next, from its own message loop.
        static DialogResult Answer(Form dialog, Func<Form, Control> button)
        {
            // A WinForms timer ticks on the UI thread, so its Tick runs inside the modal loop
            // ShowDialog starts. It stops itself first so the button is clicked only once, and the
            // button is looked up only then, after the dialog is built and shown. The chosen
            // control must implement IButtonControl.
            System.Windows.Forms.Timer press = new System.Windows.Forms.Timer { Interval = 100 };
            press.Tick += delegate { press.Stop(); ((IButtonControl)button(dialog)).PerformClick(); };
            press.Start();
            DialogResult result = dialog.ShowDialog();
            press.Dispose();
            return result;
        }

        /// <summary>
        /// Finds only buttons placed directly in a FlowLayoutPanel that is itself a direct child of
        /// the form.
        /// </summary>
        static Button[] Buttons(Form form)
        {
            return form.Controls.OfType<FlowLayoutPanel>().SelectMany(p => p.Controls.OfType<Button>()).ToArray();
        }

        [Fact]
        public void LoginPanelShowsTheLoginFieldsThenTheTreeAndTabsAndFollowsTheLanguage()
        {
            LoginPanel panel = new LoginPanel();
            using (Form host = Host(panel))
            {
                Assert.Equal(local.getString("Form", "Login_Label_UserName"), panel.LabelUsername.Text);
                Assert.True(panel.TextBoxUserName.Visible && panel.TextBoxPassword.Visible);

                // Connecting disables the user name box; Connected swaps the login fields for the
                // user panel and share info; DisConnectINS brings the login fields back, enabled,
                // and hides the tree view.
                panel.LoginStatus = Enums.LoginPanelStatus.Connecting;
                Assert.False(panel.TextBoxUserName.Enabled);

                panel.LoginStatus = Enums.LoginPanelStatus.Connected;
                Assert.False(panel.PanelLogin.Visible);
                Assert.True(panel.PanelUser.Visible);
                Assert.True(panel.pnlShareInfo.Visible);

                panel.LoginStatus = Enums.LoginPanelStatus.DisConnectINS;
                Assert.True(panel.PanelLogin.Visible);
                Assert.False(panel.DalveNiaView.Visible);
                Assert.True(panel.TextBoxUserName.Enabled);
            }
        }

        [Fact]
        public void BasicShareWizardWalksItsStepsAndHandsOnTheChoices()
        {
            BasicShareWizard wizard = new BasicShareWizard();
            using (Form host = Host(wizard))
            {
                // Next stays inactive until link info is given and the ShareLink step is shown;
                // the security level and password are then read back from the first page.
                Assert.False(wizard.ButtonNext.Active);
                wizard.PanelWizard1.SetLinkInfo(new ObjectLink { LocalPath = "/tmp/report.txt", Security = ObjectLink.SecurityType.Secure, SecurityPassword = "pw" });
                wizard.CurrentWizardStep = BasicShareWizard.WizardStep.ShareLink;
                Assert.True(wizard.ButtonNext.Active);
                Assert.Equal("Secure", wizard.PanelWizard1.SecurityLevel);
                Assert.Equal("pw", wizard.PanelWizard1.SecurityPassword);

                // Steps and pages line up by index: each later step shows its own page and hides
                // the first one.
                BasicShareWizard.WizardStep[] steps = { BasicShareWizard.WizardStep.TitleAndDescription, BasicShareWizard.WizardStep.GetLinkURL,
                    BasicShareWizard.WizardStep.SelectContact, BasicShareWizard.WizardStep.SendingMessage, BasicShareWizard.WizardStep.ConfirmEmail };
                Control[] bodies = { wizard.PanelWizard2, wizard.PanelWizard3, wizard.PanelWizard4, wizard.PanelWizard5, wizard.PanelWizard6 };
                for (int i = 0; i < steps.Length; i++)
                {
                    wizard.CurrentWizardStep = steps[i];
                    Assert.True(bodies[i].Visible);
                    Assert.False(wizard.PanelWizard1.Visible);
                }
                // A value set on one page survives moving between steps, and the file path from
                // the link info is still shown on returning to ShareLink.
                wizard.CurrentWizardStep = BasicShareWizard.WizardStep.TitleAndDescription;
                wizard.PanelWizard2.LinkTitle = "Report";
                Assert.Equal("Report", wizard.PanelWizard2.LinkTitle);
                wizard.CurrentWizardStep = BasicShareWizard.WizardStep.ShareLink;
                Assert.True(wizard.PanelWizard1.Visible);
                Assert.Equal("/tmp/report.txt", wizard.PanelWizard1.FilePath);

                // On the contact step, Next is expected to become active once the e-mail box holds
                // text.
                wizard.CurrentWizardStep = BasicShareWizard.WizardStep.SelectContact;
                Assert.False(wizard.ButtonNext.Active);
                wizard.PanelWizard4.TextBoxEmails.Text = "friend@mail.example";
                Assert.True(wizard.ButtonNext.Active);
            }
        }

        // A link panel as AddShareAdvanceForm.CreateLinkInfoPanel builds it.
        static LinkInfoPanel LinkPanel(string path, string title, bool secure, string password)
        {
            // The hash code takes the title, and the description is the title plus " text", which
            // the advance share test reads back as "B text".
            ShareItemInfo info = new ShareItemInfo { LocalPath = path, FileName = Path.GetFileName(path), Title = title, Description = title + " text", HashCode = title, GroupID = -1 };
            LinkInfoPanel panel = new LinkInfoPanel(false, -1, info);
            panel.LocalPath = info.LocalPath;
            panel.Title = info.Title;
            panel.Description = info.Description;
            panel.IsPublic = !secure;
            panel.IsSecure = secure;
            panel.Password = password;
            return panel;
        }

        [Fact]
        public void AdvanceSharePanelKeepsOneLinkPanelPerFileWithItsSettings()
        {
            AdvanceSharePanel panel = new AdvanceSharePanel();
            using (Form host = Host(panel))
            {
                // A second panel for a path already present is refused and AddLink returns false,
                // so two panels remain.
                Assert.True(panel.PanelLinks.AddLink(LinkPanel("/tmp/a.txt", "A", false, "")));
                Assert.True(panel.PanelLinks.AddLink(LinkPanel("/tmp/b.txt", "B", true, "pw")));
                Assert.False(panel.PanelLinks.AddLink(LinkPanel("/tmp/a.txt", "again", false, "")));
                Assert.Equal(2, panel.PanelLinks.LinkControls.Count);

                // Sorted by path because the order of LinkControls is not asserted.
                LinkInfoPanel[] links = panel.PanelLinks.LinkControls.Cast<LinkInfoPanel>().OrderBy(p => p.LocalPath).ToArray();
                Assert.Equal(new[] { "A", "B" }, links.Select(l => l.Title));
                Assert.Equal("B text", links[1].Description);
                Assert.True(links[0].IsPublic && !links[0].IsSecure);
                Assert.True(links[1].IsSecure);
                Assert.Equal("pw", links[1].Password);
            }
        }

        [Fact]
        public void ErrorMessageFormShowsTheMessageAndAnswersTheButtonPressed()
        {
            TestEnvironment.Settings();
            // The No button is found by its localized text, and pressing it closes the dialog with
            // DialogResult.No.
            using (ErrorMessageForm form = new ErrorMessageForm(ErrorMessages.ZpMessageBoxButtons.YesNo, "Title", "Delete it?", PanelTitle.IamgeType.Question, "", 9))
            {
                Assert.Equal("Title", form.Text);
                Assert.Contains(form.Controls.OfType<Label>(), l => l.Text == "Delete it?");
                Assert.Equal(DialogResult.No, Answer(form, f => Buttons(f).Single(b => b.Text == local.getString("Form", "ErrorMsg_BtnText_No"))));
            }
            // With a single OK button, the form's AcceptButton is the one pressed.
            using (ErrorMessageForm form = new ErrorMessageForm(ErrorMessages.ZpMessageBoxButtons.OK, "Title", "Done", PanelTitle.IamgeType.Warning, "", -1))
                Assert.Equal(DialogResult.OK, Answer(form, f => f.AcceptButton as Control));
        }

        [Fact]
        public void FolderDialogReturnsTheChosenFileOrTheFolderShown()
        {
            TestEnvironment.Settings();
            // A fresh folder per run holds one subfolder containing one file.
            string root = Path.Combine(TestEnvironment.AppData, "browse-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(root, "sub"));
            File.WriteAllText(Path.Combine(root, "sub", "a.txt"), "a");

            using (RalvobexFolderDialogForm dialog = new RalvobexFolderDialogForm(root, true))
            {
                // The dialog opens on the root folder and lists only sub. After moving into sub,
                // the first item is selected, and pressing Add returns its full path and records
                // sub as the last directory.
                ListView list = dialog.Controls.OfType<ListView>().Single();
                Assert.Equal(new[] { "sub" }, list.Items.Cast<ListViewItem>().Select(i => i.Text));
                dialog.ShowDirectory(Path.Combine(root, "sub"));
                list.Items[0].Selected = true;
                Assert.Equal(DialogResult.OK, Answer(dialog, f => Buttons(f).Single(b => b.Text == local.getString("Form", "Browser_Button_Add"))));
                Assert.Equal(new[] { Path.Combine(root, "sub", "a.txt") }, dialog.SelectedFiles);
                Assert.Equal(Path.Combine(root, "sub"), dialog.LastDirectory);
            }
            // Opened with false, the dialog answers an Add press with nothing selected by
            // returning the root folder itself.
            using (RalvobexFolderDialogForm dialog = new RalvobexFolderDialogForm(root, false))
            {
                Assert.Equal(DialogResult.OK, Answer(dialog, f => Buttons(f).Single(b => b.Text == local.getString("Form", "Browser_Button_Add"))));
                Assert.Equal(new[] { root }, dialog.SelectedFiles);
            }
        }
    }
}
