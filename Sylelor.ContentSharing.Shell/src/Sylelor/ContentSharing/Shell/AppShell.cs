/*
 * Gives callers one shared entry point for reading and changing the data store behind a private
 * AppShellWrap. That store holds device identity, contacts, links, folders, thumbnails, groups,
 * properties, templates, style sheets and item listings. Every public method and property apart
 * from GetAppShellInstance forwards its arguments to the wrapper and returns the wrapper's result.
 * Each does this inside a lock on that wrapper, so calls from different threads reach it one at a
 * time. GetFileNumber is the only member with logic of its own: it combines two wrapper calls
 * under one lock to leave the user's head picture out of the file count. GetAppShellInstance hands
 * back one lazily created instance that callers can share.
 */
using System;
using Sylelor.ContentSharing.Common;
using Sylelor.ContentSharing.Common.Objects;

namespace Sylelor.ContentSharing.Shell
{
    //
    //  Important  -  All public methods on the AppShell class must be thread safe.  This is VERY important.
    //
    public class AppShell
    {
        /// <summary>
        /// What WhatIs answers for a hash: nothing shared under it, a file, or a folder.
        /// </summary>
        public enum Message
        {
            /// <summary>
            /// The explicit numbers let the int returned by WhatIs or WhatIsID be compared with, or
            /// cast to, these members.
            /// </summary>
            Unknown = 0,
            File = 1,
            Folder = 2
        }

        /// <summary>
        /// Holds the instance handed out by GetAppShellInstance and stays null until the first call
        /// to it.
        /// </summary>
        private static AppShell _AppShell = null;

        public static AppShell GetAppShellInstance()
        {
            // The first call creates the instance, and later calls return that same object while
            // the field stays set.
            if (_AppShell == null)
            {
                _AppShell = new AppShell();
            }
            return _AppShell;
        }


        /// <summary>
        /// This object is both the target of every call and the lock that serialises them. Because
        /// it is private, no code outside this class can take the same lock.
        /// </summary>
        private AppShellWrap _AppShellWrap = new AppShellWrap();

        /// <summary>
        /// The constructor is public, so code can also build its own AppShell. Such an instance has
        /// its own wrapper and so its own lock, independent of the shared instance.
        /// </summary>
        public AppShell() {}


        public int GetDirectoryNumber(string userName) {
            // The lock is held for the whole wrapper call and is released when control leaves the
            // block, including when the wrapper throws.
            lock(_AppShellWrap) {
                return _AppShellWrap.GetDirectoryNumber(userName);
            }
        }

        public int GetFileNumber(string userName) {
            // Both wrapper calls run under one lock, so no other caller of this instance can
            // change items between the count and the head-picture check.
            lock(_AppShellWrap) {
                int knt = _AppShellWrap.GetFileNumber(userName);

                //
                // The user's head picture is stored as an item but is not counted as a file
                //
                byte[] b = _AppShellWrap.GetThumbNail(Library.DiyHeadHashcode, userName);
                // Only a non-empty thumbnail counts as a stored head picture. For example, if the
                // wrapper reports 5 items and the head picture has 200 bytes of thumbnail, the
                // result is 4. A null or zero-length array leaves it at 5.
                if (b != null && b.Length > 0) {
                    knt--;
                }
                return knt;
            }
        }
        public string GetDeviceID
        {
            get
            {
                // Reads take the lock as well, so a read cannot overlap a SetDeviceID or
                // SetDeviceName running on another thread through this instance.
                lock (_AppShellWrap)
                {
                    return _AppShellWrap.GetDeviceID;
                }
            }
        }

        public string GetDeviceName
        {
            get
            {
                lock (_AppShellWrap)
                {
                    return _AppShellWrap.GetDeviceName;
                }
            }
        }

        public void SetDeviceID(string deviceID)
        {
            lock (_AppShellWrap)
            {
                _AppShellWrap.SetDeviceID(deviceID);
            }
        }

        public void SetDeviceName(string deviceName)
        {
            lock (_AppShellWrap)
            {
                _AppShellWrap.SetDeviceName(deviceName);
            }
        }

        /// <summary>
        /// The wrapper's bool is returned unchanged; nothing here reacts to a false result.
        /// </summary>
        public bool CheckSchema()
        {
            lock(_AppShellWrap)
            {
                return _AppShellWrap.CheckSchema();
            }
        }


