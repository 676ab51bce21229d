/*
 * Holds the values that describe one shared item: owner and group IDs, a security setting and
 * password, local path and hash, title, description and tags, timestamps, thumbnail bytes, view
 * and download counts, and file name, size and URL. Every property reads and writes its own
 * backing field, except Thumbnail, whose setter also updates ThumbnailSize.
 */
using System;

namespace Ralvobex.ContentSharing.XmlDB
{
    public class ShareItemInfo
    {
        private int _itemID;
        private int _userID;
        private int _groupID;
        private ShareItemSecurity _security;
        private string _password;
        private string _localPath;
        private string _hashCode;
        private bool _isDir;
        private string _title;
        private string _description;
        private string _tags;
        private DateTime _dtCreate;
        private DateTime _dtLastModify;
        private byte[] _thumbnail;
        private int _thumbnailsize;
        private int _pageview;
        private int _download;
        private string _filename;
        private long _filesize;
        private string _url;
        private DateTime _dtFileLastModify;

        public int ItemID { get { return _itemID; } set { _itemID = value; } }

        public int UserID { get { return _userID; } set { _userID = value; } }

        public int GroupID { get { return _groupID; } set { _groupID = value; } }

        public ShareItemSecurity Security { get { return _security; } set { _security = value; } }

        public string Password { get { return _password; } set { _password = value; } }

        public string LocalPath { get { return _localPath; } set { _localPath = value; } }

        public string HashCode { get { return _hashCode; } set { _hashCode = value; } }

        public bool IsDir { get { return _isDir; } set { _isDir = value; } }

        public string Title { get { return _title; } set { _title = value; } }

        public string Description { get { return _description; } set { _description = value; } }

        public string Tags { get { return _tags; } set { _tags = value; } }

        public DateTime CreateDateTime { get { return _dtCreate; } set { _dtCreate = value; } }

        public DateTime LastModifyDateTime { get { return _dtLastModify; } set { _dtLastModify = value; } }

        /// <summary>
        /// Each assignment to Thumbnail also sets ThumbnailSize from the array's length, so reading
        /// ThumbnailSize needs no separate count.
        /// </summary>
        public byte[] Thumbnail
        {
            get { return _thumbnail; }
            set
            {
                _thumbnail = value;
                // A null or zero-length array is stored as null with size 0, so readers see no
                // thumbnail as null rather than an empty array.
                if (_thumbnail == null || _thumbnail.Length == 0)
                {
                    _thumbnail = null;
                    _thumbnailsize = 0;
                    return;
                }

                // For example, assigning a 2048-byte array leaves Thumbnail holding that array and
                // ThumbnailSize equal to 2048.
                _thumbnailsize = _thumbnail.Length;
            }
        }
        
        /// <summary>
        /// This setter leaves Thumbnail untouched, so ThumbnailSize holds whichever value was
        /// written last, either here or by the Thumbnail setter.
        /// </summary>
        public int ThumbnailSize { get { return _thumbnailsize; } set { _thumbnailsize = value; } }
        
        public int PageView { get { return _pageview; } set { _pageview = value; } }

        public int Download { get { return _download; } set { _download = value; } }

        public string FileName { get { return _filename; } set { _filename = value; } }

        public long FileSize { get { return _filesize; } set { _filesize = value; } }

        public string Url { get { return _url; } set { _url = value; } }

        /// <summary>
        /// This value is kept in its own field, apart from LastModifyDateTime, and setting one
        /// never changes the other.
        /// </summary>
        public DateTime FileLastModify { get { return _dtFileLastModify; } set { _dtFileLastModify = value; } }
    }
}
