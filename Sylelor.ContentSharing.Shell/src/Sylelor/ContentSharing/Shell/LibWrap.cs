/*
 * Exposes entry points of a native library to managed code as static extern methods through
 * platform invoke, in two groups: contact maintenance and directory maintenance. None of the
 * methods has a managed body, so validation, storage and the meaning of each int result all belong
 * to the native code. Most calls name a database file by path string. Many read calls take an
 * IntPtr plus a trailing int flag and pass both straight through without allocating, reading or
 * freeing anything. The class only holds declarations and cannot be instantiated, so callers use
 * it as LibWrap.Method(...).
 */
using System;
using System.Runtime.InteropServices;

namespace Sylelor.ContentSharing.Shell
{
    /// <summary>
    /// Sealed and internal, with only a private constructor, so it acts purely as a static holder
    /// of native declarations visible inside this assembly.
    /// </summary>
    internal sealed class LibWrap
    {
        #region methods to do the contact maintenance functions
        /// <summary>
        /// EntryPoint repeats the method name, so renaming the C# method keeps the binding, while
        /// editing the EntryPoint string rebinds to another export. Binding happens lazily, so a
        /// missing export or library shows up as an exception only on the first call. With no
        /// CharSet given, string arguments here and throughout are marshalled as temporary
        /// null-terminated ANSI copies, and a null string arrives as a null pointer.
        /// </summary>
        [DllImport("SylelorLibraryDLL.Dll", EntryPoint = "GetFileNumber")]
        public static extern int GetFileNumber(string szUserID, string szDBFileName);
        [DllImport("SylelorLibraryDLL.Dll", EntryPoint = "GetDirectoryNumber")]
        public static extern int GetDirectoryNumber(string szUserID, string szDBFileName);
        [DllImport("SylelorLibraryDLL.Dll", EntryPoint = "VerifyLocalDBSchema")]
        public static extern int VerifyLocalDBSchema(string szDBFileName);
        [DllImport("SylelorLibraryDLL.Dll", EntryPoint = "ListContacts")]
        public static extern int ListContacts(IntPtr dataPtr, string szUserID, string szDBFileName, int secondtime);
        [DllImport("SylelorLibraryDLL.dll", EntryPoint = "ModifyContact")]
        public static extern void ModifyContact(int RecordID, string szDBFileName, string[] Fields);
        [DllImport("SylelorLibraryDLL.Dll", EntryPoint = "GetSingleContactEmail")]
        public static extern int GetSingleContactEmail(IntPtr dataPtr, string szUserID, string EmailAddress, string szDevGUID, string szDBFileName, int secondtime);
        [DllImport("SylelorLibraryDLL.Dll", EntryPoint = "GetSingleContactUser")]
        public static extern int GetSingleContactUser(IntPtr dataPtr, string szUserID, string szContactUserID, string szDevGUID, string szDBFileName, int secondtime);
        [DllImport("SylelorLibraryDLL.dll", EntryPoint = "AddContact")]
        public static extern int AddContact(string szDBFileName, string[] Fields);
        [DllImport("SylelorLibraryDLL.dll", EntryPoint = "DeleteContact")]
        public static extern void DeleteContact(int RecordID, string szDBFileName);
        [DllImport("SylelorLibraryDLL.dll", EntryPoint = "DeleteItem")]
        public static extern void DeleteItem(int RecordID, string szDBFileName);
        [DllImport("SylelorLibraryDLL.Dll", EntryPoint = "FreeLibraryMem")]
        public static extern void FreeLibraryMem(IntPtr memorypointer);
        [DllImport("SylelorLibraryDLL.Dll", EntryPoint = "SetPropertyValue")]
        public static extern int SetPropertyValue(string propertyName, string propertyValue, string dbFileName);
        [DllImport("SylelorLibraryDLL.Dll", EntryPoint = "GetPropertyValue")]
        public static extern int GetPropertyValue(IntPtr dataPtr, string propertyName, string dbFileName);
        [DllImport("SylelorLibraryDLL.Dll", EntryPoint = "GetContactStatus")]
        public static extern int GetContactStatus(IntPtr dataPtr, string ZUserID, string ZCUserID, string DBFileName, int secondtime);
        [DllImport("SylelorLibraryDLL.Dll", EntryPoint = "GetContactStatusEmail")]
        public static extern int GetContactStatusEmail(IntPtr dataPtr, string ZUserID, string Email, string DBFileName);

