/*
 * Item kinds the contact panel pop-up can target, plus None.
 */
namespace EvteNix.Global.Enums
{
    public enum ContactPanelPopUp
    {
        Group,
        Contact,
        Linkset,
        Link,
        OwnProfile,
        None
    }
}
