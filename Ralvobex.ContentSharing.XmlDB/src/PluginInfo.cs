using System;

namespace Ralvobex.ContentSharing.XmlDB
{
    /// <summary>
    /// A plug-in installed for a user: what it reports of itself, whether it is enabled, and its
    /// stored settings (RalvobexPluginConfig text).
    /// </summary>
    public class PluginInfo
    {
        public string FileName;
        public int UserID;
        public DateTime InstallDateTime;
        public string Name;
        public string Author;
        public string Version;
        public string Description;
        public string Url;
        public bool Enable;
        public string Config;
    }
}
