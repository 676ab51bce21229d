/*
 * Shares a list of paths as public items of a group, in order, one at a time. Each path is
 * prepared in the XML database: an existing link or any other failure shows a message and skips
 * the file. A prepared item gets a URL and is stored, and each stored item raises
 * evtShareListViewNew. If at least one item was stored and addresses were given, each address is
 * sent one notification listing every stored URL and name. Subscribe to the event before calling
 * XmlDB_ShareItems, and read ShareInfo and EmailSentString after it.
 */
using System;
using System.IO;
using System.Text;
using EvteNix.Global;
using EvteNix.Global.Delegates;
using Ralvobex.ContentSharing.Localization;
using Ralvobex.ContentSharing.XmlDB;
using Sylelor.ContentSharing.Common;

namespace EvteNix
{
    /// <summary>
    /// Shares dropped files without a dialog: each file becomes a public share item of the group,
    /// the listeners (the share panel, which tells the service and the plug-ins) are told, and the
    /// e-mail addresses given are notified.
    /// </summary>
    internal class AddShareNoWizard
    {
        /// <summary>
        /// May be null, and then no mail is sent.
        /// </summary>
        private string[] _EmailIds;
        private UserInstanceInfo _UserInfo;
        /// <summary>
        /// Shows message 39 or 30 for each skipped file.
        /// </summary>
        private Global.ErrorMessage.ErrorMessage _MessageController;
        /// <summary>
        /// Also gates the mail: while it is null, XmlDB_ShareItems sends none.
        /// </summary>
        private ShareItemInfo _ShareInfo;
        private string _EmailSentString = "";

        /// <summary>
        /// Raised synchronously with true for each stored item, before the next path is prepared.
        /// </summary>
        public event Handler_ShareListView_New evtShareListViewNew;

        public AddShareNoWizard(int groupID, string[] files, string[] emailIds, int shareTo, UserInstanceInfo userInfo, bool isDragDrop, Global.ErrorMessage.ErrorMessage messageController)
        {
            _EmailIds = emailIds;
            _UserInfo = userInfo;
            _MessageController = messageController;
        }

        /// <summary>
        /// The last item shared, or null when none was.
        /// </summary>
        public ShareItemInfo ShareInfo
        {
            get { return _ShareInfo; }
        }

        /// <summary>
        /// The addresses that were notified, each followed by a comma; empty when none was.
        /// </summary>
        public string EmailSentString
        {
            get { return _EmailSentString; }
        }

        public void XmlDB_ShareItems(int groupID, string[] files)
        {
            ZaprXmlDB db = ZaprXmlDB.GetInstance();
            // urls gets each URL plus a space, and names gets each file name plus '|'; a.txt and
            // b.doc give "a.txt|b.doc|".
            StringBuilder urls = new StringBuilder(), names = new StringBuilder();
            foreach (string file in files)
            {
                ShareItemInfo info = new ShareItemInfo();
                info.UserID = _UserInfo.ZWSUserRecordID;
                info.GroupID = groupID;
                info.LocalPath = file;
                // This method doesn't set IsDir, HashCode or FileName itself, yet reads them after
                // this call.
                ZaprXmlDB.ShareItemPrepareResult result = db.ShareItem_Prepare(info);
                if (result == ZaprXmlDB.ShareItemPrepareResult.ExsitingLink)
                {
                    _MessageController.CallMessage(39, new string[] { file });
                    continue;
                }
                // Any result other than Successed or ExsitingLink shows message 30 for the file
                // and skips it.
                if (result != ZaprXmlDB.ShareItemPrepareResult.Successed)
                {
                    _MessageController.CallMessage(30, new string[] { file });
                    continue;
                }
                info.Security = ShareItemSecurity.Public;
                info.Url = SingleInstance.CreateURL(_UserInfo.UserName, info.IsDir, info.HashCode, groupID);
                // A failed store is skipped silently: no message, no event, and nothing added to
                // the mail.
                if (!db.ShareItem_New(info))
                    continue;
                _ShareInfo = info;
                urls.Append(info.Url).Append(' ');
                names.Append(info.FileName).Append('|');
                if (evtShareListViewNew != null)
                    evtShareListViewNew(info, true);
            }

            // With nothing stored or no addresses, EmailSentString keeps its previous value, which
            // is empty on a first call.
            if (_ShareInfo == null || _EmailIds == null)
                return;
            StringBuilder sent = new StringBuilder();
            foreach (string email in _EmailIds)
            {
                try
                {
                    // Every recipient gets the same text: the URLs with the trailing space
                    // trimmed, and the names, which keep their trailing '|'. The language code is
                    // lowercased.
                    if (SingleInstance.GetZWSInstance().SendEmailNotificationLangPassword(_UserInfo.UserName, email, _UserInfo.UserEmail, urls.ToString().Trim(), "", names.ToString(), names.ToString(), "", local.getCurrentLanguage().ToLower(), ""))
                        sent.Append(email).Append(',');
                }
                catch (Exception ex)
                {
                    // A failure is logged and the remaining addresses are still tried; the failed
                    // address stays out of the sent list.
                    TraceLog.WriteToExceptionLog("AddShareNoWizard-SendEmailNotification: " + ex.Message);
                }
            }
            // With two successful addresses, e.g. a@x and b@y, this becomes "a@x,b@y,".
            _EmailSentString = sent.ToString();
        }
    }
}
