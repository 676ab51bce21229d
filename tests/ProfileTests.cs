/*
 * Runs each profile scenario in a separate domain through a ProfileProbe method and asserts on the
 * list of short notes it returns. A probe method signs a user in, arms a handler for the dialog it
 * expects, clicks a menu item or tray item, and records what the window, the settings file, the
 * XML store or the web service hold afterwards. Every probe shuts its window in a finally block,
 * so a failing step still closes it. Most tests need a single domain run, but the auto sign-in
 * test uses two: the settings path returned by the first run is read by StartWith in the second.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using EvteNix;
using Xunit;

namespace Ralvobex.Tests
{
    /// <summary>
    /// The user's profile, options and plug-ins from the main window's View menu, and its tray
    /// icon, signed in to the stand-in, in a domain of its own as the sign-in tests.
    /// </summary>
    public class ProfileTests
    {
        /// <summary>
        /// Each test's scenario goes through this helper, so the probe runs inside
        /// TestEnvironment.InOwnDomain under the name "profile" and only the string array it
        /// returns reaches the assertions.
        /// </summary>
        static string[] InWindowDomain(Func<ProfileProbe, string[]> run)
        {
            return TestEnvironment.InOwnDomain("profile", run);
        }

        [Fact]
        public void ADisplayNameSetFromTheViewMenuReachesThePanelAndTheServiceAndAnEmptyOneFallsBackToTheUserName()
        {
            // Each entry is the panel's name followed by the service's name, so "Reading Member"
            // gives "Reading Member Reading Member" and the empty second name gives "member
            // member", the signed-in user's name in both places.
            string[] seen = InWindowDomain(p => p.SetDisplayNames("member", new[] { "Reading Member", "" }));
            Assert.Equal(new[] { "Reading Member Reading Member", "member member" }, seen);
        }

        [Fact]
        public void AnAwayMessageSetFromTheViewMenuReachesTheService()
        {
            // Passing null as the button name makes Answer press the dialog's button whose
            // DialogResult is OK.
            string[] seen = InWindowDomain(p => p.SetAwayMessage("member", "Back on Monday"));
            Assert.Equal(new[] { "Back on Monday" }, seen);
        }

        [Fact]
        public void AutoSignInTickedInTheOptionsIsSavedAndSignsInAtTheNextStart()
        {
            // The result holds three entries: [0] is the saved-user summary, [1] the settings file
            // path and [2] the password check made before the options were changed.
            string[] seen = InWindowDomain(p => p.TickAutoSignIn("writer"));
            Assert.Equal("saved writer auto sign-in, no dialog", seen[0]);
            Assert.Equal("no password in the settings file", seen[2]);
            // The path from the first run is handed to StartWith in a second domain run, so the
            // new start reads the file the first run wrote.
            Assert.Equal(new[] { "signed in at the next start" }, InWindowDomain(p => p.StartWith(seen[1])));
        }

        [Fact]
        public void ThePluginManagerListsTheLoadedPlugInAndKeepsItTurnedOff()
        {
            string[] seen = InWindowDomain(p => p.TurnOffPlugIn("reader"));
            // One plug-in is listed: ticked when the dialog opens, and kept unticked in the store
            // after OK.
            Assert.Equal(new[] { "fanfou on", "fanfou off" }, seen);
        }

        [Fact]
        public void AWebTemplateChosenFromTheViewMenuIsKeptWithItsOptionsAndServed()
        {
            // A fresh folder with three files, so the web listing paged at a page size of 2 shows
            // 2 items on its first page.
            string folder = System.IO.Path.Combine(TestEnvironment.AppData, "template-" + Guid.NewGuid().ToString("N"));
            System.IO.Directory.CreateDirectory(folder);
            foreach (string name in new[] { "a.txt", "b.txt", "c.txt" })
                System.IO.File.WriteAllText(System.IO.Path.Combine(folder, name), name);
            string[] seen = InWindowDomain(p => p.ChooseWebTemplate("friend", folder));
            // Button placement on Select and on Finish, the service's choice, the title read back
            // on the second opening, the kept key, title and style link, the paging, and the error
            // template, in that order.
            Assert.Equal(new[] { "Select shown, Close shown", "Finish shown", "chosen Classic", "reopened Holiday pictures", "kept Classic Holiday pictures http://www.templates.example/css/Classic.css",
                "first page 2 of 3", "error page from the package" }, seen);
        }

        [Fact]
        public void APictureChosenFromTheViewMenuBecomesTheStoredPortrait()
        {
            // A blank 120 by 80 PNG is written as the picture; ChoosePortrait then compares its
            // stored thumbnail with the panel image by size.
            string picture = System.IO.Path.Combine(TestEnvironment.AppData, "portrait-" + Guid.NewGuid().ToString("N") + ".png");
            using (System.Drawing.Bitmap image = new System.Drawing.Bitmap(120, 80))
                image.Save(picture, System.Drawing.Imaging.ImageFormat.Png);
            string[] seen = InWindowDomain(p => p.ChoosePortrait("member", picture));
            Assert.Equal(new[] { "stored " + picture, "shown" }, seen);
        }

        [Fact]
        public void TheTrayShowsOnLineOpensTheHiddenWindowByMenuOrDoubleClickAndItsExitSignsOut()
        {
            string[] seen = InWindowDomain(p => p.UseTray("reader"));
            // The tray text, then the window opened by the menu's Open, then by a double click,
            // then the panel back at sign-in and the form disposed after Exit.
            Assert.Equal(new[] { "Online", "shown", "shown again", "signed out", "ended" }, seen);
        }

        [Fact]
        public void DialogsFromTheMenusCloseTheirWayAndLeaveTheMainWindowTakingInput()
        {
            // A folder holding one file, shared once by the finished wizard run and once more by
            // the cancelled run.
            string folder = System.IO.Path.Combine(TestEnvironment.AppData, "dialogs-" + Guid.NewGuid().ToString("N"));
            System.IO.Directory.CreateDirectory(folder);
            System.IO.File.WriteAllText(System.IO.Path.Combine(folder, "notes.txt"), "some notes");
            string[] seen = InWindowDomain(p => p.CloseDialogs("friend", folder));
            // Each entry is checked in order. The About label must carry MDI's assembly version, a
            // "warning" entry comes before each wizard result, and "stored 1" means only the
            // finished run added a share record.
            Assert.Equal(new[] { "options OK enabled", "no e-mail confirmation", "options Cancel enabled", "Zapr (" + typeof(MDI).Assembly.GetName().Version + ")",
                "about enabled", "warning", "shared enabled", "warning", "cancelled enabled", "stored 1", "ended" }, seen);
        }

        /// <summary>
        /// The public methods return their notes as strings, and all of them except StartWith begin
        /// by signing in with the password "secret".
        /// </summary>
        public class ProfileProbe : SharingTests.SharingProbe
        {
            // Notes the tray's text once signed in; hides the window, then uses the tray menu's
            // Open, a double click on the tray and the menu's Exit.
            public string[] UseTray(string user)
            {
                MDI form = SignedIn(user, "secret");
                try
                {
                    // SystemTray is a non-public field of MDI, so it is read by reflection;
                    // renaming the field makes GetField return null and this line throw.
                    NotifyIcon tray = (NotifyIcon)typeof(MDI).GetField("SystemTray", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(form);
                    List<string> result = new List<string> { tray.Text };
                    // The window is hidden first, so "shown" can come only from the tray's Open
                    // item.
                    form.Visible = false;
                    // Single throws unless exactly one item has this name.
                    tray.ContextMenuStrip.Items.Cast<ToolStripItem>().Single(i => i.Name == "tspmniOPenZapr").PerformClick();
                    result.Add(form.Visible ? "shown" : "hidden");
                    form.Visible = false;
                    // OnMouseDoubleClick is protected, so it is called by reflection with a left
                    // button and a click count of 2, raising the same event a real double click
                    // would.
                    typeof(NotifyIcon).GetMethod("OnMouseDoubleClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                        .Invoke(tray, new object[] { new MouseEventArgs(MouseButtons.Left, 2, 0, 0, 0) });
                    result.Add(form.Visible ? "shown again" : "hidden");
                    tray.ContextMenuStrip.Items.Cast<ToolStripItem>().Single(i => i.Name == "tspmniOExitZapr").PerformClick();
                    // Exit is waited for until the form is disposed, since the sign-out and close
                    // need not finish inside PerformClick.
                    Pump(() => form.IsDisposed, 15);
                    // The LoginPanel status is taken to mean the user was signed out.
                    result.Add(form.LoginStatus == SolveRen.Global.Enums.LoginPanelStatus.LoginPanel ? "signed out" : "still " + form.LoginStatus);
                    result.Add(form.IsDisposed ? "ended" : "still open");
                    return result.ToArray();
                }
                finally
                {
                    Shut(form);
                }
            }

            // View > Options with e-mail confirmation unticked, then OK, and again with Cancel;
            // Help > About with its button; File > New Share through the warning and the basic
            // wizard, finished and then cancelled; File > Exit. Notes after each dialog whether
            // the main window takes input.
            public string[] CloseDialogs(string user, string folder)
            {
                MDI form = SignedIn(user, "secret");
                List<string> result = new List<string>();
                // Records whether the main window is enabled after a dialog closes; a dialog that
                // leaves it disabled shows up as "disabled".
                Action<string> after = name => result.Add(name + (form.Enabled ? " enabled" : " disabled"));
                try
                {
                    // The handler is armed before the menu click because the click opens a modal
                    // dialog and returns only once the dialog is closed; disposing the timer
                    // afterwards stops it from acting on later dialogs.
                    using (WhenOpen<OptionsForm>(dialog =>
                    {
                        All(dialog).OfType<CheckBox>().Single(c => c.Name == "chbxEmailConfirm").Checked = false;
                        Click(All(dialog).Single(c => c.Name == "btnOK"));
                    }))
                        MenuItem(form, 1, "Main_Menu_View_Options").PerformClick();
                    after("options OK");
                    // Read from the in-memory settings after OK, so an unticked box must give "no
                    // e-mail confirmation".
                    result.Add(form._ObjZaprSettings.SavedUser.IsEmailConfirm ? "e-mail confirmation" : "no e-mail confirmation");
                    // The Cancel pass records only whether the window is enabled; the e-mail flag
                    // is not read again.
                    using (WhenOpen<OptionsForm>(dialog => Click(All(dialog).Single(c => c.Name == "btnCancel"))))
                        MenuItem(form, 1, "Main_Menu_View_Options").PerformClick();
                    after("options Cancel");
                    using (WhenOpen<AboutForm>(dialog =>
                    {
                        // The version label's text is recorded before the close button is pressed.
                        result.Add(All(dialog).Single(c => c.Name == "lblVersion").Text);
                        Click(All(dialog).Single(c => c.Name == "btnClose"));
                    }))
                        MenuItem(form, 3, "Main_Menu_Help_About").PerformClick();
                    after("about");
                    // The first pass finishes the wizard and the second cancels it, so only the
                    // first should leave a share behind.
                    foreach (bool finish in new[] { true, false })
                    {
                        bool shown = false;
                        // For each dialog the handler returns an action to run, or null to leave
                        // that dialog alone.
                        using (Drive(form, dialog =>
                        {
                            if (dialog is sharing_warning) return Warning((sharing_warning)dialog, result);
                            if (dialog is MelroRen.RalvobexBrowser.RalvobexFolderDialogForm) return Choose((MelroRen.RalvobexBrowser.RalvobexFolderDialogForm)dialog, folder);
                            if (!(dialog is AddShareBasicForm)) return null;
                            // This is set only once the wizard form has been seen, which the wait
                            // below depends on.
                            shown = true;
                            MelroRen.RalvobexPanels.BasicShare.BasicShareWizard wizard = All(dialog).OfType<MelroRen.RalvobexPanels.BasicShare.BasicShareWizard>().Single();
                            if (!finish) return () => Click(wizard.ButtonCancel);
                            // The name given here becomes "Dialogs True", because the bool is
                            // formatted as True.
                            return BasicStep(wizard, "Dialogs " + finish, null, u => { });
                        }))
                        {
                            FileMenuItem(form, "Main_Menu_File_NewShare").PerformClick();
                            // Without the shown flag this condition would hold before the wizard
                            // opened and the wait would end at once.
                            Pump(() => shown && !Application.OpenForms.OfType<AddShareBasicForm>().Any(), 30);
                        }
                        after(finish ? "shared" : "cancelled");
                    }
                    // Counts this user's share records whose local path is the folder; the
                    // expected value is 1.
                    result.Add("stored " + Ralvobex.ContentSharing.XmlDB.ZaprXmlDB.GetInstance().ShareItem_ListAll(form._UserInstanceInfo.ZWSUserRecordID).Count(i => i.LocalPath == folder));
                    ((ToolStripMenuItem)form.Controls.OfType<MenuStrip>().Single().Items[0]).DropDownItems["tsmniFile_Exit"].PerformClick();
                    Pump(() => form.IsDisposed, 15);
                    result.Add(form.IsDisposed ? "ended" : "still open");
                    return result.ToArray();
                }
                finally
                {
                    Shut(form);
                }
            }

            // View > My Picture: chooses picture and presses OK; notes the portrait record and
            // whether the panel shows its thumbnail.
            public string[] ChoosePortrait(string user, string picture)
            {
                MDI form = SignedIn(user, "secret");
                try
                {
                    // The picture is chosen in the dialog, and the button with DialogResult OK is
                    // clicked to confirm it.
                    using (WhenOpen<MelroRen.RalvobexBrowser.RalvobexDiyHeadForm>(dialog =>
                    {
                        dialog.ChooseFile(picture);
                        All(dialog).OfType<Button>().Single(b => b.DialogResult == DialogResult.OK).PerformClick();
                    }))
                        MenuItem(form, 1, "Main_Menu_View_PctPortrait").PerformClick();
                    // The portrait record is looked up in the USERDIY folder under DiyHeadHashcode
                    // for the signed-in user.
                    Ralvobex.ContentSharing.XmlDB.ShareItemInfo head = Ralvobex.ContentSharing.XmlDB.ZaprXmlDB.GetInstance().ShareItem_GetInfo(form._UserInstanceInfo.ZWSUserRecordID, (int)EvteNix.Global.EnumZinteeFolderID.USERDIY, Sylelor.ContentSharing.Common.Library.DiyHeadHashcode);
                    System.Drawing.Image shown = form.pnlLogin.PctPortrait.Image;
                    // The thumbnail is rebuilt from the stored bytes only when a record exists and
                    // its ThumbnailSize is above zero.
                    System.Drawing.Image thumbnail = head == null || head.ThumbnailSize <= 0 ? null : Sylelor.ContentSharing.Common.ThumbNail.GetThumbNailInstance().GetThumbnailFromBytes(head.Thumbnail);
                    // "shown" compares only sizes: the panel image must match the stored thumbnail
                    // in width and height, not pixel by pixel.
                    return new[] { head == null || head.ThumbnailSize <= 0 ? "not stored" : "stored " + head.LocalPath,
                        thumbnail != null && shown != null && shown.Size == thumbnail.Size ? "shown" : "not shown" };
                }
                finally
                {
                    Shut(form);
                }
            }

            // View > DIY Template twice: picks Classic, presses Select, types its title and a page
            // size of 2 in the options and presses Finish; then notes what the options show again,
            // what the settings file keeps and how the web server pages a shared folder.
            public string[] ChooseWebTemplate(string user, string folder)
            {
                MDI form = SignedIn(user, "secret");
                List<string> result = new List<string>();
                try
                {
                    Sylelor.ContentSharing.ZWSAPI.SylelorWS.ZWService service = EvteNix.Global.SingleInstance.GetZWSInstance();
                    // Modern is set first, so choosing Classic is a real change from what the
                    // service holds.
                    service.SetUserWebTemplate("Modern", "Modern-default");
                    // Counts openings of the options dialog: the first fills in values, and later
                    // ones only read the title back.
                    int options = 0;
                    // A button shows when it lies inside its dialog.
                    Func<Control, string> shown = button => button.FindForm().RectangleToScreen(button.FindForm().ClientRectangle).Contains(button.RectangleToScreen(button.ClientRectangle)) ? "shown" : "off the dialog";
                    using (Drive(form, dialog =>
                    {
                        // Hidden instances are skipped, so the handler acts only on a dialog the
                        // user could see.
                        if (dialog is WebTemplateOptionForm && dialog.Visible)
                        {
                            MelroRen.RalvobexPanels.WebTemplate.WebTemplateOption option = All(dialog).OfType<MelroRen.RalvobexPanels.WebTemplate.WebTemplateOption>().Single();
                            // Finds an option box by the sName of the PageOptionSettings in its
                            // Tag; Single throws unless exactly one box matches.
                            Func<string, TextBox> box = name => All(option.tableLayoutPanel1).OfType<TextBox>().Single(t => ((Ralvobex.ContentSharing.ClientTemplate.PageOptionSettings)t.Tag).sName == name);
                            return () =>
                            {
                                // The post-increment makes this true only on the first call, and
                                // every call raises the count.
                                if (options++ == 0)
                                {
                                    result.Add("Finish " + shown(option.btnFinish));
                                    box("Title").Text = "Holiday pictures";
                                    // A page size of 2 against the folder's three files gives 2
                                    // items on the first page.
                                    box("NavigationPageNumberKey").Text = "2";
                                }
                                else result.Add("reopened " + box("Title").Text);
                                Click(option.btnFinish);
                            };
                        }
                        if (!(dialog is WebTemplateSelectForm) || !dialog.Visible) return null;
                        MelroRen.RalvobexPanels.WebTemplate.WebTemplateSelect select = All(dialog).OfType<MelroRen.RalvobexPanels.WebTemplate.WebTemplateSelect>().Single();
                        ListViewItem classic = select.listView1.Items.Cast<ListViewItem>().FirstOrDefault(i => i.Text == "Classic");
                        // When Classic is not listed, null is returned and the dialog is left
                        // alone.
                        if (classic == null) return null;
                        return () =>
                        {
                            // Button placement is noted only before the first options opening,
                            // which keeps the note to a single entry.
                            if (options == 0) result.Add("Select " + shown(select.btnSelect) + ", Close " + shown(select.btnClose));
                            // Clearing first leaves Classic as the only selected item when Select
                            // is pressed.
                            select.listView1.SelectedItems.Clear();
                            classic.Selected = true;
                            Click(select.btnSelect);
                        };
                    }))
                    {
                        MenuItem(form, 1, "Main_Menu_View_DIYTemplate").PerformClick();
                        // Collects the node names of the service's templates marked IsSelect in
                        // the current language, lowercased; the expected result is the single name
                        // Classic.
                        result.Add("chosen " + string.Join(",", service.GetWebTemplates(form._UserInstanceInfo.ZWSUserRecordID, Ralvobex.ContentSharing.Localization.local.getCurrentLanguage().ToLower())
                            .Where(t => t.IsSelect).Select(t => t.templateLanguageNodeName)));
                        // The second opening makes the options handler record the title it finds
                        // instead of typing it.
                        MenuItem(form, 1, "Main_Menu_View_DIYTemplate").PerformClick();
                    }

                    // The settings file is read back from disk, so the result shows what was
                    // saved, not only what is held in memory.
                    Sylelor.ContentSharing.Common.ClientTemplateSettings kept = Sylelor.ContentSharing.Common.ZaprSettings.Deserialize(TestEnvironment.SettingsPath).templateSettings;
                    // Page options are keyed by the template's key name, and the inner table holds
                    // the MainTemplate list searched below.
                    System.Collections.Hashtable pages = (System.Collections.Hashtable)kept.htPageOpts[kept.template.sKeyName];
                    result.Add("kept " + kept.template.sKeyName + " " + (pages == null ? "no options" : ((List<Ralvobex.ContentSharing.ClientTemplate.PageOptionSettings>)pages["MainTemplate"]).Single(o => o.sName == "Title").sValue) + " " + kept.template.StyleLink);

                    // The web server pages the folder by the kept page size.
                    Ralvobex.ContentSharing.XmlDB.ShareItemInfo share = new Ralvobex.ContentSharing.XmlDB.ShareItemInfo { UserID = form._UserInstanceInfo.ZWSUserRecordID, GroupID = -1, LocalPath = folder };
                    // Prepare runs before Security is set and New stores the record; the HashCode
                    // used in the URL below is read after these calls.
                    Ralvobex.ContentSharing.XmlDB.ZaprXmlDB.GetInstance().ShareItem_Prepare(share);
                    share.Security = Ralvobex.ContentSharing.XmlDB.ShareItemSecurity.Public;
                    Ralvobex.ContentSharing.XmlDB.ZaprXmlDB.GetInstance().ShareItem_New(share);
                    System.Xml.XmlDocument listing = new System.Xml.XmlDocument();
                    // The request goes to the user's host, with a path made of the share's hash
                    // code followed by "D".
                    string answer = Visit(form, "http://" + user + ".portal.example/" + share.HashCode + "D");
                    // Parsing starts at "<share"; if the answer has none, IndexOf gives -1 and
                    // Substring throws.
                    listing.LoadXml(answer.Substring(answer.IndexOf("<share")));
                    result.Add("first page " + listing.SelectNodes("//item").Count + " of 3");
                    // The error page counts as the package's when the fetched ErrorTemplate
                    // contains the DIY_ErrorText marker.
                    result.Add(Sylelor.ContentSharing.Common.Templates.GetTemplate("ErrorTemplate", "en-us").Contains("<< DIY_ErrorText >>") ? "error page from the package" : "built-in error page");
                    return result.ToArray();
                }
                finally
                {
                    Shut(form);
                }
            }

            // View > Plugin: notes the plug-ins listed, unticks the first and presses OK; then
            // notes what the store keeps for the user.
            public string[] TurnOffPlugIn(string user)
            {
                MDI form = SignedIn(user, "secret");
                List<string> result = new List<string>();
                string file = null;
                try
                {
                    using (WhenOpen<PluginManagerForm>(dialog =>
                    {
                        ListView list = All(dialog).OfType<ListView>().Single(l => l.Name == "lvPlugin");
                        // Each plug-in is recorded as its lowercased text with on or off from its
                        // tick box, joined by commas.
                        result.Add(string.Join(",", list.Items.Cast<ListViewItem>().Select(i => i.Text.ToLower() + (i.Checked ? " on" : " off"))));
                        // The first item's file name is kept so the store can be queried for that
                        // same plug-in after the dialog closes.
                        file = ((Ralvobex.ContentSharing.PluginHost.RalvobexPlugin)list.Items[0].Tag).FileName;
                        list.Items[0].Checked = false;
                        Click(All(dialog).Single(c => c.Name == "btnOK"));
                    }))
                        MenuItem(form, 1, "Main_Menu_View_Plugin").PerformClick();
                    Ralvobex.ContentSharing.XmlDB.PluginInfo kept = Ralvobex.ContentSharing.XmlDB.ZaprXmlDB.GetInstance().Plugin_Info(file, form._UserInstanceInfo.ZWSUserRecordID);
                    // "not kept" means the store returned no record for this file and user.
                    result.Add(kept == null ? "not kept" : kept.Name.ToLower() + (kept.Enable ? " on" : " off"));
                    return result.ToArray();
                }
                finally
                {
                    Shut(form);
                }
            }

            // The program started again with the settings saved at settingsPath.
            public string[] StartWith(string settingsPath)
            {
                // The settings are loaded from the given path before the shell and the form are
                // created, so the new form starts from what the earlier run saved.
                Sylelor.ContentSharing.Common.ZaprSettings.Instance(settingsPath);
                TestEnvironment.Shell();
                MDI form = new MDI();
                try
                {
                    form.Show();
                    AnswerDialogs();
                    // The ScrollPanel status is what this probe counts as being signed in.
                    Pump(() => form.LoginStatus == SolveRen.Global.Enums.LoginPanelStatus.ScrollPanel, 40);
                    return new[] { form.LoginStatus == SolveRen.Global.Enums.LoginPanelStatus.ScrollPanel ? "signed in at the next start" : "not signed in" };
                }
                finally
                {
                    Shut(form);
                }
            }

            // Ticks auto sign-in and sharing without a dialog in View > Options; gives what the
            // settings file holds then, and its path.
            public string[] TickAutoSignIn(string user)
            {
                MDI form = SignedIn(user, "secret");
                // Signed in without Save Password: the settings file holds no password.
                string file = System.Text.Encoding.UTF8.GetString(Convert.FromBase64String(System.IO.File.ReadAllText(TestEnvironment.SettingsPath)));
                string kept = file.Contains("secret") ? "password in the settings file" : "no password in the settings file";
                try
                {
                    using (WhenOpen<OptionsForm>(dialog =>
                    {
                        All(dialog).OfType<CheckBox>().Single(c => c.Name == "chbxLogin").Checked = true;
                        All(dialog).OfType<CheckBox>().Single(c => c.Name == "chbxDialog").Checked = true;
                        Click(All(dialog).Single(c => c.Name == "btnOK"));
                    }))
                        MenuItem(form, 1, "Main_Menu_View_Options").PerformClick();
                }
                finally
                {
                    // The form is shut before the settings are read back, and the read below
                    // happens outside the try.
                    Shut(form);
                }
                Sylelor.ContentSharing.Common.ZaprUser saved = Sylelor.ContentSharing.Common.ZaprSettings.Deserialize(TestEnvironment.SettingsPath).SavedUser;
                // "auto sign-in" appears only when IsAutoLogin is set and a non-empty password was
                // saved as well.
                List<string> result = new List<string> { "saved " + saved.UserName + (saved.IsAutoLogin && saved.Password.Length > 0 ? " auto sign-in" : "") + (saved.IsNoDialog ? ", no dialog" : ""), TestEnvironment.SettingsPath, kept };
                return result.ToArray();
            }

            // Types text into the first text box of the dialog of type T when it opens and
            // presses its button named ok, or else its OK button.
            static System.Windows.Forms.Timer Answer<T>(string text, string ok) where T : Form
            {
                return WhenOpen<T>(dialog =>
                {
                    // The text goes into the first text box found by All, whichever that is.
                    All(dialog).OfType<TextBox>().First().Text = text;
                    // With no name given, the first button whose DialogResult is OK is used; with
                    // a name, Single requires exactly one control with that name.
                    Control button = ok == null ? All(dialog).OfType<Button>().First(b => b.DialogResult == DialogResult.OK) : All(dialog).Single(c => c.Name == ok);
                    // Buttons are clicked through IButtonControl.PerformClick, and other controls
                    // through Click.
                    if (button is IButtonControl) ((IButtonControl)button).PerformClick(); else Click(button);
                });
            }

            // View > Display Name with each name in turn; notes the panel's and the service's name.
            public string[] SetDisplayNames(string user, string[] names)
            {
                MDI form = SignedIn(user, "secret");
                try
                {
                    List<string> result = new List<string>();
                    foreach (string name in names)
                    {
                        // The display name dialog is confirmed with its btnSetDisplayName button,
                        // not an OK button.
                        using (Answer<SetDisplayNameForm>(name, "btnSetDisplayName"))
                            MenuItem(form, 1, "Main_Menu_View_DisplayName").PerformClick();
                        // The panel's name and the service's name are joined with a space, one
                        // entry for each name tried.
                        result.Add(form.pnlLogin.DisplayName + " " + EvteNix.Global.SingleInstance.GetZWSInstance().GetUserDisplayName());
                    }
                    return result.ToArray();
                }
                finally
                {
                    Shut(form);
                }
            }

            /// <summary>
            /// View &gt; Away Message answered with the message and the dialog's OK button; returns
            /// the offline message the service then reports.
            /// </summary>
            public string[] SetAwayMessage(string user, string message)
            {
                MDI form = SignedIn(user, "secret");
                try
                {
                    using (Answer<SetAwayMessageForm>(message, null))
                        MenuItem(form, 1, "Main_Menu_View_AwayMessage").PerformClick();
                    return new[] { EvteNix.Global.SingleInstance.GetZWSInstance().GetUserOfflineMessage() };
                }
                finally
                {
                    Shut(form);
                }
            }
        }
    }
}
