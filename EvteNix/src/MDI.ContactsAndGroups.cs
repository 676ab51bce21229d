/*
 * Contact and group management for the main form's contact tree, keeping three things in step: the
 * local dataset tables (client, group and group-to-contact rows), the shell or web service calls,
 * and the tree nodes. Contacts are keyed by e-mail in node IDs, and groups by a numeric ID held as
 * a string; group 0 stands for contacts placed directly at the tree's top level. Menu and drag
 * handlers work on the selected node and call the delete, remove, rename and add helpers. Two
 * background loops keep online state current: a keep-alive loop that checks servers while logged
 * in, and a timer callback that marks contacts offline when their devices stop updating and then
 * posts the tree change back to the UI thread. The portrait handlers store or remove the user's
 * custom head image as a private share item and reload the picture from the same key.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using System.IO;

using DalveNia;
using static DalveNia.Enums;
using static SolveRen.Global.Enums;

using Ralvobex.ContentSharing.Plugin;
using Ralvobex.ContentSharing.PluginHost;
using Ralvobex.ContentSharing.XmlDB;
using Ralvobex.ContentSharing.ClientTemplate;

using System.Xml;
using Sylelor.ContentSharing.Networking;
using Sylelor.ContentSharing.PWSLibrary;

using Sylelor.ContentSharing.Common;
using Sylelor.ContentSharing.Common.Objects;
using Sylelor.ContentSharing.Shell;

using EvteNix.Global;
using EvteNix.XMLSchema;
using EvteNix.Global.Delegates;
using EvteNix.Classes.PWS;
using MelroRen.RalvobexPanels.LoginForm;
using SolveRen;

namespace EvteNix
{
    public partial class MDI : System.Windows.Forms.Form
    {
        #region Private Member Methods
        /// <summary>
        /// Deletes a contact, or only one of its memberships, depending on how many group rows the
        /// contact has. One row means a full delete after the user confirms. A node with no parent
        /// means only its group 0 row and top-level node are dropped. More than one row means it is
        /// unlinked from its parent group only. Exceptions are logged, not rethrown.
        /// </summary>
        private void DeleteContact(ZgNode contactNode)
        {
            try
            {
                // The node's ZgID holds the contact's e-mail, which is the client table's lookup
                // key.
                DsSylelor.ZgClientTableRow contactRow = ZaprDataSet.DsSylelor1.ZgClientTable.FindByUserEmail(contactNode.ZgID);
                if (contactRow != null)
                {
                    // Single quotes are doubled so the e-mail can sit inside the quoted literal of
                    // the RowFilter expression; for example O'Neil becomes 'O''Neil'.
                    string filter = "UserEmail = '" + contactRow.UserEmail.Replace("'", "''") + "'";
                    System.Data.DataView contactView = ZaprDataSet.GetGroupAndContactDataView();
                    contactView.RowFilter = filter;
                    // Count is the number of groups this contact belongs to. Exactly one
                    // membership means deleting removes the contact entirely, so this case is
                    // tried before the group 0 and per-group cases.
                    if (contactView.Count == 1)
                    {
                        string[] varArray1 = new String[1];
                        varArray1[0] = contactRow.UserName;
                        // Message 4 receives the user name as its argument; MessageResult is read
                        // back right after the call as the user's answer.
                        _MessageController.CallMessage(4, varArray1);

                        DialogResult varResult1 = _MessageController.MessageResult;
                        if (varResult1 == DialogResult.Yes)
                        {
                            // The server is told about the delete before any local change, and the
                            // local state is touched only when it returns 1.
                            int rv = EvteNix.Global.SingleInstance.GetZWSInstance().UpdateContact(_UserInstanceInfo.ZWSUserRecordID, contactRow.ZgClientID, Sylelor.ContentSharing.Common.ContactStatus.DELETE, contactRow.NickName);
                            if (rv == 1)
                            {
                                _AppShell.DeleteContact(contactRow.RecordIndex);
                                // The single remaining membership is taken from the filtered view,
                                // so its GroupID may be 0 or a real group.
                                DsSylelor.GroupAndContactRow groupRow = ZaprDataSet.DsSylelor1.GroupAndContact.FindByGroupIDUserEmail(((int)contactView[0]["GroupID"]), ((string)contactView[0]["UserEmail"]));
                                ZaprDataSet.DsSylelor1.GroupAndContact.RemoveGroupAndContactRow(groupRow);
                                contactNode.Remove();
                                // The client row is kept but hidden; DoRefreshContacts filters on
                                // Isvisible = 'True', so hidden contacts drop out of online
                                // checks.
                                contactRow.Isvisible = false;
                            }
                            else
                            {
                                string[] varArray2 = new String[1];
                                varArray2[0] = contactRow.UserName;
                                // Any return value other than 1 shows message 5 and leaves the
                                // row, membership and node as they were.
                                _MessageController.CallMessage(5, varArray2);
                            }
                        }
                    }
                    else if (contactNode.Parent == null)// is in group 0
                    {
                        // A top-level node belongs to group 0, so only that membership row is
                        // removed together with the node. Other groups still list the contact.
                        DsSylelor.GroupAndContactRow groupRow = ZaprDataSet.DsSylelor1.GroupAndContact.FindByGroupIDUserEmail(0, contactRow.UserEmail);
                        ZaprDataSet.DsSylelor1.GroupAndContact.RemoveGroupAndContactRow(groupRow);
                        ((DalveNia.ZpTreeView)pnlLogin.DalveNiaView).Nodes.Remove(contactNode);
                    }
                    else if (contactView.Count > 1) // remove contact in this group only
                    {

                        // The parent group's ID is stored as a string in ZgID and converted for
                        // the shell and table calls.
                        int gID = Convert.ToInt32(((ZgNode)contactNode.Parent).ZgID);

                        // The shell is updated before the local row and node so that all three
                        // stay aligned on the same group ID.
                        _AppShell.RemoveContactToGroup(_UserInstanceInfo.UserName, contactRow.RecordIndex, gID);

                        DsSylelor.GroupAndContactRow groupRow = ZaprDataSet.DsSylelor1.GroupAndContact.FindByGroupIDUserEmail(gID, contactRow.UserEmail);
                        ZaprDataSet.DsSylelor1.GroupAndContact.RemoveGroupAndContactRow(groupRow);

                        contactNode.Remove();
                    }
                    // The view is disposed on the normal path only; an exception skips straight to
                    // the log.
                    contactView.Dispose();
                }
            }
            catch (Exception ex)
            {
                TraceLog.WriteToExceptionLog("SylelorLiteForm-DeleteContact: " + ex.Message);
            }

        }

        /// <summary>
        /// Loops on the calling thread for as long as the login status is LOGIN_ON. Every 32 passes
        /// it rebuilds a list of reachable servers from an XML list and passes that list to the
        /// contacts keep-alive each pass. The loop ends only when the status changes.
        /// </summary>
        private void Contact_KeepLive()
        {
            // Source of the server list; XmlReader.Create opens it as a URI.
            string netTablePath = "http://www.rcs-list.example/download/RCSList.xml";

            // Collects addresses that answered a liveness check; it is passed to KeepContactLife
            // on every pass.
            System.Collections.ArrayList aliveRcsAddress = new ArrayList();

            // Pass counter. A value of 0 triggers a fetch of the server list.
            int idxAlready = 0;

            while (this.LoginStatus == SolveRen.Global.Enums.LoginPanelStatus.LOGIN_ON)
            {
                /* check RCS is available or not*/
                if (idxAlready == 0)
                {
                    try
                    {
                        XmlDocument doc = new XmlDocument();
                        XmlReaderSettings settings = new XmlReaderSettings();
                        // DTD processing is ignored so that a DOCTYPE in the downloaded list is
                        // skipped and no DTD is processed.
                        settings.DtdProcessing = DtdProcessing.Ignore;
                        using (XmlReader reader = XmlReader.Create(netTablePath, settings))
                        {
                            doc.Load(reader);
                        }
                        // Each child of the RCSList root is a location node whose own children are
                        // its servers.
                        XmlNodeList rcsAddress = doc.SelectSingleNode("RCSList").ChildNodes;

                        int tempIdx;
                        foreach (XmlNode locationNode in rcsAddress)
                        {
                            XmlNodeList primarySecondaryList = locationNode.ChildNodes;
                            tempIdx = 0;
                            foreach (XmlNode primarySecondary in primarySecondaryList)
                            {
                                XmlElement pRCS = (XmlElement)primarySecondary;
                                // Only the first child of each location is probed; later children
                                // are counted and skipped.
                                if (tempIdx == 0)
                                {
                                    string strAddress = pRCS.InnerText;
                                    QuickestRcsServer rcs = new QuickestRcsServer(strAddress);
                                    // Only addresses whose isRCSAlive(false) returns true are
                                    // added.
                                    if (rcs.isRCSAlive(false))
                                        aliveRcsAddress.Add(strAddress);
                                }

                                tempIdx++;
                            }
                        }
                    }
                    catch (Exception)
                    {
                        // Setting 31 makes the wrap step below reset the counter to 0, so a failed
                        // fetch is retried on the very next pass instead of 32 passes later.
                        idxAlready = 31;
                    }

                    // An empty result is handled like a failure, so the list is fetched again on
                    // the next pass.
                    if (aliveRcsAddress.Count < 1)
                        idxAlready = 31;
                }

                // Counted on every pass. Example: after a good fetch the counter goes 1, 2, … 31;
                // on the pass where it is 31 it wraps to 0, and the following pass fetches the
                // list again.
                if (idxAlready > 30)
                    idxAlready = 0;
                else
                    idxAlready++;

                // Status is checked again because it may have changed during the fetch; the
                // keep-alive is skipped once logged off.
                if (this.LoginStatus == SolveRen.Global.Enums.LoginPanelStatus.LOGIN_ON)
                {
                    // The keep-alive also needs _IPInfo; while it is null, the pass only sleeps.
                    if (this._IPInfo != null)
                    {
                        this.Obj_PWSStatusHandler.Obj_InfoContacts.KeepContactLife(false, aliveRcsAddress);
                    }
                }

                // Thread.Sleep takes milliseconds, so each pass waits twice REFRESH_PERIOD
                // milliseconds.
                Thread.Sleep(REFRESH_PERIOD * 2);

            }

        }

        /// <summary>
        /// Timer callback that restarts its own timer and then runs the offline check while logged
        /// in. It runs on a thread-pool thread, which is why node updates are marshalled by
        /// UpdateContactNodeToOff.
        /// </summary>
        private void RefreshGUI(object sender)
        {

            // The timer is rebuilt only if the field still holds one, so setting the field to null
            // elsewhere stops the cycle after the current tick.
            if(_RefreashGUITimer != null)
            {
                _RefreashGUITimer.Dispose();
                _RefreashGUITimer = null;
                TimerCallback timerCallBack = new TimerCallback(RefreshGUI);
                // Due time and period are both 60000 ms, so the next check runs one minute after
                // this callback.
                _RefreashGUITimer = new System.Threading.Timer(timerCallBack, null, 60000, 60000);
            }

            if (this.LoginStatus == SolveRen.Global.Enums.LoginPanelStatus.LOGIN_ON)
            {
                DoRefreshContacts();
            }
        }

        /// <summary>
        /// Two phases: first it copies the e-mails of contacts marked logged in, visible and
        /// registered; then, for each one, it checks its devices and marks the contact offline when
        /// no device has reported within the last two minutes.
        /// </summary>
        private void DoRefreshContacts()
        {
            try
            {
                ArrayList onlineList = new ArrayList();
                // String comparisons against 'True' match the boolean columns through the
                // DataView's filter conversion.
                string filter = "IsLogin = 'True' AND Isvisible ='True' AND IsRegistered = 'True'";
                System.Data.DataView dataView = ZaprDataSet.GetContactDataView();
                try
                {
                    dataView.RowFilter = filter;
                    foreach (System.Data.DataRowView row in dataView)
                    {
                        try
                        {
                            // A row that cannot be read is logged and skipped so the other online
                            // contacts are still collected.
                            onlineList.Add((string)row["UserEmail"]);
                        }
                        catch (Exception ex)
                        {
                            Sylelor.ContentSharing.Common.TraceLog.WriteToExceptionLog("DoRefreshContacts-GetOnlineContacts: " + ex.Message);
                        }
                    }
                }
                finally
                {
                    // The first view is disposed before the second phase, which changes IsLogin on
                    // the rows it was filtered on.
                    dataView.Dispose();
                }

                foreach (string onlineEmail in onlineList)
                {
                    // A fresh device view is built for each contact and disposed in the finally
                    // block below.
                    System.Data.DataView deviceView = ZaprDataSet.GetContactAndDeviceDataView();
                    try
                    {
                        try
                        {
                            DsSylelor.ZgClientTableRow drClient = ZaprDataSet.DsSylelor1.ZgClientTable.FindByUserEmail(onlineEmail);
                            // Same quote doubling as in DeleteContact, so e-mails with apostrophes
                            // still filter correctly.
                            filter = "UserEmail = '" + drClient.UserEmail.Replace("'", "''") + "'";
                            deviceView.RowFilter = filter;

                            bool isExist = false;
                            foreach (System.Data.DataRowView device in deviceView)
                            {
                                try
                                {
                                    // A device counts as live if LastUpdate plus two minutes is
                                    // later than now. Example: LastUpdate 10:00 at 10:01 is live,
                                    // because 10:02 is later than 10:01; at 10:03 it is not,
                                    // because 10:02 is not later than 10:03.
                                    if (((DateTime)device["LastUpdate"]).AddMinutes(2) > DateTime.Now)
                                    {
                                        isExist = true;
                                        break;
                                    }
                                }
                                catch (Exception ex)
                                {
                                    TraceLog.WriteToExceptionLog("DoRefreshContacts-CheckContactDevice: " + ex.Message);
                                }
                            }
                            // A contact with no device rows at all also ends up here, because
                            // isExist stays false.
                            if (!isExist)
                            {
                                // The row is flagged offline first so the next refresh no longer
                                // selects it in the first phase.
                                drClient.IsLogin = false;

                                // The display name comes from GetNickName with the nickname and
                                // user name, and is used when updating the offline node.
                                this.UpdateContactNodeToOff(drClient.UserEmail, Sylelor.ContentSharing.Common.Library.GetNickName(drClient.NickName, drClient.UserName));
                            }
                        }
                        catch (Exception ex)
                        {
                            TraceLog.WriteToExceptionLog("DoRefreshContacts-CheckOnline Contact: " + ex.Message);
                        }
                    }
                    finally
                    {
                        if (deviceView != null) deviceView.Dispose();
                    }
                }
            }
            catch (Exception ex)
            {
                TraceLog.WriteToExceptionLog("DoRefreshContacts: " + ex.Message);
            }
        }

        /// <summary>
        /// Updates the contact's tree node to offline on the UI thread.
        /// </summary>
        private void UpdateContactNodeToOff(string contactEmail, string m_contactName)
        {
            try
            {
                // Called from the timer thread, InvokeRequired is true, so the same method is
                // posted to the form's thread with the same arguments and the call returns without
                // waiting.
                if (!this.InvokeRequired)
                {
                    ((DalveNia.ZpTreeView)pnlLogin.DalveNiaView).UpdateNodes(contactEmail, m_contactName, NodeType.TYPE_CONTACTS, false, true, -1);
                    ((Control)pnlLogin.DalveNiaView).Update();
                }
                else
                {
                    // BeginInvoke does not wait for the update, so the refresh loop keeps going
                    // while the UI catches up.
                    this.BeginInvoke(new Handler_UpdateContacts(UpdateContactNodeToOff), new object[] { contactEmail, m_contactName });
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged and not rethrown.
                TraceLog.WriteToExceptionLog("RefreshContacts-UpdateContactNode: " + ex.Message);
            }
        }
        #endregion

        #region Events And it's useful delegates

        /// <summary>
        /// Posts Delegate_CreateLink to the form's message queue with the selected node as its
        /// second argument and null as its first.
        /// </summary>
        private void mniContactShareLink_Click(object sender, EventArgs e)
        {
            Handler_CreateLink myMethodDelegate = new Handler_CreateLink(Delegate_CreateLink);
            object[] myArray = new object[2];
            // Only index 1 is filled; index 0 stays null.
            myArray[1] = _CurrentNode;

            // Because BeginInvoke is asynchronous, the link handler runs after this menu click
            // handler returns.
            this.BeginInvoke(myMethodDelegate, myArray);
        }

        private void mniContactDelete_Click(object sender, EventArgs e)
        {
            // Works on _CurrentNode, the node the context menu was opened for.
            DeleteContact(_CurrentNode);
        }

        /// <summary>
        /// Handles a contact dropped onto a group or onto another contact: it links the contact to
        /// the target group in the shell and the dataset, then either copies the node there or
        /// moves it, removing the old membership.
        /// </summary>
        private void Delegate_DragNode(ZgNode sourceNode, ZgNode targetNode, bool isCopy)
        {
            try
            {
                // Ignores drops onto itself, into its own subtree (FullPath prefix), onto its
                // current parent, and drags of anything other than a contact.
                if (sourceNode == targetNode || (targetNode.FullPath.StartsWith(sourceNode.FullPath)) || sourceNode.Parent == targetNode || (sourceNode.ZgType != NodeType.TYPE_CONTACTS))
                    return;
                if (targetNode.ZgType == NodeType.TYPE_GROUP || targetNode.ZgType == NodeType.TYPE_CONTACTS)
                {
                    ZgNode treeNode = targetNode;

                    if (targetNode.ZgType == NodeType.TYPE_CONTACTS)
                    {
                        // Dropping on a contact means dropping into that contact's group.
                        treeNode = (ZgNode)targetNode.Parent;
                    }
                    // A top-level target contact has no parent, so the drop is handed to
                    // RemoveContactFrom, which moves the source to group 0.
                    if (treeNode == null)
                    {
                        RemoveContactFrom(sourceNode);
                        return;
                    }

                    DsSylelor.GroupAndContactRow dr = ZaprDataSet.DsSylelor1.GroupAndContact.FindByGroupIDUserEmail(Convert.ToInt32(treeNode.ZgID), sourceNode.ZgID);
                    DsSylelor.ZgClientTableRow crTable = ZaprDataSet.DsSylelor1.ZgClientTable.FindByUserEmail(sourceNode.ZgID);
                    // Registers the new membership with the shell using the contact's RecordIndex
                    // and the target group ID.
                    int rv = _AppShell.AddContactToGroup(_UserInstanceInfo.UserName, crTable.RecordIndex, Convert.ToInt32(treeNode.ZgID));
                    /* create a new relation between group and contact*/
                    ObjGroup objGroup = new ObjGroup();
                    objGroup.GroupID = Convert.ToInt32(treeNode.ZgID);
                    objGroup.SylelorUserEmail = sourceNode.ZgID;
                    // Adds the local membership row for the target group.
                    dr = (DsSylelor.GroupAndContactRow)ZaprDataSet.AddGroupAndContact(objGroup);

                    // On a move out of a real group, the old membership is removed both in the
                    // shell and in the dataset.
                    if (!isCopy && sourceNode.Parent != null)
                    {
                        /*Contact is belong to an origined group and drag drop it to a different group, so delete it from the old group*/
                        _AppShell.RemoveContactToGroup(_UserInstanceInfo.UserName, crTable.RecordIndex, Convert.ToInt32(((ZgNode)sourceNode.Parent).ZgID));

                        dr = ZaprDataSet.DsSylelor1.GroupAndContact.FindByGroupIDUserEmail(Convert.ToInt32(((ZgNode)sourceNode.Parent).ZgID), crTable.UserEmail);
                        ZaprDataSet.DsSylelor1.GroupAndContact.RemoveGroupAndContactRow(dr);
                    }
                    else if (!isCopy && sourceNode.Parent == null) //contact is in group 0
                    {
                        // On a move out of the top level, only the local group 0 row is removed;
                        // no shell call is made for group 0.
                        dr = ZaprDataSet.DsSylelor1.GroupAndContact.FindByGroupIDUserEmail(0, crTable.UserEmail);
                        ZaprDataSet.DsSylelor1.GroupAndContact.RemoveGroupAndContactRow(dr);
                    }

                    if (isCopy)
                    {
                        // A copy creates a new node under the target group, carrying over the
                        // client row's login and registered flags.
                        pnlLogin.DalveNiaView.CreateNode(sourceNode.ZgID, sourceNode.Text, NodeType.TYPE_CONTACTS, crTable.IsLogin, crTable.IsRegistered, 0, treeNode);
                        ((Control)pnlLogin.DalveNiaView).Update();// because of the forms is MDI, I think it will be not repainted itself, so I update it myself
                    }
                    else
                    {
                        // A move detaches the existing node and reattaches it, so the same node
                        // object, with its state, ends up under the target group.
                        sourceNode.Remove();
                        treeNode.Nodes.Add(sourceNode);
                    }
                    // The target group is expanded so the moved or copied contact is visible.
                    treeNode.Expand();
                    ((DalveNia.ZpTreeView)pnlLogin.DalveNiaView).SelectedNode = sourceNode;
                    // Restores the default cursor once the drop has been applied.
                    this.Cursor = Cursors.Default;
                }
            }
            catch (Exception ex)
            {
                TraceLog.WriteToExceptionLog("SylelorLiteForm-sylelorTreeView1_DragOnNode: " + ex.Message);
            }
        }

        /// <summary>
        /// Menu entry that opens the new-group dialog through AddGroup.
        /// </summary>
        private void tsmniFile_NewGroup_Click(object sender, EventArgs e)
        {
            AddGroup();
        }

        /// <summary>
        /// Asks for a group name, rejects names already in the group table, creates the group
        /// through the shell, and inserts its node among the top-level groups, ahead of the first
        /// top-level contact.
        /// </summary>
        private void AddGroup()
        {
            try
            {
                AddGroupForm form = new AddGroupForm(_UserInstanceInfo);
                if (form.ShowDialog(this) == DialogResult.OK)
                {
                    // The name is trimmed and its quotes doubled before matching, so " Work " and
                    // "Work" count as the same name.
                    string filter = "GroupName = '" + form.GroupName.Trim().Replace("'", "''") + "'";
                    System.Data.DataView groupView = ZaprDataSet.GetGroupDataView();
                    groupView.RowFilter = filter;
                    if (groupView.Count > 0)
                    {
                        string[] varArray = new String[1];
                        varArray[0] = form.GroupName;
                        // Message 8 reports the duplicate name and no group is created.
                        _MessageController.CallMessage(8, varArray);
                    }
                    else
                    {
                        ObjGroup group = new ObjGroup();
                        group.OwnerUserName = _UserInstanceInfo.UserName;
                        group.GroupName = form.GroupName.Trim();
                        int rv = _AppShell.AddGroup(group);
                        // The shell returns the new group's ID; only a positive ID leads to a
                        // local row and a tree node.
                        if (rv > 0)
                        {
                            ObjGroup objGroup = new ObjGroup();
                            objGroup.GroupID = rv;
                            objGroup.GroupName = form.GroupName;
                            DsSylelor.GroupTableRow groupRow = (DsSylelor.GroupTableRow)ZaprDataSet.AddGroup(objGroup);

                            // Counts top-level nodes before the first contact. Example: nodes
                            // [GroupA, GroupB, Contact1] give 2, so the new group becomes the
                            // third node; with no top-level contacts the count equals the number
                            // of nodes and the group is appended.
                            int firstContactIdx = 0;
                            foreach (TreeNode trNode in ((DalveNia.ZpTreeView)pnlLogin.DalveNiaView).Nodes)
                            {
                                if (((ZgNode)trNode).ZgType == NodeType.TYPE_CONTACTS)
                                    break;
                                firstContactIdx++;

                            }

                            // Group nodes use the group ID as a string for ZgID, matching the
                            // Convert.ToInt32 calls elsewhere.
                            pnlLogin.DalveNiaView.CreateNode(groupRow.GroupID.ToString(), groupRow.GroupName, NodeType.TYPE_GROUP, false, false, 0, pnlLogin.DalveNiaView, firstContactIdx);
                            ((Control)pnlLogin.DalveNiaView).Update();
                        }
                    }
                    // View and dialog are disposed on the normal path; an exception goes straight
                    // to the log.
                    groupView.Dispose();
                }
                form.Dispose();
            }
            catch (Exception ex)
            {
                TraceLog.WriteToExceptionLog("SylelorLiteForm-SylelorLiteForm-AddGroup: " + ex.Message);
            }

        }

        /// <summary>
        /// Deletes the selected group after confirmation. Its contacts that have no group 0 row are
        /// moved to the top level, its membership and group rows are removed, and the group node is
        /// taken out of the tree.
        /// </summary>
        private void DeleteGroup()
        {
            try
            {
                // Message 9 is the confirmation; anything other than Yes leaves everything
                // unchanged.
                _MessageController.CallMessage(9, null);
                DialogResult varResult1 = _MessageController.MessageResult;
                if (varResult1 != DialogResult.Yes)
                    return; //no

                // The shell delete runs first; the local cleanup below does not check its result.
                _AppShell.DeleteGroup(_UserInstanceInfo.UserName, Convert.ToInt32(_CurrentNode.ZgID));

                /* move all contacts in the group to group 0*/
                string filter = "GroupID = '" + _CurrentNode.ZgID + "'";
                // The filter compares GroupID with the node's ID as a quoted string.
                System.Data.DataView groupAndContactView = ZaprDataSet.GetGroupAndContactDataView();
                groupAndContactView.RowFilter = filter;
                // Despite its name, this list holds the e-mails of contacts that had no group 0
                // row and now get one.
                ArrayList indexNotExistInGroup0 = new ArrayList();
                foreach (System.Data.DataRowView row in groupAndContactView)
                {
                    // Contacts that already have a group 0 row keep it and already have a
                    // top-level node.
                    DsSylelor.GroupAndContactRow group0Row = ZaprDataSet.DsSylelor1.GroupAndContact.FindByGroupIDUserEmail(0, (string)row["UserEmail"]);
                    if (group0Row == null)
                    {
                        indexNotExistInGroup0.Add((string)row["UserEmail"]);
                        ObjGroup objGroup = new ObjGroup();
                        objGroup.GroupID = 0;
                        objGroup.SylelorUserEmail = (string)row["UserEmail"];
                        ZaprDataSet.AddGroupAndContact(objGroup);
                    }
                }
                // Removing a row from the table also takes it out of the filtered view, so row [0]
                // is always the next one; the loop ends when the view is empty.
                while (groupAndContactView.Count > 0)
                {
                    System.Data.DataRowView row = groupAndContactView[0];
                    DsSylelor.GroupAndContactRow deleteRow = ZaprDataSet.DsSylelor1.GroupAndContact.FindByGroupIDUserEmail(Convert.ToInt32(_CurrentNode.ZgID), (string)row["UserEmail"]);
                    ZaprDataSet.DsSylelor1.GroupAndContact.RemoveGroupAndContactRow(deleteRow);
                }
                groupAndContactView.Dispose();

                /*Delete group information from local XML as well*/
                DsSylelor.GroupTableRow deleteGroupTable = ZaprDataSet.DsSylelor1.GroupTable.FindByGroupID(Convert.ToInt32(_CurrentNode.ZgID));
                // The group's own row is removed after its memberships.
                ZaprDataSet.DsSylelor1.GroupTable.RemoveGroupTableRow(deleteGroupTable);

                /* move all contacts in the group to group 0 and remove from GUI node */
                while (_CurrentNode.Nodes.Count > 0)
                {
                    // Child nodes are taken from index 0 each time because removing one shifts the
                    // rest down.
                    ZgNode node = (ZgNode)_CurrentNode.Nodes[0];
                    _CurrentNode.Nodes.Remove(node);

                    // Only contacts recorded above are reattached at the top level; the others are
                    // dropped because their top-level node already exists.
                    if (indexNotExistInGroup0.Contains(node.ZgID))
                            ((DalveNia.ZpTreeView)pnlLogin.DalveNiaView).Nodes.Add(node);
                }

                /* remove from GUI group node*/
                ((DalveNia.ZpTreeView)pnlLogin.DalveNiaView).Nodes.Remove(_CurrentNode);

                ((DalveNia.ZpTreeView)pnlLogin.DalveNiaView).SelectedNode = null;
                // Clears the selection so later menu actions do not act on the removed group node.
                _CurrentNode = null;
                
            }
            catch (Exception ex)
            {
                // Exceptions stop the remaining steps and are logged.
                TraceLog.WriteToExceptionLog("SylelorLiteForm-DeleteGroup: " + ex.Message);
            }
        }

        private void mniContactSetNickName_Click(object sender, EventArgs e)
        {
            // Opens the nickname editor for the selected contact node.
            SetContactNickName(_CurrentNode);
        }

        /// <summary>
        /// Shows the nickname dialog for a contact, sends the new nickname to the service, then
        /// updates the client row and the node's text.
        /// </summary>
        private void SetContactNickName(ZgNode contactNode)
        {
            try
            {
                EvteNix.XMLSchema.DsSylelor.ZgClientTableRow contactRow = ZaprDataSet.DsSylelor1.ZgClientTable.FindByUserEmail(contactNode.ZgID);
                if (contactRow != null)
                {
                    // The dialog is filled with the current nickname and the contact's client ID.
                    SetNickNameForm form = new SetNickNameForm(contactRow.NickName, contactRow.ZgClientID, _UserInstanceInfo);
                    if (form.ShowDialog(this) == DialogResult.OK)
                    {
                        Sylelor.ContentSharing.ZWSAPI.SylelorWS.ZWService rcs = EvteNix.Global.SingleInstance.GetZWSInstance();
                        // The service call uses ContactStatus.UPDATE with the new nickname; its
                        // return value is not checked before the local update.
                        int rv = rcs.UpdateContact(_UserInstanceInfo.ZWSUserRecordID, contactRow.ZgClientID, Sylelor.ContentSharing.Common.ContactStatus.UPDATE, form.NickName);
                        // BeginEdit and EndEdit wrap the change so it is committed to the row as
                        // one edit.
                        contactRow.BeginEdit();
                        contactRow.NickName = form.NickName;
                        contactRow.EndEdit();
                        // The node text is computed the same way as elsewhere, from the nickname
                        // and the user name.
                        contactNode.Text = Sylelor.ContentSharing.Common.Library.GetNickName(form.NickName, contactRow.UserName);
                    }
                }
            }
            catch (Exception ex)
            {
                TraceLog.WriteToExceptionLog("SylelorLiteForm-RemoveContactFrom: " + ex.Message);
            }
        }

        private void mniContactRemoveFromGroup_Click(object sender, EventArgs e)
        {
            // Removes the selected contact from its current group.
            RemoveContactFrom(_CurrentNode);
        }

        /// <summary>
        /// Unlinks a contact from its parent group in the dataset and the shell and detaches its
        /// node. If the contact then has no group 0 row, it gets one and its node is put back at
        /// the top level, so it stays visible in the tree.
        /// </summary>
        private void RemoveContactFrom(ZgNode contactNode)
        {
            try
            {
                DsSylelor.ZgClientTableRow contactRow = ZaprDataSet.DsSylelor1.ZgClientTable.FindByUserEmail(contactNode.ZgID);
                if (contactRow != null)
                {
                    // The parent is cast to ZgNode, and its ZgID is read as the group ID.
                    int gID = Convert.ToInt32(((ZgNode)contactNode.Parent).ZgID);


                    DsSylelor.GroupAndContactRow dr = ZaprDataSet.DsSylelor1.GroupAndContact.FindByGroupIDUserEmail(gID, contactRow.UserEmail);
                    // With no membership row for that group, the shell call and the node removal
                    // are skipped.
                    if (dr != null)
                    {
                        ZaprDataSet.DsSylelor1.GroupAndContact.RemoveGroupAndContactRow(dr);

                        _AppShell.RemoveContactToGroup(_UserInstanceInfo.UserName, contactRow.RecordIndex, gID);
                        contactNode.Remove();
                    }

                    /*Check if contact has no any group, then put it to group 0*/
                    dr = ZaprDataSet.DsSylelor1.GroupAndContact.FindByGroupIDUserEmail(0, contactRow.UserEmail);
                    if (dr == null)
                    {
                        ObjGroup objGroup = new ObjGroup();
                        objGroup.GroupID = 0;
                        objGroup.SylelorUserEmail = contactNode.ZgID;
                        // The new group 0 row is keyed by the node's ZgID, which is the contact's
                        // e-mail.
                        dr = (DsSylelor.GroupAndContactRow)ZaprDataSet.AddGroupAndContact(objGroup);
                        ((DalveNia.ZpTreeView)pnlLogin.DalveNiaView).Nodes.Add(contactNode);
                    }
                }
            }
            catch (Exception ex)
            {
                TraceLog.WriteToExceptionLog("SylelorLiteForm-RemoveContactFrom: " + ex.Message);
            }
        }

        private void mniGroupDelete_Click(object sender, EventArgs e)
        {
            // Deletes _CurrentNode as a group; DeleteGroup asks for confirmation itself.
            this.DeleteGroup();
        }

        /// <summary>
        /// Renames the selected group through a dialog pre-filled with its current name. The shell,
        /// the node's NameValue and Text, and the group table row all receive the trimmed name.
        /// </summary>
        private void mniGroupRename_Click(object sender, EventArgs e)
        {
            try
            {
                if (_CurrentNode != null)
                {
                    int gID = Convert.ToInt32(_CurrentNode.ZgID);
                    string name = _CurrentNode.Text;
                    AddGroupForm form = new AddGroupForm(_UserInstanceInfo, name);
                    form.Focus();
                    if (form.ShowDialog(this) == DialogResult.OK)
                    {

                        name = form.GroupName.Trim();
                        // The shell is renamed first; if it throws, the node and the row keep the
                        // old name.
                        _AppShell.RenameGroup(gID, name);
                        _CurrentNode.NameValue = name;
                        _CurrentNode.Text = name;

                        DsSylelor.GroupTableRow dr = ZaprDataSet.DsSylelor1.GroupTable.FindByGroupID(gID);
                        // A null row here would throw and be logged, after the shell and the node
                        // have already changed.
                        dr.GroupName = name;

                    }
                    form.Dispose();
                }
            }
            catch (Exception ex)
            {
                TraceLog.WriteToExceptionLog("SylelorLiteForm-mniGroupRename_Click: " + ex.Message);
            }
        }

        /// <summary>
        /// Opens the head-image picker. OK stores the chosen file as the custom head; Retry removes
        /// it. Either way the portrait is reloaded from the same user, folder and hash key, and
        /// that hash is cleared from the server cache.
        /// </summary>
        private void PctPortrait_ButtonClicked(object sender, EventArgs e)
        {
            MelroRen.RalvobexBrowser.RalvobexDiyHeadForm frm = new MelroRen.RalvobexBrowser.RalvobexDiyHeadForm(true);
            frm.StartPosition = FormStartPosition.CenterScreen;
            DialogResult result = frm.ShowDialog(this);
            if (result == DialogResult.OK)
            {
                /* Copy src image to sylelor image folder*/
                SaveDiyHeadThumbnail(frm.SelectedFile);
                
                // The image is read back by user record ID, USERDIY folder and DiyHeadHashcode,
                // the same key used to store it.
                this.pnlLogin.PctPortrait.Image = SingleInstance.GetDiyHead(this._UserInstanceInfo.ZWSUserRecordID, (int)EnumZinteeFolderID.USERDIY, Library.DiyHeadHashcode);
                // Clears cached content for the head's hash after the stored head item has
                // changed.
                PWSServerHost.ClearCache(Library.DiyHeadHashcode);
            }
            else if (result == DialogResult.Retry)
            {
                // Retry removes the custom head item; the reload that follows then reads the same
                // key without it.
                BackDefaultThumbnail();

                this.pnlLogin.PctPortrait.Image = SingleInstance.GetDiyHead(this._UserInstanceInfo.ZWSUserRecordID, (int)EnumZinteeFolderID.USERDIY, Library.DiyHeadHashcode);
                PWSServerHost.ClearCache(Library.DiyHeadHashcode);
            }
            // The picker is disposed whatever the result.
            frm.Dispose();
        }

        /// <summary>
        /// Removes the share item that holds the custom head, identified only by user ID, USERDIY
        /// folder and DiyHeadHashcode.
        /// </summary>
        private void BackDefaultThumbnail()
        {
            Ralvobex.ContentSharing.XmlDB.ZaprXmlDB zprDB = Ralvobex.ContentSharing.XmlDB.ZaprXmlDB.GetInstance();
            Ralvobex.ContentSharing.XmlDB.ShareItemInfo info = new Ralvobex.ContentSharing.XmlDB.ShareItemInfo();
            info.UserID = this._UserInstanceInfo.ZWSUserRecordID;
            info.GroupID = (int)EnumZinteeFolderID.USERDIY;
            info.HashCode = Library.DiyHeadHashcode;
             
            zprDB.ShareItem_Remove(info);
        }

        /// <summary>
        /// Stores a picture file as the user's custom head: creates a private share item the first
        /// time, or points the existing one at the new file, and then stores a thumbnail of it.
        /// </summary>
        private void SaveDiyHeadThumbnail(string filePath)
        {
            // Empty paths and files the thumbnail provider does not accept as images return
            // without any change.
            if (String.IsNullOrEmpty(filePath)) return;
            ThumbNail thumbnailProvider = ThumbNail.GetThumbNailInstance();
            if (!thumbnailProvider.IsImageFile(filePath)) return;
            ZaprXmlDB zprDB = ZaprXmlDB.GetInstance();
            //save to XmlDB
            ShareItemInfo info = zprDB.ShareItem_GetInfo(this._UserInstanceInfo.ZWSUserRecordID, (int)EnumZinteeFolderID.USERDIY, Library.DiyHeadHashcode);
            if (info == null)
            {
                info = new ShareItemInfo();
                info.UserID = this._UserInstanceInfo.ZWSUserRecordID;
                info.GroupID = (int)EnumZinteeFolderID.USERDIY;
                info.LocalPath = filePath;
                info.HashCode = Library.DiyHeadHashcode;
                ZaprXmlDB.ShareItemPrepareResult result = zprDB.ShareItem_Prepare(info);
                // Any prepare result other than Successed stops here before the item is created.
                if (result != ZaprXmlDB.ShareItemPrepareResult.Successed)
                {
                    return;
                }
                // The URL is built only after preparation, from the user name, IsDir, hash code
                // and group ID.
                info.Url = EvteNix.Global.SingleInstance.CreateURL(this._UserInstanceInfo.UserName, info.IsDir, info.HashCode, info.GroupID);
                info.Security = ShareItemSecurity.PRIVATE;
                // If creating the item fails, no thumbnail is stored.
                if (!zprDB.ShareItem_New(info))
                {
                    return;
                }
            }
            else
            {
                // An existing item keeps its URL and security and only gets the new local path.
                info.LocalPath = filePath;
                if (!zprDB.ShareItem_Modify(info))
                {
                    return;
                }
            }
            // The thumbnail is made from info.LocalPath, which both branches have set to the
            // selected file.
            info.Thumbnail = thumbnailProvider.GetThumbNailBytes_New(info.LocalPath);
            zprDB.ShareItem_SetThumbnail(info);
        }

        #endregion
    }
}
