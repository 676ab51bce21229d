/*
 * Keeps share items, joined groups and installed plugins in three tables of one in-memory
 * ZaprDataSet, saved to and loaded from a single XML file under the user's application-data
 * folder. One instance is created lazily by GetInstance, and its constructor loads the file at
 * once. Every add, change or delete is committed to the in-memory rows at once, but nothing
 * reaches disk until Serialize is called. Share-item changes also adjust the counters on the
 * matching group row through Group_Stat, so a group's ShareCount, PageView and Download stay in
 * step with its items. Every public method catches its own exceptions, writes them to Trace and
 * returns false, null or nothing.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Diagnostics;
using System.Data;
using System.Windows.Forms;

using Sylelor.ContentSharing.Common;

namespace Ralvobex.ContentSharing.XmlDB
{
    public class ZaprXmlDB
    {
        #region Constants

        /// <summary>
        /// File name of the XML store, placed in the folder that GetXmlFilePath builds.
        /// </summary>
        private const string XmlFileName = "Zapr.dat";

        /// <summary>
        /// Table names inside the dataset, used by every lookup so that all methods read and write
        /// the same three tables.
        /// </summary>
        private static class TableName
        {
            public const string ShareItems = "ShareItems";
            public const string Groups = "Groups";
            public const string Plugins = "Plugins";
        }

        #endregion

        #region Initialize and Indexers

        /// <summary>
        /// Single shared instance, created on the first GetInstance call and returned unchanged
        /// after that.
        /// </summary>
        private static ZaprXmlDB instance = null;
        /// <summary>
        /// In-memory copy of all three tables; every public method reads or changes this object,
        /// and only Serialize and Deserialize touch the file.
        /// </summary>
        private ZaprDataSet dataset = null;
        /// <summary>
        /// Private so that GetInstance is the only way to get an instance; the constructor loads
        /// any saved data before first use.
        /// </summary>
        private ZaprXmlDB()
        {
            dataset = new ZaprDataSet();
            // A failed load (for example, no file yet) is only logged, so the instance starts with
            // empty tables.
            Deserialize();
        }

        /// <summary>
        /// Factory method
        /// </summary>
        /// <returns>An instance of ZaprXmlDB class.</returns>
        public static ZaprXmlDB GetInstance()
        {
            // The first call builds the instance and loads the file; later calls return that same
            // object without reloading.
            if (instance == null)
            {
                instance = new ZaprXmlDB();
            }
            return instance;
        }

        #endregion

        #region File operation

        /// <summary>
        /// Cached full file path, built on the first GetXmlFilePath call.
        /// </summary>
        private string pathXmlFile = null;
        /// <summary>
        /// Get path of dataset
        /// </summary>
        /// <returns></returns>
        private string GetXmlFilePath()
        {
            // Builds the path only once: the application-data folder plus "Zapr", created if it
            // does not exist, plus XmlFileName.
            if (pathXmlFile == null)
            {
                // initialize path
                string path = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                path += "\\Zapr";
                if (!Directory.Exists(path))
                {
                    // Creating the folder here lets the first Serialize succeed on a machine where
                    // nothing has been saved yet.
                    Directory.CreateDirectory(path);
                }
                pathXmlFile = path + "\\" + XmlFileName;
            }
            return pathXmlFile;
        }

        /// <summary>
        /// Write dataset (database) to xml file 
        /// </summary>
        /// <returns></returns> True (success), False (failed)
        public bool Serialize()
        {
            // Writes the current rows of all tables; rows that were deleted and accepted no longer
            // exist and are not written.
            try
            {
                string pathXmlFile = GetXmlFilePath();
                dataset.WriteXml(pathXmlFile);                
                return true;
            }
            catch (Exception excp)
            {
                Trace.WriteLine("[Exception] - ZaprXmlDB::Serialize");
                Trace.WriteLine("\t" + excp.Message);
                return false;
            }
        }

        /// <summary>
        /// Read content of dataset (database) from file
        /// </summary>
        /// <returns></returns> True (success), False (failed)
        public bool Deserialize()
        {
            // On failure the dataset stays empty rather than holding the old rows, because it is
            // cleared before the read.
            try
            {
                // Clearing and accepting first means the file's rows replace the old contents
                // instead of being merged into them.
                dataset.Clear();
                dataset.AcceptChanges();

                string pathXmlFile = GetXmlFilePath();
                dataset.ReadXml(pathXmlFile);                
                return true;
            }
            catch (Exception excp)
            {
                Trace.WriteLine("[Exception] - ZaprXmlDB::Deserialize");
                Trace.WriteLine("\t" + excp.Message);
                return false;
            }
        }

        #endregion

        #region HEX-string <-> array operation

        /// <summary>
        /// Turns bytes into BitConverter's dash-separated hex form, e.g. {10, 27, 255} becomes
        /// "0A-1B-FF"; a null or empty array gives null, so no thumbnail text is stored.
        /// </summary>
        private string ArrayToHexStr(byte[] arrData)
        {
            if (arrData == null || arrData.Length <= 0)
            {
                return null;
            }
            return System.BitConverter.ToString(arrData);
        }
        /// <summary>
        /// Reverses ArrayToHexStr: "0A-1B-FF" is split on '-' and each part parsed as base 16,
        /// giving {10, 27, 255}. Null or empty input gives null, which is what a row with no
        /// thumbnail yields when read back.
        /// </summary>
        private byte[] HexStrToArray(string hexstr)
        {
            if (hexstr == null || hexstr.Length <= 0)
            {
                return null;
            }

            string input = hexstr;
            string[] arrSplit = input.Split('-');
            byte[] arrRet = new byte[arrSplit.Length];
            for (int i = 0; i < arrSplit.Length; i++)
            {
                arrRet[i] = Convert.ToByte(arrSplit[i], 16);
            }
            return arrRet;
        }
        #endregion

        #region Filter helpers
        /// <summary>
        /// Doubles single quotes so a value can sit inside '...' in a DataTable filter expression,
        /// e.g. ab'c becomes ab''c.
        /// </summary>
        private static string EscapeFilterValue(string value)
        {
            if (value == null)
            {
                return null;
            }
            return value.Replace("'", "''");
        }
        #endregion

        #region ShareItems
        /// <summary>
        /// Fills file name, size and last-write time from the disk for a file or folder, depending
        /// on IsDir. Folders get size 0. The title falls back to the disk name when it is empty, or
        /// when it is null and bFillAll is true. Returns false when the disk item cannot be read,
        /// which the list methods use to skip or drop stale rows.
        /// </summary>
        private bool ShareItem_FillInfo(ShareItemInfo info, bool bFillAll)
        {
            try
            {
                if (info.IsDir)
                {
                    DirectoryInfo itemDir = new DirectoryInfo(info.LocalPath);
                    info.FileSize = 0;
                    info.FileName = itemDir.Name;
                    info.FileLastModify = itemDir.LastWriteTime;
                    if ((bFillAll && info.Title == null) || info.Title.Length <= 0)
                    {
                        info.Title = itemDir.Name;
                    }
                }
                else
                {
                    FileInfo itemFile = new FileInfo(info.LocalPath);
                    info.FileSize = itemFile.Length;
                    info.FileName = itemFile.Name;
                    info.FileLastModify = itemFile.LastWriteTime;
                    if ((bFillAll && info.Title == null) || info.Title.Length <= 0)
                    {
                        info.Title = itemFile.Name;
                    }
                }
                return true;
            }
            catch(Exception excp)
            {
                Trace.WriteLine("[Exception] - ZaprXmlDB::ShareItem_FillInfo");
                Trace.WriteLine("\t" + excp.Message);
                return false;
            }
        }
        /// <summary>
        /// A share item is found by UserID, GroupID and HashCode together. A row is returned only
        /// when exactly one matches; no match or more than one gives null.
        /// </summary>
        public DataRow ShareItem_IsExist(ShareItemInfo info)
        {
            try
            {
                string strFilter = "UserID={0} AND GroupID={1} AND HashCode='{2}'";
                DataTable tbShareItems = dataset.Tables[TableName.ShareItems];
                DataRow[] arrFound = tbShareItems.Select(string.Format(strFilter, info.UserID, info.GroupID, EscapeFilterValue(info.HashCode)));
                if (arrFound != null && arrFound.Length == 1)
                {
                    return arrFound[0];
                }
                else
                {
                    return null;
                }
            }
            catch (Exception excp)
            {
                Trace.WriteLine("[Exception] - ZaprXmlDB::ShareItem_IsExist");
                Trace.WriteLine("\t" + excp.Message);
                return null;
            }
        }
        /// <summary>
        /// Outcomes of ShareItem_Prepare, telling the caller why a path cannot be added.
        /// </summary>
        public enum ShareItemPrepareResult
        {
            ExsitingLink, NotAvailableFile, FailToHash, Successed, Failed
        }
        /// <summary>
        /// Checks a local path and completes info before it is added with ShareItem_New; no row is
        /// written here.
        /// </summary>
        public ShareItemPrepareResult ShareItem_Prepare(ShareItemInfo info)
        {
            try
            {
                // The folder check runs first, so a path that exists as a folder is always treated
                // as a folder.
                if (Directory.Exists(info.LocalPath))
                {
                    info.IsDir = true;
                }
                else if (File.Exists(info.LocalPath))
                {
                    info.IsDir = false;
                }
                else
                {
                    return ShareItemPrepareResult.NotAvailableFile;
                }

                // A hash already in info is kept; only a missing one is computed from the path.
                if (string.IsNullOrEmpty(info.HashCode))
                {
                    info.HashCode = SylelorHashCode.GetPathHashCode(info.LocalPath);
                }

                // An empty hash cannot serve as part of the row key, so preparation stops here.
                if (info.HashCode.Length <= 0)
                {
                    return ShareItemPrepareResult.FailToHash;
                }
                else
                {
                    // The same path in the same group for the same user is reported as an existing
                    // link rather than added twice.
                    DataRow existRow = ShareItem_IsExist(info);
                    if (existRow != null)
                    {
                        return ShareItemPrepareResult.ExsitingLink;
                    }
                    info.CreateDateTime = DateTime.Now;
                    info.LastModifyDateTime = DateTime.Now;
                    // New items start at ShareItemSecurity.Secure, value 2.
                    info.Security = ShareItemSecurity.Secure;
                }

                // bFillAll is true here, so a null title is replaced by the file or folder name.
                if (ShareItem_FillInfo(info, true))
                {
                    return ShareItemPrepareResult.Successed;
                }
                return ShareItemPrepareResult.Failed;
            }
            catch (Exception excp)
            {
                Trace.WriteLine("[Exception] - ZaprXmlDB::ShareItem_Create");
                Trace.WriteLine("\t" + excp.Message);
                return ShareItemPrepareResult.Failed;
            }
        }
        /// <summary>
        /// Adds a row only when no row with the same UserID, GroupID and HashCode exists; otherwise
        /// returns false and changes nothing.
        /// </summary>
        public bool ShareItem_New(ShareItemInfo info)
        {
            try
            {
                DataRow dRow = ShareItem_IsExist(info);
                if (dRow == null)
                {
                    DataTable tbShareItems = dataset.Tables[TableName.ShareItems];
                    dRow = tbShareItems.NewRow();

                    dRow["UserID"] = info.UserID;
                    dRow["GroupID"] = info.GroupID;
                    dRow["Security"] = info.Security;
                    dRow["Password"] = info.Password;
                    dRow["LocalPath"] = info.LocalPath;
                    dRow["HashCode"] = info.HashCode;
                    dRow["IsDirectory"] = info.IsDir;
                    dRow["Title"] = info.Title;
                    dRow["Description"] = info.Description;
                    dRow["Tags"] = info.Tags;
                    // Both timestamps are set to the current time here, whatever values info
                    // carries.
                    dRow["CreateDateTime"] = DateTime.Now;
                    dRow["LastModifyDateTime"] = DateTime.Now;
                    dRow["Thumbnail"] = ArrayToHexStr(info.Thumbnail);
                    dRow["ThumbnailSize"] = info.ThumbnailSize;
                    dRow["PageView"] = 0;
                    dRow["Download"] = 0;

                    tbShareItems.Rows.Add(dRow);
                    // Rows are committed at once so later lookups and Serialize see them as
                    // unchanged rows.
                    tbShareItems.AcceptChanges();

                    // ItemID is not taken from info; it is read back from the added row and copied
                    // into info for the caller.
                    info.ItemID = int.Parse(dRow["ItemID"].ToString());

                    GroupInfo ginfo = new GroupInfo();
                    ginfo.UserID = info.UserID;
                    ginfo.GroupID = info.GroupID;
                    // Raises the group's ShareCount by one; if the user has no row for that group,
                    // Group_Stat finds nothing and leaves all counts as they are.
                    Group_Stat(ginfo, 1, 0, 0);

                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception excp)
            {
                Trace.WriteLine("[Exception] - ZaprXmlDB::ShareItem_New");
                Trace.WriteLine("\t" + excp.Message);
                return false;
            }
        }
        /// <summary>
        /// Overwrites every stored field except the three key columns, which are only used to find
        /// the row. Returns false when the row does not exist.
        /// </summary>
        public bool ShareItem_Modify(ShareItemInfo info)
        {
            try
            {
                DataRow dRow = ShareItem_IsExist(info);

                if (dRow == null)
                {
                    return false;
                }
                else
                {
                    dRow["Security"] = info.Security;
                    dRow["Password"] = info.Password;
                    dRow["LocalPath"] = info.LocalPath;
                    dRow["IsDirectory"] = info.IsDir;
                    dRow["Title"] = info.Title;
                    dRow["Description"] = info.Description;
                    dRow["Tags"] = info.Tags;
                    // Unlike ShareItem_New, the dates and counters come from info, so a caller
                    // must pass values read earlier or they are overwritten.
                    dRow["CreateDateTime"] = info.CreateDateTime;
                    dRow["LastModifyDateTime"] = info.LastModifyDateTime;
                    dRow["Thumbnail"] = ArrayToHexStr(info.Thumbnail);
                    dRow["ThumbnailSize"] = info.ThumbnailSize;
                    dRow["PageView"] = info.PageView;
                    dRow["Download"] = info.Download;

                    dRow.AcceptChanges();

                    return true;
                }
            }
            catch (Exception excp)
            {
                Trace.WriteLine("[Exception] - ZaprXmlDB::ShareItem_Modify");
                Trace.WriteLine("\t" + excp.Message);
                return false;
            }
        }
        /// <summary>
        /// Deletes the matching row and lowers the group's ShareCount by one; returns false when no
        /// row matches.
        /// </summary>
        public bool ShareItem_Remove(ShareItemInfo info)
        {
            try
            {                
                DataRow dRow = ShareItem_IsExist(info);
                if (dRow == null)
                {
                    return false;
                }
                else
                {

                    dRow.Delete();

                    DataTable tbShareItems = dataset.Tables[TableName.ShareItems];
                    // Accepting the change removes the row from the table at once, so it is gone
                    // from later Select calls and from the saved file.
                    tbShareItems.AcceptChanges();

                    GroupInfo ginfo = new GroupInfo();
                    ginfo.UserID = info.UserID;
                    ginfo.GroupID = info.GroupID;
                    Group_Stat(ginfo, -1, 0, 0);

                    return true;
                }
            }
            catch (Exception excp)
            {
                Trace.WriteLine("[Exception] - ZaprXmlDB::ShareItem_Del");
                Trace.WriteLine("\t" + excp.Message);
                return false;
            }
        }
        /// <summary>
        /// Changes only the thumbnail columns of an existing row; a missing row is silently
        /// ignored.
        /// </summary>
        public void ShareItem_SetThumbnail(ShareItemInfo info)
        {
            try
            {
                DataRow dRow = ShareItem_IsExist(info);
                if (dRow == null)
                {
                    return;
                }
                else
                {
                    dRow["Thumbnail"] = ArrayToHexStr(info.Thumbnail);
                    dRow["ThumbnailSize"] = info.ThumbnailSize;
                    dRow.AcceptChanges();
                }
            }
            catch (Exception excp)
            {
                Trace.WriteLine("[Exception] - ZaprXmlDB::ShareItem_SetThumbnail");
                Trace.WriteLine("\t" + excp.Message);
            }
        }
        /// <summary>
        /// Adds the deltas to the item's counters and passes the same deltas to the group, e.g.
        /// deltaPageview 1 on an item at 4 views makes it 5 and adds 1 to the group's PageView.
        /// </summary>
        public void ShareItem_Stat(ShareItemInfo info, int deltaPageview, int deltaDownload)
        {
            try
            {
                DataRow dRow = ShareItem_IsExist(info);
                if (dRow == null)
                {
                    return;
                }
                else
                {
                    int pageview = int.Parse(dRow["PageView"].ToString());
                    int download = int.Parse(dRow["Download"].ToString());
                    dRow["PageView"] = pageview + deltaPageview;
                    dRow["Download"] = download + deltaDownload;
                    dRow.AcceptChanges();

                    GroupInfo ginfo = new GroupInfo();
                    ginfo.UserID = info.UserID;
                    ginfo.GroupID = info.GroupID;
                    Group_Stat(ginfo, 0, deltaPageview, deltaDownload);
                }
            }
            catch (Exception excp)
            {
                Trace.WriteLine("[Exception] - ZaprXmlDB::ShareItem_Stat");
                Trace.WriteLine("\t" + excp.Message);
            }
        }
        /// <summary>
        /// Sets the counters to absolute values and gives the group only the difference, so the
        /// group totals stay equal to the sum of their items.
        /// </summary>
        public void ShareItem_StatSet(ShareItemInfo info, int pageview, int download)
        {
            try
            {
                DataRow dRow = ShareItem_IsExist(info);
                if (dRow == null)
                {
                    return;
                }
                else
                {
                    // Current values are read before overwriting so the deltas can be computed,
                    // e.g. stored 5 views set to 8 adds 3 to the group.
                    int pageviewCur = int.Parse(dRow["PageView"].ToString());
                    int downloadCur = int.Parse(dRow["Download"].ToString());
                    dRow["PageView"] = pageview;
                    dRow["Download"] = download;
                    dRow.AcceptChanges();
                    
                    GroupInfo ginfo = new GroupInfo();
                    ginfo.UserID = info.UserID;
                    ginfo.GroupID = info.GroupID;
                    Group_Stat(ginfo, 0, pageview - pageviewCur, download - downloadCur);
                }
            }
            catch (Exception excp)
            {
                Trace.WriteLine("[Exception] - ZaprXmlDB::ShareItem_Stat");
                Trace.WriteLine("\t" + excp.Message);
            }
        }
        /// <summary>
        /// Builds a ShareItemInfo from a row by parsing each column's text. An unparsable number,
        /// boolean or date throws, which the calling method catches.
        /// </summary>
        private ShareItemInfo ShareItem_Convert(DataRow dr)
        {
            ShareItemInfo info = new ShareItemInfo();

            info.ItemID = int.Parse(dr["ItemID"].ToString());
            info.UserID = int.Parse(dr["UserID"].ToString());
            info.GroupID = int.Parse(dr["GroupID"].ToString());
            // The stored number is cast straight to the enum, so Secured, Private and PRIVATE all
            // read back as Secure, value 2.
            info.Security = (ShareItemSecurity)int.Parse(dr["Security"].ToString());
            info.Password = dr["Password"].ToString();
            info.LocalPath = dr["LocalPath"].ToString();
            info.HashCode = dr["HashCode"].ToString();
            info.IsDir = bool.Parse(dr["IsDirectory"].ToString());
            info.Title = dr["Title"].ToString();
            info.Description = dr["Description"].ToString();
            info.Tags = dr["Tags"].ToString();
            info.CreateDateTime = DateTime.Parse(dr["CreateDateTime"].ToString());
            info.LastModifyDateTime = DateTime.Parse(dr["LastModifyDateTime"].ToString());
            // An empty thumbnail column reads as empty text and so becomes a null array.
            info.Thumbnail = HexStrToArray(dr["Thumbnail"].ToString());
            info.PageView = int.Parse(dr["PageView"].ToString());
            info.Download = int.Parse(dr["Download"].ToString());

            return info;
        }
        /// <summary>
        /// Returns all of a user's items, newest LastModifyDateTime first.
        /// </summary>
        public ShareItemInfo[] ShareItem_ListAll(int userID)
        {
            try
            {
                string strFilter = string.Format("UserID={0}", userID);
                DataTable tbShareItems = dataset.Tables[TableName.ShareItems];
                // Select returns a separate array, so removing rows inside the loop below does not
                // disturb the loop.
                DataRow[] arrFound = tbShareItems.Select(strFilter, "LastModifyDateTime DESC");
                List<ShareItemInfo> arrRet = new List<ShareItemInfo>(arrFound.Length);
                foreach (DataRow dr in arrFound)
                {
                    ShareItemInfo info = ShareItem_Convert(dr);
                    if (ShareItem_FillInfo(info, false))
                    {
                        arrRet.Add(info);
                    }
                    else
                    {
                        // An item whose file or folder can no longer be read is deleted from the
                        // table, which also lowers its group's ShareCount.
                        ShareItem_Remove(info);
                    }
                }
                return arrRet.ToArray();
            }
            catch (Exception excp)
            {
                Trace.WriteLine("[Exception] - ZaprXmlDB::ShareItem_New");
                Trace.WriteLine("\t" + excp.Message);
                return null;
            }
        }
        /// <summary>
        /// Group ids with a special meaning; Portrait and All share the value -2.
        /// </summary>
        public enum GroupID
        {
            Portrait = -2,
            All = -2,
            MySharing = -1,
            Null = -3
        }

        /// <summary>
        /// Returns one page of a user's items, newest first, and sets iCount to the number of
        /// matching rows before paging. With GroupID.All every group is included.
        /// </summary>
        public ShareItemInfo[] ShareItem_ListGroup(int userID, int groupID, int iPage, int iPageSize, ref int iCount)
        {
            try
            {
                // Zero-based page: page 2 with page size 10 starts at row 20.
                int    iFirstRow = iPageSize * iPage;
                string strFilter = string.Format("UserID={0}", userID);
                if (groupID != (int)GroupID.All)
                {
                    strFilter += string.Format("AND GroupID={0}", groupID);
                }

                DataTable tbShareItems = dataset.Tables[TableName.ShareItems];                                
                DataRow[] arrFound = tbShareItems.Select(strFilter, "LastModifyDateTime DESC");

                iCount = arrFound.Length;
                // A start beyond the match count gives null, e.g. 15 matches and start 20. Exactly
                // 20 matches gives an empty array instead.
                if (arrFound.Length < iFirstRow)
                {
                    return null;
                }
                else
                {
                    List<ShareItemInfo> arrRet = new List<ShareItemInfo>();
                    ShareItemInfo info = null;
                    // Stops at the page size or the end of the matches. Items whose disk data
                    // cannot be read are skipped but still use up a slot, so a page can hold fewer
                    // than iPageSize items.
                    for (int i = iFirstRow, j = 0; i < arrFound.Length && j < iPageSize; i++, j++)
                    {
                        info = ShareItem_Convert(arrFound[i]);

                        if (ShareItem_FillInfo(info, false))
                        {
                            arrRet.Add(info);
                        }
                    }
                    return arrRet.ToArray();
                }
            }
            catch (Exception excp)
            {
                Trace.WriteLine("[Exception] - ZaprXmlDB::ShareItem_New");
                Trace.WriteLine("\t" + excp.Message);
                return null;
            }
        }
        /// <summary>
        /// Looks up one item by its full key and refreshes its file details from the disk. Returns
        /// null when there is not exactly one match or the file cannot be read; unlike
        /// ShareItem_ListAll, the row is kept.
        /// </summary>
        public ShareItemInfo ShareItem_GetInfo(int userID, int groupID, string hashCode)
        {
            try
            {
                string strFilter = string.Format("UserID={0} AND GroupID={1} AND HashCode='{2}'", userID, groupID, EscapeFilterValue(hashCode));
                DataTable tbShareItems = dataset.Tables[TableName.ShareItems];
                DataRow[] arrFound = tbShareItems.Select(strFilter);
                if (arrFound.Length != 1)
                {
                    return null;
                }
                ShareItemInfo info = ShareItem_Convert(arrFound[0]);

                if (ShareItem_FillInfo(info, false))
                {
                    return info;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception excp)
            {
                Trace.WriteLine("[Exception] - ZaprXmlDB::ShareItem_New");
                Trace.WriteLine("\t" + excp.Message);
                return null;
            }
        }

        /// <summary>
        /// Deletes every item of one user in one group and leaves the group counters unchanged;
        /// Group_Quit calls it after that group's row is already gone.
        /// </summary>
        public void ShareItem_RemoveGroupItems(int userID, int groupID)
        {
            try
            {
                string strFilter = string.Format("UserID={0} AND GroupID={1}", userID, groupID);
                DataTable tbShareItems = dataset.Tables[TableName.ShareItems];
                DataRow[] arrFound = tbShareItems.Select(strFilter);
                foreach (DataRow row in arrFound)
                {
                    row.Delete();
                }
                tbShareItems.AcceptChanges();
            }
            catch (Exception excp)
            {
                Trace.WriteLine("[Exception] - ZaprXmlDB::ShareItem_RemoveGroupItems");
                Trace.WriteLine("\t" + excp.Message);
            }
        }
        #endregion

        #region Group
        /// <summary>
        /// A group membership is found by UserID and GroupID. A row is returned only when exactly
        /// one matches; otherwise null.
        /// </summary>
        public DataRow Group_IsJoined(GroupInfo info)
        {
            try
            {
                string strFilter = "UserID={0} AND GroupID={1}";
                DataTable tbGroups = dataset.Tables[TableName.Groups];
                DataRow[] arrFound = tbGroups.Select(string.Format(strFilter, info.UserID, info.GroupID));
                if (arrFound != null && arrFound.Length == 1)
                {
                    return arrFound[0];
                }
                else
                {
                    return null;
                }
            }
            catch (Exception excp)
            {
                Trace.WriteLine("[Exception] - ZaprXmlDB::Group_IsJoined");
                Trace.WriteLine("\t" + excp.Message);
                return null;
            }
        }
        /// <summary>
        /// Adds a membership row copied from info, counters included; returns false if the user
        /// already has that group.
        /// </summary>
        public bool Group_Join(GroupInfo info)
        {
            try
            {
                DataRow dRow = Group_IsJoined(info);
                if (dRow == null)
                {
                    DataTable tbGroups = dataset.Tables[TableName.Groups];
                    dRow = tbGroups.NewRow();

                    dRow["GroupID"] = info.GroupID;
                    dRow["UserID"] = info.UserID;
                    dRow["GroupLang"] = info.Lang;
                    dRow["GroupName"] = info.Name;
                    dRow["Description"] = info.Description;
                    dRow["JoinDateTime"] = info.JoinDateTime;
                    dRow["Icon"] = info.Icon;
                    dRow["IconSet"] = info.IconSet;
                    dRow["ShareCount"] = info.ShareCount;
                    dRow["PageView"] = info.PageView;
                    dRow["Download"] = info.Download;

                    tbGroups.Rows.Add(dRow);
                    tbGroups.AcceptChanges();

                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception excp)
            {
                Trace.WriteLine("[Exception] - ZaprXmlDB::Group_Join");
                Trace.WriteLine("\t" + excp.Message);
                return false;
            }
        }
        /// <summary>
        /// Removes the membership row and then every share item the user had in that group.
        /// </summary>
        public bool Group_Quit(GroupInfo info)
        {
            try
            {
                DataRow dRow = Group_IsJoined(info);
                if (dRow == null)
                {
                    return false;
                }
                else
                {
                    dRow.Delete();

                    DataTable tbGroups = dataset.Tables[TableName.Groups];
                    tbGroups.AcceptChanges();

                    ShareItem_RemoveGroupItems(info.UserID, info.GroupID);
                    return true;
                }
            }
            catch (Exception excp)
            {
                Trace.WriteLine("[Exception] - ZaprXmlDB::Group_Join");
                Trace.WriteLine("\t" + excp.Message);
                return false;
            }
        }
        /// <summary>
        /// Adds the deltas to the group's counters and does nothing when the user has no row for
        /// the group. The share-item methods call it to keep group totals in step.
        /// </summary>
        public void Group_Stat(GroupInfo info, int deltaShareCount, int deltaPageView, int deltaDownload)
        {
            try
            {
                DataRow dRow = Group_IsJoined(info);
                if (dRow == null)
                {
                    return;
                }
                else
                {
                    int shareCount = int.Parse(dRow["ShareCount"].ToString());
                    int pageView = int.Parse(dRow["PageView"].ToString());
                    int download = int.Parse(dRow["Download"].ToString());

                    dRow["ShareCount"] = shareCount + deltaShareCount;
                    dRow["PageView"] = pageView + deltaPageView;
                    dRow["Download"] = download + deltaDownload;

                    dRow.AcceptChanges();
                }
            }
            catch (Exception excp)
            {
                Trace.WriteLine("[Exception] - ZaprXmlDB::Group_Stat");
                Trace.WriteLine("\t" + excp.Message);
            }
        }
        /// <summary>
        /// Sets the group's counters to absolute values, with no link to the item rows.
        /// </summary>
        public void Group_StatSet(GroupInfo info, int shareCount, int pageView, int download)
        {
            try
            {
                DataRow dRow = Group_IsJoined(info);
                if (dRow == null)
                {
                    return;
                }
                else
                {
                    dRow["ShareCount"] = shareCount;
                    dRow["PageView"] = pageView;
                    dRow["Download"] = download;
                    dRow.AcceptChanges();
                }
            }
            catch (Exception excp)
            {
                Trace.WriteLine("[Exception] - ZaprXmlDB::Group_StatSet");
                Trace.WriteLine("\t" + excp.Message);
            }
        }

        /// <summary>
        /// Stores the column index and the SortOrder from System.Windows.Forms as an integer for
        /// the group row.
        /// </summary>
        public void Group_SetSortInfo(GroupInfo info, int sortColumn, SortOrder sortOrder)
        {
            try
            {
                DataRow dRow = Group_IsJoined(info);
                if (dRow == null)
                {
                    return;
                }
                else
                {
                    dRow["SortColumn"] = sortColumn;
                    dRow["SortOrder"] = (int)sortOrder;
                    dRow.AcceptChanges();
                }
            }
            catch (Exception excp)
            {
                Trace.WriteLine("[Exception] - ZaprXmlDB::Group_SetSortInfo");
                Trace.WriteLine("\t" + excp.Message);
            }
        }

        /// <summary>
        /// Builds a GroupInfo by parsing each column's text; the two sort fields are parsed
        /// separately so that a bad value there does not fail the whole conversion.
        /// </summary>
        private GroupInfo Group_Convert(DataRow dr)
        {
            GroupInfo info = new GroupInfo();

            info.GroupID = int.Parse(dr["GroupID"].ToString());
            info.UserID = int.Parse(dr["UserID"].ToString());
            info.Lang = dr["GroupLang"].ToString();
            info.Name = dr["GroupName"].ToString();
            info.Description = dr["Description"].ToString();
            info.JoinDateTime = DateTime.Parse(dr["JoinDateTime"].ToString());
            info.Icon = dr["Icon"].ToString();
            info.IconSet = dr["IconSet"].ToString();
            info.ShareCount = int.Parse(dr["ShareCount"].ToString());
            info.PageView = int.Parse(dr["PageView"].ToString());
            info.Download = int.Parse(dr["Download"].ToString());
            // Group_Join does not set the sort columns, so for such rows the text is empty and
            // parsing fails. The catch then gives SortColumn -1.
            try
            {
                info.SortColumn = int.Parse(dr["SortColumn"].ToString());
            }
            catch (Exception)
            {
                info.SortColumn = -1;
            }
            // Same fallback for the order: a missing or unparsable value reads as SortOrder.None.
            try
            {
                info.SortOrder = (SortOrder) int.Parse(dr["SortOrder"].ToString());
            }
            catch (Exception)
            {
                info.SortOrder = SortOrder.None;
            }
            return info;
        }
        /// <summary>
        /// Any row that fails to convert throws out of the loop, so the whole call returns null
        /// rather than a partial list.
        /// </summary>
        public GroupInfo[] Group_List(int userID)
        {
            try
            {
                DataTable tbGroups = dataset.Tables[TableName.Groups];
                // Filters by UserID, sorted by GroupName.
                DataRow[] arrFound = tbGroups.Select(string.Format("UserID={0}", userID), "GroupName ASC");
                List<GroupInfo> arrRet = new List<GroupInfo>(arrFound.Length);
                foreach (DataRow dr in arrFound)
                {
                    GroupInfo info = Group_Convert(dr);
                    arrRet.Add(info);
                }
                return arrRet.ToArray();
            }
            catch (Exception excp)
            {
                Trace.WriteLine("[Exception] - ZaprXmlDB::Group_List");
                Trace.WriteLine("\t" + excp.Message);
                return null;
            }
        }
        /// <summary>
        /// Returns null unless exactly one row matches the user and group.
        /// </summary>
        public GroupInfo Group_Info(int userID, int groupID)
        {
            try
            {
                string strFilter = string.Format("UserID={0} AND GroupID={1}", userID, groupID);
                DataTable tbGroups = dataset.Tables[TableName.Groups];
                DataRow[] arrFound = tbGroups.Select(strFilter);
                if (arrFound.Length != 1)
                {
                    return null;
                }

                GroupInfo info = Group_Convert(arrFound[0]);
                return info;
            }
            catch (Exception excp)
            {
                Trace.WriteLine("[Exception] - ZaprXmlDB::Group_Info");
                Trace.WriteLine("\t" + excp.Message);
                return null;
            }
        }
        #endregion

        #region Plugin
        /// <summary>
        /// A plugin is found by FileName and UserID. The file name is escaped because it sits
        /// inside quotes in the filter.
        /// </summary>
        public DataRow Plugin_IsInstalled(PluginInfo info)
        {
            try
            {
                string strFilter = "FileName='{0}' AND UserID={1}";
                DataTable tbPlugins = dataset.Tables[TableName.Plugins];
                DataRow[] arrFound = tbPlugins.Select(string.Format(strFilter, EscapeFilterValue(info.FileName), info.UserID));
                if (arrFound != null && arrFound.Length == 1)
                {
                    return arrFound[0];
                }
                else
                {
                    return null;
                }
            }
            catch (Exception excp)
            {
                Trace.WriteLine("[Exception] - ZaprXmlDB::Plugin_IsInstalled");
                Trace.WriteLine("\t" + excp.Message);
                return null;
            }
        }
        /// <summary>
        /// Adds a plugin row copied from info; returns false if the same file name is already
        /// installed for that user.
        /// </summary>
        public bool Plugin_New(PluginInfo info)
        {
            try
            {
                DataRow dRow = Plugin_IsInstalled(info);
                if (dRow == null)
                {
                    DataTable tbPlugins = dataset.Tables[TableName.Plugins];
                    dRow = tbPlugins.NewRow();

                    dRow["FileName"] = info.FileName;
                    dRow["UserID"] = info.UserID;
                    dRow["InstallDateTime"] = info.InstallDateTime;
                    dRow["Name"] = info.Name;
                    dRow["Author"] = info.Author;
                    dRow["Version"] = info.Version;
                    dRow["Description"] = info.Description;
                    dRow["Url"] = info.Url;
                    dRow["Enable"] = info.Enable;
                    dRow["Config"] = info.Config;

                    tbPlugins.Rows.Add(dRow);
                    tbPlugins.AcceptChanges();
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception excp)
            {
                Trace.WriteLine("[Exception] - ZaprXmlDB::Plugin_New");
                Trace.WriteLine("\t" + excp.Message);
                return false;
            }
        }
        /// <summary>
        /// Updates the descriptive fields and Enable only; FileName and UserID locate the row, and
        /// Config and InstallDateTime are left unchanged.
        /// </summary>
        public bool Plugin_Modify(PluginInfo info)
        {
            try
            {
                DataRow dRow = Plugin_IsInstalled(info);

                if (dRow == null)
                {
                    return false;
                }
                else
                {
                    dRow["Name"] = info.Name;
                    dRow["Author"] = info.Author;
                    dRow["Version"] = info.Version;
                    dRow["Description"] = info.Description;
                    dRow["Url"] = info.Url;
                    dRow["Enable"] = info.Enable;

                    dRow.AcceptChanges();
                    return true;
                }
            }
            catch (Exception excp)
            {
                Trace.WriteLine("[Exception] - ZaprXmlDB::Plugin_Modify");
                Trace.WriteLine("\t" + excp.Message);
                return false;
            }
        }
        public bool Plugin_Remove(PluginInfo info)
        {
            try
            {
                DataRow dRow = Plugin_IsInstalled(info);

                if (dRow == null)
                {
                    return false;
                }
                else
                {
                    // Delete without AcceptChanges only marks the row as deleted. Default Select
                    // calls, and so Plugin_IsInstalled, no longer return it.
                    dRow.Delete();      
                    return true;
                }
            }
            catch (Exception excp)
            {
                Trace.WriteLine("[Exception] - ZaprXmlDB::Plugin_Remove");
                Trace.WriteLine("\t" + excp.Message);
                return false;
            }
        }
        /// <summary>
        /// Changes only the Config column, separate from Plugin_Modify, which leaves Config
        /// untouched.
        /// </summary>
        public bool Plugin_UpdateConfig(PluginInfo info)
        {
            try
            {
                DataRow dRow = Plugin_IsInstalled(info);

                if (dRow == null)
                {
                    return false;
                }
                else
                {
                    dRow["Config"] = info.Config;
                    dRow.AcceptChanges();
                    return true;
                }
            }
            catch (Exception excp)
            {
                Trace.WriteLine("[Exception] - ZaprXmlDB::Plugin_Modify");
                Trace.WriteLine("\t" + excp.Message);
                return false;
            }
        }
        /// <summary>
        /// Builds a PluginInfo by parsing each column's text. An unparsable date or Enable value
        /// throws to the caller.
        /// </summary>
        private PluginInfo Plugin_Convert(DataRow dr)
        {
            PluginInfo info = new PluginInfo();

            info.FileName = dr["FileName"].ToString();
            info.UserID = int.Parse(dr["UserID"].ToString());
            info.InstallDateTime = DateTime.Parse(dr["InstallDateTime"].ToString());
            info.Name = dr["Name"].ToString();
            info.Author = dr["Author"].ToString();
            info.Version = dr["Version"].ToString();
            info.Description = dr["Description"].ToString();
            info.Url = dr["Url"].ToString();
            info.Enable = bool.Parse(dr["Enable"].ToString());
            info.Config = dr["Config"].ToString();
            return info;
        }
        /// <summary>
        /// Returns a user's plugins with no sort order given to Select.
        /// </summary>
        public PluginInfo[] Plugin_List(int userID)
        {
            try
            {
                DataTable tbPlugins = dataset.Tables[TableName.Plugins];
                DataRow[] arrFound = tbPlugins.Select(string.Format("UserID={0}", userID));
                List<PluginInfo> arrRet = new List<PluginInfo>(arrFound.Length);
                foreach (DataRow dr in arrFound)
                {
                    PluginInfo info = Plugin_Convert(dr);
                    arrRet.Add(info);
                }
                return arrRet.ToArray();
            }
            catch (Exception excp)
            {
                Trace.WriteLine("[Exception] - ZaprXmlDB::Plugin_List");
                Trace.WriteLine("\t" + excp.Message);
                return null;
            }
        }
        /// <summary>
        /// Returns null unless exactly one plugin row matches the file name and user.
        /// </summary>
        public PluginInfo Plugin_Info(string fileName, int userID)
        {
            try
            {
                string strFilter = string.Format("FileName='{0}' AND UserID={1}", EscapeFilterValue(fileName), userID);
                DataTable tbPlugins = dataset.Tables[TableName.Plugins];
                DataRow[] arrFound = tbPlugins.Select(strFilter);
                if (arrFound.Length != 1)
                {
                    return null;
                }

                PluginInfo info = Plugin_Convert(arrFound[0]);
                return info;
            }
            catch (Exception excp)
            {
                Trace.WriteLine("[Exception] - ZaprXmlDB::Plugin_Info");
                Trace.WriteLine("\t" + excp.Message);
                return null;
            }
        }
        #endregion
    }
}
