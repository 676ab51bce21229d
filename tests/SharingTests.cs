/*
 * Tests of sharing from the main window, each run through TestEnvironment.InOwnDomain with a
 * SharingProbe method that signs in, makes shares and reports back a list of strings. Each probe
 * method hands Drive a handler that answers the dialogs as they come: the sharing warning, the
 * program's folder dialog and the wizard's steps. The probe then starts the flow from a menu item,
 * a tree menu or a simulated file drop, and reads the database and the share panel's rows into its
 * list. The handler closures share that list, and flags such as done or gone that end the run. The
 * tests check the list's first entries in order; the base probe's seen entries follow them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Windows.Forms;
using EvteNix;
using MelroRen.RalvobexBrowser;
using MelroRen.RalvobexPanels.BasicShare;
using Ralvobex.ContentSharing.Localization;
using Ralvobex.ContentSharing.XmlDB;
using XPTable.Models;
using Xunit;

namespace Ralvobex.Tests
{
    /// <summary>
    /// Sharing from the main window, signed in to the stand-in, in a domain of its own as the
    /// sign-in tests.
    /// </summary>
    public class SharingTests
    {
        /// <summary>
        /// The probe runs through TestEnvironment.InOwnDomain under the name "sharing", and the
        /// strings it returns come back to the test unchanged.
        /// </summary>
        static string[] InWindowDomain(Func<SharingProbe, string[]> run)
        {
            return TestEnvironment.InOwnDomain("sharing", run);
        }

        static string MadeFolder()
        {
            // A Guid in "N" format, 32 hex digits with no hyphens, gives every test its own
            // folder, so shares stored by one test cannot match the paths of another.
            string folder = Path.Combine(TestEnvironment.AppData, "shared-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            // The tests refer to notes.txt and list.txt by name, both as single files and as the
            // folder's contents.
            File.WriteAllText(Path.Combine(folder, "notes.txt"), "some notes");
            File.WriteAllText(Path.Combine(folder, "list.txt"), "a list");
            return folder;
        }

        [Fact]
        public void AFolderSharedWithTheBasicWizardIsStoredListedServedAndListedAgainAfterSigningOutAndIn()
        {
            string folder = MadeFolder();
            string[] seen = InWindowDomain(p => p.ShareWithBasicWizard("writer", folder, "Holiday notes", null));
            // The first four entries come from the warning handler, the URL's first host label
            // (the user), the panel row's text, and the stored title with its Security. The fifth
            // is the web server's answer to Visit, and the sixth is the panel row read after
            // signing out and in.
            Assert.Equal(new[] { "warning", "url writer", "panel " + Path.GetFileName(folder), "stored Holiday notes Public" }, seen.Take(4));
            Assert.Contains("filename=\"notes.txt\"", seen[4]);
            Assert.Equal("panel again " + Path.GetFileName(folder), seen[5]);
        }

        [Fact]
        public void ASecureFileSharedWithTheBasicWizardAsksForItsPassword()
        {
            string file = Path.Combine(MadeFolder(), "notes.txt");
            string[] seen = InWindowDomain(p => p.ShareWithBasicWizard("writer", file, "Private notes", "letmein"));
            // Giving a password makes the wizard pick the secure option, so the share is stored as
            // Secure and the server's answer holds a password field instead of the file.
            Assert.Equal(new[] { "warning", "url writer", "panel notes.txt", "stored Private notes Secure" }, seen.Take(4));
            Assert.Contains("type=\"Password\"", seen[4]);
        }

        [Fact]
        public void AFileGoneBeforeItsTitleIsSavedIsNotSharedAndTheBasicWizardSaysSoAndStays()
        {
            string file = Path.Combine(MadeFolder(), "notes.txt");
            string[] seen = InWindowDomain(p => p.ShareAFileThatGoes("writer", file));
            // "title step" means that, after the file was deleted and Next was pressed on the
            // title step, the wizard was still on that step. The message checked below is one of
            // the seen entries that follow the result.
            Assert.Equal(new[] { "warning", "title step", "not stored" }, seen.Take(3));
            Assert.Contains(seen, m => m.StartsWith("message The link for " + file + " could not be created."));
        }

        [Fact]
        public void SharingWithAContactFromTheTreesMenuAddressesTheWizardToTheContact()
        {
            string folder = MadeFolder();
            string[] seen = InWindowDomain(p => p.ShareWithContact("relayed", "friend", folder, "For a friend"));
            // The trailing comma is part of what the address box already held when the wizard
            // reached its contact step, captured before BasicStep overwrote it.
            Assert.Equal(new[] { "warning", "to friend@mail.example,", "stored For a friend" }, seen.Take(3));
        }

        [Fact]
        public void MySharedStuffBringsUpMySharingSpaceWithTheSharesMade()
        {
            string folder = MadeFolder();
            string[] seen = InWindowDomain(p => p.DropShares("member", new[] { Path.Combine(folder, "notes.txt"), Path.Combine(folder, "list.txt") }, "my shared stuff"));
            // After the drop, the contacts tab hides the share tab. View > My Shared Stuff then
            // brings it back, with the expanded panel's text followed by the dropped files' rows.
            Assert.Equal(new[] { "warning", "panel notes.txt,list.txt", "stored 2", "contacts tab", "share tab, My Sharing Space notes.txt,list.txt" }, seen.Take(5));
        }

        [Fact]
        public void FilesDroppedOnTheSharePanelAreSharedWithoutADialog()
        {
            string folder = MadeFolder();
            string[] seen = InWindowDomain(p => p.DropShares("reader", new[] { Path.Combine(folder, "notes.txt"), Path.Combine(folder, "list.txt") }, null));
            Assert.Equal(new[] { "warning", "panel notes.txt,list.txt", "stored 2" }, seen.Take(3));
        }

        [Fact]
        public void TheSharePanelCopiesAUrlAndDeletesAShareAfterAsking()
        {
            string file = Path.Combine(MadeFolder(), "notes.txt");
            string[] seen = InWindowDomain(p => p.DropShares("reader", new[] { file }, "copy and delete"));
            // After Delete, the panel shows no row for the file, so the entry is "panel " with
            // nothing after it, and the store holds 0 of the files.
            Assert.Equal(new[] { "warning", "panel notes.txt", "stored 1", "panel ", "stored 0" }, seen.Take(5));
            // Exactly one message carries a URL, and its host starts with the user's name, as the
            // copied share's URL does.
            Assert.Contains("http://reader.", seen.Single(m => m.StartsWith("message ") && m.Contains("http://")));
            // The URL message and one more message make two message entries in all.
            Assert.Equal(2, seen.Count(m => m.StartsWith("message ")));
        }

        [Fact]
        public void EditingAShareFromThePanelKeepsItsNewTitle()
        {
            string file = Path.Combine(MadeFolder(), "notes.txt");
            string[] seen = InWindowDomain(p => p.DropShares("reader", new[] { file }, "edit"));
            Assert.Equal(new[] { "warning", "panel notes.txt", "stored 1", "title Edited notes" }, seen.Take(4));
        }

        [Fact]
        public void TwoFilesSharedAtOnceWithTheAdvancedWizardKeepTheirTitlesAndSecurity()
        {
            string folder = MadeFolder();
            string[] seen = InWindowDomain(p => p.ShareWithAdvancedWizard("friend", new[] { Path.Combine(folder, "list.txt"), Path.Combine(folder, "notes.txt") }));
            // Both files get a "Title " prefix, but only the last link panel is made secure with
            // "pw". The stored password shows only for that share, so list.txt stays Public.
            Assert.Equal(new[] { "warning", "password box shown", "list.txt Title list.txt Public", "notes.txt Title notes.txt Secure pw" }, seen.Take(4));
        }

        /// <summary>
        /// Each public method signs in with the password "secret", drives the dialogs inside a
        /// using block, and shuts the form in finally, even when an assertion or a lookup throws.
        /// </summary>
        public class SharingProbe : SignInTests.SignInProbe
        {
            // File > New Share with the advanced wizard chosen: browses for both files at once,
            // titles each, makes the last secure with a password and presses OK.
            public string[] ShareWithAdvancedWizard(string user, string[] files)
            {
                MDI form = SignedIn(user, "secret");
                try
                {
                    // The setting must be made before the menu click, so that New Share opens the
                    // advanced form handled below instead of the basic wizard.
                    form._ObjZaprSettings.SharingWizard = Sylelor.ContentSharing.Common.ZaprSettings.SharingWizardType.Advanced;
                    List<string> result = new List<string>();
                    // done makes the link panels be filled and OK be pressed only once, however
                    // often the handler is called afterwards.
                    bool done = false;
                    using (Drive(form, dialog =>
                    {
                        if (dialog is sharing_warning) return Warning((sharing_warning)dialog, result);
                        if (dialog is RalvobexFolderDialogForm) return Choose((RalvobexFolderDialogForm)dialog, files);
                        if (!(dialog is AddShareAdvanceForm) || !dialog.Visible || done) return null;
                        MelroRen.ZaprPanels.AdvanceShare.LinkPanel.LinkInfoPanel.LinkInfoPanel[] links = All(dialog).OfType<MelroRen.ZaprPanels.AdvanceShare.LinkPanel.LinkInfoPanel.LinkInfoPanel>().ToArray();
                        // With no link panels yet, the header's Browse button is pressed. That
                        // opens the folder dialog, which Choose answers by selecting both files at
                        // once.
                        if (links.Length == 0) return () => Click(All(dialog).OfType<MelroRen.ZaprPanels.AdvanceShare.LinkPanel.Header.HeaderPanel>().Single().ButtonBrowse);
                        return () =>
                        {
                            done = true;
                            foreach (var link in links) link.Title = "Title " + Path.GetFileName(link.LocalPath);
                            All(links.Last()).OfType<RadioButton>().Single(r => r.Name == "rbSecure").PerformClick();
                            // DoEvents lets the radio button's handlers run, so the password box
                            // has been enabled and laid out before it is checked.
                            Application.DoEvents();
                            // The box shows where its table lays it out, not in a window of its own.
                            TextBox password = All(links.Last()).OfType<TextBox>().Single(t => t.Name == "tbxPassword");
                            // The box counts as shown only when it is visible and its screen
                            // position equals the point its parent maps its Location to, that is,
                            // it sits inside its parent's layout.
                            result.Add(password.Visible && password.PointToScreen(System.Drawing.Point.Empty) == password.Parent.PointToScreen(password.Location) ? "password box shown" : "password box not shown");
                            password.Text = "pw";
                            Click(All(dialog).Single(c => c.Name == "btnOK"));
                        };
                    }))
                    {
                        FileMenuItem(form, "Main_Menu_File_NewShare").PerformClick();
                        // The wait ends once the form has been filled and no AddShareAdvanceForm
                        // is open, the bound of 40 being passed on to Pump.
                        Pump(() => done && !Application.OpenForms.OfType<AddShareAdvanceForm>().Any(), 40);
                    }
                    foreach (string file in files)
                    {
                        ShareItemInfo stored = ZaprXmlDB.GetInstance().ShareItem_ListAll(form._UserInstanceInfo.ZWSUserRecordID).FirstOrDefault(i => i.LocalPath == file);
                        // For example, the secure file gives "notes.txt Title notes.txt Secure
                        // pw". An empty or null password adds nothing, so the public file gives
                        // "list.txt Title list.txt Public".
                        result.Add(stored == null ? "not stored" : Path.GetFileName(file) + " " + stored.Title + " " + (stored.Security == ShareItemSecurity.Public ? "Public" : "Secure") + (stored.Password != null && stored.Password.Length > 0 ? " " + stored.Password : ""));
                    }
                    // The handler's entries come first and the base probe's seen entries after
                    // them, which is the order the tests index by.
                    return result.Concat(seen).ToArray();
                }
                finally
                {
                    Shut(form);
                }
            }

            static MelroRen.ZaprPanels.LoginForm.SharePanel.XPanderPanelEx Panel(MDI form, int groupID)
            {
                // Single throws unless exactly one panel has the group ID. The tests use -1 for
                // the panel they expect to show as My Sharing Space.
                return All(form.pnlLogin.pnlShareInfo).OfType<MelroRen.ZaprPanels.LoginForm.SharePanel.XPanderPanelEx>().Single(p => p.GroupID == groupID);
            }

            // Drops files on My Sharing Space, with sharing without a dialog turned on as the
            // options do; then, as then says, copies the first share's URL and deletes it from
            // the panel's tool bar, or edits its title.
            public string[] DropShares(string user, string[] files, string then)
            {
                MDI form = SignedIn(user, "secret");
                try
                {
                    // With IsNoDialog on, the drop stores the shares directly. Only the "edit"
                    // case opens an AddShareAdvanceForm, through the tool bar.
                    form._ObjZaprSettings.SavedUser.IsNoDialog = true;
                    List<string> result = new List<string>();
                    // Only the shares whose LocalPath is one of the dropped files count, so other
                    // shares the user already has do not change the number.
                    Func<ShareItemInfo[]> stored = () => ZaprXmlDB.GetInstance().ShareItem_ListAll(form._UserInstanceInfo.ZWSUserRecordID).Where(i => files.Contains(i.LocalPath)).ToArray();
                    Action note = () =>
                    {
                        // For two dropped files this adds "panel notes.txt,list.txt" and then
                        // "stored 2", with the rows in the panel's own order.
                        result.Add("panel " + string.Join(",", Rows(form, -1).Where(r => files.Contains(((ShareItemInfo)r.Tag).LocalPath)).Select(r => r.Cells[0].Text)));
                        result.Add("stored " + stored().Length);
                    };
                    sayYes = true;
                    int clicks = 0;
                    using (Drive(form, dialog =>
                    {
                        if (dialog is sharing_warning) return Warning((sharing_warning)dialog, result);
                        // With the mouse: the URL box (which opens the link where an opener takes it),
                        // then OK; a dialog that the mouse no longer reaches is closed unedited.
                        if (dialog is AddShareAdvanceForm && dialog.Visible) return () =>
                        {
                            // The handler is called again and again while the edit dialog stays
                            // open. Call 0 sets the title and clicks the URL box, call 1 clicks
                            // OK, calls 2 to 19 do nothing, and call 20 closes the dialog if it is
                            // still open.
                            int step = clicks++;
                            if (step == 0)
                            {
                                All(dialog).OfType<MelroRen.ZaprPanels.AdvanceShare.LinkPanel.LinkInfoPanel.LinkInfoPanel>().Single().Title = "Edited notes";
                                TestEnvironment.ClickAt(All(dialog).Single(c => c.Name == "tbxURL"));
                            }
                            else if (step == 1) TestEnvironment.ClickAt(All(dialog).Single(c => c.Name == "btnOK"));
                            else if (step == 20) dialog.Close();
                        };
                        return null;
                    }))
                    {
                        // As Mono drops a file drag: on the control under a row alone, allowing Copy only, if
                        // that control takes drops and its DragEnter accepts with an allowed effect.
                        ListView list = All(Panel(form, -1)).OfType<ListView>().Single();
                        // The data holds the paths under FileDrop. The allowed effect is Copy and
                        // the starting effect is None, so only the list's DragEnter can make the
                        // drop acceptable.
                        DragEventArgs drop = new DragEventArgs(new DataObject(DataFormats.FileDrop, files), 0, 0, 0, DragDropEffects.Copy, DragDropEffects.None);
                        Assert.True(list.AllowDrop);
                        // OnDragEnter and OnDragDrop are protected members of Control, so they are
                        // found by reflection and invoked on the list with the same event args.
                        Action<string> raise = step => typeof(Control).GetMethod(step, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(list, new object[] { drop });
                        raise("OnDragEnter");
                        // If DragEnter left the effect at None, the drop would not count as
                        // accepted, so the test stops here before raising the drop.
                        Assert.Equal(DragDropEffects.Copy, drop.Effect);
                        raise("OnDragDrop");
                        // The store and the panel are updated separately, so the wait holds until
                        // both show every dropped file.
                        Pump(() => stored().Length == files.Length && Rows(form, -1).Count(r => files.Contains(((ShareItemInfo)r.Tag).LocalPath)) == files.Length, 20);
                        note();
                        // With nothing more to do, the method returns from inside the using block,
                        // and the base probe's seen entries are not appended.
                        if (then == null) return result.ToArray();

                        // Each ListViewItem's Tag is a Row whose own Tag is the ShareItemInfo, so
                        // the first item among the dropped files is selected for the tool bar's
                        // buttons.
                        list.Items.Cast<ListViewItem>().First(i => files.Contains(((ShareItemInfo)((Row)i.Tag).Tag).LocalPath)).Selected = true;
                        MelroRen.ZaprPanels.LoginForm.SharePanel.ToolPanel tools = form.pnlLogin.pnlShareInfo.pnlToolFrm;
                        if (then == "my shared stuff")
                        {
                            // Away on the contacts tab, then View > My Shared Stuff.
                            Control shares = All(form.pnlLogin).Single(c => c.Name == "pnlShareFrmEx");
                            Click(All(form.pnlLogin).Single(c => c.Name == "btnTabContact"));
                            // Once the contacts tab is open, the share panel should be hidden,
                            // which gives "contacts tab".
                            result.Add(shares.Visible ? "share tab" : "contacts tab");
                            // A window that opens instead is closed.
                            using (Drive(form, dialog => dialog.Modal ? (Action)dialog.Close : null))
                                MenuItem(form, 1, "Main_Menu_View_MySharedStuff").PerformClick();
                            // The panel's text is included only when it is both expanded and
                            // visible. For example, "share tab, My Sharing Space
                            // notes.txt,list.txt".
                            result.Add((shares.Visible ? "share tab, " : "no share tab, ") + (Panel(form, -1).Expand && Panel(form, -1).Visible ? Panel(form, -1).Text + " " : "")
                                + string.Join(",", Rows(form, -1).Where(r => files.Contains(((ShareItemInfo)r.Tag).LocalPath)).Select(r => r.Cells[0].Text)));
                        }
                        else if (then == "edit")
                        {
                            // Edit opens the AddShareAdvanceForm that the outer handler answers:
                            // the title is set to "Edited notes" and OK is clicked.
                            Click(tools.btnShareEdit);
                            // Single requires that exactly one of the files is still stored, and
                            // reads its title after the edit.
                            result.Add("title " + stored().Single().Title);
                        }
                        else
                        {
                            Click(tools.btnShareCopyUrl);
                            Click(tools.btnShareDel);
                            // Pump with a condition that never holds and a bound of 1 only lets
                            // pending messages run before the panel and store are read again.
                            Pump(() => false, 1);
                            // After the delete, this adds "panel " with no rows and "stored 0".
                            note();
                        }
                    }
                    return result.Concat(seen).ToArray();
                }
                finally
                {
                    Shut(form);
                }
            }

            // Chooses paths in the program's folder dialog: a single folder by showing it, files
            // by selecting them in their folder.
            protected static Action Choose(RalvobexFolderDialogForm chooser, params string[] paths)
            {
                return () =>
                {
                    // Folder mode needs exactly one path that is an existing directory. Otherwise
                    // the first path's directory is shown, and every path is expected to be in it.
                    bool folder = paths.Length == 1 && Directory.Exists(paths[0]);
                    chooser.ShowDirectory(folder ? paths[0] : Path.GetDirectoryName(paths[0]));
                    foreach (ListViewItem item in All(chooser).OfType<ListView>().Single().Items)
                        item.Selected = !folder && paths.Contains((string)item.Tag);
                    // The Add button is found by its localized text, so the lookup follows the
                    // program's language strings.
                    All(chooser).OfType<Button>().Single(b => b.Text == local.getString("Form", "Browser_Button_Add")).PerformClick();
                };
            }

            // Notes the sharing warning and presses its OK, which answers once its countdown ends.
            protected static Action Warning(sharing_warning dialog, List<string> result)
            {
                // The entry is added when OK is clicked, which makes "warning" the first entry of
                // every result that meets the warning.
                return () => { result.Add("warning"); Click(dialog.ButtonOK); };
            }

            // The basic wizard's answer at each step: the file, its security, the title, the
            // URL noted, a contact's address and the message.
            protected static Action BasicStep(BasicShareWizard wizard, string title, string password, Action<string> url)
            {
                switch (wizard.CurrentWizardStep)
                {
                    case BasicShareWizard.WizardStep.ShareLink:
                        // With no file chosen yet, Browse is pressed. The folder dialog it opens
                        // is answered by Choose, and the next call finds the path filled in.
                        if (wizard.PanelWizard1.FilePath.Length == 0) return () => Click(wizard.PanelWizard1.ButtonBrowse);
                        return () =>
                        {
                            if (password != null)
                            {
                                // The second radio button is taken as the secure choice. The
                                // password goes into the only text box that is then enabled and
                                // editable.
                                All(wizard.PanelWizard1).OfType<RadioButton>().ElementAt(1).Checked = true;
                                All(wizard.PanelWizard1).OfType<TextBox>().Single(t => t.Enabled && !t.ReadOnly).Text = password;
                            }
                            Click(wizard.ButtonNext);
                        };
                    case BasicShareWizard.WizardStep.TitleAndDescription:
                        return () => { wizard.PanelWizard2.LinkTitle = title; Click(wizard.ButtonNext); };
                    case BasicShareWizard.WizardStep.GetLinkURL:
                        return () => { url(wizard.PanelWizard3.LinkURL); Click(wizard.ButtonNext); };
                    case BasicShareWizard.WizardStep.SelectContact:
                        // The address box is overwritten here, so a caller that wants its earlier
                        // text must read it before calling BasicStep.
                        return () => { wizard.PanelWizard4.TextBoxEmails.Text = "friend@mail.example"; Click(wizard.ButtonNext); };
                    default:
                        return () => Click(wizard.ButtonNext);
                }
            }

            // Asks the program's web server for the share behind url as the central site does
            // for a visitor (GETF with the hash the URL carries).
            // The window goes on with its messages meanwhile, as the server's work may need them.
            protected static string Visit(MDI form, string url)
            {
                string answer = null;
                // The request runs on its own thread while this thread keeps pumping messages,
                // until the visitor thread ends or Pump's bound of 30 is reached.
                System.Threading.Thread visitor = new System.Threading.Thread(() => answer = Fetch(form, url));
                visitor.Start();
                Pump(() => !visitor.IsAlive, 30);
                return answer;
            }

            static string Fetch(MDI form, string url)
            {
                string user = new Uri(url).Host.Split('.')[0];
                string hash = new Uri(url).AbsolutePath.TrimEnd('/').Split('/').Last();
                hash = hash.Substring(0, hash.Length - 1);
                // PrivateIPAddress is split as host:port. int.Parse throws if the part after the
                // colon is not a number.
                string[] address = form._UserInstanceInfo.PrivateIPAddress.Split(':');
                using (TcpClient client = new TcpClient(address[0], int.Parse(address[1])))
                {
                    Stream stream = client.GetStream();
                    // The query carries the user, the form's device name and the hash, separated
                    // by '&', after the fixed "visitor" and "device" fields.
                    byte[] request = System.Text.Encoding.ASCII.GetBytes("GET /GETF?visitor&device&" + user + "&" + form._UserInstanceInfo.DeviceName + "&" + hash + " HTTP/1.1\r\nHost: 127.0.0.1\r\n\r\n");
                    stream.Write(request, 0, request.Length);
                    // The server may keep the connection; what came before the pause is the answer.
                    client.ReceiveTimeout = 5000;
                    MemoryStream answer = new MemoryStream();
                    byte[] buffer = new byte[8192];
                    try
                    {
                        for (int n; (n = stream.Read(buffer, 0, buffer.Length)) > 0; ) answer.Write(buffer, 0, n);
                    }
                    catch (IOException)
                    {
                    }
                    // The whole response, headers included, is decoded as UTF-8, and the tests
                    // search it for text.
                    return System.Text.Encoding.UTF8.GetString(answer.ToArray());
                }
            }

            static IEnumerable<Row> Rows(MDI form, int groupID)
            {
                // Single throws unless exactly one panel has the group ID. Every row is cast to
                // Row, and its Tag is read as ShareItemInfo by the callers.
                return All(form.pnlLogin.pnlShareInfo).OfType<MelroRen.ZaprPanels.LoginForm.SharePanel.XPanderPanelEx>()
                    .Single(p => p.GroupID == groupID).Table.TableModel.Rows.Cast<Row>();
            }

            // File > New Share with the basic wizard: shares path under title, secure when a
            // password is given, and mails a contact.
            // Adds contact, then shares path with it from the tree's menu; notes the addresses
            // that the wizard holds when it comes to them.
            public string[] ShareWithContact(string user, string contact, string path, string title)
            {
                MDI form = SignedIn(user, "secret");
                try
                {
                    AddContactFromPanel(form, contact);
                    List<string> result = new List<string>();
                    string to = null, url = null;
                    using (Drive(form, dialog =>
                    {
                        if (dialog is sharing_warning) return Warning((sharing_warning)dialog, result);
                        if (dialog is RalvobexFolderDialogForm) return Choose((RalvobexFolderDialogForm)dialog, path);
                        if (!(dialog is AddShareBasicForm)) return null;
                        BasicShareWizard wizard = All(dialog).OfType<BasicShareWizard>().Single();
                        // The address text is kept only the first time the contact step is
                        // reached, before BasicStep replaces it with its own address.
                        if (wizard.CurrentWizardStep == BasicShareWizard.WizardStep.SelectContact && to == null) to = wizard.PanelWizard4.TextBoxEmails.Text;
                        return BasicStep(wizard, title, null, u => url = u);
                    }))
                    {
                        TreeMenu(form, form.pnlLogin.DalveNiaView.Nodes.OfType<DalveNia.ZgNode>().Single(n => n.ZgID == contact + "@mail.example"), "Main_Context_Menu_ContactShareLink");
                        Pump(() => url != null && !Application.OpenForms.OfType<AddShareBasicForm>().Any(), 40);
                    }
                    result.Add("to " + to);
                    // The share is looked up by title, since the wizard was given the path of a
                    // folder and not a file.
                    ShareItemInfo stored = ZaprXmlDB.GetInstance().ShareItem_ListAll(form._UserInstanceInfo.ZWSUserRecordID).FirstOrDefault(i => i.Title == title);
                    result.Add(stored == null ? "not stored" : "stored " + stored.Title);
                    return result.Concat(seen).ToArray();
                }
                finally
                {
                    Shut(form);
                }
            }

            // File > New Share with the basic wizard on file, which goes away before the title
            // step's Next; notes the step that the wizard is on then and closes it.
            public string[] ShareAFileThatGoes(string user, string file)
            {
                MDI form = SignedIn(user, "secret");
                try
                {
                    List<string> result = new List<string>();
                    bool gone = false, done = false;
                    using (Drive(form, dialog =>
                    {
                        if (dialog is sharing_warning) return Warning((sharing_warning)dialog, result);
                        if (dialog is RalvobexFolderDialogForm) return Choose((RalvobexFolderDialogForm)dialog, file);
                        // The handler stops once done is set, and gives the wizard no clicks while
                        // an error message window is open.
                        if (!(dialog is AddShareBasicForm) || done || Application.OpenForms.OfType<MelroRen.ErrorMessage.ErrorMessageForm>().Any()) return null;
                        BasicShareWizard wizard = All(dialog).OfType<BasicShareWizard>().Single();
                        // The first call after the file is gone notes the step the wizard stayed
                        // on and closes the dialog, and done ends the driving.
                        if (gone) return () => { done = true; result.Add(wizard.CurrentWizardStep == BasicShareWizard.WizardStep.TitleAndDescription ? "title step" : "step " + wizard.CurrentWizardStep); dialog.Close(); };
                        if (wizard.CurrentWizardStep != BasicShareWizard.WizardStep.TitleAndDescription) return BasicStep(wizard, "Gone", null, null);
                        // The file is deleted before the title step's own action runs, so the
                        // title is saved and Next is pressed with the file already missing.
                        return () => { File.Delete(file); gone = true; BasicStep(wizard, "Gone", null, null)(); };
                    }))
                    {
                        FileMenuItem(form, "Main_Menu_File_NewShare").PerformClick();
                        Pump(() => done && !Application.OpenForms.OfType<AddShareBasicForm>().Any(), 30);
                    }
                    // The store is searched by the deleted file's path, and "not stored" means the
                    // wizard made no share for it.
                    result.Add(ZaprXmlDB.GetInstance().ShareItem_ListAll(form._UserInstanceInfo.ZWSUserRecordID).Any(i => i.LocalPath == file) ? "stored" : "not stored");
                    return result.Concat(seen).ToArray();
                }
                finally
                {
                    Shut(form);
                }
            }

            /// <summary>
            /// Entries come in the order the tests index: warning, url, panel, stored, the server's
            /// answer and the panel after signing in again.
            /// </summary>
            public string[] ShareWithBasicWizard(string user, string path, string title, string password)
            {
                MDI form = SignedIn(user, "secret");
                try
                {
                    List<string> result = new List<string>();
                    string url = null;
                    using (Drive(form, dialog =>
                    {
                        if (dialog is sharing_warning) return Warning((sharing_warning)dialog, result);
                        if (dialog is RalvobexFolderDialogForm) return Choose((RalvobexFolderDialogForm)dialog, path);
                        if (dialog is AddShareBasicForm) return BasicStep(All(dialog).OfType<BasicShareWizard>().Single(), title, password, u => url = u);
                        return null;
                    }))
                    {
                        FileMenuItem(form, "Main_Menu_File_NewShare").PerformClick();
                        // The wait needs both the URL noted at the link step and no basic wizard
                        // still open.
                        Pump(() => url != null && !Application.OpenForms.OfType<AddShareBasicForm>().Any(), 30);
                    }
                    // Only the URL's first host label is kept, for example "url writer".
                    result.Add(url == null ? "no url" : "url " + new Uri(url).Host.Split('.')[0]);
                    Row row = Rows(form, -1).FirstOrDefault(r => ((ShareItemInfo)r.Tag).Title == title);
                    result.Add(row == null ? "not in the panel" : "panel " + row.Cells[0].Text);
                    ShareItemInfo stored = ZaprXmlDB.GetInstance().ShareItem_ListAll(form._UserInstanceInfo.ZWSUserRecordID).FirstOrDefault(i => i.Title == title);
                    result.Add(stored == null ? "not stored" : "stored " + stored.Title + " " + stored.Security);
                    // Without a URL no request is made, and an empty entry keeps the later entry
                    // at the same index.
                    result.Add(url == null ? "" : Visit(form, url));
                    // The panel is read again after signing out and in, to show that the share
                    // survives a new session.
                    SignOutAndIn(form);
                    row = Rows(form, -1).FirstOrDefault(r => ((ShareItemInfo)r.Tag).Title == title);
                    result.Add(row == null ? "not in the panel again" : "panel again " + row.Cells[0].Text);
                    return result.Concat(seen).ToArray();
                }
                finally
                {
                    Shut(form);
                }
            }
        }
    }
}
