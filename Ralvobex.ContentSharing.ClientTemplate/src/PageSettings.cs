/*
 * Serializable holders for template page data: PageOptionSettings is filled from a web-service
 * page option, while PageSettings just carries plain strings.
 */
using System;
using Sylelor.ContentSharing.ZWSAPI.SylelorWS;

namespace Ralvobex.ContentSharing.ClientTemplate
{
    [Serializable]
    public class PageOptionSettings
    {
        public string sKey = null;
        public string sName = null;
        public string sValue = null;

        /// <summary>
        /// A null option throws NullReferenceException, since its members are read without a check.
        /// </summary>
        public void LoadFrom(WebTemplatePageOption webPageOpt)
        {
            sKey = webPageOpt.keyword;
            sName = webPageOpt.name;
            sValue = webPageOpt.htmlValue;
        }
    }

    [Serializable]
    public class PageSettings
    {
        public string sName = null;
        public string sFileName = null;
        public string sDescription = null;
        public string sHtml = null;
        public string sDisplayName = null;
    }
}
