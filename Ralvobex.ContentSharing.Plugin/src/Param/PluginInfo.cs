namespace Ralvobex.ContentSharing.Plugin.Param
{
    /// <summary>
    /// Plugin record passed to the install, remove and change hooks.
    /// </summary>
    public class PluginInfo
    {
        /// <summary>
        /// These are plain holders with no checks, and any of them may be null. The five match the
        /// Name, Version, Author, Description and Url columns of the Plugins table in ZaprDataSet.
        /// </summary>
        private string _name;
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }
        private string _version;
        public string Version
        {
            get { return _version; }
            set { _version = value; }
        }
        private string _author;
        public string Author
        {
            get { return _author; }
            set { _author = value; }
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
    }
}
