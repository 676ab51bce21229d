/*
 * Twelve page kinds: browser, portals, contact and linkset views in three layouts, upload,
 * download and alerts.
 */
namespace EvteNix.Global.Enums
{
    public enum BrowsePageType
    {
         IEBrowser
        , OwnerPortal
        , ContactPortal
        , ContactListView
        , ContactIconView
        , ContactDetailView
		, LinksetListView
        , LinksetIconView
        , LinksetDetailView
		, Upload
		, Download
        , Alerts
    }
}
