/*
 * Portal page kinds: linkset, contact, owner portal, or None.
 */
namespace EvteNix.Global.Enums
{
    public enum PortalPageType
    {
        Linkset,
        Contact,
        OwnerPortal,
        None
    }
}
