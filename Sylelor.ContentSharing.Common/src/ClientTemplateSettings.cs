using System;
using System.Collections;

namespace Sylelor.ContentSharing.Common
{
    /// <summary>
    /// The web template chosen for the user's pages, kept in the settings: the template
    /// (iID -1 for none, the built-in pages are used), its pages per language and page name, and
    /// the page options per template key (htPageOpts[key][page] = List of PageOptionSettings).
    /// </summary>
    [Serializable]
    public class ClientTemplateSettings
    {
        [Serializable]
        public class ClientTemplate
        {
            public int iID = -1;
            public string sKeyName = "";
            public string StyleLink = "";
            public string sDefaultLanguage = "en-us";
            public Hashtable pages = new Hashtable();
        }

        public ClientTemplate template = new ClientTemplate();
        public Hashtable htPageOpts = new Hashtable();

        public void LoadDefaultSettings()
        {
            template = new ClientTemplate();
            htPageOpts = new Hashtable();
        }

        /// <summary>
        /// Falls back to the defaults when a stored part is missing.
        /// </summary>
        public void CheckValid()
        {
            if (template == null || template.pages == null || htPageOpts == null)
            {
                LoadDefaultSettings();
            }
        }
    }
}
