/*
 * Keeps the main form's message feed running. A background pass fetches new server messages and
 * converts each into a client message. Some messages trigger a side effect first, such as adding a
 * contact or joining or quitting a group, and then each message is pushed into the shared message
 * pool. SetMessageNotify subscribes the pool's notify and scroll events to handlers here. Those
 * handlers move to the UI thread, build localized text from the message's type, subtype and
 * parameter, and then show a pop-up or update the scrolling title on the login panel. Clicking the
 * title opens the current scroll message's link, but only when it is an absolute http or https
 * address.
 */
namespace EvteNix
{
    using System;
    using System.Diagnostics;
    using System.Windows.Forms;
    using Ralvobex.ContentSharing.Localization;
    using Ralvobex.ContentSharing.PluginHost;
    using Ralvobex.ContentSharing.XmlDB;
    using Sylelor.ContentSharing.Common;
    using Sylelor.ContentSharing.ZWSAPI.SylelorWS;
    using EvteNix.Global;

    public partial class MDI : Form
    {
        /// <summary>
        /// Language resources, the message controller, the status handlers and the sign-in and
        /// sign-out objects are disposed, and plugins are unloaded, whatever the value of
        /// disposing. Designer components are released only when disposing is true.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            this.Dispose_Language(disposing);
            this._MessageController.Dispose();
            this.Obj_ZWSStatusHandler.Dispose();
            this.Obj_SignIn.Dispose();
            this.Obj_SignOut.Dispose();
            this.Obj_PWSStatusHandler.Dispose();
            PluginHost.GetInstance().UnloadPlugins();
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            // The base Form dispose runs last, so the members above are torn down while the form
            // still exists.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Runs off the UI thread with the form passed in as obj. It fetches every message newer
        /// than the pool's last timestamp, turns each into a ZaprClientMsg and pushes it into
        /// the pool. It fires one Notify after the whole batch.
        /// </summary>
        private void GetMsgProcess(object obj)
        {
            // obj must be this MDI form. The cast runs before the try block, so a different
            // argument throws before the finally that clears msgThread.
            MDI mdi = (MDI) obj;
            try
            {
                ZaprMsgPool instance = ZaprMsgPool.getInstance();
                ZWService service = SingleInstance.GetZWSInstance();
                // Asks the service for the signed-in user's messages newer than the pool's
                // MsgLastDateTime, in the current language lowercased. A null result skips the
                // whole batch, including Notify and the saved timestamp.
                MessageModel[] messageModelArray = service.GetMessage(this._UserInstanceInfo.ZWSUserRecordID, instance.MsgLastDateTime, local.getCurrentLanguage().ToLower());
                if (messageModelArray != null)
                {
                    Trace.WriteLine("[Thread GetMsgProcess]");
                    Trace.WriteLine("\tMessage Count = " + messageModelArray.Length);
                    Trace.WriteLine("\tMsg Pool Date Time = " + instance.MsgLastDateTime.ToString("yyyy-MM-dd HH:mm:ss"));
                    for (int i = 0; i < messageModelArray.Length; i++)
                    {
                        ZaprClientMsg msg = new ZaprClientMsg();
                        msg.Type = messageModelArray[i].MsgType;
                        msg.SubType = messageModelArray[i].MsgSubType;
                        msg.Title = messageModelArray[i].MsgShortTitle;
                        msg.CreateDateTime = messageModelArray[i].CreateDateTime;
                        msg.ExpireDateTime = messageModelArray[i].ExpireDateTime;
                        // MsgBehavior is read by position: a '1' at index 0 turns on scrolling and
                        // a '1' at index 1 turns on the pop-up. A shorter string leaves the
                        // missing flag false. For example, "10" gives IsScroll true and IsNotify
                        // false, and "1" gives the same result.
                        if ((messageModelArray[i].MsgBehavior.Length >= 1) && (messageModelArray[i].MsgBehavior[0] == '1'))
                        {
                            msg.IsScroll = true;
                        }
                        else
                        {
                            msg.IsScroll = false;
                        }
                        if ((messageModelArray[i].MsgBehavior.Length >= 2) && (messageModelArray[i].MsgBehavior[1] == '1'))
                        {
                            msg.IsNotify = true;
                        }
                        else
                        {
                            msg.IsNotify = false;
                        }
                        // MsgType chooses the Icon and how Content, Param and the links are
                        // filled. Types 0, 1 and 2 have their own branches, and any other type
                        // gets Icon -1 with empty text and links.
                        switch (messageModelArray[i].MsgType)
                        {
                            case 0:
                            {
                                msg.Icon = 0L;
                                // Subtypes 1 and 3 carry their text in MsgContent. Subtypes 2 and
                                // 4 carry a parameter that is used as both ContentLink and Param.
                                // Any other subtype leaves these three fields unset.
                                switch (messageModelArray[i].MsgSubType)
                                {
                                    case 1:
                                    case 3:
                                        msg.Content = messageModelArray[i].MsgContent;
                                        msg.ContentLink = "";
                                        msg.Param = "";
                                        break;

                                    case 2:
                                    case 4:
                                        msg.Content = "";
                                        msg.ContentLink = messageModelArray[i].MsgParam;
                                        msg.Param = messageModelArray[i].MsgParam;
                                        break;
                                }
                                // For type 0 the link always points at the local web root's page
                                // for this message ID, whatever the subtype.
                                msg.Link = string.Format("{0}/sysmsg.aspx?id={1}", local.getString("Url", "WebRoot_Local"), messageModelArray[i].MsgID);
                                break;
                            }
                            case 1:
                            {
                                msg.Icon = 1L;
                                // A null MsgParam is replaced with an empty string on the server
                                // model itself, so the concatenation and Split calls below always
                                // receive a string.
                                if (messageModelArray[i].MsgParam == null)
                                {
                                    messageModelArray[i].MsgParam = "";
                                }
                                switch (messageModelArray[i].MsgSubType)
                                {
                                    case 1:
                                        // This English Content is only a placeholder. For subtypes
                                        // 1 to 3, Message_DoNotify replaces it with a localized
                                        // string built from Param and FullTitle.
                                        msg.Content = "New Share : " + messageModelArray[i].MsgParam;
                                        msg.Param = messageModelArray[i].MsgParam;
                                        msg.FullTitle = messageModelArray[i].MsgFullTitle;
                                        // Param is placed as the first label of the host name. If
                                        // Param holds characters that are not valid in a host, the
                                        // link fails the Uri check at click time and is not
                                        // opened.
                                        msg.Link = string.Format("http://{0}.sharing.example", msg.Param);
                                        break;

                                    case 2:
                                        msg.Content = "Add Contact Notify : " + messageModelArray[i].MsgParam;
                                        msg.Param = messageModelArray[i].MsgParam;
                                        msg.Link = string.Format("http://{0}.sharing.example", msg.Param);
                                        break;

                                    case 3:
                                        msg.Content = "Add Contact : " + messageModelArray[i].MsgParam;
                                        msg.Param = messageModelArray[i].MsgParam;
                                        msg.Link = string.Format("http://{0}.sharing.example", msg.Param);
                                        // Besides building the message, subtype 3 immediately
                                        // calls AddContact with the login panel's view and Param.
                                        // This call runs on the worker thread, not the UI thread.
                                        this.AddContact(this.pnlLogin.DalveNiaView, msg.Param, true);
                                        break;

                                    // For an unknown user subtype, Content and Param are cleared
                                    // and Link keeps whatever value the new message started with.
                                    default:
                                        msg.Content = "";
                                        msg.Param = "";
                                        break;
                                }
                                msg.ContentLink = "";
                                break;
                            }
                            case 2:
                            {
                                msg.Icon = 2L;
                                if (messageModelArray[i].MsgParam == null)
                                {
                                    messageModelArray[i].MsgParam = "";
                                }
                                switch (messageModelArray[i].MsgSubType)
                                {
                                    case 1:
                                        msg.Param = messageModelArray[i].MsgParam;
                                        // Subtypes 1 and 2 parse Param as a group ID and perform
                                        // the join or quit on the server. When that returns false,
                                        // continue moves to the next loop iteration, so this
                                        // message is never pushed. A non-numeric Param throws, and
                                        // the outer catch then skips the rest of the batch, Notify
                                        // and the saved timestamp.
                                        if (!this.Group_Join(int.Parse(msg.Param)))
                                        {
                                            continue;
                                        }
                                        break;

                                    case 2:
                                        msg.Param = messageModelArray[i].MsgParam;
                                        if (!this.Group_Quit(int.Parse(msg.Param)))
                                        {
                                            continue;
                                        }
                                        break;

                                    case 3:
                                    {
                                        // Subtypes 3 to 6 need Param to split into exactly two
                                        // parts on a newline: the group ID, then a figure. For
                                        // example, "42\n100" links to the group page with
                                        // GroupID=42. "42" or "42\n100\n7" is skipped with
                                        // continue. The ID is not parsed here; Message_DoNotify
                                        // and Message_DoScroll parse it later.
                                        string[] strArray3 = messageModelArray[i].MsgParam.Split(new char[] { '\n' });
                                        if (strArray3.Length != 2)
                                        {
                                            continue;
                                        }
                                        msg.Param = messageModelArray[i].MsgParam;
                                        msg.Link = string.Format("{0}/group.aspx?GroupID={1}", local.getString("Url", "WebRoot_Local"), strArray3[0]);
                                        break;
                                    }
                                    case 4:
                                    {
                                        string[] strArray2 = messageModelArray[i].MsgParam.Split(new char[] { '\n' });
                                        if (strArray2.Length != 2)
                                        {
                                            continue;
                                        }
                                        msg.Param = messageModelArray[i].MsgParam;
                                        msg.Link = string.Format("{0}/group.aspx?GroupID={1}", local.getString("Url", "WebRoot_Local"), strArray2[0]);
                                        break;
                                    }
                                    case 5:
                                    {
                                        string[] strArray = messageModelArray[i].MsgParam.Split(new char[] { '\n' });
                                        if (strArray.Length != 2)
                                        {
                                            continue;
                                        }
                                        msg.Param = messageModelArray[i].MsgParam;
                                        msg.Link = string.Format("{0}/group.aspx?GroupID={1}", local.getString("Url", "WebRoot_Local"), strArray[0]);
                                        break;
                                    }
                                    case 6:
                                    {
                                        string[] strArray4 = messageModelArray[i].MsgParam.Split(new char[] { '\n' });
                                        if (strArray4.Length != 2)
                                        {
                                            continue;
                                        }
                                        msg.Param = messageModelArray[i].MsgParam;
                                        msg.Link = string.Format("{0}/group.aspx?GroupID={1}", local.getString("Url", "WebRoot_Local"), strArray4[0]);
                                        break;
                                    }
                                }
                                // ContentLink is cleared for every type 2 message. Link is set
                                // only for subtypes 3 to 6.
                                msg.ContentLink = "";
                                break;
                            }
                            default:
                            {
                                msg.Icon = -1L;
                                msg.Content = "";
                                msg.ContentLink = "";
                                msg.Link = "";
                                break;
                            }
                        }
                        // Push receives the creation time, except for type 0 messages, which are
                        // pushed with DateTime.MinValue instead.
                        DateTime dtmLast = msg.CreateDateTime;
                        if (msg.Type == 0)
                        {
                            dtmLast = DateTime.MinValue;
                        }
                        Trace.WriteLine("[GetMsgProcess Push Message]");
                        Trace.WriteLine("\tMsg Pool Date Time = " + instance.MsgLastDateTime.ToString("yyyy-MM-dd HH:mm:ss"));
                        Trace.WriteLine("\tMsg Last Date Time = " + msg.CreateDateTime.ToString("yyyy-MM-dd HH:mm:ss"));
                        Trace.WriteLine("\tMsg ID = " + messageModelArray[i].MsgID);
                        instance.Push(msg, dtmLast);
                    }
                    instance.Notify();
                    // After the batch, the pool's current MsgLastDateTime is copied into the saved
                    // user's settings through mdi.
                    mdi._ObjZaprSettings.SavedUser.LastMessageDateTime = instance.MsgLastDateTime;
                }
            }
            catch (Exception exception)
            {
                Trace.Write("[Thread GetMsgProcess] - Exception");
                Trace.Write("\t" + exception.Message);
            }
            finally
            {
                // msgThread is cleared on every exit from the try block, whether the fetch
                // succeeded, returned null or threw.
                mdi.msgThread = null;
            }
        }

