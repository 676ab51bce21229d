/*
 * Two dock choices for the browse panel: the info view or the browser.
 */
namespace EvteNix.Global.Enums
{
    public enum BrowsePanelDocks
    {
        ViewInfo,
        IEBrowser
    }
}
