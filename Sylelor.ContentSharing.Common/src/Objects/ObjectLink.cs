/*
 * Holds the details of one shared file or folder entry: where it lives locally, its names, dates,
 * size, hash, comment, thumbnail, security level and password, and its database key and save
 * state. Every property is a plain get/set over its field with no checks, so callers keep the
 * values consistent. A new instance starts as Public and NotSaved, with zero numbers and null
 * strings and arrays. The two nested enums add alias names that share numbers with the base names,
 * so an alias and its base compare equal.
 */
using System;
using System.Windows.Forms;

namespace Sylelor.ContentSharing.Common.Objects
{
    public class ObjectLink
    { 
        #region variables

        string _SylelorUserName;

        /// <summary>
        /// new SecurityType() yields the zero value, which is Public (also named Default).
        /// </summary>
        Sylelor.ContentSharing.Common.Objects.ObjectLink.SecurityType _Security = new SecurityType();

       
        string _LocalPath;
        string _DisplayName;
        bool _IsDirection;

        DateTime _DateModified;
        DateTime _DateCreated;

        long _FileSize;
        string _Comment;
        string _FileHashCode;
 
        /// <summary>
        /// Starting at NotSaved also means Inactive, NotInDB and NotShare, because these aliases
        /// share the value 0.
        /// </summary>
        DBStatusType _DBStatus = DBStatusType.NotSaved;

        /// <summary>
        /// Stays 0 until a caller assigns a key.
        /// </summary>
        int _LoalDBKey;

        string _URL;
        string _FileName;  


        int _tabIndex;
        /// <summary>
        /// The property stores and returns this array reference as given, so changing the caller's
        /// array later also changes the stored thumbnail.
        /// </summary>
        byte[] _ThumbnailBytes;

        string _SecurityPassword;
        int _UserExtendID;

        #endregion
        #region constructor/destructor

        /// <summary>
        /// Leaves every field at its initializer or default value.
        /// </summary>
        public ObjectLink()
        { }
        #endregion
        #region member functions

        public int ThisTabIndex
        {
            get { return _tabIndex; }
            set { _tabIndex = value; }
        }
        public string URL
        {
            get { return _URL; }
            set { _URL = value; }
        }
        public string SylelorUserName
        {
            get { return _SylelorUserName; }
            set { _SylelorUserName = value; }
        }
        public SecurityType Security
        {
            get { return _Security; }
            set { _Security = value; }
        }

        public string LocalPath
        {
            get { return _LocalPath; }
            set { _LocalPath = value; }
        }
        public string DisplayName
        {
            get { return _DisplayName; }
            set { _DisplayName = value; }
        }

        public string FileName
        {
            get { return _FileName; }
            set { _FileName = value; }
        }
        public bool IsDirection
        {
            get { return _IsDirection; }
            set { _IsDirection = value; }
        }

        public DateTime DateModified
        {
            get { return _DateModified; }
            set { _DateModified = value; }
        }
        public DateTime DateCreated
        {
            get { return _DateCreated; }
            set { _DateCreated = value; }
        }

        public long FileSize
        {
            get { return _FileSize; }
            set { _FileSize = value; }
        } 
        public string Comment
        {
            get { return _Comment; }
            set { _Comment = value; }
        }
        public string FileHashCode
        {
            get { return _FileHashCode; }
            set { _FileHashCode = value; }
        }
        public string SecurityPassword
        {
            get { return _SecurityPassword; }
            set { _SecurityPassword = value; }
        }
        
        public DBStatusType DBStatus
        {
            get { return _DBStatus; }
            set { _DBStatus = value; }
        }
        public int LoalDBKey
        {
            get { return _LoalDBKey; }
            set { _LoalDBKey = value; }
        }

        /// <summary>
        /// Expected to hold encoded image bytes, such as the output of
        /// ThumbNail.GetThumbNailBytes_New, which ThumbNail.GetThumbnailFromBytes can decode.
        /// </summary>
        public byte[] ThumbnailBytes
        {
            get { return _ThumbnailBytes; }
            set { _ThumbnailBytes = value; }
        }

        public int UserExtendID
        {
            get { return _UserExtendID; }
            set { _UserExtendID = value; }
        } 
        #endregion

        #region enum
        /// <summary>
        /// Default and eClient add no new levels: Default equals Public (0) and eClient equals
        /// Secure (2). A switch cannot list both names of a pair as separate cases, because they
        /// would be duplicate labels.
        /// </summary>
        public enum SecurityType
        {
            Public = 0, // 전체공유 
            General,   // 그룹공유
            Secure,      // 보안
            // The names the advanced share form uses.
            Default = Public,
            eClient = Secure
        }
         
        /// <summary>
        /// Only NotSaved (0) and Saved (1) have aliases: Inactive, NotInDB and NotShare are 0, and
        /// Active, InDB and Shared are 1. Modified (2) has no alias, so a test against Active alone
        /// treats a modified link as not active.
        /// </summary>
        public enum DBStatusType   // DB 상태
        {
            NotSaved = 0,   // DBSave가 않됨
            Saved,          // DBSave가 됨
            Modified,
            // The names the link panels and share forms use: a link not yet saved is not active.
            Inactive = NotSaved,
            Active = Saved,
            NotInDB = NotSaved,
            InDB = Saved,
            NotShare = NotSaved,
            Shared = Saved
        }
        #endregion
    }
}