        /// <summary>
        /// The int results of the Add methods come straight from the wrapper, which alone defines
        /// what they mean.
        /// </summary>
        public int AddContacts(ObjectContactDevice contactDevice)
        {
            lock (_AppShellWrap)
            {
                return _AppShellWrap.AddContacts(contactDevice);
            }
        }

        public int AddLinks(ObjectLink linkInfo)
        {
            lock (_AppShellWrap)
            {
                return _AppShellWrap.AddLinks(linkInfo);
            }
        }

        public int AddDirectory(ObjectLink linkInfo)
        {
            lock (_AppShellWrap)
            {
                return _AppShellWrap.AddDirectory(linkInfo);
            }
        }

        /// <summary>
        /// Thumbnails are written by record ID but read back by hash code and user name. The byte
        /// array is handed to the wrapper as given.
        /// </summary>
        public void SetThumbNail(int recordID, byte[] ThumbnailData)
        {
            lock (_AppShellWrap)
            {
                _AppShellWrap.SetThumbNail(recordID, ThumbnailData);
            }
        }

        public byte[] GetThumbNail(string hashCode, string userName)
        {
            lock (_AppShellWrap)
            {
                return _AppShellWrap.GetThumbNail(hashCode, userName);
            }
        }

        /// <summary>
        /// The SQL text goes to the wrapper's UpdateDb, whose name differs only in letter case, and
        /// its int result is returned as is.
        /// </summary>
        public int UpdateDB(string sql)
        {
            lock (_AppShellWrap)
            {
                return _AppShellWrap.UpdateDb(sql);
            }
        }

        /// <summary>
        /// The int answer follows the Message values: 0 for nothing, 1 for a file, 2 for a folder.
        /// </summary>
        public int WhatIs(string HashCode)
        {
            lock (_AppShellWrap)
            {
                return _AppShellWrap.WhatIs(HashCode);
            }
        }
        /// <summary>
        /// Gives the same kind of answer as WhatIs, but looks the item up by record ID instead of
        /// by hash.
        /// </summary>
        public int WhatIsID(int RecordID)
        {
            lock (_AppShellWrap)
            {
                return _AppShellWrap.WhatIsID(RecordID);
            }
        }

        public string ItemFromRecordID(int RecordID)
        {
            lock (_AppShellWrap)
            {
                return _AppShellWrap.ItemFromRecordID(RecordID);
            }
        }

        public string ItemFromHash(string HashCode, string sylelorUsername)
        {
            lock (_AppShellWrap)
            {
                return _AppShellWrap.ItemFromHash(HashCode, sylelorUsername);
            }
        }

        public string PathFromHash(string HashCode, string userName)
        {
            lock (_AppShellWrap)
            {
                return _AppShellWrap.PathFromHash(HashCode, userName);
            }
        }

        /// <summary>
        /// String results from the lookup methods below are passed back exactly as the wrapper
        /// built them; no parsing or checking is done here.
        /// </summary>
        public string GetSingleContactUser(string SylelorUserID, string SylelorContactUserID, string DevGUID)
        {
            lock (_AppShellWrap)
            {
                return _AppShellWrap.GetSingleContactUser(SylelorUserID, SylelorContactUserID, DevGUID);
            }
        }

        public string GetSingleContactEmail(string SylelorUserID, string ContactEmail, string DevGUID)
        {
            lock (_AppShellWrap)
            {
                return _AppShellWrap.GetSingleContactEmail(SylelorUserID, ContactEmail, DevGUID);
            }
        }

        public string GetSingleContactGroup(string SylelorUserID, string ContactIndex, string GroupID)
        {
            lock (_AppShellWrap)
            {
                return _AppShellWrap.GetSingleContactGroup(SylelorUserID, ContactIndex, GroupID);
            }
        }

        public string GetContactStatus(string sylelorUserID, string sylelorContactUserID)
        {
            lock (_AppShellWrap)
            {
                return _AppShellWrap.GetContactStatus(sylelorUserID, sylelorContactUserID);
            }
        }

        public string GetContactStatusEmail(string sylelorUserID, string sylelorContactEmail)
        {
            lock (_AppShellWrap)
            {
                return _AppShellWrap.GetContactStatusEmail(sylelorUserID, sylelorContactEmail);
            }
        }

