using System;
using System.Collections;
using System.Threading;
using System.Windows.Forms;
using DalveNia;
using EvteNix.Global;
using EvteNix.XMLSchema;
using Ralvobex.ContentSharing.Localization;
using Sylelor.ContentSharing.Common;
using Sylelor.ContentSharing.Common.Objects;
using static DalveNia.Enums;
using LoginPanelStatus = SolveRen.Global.Enums.LoginPanelStatus;

namespace EvteNix
{
    /// <summary>
    /// The members of the main window that the other pieces call: its event wiring, the panel
    /// switch on the login status, sign-in and sign-out from the panel and the menus, adding
    /// contacts, and shutting the program down.
    /// </summary>
    public partial class MDI
    {
        #region Event wiring

        private void SetApplicationEvents()
        {
            Application.ThreadException += delegate(object sender, ThreadExceptionEventArgs e)
            {
                TraceLog.WriteToExceptionLog("SylelorLiteForm-ThreadException: " + e.Exception.Message);
            };
        }

        private void SetTreeView()
        {
            pnlLogin.DalveNiaView.ContextMenuStrip = cntxTree;
            cntxTree.Opening += new System.ComponentModel.CancelEventHandler(cntxTree_Opening);
            pnlLogin.DalveNiaView.DragOnNode += delegate(object sender, DragCompleteEventArgs e)
            {
                Delegate_DragNode(e.SourceNode, e.TargetNode, e.IsCopy);
            };
            pnlLogin.DalveNiaView.DragOnFiles += delegate(object sender, DragFilesEventArgs e)
            {
                Delegate_CreateLink_Ex(true, -1, e.Files, e.TargetNode as ZgNode);
            };
            mniContactShareLink.Click += new EventHandler(mniContactShareLink_Click);
            mniContactViewContactShares.Click += new EventHandler(mniContactViewContactShares_Click);
            mniContactDelete.Click += new EventHandler(mniContactDelete_Click);
            mniContactSetNickName.Click += new EventHandler(mniContactSetNickName_Click);
            mniContactRemoveFromGroup.Click += new EventHandler(mniContactRemoveFromGroup_Click);
            mniGroupShareFile.Click += new EventHandler(mniGroupShareFile_Click);
            mniGroupDelete.Click += new EventHandler(mniGroupDelete_Click);
            mniGroupRename.Click += new EventHandler(mniGroupRename_Click);
            mniGlobalShareFile.Click += new EventHandler(tsmniFile_NewShare_Click);
            mniGlobalAddGroup.Click += new EventHandler(tsmniFile_NewGroup_Click);
        }

        private void SetFormEvents()
        {
            tsmniFile_NewGroup.Click += new EventHandler(tsmniFile_NewGroup_Click);
            tsmniFile_NewContact.Click += delegate { pnlLogin.FocusContactnameTextBox(); };
            tsmniFile_LoginLogout.Click += new EventHandler(ButtonLoginLogout_ButtonClicked);
        }

        #endregion

        #region Login status

