/*
 * Drives the program's main window through sign-in, contact, group, import and relay scenarios,
 * and checks what the window, the local store and the service show. Each test passes one
 * SignInProbe method to InWindowDomain and compares the string array it gets back with the
 * expected text. Every scenario follows one pattern: SignedIn builds and shows an MDI form, starts
 * AnswerDialogs and logs in from the File menu. Menu items and tree context-menu items are then
 * clicked by their localized text, timers answer the dialogs that open, and Pump runs the message
 * loop until a condition holds or a time limit passes. AnswerDialogs and the scenario share the
 * seen list and the sayYes flag, and each scenario ends by calling Shut on its form.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using EvteNix;
using MelroRen.ErrorMessage;
using Ralvobex.ContentSharing.Localization;
using SolveRen.Global;
using Sylelor.ContentSharing.Common;
using Xunit;

namespace Ralvobex.Tests
{
    /// <summary>
    /// Sign-in and sign-out from the main window against the stand-in, in a domain of its own
    /// as the main-window test.
    /// </summary>
    public class SignInTests
    {
        /// <summary>
        /// The probe derives from MarshalByRefObject, so this domain can call it through a proxy
        /// while the window runs in the other domain; only the returned strings come back here.
        /// </summary>
        static string[] InWindowDomain(Func<SignInProbe, string[]> run)
        {
            return TestEnvironment.InOwnDomain("sign-in", run);
        }

        [Fact]
        public void SignInFromTheLoginPanelShowsTheSignedInViewAndSignOutReturnsToTheLogin()
        {
            // With signOut true, SignIn returns these entries in order: the login status, the
            // visible panel, each note from AnswerDialogs (here the accepted device dialog), then
            // the status and the panel after signing out.
            string[] seen = InWindowDomain(p => p.SignIn("reader", "secret", true));
            Assert.Equal(new[] { "signed in", "user panel", "device", "signed out", "login panel" }, seen);
        }

        [Fact]
        public void AWrongPasswordEndsInItsMessageAndLeavesTheLoginReady()
        {
            string[] seen = InWindowDomain(p => p.SignIn("reader", "wrong", false));
            // A refused sign-in leaves the form on the login panel. SignedIn stops waiting once
            // AnswerDialogs has noted the error message, which is the only note and so comes
            // third.
            Assert.Equal(new[] { "not signed in", "login panel" }, seen.Take(2));
            Assert.StartsWith("message The user name or password is wrong.", seen.Skip(2).Single());
        }

        [Fact]
        public void InRelayModeAVisitorIsAnsweredThroughTheRelay()
        {
            // The fourth argument makes a visitor send an HTTP request to port 80 after sign-in;
            // the reply is the last entry.
            string[] seen = InWindowDomain(p => p.SignIn("relayed", "secret", false, true));
            Assert.Equal(new[] { "signed in", "user panel", "device" }, seen.Take(3));
            Assert.StartsWith("relay HTTP/1.1 200", seen.Last());
            // With every relay listed down, no relay is chosen and the sign-in says so.
            seen = InWindowDomain(p => p.SignIn("relayed2", "secret", false));
            Assert.Equal(new[] { "not signed in", "login panel" }, seen.Take(2));
            Assert.StartsWith("message The service could not be reached.", seen.Skip(2).Single());
        }

        [Fact]
        public void AMessageForTheUserArrivesThroughTheKeepAliveInTheTickerAndThePopUp()
        {
            // Entries: the sign-in status, the ticker title, the pop-up placement check, the
            // pop-up text, and whether the pop-up hid itself within ten seconds.
            string[] seen = InWindowDomain(p => p.ReceiveContactMessage("reader", "friend"));
            Assert.Equal("signed in", seen[0]);
            Assert.Contains("friend", seen[1]);
            Assert.Equal("pop-up in place", seen[2]);
            Assert.Contains("friend", seen[3]);
            Assert.Equal("hidden", seen[4]);
        }

        [Fact]
        public void WithAutoSignInSavedTheProgramSignsInAtStart()
        {
            string[] seen = InWindowDomain(p => p.StartWithSavedSignIn("reader", "secret"));
            Assert.Equal(new[] { "signed in", "reader" }, seen);
        }

        [Fact]
        public void AContactAddedFromTheLoginPanelComesIntoTheTreeAndAWrongOneEndsInItsMessage()
        {
            // The second name contains a slash; the program rejects it with a message and adds no
            // node.
            string[] seen = InWindowDomain(p => p.AddContacts("reader", new[] { "writer", "no/body" }));
            // Other tests may have given the user contacts at the service before.
            Assert.Equal("signed in", seen[0]);
            // The writer line must list the new contact. The no/body line must equal the writer
            // line, which shows the rejected name left the tree unchanged.
            Assert.Contains("writer@mail.example", seen[1].Substring("writer: ".Length).Split(','));
            Assert.Equal(seen[1].Substring("writer: ".Length), seen[2].Substring("no/body: ".Length));
            Assert.StartsWith("message " + "A user name holds", seen.Skip(3).Single());
        }

        [Fact]
        public void ANewGroupWithAContactMovedInComesBackAtTheNextSignInAndTheContactLeavesItAndIsCopiedIntoAnother()
        {
            string[] seen = InWindowDomain(p => p.GroupAContact("writer", "reader", "Friends"));
            // Groups prints each top-level group as its name, a colon, a space and its members,
            // and joins the groups with spaces. An empty Friends group therefore gives "Friends:
            // ", and when " top: " or " Family: ..." follows it, the last two entries show double
            // spaces.
            Assert.Equal(new[] { "Friends: reader@mail.example", "Friends: reader@mail.example",
                "Friends:  top: reader@mail.example", "Friends:  Family: reader@mail.example top: reader@mail.example" }, seen);
        }

        [Fact]
        public void JoiningAServerGroupFromTheViewMenuAddsItsPanelAndRecordAndQuittingRemovesThem()
        {
            string[] seen = InWindowDomain(p => p.JoinGroup("writer", "Travel"));
            // Entries: the sorted groups the join dialog offers; then the local record, the share
            // panel and the server's joined list after joining; then the same three checks after
            // quitting.
            Assert.Equal(new[] { "Music,Travel", "joined Travel", "panel Travel", "server Travel", "not joined", "no panel", "not on the server" }, seen);
        }

        [Fact]
        public void AGroupRenamedAndDeletedFromTheTreesMenuChangesInTheTreeAndTheDatabase()
        {
            string[] seen = InWindowDomain(p => p.RenameAndDeleteGroup("reader", "Family", "Relatives"));
            // After deletion no group node is left, so Groups returns an empty string.
            Assert.Equal(new[] { "Relatives: ", "stored Relatives", "", "not stored" }, seen);
        }

        [Fact]
        public void ANickNameSetFromTheTreesMenuLabelsTheContactHereAndAtTheService()
        {
            string[] seen = InWindowDomain(p => p.SetNickName("reader", "writer", "Pen"));
            Assert.Equal(new[] { "Pen", "service: Pen", "after signing out and in: Pen" }, seen);
        }

        [Fact]
        public void ImportingAnAddressBookAddsItsContactsAndInvitesTheOthers()
        {
            // The address book gets a fresh file name under TestEnvironment.AppData, so a run
            // never picks up an older file.
            string book = System.IO.Path.Combine(TestEnvironment.AppData, "contacts-" + Guid.NewGuid().ToString("N") + ".csv");
            // The header names the columns. Only the two rows with an address should reach the
            // wizard's finish page, because the last line has none.
            System.IO.File.WriteAllLines(book, new[] { "Name,E-mail 1 - Value", "Reader,reader@mail.example", "Nobody,nobody@mail.example", "no address here" });
            string[] seen = InWindowDomain(p => p.ImportContacts("writer", book));
            // The first entry is the finish page's address column in file order; the second is the
            // tree's IDs after import, sorted.
            Assert.Equal(new[] { "reader@mail.example,nobody@mail.example", "nobody@mail.example,reader@mail.example" }, seen);
        }

        [Fact]
        public void DeletingAContactFromTheTreesMenuRemovesItHereAndAtTheService()
        {
            // Entries: the tree after adding, the tree after deleting, and the service's contact
            // list after deleting.
            string[] seen = InWindowDomain(p => p.DeleteContact("member", "reader"));
            Assert.Equal(new[] { "reader@mail.example", "", "service: " }, seen);
        }

        [Fact]
        public void AContactsDeviceBehindTheRelayIsPingedAndItsPeerMessagesTurnItOffAndOnLine()
        {
            string[] seen = InWindowDomain(p => p.PeerStatus("relayed", "friend"));
            // One entry per step of PeerStatus: the contact's status or whether a peer message was
            // heard.
            Assert.Equal(new[] { "added on line", "pinged", "DIE off line", "unanswered pings off line", "answered ping on line", "HC on line", "ZING answered", "told at sign-out" }, seen);
        }

        /// <summary>
        /// Runs each scenario against a real MDI window and returns what it observed as strings.
        /// </summary>
        public class SignInProbe : MarshalByRefObject
        {
            /// <summary>
            /// Holds the notes AnswerDialogs writes: "device" for each device dialog it accepts,
            /// and "message " plus the visible label text of each error dialog. SignedIn's wait
            /// reads it, and so do several scenarios.
            /// </summary>
            protected List<string> seen = new List<string>();
            /// <summary>
            /// AnswerDialogs reads this on every tick. When it is true, an error dialog with a Yes
            /// button is answered Yes; when it is false, every error dialog is closed. Scenarios
            /// set it just before an action that asks for confirmation.
            /// </summary>
            protected bool sayYes;

            protected static void Click(Control control)
            {
                // OnClick is protected, so reflection is used to reach it; this raises Click on
                // any Control, not only on buttons.
                typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { EventArgs.Empty });
            }

            // Types a name into the login panel's add-contact box and presses its button.
            protected static void AddContactFromPanel(MDI form, string contact)
            {
                form.pnlLogin.NewContactName = contact;
                Click(form.pnlLogin.ButtonAddContact);
                // There is no condition that signals when the add has finished, so the loop runs
                // for a full second.
                Pump(() => false, 1);
            }

            // Selects node, shows the tree's context menu at it as a right click does and clicks
            // the item, so that the menu opens, closes and the item's Click runs in the toolkit's order.
            protected static void TreeMenu(MDI form, TreeNode node, string key)
            {
                form.pnlLogin.DalveNiaView.SelectedNode = node;
                ContextMenuStrip menu = form.pnlLogin.DalveNiaView.ContextMenuStrip;
                // Bounds.Location is in the tree's client coordinates, which Show(control, point)
                // expects.
                menu.Show(form.pnlLogin.DalveNiaView, node.Bounds.Location);
                // Lets the menu finish opening before an item is picked from it.
                Application.DoEvents();
                // Only available items count, and exactly one of them must carry the localized
                // text for the key, or Single throws.
                menu.Items.Cast<ToolStripItem>().Single(i => i.Available && i.Text == local.getString("Form", key)).PerformClick();
            }

            // Acts once on the first dialog of type T that opens; the caller disposes the timer.
            protected static System.Windows.Forms.Timer WhenOpen<T>(Action<T> act) where T : Form
            {
                System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
                timer.Tick += delegate
                {
                    // While no dialog of type T is open, the tick returns early and the timer
                    // keeps polling every 100 ms.
                    T dialog = Application.OpenForms.OfType<T>().FirstOrDefault();
                    if (dialog == null) return;
                    // The timer stops before act runs, so act runs only once even if it opens a
                    // modal dialog whose loop keeps pumping ticks.
                    timer.Stop();
                    act(dialog);
                };
                timer.Start();
                return timer;
            }

            // Each tick hands the dialogs open now, the newest first, to answer, which gives the
            // action for the first one it knows. The action runs after the tick, so a dialog
            // that it opens is answered by the ticks of its own message loop.
            protected static System.Windows.Forms.Timer Drive(MDI form, Func<Form, Action> answer)
            {
                bool pending = false;
                System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
                timer.Tick += delegate
                {
                    // While an action is queued but has not yet run, ticks do nothing, so no
                    // dialog receives a second action in the meantime.
                    if (pending) return;
                    // OpenForms is copied with ToArray before answer runs, then reversed so the
                    // most recently opened form is offered first and the main form last.
                    foreach (Form dialog in Application.OpenForms.Cast<Form>().Reverse().ToArray())
                    {
                        Action act = answer(dialog);
                        if (act == null) continue;
                        pending = true;
                        // pending is cleared before act runs, so ticks pumped by a modal dialog
                        // that act opens can already answer that dialog.
                        form.BeginInvoke((MethodInvoker)delegate { pending = false; act(); });
                        return;
                    }
                };
                timer.Start();
                return timer;
            }

            static void NameGroup(AddGroupForm dialog, string name)
            {
                // The group dialog must hold exactly one TextBox and one control named
                // btnAddGroup; otherwise Single throws.
                All(dialog).OfType<TextBox>().Single().Text = name;
                Click(All(dialog).Single(c => c.Name == "btnAddGroup"));
            }

            protected static void Shut(MDI form)
            {
                TestEnvironment.Shut(form);
            }

            protected static void Pump(Func<bool> until, int seconds)
            {
                // The condition is checked before each pass, so Pump returns at once if it already
                // holds. Pump never throws on timeout, so callers read the state afterwards. With
                // an always-false condition it simply keeps the loop running for the whole time so
                // queued work can finish.
                DateTime end = DateTime.Now.AddSeconds(seconds);
                while (!until() && DateTime.Now < end)
                {
                    Application.DoEvents();
                    Thread.Sleep(20);
                }
            }

            // Signs in as user, with the keep-alive every half second; then other adds user as a
            // contact, which the service tells user as a message.
            public string[] ReceiveContactMessage(string user, string other)
            {
                // REFRESH_PERIOD is a private static field of MDI, set through reflection before
                // the form is created. Because it is static, the value holds for every later MDI
                // in this domain.
                typeof(MDI).GetField("REFRESH_PERIOD", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic).SetValue(null, 500);
                List<string> result = new List<string>();
                MDI form = SignedIn(user, "secret");
                result.Add(form.LoginStatus == Enums.LoginPanelStatus.ScrollPanel ? "signed in" : "not signed in");

                Sylelor.ContentSharing.ZWSAPI.SylelorWS.ZWService service = new Sylelor.ContentSharing.ZWSAPI.SylelorWS.ZWService();
                // The other user authenticates with the SHA-1 of "secret", the password every
                // scenario signs in with.
                service.SecurityHeaderValue = new Sylelor.ContentSharing.ZWSAPI.SylelorWS.SecurityHeader { UserName = other, Password = Library.GetSHA1("secret"), DeviceID = 1 };
                // AuthenticateUserTest supplies the other user's ID that AddContact needs.
                service.AddContact(service.AuthenticateUserTest().sylelorUserID, 1, user);

                MessageNotifyForm popUp = null;
                // popUp is captured when the first visible MessageNotifyForm appears and is kept
                // afterwards, so later checks follow the same window even after it hides. The wait
                // ends when the pop-up is fully shown and the ticker title names the other user,
                // or after 20 seconds.
                Pump(() => (popUp = popUp ?? Application.OpenForms.OfType<MessageNotifyForm>().FirstOrDefault(f => f.Visible)) != null
                    && popUp.State == MessageNotifyForm.MessageNotifyFormStates.visible && form.pnlLogin.lklbMsgTitle.Text.Contains(other), 20);
                result.Add(form.pnlLogin.lklbMsgTitle.Text);
                // Slid in whole at the bottom right of the work area, with the message's text.
                result.Add(popUp == null ? "no pop-up" : popUp.Height == popUp.ClientSize.Height && popUp.Height == 70 && Screen.GetWorkingArea(popUp).Contains(popUp.Bounds)
                    && popUp.Bottom > Screen.GetWorkingArea(popUp).Bottom - 5 && popUp.Right > Screen.GetWorkingArea(popUp).Right - 30 ? "pop-up in place" : "pop-up at " + popUp.Bounds + " " + popUp.State + " " + Screen.GetWorkingArea(popUp));
                // The pop-up's text is read from its descendant control named lklbMsgText.
                result.Add(popUp == null ? "" : All(popUp).Single(c => c.Name == "lklbMsgText").Text);
                // Waits up to ten seconds for the pop-up to hide on its own.
                Pump(() => popUp != null && !popUp.Visible, 10);
                result.Add(popUp != null && !popUp.Visible ? "hidden" : "still shown");
                Shut(form);
                return result.ToArray();
            }

            // Types each name into the add-contact box and presses its button.
            public string[] AddContacts(string user, string[] contacts)
            {
                MDI form = SignedIn(user, "secret");
                List<string> result = new List<string> { form.LoginStatus == Enums.LoginPanelStatus.ScrollPanel ? "signed in" : "not signed in" };
                // Notes gathered during sign-in, such as the device dialog, are dropped, so only
                // messages raised while adding contacts follow the per-contact lines.
                seen.Clear();
                foreach (string contact in contacts)
                {
                    AddContactFromPanel(form, contact);
                    // One line per name: the name, then the IDs of the tree's top-level contact
                    // and group nodes, separated by commas. Nodes inside groups are not listed.
                    result.Add(contact + ": " + string.Join(",", form.pnlLogin.DalveNiaView.Nodes.OfType<DalveNia.ZgNode>().Select(n => n.ZgID)));
                }
                result.AddRange(seen);
                Shut(form);
                return result.ToArray();
            }

            protected static IEnumerable<Control> All(Control control)
            {
                // Walks depth first, yielding each child before its own descendants; the control
                // passed in is not included.
                return control.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));
            }

            static string Groups(MDI form)
            {
                return string.Join(" ", form.pnlLogin.DalveNiaView.Nodes.OfType<DalveNia.ZgNode>().Where(n => n.ZgType == DalveNia.Enums.NodeType.Group)
                    .Select(g => g.Text + ": " + string.Join(",", g.Nodes.OfType<DalveNia.ZgNode>().Select(c => c.ZgID))));
            }

            // Adds contact, makes a group with File > New Group, drags the contact onto it, signs
            // out and in again, takes it out with the tree's menu and copies it into a second group.
            public string[] GroupAContact(string user, string contact, string group)
            {
                MDI form = SignedIn(user, "secret");
                try
                {
                    // Any exception from the scenario becomes the single returned entry, so a
                    // failure shows its full text in the assertion. The form is shut here on that
                    // path because the inner method shuts it only when it returns normally.
                    return GroupAContact(form, contact, group);
                }
                catch (Exception e)
                {
                    Shut(form);
                    return new[] { e.ToString() };
                }
            }

            string[] GroupAContact(MDI form, string contact, string group)
            {
                // Without a signed-in form the rest cannot run, so the notes gathered so far and
                // the status are returned.
                if (form.LoginStatus != Enums.LoginPanelStatus.ScrollPanel)
                {
                    Shut(form);
                    return seen.Concat(new[] { "not signed in " + form.LoginStatus }).ToArray();
                }
                AddContactFromPanel(form, contact);

                // The timer answers the New Group dialog with the group name and is disposed once
                // the menu click returns.
                using (WhenOpen<AddGroupForm>(dialog => NameGroup(dialog, group)))
                    FileMenuItem(form, "Main_Menu_File_NewGroup").PerformClick();

                // Right after the add and the new group, the top level holds exactly one contact
                // and one group, which both Single calls rely on.
                DalveNia.ZgNode[] nodes = form.pnlLogin.DalveNiaView.Nodes.OfType<DalveNia.ZgNode>().ToArray();
                // Delegate_DragNode is a private MDI method, called directly with the dragged
                // node, the target and a flag: false here to move the contact, true further down
                // to copy it.
                typeof(MDI).GetMethod("Delegate_DragNode", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] {
                    nodes.Single(n => n.ZgType == DalveNia.Enums.NodeType.Contact), nodes.Single(n => n.ZgType == DalveNia.Enums.NodeType.Group), false });
                List<string> result = new List<string> { Groups(form) };

                // The second entry is the grouping as it is rebuilt at the next sign-in.
                SignOutAndIn(form);
                result.Add(Groups(form));

                // Out of the group with the tree's menu, then copied into a second group (the
                // drop with Ctrl).
                Func<string, DalveNia.ZgNode> groupNode = name => form.pnlLogin.DalveNiaView.Nodes.OfType<DalveNia.ZgNode>().Single(n => n.ZgType == DalveNia.Enums.NodeType.Group && n.Text == name);
                // Contacts at the top level, outside any group.
                Func<DalveNia.ZgNode[]> top = () => form.pnlLogin.DalveNiaView.Nodes.OfType<DalveNia.ZgNode>().Where(n => n.ZgType == DalveNia.Enums.NodeType.Contact).ToArray();
                Func<string> tree = () => Groups(form) + " top: " + string.Join(",", top().Select(n => n.ZgID));
                // Nodes[0] is the group's only member, the contact moved in above.
                TreeMenu(form, groupNode(group).Nodes[0], "Main_Context_Menu_ContactRemoveFromGroup");
                result.Add(tree());
                using (WhenOpen<AddGroupForm>(dialog => NameGroup(dialog, "Family")))
                    FileMenuItem(form, "Main_Menu_File_NewGroup").PerformClick();
                // top()[0] is the contact that has just left the group.
                typeof(MDI).GetMethod("Delegate_DragNode", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { top()[0], groupNode("Family"), true });
                result.Add(tree());
                Shut(form);
                return result.ToArray();
            }

            // Opens View > Group Join, ticks the group and joins it.
            public string[] JoinGroup(string user, string group)
            {
                MDI form = SignedIn(user, "secret");
                List<string> result = new List<string>();
                using (Drive(form, dialog =>
                {
                    RalvobexGroupJoin join = dialog as RalvobexGroupJoin;
                    // The dialog is answered only once and only after its list has loaded; result
                    // stays empty until the action below adds the offered groups.
                    if (join == null || join.lvGroups.Items.Count == 0 || result.Count > 0) return null;
                    return () =>
                    {
                        // The offered group names in sorted order, for example "Music,Travel".
                        result.Add(string.Join(",", join.lvGroups.Items.Cast<ListViewItem>().Select(i => i.Text).OrderBy(t => t)));
                        join.lvGroups.Items.Cast<ListViewItem>().Single(i => i.Text == group).Checked = true;
                        Click(All(join).Single(c => c.Name == "btnJoinGroup"));
                    };
                }))
                    MenuItem(form, 1, "Main_Menu_View_GroupJoin").PerformClick();
                // Gives the join a second to complete after the dialog closes.
                Pump(() => false, 1);

                // Membership is checked three ways: the local XML database's group list for this
                // user record, a share panel titled with the group, and the service's list of
                // joined groups.
                Ralvobex.ContentSharing.XmlDB.GroupInfo joined = Ralvobex.ContentSharing.XmlDB.ZaprXmlDB.GetInstance().Group_List(form._UserInstanceInfo.ZWSUserRecordID).FirstOrDefault(g => g.Name == group);
                result.Add(joined != null ? "joined " + joined.Name : "not joined");
                result.Add(All(form.pnlLogin.pnlShareInfo).OfType<MelroRen.ZaprPanels.LoginForm.SharePanel.XPanderPanelEx>().Any(p => p.Text == group) ? "panel " + group : "no panel");
                result.Add(EvteNix.Global.SingleInstance.GetZWSInstance().GetJoinedGroup(form._UserInstanceInfo.ZWSUserRecordID).Any(m => m.GroupName == group) ? "server " + group : "not on the server");

                // Then opens its panel and quits it with View > Group Quit, answering Yes.
                MelroRen.ZaprPanels.LoginForm.SharePanel.XPanderPanelEx panel = All(form.pnlLogin.pnlShareInfo).OfType<MelroRen.ZaprPanels.LoginForm.SharePanel.XPanderPanelEx>().Single(p => p.Text == group);
                form.pnlLogin.pnlShareInfo.xPanelList.Expand(panel);
                // Quitting asks for confirmation, which AnswerDialogs now answers Yes.
                sayYes = true;
                MenuItem(form, 1, "Main_Menu_View_GroupQuit").PerformClick();
                Pump(() => false, 1);
                result.Add(Ralvobex.ContentSharing.XmlDB.ZaprXmlDB.GetInstance().Group_List(form._UserInstanceInfo.ZWSUserRecordID).Any(g => g.Name == group) ? "still joined" : "not joined");
                result.Add(All(form.pnlLogin.pnlShareInfo).OfType<MelroRen.ZaprPanels.LoginForm.SharePanel.XPanderPanelEx>().Any(p => p.Text == group) ? "panel " + group : "no panel");
                result.Add(EvteNix.Global.SingleInstance.GetZWSInstance().GetJoinedGroup(form._UserInstanceInfo.ZWSUserRecordID).Any(m => m.GroupName == group) ? "server " + group : "not on the server");
                Shut(form);
                return result.ToArray();
            }

            // File > Import Contact with a Gmail address book: ticks Gmail, gives the file, imports
            // every address found and ends with the invitation chosen.
            public string[] ImportContacts(string user, string book)
            {
                MDI form = SignedIn(user, "secret");
                List<string> result = new List<string>();
                using (Drive(form, dialog =>
                {
                    if (!(dialog is ImportContactForm)) return null;
                    MelroRen.ZaprPanels.ImportContact.ImportContactPanel panel = All(dialog).OfType<MelroRen.ZaprPanels.ImportContact.ImportContactPanel>().Single();
                    // The wizard's current step decides the action. Steps not listed here get no
                    // action, so the dialog waits for a later tick.
                    switch (panel._CurrentWizardStep)
                    {
                        case MelroRen.ZaprPanels.ImportContact.icWizardStep.ICWS_SelectTyp:
                            // _SltTypChk3 is ticked as the Gmail choice before Next is pressed.
                            return () => { panel._icWizardPanel._SltTypChk3.Checked = true; panel._icWizardNextBtn.PerformClick(); };
                        case MelroRen.ZaprPanels.ImportContact.icWizardStep.ICWS_Gmail:
                            return () => { panel._icWizardPanel3._gmailFileTxt.Text = book; panel._icWizardNextBtn.PerformClick(); };
                        case MelroRen.ZaprPanels.ImportContact.icWizardStep.ICWS_Finish:
                            return () =>
                            {
                                result.Add(string.Join(",", panel._icWizardPanel7._dataGridView1.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells[2].Value)));
                                panel._icWizardNextBtn.PerformClick();
                            };
                        case MelroRen.ZaprPanels.ImportContact.icWizardStep.ICWS_Invite:
                            // Cancelling at the invitation step ends the wizard.
                            return () => panel._icWizardCancelBtn.PerformClick();
                    }
                    return null;
                }))
                    MenuItem(form, 0, "Main_Menu_File_ImpContact").PerformClick();
                // The tree's IDs are sorted, so the order in which they were added does not
                // matter.
                result.Add(string.Join(",", form.pnlLogin.DalveNiaView.Nodes.OfType<DalveNia.ZgNode>().Select(n => n.ZgID).OrderBy(id => id)));
                Shut(form);
                return result.ToArray();
            }

            // Makes a group with File > New Group, renames it and deletes it with the tree's menu.
            public string[] RenameAndDeleteGroup(string user, string group, string newName)
            {
                MDI form = SignedIn(user, "secret");
                try
                {
                    using (WhenOpen<AddGroupForm>(dialog => NameGroup(dialog, group)))
                        FileMenuItem(form, "Main_Menu_File_NewGroup").PerformClick();
                    Func<TreeNode> groupNode = () => form.pnlLogin.DalveNiaView.Nodes.OfType<DalveNia.ZgNode>().Single(n => n.ZgType == DalveNia.Enums.NodeType.Group);
                    // The groups the shell stores for the owner; null is read as an empty string
                    // so Contains can run.
                    Func<string> stored = () => TestEnvironment.Shell().GetGroupsByOwner(user) ?? "";
                    // The rename dialog is the same AddGroupForm, answered here with the new name.
                    using (WhenOpen<AddGroupForm>(dialog => NameGroup(dialog, newName)))
                        TreeMenu(form, groupNode(), "Main_Context_Menu_GroupRename");
                    // The group counts as stored when the new name is present and the old one is
                    // gone; otherwise the stored text is appended to the entry.
                    List<string> result = new List<string> { Groups(form), stored().Contains(newName) && !stored().Contains(group) ? "stored " + newName : "not stored " + stored() };
                    sayYes = true;
                    // sayYes, set just above, makes AnswerDialogs confirm the deletion.
                    TreeMenu(form, groupNode(), "Main_Context_Menu_GroupDelete");
                    result.Add(Groups(form));
                    result.Add(stored().Contains(newName) ? "still stored" : "not stored");
                    return result.ToArray();
                }
                finally
                {
                    // Shut runs whether the scenario returns or throws.
                    Shut(form);
                }
            }

            // Adds contact, then gives it a nickname with the tree's menu, and signs out and in.
            public string[] SetNickName(string user, string contact, string nickName)
            {
                MDI form = SignedIn(user, "secret");
                try
                {
                    AddContactFromPanel(form, contact);
                    // The tree builds the contact's node again at sign-in, so it is looked up each time.
                    Func<DalveNia.ZgNode> contactNode = () => form.pnlLogin.DalveNiaView.Nodes.OfType<DalveNia.ZgNode>().Single(n => n.ZgID == contact + "@mail.example");
                    // The node is taken before the nickname is set, so its Text shows the label
                    // the dialog gave that same node.
                    DalveNia.ZgNode node = contactNode();
                    using (WhenOpen<SetNickNameForm>(dialog =>
                    {
                        All(dialog).OfType<TextBox>().Single().Text = nickName;
                        Click(All(dialog).Single(c => c.Name == "btnOK"));
                    }))
                        TreeMenu(form, node, "Main_Context_Menu_ContactSetNickName");
                    // The service's record for the contact is matched by user name, and its
                    // nickName is read.
                    string[] result = { node.Text, "service: " + EvteNix.Global.SingleInstance.GetZWSInstance().GetContacts(form._UserInstanceInfo.ZWSUserRecordID).Single(c => c.userName == contact).nickName };
                    SignOutAndIn(form);
                    return result.Concat(new[] { "after signing out and in: " + contactNode().Text }).ToArray();
                }
                finally
                {
                    Shut(form);
                }
            }

            public string[] StartWithSavedSignIn(string user, string password)
            {
                // Shell is called first, as in SignedIn, before the saved settings are changed.
                TestEnvironment.Shell();
                // The saved user is changed before MDI is built, so the new form finds auto
                // sign-in set and signs in without any click.
                ZaprUser saved = TestEnvironment.Settings().SavedUser;
                saved.UserName = user;
                saved.Password = password;
                saved.IsAutoLogin = true;
                local.init(null);
                MDI form = new MDI();
                form.Show();
                AnswerDialogs();
                // Ends when the form is signed in or when AnswerDialogs has noted an error
                // message, after at most 40 seconds.
                Pump(() => form.LoginStatus == Enums.LoginPanelStatus.ScrollPanel || seen.Any(s => s.StartsWith("message ")), 40);
                // The second entry is the display name on the login panel, which the test expects
                // to equal the user name.
                string[] result = { form.LoginStatus == Enums.LoginPanelStatus.ScrollPanel ? "signed in" : "not signed in", form.pnlLogin.DisplayName };
                Shut(form);
                return result;
            }

            protected void AnswerDialogs()
            {
                // This timer is never stopped, so it keeps answering dialogs for the rest of the
                // run, including dialogs opened by later steps.
                System.Windows.Forms.Timer answer = new System.Windows.Forms.Timer { Interval = 100 };
                answer.Tick += delegate
                {
                    foreach (Form dialog in Application.OpenForms.Cast<Form>().ToArray())
                    {
                        // The device dialog is accepted through its AcceptButton and noted as
                        // "device".
                        if (dialog is AddDeviceForm) { seen.Add("device"); ((IButtonControl)dialog.AcceptButton).PerformClick(); }
                        if (dialog is ErrorMessageForm)
                        {
                            // Joins only the dialog's direct, visible Label children, for example
                            // "message The user name or password is wrong." for a refused sign-in.
                            seen.Add("message " + string.Join(" ", dialog.Controls.OfType<Label>().Where(l => l.Visible).Select(l => l.Text)));
                            // A Yes button is any descendant button whose DialogResult is Yes.
                            Button yes = All(dialog).OfType<Button>().FirstOrDefault(b => b.DialogResult == DialogResult.Yes);
                            // Without sayYes, or when the dialog has no Yes button, the dialog is
                            // closed instead.
                            if (sayYes && yes != null) yes.PerformClick(); else dialog.Close();
                        }
                    }
                };
                answer.Start();
            }

            // Adds contact, then deletes it with the tree's context menu, answering Yes.
            public string[] DeleteContact(string user, string contact)
            {
                MDI form = SignedIn(user, "secret");
                try
                {
                    return DeleteContact(form, contact);
                }
                finally
                {
                    Shut(form);
                }
            }

            string[] DeleteContact(MDI form, string contact)
            {
                // After adding, the contact is the tree's first node, and Nodes[0] below relies on
                // the user having no other top-level node ahead of it.
                AddContactFromPanel(form, contact);
                List<string> result = new List<string> { string.Join(",", form.pnlLogin.DalveNiaView.Nodes.OfType<DalveNia.ZgNode>().Select(n => n.ZgID)) };

                sayYes = true;
                TreeMenu(form, form.pnlLogin.DalveNiaView.Nodes[0], "Main_Context_Menu_DeleteContact");
                // Gives the delete, confirmed Yes by AnswerDialogs, a second to reach the tree and
                // the service.
                Pump(() => false, 1);
                result.Add(string.Join(",", form.pnlLogin.DalveNiaView.Nodes.OfType<DalveNia.ZgNode>().Select(n => n.ZgID)));
                // The service's contacts for this user record, as e-mail addresses; the list is
                // empty after deletion.
                result.Add("service: " + string.Join(",", EvteNix.Global.SingleInstance.GetZWSInstance().GetContacts(form._UserInstanceInfo.ZWSUserRecordID).Select(c => c.emailAddress)));
                return result.ToArray();
            }

            // Signs in as user, behind the relay, and adds contact, whose device is played here:
            // it announces the relay's address to the service, takes what the relay passes it
            // and sends its peer messages through the relay. The contact's node after each step.
            public string[] PeerStatus(string user, string contact)
            {
                // The contact's side talks to the service directly and authenticates with the
                // SHA-1 of "secret".
                Sylelor.ContentSharing.ZWSAPI.SylelorWS.ZWService service = new Sylelor.ContentSharing.ZWSAPI.SylelorWS.ZWService();
                service.SecurityHeaderValue = new Sylelor.ContentSharing.ZWSAPI.SylelorWS.SecurityHeader { UserName = contact, Password = Library.GetSHA1("secret"), DeviceID = 1 };
                var login = service.AuthenticateUserTest();
                service.UpdateDeviceName_r(login.sylelorUserID, login.deviceID, "pc", "", "127.0.0.1", "1.0", "");
                List<string> heard = new List<string>();
                List<System.Net.Sockets.TcpClient> links = new List<System.Net.Sockets.TcpClient>();
                Func<string, System.Net.Sockets.TcpClient> send = text =>
                {
                    System.Net.Sockets.TcpClient client = new System.Net.Sockets.TcpClient("127.0.0.1", 80);
                    // Each message opens a new TCP connection to port 80 on this machine and
                    // writes "ZAPRGET ", the text and a zero byte. The count text.Length + 9
                    // covers the 8-character prefix, the text and the terminator, which equals the
                    // UTF-8 byte count for ASCII text; for example, "DIE?x" is written as 14
                    // bytes.
                    client.GetStream().Write(System.Text.Encoding.UTF8.GetBytes("ZAPRGET " + text + "\0"), 0, text.Length + 9);
                    return client;
                };
                // The device's connection to the relay, which hears what the relay passes down.
                Action connect = () =>
                {
                    // NEWCONN? with the contact and the device name "pc" is kept open in links, so
                    // what comes down this connection is heard as the device's.
                    System.Net.Sockets.TcpClient link = send("NEWCONN?" + contact + "&pc");
                    links.Add(link);
                    new Thread(() =>
                    {
                        System.IO.StreamReader words = new System.IO.StreamReader(link.GetStream());
                        string all = "";
                        int c;
                        try
                        {
                            // Messages arriving on the link end with a zero character. Characters
                            // are collected until a zero, then the text is added to heard under
                            // its lock. Read returning -1, or an IOException when the link closes,
                            // ends the thread.
                            while ((c = words.Read()) >= 0)
                                if (c == 0) { lock (heard) heard.Add(all); all = ""; } else all += (char)c;
                        }
                        catch (System.IO.IOException) { }
                    }) { IsBackground = true }.Start();
                };
                // Counts heard messages that contain text. It takes the same lock as the reader
                // thread, so the count cannot overlap an add.
                Func<string, int> heardCount = text => { lock (heard) return heard.Count(h => h.Contains(text)); };
                connect();

                FieldInfo period = typeof(MDI).GetField("REFRESH_PERIOD", BindingFlags.Static | BindingFlags.NonPublic);
                // Set through reflection before the form is built, as in ReceiveContactMessage.
                period.SetValue(null, 500);
                MDI form = SignedIn(user, "secret");
                try
                {
                    AddContactFromPanel(form, contact);
                    ArrayList found = new ArrayList();
                    // SearchNodes fills found with the contact's node wherever it sits in the
                    // tree; exactly one is expected.
                    form.pnlLogin.DalveNiaView.SearchNodes(found, contact + "@mail.example", DalveNia.Enums.NodeType.Contact, form.pnlLogin.DalveNiaView);
                    DalveNia.ZgNode node = found.Cast<DalveNia.ZgNode>().Single();
                    // Image index 6 is read as on line and 7 as off line; any other index is
                    // reported by its number.
                    Func<string> status = () => node.ImageIndex == 6 ? "on line" : node.ImageIndex == 7 ? "off line" : "image " + node.ImageIndex;
                    List<string> result = new List<string> { "added " + status() };
                    // The user's pings reach the device as messages containing "ZING?" followed by
                    // the user name and "&".
                    string ping = "ZING?" + user + "&";
                    Pump(() => heardCount(ping) > 0, 20);
                    result.Add(heardCount(ping) > 0 ? "pinged" : "not pinged");

                    // The device leaves the relay and, once a ping answered before has come back,
                    // says so: the pings go unanswered.
                    string from = contact + "&pc&" + user + "&" + form._UserInstanceInfo.DeviceName + "&";
                    string mail = "&" + contact + "@mail.example";
                    send("RCSDIE?" + contact + "&pc&" + contact + "&pc");
                    Pump(() => false, 2);
                    send("DIE?" + from + login.deviceID + mail);
                    Pump(() => status() == "off line", 10);
                    result.Add("DIE " + status());
                    // Three more seconds, six refresh periods at 500 ms, during which the status
                    // must stay off line.
                    Pump(() => false, 3);
                    result.Add("unanswered pings " + status());
                    // Back on the relay, the next ping is answered.
                    connect();
                    // Only pings heard after reconnecting count toward this wait.
                    int before = heardCount(ping);
                    Pump(() => status() == "on line" && heardCount(ping) > before, 10);
                    result.Add("answered ping " + status());

                    // 600000 ms is ten minutes, far longer than all the waits left in this method.
                    period.SetValue(null, 600000);
                    Pump(() => false, 3);
                    send("DIE?" + from + login.deviceID + mail);
                    Pump(() => status() == "off line", 10);
                    // After from, /HC? carries two addresses, the contact's user ID and device ID,
                    // then the mail part.
                    send("/HC?" + from + "127.0.0.1&127.0.0.1&" + login.sylelorUserID + "&" + login.deviceID + mail);
                    Pump(() => status() == "on line", 10);
                    result.Add("HC " + status());
                    send("/ZING?" + from + login.deviceID + mail);
                    // The program's answer to /ZING reaches the device link as ZINGREPLY? followed
                    // by the user's name.
                    Pump(() => heardCount("ZINGREPLY?" + user + "&") > 0, 10);
                    result.Add(heardCount("ZINGREPLY?" + user + "&") > 0 ? "ZING answered" : "ZING not answered");

                    FileMenuItem(form, "Main_Menu_File_LoginLogout_Logout").PerformClick();
                    // At sign-out the device should hear a DIE? starting with the user's name
                    // within 20 seconds.
                    Pump(() => heardCount("DIE?" + user + "&") > 0, 20);
                    result.Add(heardCount("DIE?" + user + "&") > 0 ? "told at sign-out" : "not told at sign-out");
                    return result.ToArray();
                }
                finally
                {
                    // Closing the links also ends the reader threads.
                    links.ForEach(l => l.Close());
                    Shut(form);
                }
            }

            protected MDI SignedIn(string user, string password)
            {
                TestEnvironment.Shell();
                // Localization is initialised before the form is built, and MenuItem looks up its
                // texts through the same local.getString.
                local.init(null);
                MDI form = new MDI();
                form.Show();
                // Lets the newly shown form process its pending messages before the login fields
                // are filled.
                Application.DoEvents();
                // The answering timer starts before the login click, because the device dialog or
                // an error can open during sign-in.
                AnswerDialogs();
                form.pnlLogin.UserName = user;
                form.pnlLogin.Password = password;
                FileMenuItem(form, "Main_Menu_File_LoginLogout_Login").PerformClick();
                // The form starts on the login panel, so waiting on that panel alone would end at
                // once; a note from AnswerDialogs is also required there. Otherwise the wait ends
                // on success or after 40 seconds, and the form is returned in whatever state it
                // reached for the caller to check.
                Pump(() => form.LoginStatus == Enums.LoginPanelStatus.ScrollPanel || (form.LoginStatus == Enums.LoginPanelStatus.LoginPanel && seen.Count > 0), 40);
                // One extra second lets work that follows the status change settle.
                Pump(() => false, 1);
                return form;
            }

            // Signs out and in again from the File menu.
            protected static void SignOutAndIn(MDI form)
            {
                FileMenuItem(form, "Main_Menu_File_LoginLogout_Logout").PerformClick();
                // Each half waits up to 30 seconds for the status to change, then one second more.
                Pump(() => form.LoginStatus == Enums.LoginPanelStatus.LoginPanel, 30);
                Pump(() => false, 1);
                FileMenuItem(form, "Main_Menu_File_LoginLogout_Login").PerformClick();
                Pump(() => form.LoginStatus == Enums.LoginPanelStatus.ScrollPanel, 30);
                Pump(() => false, 1);
            }

            protected static ToolStripItem FileMenuItem(MDI form, string key)
            {
                return MenuItem(form, 0, key);
            }

            // The item of the main menu's menu-th menu whose text is the localization's key.
            protected static ToolStripItem MenuItem(MDI form, int menu, string key)
            {
                // menu is the index of a top-level item in the form's only MenuStrip: 0 is File,
                // and the View items are looked up at 1.
                ToolStripMenuItem file = (ToolStripMenuItem)form.Controls.OfType<MenuStrip>().Single().Items[menu];
                ToolStripItem item = file.DropDownItems.Cast<ToolStripItem>().SingleOrDefault(i => i.Text == local.getString("Form", key));
                // A missing item throws with the key, the texts the menu does hold and the login
                // status.
                if (item == null) throw new InvalidOperationException(key + " not in " + string.Join("|", file.DropDownItems.Cast<ToolStripItem>().Select(i => i.Text)) + " " + form.LoginStatus);
                return item;
            }

            // Signs in from the File menu as a user does, answering the device dialog and noting
            // each message; then signs out the same way when asked.
            public string[] SignIn(string user, string password, bool signOut)
            {
                // The same sign-in without the relay visit.
                return SignIn(user, password, signOut, false);
            }

            public string[] SignIn(string user, string password, bool signOut, bool visitThroughRelay)
            {
                MDI form = SignedIn(user, password);
                List<string> result = new List<string>();
                result.Add(form.LoginStatus == Enums.LoginPanelStatus.ScrollPanel ? "signed in" : "not signed in");
                // Reports which panel is visible: the user panel after sign-in, the login panel
                // otherwise.
                result.Add(form.pnlLogin.PanelUser.Visible ? "user panel" : form.pnlLogin.PanelLogin.Visible ? "login panel" : "no panel");
                // Notes from sign-in follow the two status entries.
                result.AddRange(seen);
                if (visitThroughRelay)
                {
                    // A visitor asks the relay for the user's space; the answer comes from the
                    // program's web server over its connection to the relay.
                    string reply = null;
                    Thread visitor = new Thread(() =>
                    {
                        using (System.Net.Sockets.TcpClient client = new System.Net.Sockets.TcpClient("127.0.0.1", 80))
                        {
                            System.IO.Stream stream = client.GetStream();
                            // The request path is /GETF? followed by visitor, device, the user,
                            // the user's device ID and the library's PWSRoot, joined by "&".
                            byte[] request = System.Text.Encoding.ASCII.GetBytes("GET /GETF?visitor&device&" + user + "&" + form._UserInstanceInfo.DeviceID + "&" + Library.default_PWSRoot + " HTTP/1.1\r\nHost: 127.0.0.1\r\n\r\n");
                            stream.Write(request, 0, request.Length);
                            // ReadToEnd returns when the server closes the connection, so reply
                            // holds the whole response, for example one starting "HTTP/1.1 200".
                            reply = new System.IO.StreamReader(stream).ReadToEnd();
                        }
                    });
                    visitor.Start();
                    // If the visitor is still waiting after 20 seconds, reply is still null and
                    // the entry is just "relay ".
                    Pump(() => !visitor.IsAlive, 20);
                    result.Add("relay " + reply);
                }
                if (signOut)
                {
                    FileMenuItem(form, "Main_Menu_File_LoginLogout_Logout").PerformClick();
                    Pump(() => form.LoginStatus == Enums.LoginPanelStatus.LoginPanel, 30);
                    Pump(() => false, 1);
                    // If the login panel has not returned within 30 seconds, the entry gives the
                    // current status instead.
                    result.Add(form.LoginStatus == Enums.LoginPanelStatus.LoginPanel ? "signed out" : "still " + form.LoginStatus);
                    result.Add(form.pnlLogin.PanelLogin.Visible ? "login panel" : "no login panel");
                }
                // The form is shut whichever branches ran.
                Shut(form);
                return result.ToArray();
            }
        }
    }
}