        #endregion

        #region methods to do the directory maintenance functions
        [DllImport("SylelorLibraryDLL.Dll", EntryPoint = "AddDirectory")]
        public static extern int AddDirectory(string szDBFileName, string[] Fields);
        [DllImport("SylelorLibraryDLL.Dll", EntryPoint = "AddLink")]
        public static extern int AddLink(string szDBFileName, string[] Fields, string szFileName);
        [DllImport("SylelorLibraryDLL.Dll", EntryPoint = "UpdateDb")]
        public static extern int UpdateDb(string sql, string szDBFileName);
        [DllImport("SylelorLibraryDLL.Dll", EntryPoint = "WhatIs")]
        public static extern int WhatIs(string HashCode, string szDBFileName);
        [DllImport("SylelorLibraryDLL.Dll", EntryPoint = "WhatIsID")]
        public static extern int WhatIsID(int RecordID, string szDBFileName);
        [DllImport("SylelorLibraryDLL.Dll", EntryPoint = "GetThumbNail")]
        public static extern int GetThumbNail(IntPtr data, string HashCode, string userName, string DBFileName, int secondtime);
        [DllImport("SylelorLibraryDLL.Dll", EntryPoint = "SetThumbNail")]
        public static extern void SetThumbNail(string DBFileName, int RecordID, byte[] ThumbNailData, int Length);
        [DllImport("SylelorLibraryDLL.Dll", EntryPoint = "GetListForContact")]
        public static extern int GetListForContact(IntPtr data, string ParentHash, string OwnerUserID, string UserID, string SortColumn, int StartRec, int Count, string DBFileName, int secondtime);
        [DllImport("SylelorLibraryDLL.Dll", EntryPoint = "GetListForContactWithFilter")]
        public static extern int GetListForContactWithFilter(IntPtr data, string ParentHash, string OwnerUserID, string UserID, string SortColumn, int StartRec, int Count, string DBFileName, int secondtime);
        [DllImport("SylelorLibraryDLL.Dll", EntryPoint = "GetListForContactPublic")]
        public static extern int GetListForContactPublic(IntPtr data, string ParentHash, string OwnerUserID, string UserID, string SortColumn, int StartRec, int Count, string DBFileName, int secondtime);
        [DllImport("SylelorLibraryDLL.Dll", EntryPoint = "GetListForContactSecure")]
        public static extern int GetListForContactSecure(IntPtr data, string ParentHash, string OwnerUserID, string UserID, string SortColumn, int StartRec, int Count, string DBFileName, int secondtime);
        [DllImport("SylelorLibraryDLL.Dll", EntryPoint = "GetTemplateTags")]
        public static extern int GetTemplateTags(IntPtr dataPtr, string DBFileName, int secondtime);
        [DllImport("SylelorLibraryDLL.Dll", EntryPoint = "GetTemplate")]
        public static extern int GetTemplate(IntPtr dataPtr, string TemplateKey, string DBFileName, int secondtime);
        [DllImport("SylelorLibraryDLL.Dll", EntryPoint = "GetStyleSheet")]
        public static extern int GetStyleSheet(IntPtr dataPtr, string StyleSheetKey, string DBFileName, int secondtime);
        [DllImport("SylelorLibraryDLL.Dll", EntryPoint = "GetMimeType")]
        public static extern int GetMimeType(IntPtr dataPtr, string FileExt, string DBFileName, int secondtime);
        [DllImport("SylelorLibraryDLL.Dll", EntryPoint = "GetMimeTypes")]
        public static extern int GetMimeTypes(IntPtr dataPtr, string DBFileName, int secondtime);
        [DllImport("SylelorLibraryDLL.Dll", EntryPoint = "ItemFromHash")]
        public static extern int ItemFromHash(IntPtr dataPtr, string HashCode, string DBFileName, string UserID, int secondtime);
        [DllImport("SylelorLibraryDLL.Dll", EntryPoint = "ItemFromRecordID")]
        public static extern int ItemFromRecordID(IntPtr dataPtr, int RecordID, string DBFileName, int secondtime);
        [DllImport("SylelorLibraryDLL.Dll", EntryPoint = "PathFromHash")]
        public static extern int PathFromHash(IntPtr dataPtr, string HashCode, string DBFileName, string UserID, int secondtime);
        [DllImport("SylelorLibraryDLL.Dll", EntryPoint = "GetRecsUser")]
        public static extern int GetRecsUser(IntPtr dataPtr, string UserID, string DBFileName, int secondtime);
        [DllImport("SylelorLibraryDLL.Dll", EntryPoint = "ModifyLink")]
        public static extern int ModifyLink(int RecordID, string szDBFileName, string[] ppStrFields);