        /// <summary>
        /// Shows the panel and the menus of the current login status.
        /// </summary>
        private void ChangePanel()
        {
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(ChangePanel));
                return;
            }
            pnlLogin.LoginStatus = _LoginStatus;
            bool isOnline = _LoginStatus == LoginPanelStatus.ScrollPanel;
            foreach (ToolStripItem item in new ToolStripItem[] { tsmniFile_NewShare, tsmniFile_NewContact, tsmniFile_NewGroup, tsmniFile_ImpContact,
                tsmniView_MySharedStuff, tsmniView_DIYTemplate, tsmniView_PctPortrait, tsmniView_DisplayName, tsmniView_AwayMessage,
                tsmniView_GroupJoin, tsmniView_GroupQuit })
            {
                item.Enabled = isOnline;
            }
            OnLanguageChange();
        }

        private void ButtonLoginLogout_ButtonClicked(object sender, EventArgs e)
        {
            if (_LoginStatus == LoginPanelStatus.LoginPanel)
            {
                Obj_SignIn.SignIn_Thread();
            }
            else if (_LoginStatus == LoginPanelStatus.WaitingLogin)
            {
                // The attempt runs on; LoginFinalising signs out again when it succeeds.
                pnlLogin.btnCancelClicked = true;
                ChangeStatusBar(local.getString("Form", "Main_Status_ToolTip_CancelLogin"));
            }
            else if (_LoginStatus == LoginPanelStatus.ScrollPanel)
            {
                ChangeStatusBar(local.getString("Form", "Main_Status_ToolTip_LogginOut"));
                Obj_SignOut.AttempSignout();
            }
        }

        /// <summary>
        /// The last step of a sign-in, on the window's thread: the contacts into the tree, the
        /// shares and groups into the panel, the portrait, the tray and the timers.
        /// </summary>
        internal void LoginFinalising()
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(LoginFinalising));
                return;
            }
            // Setting the status relabels the window through OnLanguageChange.
            LoginStatus = LoginPanelStatus.ScrollPanel;
            if (pnlLogin.btnCancelClicked)
            {
                pnlLogin.btnCancelClicked = false;
                Obj_SignOut.AttempSignout();
                return;
            }
            pnlLogin.DisplayName = _UserInstanceInfo.UserName;
            pnlLogin.DalveNiaView.Nodes.Clear();
            ZaprDataSet.ClearDataSet();
            BindGroupsAndContacts();
            // The peer-message handlers wait for this before they touch the tree.
            Obj_PWSStatusHandler.IsGUIAvailable = true;
            BindingRalvobexPlugin();
            BindingRalvobexGroup();
            // The groups' binding clears every share row, so the shares are bound after it.
            BindingShareData();
            pnlLogin.PctPortrait.Image = SingleInstance.GetDiyHead(_UserInstanceInfo.ZWSUserRecordID, (int)EnumZinteeFolderID.USERDIY, Library.DiyHeadHashcode);
            ChangeSystemTray(true);
            StartTimers();
            ChangeStatusBar(local.getString("Form", "Main_Status_ToolTip_Online"));
        }

        /// <summary>
        /// Keeps the user name, and the password when the user asked for it, for the next start.
        /// </summary>
        internal void SaveUserPasswordAfterLogin()
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(SaveUserPasswordAfterLogin));
                return;
            }
            _ObjZaprSettings.SavedUser.UserName = pnlLogin.UserName;
            _ObjZaprSettings.SavedUser.Password = pnlLogin.IsSavePassword ? pnlLogin.Password : "";
            _ObjZaprSettings.SavedUser.IsAutoLogin = pnlLogin.IsAutoLogin;
            // The options' auto sign-in saves the last user's name and password.
            _ObjZaprSettings.LastUser.UserName = pnlLogin.UserName;
            _ObjZaprSettings.LastUser.Password = pnlLogin.Password;
            lock (_ObjZaprSettings)
                _ObjZaprSettings.Serialize();
        }

        private void pnlLogin_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return && _LoginStatus == LoginPanelStatus.LoginPanel)
                Obj_SignIn.SignIn_Thread();
        }

        private void TextBoxUserName_Enter(object sender, EventArgs e)
        {
            stbShowStatus.Text = local.getString("Form", "Main_Status_ToolTip_Error_Username");
        }

        private void TextBoxUserName_Leave(object sender, EventArgs e)
        {
            stbShowStatus.Text = "";
        }

        private void TextBoxPassword_Enter(object sender, EventArgs e)
        {
            stbShowStatus.Text = local.getString("Form", "Main_Status_ToolTip_Error_Password");
        }

        private void TextBoxPassword_Leave(object sender, EventArgs e)
        {
            stbShowStatus.Text = "";
        }

        private void ButtonLoginLogout_GotFocus(object sender, EventArgs e)
        {
            if (_LoginStatus == LoginPanelStatus.LoginPanel)
                stbShowStatus.Text = local.getString("Form", "Main_Status_ToolTip_LoginLogout_Login");
        }

        // Signing in by itself needs the password, so ticking it ticks saving the password too.
        private void CheckboxAutoSignin_CheckStateChanged(object sender, EventArgs e)
        {
            if (pnlLogin.IsAutoLogin)
                pnlLogin.IsSavePassword = true;
        }

        // A changed name or password is no longer the saved one.
        private void TextBoxPassword_TextChanged(object sender, EventArgs e)
        {
            if (_ObjZaprSettings != null && _ObjZaprSettings.SavedUser != null && pnlLogin.Password != _ObjZaprSettings.SavedUser.Password)
                pnlLogin.IsAutoLogin = false;
        }

        private void TextBoxUserName_TextChanged(object sender, EventArgs e)
        {
            if (_ObjZaprSettings != null && _ObjZaprSettings.SavedUser != null && pnlLogin.UserName != _ObjZaprSettings.SavedUser.UserName)
                pnlLogin.IsAutoLogin = false;
        }

        #endregion

        #region Contacts

        private void ButtonAddContact_ButtonClicked(object sender, EventArgs e)
        {
            object parentNode = (_CurrentNode != null && _CurrentNode.ZgType == NodeType.Group) ? (object)_CurrentNode : pnlLogin.DalveNiaView;
            if (AddContact(parentNode, pnlLogin.NewContactName.Trim(), false))
                pnlLogin.NewContactName = "";
        }

        /// <summary>
        /// Adds a contact through the service, with the checks and messages of BusinessClass.Contact.
        /// </summary>
        private bool AddContact(object parentNode, string contactName, bool bSilence)
        {
            BusinessClass.Contact contact = NewContact(parentNode, contactName);
            return contact.AddContact(bSilence) && BindAddedContacts(contact, parentNode);
        }

        /// <summary>
        /// The same without messages, for the import wizard.
        /// </summary>
        private bool AddContactBatch(object parentNode, string contactName)
        {
            BusinessClass.Contact contact = NewContact(parentNode, contactName);
            return contact.AddContactBatch() && BindAddedContacts(contact, parentNode);
        }

        private BusinessClass.Contact NewContact(object parentNode, string contactName)
        {
            return new BusinessClass.Contact(_UserInstanceInfo, _AppShell.GetDeviceID, contactName, _MessageController, GroupIDOf(parentNode));
        }

        // The contacts the service answered, under parentNode; always true.
        private bool BindAddedContacts(BusinessClass.Contact contact, object parentNode)
        {
            if (contact.ZgContacts != null)
            {
                foreach (UserContact userContact in contact.ZgContacts)
                    BindContact(userContact, parentNode);
            }
            return true;
        }

        private static string GroupIDOf(object parentNode)
        {
            ZgNode node = parentNode as ZgNode;
            return (node != null && node.ZgType == NodeType.Group) ? node.ZgID : null;
        }

        // The user's local groups with their contacts, then the contacts in no group, into the
        // DataSet and the tree.
        private void BindGroupsAndContacts()
        {
            UserContact[] contacts = _UserInstanceInfo.UserContacts ?? new UserContact[0];
            ArrayList grouped = new ArrayList();
            foreach (string record in Records(_AppShell.GetGroupsByOwner(_UserInstanceInfo.UserName)))
            {
                // Group columns: 0 group ID, 2 name.
                string[] group = record.Split(Library.ColumnSplitCharacter.ToCharArray());
                ObjGroup objGroup = new ObjGroup();
                objGroup.GroupID = Convert.ToInt32(group[0]);
                objGroup.GroupName = group[2];
                ZaprDataSet.AddGroup(objGroup);
                ZgNode groupNode = pnlLogin.DalveNiaView.CreateNode(group[0], group[2], NodeType.Group, false, false, 0, pnlLogin.DalveNiaView);

                foreach (string member in Records(_AppShell.GetContactsInGroup(_UserInstanceInfo.UserName, objGroup.GroupID)))
                {
                    // Contact columns: 5 e-mail, 7 status (1 active).
                    string[] contact = member.Split(Library.ColumnSplitCharacter.ToCharArray());
                    int index = Array.FindIndex(contacts, c => string.Equals(c.emailAddress, contact[5], StringComparison.OrdinalIgnoreCase));
                    if (index < 0 || contact[7] != "1")
                        continue;
                    UserContact userContact = contacts[index];
                    BindContact(userContact, groupNode);
                    grouped.Add(userContact);
                }
            }
            foreach (UserContact contact in contacts)
            {
                if (grouped.Contains(contact))
                    continue;
                BindContact(contact, pnlLogin.DalveNiaView);
            }
        }

        // The records of an AppShell answer (its header, then records), none when it holds no column.
        private static string[] Records(string answer)
        {
            if (answer == null || answer.IndexOf(Library.ColumnSplitCharacter) < 0)
                return new string[0];
            return answer.Substring(answer.LastIndexOf(Library.MetaSplitCharacter) + 1).Split(Library.RecordSplitCharacter.ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
        }

        // A contact of the service into the local database, the DataSet (with its membership of
        // the group under which it is shown; group 0 holds the contacts in no group, as
        // DeleteGroup keeps it) and the tree.
        private void BindContact(UserContact userContact, object parentNode)
        {
            try
            {
                ObjectContactDevice contact = DataConverting.LoadZWSDataToObject(_UserInstanceInfo.UserName, userContact) as ObjectContactDevice;
                if (contact == null)
                    return;
                // The local record's ID is the contact's RecordIndex in the DataSet, which the
                // group moves use.
                string stored = _AppShell.GetSingleContactUser(_UserInstanceInfo.UserName, contact.SylelorContactUserID, "(null)");
                if (stored == null)
                {
                    contact.SylelorUserRecordID = _AppShell.AddContacts(contact);
                }
                else
                {
                    contact.SylelorUserRecordID = Convert.ToInt32(stored.Split(Library.ColumnSplitCharacter.ToCharArray())[0]);
                    _AppShell.ModifyContact(contact);
                }

                DsSylelor dataSet = ZaprDataSet.DsSylelor1;
                if (dataSet.ZgClientTable.FindByUserEmail(contact.EmailAddress) == null)
                    ZaprDataSet.AddContact(contact);
                if (dataSet.DeviceTable.FindByDeviceCode(contact.ContactDevGUID) == null)
                    ZaprDataSet.AddDevice(contact);
                if (dataSet.ZgClientAndDevice.FindByUserEmailDeviceCode(contact.EmailAddress, contact.ContactDevGUID) == null)
                    ZaprDataSet.AddContactAndDevice(contact);

                ZgNode groupNode = parentNode as ZgNode;
                ObjGroup membership = new ObjGroup();
                membership.GroupID = groupNode != null ? Convert.ToInt32(groupNode.ZgID) : 0;
                membership.SylelorUserEmail = contact.EmailAddress;
                if (dataSet.GroupAndContact.FindByGroupIDUserEmail(membership.GroupID, contact.EmailAddress) == null)
                    ZaprDataSet.AddGroupAndContact(membership);

                ArrayList found = new ArrayList();
                pnlLogin.DalveNiaView.SearchNodes(found, contact.EmailAddress, NodeType.Contact, parentNode);
                if (found.Count == 0)
                    pnlLogin.DalveNiaView.CreateNode(contact.EmailAddress, Library.GetNickName(contact.SylelorContactNickName, contact.SylelorContactUserID), NodeType.Contact, contact.IsOnlineGUI, contact.IsRegisteredGUI, 0, parentNode);
            }
            catch (Exception ex)
            {
                TraceLog.WriteToExceptionLog("SylelorLiteForm-BindContact: " + ex.Message);
            }
        }

        /// <summary>
        /// Opens the chosen contact's space.
        /// </summary>
        private void ViewContactsShares()
        {
            if (_CurrentNode == null)
                return;
            DsSylelor.ZgClientTableRow row = ZaprDataSet.DsSylelor1.ZgClientTable.FindByUserEmail(_CurrentNode.ZgID);
            string userName = (row != null && !string.IsNullOrEmpty(row.UserName)) ? row.UserName : _CurrentNode.ZgID;
            GoToPage(Library.GetUserSpaceUrl(userName));
        }

        private void mniGlobalViewSharesAll_Click(object sender, EventArgs e)
        {
            GoToPage(Library.GetUserSpaceUrl(_UserInstanceInfo.UserName));
        }

        private void mniGlobalViewPublic_Click(object sender, EventArgs e)
        {
            GoToPage(Library.GetUserSpaceUrl(_UserInstanceInfo.UserName));
        }

        // Under Mono the menu closes before the clicked item's Click, which still needs the node.
        private void cintxTree_Closing(object sender, ToolStripDropDownClosingEventArgs e)
        {
            if (e.CloseReason != ToolStripDropDownCloseReason.ItemClicked)
                _CurrentNode = null;
        }

        private void toolStripMenuItem1_Click(object sender, EventArgs e)
        {
            toolStripMenuItem2_Click(sender, e);
        }

        private void tsmniView_PctPortrait_Click(object sender, EventArgs e)
        {
            PctPortrait_ButtonClicked(sender, e);
        }

        #endregion

        #region Window, tray and shutdown

        private void SylelorLiteForm_Shown(object sender, EventArgs e)
        {
            ChangeStatusBar(local.getString("Form", "Main_Status_ToolTip_Ready"));
        }

        // Closing the window ends the program the way Exit does.
        private void SylelorLiteForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (_IsShutdown)
                return;
            e.Cancel = true;
            BeginInvoke(new MethodInvoker(ShutdownZapr));
        }

        private void MDI_LocationChanged(object sender, EventArgs e)
        {
            if (_ObjZaprSettings != null && WindowState == FormWindowState.Normal)
                _ObjZaprSettings.MyLocation = Location;
        }

        private void ZaprLiteForm_SizeChanged(object sender, EventArgs e)
        {
            if (_ObjZaprSettings != null && WindowState == FormWindowState.Normal)
                _ObjZaprSettings.MySize = Size;
        }

        private void tspmniOPenZapr_Click(object sender, EventArgs e)
        {
            Visible = true;
            WindowState = FormWindowState.Normal;
            Activate();
        }

        private void SystemTray_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            tspmniOPenZapr_Click(sender, e);
        }

        private void tspmniOExitZapr_Click(object sender, EventArgs e)
        {
            ShutdownZapr();
        }

        private void tsmniFile_Exit_Click(object sender, EventArgs e)
        {
            ShutdownZapr();
        }

        /// <summary>
        /// Signs out when signed in, stops the web server, keeps the settings and the shares, and
        /// closes the window.
        /// </summary>
        internal void ShutdownZapr()
        {
            if (_IsShutdown)
                return;
            _IsShutdown = true;
            try
            {
                if (_LoginStatus == LoginPanelStatus.ScrollPanel && Obj_SignOut != null)
                {
                    Obj_SignOut.AttempSignout();
                    // Sign-out ends on a thread of its own, which updates this window through
                    // Invoke; it is given ten seconds, with the window's messages handled meanwhile.
                    for (int i = 0; i < 100 && _LoginStatus != LoginPanelStatus.LoginPanel; i++)
                    {
                        Application.DoEvents();
                        Thread.Sleep(100);
                    }
                }
                // The web server also runs after a failed sign-in; it stops with the program.
                if (Obj_PWSStatusHandler != null && Obj_PWSStatusHandler.PWSStatus == Global.Enums.PWSStatus.On)
                    Obj_PWSStatusHandler.TerminatePWS(Global.Enums.PWSStatus.Closing);
                if (_ObjZaprSettings != null)
                {
                    lock (_ObjZaprSettings)
                        _ObjZaprSettings.Serialize();
                }
                Ralvobex.ContentSharing.XmlDB.ZaprXmlDB.GetInstance().Serialize();
                SystemTray.Visible = false;
            }
            catch (Exception ex)
            {
                TraceLog.WriteToExceptionLog("SylelorLiteForm-ShutdownZapr: " + ex.Message);
            }
            Close();
        }

        #endregion
    }
}
