using System;
using System.Collections;
using System.Resources;
using Ralvobex.ContentSharing.Localization;

namespace Sylelor.ContentSharing.Common
{
	/// <summary>
	/// Summary description for Templates.
	/// </summary>
	/// 
	public class Templates
	{
        public const string PUBLIC_HTML_KEY = "PublicHTMLKey";
        public const string PRIVATE_HTML_KEY = "PrivateHTMLKey";

        public const string NAVIGATION_BACK_KEY = "NavigationBackKey";
        public const string NAVIGATION_NEXT_KEY = "NavigationNextKey";
        public const string PRIVATE_PAGE_NUMBER_KEY = "NavigationPageNumberKey";
        public const int PRIVATE_PAGE_ITEM_NUMBER = 6;

        /// <summary>
        /// Get Template text by its name and language
        /// </summary>
        /// <param name="name"> Template name </param>
        /// <param name="lang"> Language code </param>
        /// <returns></returns>
        public static string GetTemplate(string name, string lang)
        {
            switch (name)
            {
                case GlobalTemplateTags.ListViewTemplate:
                    return GetDIYTemplate(GlobalTemplateTags.ListViewTemplate, lang);
                case GlobalTemplateTags.MainTemplate:
                    return GetDIYTemplate(GlobalTemplateTags.MainTemplate, lang);
                case GlobalTemplateTags.OnePageTemplate:
                    return GetDIYTemplate(GlobalTemplateTags.OnePageTemplate, lang);
                case GlobalTemplateTags.ErrorTemplate:
                    return GetDIYTemplate(GlobalTemplateTags.ErrorTemplate, lang);
                case GlobalTemplateTags.EmptyTemplate:
                    return GetDIYTemplate(GlobalTemplateTags.EmptyTemplate, lang);
                case GlobalTemplateTags.SecurityPasswordTemplate:
                    return GetDIYTemplate(GlobalTemplateTags.SecurityPasswordTemplate, lang);
                default:
                    return GetDIYTemplate(GlobalTemplateTags.ErrorTemplate, lang);
            }
        }

        private static string GetDIYTemplate(string name, string lang)
        {
            ZaprSettings settings = ZaprSettings.GetInstance();
            string template=null;
            if (settings.templateSettings.template.iID != -1)
            {
                Hashtable pages=settings.templateSettings.template.pages;
                string lang_code = lang.ToLower();
                if (lang_code == local.LOCAL_LANG_EMBED_CODE.ToLower())
                {
                    lang_code="en-US".ToLower();//Default to en-US
                }
                if (pages.ContainsKey(lang_code))
                {
                    Hashtable page = (Hashtable)pages[lang_code];
                    if (page.ContainsKey(name))
                        template = (string)page[name];
                }

                //backup to default template, if template file does not exist
                if (string.IsNullOrEmpty(template))
                {
                    lang_code = settings.templateSettings.template.sDefaultLanguage;
                    if (pages.ContainsKey(lang_code))
                    {
                        Hashtable page = (Hashtable)pages[lang_code];
                        if (page.ContainsKey(name))
                            template = (string)page[name];
                    }
                }                
            }

            if (template == null)
            {
                template = local.getTemplate(name, lang);
            }
            return template;
        }
	}
#if !V1
	/// <summary>
	/// Custom errors which will be synchronized with the pages of same error message
	/// </summary>
	public class CustomErrors
	{
		public static readonly string AccessDenied = "<H2>Error!! Access to resource is Denied.</H2>";
		public static readonly string Invalidlink ="ErrorInvalidlink";
		public static readonly string Url_Invalidlink ="http://www.sharing-portal.example/rcs/errorlink.aspx?err=700";

		public static readonly string ListLinkRequestProcessError = "<H2>Error! occured while processing List Link request.</H2>";
	}
#endif
    
}
