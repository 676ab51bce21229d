/*
 * Mutable data holder for one share, with nine string fields and two long counters, each behind a
 * plain get/set pair. There are no checks, so null or empty strings and negative counts are stored
 * unchanged. A new instance starts with all strings null and both counters 0.
 */
namespace Ralvobex.ContentSharing.Plugin.Param
{
    public class ShareInfo
    {
        private string _groupname;
        public string GroupName
        {
            get { return _groupname; }
            set { _groupname = value; }
        }
        private string _groupurl;
        public string GroupUrl
        {
            get { return _groupurl; }
            set { _groupurl = value; }
        }
        private string _username;
        public string UserName
        {
            get { return _username; }
            set { _username = value; }
        }
        private string _userurl;
        public string UserUrl
        {
            get { return _userurl; }
            set { _userurl = value; }
        }
        private string _title;
        public string Title
        {
            get { return _title; }
            set { _title = value; }
        }
        private string _description;
        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }
        private string _url;
        public string Url
        {
            get { return _url; }
            set { _url = value; }
        }
        /// <summary>
        /// Secure is held as free text, not a bool, so any string passes through without being
        /// interpreted here.
        /// </summary>
        private string _secure;
        public string Secure
        {
            get { return _secure; }
            set { _secure = value; }
        }
        /// <summary>
        /// Tag is a single string that nothing here splits or parses, so the code that reads it
        /// handles any format for several tags.
        /// </summary>
        private string _tag;
        public string Tag
        {
            get { return _tag; }
            set { _tag = value; }
        }

        /// <summary>
        /// GroupInfo has the same counter pair, but nothing links the two, and this class does not
        /// add a group's totals up from its shares.
        /// </summary>
        private long _pageview;
        public long PageView
        {
            get { return _pageview; }
            set { _pageview = value; }
        }
        private long _download;
        public long Download
        {
            get { return _download; }
            set { _download = value; }
        }
    }
}