        /// <summary>
        /// Scans the user's joined groups, as the service returns them, one by one. It returns the
        /// first entry whose GroupID matches, or null when none match. There is no catch here, so
        /// service errors and a null array surface in Group_Join's try block.
        /// </summary>
        private GroupMember Group_InfoFromServer(int groupID)
        {
            ZWService service = SingleInstance.GetZWSInstance();
            GroupMember[] resultArray = service.GetJoinedGroup(this._UserInstanceInfo.ZWSUserRecordID);
            foreach (GroupMember member in resultArray)
            {
                if (member.GroupID == groupID)
                {
                    return member;
                }
            }
            return null;
        }

        /// <summary>
        /// The steps run in a fixed order: server join, then a fetch of membership details, then
        /// the local XML store, the plugin event and the share panel. The local steps run only
        /// after the server confirms. A refusal, a missing group or any exception returns false,
        /// and GetMsgProcess then drops the message.
        /// </summary>
        private bool Group_Join(int groupID)
        {
            try
            {
                GroupMember member;
                ZWService service = SingleInstance.GetZWSInstance();
                if (!service.Group_Join(this._UserInstanceInfo.ZWSUserRecordID, groupID))
                {
                    return false;
                }
                member = this.Group_InfoFromServer(groupID);
                if (member == null)
                {
                    return false;
                }
                GroupInfo info = new GroupInfo();
                info.UserID = this._UserInstanceInfo.ZWSUserRecordID;
                info.GroupID = member.GroupID;
                info.Lang = member.GroupLang;
                info.Name = member.GroupName;
                info.Description = member.GroupDesc;
                info.JoinDateTime = member.JoinDateTime;
                info.Icon = member.GroupIcon;
                info.IconSet = member.GroupIconSet;
                // The stored ShareCount, PageView and Download take the member's own figures
                // (MemberCount, MemberPageView, MemberDownLoad). The group-wide ShareCount,
                // PageView and Download go only to the plugin event.
                info.ShareCount = member.MemberCount;
                info.PageView = member.MemberPageView;
                info.Download = member.MemberDownLoad;
                ZaprXmlDB instance = ZaprXmlDB.GetInstance();
                instance.Group_Join(info);
                this.PluginEvent_GroupJoin(info, member.ShareCount, member.PageView, member.Download);
                this.pnlLogin.pnlShareInfo.AddGroupPanel(info.GroupID, info.Name);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Calls the server first and updates the local store, the plugins and the share panel only
        /// on success. A group ID of -1 is rejected before any server call. A refusal or an
        /// exception returns false.
        /// </summary>
        private bool Group_Quit(int groupID)
        {
            try
            {
                if (groupID == -1)
                {
                    return false;
                }
                ZWService service = SingleInstance.GetZWSInstance();
                if (service.Group_Quit(this._UserInstanceInfo.ZWSUserRecordID, groupID))
                {
                    ZaprXmlDB instance = ZaprXmlDB.GetInstance();
                    // Removing the group from the local store is given only the user and group ID,
                    // not the full group details.
                    GroupInfo info = new GroupInfo();
                    info.UserID = this._UserInstanceInfo.ZWSUserRecordID;
                    info.GroupID = groupID;
                    instance.Group_Quit(info);
                    this.PluginEvent_GroupQuit(info);
                    this.pnlLogin.pnlShareInfo.RemoveGroupPanel(groupID);
                    return true;
                }
                return false;
            }
            catch (Exception)
            {
                return false;
            }
        }

        private void Message_btnMsgNext_Click(object sender, EventArgs e)
        {
            ZaprMsgPool instance = ZaprMsgPool.getInstance();
            // The pool owns the scroll position and raises msgPoolScroll itself when it moves, so
            // this handler does not touch the panel directly.
            instance.ScrollNext();
        }

        private void Message_btnMsgPrev_Click(object sender, EventArgs e)
        {
            ZaprMsgPool instance = ZaprMsgPool.getInstance();
            instance.ScrollPrev();
        }

        private void Message_DoNotify(ZaprClientMsg msg)
        {
            // The main window marshals: the pop-up has no window of its own before its first
            // showing, so it would not ask for the window's thread, and its timer needs that thread.
            if (this.InvokeRequired)
            {
                // Invoke is synchronous, so the pool's calling thread waits until the pop-up has
                // been set up on the UI thread.
                Delegate_Message_DoNotify method = new Delegate_Message_DoNotify(this.Message_DoNotify);
                object[] args = new object[] { msg };
                this.Invoke(method, args);
            }
            else
            {
                string[] strArray;
                GroupInfo group;
                // Only types 1 and 2 are re-texted. Type 0 and unknown types keep the Content set
                // in GetMsgProcess.
                ZaprXmlDB db = ZaprXmlDB.GetInstance();
                switch (msg.Type)
                {
                    case 1:
                        switch (msg.SubType)
                        {
                            case 1:
                                // The placeholders are filled in this order: {0} is Param (the
                                // user) and {1} is FullTitle.
                                msg.Content = string.Format(local.getString("Message", "Notify_User_NewShare"), msg.Param, msg.FullTitle);
                                break;

                            case 2:
                                msg.Content = string.Format(local.getString("Message", "Notify_User_AddContactNotify"), msg.Param);
                                break;

                            case 3:
                                msg.Content = string.Format(local.getString("Message", "Notify_User_AddContact"), msg.Param);
                                break;
                        }
                        break;

                    case 2:
                        switch (msg.SubType)
                        {
                            case 1:
                                // Looks up the group named by Param in the local XML store. If it
                                // is not found, Content keeps its earlier value, which
                                // GetMsgProcess never set for type 2.
                                group = db.Group_Info(this._UserInstanceInfo.ZWSUserRecordID, int.Parse(msg.Param));
                                if (group != null)
                                {
                                    msg.Content = string.Format(local.getString("Message", "Notify_Group_Join"), group.Name);
                                }
                                break;

                            case 2:
                                group = db.Group_Info(this._UserInstanceInfo.ZWSUserRecordID, int.Parse(msg.Param));
                                if (group != null)
                                {
                                    msg.Content = string.Format(local.getString("Message", "Notify_Group_Quit"), group.Name);
                                }
                                break;

                            case 3:
                                // Part 0 of Param is the group ID and part 1 is the figure. For
                                // example, "42\n100" fills the MaxMember text with "100" and group
                                // 42's name. A non-numeric part 0 throws here on the UI thread.
                                strArray = msg.Param.Split(new char[] { '\n' });
                                group = db.Group_Info(this._UserInstanceInfo.ZWSUserRecordID, int.Parse(strArray[0]));
                                if (group != null)
                                {
                                    msg.Content = string.Format(local.getString("Message", "Notify_Group_MaxMember"), strArray[1], group.Name);
                                }
                                break;

                            case 4:
                                strArray = msg.Param.Split(new char[] { '\n' });
                                group = db.Group_Info(this._UserInstanceInfo.ZWSUserRecordID, int.Parse(strArray[0]));
                                if (group != null)
                                {
                                    msg.Content = string.Format(local.getString("Message", "Notify_Group_MaxShare"), strArray[1], group.Name);
                                }
                                break;

                            case 5:
                                strArray = msg.Param.Split(new char[] { '\n' });
                                group = db.Group_Info(this._UserInstanceInfo.ZWSUserRecordID, int.Parse(strArray[0]));
                                if (group != null)
                                {
                                    msg.Content = string.Format(local.getString("Message", "Notify_Group_PageView"), strArray[1], group.Name);
                                }
                                break;

                            case 6:
                                strArray = msg.Param.Split(new char[] { '\n' });
                                group = db.Group_Info(this._UserInstanceInfo.ZWSUserRecordID, int.Parse(strArray[0]));
                                if (group != null)
                                {
                                    msg.Content = string.Format(local.getString("Message", "Notify_Group_Download"), strArray[1], group.Name);
                                }
                                break;
                        }
                        break;
                }
                // Content is finished before the call, so the pop-up receives the localized text.
                // The three numbers are passed to ShowNotify unchanged.
                this.msgNotifyForm.ShowNotify(msg, 250, 0x1388, 250);
            }
        }

        private void Message_DoScroll(ZaprClientMsg msg)
        {
            // Checks and invokes through pnlLogin rather than the form, because the label and icon
            // updated below belong to that panel.
            if (this.pnlLogin.InvokeRequired)
            {
                Delegate_Message_DoScroll method = new Delegate_Message_DoScroll(this.Message_DoScroll);
                object[] args = new object[] { msg };
                this.pnlLogin.Invoke(method, args);
            }
            else
            {
                string[] strArray;
                GroupInfo group;
                ZaprXmlDB db = ZaprXmlDB.GetInstance();
                switch (msg.Type)
                {
                    // This mirrors Message_DoNotify, but writes Title using the Scroll_* strings
                    // instead of Content. Type 0 keeps the server's short title.
                    case 1:
                        switch (msg.SubType)
                        {
                            case 1:
                                msg.Title = string.Format(local.getString("Message", "Scroll_User_NewShare"), msg.Param, msg.FullTitle);
                                break;

                            case 2:
                                msg.Title = string.Format(local.getString("Message", "Scroll_User_AddContactNotify"), msg.Param);
                                break;

                            case 3:
                                msg.Title = string.Format(local.getString("Message", "Scroll_User_AddContact"), msg.Param);
                                break;
                        }
                        break;

                    case 2:
                        switch (msg.SubType)
                        {
                            case 1:
                                group = db.Group_Info(this._UserInstanceInfo.ZWSUserRecordID, int.Parse(msg.Param));
                                if (group != null)
                                {
                                    msg.Title = string.Format(local.getString("Message", "Scroll_Group_Join"), group.Name);
                                }
                                break;

                            case 2:
                                group = db.Group_Info(this._UserInstanceInfo.ZWSUserRecordID, int.Parse(msg.Param));
                                if (group != null)
                                {
                                    msg.Title = string.Format(local.getString("Message", "Scroll_Group_Quit"), group.Name);
                                }
                                break;

                            case 3:
                                // Param must be "groupID\nfigure" here too. GetMsgProcess only
                                // pushes type 2 subtypes 3 to 6 when the split gives exactly two
                                // parts.
                                strArray = msg.Param.Split(new char[] { '\n' });
                                group = db.Group_Info(this._UserInstanceInfo.ZWSUserRecordID, int.Parse(strArray[0]));
                                if (group != null)
                                {
                                    msg.Title = string.Format(local.getString("Message", "Scroll_Group_MaxMember"), strArray[1], group.Name);
                                }
                                break;

                            case 4:
                                strArray = msg.Param.Split(new char[] { '\n' });
                                group = db.Group_Info(this._UserInstanceInfo.ZWSUserRecordID, int.Parse(strArray[0]));
                                if (group != null)
                                {
                                    msg.Title = string.Format(local.getString("Message", "Scroll_Group_MaxShare"), strArray[1], group.Name);
                                }
                                break;

                            case 5:
                                strArray = msg.Param.Split(new char[] { '\n' });
                                group = db.Group_Info(this._UserInstanceInfo.ZWSUserRecordID, int.Parse(strArray[0]));
                                if (group != null)
                                {
                                    msg.Title = string.Format(local.getString("Message", "Scroll_Group_PageView"), strArray[1], group.Name);
                                }
                                break;

                            case 6:
                                strArray = msg.Param.Split(new char[] { '\n' });
                                group = db.Group_Info(this._UserInstanceInfo.ZWSUserRecordID, int.Parse(strArray[0]));
                                if (group != null)
                                {
                                    msg.Title = string.Format(local.getString("Message", "Scroll_Group_Download"), strArray[1], group.Name);
                                }
                                break;
                        }
                        break;
                }
                // The label shows the finished title, and the icon follows msg.Icon, which
                // GetMsgProcess set to 0, 1, 2 or -1.
                this.pnlLogin.lklbMsgTitle.Text = msg.Title;
                this.pnlLogin.Message_UpdateIcon(msg.Icon);
            }
        }

        private void Message_lklblMsgTitle_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                ZaprMsgPool instance = ZaprMsgPool.getInstance();
                ZaprClientMsg msgScroll = instance.MsgScroll;
                // Reads the pool's current scroll message rather than the label text, so the link
                // always matches the message the pool last scrolled to.
                if (((msgScroll != null) && (msgScroll.Link != null)) && (msgScroll.Link.Length > 0))
                {
                    Uri uri;
                    // Only absolute http or https addresses are handed to the shell, so file paths
                    // or other schemes stored in Link are ignored.
                    if (Uri.TryCreate(msgScroll.Link, UriKind.Absolute, out uri) && ((uri.Scheme == Uri.UriSchemeHttp) || (uri.Scheme == Uri.UriSchemeHttps)))
                    {
                        Process.Start(uri.AbsoluteUri);
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        private void Message_msgPoolNotify(ZaprClientMsg msg)
        {
            Trace.WriteLine("[msgPool_msgPoolNotify]");
            // Null messages are ignored. Otherwise this logs and calls Message_DoNotify, which
            // handles the thread switch.
            if (msg != null)
            {
                Trace.WriteLine("\t" + msg.Title);
                Trace.WriteLine("\t" + msg.Link);
                this.Message_DoNotify(msg);
            }
        }

        private void Message_msgPoolScroll(ZaprClientMsg msg)
        {
            Trace.WriteLine("[msgPool_msgPoolScroll]");
            // Same pattern as the notify handler: null is ignored, and Message_DoScroll moves the
            // work onto the panel's thread.
            if (msg != null)
            {
                Trace.WriteLine("\t" + msg.Title);
                Trace.WriteLine("\t" + msg.Link);
                this.Message_DoScroll(msg);
            }
        }

        /// <summary>
        /// Sends a message model to the service. Failures are only traced, and the caller gets no
        /// indication of them.
        /// </summary>
        private void Message_New(MessageModel msg)
        {
            try
            {
                ZWService service = SingleInstance.GetZWSInstance();
                service.Message_New(msg);
            }
            catch (Exception exception)
            {
                Trace.Write("[Message_New] - Exception");
                Trace.Write("\t" + exception.Message);
            }
        }

        private void Message_pctxMsgIcon_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Creates the pop-up form that Message_DoNotify uses and subscribes the pool and panel
        /// events. The pool is a single instance, so each extra call adds another subscription and
        /// the handlers then run once per call. pnlLogin must already exist.
        /// </summary>
        protected void SetMessageNotify()
        {
            this.msgNotifyForm = new MessageNotifyForm();
            ZaprMsgPool instance = ZaprMsgPool.getInstance();
            instance.msgPoolNotify += new ZaprMsgPool.ZaprMsgPool_EventNotify(this.Message_msgPoolNotify);
            instance.msgPoolScroll += new ZaprMsgPool.ZaprMsgPool_EventScroll(this.Message_msgPoolScroll);
            this.pnlLogin.pctxMsgIcon.Click += new EventHandler(this.Message_pctxMsgIcon_Click);
            this.pnlLogin.lklbMsgTitle.LinkClicked += new LinkLabelLinkClickedEventHandler(this.Message_lklblMsgTitle_LinkClicked);
            // Both Click and DoubleClick on the arrows are bound to the same handler, so each
            // click event the button raises moves the scroll by one message.
            this.pnlLogin.btnMsgPrev.Click += new EventHandler(this.Message_btnMsgPrev_Click);
            this.pnlLogin.btnMsgPrev.DoubleClick += new EventHandler(this.Message_btnMsgPrev_Click);
            this.pnlLogin.btnMsgNext.Click += new EventHandler(this.Message_btnMsgNext_Click);
            this.pnlLogin.btnMsgNext.DoubleClick += new EventHandler(this.Message_btnMsgNext_Click);
        }

        private void tsmniView_Plugin_Click(object sender, EventArgs e)
        {
            // Opens the plugin manager modally with the current user's info and blocks this
            // handler until the dialog closes.
            PluginManagerForm form = new PluginManagerForm(this._UserInstanceInfo);
            form.ShowDialog();
        }
    }
}
