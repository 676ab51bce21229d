namespace EvteNix
{
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.IO;
    using System.Net.Sockets;
    using System.Text;
    using System.Threading;
    using System.Windows.Forms;
    using EvteNix.Global;
    using Sylelor.ContentSharing.Common;
    using Sylelor.ContentSharing.Common.Objects;
    using Sylelor.ContentSharing.Shell;
    using Sylelor.ContentSharing.ZWSAPI.SylelorWS;
    using MelroRen.RalvobexPanels;
    using RalvobexListViewItem = MelroRen.RalvobexPanels.LinkManageForm.RalvobexListViewItem;
    using XPTable.Models;
    using Ralvobex.ContentSharing.XmlDB;
    using Ralvobex.ContentSharing.Localization;
    using Ralvobex.ContentSharing.Plugin;
    using System.Diagnostics;
    using System.Collections.Generic;


    public partial class MDI : Form
    {
        #region Delegate



        #endregion

        #region AP Client

        private void PluginEvent_RemovePlugin(Ralvobex.ContentSharing.XmlDB.PluginInfo info)
        {
            Ralvobex.ContentSharing.Plugin.Param.PluginInfo pluginInfo = new Ralvobex.ContentSharing.Plugin.Param.PluginInfo();
            pluginInfo.Name = info.Name;
            pluginInfo.Version = info.Version;
            pluginInfo.Author = info.Author;
            pluginInfo.Description = info.Description;
            pluginInfo.Url = info.Url;

            Ralvobex.ContentSharing.PluginHost.PluginHost host = Ralvobex.ContentSharing.PluginHost.PluginHost.GetInstance();
            host.OnRemovePlugin(pluginInfo);
        }

        private void BindingRalvobexPlugin()
        {
            Ralvobex.ContentSharing.XmlDB.ZaprXmlDB zapDb = Ralvobex.ContentSharing.XmlDB.ZaprXmlDB.GetInstance();
            Ralvobex.ContentSharing.XmlDB.PluginInfo[] plugins_db = zapDb.Plugin_List(_UserInstanceInfo.ZWSUserRecordID);

            //檢查現有插在和資料庫一致
            Ralvobex.ContentSharing.PluginHost.PluginHost pluginHost = Ralvobex.ContentSharing.PluginHost.PluginHost.GetInstance();
            foreach (Ralvobex.ContentSharing.XmlDB.PluginInfo cur in plugins_db)
            {
                if (!pluginHost.IsPluginFileExist(cur.FileName))
                {
                    PluginEvent_RemovePlugin(cur);
                    zapDb.Plugin_Remove(cur);
                }
            }

            //將插件讀取並且掛入資料庫
            Ralvobex.ContentSharing.PluginHost.RalvobexPlugin[] plugins = pluginHost.GetPluginList();
            foreach (Ralvobex.ContentSharing.PluginHost.RalvobexPlugin p in plugins)
            {
                Ralvobex.ContentSharing.XmlDB.PluginInfo pi = new Ralvobex.ContentSharing.XmlDB.PluginInfo();
                pi.FileName = p.FileName;
                pi.UserID = _UserInstanceInfo.ZWSUserRecordID;

                //沒有安裝過的插件
                if (zapDb.Plugin_IsInstalled(pi) == null)
                {
                    pi.Name = p.Plugin.Name;
                    pi.Author = p.Plugin.Author;
                    pi.Version = p.Plugin.Version;
                    pi.Description = p.Plugin.Description;
                    pi.Enable = true;
                    pi.Config = "";
                    pi.InstallDateTime = System.DateTime.Now;

                    zapDb.Plugin_New(pi);
                    PluginEvent_InstallPlugin(pi);
                }
                else
                {
                    pi = zapDb.Plugin_Info(p.FileName, _UserInstanceInfo.ZWSUserRecordID);

                    //有改變的話

                    string url = "";
                    if (p.Signature != null)
                    {
                        if (p.Signature.KeyType == SignatureKeyType.Ralvobex
                    || p.Signature.KeyType == SignatureKeyType.Certification)
                        {
                            url = p.Signature.HomePage;
                        }
                    }

                    if (pi.Name != p.Plugin.Name ||
                        pi.Author != p.Plugin.Author ||
                        pi.Version != p.Plugin.Version ||
                        pi.Description != p.Plugin.Description ||
                        pi.Url != url)
                    {
                        Ralvobex.ContentSharing.XmlDB.PluginInfo new_pi = new Ralvobex.ContentSharing.XmlDB.PluginInfo();
                        new_pi.Name = p.Plugin.Name;
                        new_pi.Author = p.Plugin.Author;
                        new_pi.Version = p.Plugin.Version;
                        new_pi.Description = p.Plugin.Description;
                        new_pi.Url = url;

                        //有升級

                        PluginEvent_PluginChange(new_pi, pi);
                    }
                }

                //Update Status
                p.Enable = pi.Enable;

                if (p.Configable != null)
                {
                    Ralvobex.ContentSharing.PluginHost.RalvobexPluginConfig config = new Ralvobex.ContentSharing.PluginHost.RalvobexPluginConfig();
                    config.Deserialize(pi.Config);
                    p.Configable.Load(config);
                }
            }
        }

        #endregion


        #region Group List

        /// <summary>
        /// 綁定加入的群組
        /// </summary>
        private void BindingRalvobexGroup()
        {
            #region Thread safe call for Windows Forms
            if (pnlLogin.InvokeRequired == true)
            {

                Handler_BindingRalvobexGroup obj = new Handler_BindingRalvobexGroup(BindingRalvobexGroup);
                pnlLogin.Invoke(obj);

                return;
            }
            #endregion
            try
            {

                //清除
                pnlLogin.pnlShareInfo.ClearGroup();
                pnlLogin.pnlShareInfo.SortGroup(-1, _ObjZaprSettings.SavedUser.iShareListSortColumn, _ObjZaprSettings.SavedUser.ShareListSortOrder);


                ZWService ws = global::EvteNix.Global.SingleInstance.GetZWSInstance();
                GroupMember[] groups = ws.GetJoinedGroup(_UserInstanceInfo.ZWSUserRecordID);

                Ralvobex.ContentSharing.XmlDB.ZaprXmlDB zapDb = Ralvobex.ContentSharing.XmlDB.ZaprXmlDB.GetInstance();

#if DEBUG
                System.Diagnostics.Trace.WriteLine("[Group Info]");
#endif

                foreach (GroupMember g in groups)
                {
                    Ralvobex.ContentSharing.XmlDB.GroupInfo groupInfo = new Ralvobex.ContentSharing.XmlDB.GroupInfo();

                    groupInfo.UserID = _UserInstanceInfo.ZWSUserRecordID;
                    groupInfo.GroupID = g.GroupID;
                    groupInfo.Lang = g.GroupLang;
                    groupInfo.Name = g.GroupName;
                    groupInfo.Description = g.GroupDesc;
                    groupInfo.JoinDateTime = g.JoinDateTime;
                    groupInfo.Icon = g.GroupIcon;
                    groupInfo.IconSet = g.GroupIconSet;
                    groupInfo.ShareCount = g.MemberCount;
                    groupInfo.PageView = g.MemberPageView;
                    groupInfo.Download = g.MemberDownLoad;

                    if (zapDb.Group_IsJoined(groupInfo) == null)
                    {
                        zapDb.Group_Join(groupInfo);

#if DEBUG
                        System.Diagnostics.Trace.WriteLine("\tNew Group : " + groupInfo.Name);
#endif

                    }
                    else
                    {
                        groupInfo = zapDb.Group_Info(_UserInstanceInfo.ZWSUserRecordID, g.GroupID);
                    }

                    pnlLogin.pnlShareInfo.AddGroupPanel(groupInfo.GroupID, groupInfo.Name);
                    pnlLogin.pnlShareInfo.SortGroup(groupInfo.GroupID, groupInfo.SortColumn, groupInfo.SortOrder);
                }

                //移除群組
                Ralvobex.ContentSharing.XmlDB.GroupInfo[] grps = zapDb.Group_List(_UserInstanceInfo.ZWSUserRecordID);
                foreach (Ralvobex.ContentSharing.XmlDB.GroupInfo groupInfo in grps)
                {
                    if (groupInfo.GroupID != -1)
                    {
                        if (pnlLogin.pnlShareInfo.HasGroupPanel(groupInfo.GroupID) == false)
                        {
                            //移除
                            zapDb.Group_Quit(groupInfo);
                        }
                    }
                }
            }
            catch (Exception) { }
        }

        #endregion

        #region ShareInfo

        /// <summary>
        /// Bind Data to the View - Legacy
        /// </summary>
        protected void BindingShareData_Old()
        {

            #region Thread safe call for Windows Forms
            if (this.InvokeRequired == false)
            {
                try
                {

                    pnlLogin.DisableButtons();
                    pnlLogin.ListViewShares.BeginUpdate();
                    // Clear all items
                    pnlLogin.ListViewShares.Items.Clear();
                    // Do not sorted because its sort function sorts strings only
                    pnlLogin.ListViewShares.ListViewItemSorter = null;

                    // Get all items with metadata
                    string itemList = _AppShell.GetItemList(_UserInstanceInfo.UserName, 0, 1);
                    if (itemList != null && itemList.Length > 0)
                    {
                        int a = itemList.LastIndexOf(Library.MetaSplitCharacter);
                        // List only contain metadata. No items.
                        if (a != -1)
                        {
                            // Only retrieve items not metadata.
                            itemList = itemList.Substring(a + 1);
                            if (itemList.Length > 0)
                            {
                                // Split items into records
                                string[] itemLines = itemList.Split(Library.RecordSplitCharacter.ToCharArray());

                                foreach (string line in itemLines)
                                {
                                    // Split item record into columns
                                    string[] itemColumns = line.Split(Library.ColumnSplitCharacter.ToCharArray());

                                    string physicalPath = itemColumns[3];
                                    try
                                    {
                                        // if file path string is not encrypted, go to catch block
                                        physicalPath = Library.Decrypt(physicalPath);

                                        // update path string back
                                        itemColumns[3] = physicalPath;
                                    }
                                    catch (Exception) { }

                                    // Remove reported broken item from database
                                    if (!Directory.Exists(physicalPath) && !File.Exists(physicalPath))
                                    {
                                        // guard against deleting default item
                                        if (!Library.DiyHeadHashcode.Equals(itemColumns[4]))
                                        {
                                            _AppShell.DeleteItem(Convert.ToInt32(itemColumns[0]));
                                            // Delete the item on the server as well, so that
                                            // the local records and the server stay consistent.
                                            Global.SingleInstance.GetZWSInstance().DeleteUserItems(itemColumns[4]);
                                        }
                                    }
                                    else
                                    {
                                        string itemName = itemColumns[3];
                                        if (itemName.Length > itemName.LastIndexOf("\\") + 1)
                                            itemName = itemName.Substring(itemName.LastIndexOf("\\") + 1);
                                        RalvobexListViewItem item = new RalvobexListViewItem(itemName);
                                        switch (itemColumns[2])
                                        {
                                            case "0":
                                                item.Secure = 0;
                                                break;
                                            case "1":
                                                item.Secure = 1;
                                                break;
                                            case "2":
                                                item.Secure = 2;
                                                break;
                                            default:
                                                item.Secure = 2;
                                                break;
                                        }

                                        // Decrypt back
                                        string Title = "";
                                        if (itemColumns[5] != "(null)")
                                        {
                                            try
                                            {
                                                // if Title string is not encrypted, go to catch block
                                                Title = Library.Decrypt(itemColumns[5]);
                                            }
                                            catch (Exception) { }
                                        }

                                        DateTime dateCreated = new DateTime(Convert.ToInt64(itemColumns[8]));

                                        string Summary = "";
                                        if (itemColumns[11] != "(null)")
                                        {
                                            try
                                            {
                                                // if Summary string is not encrypted, go to catch block
                                                Summary = Library.Decrypt(itemColumns[11]);
                                            }
                                            catch (Exception) { }
                                        }
                                        string pwd = "";
                                        // password will be displayed only in the case of Secure == 2
                                        if (item.Secure == 2)
                                        {
                                            if (itemColumns[14] != "(null)")
                                            {
                                                pwd = itemColumns[14];
                                            }
                                        }

                                        decimal DiskSize = Convert.ToDecimal(itemColumns[10]);

                                        item.ItemID = Convert.ToInt32(itemColumns[0]);
                                        item.LocalPath = itemColumns[3];
                                        item.HashCode = itemColumns[4];
                                        item.IsDir = Directory.Exists(item.LocalPath);
                                        item.LastModify = dateCreated;

                                        // Set icon index
                                        if (item.IsDir)
                                        {
                                            item.ImageIndex = 0;
                                        }
                                        else
                                        {
                                            item.ImageIndex = 1;
                                        }

                                        item.SubItems.Add(string.Format("{0:yyyy}-{0:MM}-{0:dd}", dateCreated));
                                        // rank field that is not displayed column
                                        item.SubItems.Add("");

                                        if (item.Secure == 2)
                                        {
                                            // the root icon indicating encryption
                                            item.SubItems[2].Tag = 2; // Level can be 1 or 2, now enforce 2.
                                        }
                                        else
                                        {
                                            // restore back to non-encrypted
                                            item.SubItems[2].Tag = -1;
                                        }

                                        // tool 
                                        item.ToolTipText = "";
                                        // title
                                        if (Title.Trim().Length > 0)
                                        {
                                            item.ToolTipText += string.Format(local.getString("Form", "PanelLinkMgr_ListView_Tooltip_Title"), Title) + Environment.NewLine;
                                        }

                                        // description
                                        if (Summary.Trim().Length > 0)
                                        {
                                            item.ToolTipText += string.Format(local.getString("Form", "PanelLinkMgr_ListView_Tooltip_Desc"), Summary) + Environment.NewLine;
                                        }
                                        // path
                                        item.ToolTipText += string.Format(local.getString("Form", "PanelLinkMgr_ListView_Tooltip_Path"), physicalPath);

                                        // size
                                        if (!item.IsDir)
                                        {
                                            item.ToolTipText += Environment.NewLine + string.Format(local.getString("Form", "PanelLinkMgr_ListView_Tooltip_Size"), (DiskSize < 1024) ? "< 1 KB" : Library.GetFileSizeStr(Convert.ToInt32(itemColumns[10])));
                                        }
                                        if (item.Secure == 2)
                                        {
                                            item.ToolTipText += Environment.NewLine + string.Format(local.getString("Form", "PanelLinkMgr_ListView_Tooltip_Password"), pwd);
                                        }

                                        // insert item into listview
                                        pnlLogin.ListViewShares.Items.Add(item);
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    TraceLog.WriteToExceptionLog("LinkManageForm-BindData(): " + ex.Message);
                }
                finally
                {
                    // Sort it after binding.
                    pnlLogin.ListViewShares.Sort(-1);
                    // Update does not be called in ListView.EndUpdate() method
                    // It Must be called in order to display all items(It is very important )
                    pnlLogin.ListViewShares.EndUpdate();
                }
            }
            else
            {
                //-- 6/8/2010 5:59:43 PM 
                //-- resolve lable update but button not 
                //-- http://msdn.microsoft.com/en-us/library/aa446536(VS.80).aspx

                Handler_BindingShareData d = new Handler_BindingShareData(this.BindingShareData);
                this.BeginInvoke(d);
            }
            #endregion
            
        }

        protected void BindingShareData()
        {

            #region Thread safe call for Windows Forms
            if (pnlLogin.InvokeRequired == true)
            {
                Handler_BindingShareData obj = new Handler_BindingShareData(BindingShareData);
                pnlLogin.Invoke(obj);
                return;
            }
            #endregion

            try
            {
                // do refreshing...

                //清除
                pnlLogin.pnlShareInfo.ClearAllShare();


                Ralvobex.ContentSharing.XmlDB.ZaprXmlDB zapDb = Ralvobex.ContentSharing.XmlDB.ZaprXmlDB.GetInstance();
                Ralvobex.ContentSharing.XmlDB.ShareItemInfo[] shares = zapDb.ShareItem_ListAll(_UserInstanceInfo.ZWSUserRecordID);

                if (shares != null && shares.Length > 0)
                {
                    foreach (Ralvobex.ContentSharing.XmlDB.ShareItemInfo shareItem in shares)
                    {
                        // Check to see if file or directory exists.
                        if ((shareItem.IsDir && !Directory.Exists(shareItem.LocalPath)) ||
                           (!shareItem.IsDir && !File.Exists(shareItem.LocalPath)))
                        {
                            zapDb.ShareItem_Remove(shareItem);
#if DEBUG
                            System.Diagnostics.Trace.WriteLine("[ REMOVE ITEM ] : " + shareItem.LocalPath);
#endif

                            continue;
                        }

                        // Create URL!!
                        shareItem.Url = EvteNix.Global.SingleInstance.CreateURL(_UserInstanceInfo.UserName, shareItem.IsDir, shareItem.HashCode, shareItem.GroupID);

                        ShareListView_AddShare(shareItem, false);
                    }
                }
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.WriteLine("[Exception] - EvteNix.MDI::BindingShareData");
                System.Diagnostics.Trace.WriteLine("\t" + ex.Message);
            }
            finally
            {
                pnlLogin.pnlShareInfo.Resort();
            }
        }
        #endregion


        #region Share List View Event

        private void ShareListView_DoubleClick(object sender, EventArgs e)
        {
            ShareItem_Edit();
        }

        private void ShareListView_KeyDown(object sender, KeyEventArgs e)
        {
            if (pnlLogin.ButtonShareDelete.Active && "Delete".Equals(e.KeyCode.ToString()))
            {
                ShareItem_Delete();
            }
        }

        private void ShareListView_DragOver(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                e.Effect = DragDropEffects.Copy;
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }


        private void ShareListView_DragDrop(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                String[] fileOrDir = (String[])e.Data.GetData(DataFormats.FileDrop);

                #region No Dialog Setting
                if (_ObjZaprSettings.SavedUser.IsNoDialog)
                {
                    EvteNix.Global.Delegates.Handler_CreateLink handler_create = new EvteNix.Global.Delegates.Handler_CreateLink(this.Delegate_CreateLink_NoWizard);
                    this.BeginInvoke(handler_create, new object[] { fileOrDir, null });

                    return;
                }
                #endregion

                EvteNix.Global.Delegates.Handler_CreateLink handler_advanceCreate = new EvteNix.Global.Delegates.Handler_CreateLink(this.Delegate_CreateLink);
                this.BeginInvoke(handler_advanceCreate, new object[] { fileOrDir, null });
            }
        }

        private void ShareListView_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            pnlLogin.ListViewShares.Sort(e.Column);

            _ObjZaprSettings.SavedUser.iShareListSortColumn = pnlLogin.ListViewShares.SortColumn;
            _ObjZaprSettings.SavedUser.ShareListSortOrder = pnlLogin.ListViewShares.SortOrder;
        }

        private void ButtonShareEdit_ButtonClicked(object sender, EventArgs e)
        {
            ShareItem_Edit();
        }

        private void ButtonShareDelete_ButtonClicked(object sender, EventArgs e)
        {
            ShareItem_Delete();
        }

        private void ButtonShareCopyUrl_ButtonClicked(object sender, EventArgs e)
        {
            ShareItem_CopyUrl();
        }

        #endregion


        #region Share item - Edit/ Delete/ Copy URL
        /// <summary>
        /// 單一分享檔案編輯
        /// </summary>
        private void ShareItem_Edit(int groupID, List<Ralvobex.ContentSharing.XmlDB.ShareItemInfo> arrInfo)
        {
            try
            {
                AddShareAdvanceForm ovbj = new AddShareAdvanceForm(groupID, arrInfo, null, -1, _UserInstanceInfo, true);
                ovbj.evtShareListViewNew += new EvteNix.Global.Delegates.Handler_ShareListView_New(this.ShareListView_AddShare);
                ovbj.evtShareListViewEdit += new EvteNix.Global.Delegates.Handler_ShareListView_Edit(this.ShareListView_EditShare);
                ovbj.evtShareListViewDel += new EvteNix.Global.Delegates.Handler_ShareListView_Del(this.ShareListView_DelShare);


                //===== 相關控制件狀態=====
                ovbj.Text = local.getString("Form", "LinkMgr_ShareAdvanceForm_Caption");
                ovbj.UiType = 1;
 
                DialogResult ret = ovbj.ShowDialog(this);

                if (ret == DialogResult.OK && ovbj.EmailSentString.Length > 0)
                {
                    NotificationConfirmForm confForm = new NotificationConfirmForm(ovbj.EmailSentString);
                    confForm.ShowDialog();
                    confForm.Dispose();
                }

                if (ovbj.ShareInfo != null)
                {
                    MessageModel msgInfo = new MessageModel();
                    //訊息:代表性欄位
                    msgInfo.MsgType = 1;
                    msgInfo.MsgSubType = 1;
                    msgInfo.MsgLang = "all";
                    msgInfo.MsgParam = _UserInstanceInfo.UserName;
                    msgInfo.SenderID = _UserInstanceInfo.ZWSUserRecordID;

                    if (ovbj.ShareInfo.Title.Trim().Length <= 0)
                        msgInfo.MsgFullTitle = ovbj.ShareInfo.FileName;
                    else
                        msgInfo.MsgFullTitle = ovbj.ShareInfo.Title;

                    Message_New(msgInfo);
                }

                ovbj.Dispose();

                //Binding
                BindingShareData();
            }
            catch (Exception ex)
            {
                TraceLog.WriteToExceptionLog("LinkManageForm-ShareItems: " + ex.Message);
            }
        }

        /// <summary>
        /// 單一分享檔案編輯
        /// </summary>
        private void ShareItem_Edit()
        {
            try
            {
                // 取得選取的項目, 改為陣列傳入...
                string[] arrPath = null;
                if (pnlLogin.ListViewShares.SelectedItems.Count > 0)
                {
                    arrPath = new string[pnlLogin.ListViewShares.SelectedItems.Count];
                    int i=0;
                    
                    foreach (RalvobexListViewItem item in pnlLogin.ListViewShares.SelectedItems)
                    {
                        arrPath[i]=item.LocalPath;
                        i++;
                    }
                }

                AddShareAdvanceForm addShareAdvanceForm = new AddShareAdvanceForm(-1, arrPath,null, -1, _UserInstanceInfo, true);


                //===== 相關控制件狀態=====
                addShareAdvanceForm.Text = local.getString("Form", "LinkMgr_ShareAdvanceForm_Caption");
                addShareAdvanceForm.UiType = 1;

                DialogResult ret = addShareAdvanceForm.ShowDialog(this);

                if (ret == DialogResult.OK && addShareAdvanceForm.EmailSentString.Length > 0)
                {
                    NotificationConfirmForm confForm = new NotificationConfirmForm(addShareAdvanceForm.EmailSentString);
                    confForm.ShowDialog();
                    confForm.Dispose();
                }

                addShareAdvanceForm.Dispose();

                //Binding
                BindingShareData();
            }
            catch (Exception ex)
            {
                TraceLog.WriteToExceptionLog("LinkManageForm-ShareItems: " + ex.Message);
            }
        }

        /// <summary>
        /// 刪除檔案
        /// </summary>
        private void ShareItem_Delete()
        {
            try
            {
                if (pnlLogin.ListViewShares.SelectedItems.Count > 0)
                {
                    ObjectErrorMessage err = ErrorMessages.GetErrorMessage(37);
                    MelroRen.ErrorMessage.ErrorMessageForm form = new
                        MelroRen.ErrorMessage.ErrorMessageForm(err.ButtonType, err.Title, err.ErrorText, MelroRen.General.PanelTitle.IamgeType.Question, err.HelpLink, 37);
                    if (form.ShowDialog(this) == DialogResult.Yes)
                    {
                        foreach (RalvobexListViewItem item in pnlLogin.ListViewShares.SelectedItems)
                        {
                            // delete user items record from server
                            EvteNix.Global.SingleInstance.GetZWSInstance().DeleteUserItems(item.HashCode);

                            // delete record from database
                            _AppShell.DeleteItem(item.ItemID);

                            // delete from listview
                            pnlLogin.ListViewShares.Items.Remove(item);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                TraceLog.WriteToExceptionLog("LinkManageForm-DeleteItem: " + ex.Message);
            }
        }


        /// <summary>
        /// 分享網址
        /// </summary>
        private void ShareItem_CopyUrl()
        {

            StringBuilder sb = new StringBuilder();
            foreach (RalvobexListViewItem item in pnlLogin.ListViewShares.SelectedItems)
            {
                sb.Append(EvteNix.Global.SingleInstance.CreateURL(_UserInstanceInfo.UserName, item.IsDir, item.HashCode));
                sb.Append(new StringWriter().NewLine);
            }

            DataObject dataObj = new DataObject();
            // third parameter : is plain text
            dataObj.SetData(DataFormats.Text, true, sb.ToString());
            try
            {
                Clipboard.SetDataObject(dataObj, true);
                Global.ErrorMessage.ErrorMessage msg = new Global.ErrorMessage.ErrorMessage(this);
                msg.CallMessage(47, new string[] { sb.ToString() });                
            }
            catch (Exception)
            {
                Global.ErrorMessage.ErrorMessage err = new Global.ErrorMessage.ErrorMessage(this);
                err.CallMessage(49, null);
            }
        }


        #endregion


        protected void SetStatPanel()
        {
            //Stat Handle
            _ObjZaprRuntimeInfo.stat.updateDataTime += new StatChange_UpdateDateTime(StatChange_UpdateDateTime);
            _ObjZaprRuntimeInfo.stat.totalPageViewChange += new StatChange_TotalPageView(StatChange_TotalPageView);
            _ObjZaprRuntimeInfo.stat.totalDownloadChange += new StatChange_TotalDownload(StatChange_TotalDownload);
            _ObjZaprRuntimeInfo.stat.totalOfflinePageView += new StatChange_TotalOfflinePageView(StatChange_TotalOfflinePageView);
            _ObjZaprRuntimeInfo.stat.todayPageViewChange += new StatChange_TodayPageView(StatChange_TodayPageView);
            _ObjZaprRuntimeInfo.stat.todayDownloadChange += new StatChange_TodayDownload(StatChange_TodayDownload);
        }

        #region Stat Change Handle


        private void StatChange_UpdateDateTime(DateTime dt)
        {
            if (pnlLogin.lblUpdateDateTime.InvokeRequired == true)
            {
                Delegate_StatChange_UpdateDateTime obj = new Delegate_StatChange_UpdateDateTime(StatChange_UpdateDateTime);
                pnlLogin.lblUpdateDateTime.Invoke(obj, new object[] { dt });

                return;
            }

            pnlLogin.lblUpdateDateTime.Text = string.Format(local.getString("Form", "PanelLogin_Stat_UpdateDateTime"), _ObjZaprRuntimeInfo.stat.UpdateDateTime.ToString("yyyy-MM-dd HH:mm:ss"));
        }



        private void StatChange_TotalPageView(long pageview)
        {
            if (pnlLogin.lblTotalPageView.InvokeRequired == true)
            {
                Delegate_StatChange obj = new Delegate_StatChange(StatChange_TotalPageView);
                pnlLogin.lblTotalPageView.Invoke(obj, new object[] { pageview });

                return;
            }

            pnlLogin.lblTotalPageView.Text = string.Format(local.getString("Form", "PanelLogin_Stat_TotalPageView"), pageview);
        }

        private void StatChange_TotalDownload(long download)
        {
            if (pnlLogin.lblTotalDownload.InvokeRequired == true)
            {
                Delegate_StatChange obj = new Delegate_StatChange(StatChange_TotalDownload);
                pnlLogin.lblTotalDownload.Invoke(obj, new object[] { download });

                return;
            }

            pnlLogin.lblTotalDownload.Text = string.Format(local.getString("Form", "PanelLogin_Stat_TotalDownload"), download);
        }

        private void StatChange_TotalOfflinePageView(long pageview)
        {
            if (pnlLogin.lblTotalOfflinePageView.InvokeRequired == true)
            {
                Delegate_StatChange obj = new Delegate_StatChange(StatChange_TotalOfflinePageView);
                pnlLogin.lblTotalOfflinePageView.Invoke(obj, new object[] { pageview });

                return;
            }

            pnlLogin.lblTotalOfflinePageView.Text = string.Format(local.getString("Form", "PanelLogin_Stat_TotalOfflinePageView"), pageview);
        }

        private void StatChange_TodayPageView(long pageview)
        {
            if (pnlLogin.lblTodayPageView.InvokeRequired == true)
            {
                Delegate_StatChange obj = new Delegate_StatChange(StatChange_TodayPageView);
                pnlLogin.lblTodayPageView.Invoke(obj, new object[] { pageview });

                return;
            }

            pnlLogin.lblTodayPageView.Text = string.Format(local.getString("Form", "PanelLogin_Stat_TodayPageView"), pageview);
        }

        private void StatChange_TodayDownload(long download)
        {
            if (pnlLogin.lblTodayDownload.InvokeRequired == true)
            {
                Delegate_StatChange obj = new Delegate_StatChange(StatChange_TodayDownload);
                pnlLogin.lblTodayDownload.Invoke(obj, new object[] { download });

                return;
            }

            pnlLogin.lblTodayDownload.Text = string.Format(local.getString("Form", "PanelLogin_Stat_TodayDownload"), download);
        }

        #endregion

        #region ContextEvent

        private void tsmniView_DisplayName_Click(object sender, EventArgs e)
        {
            try
            {
                //取得現有
                Sylelor.ContentSharing.Common.ZaprRuntimeInfo rinfo = Sylelor.ContentSharing.Common.ZaprRuntimeInfo.GetInstance();
                ZWService ws = global::EvteNix.Global.SingleInstance.GetZWSInstance();
                string displayName = ws.GetUserDisplayName();
                if (displayName.Length == 0)
                    displayName = _UserInstanceInfo.UserName;

                rinfo.user.NickName = displayName;

                SetDisplayNameForm dialog = new SetDisplayNameForm(displayName);
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    displayName = dialog.DisplayName;

                    if (displayName.Length == 0)
                        displayName = _UserInstanceInfo.UserName;

                    ws.SetUserDisplayName(displayName);
                    rinfo.user.NickName = displayName;

                    pnlLogin.DisplayName = displayName;
                }
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.WriteLine("Exception : tsmniView_DisplayName_Click - " + ex.Message);
            }
        }

        private void tsmniView_AwayMessage_Click(object sender, EventArgs e)
        {
            try
            {
                ZWService ws = global::EvteNix.Global.SingleInstance.GetZWSInstance();

                string awayMessage = ws.GetUserOfflineMessage();
                awayMessage = awayMessage.Replace("\n", Environment.NewLine);

                SetAwayMessageForm dlg = new SetAwayMessageForm(awayMessage);
                if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    ws.SetUserOfflineMessage(dlg.AwayMessage);
                }
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.WriteLine("Exception : tsmniView_AwayMessage_Click - " + ex.Message);
            }
        }



        #endregion

        private void StartMsgThread()
        {
            if (msgThread == null)
            {
                msgThread = new Thread(GetMsgProcess);
                msgThread.Start(this);
            }
        }


    }
}
