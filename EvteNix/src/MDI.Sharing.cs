/*
 * Drives the main window's file-sharing actions: choosing a share dialog, reporting each share
 * change to the web service and plugins, keeping the share list view current, and a background
 * keep-alive loop that reports statistics and online status. Menu and button handlers post a
 * create-link delegate with BeginInvoke, which shows a one-time warning and then routes to the
 * no-dialog, basic or advanced path according to saved settings. The dialogs raise new, edit and
 * delete events that land in the ShareListView_* handlers, which update the panel, call the web
 * service and notify the plugin host. Once a share completes, a broadcast message titled with the
 * share's title, or its file name when the title is blank, goes to Message_New. The keep-alive
 * threads run only while LoginStatus stays at MainViewed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using System.Diagnostics;
using System.IO;
using Microsoft.Win32;
using XPTable.Models;


using DalveNia;
using static DalveNia.Enums;

using Sylelor.ContentSharing.ZWSAPI;
using Sylelor.ContentSharing.ZWSAPI.SylelorWS;
using Sylelor.ContentSharing.Shell;
using Ralvobex.ContentSharing.XmlDB;
using Sylelor.ContentSharing.Networking;
using Sylelor.ContentSharing.Common;
using Sylelor.ContentSharing.Common.Objects;
using Ralvobex.ContentSharing.Plugin;
using Ralvobex.ContentSharing.Plugin.Param;
using Ralvobex.ContentSharing.PluginHost;
using Sylelor.ContentSharing.PWSLibrary;

using EvteNix.Global;
using EvteNix.Global.Delegates;
using EvteNix.Global.ErrorMessage;

using SolveRen.Global;
using System.Text.RegularExpressions;

using MelroRen.ZaprPanels.LoginForm.SharePanel;
using Ralvobex.ContentSharing.Localization;
using GroupInfo = Ralvobex.ContentSharing.XmlDB.GroupInfo;

namespace EvteNix
{
    public partial class MDI : Form
    {
        //DIY head
        private void SaveDiyHeadThumbnail_old(string filePath)
        {
            if (!String.IsNullOrEmpty(filePath))
            {
                string _file = filePath;

                if (System.IO.File.Exists(_file))
                {
                    ObjectLink link = new ObjectLink();

                    link.Comment = "(null)";
                    link.DisplayName = "(null)";

                    link.FileName = "(null)";

                    link.LocalPath = "(null)";
                    link.DateCreated = DateTime.Now;
                    link.DateModified = DateTime.Now;

                    link.FileHashCode = Library.DiyHeadHashcode;
                    link.SylelorUserName = _UserInstanceInfo.UserName;
                    link.SecurityPassword = string.Empty;

                    link.IsDirection = false;
                    link.Security = ObjectLink.SecurityType.Public;
                    
                    // The hash and user name together identify any existing record for this
                    // picture; the reply decides below whether this is an update or an insert.
                    string strResult = _AppShell.ItemFromHash(link.FileHashCode, link.SylelorUserName);

                    // A reply containing the column separator means a record exists. Only the text
                    // after the last meta separator is split into columns. Field 5 holds the
                    // creation time in ticks and field 10 holds the local database key, so the
                    // reply needs at least 11 columns.
                    if (strResult.IndexOf(Library.ColumnSplitCharacter) > -1)
                    {
                        strResult = strResult.Substring(strResult.LastIndexOf(Library.MetaSplitCharacter) + 1);
                        string[] key = strResult.Split(Library.ColumnSplitCharacter.ToCharArray());
                        //old share
                        link.DBStatus = ObjectLink.DBStatusType.Shared;
                        link.DateModified = DateTime.Now;
                        // Keeps the first creation time instead of now, so updating the picture
                        // does not reset the share's age.
                        link.DateCreated = new DateTime(Convert.ToInt64(key[5]));
                        link.LoalDBKey = Convert.ToInt32(key[10]);
                        link.ThumbnailBytes = ThumbNail.GetThumbNailInstance().GetThumbNailBytes_New(filePath);
                        if (link.ThumbnailBytes != null && link.ThumbnailBytes.Length > 0)
                        {
                            link.FileSize = link.ThumbnailBytes.Length;
                            // ModifyLink runs before SetThumbNail, and both reuse the key read
                            // from the existing record.
                            _AppShell.ModifyLink(link);
                            _AppShell.SetThumbNail(link.LoalDBKey, link.ThumbnailBytes);
                        }
                    }
                    else
                    {
                        //new share
                        link.DBStatus = ObjectLink.DBStatusType.NotShare;
                        link.ThumbnailBytes = ThumbNail.GetThumbNailInstance().GetThumbNailBytes_New(filePath);
                        if (link.ThumbnailBytes != null && link.ThumbnailBytes.Length > 0)
                        {
                            link.FileSize = link.ThumbnailBytes.Length;
                            // AddLinks returns the new local key, which SetThumbNail then needs,
                            // so the two calls must stay in this order.
                            link.LoalDBKey = _AppShell.AddLinks(link);
                            _AppShell.SetThumbNail(link.LoalDBKey, link.ThumbnailBytes);
                        }
                    }
                }
            }
        }

        private void ButtonAddShare_ButtonClicked(object sender, EventArgs e)
        {
            Handler_CreateLink del = new Handler_CreateLink(Delegate_CreateLink);
            // BeginInvoke with two null arguments posts the call to the UI message loop, so the
            // click handler returns at once. The dialog then opens with no preset files and no
            // target node.
            BeginInvoke(del, null, null);
        }

        /// <summary>
        /// Every create-link route shows the sharing warning modally until the user opts out, then
        /// chooses a wizard. Files and target node are passed through unchanged, and -1 selects the
        /// personal group.
        /// </summary>
        private void Delegate_CreateLink(string[] files, ZgNode targetNode)
        {
            if (!_ObjZaprSettings.SavedUser.IsNotShowWarning)
            {
                sharing_warning frmWarning = new sharing_warning();
                frmWarning.StartPosition = FormStartPosition.CenterParent;
                frmWarning.ShowDialog(this);
            }

            if (_ObjZaprSettings.SharingWizard == ZaprSettings.SharingWizardType.Advanced)
            {
                AdvanceShares(-1, files, targetNode);
            }
            else
            {
                BasicShares(-1, files, targetNode);
            }
        }

        /// <summary>
        /// Shows the same opt-out warning, then shares straight away with no wizard, always into
        /// the personal group (-1).
        /// </summary>
        private void Delegate_CreateLink_NoWizard(string[] files, ZgNode targetNode)
        {
            if (!_ObjZaprSettings.SavedUser.IsNotShowWarning)
            {
                sharing_warning frmWarning = new sharing_warning();
                frmWarning.StartPosition = FormStartPosition.CenterParent;
                frmWarning.ShowDialog(this);
            }
            ShareFilesNoWizard(-1, files, targetNode);
        }

        /// <summary>
        /// Entry point that carries a group. Drag-and-drop skips every dialog only when the user
        /// has turned on IsNoDialog. Any other call falls through to the wizard type saved in
        /// settings, as Delegate_CreateLink does.
        /// </summary>
        private void Delegate_CreateLink_Ex(bool isDragDrop, int groupID, string[] arrFiles, ZgNode targetNode)
        {
            if (!_ObjZaprSettings.SavedUser.IsNotShowWarning)
            {
                sharing_warning frmWarning = new sharing_warning();
                frmWarning.StartPosition = FormStartPosition.CenterParent;
                frmWarning.ShowDialog(this);
            }

            if (isDragDrop && _ObjZaprSettings.SavedUser.IsNoDialog)
            {
                ShareFilesNoWizard(groupID, arrFiles, targetNode);
            }
            else
            {
                if (_ObjZaprSettings.SharingWizard == ZaprSettings.SharingWizardType.Advanced)
                {
                    AdvanceShares(groupID, arrFiles, targetNode);
                }
                else
                {
                    BasicShares(groupID, arrFiles, targetNode);
                }
            }
        }

        /// <summary>
        /// Shares without a dialog by creating AddShareNoWizard and calling its XmlDB_ShareItems
        /// directly. Any exception is logged, and no error is shown to the user.
        /// </summary>
        private void ShareFilesNoWizard(int groupID, string[] files, ZgNode targetNode)
        {
            try
            {
                string[] emailIds = null;
                int shareTo = -1;
                // A user node is passed as a single recipient using its NameValue. A group node is
                // passed as shareTo, so ZgID must parse as an integer. Any other node type, or no
                // node, leaves both as "no target".
                if (targetNode != null)
                {
                    if (targetNode.ZgType == NodeType.User)
                    {
                        emailIds = new string[] { targetNode.NameValue };
                    }
                    else if (targetNode.ZgType == NodeType.Group)
                    {
                        shareTo = Convert.ToInt32(targetNode.ZgID);
                    }
                }

                AddShareNoWizard m_shareWizard = new AddShareNoWizard(groupID, files, emailIds, shareTo, 
                    _UserInstanceInfo, true, _MessageController);
                // The new-share event is wired before XmlDB_ShareItems runs, so each item it
                // stores reaches the list view, the web service and the plugins through
                // ShareListView_AddShare.
                m_shareWizard.evtShareListViewNew += new Handler_ShareListView_New(ShareListView_AddShare);
                //Insert link to XmlDB
                m_shareWizard.XmlDB_ShareItems(groupID, files);

                // ShareInfo is non-null only after a share has been made. The message built here
                // announces that share, using message type 1, subtype 1, all languages, and the
                // sender's record ID.
                if (m_shareWizard.ShareInfo != null)
                {
                    MessageModel msg = new MessageModel();
                    msg.MsgType = 1;
                    msg.MsgSubType = 1;
                    msg.MsgLang = "all";
                    msg.MsgParam = _UserInstanceInfo.UserName;
                    msg.SenderID = _UserInstanceInfo.ZWSUserRecordID;
                    if (m_shareWizard.ShareInfo.Title.Trim().Length <= 0)
                    {
                        msg.MsgFullTitle = m_shareWizard.ShareInfo.FileName;
                    }
                    else
                    {
                        msg.MsgFullTitle = m_shareWizard.ShareInfo.Title;
                    }

                    Message_New(msg);
                }

                // The confirmation lists the emails actually sent, and appears only if some were
                // sent and the user has email confirmation turned on.
                if (m_shareWizard.EmailSentString.Length > 0
                    && SingleInstance.GetRalvobexSetting().SavedUser.IsEmailConfirm)
                {                    
                    NotificationConfirmForm frmEmail = new NotificationConfirmForm(m_shareWizard.EmailSentString);
                    frmEmail.ShowDialog();
                    frmEmail.Dispose();
                }
            }
            catch (Exception ex)
            {
                TraceLog.WriteToExceptionLog("ShareFilesNoWizard-Delegate_CreateLink: " + ex.Message);
            }
        }

        #region Plugin

        /// <summary>
        /// Converts a new share into the plugin host's ShareInfo shape. Group -1 means the personal
        /// space, which has an empty group name and the user's space URL. Any other group gets its
        /// group space URL, plus its name when the local XML database knows it, or an empty name
        /// when it does not.
        /// </summary>
        private void PluginEvent_NewShare(ShareItemInfo info)
        {
            ShareInfo shareInfo = new ShareInfo();
            GroupInfo groupInfo = null;

            //GroupName; For personal group: GroupName = "" and GroupUrl = user space url
            if (info.GroupID == -1)
            {
                shareInfo.GroupName = "";
                shareInfo.GroupUrl = Library.GetUserSpaceUrl(_UserInstanceInfo.UserName);
            }
            else
            {
                groupInfo = ZaprXmlDB.GetInstance().Group_Info(_UserInstanceInfo.ZWSUserRecordID, info.GroupID);
                if (groupInfo == null)
                {
                    shareInfo.GroupName = "";
                }
                else
                {
                    shareInfo.GroupName = groupInfo.Name;
                }
                shareInfo.GroupUrl = Library.GetGroupSpaceUrl(info.GroupID);
            }

            shareInfo.UserName = _UserInstanceInfo.UserName;
            shareInfo.UserUrl = Library.GetUserSpaceUrl(shareInfo.UserName);
            shareInfo.Url = info.Url;
            shareInfo.Title = info.Title;
            shareInfo.Description = info.Description;
            // Plugins get security as a word: Secure maps to "Secure", and every other value,
            // Public included, maps to "Public".
            ShareItemSecurity security = info.Security;
            if (security == ShareItemSecurity.Secure)
            {
                shareInfo.Secure = "Secure";
            }
            else
            {
                shareInfo.Secure = "Public";
            }
            shareInfo.Tag = info.Tags;
            // A brand-new share starts with zero page views and downloads.
            shareInfo.PageView = 0;
            shareInfo.Download = 0;

            PluginHost pluginHost = PluginHost.GetInstance();
            pluginHost.OnNewShare(shareInfo);
        }

        /// <summary>
        /// Same mapping as PluginEvent_NewShare, except that the item's current PageView is kept,
        /// so an edit does not reset the count plugins see. Downloads are still reported as 0.
        /// </summary>
        private void PluginEvent_EditShare(ShareItemInfo info)
        {
            ShareInfo shareInfo = new ShareInfo();
            GroupInfo groupInfo = null;

            //GroupName; For personal group: GroupName = "" and GroupUrl = user space url
            if (info.GroupID == -1)
            {
                shareInfo.GroupName = "";
                shareInfo.GroupUrl = Library.GetUserSpaceUrl(_UserInstanceInfo.UserName);
            }
            else
            {
                groupInfo = ZaprXmlDB.GetInstance().Group_Info(_UserInstanceInfo.ZWSUserRecordID, info.GroupID);
                if (groupInfo == null)
                {
                    shareInfo.GroupName = "";
                }
                else
                {
                    shareInfo.GroupName = groupInfo.Name;
                }
                shareInfo.GroupUrl = Library.GetGroupSpaceUrl(info.GroupID);
            }

            shareInfo.UserName = _UserInstanceInfo.UserName;
            shareInfo.UserUrl = Library.GetUserSpaceUrl(shareInfo.UserName);
            shareInfo.Url = info.Url;
            shareInfo.Title = info.Title;
            shareInfo.Description = info.Description;
            ShareItemSecurity security = info.Security;
            if (security == ShareItemSecurity.Secure)
            {
                shareInfo.Secure = "Secure";
            }
            else
            {
                shareInfo.Secure = "Public";
            }
            shareInfo.Tag = info.Tags;
            shareInfo.PageView = info.PageView;
            shareInfo.Download = 0;

            PluginHost pluginHost = PluginHost.GetInstance();
            pluginHost.OnEditShare(shareInfo);
        }

        #endregion

        #region Share ListView

        /// <summary>
        /// Maps a share item to the web service's Shareinfo record, used by the group-share create,
        /// modify and delete calls. Secure becomes 2 and anything else becomes 0. The page-view and
        /// download counters always start at 0 here.
        /// </summary>
        private Shareinfo ShareListView_FillServerInfo(ShareItemInfo info)
        {
            Shareinfo result = new Shareinfo();

            result.GroupID = info.GroupID;
            result.Hash = info.HashCode;
            result.IsDir = info.IsDir;
            result.Title = info.Title;
            result.Description = info.Description;
            if (info.Security == ShareItemSecurity.Secure)
            {
                result.Security = 2;
            }
            else
            {
                result.Security = 0;
            }
            //Start and end TAG with TagDelimiter
            result.Tag = Library.TagDelimiter + info.Tags + Library.TagDelimiter;

            //Optinal Fields
            result.FileNmae = info.FileName;
            result.FileSize = info.FileSize;
            result.FileDateTime = info.FileLastModify;
            result.CreateTime = info.CreateDateTime;
            result.LastModify = info.LastModifyDateTime;
            result.PageView = 0;
            result.DownLoad = 0;

            return result;
        }

        /// <summary>
        /// Adds a row for a share to the share panel. When bNewShare is true it also records the
        /// share on the server and tells plugins. Edits made from the dialogs do not come here;
        /// they go through ShareListView_EditShare.
        /// </summary>
        private void ShareListView_AddShare(ShareItemInfo info, bool bNewShare)
        {
            // The custom head picture is stored as a share under a fixed hash but is never listed
            // or reported as one.
            if (info.HashCode == Library.DiyHeadHashcode)
            {
                return;
            }

            Row row = new Row();
            row.Tag = info;

            //Name
            Cell cell = new Cell(info.FileName);
            if (info.IsDir == true)
            {
                cell.Image = Library.GetImageFromAssembly("MelroRen", "Images_A", "ico_share_folder");
                cell.Data = SharePanel.ShareItemType.TypeFolder;
            }
            else
            {
                cell.Image = Library.GetImageFromAssembly("MelroRen", "Images_A", "ico_share_file");
                cell.Data = SharePanel.ShareItemType.TypeFile;
            }
            row.Cells.Add(cell);

            //Date
            cell = new Cell(info.LastModifyDateTime.ToString("yyyy-MM-dd"));
            cell.Data = info.LastModifyDateTime;
            row.Cells.Add(cell);

            //Only add security for the personal group
            if (info.GroupID == -1)
            {
                if (info.Security == ShareItemSecurity.Secure)
                {
                    System.Drawing.Image image = Library.GetImageFromAssembly("MelroRen", "Images_A", "ico_share_lock");
                    cell = new Cell("", image);
                    cell.Data = SharePanel.ShareItemSecure.Secure;
                }
                else
                {
                    cell = new Cell("");
                    cell.Data = SharePanel.ShareItemSecure.Public;
                }
                row.Cells.Add(cell);
            }

            pnlLogin.pnlShareInfo.AddShare(info.GroupID, row);

            if(bNewShare)
            {
                ZWService service = SingleInstance.GetZWSInstance();
                // A SaveUserItems failure is ignored, so the plugin notice and the group-share
                // call still go ahead.
                try
                {
                    service.SaveUserItems(info.HashCode, info.Title, info.IsDir ? 1 : 0, info.Description, info.FileName);

                }
                
                catch (Exception)
                {

                }

                PluginEvent_NewShare(info);

                // Ignore (Insert Group Share to Server DB) of group "GroupID == -1" is Personal group
                if (info.GroupID != -1)
                {
                    UserPCShareinfo userShareinfo = new UserPCShareinfo();
                    userShareinfo.UserID = _UserInstanceInfo.ZWSUserRecordID;
                    userShareinfo.DeviceID = _UserInstanceInfo.DeviceID;
                    userShareinfo.UserPCKey = Library.getPCKey(_UserInstanceInfo.UserName, userShareinfo.DeviceID);
                    userShareinfo.UpdateTime = System.DateTime.Now;
                    List<Shareinfo> list = new List<Shareinfo>();
                    list.Add(ShareListView_FillServerInfo(info));
                    userShareinfo.ShareInfos = list.ToArray();

                    service.GroupShare_New(userShareinfo);
                }
            }
        }
        
        /// <summary>
        /// Pushes an edited share to the server and plugins the same way a new share is pushed,
        /// except that GroupShare_Modify is used. No row is touched here.
        /// </summary>
        private void ShareListView_EditShare(ShareItemInfo info)
        {
            ZWService service = SingleInstance.GetZWSInstance();
            try
            {
                service.SaveUserItems(info.HashCode, info.Title, info.IsDir ? 1 : 0, info.Description, info.FileName);
            }
            catch (Exception)
            {

            }

            PluginEvent_EditShare(info);

            // Ignore (Insert Group Share to Server DB) of group "GroupID == -1" is Personal group
            if (info.GroupID != -1)
            {
                UserPCShareinfo userShareinfo = new UserPCShareinfo();
                userShareinfo.UserID = _UserInstanceInfo.ZWSUserRecordID;
                userShareinfo.DeviceID = _UserInstanceInfo.DeviceID;
                userShareinfo.UserPCKey = Library.getPCKey(_UserInstanceInfo.UserName, userShareinfo.DeviceID);
                userShareinfo.UpdateTime = System.DateTime.Now;
                List<Shareinfo> list = new List<Shareinfo>();
                list.Add(ShareListView_FillServerInfo(info));
                userShareinfo.ShareInfos = list.ToArray();

                service.GroupShare_Modify(userShareinfo);
            }
        }


        /// <summary>
        /// Removes a share from the server record and from plugins. For group shares it sends a
        /// one-item delete batch built from the same fields used when the share was added. Removing
        /// the row from the panel is not done here.
        /// </summary>
        private void ShareListView_DelShare(ShareItemInfo info)
        {
            ZWService service = SingleInstance.GetZWSInstance();
            try
            {
                service.DeleteUserItems(info.HashCode);
            }
            catch (Exception)
            {

            }

            // PluginEvent_DelShare runs even when DeleteUserItems has failed, because that failure
            // is swallowed.
            PluginEvent_DelShare(info);

            // Ignore (Delete Group Share to Server DB) of group "GroupID == -1" is Personal group
            if (info.GroupID != -1)
            {
                UserPCShareinfo userShareinfo = new UserPCShareinfo();
                userShareinfo.UserID = _UserInstanceInfo.ZWSUserRecordID;
                userShareinfo.DeviceID = _UserInstanceInfo.DeviceID;
                userShareinfo.UserPCKey = Library.getPCKey(_UserInstanceInfo.UserName, userShareinfo.DeviceID);
                userShareinfo.UpdateTime = System.DateTime.Now;
                List<Shareinfo> list = new List<Shareinfo>();
                list.Add(ShareListView_FillServerInfo(info));
                userShareinfo.ShareInfos = list.ToArray();

                service.GroupShare_Delete(userShareinfo);
            }
        }
        #endregion

        /// <summary>
        /// Replaces the shared _MessageController with a new ErrorMessage bound to this form. Later
        /// no-wizard shares, which take _MessageController as a constructor argument, will receive
        /// this new instance.
        /// </summary>
        private void m_shareWizard__MessageController(object sender)
        {
            _MessageController = new ErrorMessage(this);
        }
        
        /// <summary>
        /// Runs the advanced share dialog modally with new, edit and delete all wired to the
        /// list-view handlers. If the dialog returns Abort, the saved choice switches to the basic
        /// wizard and the same files are re-shared through BasicShares. The share data is rebound
        /// afterwards whichever way the dialog closes.
        /// </summary>
        private void AdvanceShares(int groupID, string[] files, DalveNia.ZgNode targetNode)
        {
            try
            {
                string[] emailIds = null;
                int shareTo = -1;
                if (targetNode != null)
                {
                    if (targetNode.ZgType == DalveNia.Enums.NodeType.User)
                    {
                        // The node's ZgID is looked up as an email in the client table, and the
                        // matching row's UserName becomes the recipient. If no row matches, the
                        // lookup yields no row, the exception handler below catches the failure,
                        // and no dialog opens.
                        XMLSchema.DsSylelor.ZgClientTableRow zc = ZaprDataSet.DsSylelor1.ZgClientTable.FindByUserEmail(targetNode.ZgID);
                        emailIds = new string[] { zc.UserName };
                    }
                    else if (targetNode.ZgType == DalveNia.Enums.NodeType.Group)
                    {
                        shareTo = Convert.ToInt32(targetNode.ZgID);
                    }
                }

                AddShareAdvanceForm m_shareWizard = new AddShareAdvanceForm(groupID, files, emailIds, shareTo, _UserInstanceInfo, false);
                m_shareWizard.evtShareListViewNew += new Handler_ShareListView_New(ShareListView_AddShare);
                m_shareWizard.evtShareListViewEdit += new Handler_ShareListView_Edit(ShareListView_EditShare);
                m_shareWizard.evtShareListViewDel += new Handler_ShareListView_Del(ShareListView_DelShare);
                System.Windows.Forms.DialogResult rs = m_shareWizard.ShowDialog(this);
                if (rs == DialogResult.OK)
                {
                    if (m_shareWizard.EmailSentString.Length > 0)
                    {
                        if (SingleInstance.GetRalvobexSetting().SavedUser.IsEmailConfirm)
                        {
                            NotificationConfirmForm frmEmail = new NotificationConfirmForm(m_shareWizard.EmailSentString);
                            frmEmail.ShowDialog();
                            frmEmail.Dispose();
                        }
                        else
                        {
                            m_shareWizard.Dispose();
                        }
                    }
                }
                else if (rs == DialogResult.Abort)
                {
                    // The switch to the basic wizard is written to settings at once, so later
                    // shares also use the basic wizard until the user changes it.
                    _ObjZaprSettings.SavedUser.IsUseWizard = true;
                    _ObjZaprSettings.SharingWizard = ZaprSettings.SharingWizardType.Basic;
                    _ObjZaprSettings.Serialize();

                    BasicShares(groupID, files, targetNode);
                }

                // The broadcast message is sent whenever the dialog produced a share, even if it
                // closed with something other than OK.
                if (m_shareWizard.ShareInfo != null)
                {
                    MessageModel msg = new MessageModel();
                    msg.MsgType = 1;
                    msg.MsgSubType = 1;
                    msg.MsgLang = "all";
                    msg.MsgParam = _UserInstanceInfo.UserName;
                    msg.SenderID = _UserInstanceInfo.ZWSUserRecordID;
                    if (m_shareWizard.ShareInfo.Title.Trim().Length <= 0)
                    {
                        msg.MsgFullTitle = m_shareWizard.ShareInfo.FileName;
                    }
                    else
                    {
                        msg.MsgFullTitle = m_shareWizard.ShareInfo.Title;
                    }

                    Message_New(msg);
                }
                m_shareWizard.Dispose();

                // Rebinds the share view after the dialog closes, because edits and deletes made
                // in the advanced dialog change the stored shares.
                BindingShareData();
            }
            catch (Exception ex)
            {
                TraceLog.WriteToExceptionLog("SylelorLiteForm-Delegate_CreateLink: " + ex.Message);
            }
        }
        
        /// <summary>
        /// Runs the basic share dialog and loops on its result. OK or any unknown result ends the
        /// loop. Retry resets the dialog's XML data and shows it again. Abort switches permanently
        /// to the advanced wizard and continues there.
        /// </summary>
        private void BasicShares(int groupID, string[] files, DalveNia.ZgNode targetNode)
        {
            try
            {
                string[] emailIds = null;
                int shareTo = -1;
                if (targetNode != null)
                {
                    if(targetNode.ZgType == NodeType.User)
                    {
                        XMLSchema.DsSylelor.ZgClientTableRow zc = ZaprDataSet.DsSylelor1.ZgClientTable.FindByUserEmail(targetNode.ZgID);
                        emailIds = new string[] { zc.UserName };
                    }
                    else if (targetNode.ZgType == DalveNia.Enums.NodeType.Group)
                    {
                        shareTo = Convert.ToInt32(targetNode.ZgID);
                    }
                }

                AddShareBasicForm m_shareWizard = new AddShareBasicForm(groupID, files, emailIds, shareTo, _UserInstanceInfo);
                m_shareWizard.evtShareListViewNew += new Handler_ShareListView_New(ShareListView_AddShare);

                // ShowDialog runs once before the loop because only Retry shows the dialog again.
                // For example, the sequence Retry, Retry, OK shows the dialog three times.
                DialogResult rs = m_shareWizard.ShowDialog(this);
                while (true)
                {
                    if (rs == DialogResult.OK)
                    {
                        break;
                    }
                    else if (rs == DialogResult.Abort)
                    {
                        string[] _temp = null;

                        _ObjZaprSettings.SavedUser.IsUseWizard = false;
                        _ObjZaprSettings.SharingWizard = ZaprSettings.SharingWizardType.Advanced;
                        _ObjZaprSettings.Serialize();
                        // Only the path the basic dialog already picked is carried over to the
                        // advanced wizard. If no path was picked, the advanced wizard starts with
                        // no files.
                        if (m_shareWizard.LinkInfo != null && m_shareWizard.LinkInfo.LocalPath != null && m_shareWizard.LinkInfo.LocalPath.Length > 0)
                        {
                            _temp = new string[] { m_shareWizard.LinkInfo.LocalPath };
                        }

                        AdvanceShares(groupID, _temp, targetNode);
                        break;
                    }
                    else if (rs == DialogResult.Retry)
                    {
                        m_shareWizard.XmlDB_Resetart();
                        rs = m_shareWizard.ShowDialog(this);
                    }
                    else
                    {
                        break;
                    }
                }

                // If a share happened before an Abort, both this method and AdvanceShares may
                // announce a share.
                if (m_shareWizard.ShareInfo != null)
                {
                    MessageModel msg = new MessageModel();
                    msg.MsgType = 1;
                    msg.MsgSubType = 1;
                    msg.MsgLang = "all";
                    msg.MsgParam = _UserInstanceInfo.UserName;
                    msg.SenderID = _UserInstanceInfo.ZWSUserRecordID;
                    if (m_shareWizard.ShareInfo.Title.Trim().Length <= 0)
                    {
                        msg.MsgFullTitle = m_shareWizard.ShareInfo.FileName;
                    }
                    else
                    {
                        msg.MsgFullTitle = m_shareWizard.ShareInfo.Title;
                    }

                    Message_New(msg);
                }

                m_shareWizard.Dispose();
            }
            catch (Exception ex)
            {
                TraceLog.WriteToExceptionLog("SylelorLiteForm-BasicShares: " + ex.Message);
            }
        }

        private void mniGroupShareFile_Click(object sender, EventArgs e)
        {
            Handler_CreateLink del = new Handler_CreateLink(Delegate_CreateLink);
            // Same route as the add-share button, but the currently selected node becomes the
            // share target, so a user or group node fills in the recipient.
            BeginInvoke(del, null, _CurrentNode);
        }

        /// <summary>
        /// Starts two background threads, one for the web-service keep-alive and one for contacts.
        /// Marking them as background lets the process exit while they are still running.
        /// lastKeepAliveTime is stamped after the first thread starts.
        /// </summary>
        private void StartZWSKeepAliveThread()
        {
            thread_ZWSkeepAlive = new Thread(new ThreadStart(SendKeepAliveMsgToZWS));
            thread_ZWSkeepAlive.IsBackground = true;
            thread_ZWSkeepAlive.Start();
            lastKeepAliveTime = System.DateTime.Now;

            thread_ContactkeepAlive = new Thread(new ThreadStart(Contact_KeepLive));
            thread_ContactkeepAlive.IsBackground = true;
            thread_ContactkeepAlive.Start();
        }

        /// <summary>
        /// Loops while the main view is logged in. Each pass waits REFRESH_PERIOD, reports recent
        /// page-view and download statistics with the last message time, starts the message thread
        /// when the server has messages waiting, saves the XML database, and updates the tray and
        /// status bar.
        /// </summary>
        private void SendKeepAliveMsgToZWS()
        {
            bool IsAlive = false;
            string pcKey = Library.getPCKey(_UserInstanceInfo.UserName, _ObjZaprSettings.DeviceID);
            int iCount = 0;
            while (LoginStatus == SolveRen.Global.Enums.LoginPanelStatus.MainViewed)
            {
                // The sleep comes before the first request, so the first report is sent one period
                // after the thread starts, not right away.
                Thread.Sleep(REFRESH_PERIOD);
                try
                {
                    ZaprRuntimeInfo zaprRT = ZaprRuntimeInfo.GetInstance();
                    long pageview = zaprRT.stat.RecentPageView;
                    long download = zaprRT.stat.RecentDownload;                    
                    List<HashStatInfo> _hash = new List<HashStatInfo>();
                    // Per-hash counters are copied into the service type and then cleared with
                    // resetCount. Each report therefore covers only the time since the previous
                    // report.
                    foreach (ZaprHashStatInfo _t in zaprRT.stat.HashInfo)
                    {
                        HashStatInfo _t1 = new HashStatInfo();
                        _t1.GroupID = _t.GroupID;
                        _t1.Hash = _t.HashCode;
                        _t1.PageView = _t.PageView;
                        _t1.Download = _t.Download;
                        _hash.Add(_t1);
                    }
                    zaprRT.stat.resetCount();

                    ZaprMsgPool zpool = ZaprMsgPool.getInstance();
                    ZWService service = SingleInstance.GetZWSInstance();
                    KeepAliveInfo _keepAliveInfo = new KeepAliveInfo();
                    _keepAliveInfo.UserID = _UserInstanceInfo.ZWSUserRecordID;
                    _keepAliveInfo.DeviceID = _ObjZaprSettings.DeviceID;
                    _keepAliveInfo.PCKey = pcKey;
                    _keepAliveInfo.PageView = pageview;
                    _keepAliveInfo.Download = download;
                    _keepAliveInfo.Lang = local.getCurrentLanguage().ToLower();
                    _keepAliveInfo.HashInfo = _hash.ToArray();
                    // Start tells the server the time of the last message already in the pool, so
                    // it can count only newer messages.
                    _keepAliveInfo.Start = zpool.MsgLastDateTime;

                    KeepAliveModel keepAlive = service.KeepAliveUserSessionEx(_keepAliveInfo);
                    IsAlive = keepAlive.IsAlive;
                    Trace.WriteLine("[SendKeepAliveMsgToZWS] - Message Count = " + keepAlive.MsgCount);
                    if (keepAlive.MsgCount > 0)
                    {
                        StartMsgThread();
                    }

                    // iCount counts consecutive alive replies. After 100 it wraps back to 2, so it
                    // never overflows and stays above 1. Any failure or not-alive reply sets it to
                    // 0.
                    if (IsAlive)
                    {
                        iCount = iCount > 100 ? 2 : iCount + 1;
                    }
                    else
                    {
                        iCount = 0;
                    }
                    ZaprXmlDB.GetInstance().Serialize();
                }
                catch (Exception)
                {
                    iCount = 0;
                    IsAlive = false;
                }
                finally
                {
                    // Offline is shown at once on any failure, but online appears only from the
                    // second alive reply in a row. The sequence alive, alive gives iCount 1 then
                    // 2, and online shows on the second. Until then the previous display stays.
                    if (!IsAlive)
                    {
                        // These UI updates are made from the keep-alive thread. They run on every
                        // pass, including passes after an exception.
                        ChangeSystemTray(false);
                        ChangeStatusBar(local.getString("Form", "Main_Status_ToolTip_Offline"));
                    }
                    else
                    {
                        if (iCount > 1)
                        {
                            ChangeSystemTray(true);
                            ChangeStatusBar(local.getString("Form", "Main_Status_ToolTip_Online"));
                        }
                    }
                }
            }
        }

        private void viewSettingToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The settings dialog is shown modally with no owner and is not disposed here.
            ZaprSettingForm settingForm = new ZaprSettingForm();
            settingForm.ShowDialog();
        }

        private void tsmniFile_Minimise_Click(object sender, EventArgs e)
        {
            this.WindowState = FormWindowState.Minimized;
        }

        private void tsmniHelp_Help_Click(object sender, EventArgs e)
        {
            // The help page URL is the stored domain followed directly by the relative page path,
            // so the stored domain value must end with a slash.
            string domain = _AppShell.GetPropertyValue(Library.DomainURL);
            string pageurl = domain + "help/index.aspx";
            GoToPage(pageurl);
        }

        /// <summary>
        /// Opens the URL with the shell's default handler. A failure is only written to the
        /// exception log, together with the URL.
        /// </summary>
        private void GoToPage(string pageurl)
        {
            try
            {
                Process.Start(pageurl);
            }
            catch (Exception ex)
            {
                TraceLog.WriteToExceptionLog("Zapr-MDI-GoToPage: " + pageurl + " : " + ex.Message);
            }
        }

        private void tsmniHelp_FAQ_Click(object sender, EventArgs e)
        {
            // The FAQ address comes from the localization table, so it can differ by language.
            string pageurl = local.getString("Form", "Help_Link_Default");
            GoToPage(pageurl);
        }

        private void tsmniHelp_Feedback_Click(object sender, EventArgs e)
        {
            // The feedback target is also a localized string, passed to the shell as it is, so an
            // email-style link opens the default mail handler.
            string pageurl = local.getString("Url", "Email");
            GoToPage(pageurl);
        }

        private void tsmniHelp_About_Click(object sender, EventArgs e)
        {
            // The About dialog is owned by this form and disposed as soon as it closes.
            AboutForm aboutForm = new AboutForm();
            aboutForm.ShowDialog(this);
            aboutForm.Dispose();
        }
    }
}
