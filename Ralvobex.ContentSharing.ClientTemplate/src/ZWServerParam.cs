/*
 * Host endpoint constants; in both URL templates, composite-format slots 0 to 2 take Protocol, IP
 * and Port.
 */
namespace Ralvobex.ContentSharing.ClientTemplate
{
    public class ZWServerParam
    {
        public const string Protocol = "http";
        public const string IP = "www.templatehost.example";
        public const string Port = "80";

        /// <summary>
        /// Slots 3 to 7 take user id, password, template key, page key and design-mode flag.
        /// </summary>
        public const string URL_PageView =
            "{0}://{1}:{2}/WebService/GetWebTemplatePageView.aspx?userId={3}&password={4}&templateNameKey={5}&pageKey={6}&isDesignMode={7}";
        public const string URL_TemplatePackage = 
            "{0}://{1}:{2}/WebService/GetWebTemplateFile.aspx?userId={3}&password={4}&templateNameKey={5}";

    };
}