        public bool ModifyContact(ObjectContactDevice contactDevice)
        {
            lock (_AppShellWrap)
            {
                return _AppShellWrap.ModifyContact(contactDevice);
            }
        }

        /// <summary>
        /// Both delete methods return void, so nothing about the outcome reaches the caller from
        /// here.
        /// </summary>
        public void DeleteContact(int recordID)
        {
            lock (_AppShellWrap)
            {
                _AppShellWrap.DeleteContact(recordID);
            }
        }

        public void DeleteItem(int recordID)
        {
            lock (_AppShellWrap)
            {
                _AppShellWrap.DeleteItem(recordID);
            }
        }

        public string GetContactNames(string sylelorUserID)
        {
            lock (_AppShellWrap)
            {
                return _AppShellWrap.GetContactNames(sylelorUserID);
            }
        }

        public string GetPropertyValue(string propertyName)
        {
            lock (_AppShellWrap)
            {
                return _AppShellWrap.GetPropertyValue(propertyName);
            }
        }

        /// <summary>
        /// Returns the wrapper's int result for the write without interpreting it.
        /// </summary>
        public int SetPropertyValue(string propertyName, string propertyValue)
        {
            lock (_AppShellWrap)
            {
                return _AppShellWrap.SetPropertyValue(propertyName, propertyValue);
            }
        }

        public string GetUserRecords(string userID)
        {
            lock (_AppShellWrap)
            {
                return _AppShellWrap.GetUserRecords(userID);
            }
        }

        public string GetMimeTypes()
        {
            lock (_AppShellWrap)
            {
                return _AppShellWrap.GetMimeTypes();
            }
        }

        public string GetMimeType(string fileExt)
        {
            lock (_AppShellWrap)
            {
                return _AppShellWrap.GetMimeType(fileExt);
            }
        }

        /// <summary>
        /// StartRec and Count are forwarded without any range check, so the wrapper alone decides
        /// what happens with negative or oversized values.
        /// </summary>
        public string GetListForContact(String ParentHash, String OwnerUserID, String UserID, String SortColumn, int StartRec, int Count)
        {
            lock (_AppShellWrap)
            {
                return _AppShellWrap.GetListForContact(ParentHash, OwnerUserID, UserID, SortColumn, StartRec, Count);
            }
        }

        /// <summary>
        /// Takes the same six arguments as GetListForContact and differs only in which wrapper
        /// method it calls.
        /// </summary>
        public string GetListForContactPublic(String ParentHash, String OwnerUserID, String UserID, String SortColumn, int StartRec, int Count)
        {
            lock (_AppShellWrap)
            {
                return _AppShellWrap.GetListForContactPublic(ParentHash, OwnerUserID, UserID, SortColumn, StartRec, Count);
            }
        }

        /// <summary>
        /// Differs from the other list methods only in the wrapper method it reaches.
        /// </summary>
        public string GetListForContactSecure(String ParentHash, String OwnerUserID, String UserID, String SortColumn, int StartRec, int Count)
        {
            lock (_AppShellWrap)
            {
                return _AppShellWrap.GetListForContactSecure(ParentHash, OwnerUserID, UserID, SortColumn, StartRec, Count);
            }
        }

        /// <summary>
        /// Differs from the other list methods only in the wrapper method it reaches.
        /// </summary>
        public string GetListForContactWithFilter(String ParentHash, String OwnerUserID, String UserID, String SortColumn, int StartRec, int Count)
        {
            lock (_AppShellWrap)
            {
                return _AppShellWrap.GetListForContactWithFilter(ParentHash, OwnerUserID, UserID, SortColumn, StartRec, Count);
            }
        }

        public string GetTemplateTags()
        {
            lock (_AppShellWrap)
            {
                return _AppShellWrap.GetTemplateTags();
            }
        }

        public string CommentFromHash(string HashCode, string userid)
        {
            lock (_AppShellWrap)
            {
                return _AppShellWrap.CommentFromHash(HashCode, userid);
            }
        }

        public string GetTemplate(String TemplateKey)
        {
            lock (_AppShellWrap)
            {
                return _AppShellWrap.GetTemplate(TemplateKey);
            }
        }

        public string GetLinkItem(int recordID)
        {
            lock (_AppShellWrap)
            {
                return _AppShellWrap.GetLinkItem(recordID);
            }
        }

