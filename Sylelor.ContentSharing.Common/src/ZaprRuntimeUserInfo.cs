namespace Sylelor.ContentSharing.Common
{
    /// <summary>
    /// What the signed-in user shows on the pages: display name, area, template and style.
    /// </summary>
    public class ZaprRuntimeUserInfo
    {
        public string NickName = "";
        public string AreaCode = "";
        public string Template = "";
        public string CssCode = "";
    }
}
