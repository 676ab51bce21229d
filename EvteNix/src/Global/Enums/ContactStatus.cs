/*
 * Contact states: registered and online, registered and offline, or not registered.
 */
namespace EvteNix.Global.Enums
{
    public enum ContactStatus
    {
        RegisteredOnline,
        RegisteredOffline,
        Unregistered
    }
}
