/*
 * Mutable data holder for a group, with five string fields and three long counters, each behind a
 * plain get/set property. No validation or change notification happens, so a setter stores
 * whatever it receives, including null strings or negative counts. A freshly constructed instance
 * has every string null and every counter 0.
 */
namespace Ralvobex.ContentSharing.Plugin.Param
{
    public class GroupInfo
    {
        private string _name;
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }
        private string _url;
        public string Url
        {
            get { return _url; }
            set { _url = value; }
        }
        private string _description;
        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }
        private string _lang;
        public string Lang
        {
            get { return _lang; }
            set { _lang = value; }
        }
        private string _iconurl;
        public string IconUrl
        {
            get { return _iconurl; }
            set { _iconurl = value; }
        }

        /// <summary>
        /// Because these counters are long, they hold values beyond int.MaxValue (2,147,483,647)
        /// without wrapping.
        /// </summary>
        private long _sharecount;
        public long ShareCount
        {
            get { return _sharecount; }
            set { _sharecount = value; }
        }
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