        public string GetStyleSheet(string StyleSheetKey)
        {
            lock (_AppShellWrap)
            {
                return _AppShellWrap.GetStyleSheet(StyleSheetKey);
            }
        }
        /// <summary>
        /// The wrapper's bool is returned unchanged, as with ModifyContact.
        /// </summary>
        public bool ModifyLink(ObjectLink linkInfo)
        {
            lock (_AppShellWrap)
            {
                return _AppShellWrap.ModifyLink(linkInfo);
            }
        }

        /// <summary>
        /// The availability check and a later AddGroup are two separate calls, each under its own
        /// lock. Another thread can therefore act on the wrapper between them.
        /// </summary>
        public bool IsGroupNameAvailable(string userName, String groupName)
        {
            lock (_AppShellWrap)
            {
                return _AppShellWrap.IsGroupNameAvailable(userName, groupName);
            }
        }

        public int AddGroup(ObjGroup objGroup)
        {
            lock (_AppShellWrap)
            {
                return _AppShellWrap.AddGroup(objGroup);
            }
        }

        /// <summary>
        /// Both the owner's user ID and the group ID are passed on, so the wrapper receives the
        /// owner alongside the group being deleted.
        /// </summary>
        public int DeleteGroup(string sylelorUserID, int groupID)
        {
            lock (_AppShellWrap)
            {
                return _AppShellWrap.DeleteGroup(sylelorUserID, groupID);
            }
        }

        public int AddContactToGroup(string sylelorUserID, int contactRecordID, int groupID)
        {
            lock (_AppShellWrap)
            {
                return _AppShellWrap.AddContactToGroup(sylelorUserID, contactRecordID, groupID);
            }
        }

        /// <summary>
        /// Mirrors AddContactToGroup with the same three arguments in the same order.
        /// </summary>
        public int RemoveContactToGroup(string sylelorUserID, int contactRecordID, int groupID)
        {
            lock (_AppShellWrap)
            {
                return _AppShellWrap.RemoveContactToGroup(sylelorUserID, contactRecordID, groupID);
            }
        }

        public string GetGroupsByOwner(string sylelorUserID)
        {
            lock (_AppShellWrap)
            {
                return _AppShellWrap.GetGroupsByOwner(sylelorUserID);
            }
        }

        public string GetContactsInGroup(string sylelorUserID, int groupID)
        {
            lock (_AppShellWrap)
            {
                return _AppShellWrap.GetContactsInGroup(sylelorUserID, groupID);
            }
        }

        public string GetContactsNoInGroup(string sylelorUserID)
        {
            lock (_AppShellWrap)
            {
                return _AppShellWrap.GetContactsNoInGroup(sylelorUserID);
            }
        }

        public int AddItemToGroup(string sylelorUserID, int itemID, int groupID)
        {
            lock (_AppShellWrap)
            {
                return _AppShellWrap.AddItemToGroup(sylelorUserID, itemID, groupID);
            }
        }

        /// <summary>
        /// Works like AddItemToGroup, but the third argument is a contact ID instead of a group ID.
        /// </summary>
        public int AddItemToContact(string sylelorUserID, int itemID, int contactID)
        {
            lock (_AppShellWrap)
            {
                return _AppShellWrap.AddItemToContact(sylelorUserID, itemID, contactID);
            }
        }

        public int RemoveItemFromGroup(string sylelorUserID, int itemID, int groupID)
        {
            lock (_AppShellWrap)
            {
                return _AppShellWrap.RemoveItemFromGroup(sylelorUserID, itemID, groupID);
            }
        }
        public int RemoveItemFromContact(string sylelorUserID, int itemID, int contactID)
        {
            lock (_AppShellWrap)
            {
                return _AppShellWrap.RemoveItemFromContact(sylelorUserID, itemID, contactID);
            }
        }
        /// <summary>
        /// Unlike the other group methods, this one takes no user ID, only the group's record ID.
        /// </summary>
        public int RenameGroup(int groupRecordID, string newName)
        {
            lock (_AppShellWrap)
            {
                return _AppShellWrap.RenameGroup(groupRecordID, newName);
            }
        }

        /// <summary>
        /// The argument and listType values are forwarded untouched; their meaning is set entirely
        /// by the wrapper.
        /// </summary>
        public string GetItemList(string sylelorUserID, int argument, int listType)
        {
            lock (_AppShellWrap)
            {
                return _AppShellWrap.GetItemList(sylelorUserID, argument, listType);
            }
        }
    }
}