        [DllImport("SylelorLibraryDLL.Dll", EntryPoint = "AddGroup")]
        public static extern int AddGroup(string szDBFileName, string[] ppStrFields);
        [DllImport("SylelorLibraryDLL.Dll", EntryPoint = "DeleteGroup")]
        public static extern int DeleteGroup(string ZUserid, int GroupID, string szDBFileName);
        /// <summary>
        /// ContactRecord and GroupID are forwarded with the owner ZUserID; the wrapper does not
        /// check that either exists.
        /// </summary>
        [DllImport("SylelorLibraryDLL.Dll", EntryPoint = "AddContactToGroup")]
        public static extern int AddContactToGroup(string ZUserID, int ContactRecord, int GroupID, string szDBFileName);
        [DllImport("SylelorLibraryDLL.Dll", EntryPoint = "RemoveContactFromGroup")]
        public static extern int RemoveContactFromGroup(string ZUserID, int ContactRecord, int GroupID, string szDBFileName);
        [DllImport("SylelorLibraryDLL.Dll", EntryPoint = "AddItemToGroup")]
        public static extern int AddItemToGroup(string ZUserID, int ItemID, int GroupID, string szDBFileName);
        [DllImport("SylelorLibraryDLL.Dll", EntryPoint = "RemoveItemFromGroup")]
        public static extern int RemoveItemFromGroup(string ZUserID, int ItemID, int GroupID, string szDBFileName);
        [DllImport("SylelorLibraryDLL.Dll", EntryPoint = "AddItemToContact")]
        public static extern int AddItemToContact(string ZUserID, int ItemID, int ContactID, string szDBFileName);
        [DllImport("SylelorLibraryDLL.Dll", EntryPoint = "RemoveItemFromContact")]
        public static extern int RemoveItemFromContact(string ZUserID, int ItemID, int ContactID, string szDBFileName);
        [DllImport("SylelorLibraryDLL.Dll", EntryPoint = "ListContactsInGroup")]
        public static extern int ListContactsInGroup(IntPtr data, string ZUserID, int GroupID, string szDBFileName, int secondtime);
        [DllImport("SylelorLibraryDLL.Dll", EntryPoint = "GetGroupsByOwner")]
        public static extern int GetGroupsByOwner(IntPtr data, string ZUserID, string szDBFileName, int secondtime);
        [DllImport("SylelorLibraryDLL.Dll", EntryPoint = "ListContactsInNoGroup")]
        public static extern int ListContactsInNoGroup(IntPtr data, string ZUserID, string szDBFileName, int secondtime);
        [DllImport("SylelorLibraryDLL.Dll", EntryPoint = "GetSingleContactGroup")]
        public static extern int GetSingleContactGroup(IntPtr dataPtr, string szUserID, string szContactIndex, string szGroupID, string szDBFileName, int secondtime);
        [DllImport("SylelorLibraryDLL.Dll", EntryPoint = "RenameGroup")]
        public static extern int RenameGroup(int recordID, string newName, string szDBFileName);
        /// <summary>
        /// Argument and ListType are forwarded untouched, so which values are accepted is decided
        /// by the native export.
        /// </summary>
        [DllImport("SylelorLibraryDLL.Dll", EntryPoint = "ListItems")]
        public static extern int ListItems(IntPtr data, string ZUserID, int Argument, int ListType, string szDBFileName, int secondtime);
        [DllImport("SylelorLibraryDLL.Dll", EntryPoint = "CommentFromHash")]
        public static extern int CommentFromHash(IntPtr dataPtr, string HashCode, string DBFileName, string userid, int secondtime);
        /// <summary>
        /// The native int comes back as is; no conversion to bool is done here.
        /// </summary>
        [DllImport("SylelorLibraryDLL.Dll", EntryPoint = "IsGroupNameAvailable")]
        public static extern int IsGroupNameAvailable(string userName, string groupName, string dbFileName);

        #endregion

        /// <summary>
        /// Private and empty, so no instance can be created outside the class; every member is
        /// static.
        /// </summary>
        private LibWrap()
        {
        }
    }
}
